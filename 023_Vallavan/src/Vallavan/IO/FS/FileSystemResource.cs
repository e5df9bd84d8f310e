/*
 * Models a file or directory bound to an IFileSystem as a pair of subclasses, FileResource and
 * DirectoryResource, each holding the file system and a FileSystemPath. The base class reads those
 * two fields by type test. It forwards existence checks, scanning, allocation, deletion and stream
 * access to the bound IFileSystem, passing itself along. Path composition through the / operators,
 * op_DivideDot and PathTo builds new resources on the same file system, and the operator, not the
 * disk, chooses the result's kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FileScanning;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.IO.FS;
/// <summary>
/// IFileSystem bound representation of a path in the file system, it can be a file or a folder.
/// </summary>
[Serializable]
public abstract partial class FileSystemResource
{
    /// <summary>
    /// The internal constructor means code outside this assembly cannot derive new kinds of
    /// resource.
    /// </summary>
    internal FileSystemResource()
    {
    }

    public static FileSystemResource NewFileResource(IFileSystem item1, FileSystemPath item2)
    {
        return new FileResource(item1, item2);
    }

    public static FileSystemResource NewDirectoryResource(IFileSystem item1, FileSystemPath item2)
    {
        return new DirectoryResource(item1, item2);
    }

    public IFileSystem System
    {
        get
        {
            return this switch
            {
                DirectoryResource dir => dir.item1,
                _ => ((FileResource)this).item1,
            };
        }
    }

    public FileSystemResource Parent
    {
        get
        {
            FileSystemResource _this = this;

            // Always yields a directory, even for a file; because FileSystemPath.Parent returns
            // the same steps for zero or one step, the parent of a one-step resource is a
            // directory at that same step.
            return FileSystemExtensions.ToDirectoryResource(_this.Path.Parent, _this.System);
        }
    }

    public bool IsFile => this is FileResource;

    /// <summary>
    /// Defined as not being a file, so every non-file resource counts as a directory.
    /// </summary>
    public bool IsDirectory => this is not FileResource;

    public FileSystemPath Path
    {
        get
        {
            return this switch
            {
                DirectoryResource dir => dir.item2,
                _ => ((FileResource)this).item2,
            };
        }
    }

    public bool Exists
    {
        get
        {
            FileSystemResource _this = this;

            return _this.System.Exists(this);
        }
    }

    public FSharp.Control.IAsyncEnumerable<FileSystemResource> Scan()
    {
        FileSystemResource _this = this;

        return _this.System.Scan(this);
    }

    public FSharp.Control.IAsyncEnumerable<FileSystemResource> DeepScan()
    {
        // Delay defers running the closure until the sequence is enumerated, so calling DeepScan
        // alone does not touch the file system.
        return global::FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay<FileSystemResource>(new PathStepHelpers.DeepScanClosure(this));
    }

    public void Alloc()
    {
        FileSystemResource _this = this;

        // A repeated call does nothing beyond the existence check once the resource exists.
        if (_this.System.Exists(this)) return;
        _this.System.Alloc(this);
    }

    public void Delete()
    {
        FileSystemResource _this = this;

        _this.System.Delete(this);
    }

    public Stream Read 
    { 
        get
        {
            FileSystemResource _this = this;

            return _this.System.Read(this);
        }
    } 

    public Stream Write
    {
        get
        {
            FileSystemResource _this = this;
            return _this.System.Write(this);
        }
    }

    public void WriteString(string text, Encoding encoding)
    {
        FileSystemResource _this = this;

        // Encodes the whole text in memory and hands the bytes to WriteData; ReadString must be
        // given the same encoding to get the text back.
        _this.WriteData(encoding.GetBytes(text));
    }

    public string ReadString(Encoding encoding)
    {
        FileSystemResource _this = this;

        return encoding.GetString(_this.ReadData);
    }

    public FileSystemResource PathTo(FileSystemResource that)
    {
        // When this is a file, its last step, its own name, is dropped so the combination starts
        // from its containing directory, and the result's kind follows that. For example, file [a,
        // f.txt] toward directory [b] combines [a] with [b] into a directory.
        return (this, that) switch
        {
            (DirectoryResource _this, DirectoryResource those) => FileSystemExtensions.ToDirectoryResource(
                CombineSteps(_this.item2.Steps, those.item2.Steps), _this.item1),
            (DirectoryResource _this, _) => FileSystemExtensions.ToFileResource(
                CombineSteps(_this.item2.Steps, that.Path.Steps), _this.item1),
            (_, DirectoryResource those) => FileSystemExtensions.ToDirectoryResource(
                CombineSteps(WithoutLast(this.Path.Steps), those.item2.Steps), this.System),
            _ => FileSystemExtensions.ToFileResource(
                CombineSteps(WithoutLast(this.Path.Steps), that.Path.Steps), this.System),
        };
    }

    private static FileSystemPath CombineSteps(string[] from, string[] to)
    {
        return new FileSystemPath(ArrayModule.OfList(PathStepHelpers.Combine(ListModule.OfArray(from), ListModule.OfArray(to))));
    }

    private static string[] WithoutLast(string[] steps)
    {
        // The empty path has no last step and maps to empty; [a, b] gives [a].
        return steps switch
        {
            [] => [],
            [.. var pre, _] => pre,
        };
    }

    public FileSystemResource AsFile
    {
        get
        {
            FileSystemResource _this = this;

            // Keeps the same path and file system and changes only the kind, without checking what
            // is on disk.
            return NewFileResource(_this.System, _this.Path);
        }
    }

    public override bool Equals(object? other)
    {
        FileSystemResource _this = this;

        // Kind is not compared, so a file and a directory with the same path and file system are
        // equal; GetHashCode also ignores kind, which keeps the two consistent.
        return other is FileSystemResource that && _this.Path.Equals(that.Path) && _this.System.Equals(that.System);
    }

    public override int GetHashCode()
    {
        FileSystemResource _this = this;

        return LanguagePrimitives.GenericHash(_this.Path.Steps) + 31 * LanguagePrimitives.GenericHash(_this.System);
    }

    public static FileSystemResource operator /(FileSystemResource left, FileSystemResource right)
    {
        // The result keeps left's kind and file system; right's kind and file system are ignored
        // and only its steps are appended.
        return left switch
        {
            DirectoryResource _left => NewDirectoryResource(
                _left.item1, new FileSystemPath([.. _left.item2.Steps, .. right.Path.Steps])),
            _ => NewFileResource(
                left.System, new FileSystemPath([.. left.Path.Steps, .. right.Path.Steps])),
        };
    }

    public static FileSystemResource operator /(FileSystemResource left, FileSystemPath right)
    {
        return left switch
        {
            DirectoryResource _left => NewDirectoryResource(
                _left.item1, new FileSystemPath([.. _left.item2.Steps, .. right.Steps])),
            _ => NewFileResource(
                left.System, new FileSystemPath([.. left.Path.Steps, .. right.Steps])),
        };
    }

    public static FileSystemResource operator /(FileSystemResource left, string right)
    {
        return left switch
        {
            DirectoryResource _left => NewDirectoryResource(
                _left.item1, new FileSystemPath([.. _left.item2.Steps, right])),
            _ => NewFileResource(
                left.System, new FileSystemPath([.. left.Path.Steps, right])),
        };
    }

    public static FileSystemResource op_DivideDot(FileSystemResource left, string right)
    {
        // Unlike /, this always produces a file: directory [a] with "b.txt" gives a FileResource
        // at [a, b.txt].
        return left switch
        {
            DirectoryResource _left => NewFileResource(
                _left.item1, new FileSystemPath([.. _left.item2.Steps, right])),
            _ => NewFileResource(
                left.System, new FileSystemPath([.. left.Path.Steps, right])),
        };
    }

    [Serializable]
    public class FileResource : FileSystemResource
    {
        /// <summary>
        /// item1 is the bound file system and item2 the path; the base class reads them through
        /// System and Path.
        /// </summary>
        internal readonly IFileSystem item1;
        internal readonly FileSystemPath item2;

        internal FileResource(IFileSystem item1, FileSystemPath item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        public IFileSystem Item1 => item1;

        public FileSystemPath Item2 => item2;
    }

    [Serializable]
    public class DirectoryResource : FileSystemResource
    {
        internal readonly IFileSystem item1;
        internal readonly FileSystemPath item2;

        internal DirectoryResource(IFileSystem item1, FileSystemPath item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        public IFileSystem Item1 => item1;

        public FileSystemPath Item2 => item2;
    }
}
