/*
 * Defines three two-case choice types for the graph-control view model: a direction (In or Out), a
 * selection state (Unselected or Selected) and an inclusion state (Included or Excluded). Each
 * type follows the F# union layout, with its cases stored as integer tags 0 and 1. Each case is
 * exposed as a static property that returns one cached instance. Equality, hashing and ordering
 * all reduce to comparing the tag, so case 0 sorts before case 1 and hash codes equal the tags.
 * Opposite flips between the two cases, and text output goes through the FSharp.Core printf
 * formatter.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxdaRio.ViewModel.GraphControl
{
    /// <summary>
    /// Two-case direction value: In carries tag 0 and Out carries tag 1, and that numbering drives
    /// ordering, hashing and Opposite below.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public sealed class DirectionChoice : IEquatable<DirectionChoice>, IStructuralEquatable, IComparable<DirectionChoice>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backs the DebuggerDisplay attribute on the class; the nq specifier there shows the
        /// returned text without surrounding quotes.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        internal object __DebugDisplay()
        {
            // Builds a format whose single hole takes a DirectionChoice; PrintFormatToString turns
            // it into a function, which is then applied to this instance.
            PrintfFormat<FSharpFunc<DirectionChoice, string>, Unit, string, string> val = new PrintfFormat<FSharpFunc<DirectionChoice, string>, Unit, string, string, string>("%+0.8A");
            return ExtraTopLevelOperators.PrintFormatToString(val).Invoke(this);
        }

        /// <summary>
        /// Case number, 0 for In and 1 for Out; being readonly, an instance never changes case
        /// after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Tells the trimmer to keep this type's fields, properties and nested types whenever this
        /// constructor is kept, so members reached only through reflection are not removed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectionChoice))]
        [DebuggerNonUserCode]
        internal DirectionChoice(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        public static DirectionChoice In
        {
            // UnionCase index 0 marks this getter as the first case in the F# union mapping.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => _unique_In;
        }

        /// <summary>
        /// Created once during type initialisation; because In always returns this object, the
        /// reference checks at the top of Equals and CompareTo usually settle the comparison at
        /// once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DirectionChoice _unique_In = new DirectionChoice(0);

        /// <summary>
        /// Tests the tag rather than the reference, so any instance with tag 0 counts as In.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsIn => Tag == 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        public static DirectionChoice Out
        {
            // UnionCase index 1 marks this getter as the second case, matching the tag stored in
            // _unique_Out.
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => _unique_Out;
        }

        /// <summary>
        /// The single cached Out value, with tag 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DirectionChoice _unique_Out = new DirectionChoice(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOut => Tag == 1;

        /// <summary>
        /// Calls the function of this case with the value itself.
        /// </summary>
        public TResult Match<TResult>(Func<DirectionChoice, TResult> @in, Func<DirectionChoice, TResult> @out) => IsIn ? @in(this) : @out(this);

        /// <summary>
        /// Exposes the raw case number that every comparison, hash and case test below reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        [DebuggerNonUserCode]
        public override string ToString()
        {
            // Same printer as the debugger view, but without the precision part; for a case with
            // no fields, such as In, the result is the case name.
            PrintfFormat<FSharpFunc<DirectionChoice, string>, Unit, string, string> val = new PrintfFormat<FSharpFunc<DirectionChoice, string>, Unit, string, string, DirectionChoice>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString(val).Invoke(this);
        }
        /// <summary>
        /// Orders by tag. The same reference or equal tags give 0, and a null argument gives 1, so
        /// null sorts before any value. Otherwise the result is the tag difference:
        /// In.CompareTo(Out) is 0 - 1 = -1, and Out.CompareTo(In) is 1 - 0 = 1.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(DirectionChoice obj)
        {
            if ((object)this != obj)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }

                    // Tags are only 0 or 1 here, so the difference stays within -1..1 and cannot
                    // overflow.
                    return tag - tag2;
                }

                return 1;
            }

            return 0;
        }

        [DebuggerNonUserCode]
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an argument of another type, while null
            // passes through and yields 1.
            return CompareTo((DirectionChoice)obj);
        }

        /// <summary>
        /// Gives the same result as the typed CompareTo; the comparer is never consulted because
        /// tags are plain integers.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before any null check, so null reaches the null branch below, while an
            // object of another type throws here.
            DirectionChoice other = (DirectionChoice)obj;
            if ((object)this != obj)
            {
                if ((DirectionChoice)obj != null)
                {
                    int tag = _tag;
                    int tag2 = other._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }

                    return tag - tag2;
                }

                return 1;
            }

            return 0;
        }

        /// <summary>
        /// The hash is the tag itself, so In hashes to 0 and Out to 1; the comparer argument is not
        /// used.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }

            return 0;
        }

        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            // Routes through the comparer overload so both hash methods agree, which keeps the
            // hashes consistent with Equals for dictionary and set keys.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj is DirectionChoice directionChoice)
                {
                    int tag = _tag;
                    int tag2 = directionChoice._tag;
                    return tag == tag2;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Gets the opposite direction.
        /// </summary>
        public DirectionChoice Opposite
        {
            // Any tag other than 1 maps to Out, so In gives Out and Out gives In; applying
            // Opposite twice returns the starting case.
            [DebuggerNonUserCode]
            get
            {
                if (Tag != 1)
                {
                    return Out;
                }

                return In;
            }
        }

        /// <summary>
        /// Tries reference identity first, then treats a null argument as unequal, and finally
        /// compares tags.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(DirectionChoice obj)
        {
            if ((object)this != obj)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }

                return false;
            }

            return true;
        }

        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "This is an augmentation to an F# discriminated union type")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "This is an augmentation to an F# discriminated union type")]
        public sealed override bool Equals(object obj)
        {
            // The as-cast turns null or a value of another type into null, which the typed Equals
            // answers with false.
            return Equals(obj as DirectionChoice);
        }
    }

    /// <summary>
    /// Two-case selection state: Unselected carries tag 0 and Selected carries tag 1, so Unselected
    /// sorts first and hashes to 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public sealed class SelectionChoice : IEquatable<SelectionChoice>, IStructuralEquatable, IComparable<SelectionChoice>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Debugger view text for the DebuggerDisplay attribute above, produced by the F# printf
        /// formatter.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        internal object __DebugDisplay()
        {
            // The format's only hole takes a SelectionChoice, and the resulting function is
            // applied to this instance.
            PrintfFormat<FSharpFunc<SelectionChoice, string>, Unit, string, string> val = new PrintfFormat<FSharpFunc<SelectionChoice, string>, Unit, string, string, string>("%+0.8A");
            return ExtraTopLevelOperators.PrintFormatToString(val).Invoke(this);
        }

        /// <summary>
        /// 0 for Unselected and 1 for Selected; it is fixed at construction and read by every
        /// member below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Keeps the members of this type from being trimmed away whenever this constructor is
        /// kept.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SelectionChoice))]
        [DebuggerNonUserCode]
        internal SelectionChoice(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        public static SelectionChoice Unselected
        {
            // Marks this getter as union case 0, matching the tag stored in _unique_Unselected.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => _unique_Unselected;
        }

        /// <summary>
        /// The one cached Unselected value; Unselected always hands out this same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SelectionChoice _unique_Unselected = new SelectionChoice(0);

        /// <summary>
        /// A tag test, so it holds for any instance whose tag is 0, not only the cached one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsUnselected => Tag == 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        public static SelectionChoice Selected
        {
            // Marks this getter as union case 1.
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => _unique_Selected;
        }

        /// <summary>
        /// The one cached Selected value, with tag 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SelectionChoice _unique_Selected = new SelectionChoice(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsSelected => Tag == 1;

        /// <summary>
        /// Raw case number used by IsSelected, IsUnselected, Opposite and all comparisons.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        [DebuggerNonUserCode]
        public override string ToString()
        {
            // Renders the case name, e.g. Selected, through the F# structured printer.
            PrintfFormat<FSharpFunc<SelectionChoice, string>, Unit, string, string> val = new PrintfFormat<FSharpFunc<SelectionChoice, string>, Unit, string, string, SelectionChoice>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString(val).Invoke(this);
        }
        /// <summary>
        /// Null sorts first because a null argument yields 1; otherwise
        /// Unselected.CompareTo(Selected) is 0 - 1 = -1 and equal tags give 0.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(SelectionChoice obj)
        {
            if ((object)this != obj)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }

                    return tag - tag2;
                }

                return 1;
            }

            return 0;
        }

        [DebuggerNonUserCode]
        public int CompareTo(object obj)
        {
            // A non-null argument that is not a SelectionChoice makes this cast throw, while null
            // gives 1.
            return CompareTo((SelectionChoice)obj);
        }

        /// <summary>
        /// The comparer is unused; the result matches the typed CompareTo, including 1 for null.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SelectionChoice other = (SelectionChoice)obj;
            if ((object)this != obj)
            {
                if ((SelectionChoice)obj != null)
                {
                    int tag = _tag;
                    int tag2 = other._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }

                    return tag - tag2;
                }

                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Hash equals the tag (Unselected 0, Selected 1), so equal values always share a hash.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }

            return 0;
        }

        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            // Delegates to the comparer overload so both hash paths return the same number.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj is SelectionChoice selectionChoice)
                {
                    int tag = _tag;
                    int tag2 = selectionChoice._tag;
                    return tag == tag2;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Gets the opposite selection-state.
        /// </summary>
        public SelectionChoice Opposite
        {
            // Tag 1 (Selected) flips to Unselected, and every other tag flips to Selected.
            [DebuggerNonUserCode]
            get
            {
                if (Tag != 1)
                {
                    return Selected;
                }

                return Unselected;
            }
        }

        [DebuggerNonUserCode]
        public bool Equals(SelectionChoice obj)
        {
            if ((object)this != obj)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }

                return false;
            }

            return true;
        }

        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "This is an augmentation to an F# discriminated union type")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "This is an augmentation to an F# discriminated union type")]
        public sealed override bool Equals(object obj)
        {
            // null and non-SelectionChoice arguments become null through the as-cast and compare
            // unequal.
            return Equals(obj as SelectionChoice);
        }
    }

    /// <summary>
    /// Two-case inclusion state: Included carries tag 0 and Excluded carries tag 1. Because
    /// Included is case 0, Match calls its included function, and Included sorts before Excluded.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public sealed class InclusionChoice : IEquatable<InclusionChoice>, IStructuralEquatable, IComparable<InclusionChoice>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Supplies the text the debugger shows for an InclusionChoice.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        internal object __DebugDisplay()
        {
            // The format's one hole takes an InclusionChoice; the function it yields is applied to
            // this instance.
            PrintfFormat<FSharpFunc<InclusionChoice, string>, Unit, string, string> val = new PrintfFormat<FSharpFunc<InclusionChoice, string>, Unit, string, string, string>("%+0.8A");
            return ExtraTopLevelOperators.PrintFormatToString(val).Invoke(this);
        }

        /// <summary>
        /// 0 for Included and 1 for Excluded; it never changes after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Preserves this type's fields, properties and nested types from trimming while this
        /// constructor is kept.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InclusionChoice))]
        [DebuggerNonUserCode]
        internal InclusionChoice(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        public static InclusionChoice Included
        {
            // Union case 0, returning the cached Included instance.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => _unique_Included;
        }

        /// <summary>
        /// The one cached Included value, created when the class is first initialised.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly InclusionChoice _unique_Included = new InclusionChoice(0);

        /// <summary>
        /// A tag test rather than a reference test; Match relies on it to choose its first
        /// function.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsIncluded => Tag == 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Part of the encoding scheme for the F#-compatible representation of a discriminated-unions as System.Object in .NET")]
        public static InclusionChoice Excluded
        {
            // Union case 1, returning the cached Excluded instance.
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => _unique_Excluded;
        }

        /// <summary>
        /// The one cached Excluded value, with tag 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly InclusionChoice _unique_Excluded = new InclusionChoice(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsExcluded => Tag == 1;

        /// <summary>
        /// Calls the function of this case with the value itself.
        /// </summary>
        public TResult Match<TResult>(Func<InclusionChoice, TResult> included, Func<InclusionChoice, TResult> excluded) => IsIncluded ? included(this) : excluded(this);

        /// <summary>
        /// Raw case number behind IsIncluded, IsExcluded, Opposite, hashing and ordering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        [DebuggerNonUserCode]
        public override string ToString()
        {
            // Yields the case name, such as Excluded, via the F# structured printer.
            PrintfFormat<FSharpFunc<InclusionChoice, string>, Unit, string, string> val = new PrintfFormat<FSharpFunc<InclusionChoice, string>, Unit, string, string, InclusionChoice>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString(val).Invoke(this);
        }
        /// <summary>
        /// Included.CompareTo(Excluded) is 0 - 1 = -1, equal tags give 0, and a null argument gives
        /// 1.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(InclusionChoice obj)
        {
            if ((object)this != obj)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }

                    return tag - tag2;
                }

                return 1;
            }

            return 0;
        }

        [DebuggerNonUserCode]
        public int CompareTo(object obj)
        {
            // The cast fails with InvalidCastException for other types; null passes through to the
            // typed overload.
            return CompareTo((InclusionChoice)obj);
        }

        /// <summary>
        /// Ignores the comparer and returns the same tag-based result as the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            InclusionChoice other = (InclusionChoice)obj;
            if ((object)this != obj)
            {
                if ((InclusionChoice)obj != null)
                {
                    int tag = _tag;
                    int tag2 = other._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }

                    return tag - tag2;
                }

                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Returns the tag, 0 for Included and 1 for Excluded; the comparer is not used.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }

            return 0;
        }

        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            // Shares the comparer overload's result so that both hash methods agree with Equals.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj is InclusionChoice inclusionChoice)
                {
                    int tag = _tag;
                    int tag2 = inclusionChoice._tag;
                    return tag == tag2;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Gets the opposite inclusion-state.
        /// </summary>
        public InclusionChoice Opposite
        {
            // Excluded (tag 1) flips to Included, and any other tag flips to Excluded.
            [DebuggerNonUserCode]
            get
            {
                if (Tag != 1)
                {
                    return Excluded;
                }

                return Included;
            }
        }

        /// <summary>
        /// Same reference gives true and null gives false; otherwise equality is decided by the
        /// tags alone.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(InclusionChoice obj)
        {
            if ((object)this != obj)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }

                return false;
            }

            return true;
        }

        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "This is an augmentation to an F# discriminated union type")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "This is an augmentation to an F# discriminated union type")]
        public sealed override bool Equals(object obj)
        {
            // The as-cast maps null or foreign types to null, which the typed Equals rejects.
            return Equals(obj as InclusionChoice);
        }
    }
}
