using System.IO;
using Microsoft.FSharp.Core;
using Support;

namespace Vallavan.Graph
{
	/// <summary>
	///   Options for the creation of an instance of <see cref="FileStream"/>.
	/// </summary>
	///
	[RequireQualifiedAccess]
	public static class FileStreamOptions
	{
		/// <remarks>
		///   Read-write access, shared reading, asynchronous I/O and a buffer of 100 KiB.
		/// </remarks>
		///
		public static System.IO.FileStreamOptions DefaultFileStreamOptions => StreamOptionDefaults.DefaultStreamOptions;

		/// <summary>
		/// Returns the same object as DefaultFileStreamOptions.
		/// </summary>
		internal static System.IO.FileStreamOptions AsyncReadWriteOptions => StreamOptionDefaults.ReadWriteStreamOptions;
	}
}

namespace Support
{
	/// <summary>
	/// Builds the stream settings once, in the static constructor.
	/// </summary>
	internal static class StreamOptionDefaults
	{
		internal static readonly FileStreamOptions DefaultStreamOptions;

		internal static readonly FileStreamOptions ReadWriteStreamOptions;

		static StreamOptionDefaults()
		{
			// 100 KiB, that is 100 × 1024 = 102400 bytes.
			var oneHundredKb = 102400;

			var fileStreamOptions = new FileStreamOptions();
			fileStreamOptions.Access = FileAccess.ReadWrite;
			// Each output file is written anew.
			fileStreamOptions.Mode = FileMode.Create;
			// Other readers may open the file while it is being written. Other writers may not.
			fileStreamOptions.Share = FileShare.Read;
			fileStreamOptions.Options = FileOptions.Asynchronous;
			fileStreamOptions.BufferSize = oneHundredKb;

			// Both fields refer to one FileStreamOptions instance, so a change made through either
			// one is seen through both.
			ReadWriteStreamOptions = fileStreamOptions;
			DefaultStreamOptions = fileStreamOptions;
		}
	}
}
