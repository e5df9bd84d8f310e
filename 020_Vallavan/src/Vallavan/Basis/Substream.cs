/*
 * Exposes a forward-only, read-only view of at most a fixed number of bytes from another stream.
 * Reads continue from wherever the inner stream currently is. Disposing the view also disposes the
 * inner stream.
 */
using System;
using System.IO;

namespace Vallavan.Basis;

[Serializable]
public sealed class Substream : Stream
{
	internal long length;
	internal Stream innerStream;
	internal long position;
	internal long baseOffset;

	public Substream(Stream stream, long offset, long length)
	{
		innerStream = stream;
		baseOffset = offset;
		this.length = length;
	}

	internal void CheckDisposed()
	{
		if (innerStream == null)
			throw new ObjectDisposedException(GetType().Name);
	}

	public override long Length
	{
		get
		{
			CheckDisposed();
			return length;
		}
	}

	public override bool CanRead
	{
		get
		{
			CheckDisposed();
			return true;
		}
	}

	public override bool CanWrite
	{
		get
		{
			CheckDisposed();
			return false;
		}
	}

	public override bool CanSeek
	{
		get
		{
			CheckDisposed();
			return false;
		}
	}

	public override long Position
	{
		get
		{
			CheckDisposed();
			return position;
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		CheckDisposed();
		// The read is capped at the bytes left in the window. With length 10, position 8 and count
		// 5, at most 2 bytes are requested. Position advances by the number of bytes actually
		// read, so a short read leaves the rest available.
		long remaining = length - position;
		if (remaining <= 0L)
			return 0;

		int toRead = remaining < count ? (int)remaining : count;
		int read = innerStream.Read(buffer, offset, toRead);
		position = position + read;
		return read;
	}

	public override long Seek(long _offset, SeekOrigin _origin)
	{
		throw new NotSupportedException();
	}

	public override void SetLength(long _value)
	{
		throw new NotSupportedException();
	}

	public override void Flush()
	{
		CheckDisposed();
		innerStream.Flush();
	}

	/// <summary>
	/// Nulling innerStream makes every later member throw ObjectDisposedException. It also turns a
	/// second Dispose into a no-op. Exceptions from the inner stream's Dispose are discarded.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
		if (!disposing)
			return;

		if (innerStream == null)
			return;

		try
		{
			innerStream.Dispose();
		}
		catch (Exception)
		{
		}
		innerStream = null;
	}

	public override void Write(byte[] _buffer, int _offset, int _count)
	{
		throw new NotSupportedException();
	}
}
