/*
 * Holds four header records (FieldGroupHeader, FormControlHeader, PageControlHeader and
 * MenuNodeHeader) under ParserHelper, each made of a few number or text fields plus an F# list of
 * Position values. Each record supplies its own equality, hashing and ordering, checking the
 * fields one by one in a fixed order and stopping at the first difference. Strings are compared
 * ordinally throughout. FormControlHeader hands its ordering tie-break and its hash to separate
 * ParserHelper functions, while the other records do all of this work inline. The shown members
 * only read the fields after the constructors set them, and no state is shared between instances.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;

public static partial class ParserHelper
{
    public sealed partial class FieldGroupHeader : IEquatable<FieldGroupHeader>, IStructuralEquatable, IComparable<FieldGroupHeader>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Orders by Index, then Name2 and Label compared ordinally, then PositionList compared
        /// with comp, and the first non-zero step decides. An obj of another type throws
        /// InvalidCastException at the cast. A null obj casts to null, so this instance sorts after
        /// it (returns 1).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            FieldGroupHeader fieldGroupHeader = (FieldGroupHeader)obj;
            if (this != null)
            {
                if (fieldGroupHeader != null)
                {
                    int num;
                    int cmp = Index;
                    int cmp2 = fieldGroupHeader.Index;
                    // Computing (a > b) - (a < b) gives -1, 0 or 1 without subtracting, so extreme
                    // int values cannot overflow. For Index 3 against 7 it yields 0 - 1 = -1, so
                    // this header sorts first.
                    num = ((cmp > cmp2) ? 1 : 0) - ((cmp < cmp2) ? 1 : 0);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // CompareOrdinal can return any negative or positive magnitude, not only -1 or
                    // 1, so callers should rely only on the sign. A null Name2 sorts before any
                    // non-null string.
                    cmp = string.CompareOrdinal(Name2, fieldGroupHeader.Name2);
                    if (cmp < 0)
                    {
                        return cmp;
                    }
                    if (cmp > 0)
                    {
                        return cmp;
                    }
                    // Label is consulted only when Index and Name2 both tie.
                    cmp2 = string.CompareOrdinal(Label, fieldGroupHeader.Label);
                    if (cmp2 < 0)
                    {
                        return cmp2;
                    }
                    if (cmp2 > 0)
                    {
                        return cmp2;
                    }
                    FSharpList<Position> lhs = PositionList;
                    FSharpList<Position> rhs = fieldGroupHeader.PositionList;
                    // This step is reached only when Index, Name2 and Label all tie. comp is
                    // passed on to the list comparison, so a caller's comparer applies to the
                    // Position elements.
                    return lhs.CompareTo(rhs, comp);
                }
                return 1;
            }
            // Reached only when this is null: two nulls compare equal, and a null sorts before a
            // non-null header.
            if (fieldGroupHeader != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds the four fields into one hash in the reverse of the comparison order:
        /// PositionList, Label, Name2, then Index. Each step computes the same constant plus (field
        /// hash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). Earlier fields are therefore shifted into
        /// every later result, and swapping the field order would change the hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // With num still 0, the shifts add nothing, so this step is just the constant plus
                // the list hash. At a later step, a running num of 8 and a field hash of 5 add 5 +
                // 512 + 2 = 519 to the constant.
                num = -1640531527 + (PositionList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                int num2 = -1640531527;
                string text = Label;
                int hashCode;
                // A null string hashes to 0. Strings use their own GetHashCode and ignore comp,
                // which matches the ordinal string.Equals that both Equals overloads use on them.
                if (text == null)
                {
                    hashCode = 0;
                }
                else
                {
                    hashCode = text.GetHashCode();
                }
                num = num2 + (hashCode + ((num << 6) + (num >> 2)));
                int num3 = -1640531527;
                text = Name2;
                int hashCode2;
                if (text == null)
                {
                    hashCode2 = 0;
                }
                else
                {
                    hashCode2 = text.GetHashCode();
                }
                num = num3 + (hashCode2 + ((num << 6) + (num >> 2)));
                // Index enters the hash as its plain int value, last of the four fields.
                num = -1640531527 + (Index + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the structural overload with F#'s GenericEqualityComparer, so plain and
        /// structural hashing give the same value.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks Index, Name2, Label and then PositionList, and returns false at the first
        /// mismatch. Only the list comparison uses comp. Two null references count as equal, and
        /// null against a non-null header does not.
        /// </summary>
        public bool Equals(FieldGroupHeader obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (Index == obj.Index)
                    {
                        if (string.Equals(Name2, obj.Name2))
                        {
                            if (string.Equals(Label, obj.Label))
                            {
                                FSharpList<Position> lhs = PositionList;
                                FSharpList<Position> rhs = obj.PositionList;
                                // The list receives comp, so the caller's equality comparer
                                // applies to its Position elements.
                                return lhs.Equals((object)rhs, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // This is true only when obj is null as well.
            return !(obj != null);
        }

        /// <summary>
        /// Any obj that is not a FieldGroupHeader, including null, gives false when this is
        /// non-null.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj is FieldGroupHeader fieldGroupHeader)
                {
                    return Equals(fieldGroupHeader, comp);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Makes the same field checks as the comparer overload, but compares the list with F#'s
        /// generic equality intrinsic instead of a caller-supplied comparer.
        /// </summary>
        public bool Equals(FieldGroupHeader obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (Index == obj.Index)
                    {
                        if (string.Equals(Name2, obj.Name2))
                        {
                            if (string.Equals(Label, obj.Label))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(PositionList, obj.PositionList);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// The as-cast turns null or a foreign type into null, so both cases return false without
        /// throwing.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            FieldGroupHeader fieldGroupHeader = obj as FieldGroupHeader;
            if (fieldGroupHeader != null)
            {
                return Equals(fieldGroupHeader);
            }
            return false;
        }
    }

    /// <summary>
    /// Describes a numbered form control with type text, four further text fields and a list of
    /// positions. Equality checks all seven values inline, while ordering settles ties and computes
    /// hashes through ParserHelper functions.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class FormControlHeader : IEquatable<FormControlHeader>, IStructuralEquatable, IComparable<FormControlHeader>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are internal and hidden from the debugger. Read-only properties
        /// expose them, and each property's CompilationMapping index gives its place in the record.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Number;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string TypeName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string CaptionText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string HintText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string TooltipText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string FootnoteText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Position> PositionList;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Id
        {
            [DebuggerNonUserCode]
            get
            {
                return Number;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Typ
        {
            [DebuggerNonUserCode]
            get
            {
                return TypeName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Caption
        {
            [DebuggerNonUserCode]
            get
            {
                return CaptionText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Hint
        {
            [DebuggerNonUserCode]
            get
            {
                return HintText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Tooltip
        {
            [DebuggerNonUserCode]
            get
            {
                return TooltipText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Footnote
        {
            [DebuggerNonUserCode]
            get
            {
                return FootnoteText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpList<Position> Positions
        {
            [DebuggerNonUserCode]
            get
            {
                return PositionList;
            }
        }

        /// <summary>
        /// DynamicDependency keeps this type's fields and properties from being removed by
        /// trimming, so code that finds them through reflection still sees them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FormControlHeader))]
        public FormControlHeader(int id, string typ, string caption, string hint, string tooltip, string footnote, FSharpList<Position> positions)
        {
            // Each argument is stored exactly as given, and none is checked here.
            Number = id;
            TypeName = typ;
            CaptionText = caption;
            HintText = hint;
            TooltipText = tooltip;
            FootnoteText = footnote;
            PositionList = positions;
        }

        public override string ToString()
        {
            // Formats the whole record through F#'s structured "%+A" printf format.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FormControlHeader, string>, Unit, string, string, FormControlHeader>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by Number, then by TypeName compared ordinally. A tie on both takes the result of
        /// ParserHelper.CompareFormControlHeaders. A null obj sorts before this instance.
        /// </summary>
        public int CompareTo(FormControlHeader obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    int cmp = Number;
                    int cmp2 = obj.Number;
                    // Uses the same overflow-free sign computation as above. For example, Number
                    // 10 against 2 gives 1 - 0 = 1, so this header sorts after.
                    num = ((cmp > cmp2) ? 1 : 0) - ((cmp < cmp2) ? 1 : 0);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // TypeName is compared ordinally, and only a tie here reaches the helper call
                    // below.
                    cmp = string.CompareOrdinal(TypeName, obj.TypeName);
                    if (cmp < 0)
                    {
                        return cmp;
                    }
                    if (cmp > 0)
                    {
                        return cmp;
                    }
                    // The tie is settled by ParserHelper.CompareFormControlHeaders, which is
                    // passed null as its third argument. This method itself never looks at the
                    // caption, hint, tooltip, footnote or position fields.
                    return ParserHelper.CompareFormControlHeaders(this, obj, null);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// A non-FormControlHeader obj throws InvalidCastException. A null obj casts to null and
        /// returns 1 through the null check.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((FormControlHeader)obj);
        }

        /// <summary>
        /// Follows the same first two steps as CompareTo(FormControlHeader), but a tie takes the
        /// result of ParserHelper.CompareFormControlHeadersWith, which receives comp.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // An obj of another type throws InvalidCastException here, and null becomes a null
            // header that returns 1 below.
            FormControlHeader formControlHeader = (FormControlHeader)obj;
            if (this != null)
            {
                if (formControlHeader != null)
                {
                    int num;
                    int cmp = Number;
                    int cmp2 = formControlHeader.Number;
                    num = ((cmp > cmp2) ? 1 : 0) - ((cmp < cmp2) ? 1 : 0);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    cmp = string.CompareOrdinal(TypeName, formControlHeader.TypeName);
                    if (cmp < 0)
                    {
                        return cmp;
                    }
                    if (cmp > 0)
                    {
                        return cmp;
                    }
                    // comp is passed on here, so a caller's comparer takes part in the tie-break.
                    // The non-structural CompareTo calls a different helper that receives no
                    // comparer.
                    return ParserHelper.CompareFormControlHeadersWith(comp, this, formControlHeader, null);
                }
                return 1;
            }
            if (formControlHeader != null)
            {
                return -1;
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // The hash comes from ParserHelper.HashFormControlHeader with comp. It must stay in step with Equals
                // so that equal headers hash alike.
                return ParserHelper.HashFormControlHeader(comp, this, null);
            }
            return 0;
        }

        /// <summary>
        /// Delegates with F#'s GenericEqualityComparer, so plain and structural hashes agree.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares Number, then TypeName, CaptionText, HintText, TooltipText and FootnoteText with
        /// ordinal string.Equals, then the position list with comp, and returns false at the first
        /// mismatch. Equal headers must hash alike, so the delegated hash may depend only on these
        /// seven values.
        /// </summary>
        public bool Equals(FormControlHeader obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (Number == obj.Number)
                    {
                        if (string.Equals(TypeName, obj.TypeName))
                        {
                            if (string.Equals(CaptionText, obj.CaptionText))
                            {
                                if (string.Equals(HintText, obj.HintText))
                                {
                                    if (string.Equals(TooltipText, obj.TooltipText))
                                    {
                                        if (string.Equals(FootnoteText, obj.FootnoteText))
                                        {
                                            FSharpList<Position> lhs = PositionList;
                                            FSharpList<Position> rhs = obj.PositionList;
                                            return lhs.Equals((object)rhs, comp);
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Any obj that is not a FormControlHeader, null included, gives false when this is
        /// non-null.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj is FormControlHeader formControlHeader)
                {
                    return Equals(formControlHeader, comp);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Makes the same seven checks, but compares the position list with F#'s generic equality
        /// intrinsic rather than a supplied comparer.
        /// </summary>
        public bool Equals(FormControlHeader obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (Number == obj.Number)
                    {
                        if (string.Equals(TypeName, obj.TypeName))
                        {
                            if (string.Equals(CaptionText, obj.CaptionText))
                            {
                                if (string.Equals(HintText, obj.HintText))
                                {
                                    if (string.Equals(TooltipText, obj.TooltipText))
                                    {
                                        if (string.Equals(FootnoteText, obj.FootnoteText))
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(PositionList, obj.PositionList);
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// The as-cast makes null or a foreign type return false instead of throwing.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            FormControlHeader formControlHeader = obj as FormControlHeader;
            if (formControlHeader != null)
            {
                return Equals(formControlHeader);
            }
            return false;
        }
    }

    /// <summary>
    /// Describes a numbered page control with an optional order value, type text and positions.
    /// Ordering, hashing and equality handle every field inline, with no helper calls.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PageControlHeader : IEquatable<PageControlHeader>, IStructuralEquatable, IComparable<PageControlHeader>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Number;

        /// <summary>
        /// This is an F# option whose None value is represented by null, so code reading it
        /// directly must allow for null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<int> OrderValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string TypeName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Position> PositionList;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Id
        {
            [DebuggerNonUserCode]
            get
            {
                return Number;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<int> Order
        {
            [DebuggerNonUserCode]
            get
            {
                return OrderValue;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Typ
        {
            [DebuggerNonUserCode]
            get
            {
                return TypeName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<Position> Positions
        {
            [DebuggerNonUserCode]
            get
            {
                return PositionList;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageControlHeader))]
        public PageControlHeader(int id, FSharpOption<int> order, string typ, FSharpList<Position> positions)
        {
            // The order argument may be None, and no argument is checked.
            Number = id;
            OrderValue = order;
            TypeName = typ;
            PositionList = positions;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageControlHeader, string>, Unit, string, string, PageControlHeader>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by Number, then OrderValue, then TypeName ordinally, then PositionList with F#'s
        /// GenericComparer. The first non-zero step decides, and null obj sorts before this
        /// instance.
        /// </summary>
        public int CompareTo(PageControlHeader obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    int cmp = Number;
                    int cmp2 = obj.Number;
                    num = ((cmp > cmp2) ? 1 : 0) - ((cmp < cmp2) ? 1 : 0);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // Under F# generic comparison, None sorts before any Some, and two Some values
                    // compare their ints. With equal Number, Some 1 therefore sorts before Some 4,
                    // and None before both.
                    cmp = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, OrderValue, obj.OrderValue);
                    if (cmp < 0)
                    {
                        return cmp;
                    }
                    if (cmp > 0)
                    {
                        return cmp;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    cmp2 = string.CompareOrdinal(TypeName, obj.TypeName);
                    if (cmp2 < 0)
                    {
                        return cmp2;
                    }
                    if (cmp2 > 0)
                    {
                        return cmp2;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpList<Position> lhs = PositionList;
                    FSharpList<Position> rhs = obj.PositionList;
                    // Reached only when Number, OrderValue and TypeName all tie.
                    return lhs.CompareTo(rhs, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((PageControlHeader)obj);
        }

        /// <summary>
        /// Follows the same order as above, but comp is used for both OrderValue and the position
        /// list. A caller's comparer affects only those two steps, while Number and TypeName keep
        /// their fixed comparisons.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // An obj of another type throws InvalidCastException here, and null returns 1 below.
            PageControlHeader pageControlHeader = (PageControlHeader)obj;
            if (this != null)
            {
                if (pageControlHeader != null)
                {
                    int num;
                    int cmp = Number;
                    int cmp2 = pageControlHeader.Number;
                    num = ((cmp > cmp2) ? 1 : 0) - ((cmp < cmp2) ? 1 : 0);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    cmp = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, OrderValue, pageControlHeader.OrderValue);
                    if (cmp < 0)
                    {
                        return cmp;
                    }
                    if (cmp > 0)
                    {
                        return cmp;
                    }
                    cmp2 = string.CompareOrdinal(TypeName, pageControlHeader.TypeName);
                    if (cmp2 < 0)
                    {
                        return cmp2;
                    }
                    if (cmp2 > 0)
                    {
                        return cmp2;
                    }
                    FSharpList<Position> lhs = PositionList;
                    FSharpList<Position> rhs = pageControlHeader.PositionList;
                    return lhs.CompareTo(rhs, comp);
                }
                return 1;
            }
            if (pageControlHeader != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Hashes PositionList, TypeName, OrderValue, then Number, the reverse of the comparison
        /// order. Each field is combined with the same shift-and-add step used by
        /// FieldGroupHeader's hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (PositionList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                int num2 = -1640531527;
                string text = TypeName;
                int hashCode;
                // A null TypeName hashes to 0, and its own GetHashCode ignores comp, in line with
                // the ordinal string.Equals in both Equals overloads.
                if (text == null)
                {
                    hashCode = 0;
                }
                else
                {
                    hashCode = text.GetHashCode();
                }
                num = num2 + (hashCode + ((num << 6) + (num >> 2)));
                // OrderValue goes through F#'s generic hashing with comp, which accepts None even
                // though it is represented by null.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, OrderValue) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (Number + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks Number, OrderValue, TypeName, then PositionList, and returns false at the first
        /// mismatch. Two null references count as equal.
        /// </summary>
        public bool Equals(PageControlHeader obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (Number == obj.Number)
                    {
                        // Here OrderValue is compared with comp, whereas the overload without a
                        // comparer uses F#'s equivalence-relation equality intrinsic.
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, OrderValue, obj.OrderValue))
                        {
                            if (string.Equals(TypeName, obj.TypeName))
                            {
                                FSharpList<Position> lhs = PositionList;
                                FSharpList<Position> rhs = obj.PositionList;
                                return lhs.Equals((object)rhs, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Any obj that is not a PageControlHeader, null included, gives false when this is
        /// non-null.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj is PageControlHeader pageControlHeader)
                {
                    return Equals(pageControlHeader, comp);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Makes the same four checks, using F#'s generic equality intrinsic for both the option
        /// and the list.
        /// </summary>
        public bool Equals(PageControlHeader obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (Number == obj.Number)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(OrderValue, obj.OrderValue))
                        {
                            if (string.Equals(TypeName, obj.TypeName))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(PositionList, obj.PositionList);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// The as-cast makes null or a foreign type return false instead of throwing.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            PageControlHeader pageControlHeader = obj as PageControlHeader;
            if (pageControlHeader != null)
            {
                return Equals(pageControlHeader);
            }
            return false;
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class MenuNodeHeader : IEquatable<MenuNodeHeader>, IStructuralEquatable, IComparable<MenuNodeHeader>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// MenuNodeHeader holds type text, an identifier string and a list of locations. Field and
        /// property names differ: the Typ property returns Title, Guid returns Identifier, and
        /// Positions returns Locations.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string Title;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string Identifier;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Position> Locations;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Typ
        {
            [DebuggerNonUserCode]
            get
            {
                return Title;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Guid
        {
            [DebuggerNonUserCode]
            get
            {
                return Identifier;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<Position> Positions
        {
            [DebuggerNonUserCode]
            get
            {
                return Locations;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MenuNodeHeader))]
        public MenuNodeHeader(string typ, string guid, FSharpList<Position> positions)
        {
            // Each argument is stored unchecked: typ goes into Title, guid into Identifier, and
            // positions into Locations.
            Title = typ;
            Identifier = guid;
            Locations = positions;
        }

        public override string ToString()
        {
            // Formats the record through F#'s structured "%+A" printf format.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MenuNodeHeader, string>, Unit, string, string, MenuNodeHeader>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by Title, then Identifier, both compared ordinally, then Locations with F#'s
        /// GenericComparer. There is no numeric field, so two nodes with equal titles order by
        /// identifier text: "A1" sorts before "B0" because 'A' precedes 'B' ordinally.
        /// </summary>
        public int CompareTo(MenuNodeHeader obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    num = string.CompareOrdinal(Title, obj.Title);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // A null Identifier sorts before any non-null one, and only the sign of the
                    // result is meaningful.
                    int cmp2 = string.CompareOrdinal(Identifier, obj.Identifier);
                    if (cmp2 < 0)
                    {
                        return cmp2;
                    }
                    if (cmp2 > 0)
                    {
                        return cmp2;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpList<Position> lhs = Locations;
                    FSharpList<Position> rhs = obj.Locations;
                    // Reached only when both strings tie, and the Position lists then decide.
                    return lhs.CompareTo(rhs, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// A non-MenuNodeHeader obj throws InvalidCastException. A null obj casts to null, and this
        /// instance then sorts after it.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((MenuNodeHeader)obj);
        }
    }
}
