using System;
using System.IO;

namespace Vallavan.Basis;

/// <summary>
/// Reads the inner stream up to its first NUL byte: that byte and everything after it are not read.
/// Read only; disposing it disposes the inner stream.
/// </summary>
public sealed class NulTerminatedStream : Stream
{
    readonly Stream inner;
    bool ended;
    long position;

    public NulTerminatedStream(Stream inner)
    {
        this.inner = inner;
    }

    public override bool CanRead => true;
    public override bool CanSeek => false;
    public override bool CanWrite => false;
    public override long Length => throw new NotSupportedException();

    public override long Position
    {
        get => position;
        set => throw new NotSupportedException();
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (ended || count == 0)
            return 0;
        var read = inner.Read(buffer, offset, count);
        if (read == 0)
        {
            ended = true;
            return 0;
        }
        var nul = System.Array.IndexOf(buffer, (byte)0, offset, read);
        if (nul >= 0)
        {
            ended = true;
            read = nul - offset;
        }
        position += read;
        return read;
    }

    public override void Flush() { }
    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();
    public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            inner.Dispose();
        base.Dispose(disposing);
    }
}
