/*
 * Models a process's lifecycle as one of four events: a start with a process id, a standard-output
 * line, a standard-error line, or an exit code. An abstract base holds a tag, and each nested
 * subclass passes its own fixed tag to the base constructor. The tag drives the case predicates,
 * equality, ordering and hashing, and two values of the same case are then compared by their
 * single payload. Callers create instances through the static factory methods, because every
 * constructor is internal.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;

namespace Vallavan.Basis;

[Serializable]
public abstract class ProcessDataLine : IEquatable<ProcessDataLine>, IStructuralEquatable, IComparable<ProcessDataLine>, IComparable, IStructuralComparable {
    /// <summary>
    /// The tag is 0 for Enter, 1 for StandardOutput, 2 for StandardError and 3 for Exit, and only
    /// the nested constructors set it.
    /// </summary>
    internal readonly int _tag;

    internal ProcessDataLine(int tag) {
        _tag = tag;
    }

    public int Tag => _tag;

    public bool IsEnter => Tag == 0;
    public bool IsStandardOutput => Tag == 1;
    public bool IsStandardError => Tag == 2;
    public bool IsExit => Tag == 3;

    public static ProcessDataLine NewEnter(int _processId) => new Enter(_processId);
    public static ProcessDataLine NewStandardOutput(string item) => new StandardOutput(item);
    public static ProcessDataLine NewStandardError(string item) => new StandardError(item);
    public static ProcessDataLine NewExit(int item) => new Exit(item);

    public int CompareTo(ProcessDataLine obj) {
        if (obj is null) { return 1; }
        // Tags lie between 0 and 3, so this subtraction cannot overflow. For example,
        // StandardError against Enter gives 2 - 0 = 2, which sorts errors after starts.
        if (_tag != obj._tag) { return _tag - obj._tag; }
        return (this, obj) switch {
            (Enter a, Enter b) => a.processId.CompareTo(b.processId),
            (StandardOutput a, StandardOutput b) => string.CompareOrdinal(a.Item, b.Item),
            (StandardError a, StandardError b) => string.CompareOrdinal(a.Item, b.Item),
            (Exit a, Exit b) => a.Item.CompareTo(b.Item),
            _ => 0
        };
    }

    public int CompareTo(object obj) {
        // Null reaches the typed overload and yields 1, while an object of any other type makes
        // the cast throw InvalidCastException.
        return CompareTo((ProcessDataLine)obj);
    }

    /// <summary>
    /// The comparer argument is ignored, so the type's own ordering always applies.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
        return CompareTo((ProcessDataLine)obj);
    }

    public int GetHashCode(IEqualityComparer comp) {
        var valueHash = this switch {
            Enter e => e.processId,
            StandardOutput o => o.Item?.GetHashCode() ?? 0,
            StandardError e => e.Item?.GetHashCode() ?? 0,
            Exit x => x.Item,
            _ => 0
        };
        // Exit code 5 gives a payload hash of 5 and a tag term of (3 << 6) + (3 >> 2) = 192. The
        // result is -1640531527 + 197 = -1640531330, and unchecked lets the sum wrap instead of
        // throwing.
        return unchecked(-1640531527 + (valueHash + ((_tag << 6) + (_tag >> 2))));
    }

    public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(ProcessDataLine obj, IEqualityComparer comp) {
        // The comparer is ignored, so this behaves like plain Equals.
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
        return obj is ProcessDataLine other && Equals(other, comp);
    }

    public bool Equals(ProcessDataLine obj) {
        if (obj is null) { return false; }
        if (_tag != obj._tag) { return false; }
        return (this, obj) switch {
            (Enter a, Enter b) => a.processId == b.processId,
            (StandardOutput a, StandardOutput b) => string.Equals(a.Item, b.Item),
            (StandardError a, StandardError b) => string.Equals(a.Item, b.Item),
            (Exit a, Exit b) => a.Item == b.Item,
            _ => false
        };
    }

    public sealed override bool Equals(object obj) {
        return obj is ProcessDataLine other && Equals(other);
    }

    public override string ToString() {
        // Integer payloads are formatted with the invariant culture, while string payloads go in
        // unchanged, and a null item leaves empty brackets.
        return this switch {
            Enter e => FormattableString.Invariant($"Enter[PID={e.processId}]"),
            StandardOutput o => string.Concat("StandardOutput[", o.Item, "]"),
            StandardError e => string.Concat("StandardError[", e.Item, "]"),
            Exit x => FormattableString.Invariant($"Exit[Code={x.Item}]"),
            _ => base.ToString()
        };
    }

    [Serializable]
    public class Enter : ProcessDataLine {
        internal Enter(int processId) : base(0) {
            this.processId = processId;
        }

        public int processId { get; }
    }

    [Serializable]
    public class StandardOutput : ProcessDataLine {
        internal StandardOutput(string item) : base(1) {
            Item = item;
        }

        public string Item { get; }
    }

    [Serializable]
    public class StandardError : ProcessDataLine {
        internal StandardError(string item) : base(2) {
            Item = item;
        }

        public string Item { get; }
    }

    [Serializable]
    public class Exit : ProcessDataLine {
        internal Exit(int item) : base(3) {
            Item = item;
        }

        public int Item { get; }
    }
}
