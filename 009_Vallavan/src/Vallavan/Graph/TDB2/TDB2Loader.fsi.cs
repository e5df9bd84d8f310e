/*
 * Models the status of a loader process as a tagged union: each instance carries an integer tag
 * from 0 to 7, and three cases also carry a count. TryParse turns one line of loader output into a
 * status, or returns the unmatched line as an error. Equality, ordering and hashing all look at
 * the tag first and then, for the three cases with data, at the count. Cases without data are
 * shared static instances, although equality never depends on reference identity. Nested
 * debug-view classes expose each case's payload in a debugger.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Support;

namespace Vallavan.Graph.TDB2;

/// <summary>
/// The base class holds only the tag. The three subclasses add a payload, and the five payload-free
/// cases are singletons created once from the base constructor.
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public class TDB2LoaderStatus : IEquatable<TDB2LoaderStatus>, IStructuralEquatable, IComparable<TDB2LoaderStatus>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TDB2LoaderStatus _unique_EndFile = new TDB2LoaderStatus(2);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TDB2LoaderStatus _unique_CompletedIndexSPO = new TDB2LoaderStatus(4);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TDB2LoaderStatus _unique_CompletedIndexPOS = new TDB2LoaderStatus(5);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TDB2LoaderStatus _unique_CompletedIndexOSP = new TDB2LoaderStatus(6);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TDB2LoaderStatus _unique_ProcessExit = new TDB2LoaderStatus(7);

    /// <summary>
    /// Public copies of the tag numbers, for switching on Tag without using the Is properties. They
    /// must stay in step with the values passed to the constructors.
    /// </summary>
    public static class Tags
    {
        public const int ProcessStarted = 0;
        public const int StartFiles = 1;
        public const int EndFile = 2;
        public const int CompletedFiles = 3;
        public const int CompletedIndexSPO = 4;
        public const int CompletedIndexPOS = 5;
        public const int CompletedIndexOSP = 6;
        public const int ProcessExit = 7;
    }

    /// <summary>
    /// Internal, so new cases and tags can be created only inside this assembly, through the New*
    /// factories or the singletons.
    /// </summary>
    [DebuggerNonUserCode]
    internal TDB2LoaderStatus(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Case 0, carrying a signed int. TryParse never produces this case, so it comes only from
    /// NewProcessStarted.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(ProcessStartedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ProcessStarted : TDB2LoaderStatus
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;

        [DebuggerNonUserCode]
        internal ProcessStarted(int item) : base(0)
        {
            this.item = item;
        }

        public int Item
        {
            [DebuggerNonUserCode]
            get { return item; }
        }
    }

    /// <summary>
    /// Case 1, holding the count parsed from a ":: Start: " line. It is unsigned because TryParse
    /// rejects negative values before casting.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(StartFilesDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class StartFiles : TDB2LoaderStatus
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly uint _fileCount;

        [DebuggerNonUserCode]
        internal StartFiles(uint _fileCount) : base(1)
        {
            this._fileCount = _fileCount;
        }

        public uint fileCount
        {
            [DebuggerNonUserCode]
            get { return _fileCount; }
        }
    }

    /// <summary>
    /// Case 3, holding the count from a ":: Finished: " line, with the same non-negative rule as
    /// StartFiles.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(CompletedFilesDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CompletedFiles : TDB2LoaderStatus
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly uint _fileCount;

        [DebuggerNonUserCode]
        internal CompletedFiles(uint _fileCount) : base(3)
        {
            this._fileCount = _fileCount;
        }

        public uint fileCount
        {
            [DebuggerNonUserCode]
            get { return _fileCount; }
        }
    }

    /// <summary>
    /// Each call allocates a new instance. Compare results with Equals or IsProcessStarted, never
    /// by reference.
    /// </summary>
    [DebuggerNonUserCode]
    public static TDB2LoaderStatus NewProcessStarted(int item)
    {
        return new ProcessStarted(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProcessStarted
    {
        [DebuggerNonUserCode]
        get { return Tag == 0; }
    }

    [DebuggerNonUserCode]
    public static TDB2LoaderStatus NewStartFiles(uint _fileCount)
    {
        return new StartFiles(_fileCount);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStartFiles
    {
        [DebuggerNonUserCode]
        get { return Tag == 1; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static TDB2LoaderStatus EndFile
    {
        [DebuggerNonUserCode]
        get { return _unique_EndFile; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEndFile
    {
        [DebuggerNonUserCode]
        get { return Tag == 2; }
    }

    [DebuggerNonUserCode]
    public static TDB2LoaderStatus NewCompletedFiles(uint _fileCount)
    {
        return new CompletedFiles(_fileCount);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCompletedFiles
    {
        [DebuggerNonUserCode]
        get { return Tag == 3; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static TDB2LoaderStatus CompletedIndexSPO
    {
        [DebuggerNonUserCode]
        get { return _unique_CompletedIndexSPO; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCompletedIndexSPO
    {
        [DebuggerNonUserCode]
        get { return Tag == 4; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static TDB2LoaderStatus CompletedIndexPOS
    {
        [DebuggerNonUserCode]
        get { return _unique_CompletedIndexPOS; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCompletedIndexPOS
    {
        [DebuggerNonUserCode]
        get { return Tag == 5; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static TDB2LoaderStatus CompletedIndexOSP
    {
        [DebuggerNonUserCode]
        get { return _unique_CompletedIndexOSP; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCompletedIndexOSP
    {
        [DebuggerNonUserCode]
        get { return Tag == 6; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static TDB2LoaderStatus ProcessExit
    {
        [DebuggerNonUserCode]
        get { return _unique_ProcessExit; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProcessExit
    {
        [DebuggerNonUserCode]
        get { return Tag == 7; }
    }

    /// <summary>
    /// The Is* properties all compare this value with a literal, so they agree with the switch
    /// statements.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get { return _tag; }
    }

    /// <summary>
    /// Called by the DebuggerDisplay attribute. The nq specifier shows the ToString result without
    /// quotes.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return ToString();
    }

    /// <summary>
    /// Produces F#-style text, such as "StartFiles 12u" for StartFiles(12).
    /// </summary>
    public override string ToString()
    {
        switch (Tag)
        {
            case 0:
                return "ProcessStarted " + ((ProcessStarted)this).item;
            case 1:
                // The "u" suffix marks the count as unsigned, matching F# literal syntax.
                return "StartFiles " + ((StartFiles)this)._fileCount + "u";
            case 2:
                return "EndFile";
            case 3:
                return "CompletedFiles " + ((CompletedFiles)this)._fileCount + "u";
            case 4:
                return "CompletedIndexSPO";
            case 5:
                return "CompletedIndexPOS";
            case 6:
                return "CompletedIndexOSP";
            // Covers tag 7, ProcessExit, and would also catch any tag not listed above.
            default:
                return "ProcessExit";
        }
    }

    /// <summary>
    /// Orders first by case, in tag order, then by payload. A null argument sorts below every
    /// instance.
    /// </summary>
    public int CompareTo(TDB2LoaderStatus obj)
    {
        if (obj == null)
        {
            return 1;
        }
        int thisTag = _tag;
        int otherTag = obj._tag;
        if (thisTag != otherTag)
        {
            // With different tags the result is the raw difference, not just the sign. For
            // example, EndFile (2) against ProcessExit (7) gives -5. No overflow is possible
            // because both tags lie between 0 and 7.
            return thisTag - otherTag;
        }
        switch (Tag)
        {
            case 0:
            {
                int left = ((ProcessStarted)this).item;
                int right = ((ProcessStarted)obj).item;
                // Yields -1, 0 or 1 without subtracting, so extreme values cannot overflow. For
                // example, 3 against 5 gives 0 - 1 = -1.
                return (left > right ? 1 : 0) - (left < right ? 1 : 0);
            }
            case 1:
            {
                uint left = ((StartFiles)this)._fileCount;
                uint right = ((StartFiles)obj)._fileCount;
                return (left > right ? 1 : 0) - (left < right ? 1 : 0);
            }
            case 3:
            {
                uint left = ((CompletedFiles)this)._fileCount;
                uint right = ((CompletedFiles)obj)._fileCount;
                return (left > right ? 1 : 0) - (left < right ? 1 : 0);
            }
            // The payload-free cases have equal tags at this point, so they compare as equal.
            default:
                return 0;
        }
    }

    /// <summary>
    /// A null argument reaches the null branch above and returns 1. An argument of another type
    /// makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((TDB2LoaderStatus)obj);
    }

    /// <summary>
    /// The comparer is ignored, and payloads are always compared with the built-in operators.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((TDB2LoaderStatus)obj);
    }

    /// <summary>
    /// The comparer is ignored. For payload cases the result mixes the tag with the count. For
    /// StartFiles(10) it is (1&lt;&lt;6)+(1&gt;&gt;2) = 64, plus 10 gives 74, and the constant plus
    /// 74 gives -1640531453.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        // Keeps the additions, and the cast of counts above int.MaxValue, wrapping silently
        // instead of throwing.
        unchecked
        {
            int hash;
            switch (Tag)
            {
                case 0:
                    hash = 0;
                    return -1640531527 + (((ProcessStarted)this).item + ((hash << 6) + (hash >> 2)));
                case 1:
                    hash = 1;
                    return -1640531527 + ((int)((StartFiles)this)._fileCount + ((hash << 6) + (hash >> 2)));
                case 3:
                    hash = 3;
                    return -1640531527 + ((int)((CompletedFiles)this)._fileCount + ((hash << 6) + (hash >> 2)));
                // The payload-free cases hash to their tag, so EndFile hashes to 2.
                default:
                    return _tag;
            }
        }
    }

    /// <summary>
    /// Sealed, so subclasses cannot override hashing and break its agreement with Equals.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Also ignores the comparer and uses the tag-and-payload equality below.
    /// </summary>
    public bool Equals(TDB2LoaderStatus obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        TDB2LoaderStatus other = obj as TDB2LoaderStatus;
        if (other != null)
        {
            return Equals(other, comp);
        }
        return false;
    }

    /// <summary>
    /// Each pattern is tried in a fixed order, and the first match wins. The two counted prefixes
    /// are handled by LineParser.ParseIntAfterPrefix. The other checks are plain substring tests,
    /// so they match anywhere in the line. A result never holds ProcessStarted or ProcessExit.
    /// </summary>
    public static FSharpResult<TDB2LoaderStatus, string> TryParse(string line)
    {
        FSharpOption<int> started = LineParser.ParseIntAfterPrefix(line, ":: Start: ");
        if (started != null)
        {
            // A negative count cannot be stored as uint, so the whole line is returned as an error
            // instead of being cast.
            if (started.Value >= 0)
            {
                return FSharpResult<TDB2LoaderStatus, string>.NewOk(NewStartFiles((uint)started.Value));
            }
            return FSharpResult<TDB2LoaderStatus, string>.NewError(line);
        }
        FSharpOption<int> finished = LineParser.ParseIntAfterPrefix(line, ":: Finished: ");
        if (finished != null)
        {
            if (finished.Value >= 0)
            {
                return FSharpResult<TDB2LoaderStatus, string>.NewOk(NewCompletedFiles((uint)finished.Value));
            }
            return FSharpResult<TDB2LoaderStatus, string>.NewError(line);
        }
        // The extra spaces are part of the pattern. A line with different spacing falls through to
        // the error at the end.
        if (line.Contains("::   End file: "))
        {
            return FSharpResult<TDB2LoaderStatus, string>.NewOk(EndFile);
        }
        if (line.Contains(":: Finish - index SPO"))
        {
            return FSharpResult<TDB2LoaderStatus, string>.NewOk(CompletedIndexSPO);
        }
        if (line.Contains(":: Finish - index POS"))
        {
            return FSharpResult<TDB2LoaderStatus, string>.NewOk(CompletedIndexPOS);
        }
        if (line.Contains(":: Finish - index OSP"))
        {
            return FSharpResult<TDB2LoaderStatus, string>.NewOk(CompletedIndexOSP);
        }
        // A line that matches no pattern is returned unchanged as the error value, so the caller
        // can log or inspect it.
        return FSharpResult<TDB2LoaderStatus, string>.NewError(line);
    }

    /// <summary>
    /// Two instances are equal when their tags match and, for cases 0, 1 and 3, their payloads
    /// match. For example, NewStartFiles(4) equals another NewStartFiles(4) even though they are
    /// separate objects.
    /// </summary>
    public bool Equals(TDB2LoaderStatus obj)
    {
        if (obj == null)
        {
            return false;
        }
        if (_tag != obj._tag)
        {
            return false;
        }
        switch (Tag)
        {
            case 0:
                return ((ProcessStarted)this).item == ((ProcessStarted)obj).item;
            case 1:
                return ((StartFiles)this)._fileCount == ((StartFiles)obj)._fileCount;
            case 3:
                return ((CompletedFiles)this)._fileCount == ((CompletedFiles)obj)._fileCount;
            // Payload-free cases with the same tag are equal whether or not they are the shared
            // singleton.
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed along with GetHashCode, so equal values always hash alike. Objects of other types,
    /// and null, give false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        TDB2LoaderStatus other = obj as TDB2LoaderStatus;
        if (other != null)
        {
            return Equals(other);
        }
        return false;
    }

    /// <summary>
    /// Used by the DebuggerTypeProxy attribute on ProcessStarted to show the payload in place of
    /// the hidden field. The other two views do the same for the file counts.
    /// </summary>
    internal class ProcessStartedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ProcessStarted _obj;

        [DebuggerNonUserCode]
        public ProcessStartedDebugView(ProcessStarted obj)
        {
            _obj = obj;
        }

        public int Item
        {
            [DebuggerNonUserCode]
            get { return _obj.item; }
        }
    }

    internal class StartFilesDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StartFiles _obj;

        [DebuggerNonUserCode]
        public StartFilesDebugView(StartFiles obj)
        {
            _obj = obj;
        }

        public uint fileCount
        {
            [DebuggerNonUserCode]
            get { return _obj._fileCount; }
        }
    }

    internal class CompletedFilesDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CompletedFiles _obj;

        [DebuggerNonUserCode]
        public CompletedFilesDebugView(CompletedFiles obj)
        {
            _obj = obj;
        }

        public uint fileCount
        {
            [DebuggerNonUserCode]
            get { return _obj._fileCount; }
        }
    }
}
