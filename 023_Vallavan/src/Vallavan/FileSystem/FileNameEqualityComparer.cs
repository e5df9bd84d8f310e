/*
 * Compares FileName values through a supplied FilePath comparer. Equal means both are files or
 * both are directories, and comparer equates their paths. The hash pairs a per-case seed with
 * comparer's hash.
 */
namespace Vallavan.FileSystem
{
	[System.Serializable]
	[Microsoft.FSharp.Core.Sealed]
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
	public sealed partial class FileNameEqualityComparer : System.Collections.Generic.EqualityComparer<FileName>
	{
		/// <summary>
		/// Must be assigned before any Equals or GetHashCode call.
		/// </summary>
		internal System.Collections.Generic.IEqualityComparer<FilePath> comparer;

		public override bool Equals(FileName fname1, FileName fname2)
		{
			if (fname1.Tag == 0 == (fname2.Tag == 0))
			{
				return comparer.Equals(fname1.Path, fname2.Path);
			}
			return false;
		}

		public override int GetHashCode(FileName fname)
		{
			if (fname.Tag != 1)
			{
				return System.HashCode.Combine(387145957, comparer.GetHashCode(fname._filePath));
			}
			return System.HashCode.Combine(489476233, comparer.GetHashCode(fname._directoryPath));
		}
	}
}
