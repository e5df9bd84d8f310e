/*
 * Defines a two-case progress instruction: Incr, a single shared instance with no data, and
 * SetTotal, which carries a uint total. Tag is derived from the runtime subclass: 0 for Incr and 1
 * for SetTotal. Equality, hashing and ordering look at Tag first and then, for SetTotal only, at
 * the carried total. Debugger display and ToString both use the FSharp.Core "%A" printer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

#pragma warning disable 1182
namespace IxdaRio;

/// <summary>
/// Instructions for reporting progress.
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class
    ProgressInstr : IEquatable<ProgressInstr>, IStructuralEquatable, IComparable<ProgressInstr>, IComparable, IStructuralComparable {
    /// <summary>
    /// The internal constructor keeps new cases from being added outside this assembly, so the two
    /// subclasses below are the only cases.
    /// </summary>
    [DebuggerNonUserCode]
    internal ProgressInstr() { }


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ProgressInstr _unique_Incr = new _Incr();

    [Serializable, SpecialName, DebuggerTypeProxy(typeof(IncrDebugTypeProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class
        _Incr : ProgressInstr {
        [DebuggerNonUserCode]
        internal _Incr() { }
    }

    [SpecialName]
    internal sealed class IncrDebugTypeProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _Incr _obj;

        [DebuggerNonUserCode]
        public IncrDebugTypeProxy(_Incr obj) => _obj = obj;
    }

    /// <summary>
    /// Increase progress by one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static ProgressInstr Incr {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] [DebuggerNonUserCode]
        get => _unique_Incr;
    }

    /// True if this is an operation to increase progress.
    /// @return True if this is an operation to increase progress.
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsIncr => this is _Incr;

    /// <summary>
    /// Sets the total amount of work to do.
    /// </summary>
    /// <param name="item"> The total amount of work to do.</param>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ProgressInstr NewSetTotal(uint item) => new SetTotal(item);

    /// True if this is a SetTotal.
    /// @return True if this is a SetTotal.
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSetTotal => this is SetTotal;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag => this is SetTotal ? 1 : 0;

    [Serializable, SpecialName, DebuggerTypeProxy(typeof(SetTotalDebugTypeProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class
        SetTotal : ProgressInstr {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly uint item;

        [DebuggerNonUserCode]
        internal SetTotal(uint item) => this.item = item;

        /// <summary>
        /// The total is fixed at construction; a SetTotal cannot be changed after it is made.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)] [DebuggerNonUserCode]
        public uint Item => item;
    }

    [SpecialName]
    internal sealed class SetTotalDebugTypeProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SetTotal _obj;

        [DebuggerNonUserCode]
        public SetTotalDebugTypeProxy(SetTotal obj) => _obj = obj;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)] [DebuggerNonUserCode]
        public uint Item => _obj.item;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ProgressInstr, string>>(
            new PrintfFormat<FSharpFunc<ProgressInstr, string>, Unit, string, string, ProgressInstr>("%+0.8A"))
            .Invoke(this);

    /// <inheritdoc />
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ProgressInstr, string>>(
            new PrintfFormat<FSharpFunc<ProgressInstr, string>, Unit, string, string, ProgressInstr>("%+A"))
            .Invoke(this);

    public int CompareTo(ProgressInstr obj) {
        if (obj is null) {
            return 1;
        }
        int thisTag = Tag;
        int otherTag = obj.Tag;
        // Different cases are ordered by tag, so Incr (0) sorts before any SetTotal (1): 0 - 1
        // gives -1.
        if (thisTag != otherTag) {
            return thisTag - otherTag;
        }
        if (this is SetTotal thisTotal) {
            uint thisItem = thisTotal.item;
            // This cast cannot fail, because equal tags mean obj is also a SetTotal.
            uint otherItem = ((SetTotal)obj).item;
            // Gives -1, 0 or 1 without subtracting the uints, which could wrap; for example, 3 and
            // 7 give 0 - 1 = -1.
            return (thisItem > otherItem ? 1 : 0) - (thisItem < otherItem ? 1 : 0);
        }
        return 0;
    }

    /// <summary>
    /// A non-ProgressInstr argument makes the cast throw InvalidCastException, while null casts
    /// fine and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ProgressInstr)obj);

    /// <summary>
    /// The comparer is ignored, so this orders exactly like the typed overload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((ProgressInstr)obj);

    public int GetHashCode(IEqualityComparer comp) {
        if (this is SetTotal setTotal) {
            int hash = 1;
            // hash is fixed at 1, so (1 << 6) + (1 >> 2) is 64; a total of 10 gives -1640531527 +
            // 10 + 64 = -1640531453.
            return -1640531527 + ((int)setTotal.item + ((hash << 6) + (hash >> 2)));
        }
        // Only Incr reaches here, so its hash is always 0.
        return Tag;
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is ignored; equality is always the typed check below.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ProgressInstr other && Equals(other);

    public bool Equals(ProgressInstr obj) {
        if (obj is null) {
            return false;
        }
        if (Tag != obj.Tag) {
            return false;
        }
        if (this is SetTotal thisTotal) {
            // Equal tags guarantee obj is a SetTotal, so two totals are equal only when their
            // items match.
            return thisTotal.item == ((SetTotal)obj).item;
        }
        return true;
    }

    public sealed override bool Equals(object obj) => obj is ProgressInstr other && Equals(other);
}
