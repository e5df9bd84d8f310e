/*
 * Holds the parse error for a code-block statement and the ordering, equality and hashing of
 * parser headers. Each comparison is a chain that moves to the next field only while the previous
 * result is zero, so the first field that differs decides the order. Strings are compared
 * ordinally, and other fields go through the F# generic comparison intrinsics. The overloads that
 * take no comparer, or a null one, use the F# generic comparer or equality comparer.
 */
using System;

public static partial class ParserHelper
{
    /// <summary>Where a statement of a code block failed to parse: the absolute offset of the failure in the object
    /// text and its distance from the start of the statement.</summary>
    [Serializable]
    public sealed record StatementError(int ObjectAbsoluteOffset, int StatementRelativeOffset);

    /// <summary>A syntax error in a statement of a code block.</summary>
    [Serializable]
    public sealed class StatementParseException : Exception
    {
        /// <summary>
        /// Kept with the exception so a catcher can read both offsets, not just the absolute one
        /// shown in the message.
        /// </summary>
        public readonly StatementError error;

        /// <summary>
        /// Only the absolute offset goes into the message text. The inner exception is passed to
        /// the base constructor, so the original parse failure stays reachable through
        /// InnerException.
        /// </summary>
        public StatementParseException(StatementError error, Exception inner)
            : base($"Syntax error in a code block at offset {error.ObjectAbsoluteOffset}", inner)
        {
            this.error = error;
        }
    }
}

public static partial class ParserHelper
{
    /// <summary>The header of a field group ("{ 1 ;DropDown ;No.,Name }"): its number, name, field list and positions.</summary>
    public sealed partial class FieldGroupHeader
    {
        internal int Index;

        internal string Name2;

        internal string Label;

        /// <summary>
        /// F# list of positions for this header.
        /// </summary>
        internal Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Position> PositionList;

        /// <summary>
        /// Passes the F# generic comparer to the CompareTo overload that takes a comparer, so a
        /// typed call and an untyped call order headers the same way.
        /// </summary>
        public int CompareTo(FieldGroupHeader obj) => CompareTo(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);

        /// <summary>
        /// The cast throws InvalidCastException when obj is of another type, so this overload only
        /// orders field group headers against each other.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((FieldGroupHeader)obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
    }
}

public static partial class ParserHelper
{
    public sealed partial class XmlPortElementHeader
    {
        /// <summary>
        /// Orders by ElementKey first and only falls back to the field chain in
        /// CompareXmlPortElementHeaders on a tie, so two headers with different keys never have
        /// their depth or positions compared.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            var other = (XmlPortElementHeader)obj;
            // A null obj passes the cast and sorts before this instance. A non-null obj of another
            // type throws at the cast.
            if (other == null)
                return 1;
            // The comparison is ordinal, so case matters. For example, "Field" against "field"
            // compares 'F' (70) with 'f' (102) and gives a negative result.
            int num = string.CompareOrdinal(ElementKey, other.ElementKey);
            return num != 0 ? num : CompareXmlPortElementHeaders(this, other, comp);
        }

        public bool Equals(XmlPortElementHeader obj) => Equals(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Equality needs all six fields to match, positions included. The pattern test returns
        /// false for null or for any other type.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
            obj is XmlPortElementHeader other
            && string.Equals(ElementKey, other.ElementKey)
            && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ElementDepth, other.ElementDepth)
            && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, NodeIdentifier, other.NodeIdentifier)
            && string.Equals(NodeKind, other.NodeKind)
            && string.Equals(SourceUri, other.SourceUri)
            && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, XmlElementPositions, other.XmlElementPositions);

        public override bool Equals(object obj) => obj is XmlPortElementHeader other && Equals(other);

        /// <summary>
        /// XmlElementPositions is left out of the hash. Equal headers still hash alike, and headers
        /// that differ only in positions share a hash but remain unequal.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) =>
            System.HashCode.Combine(ElementKey, NodeKind, SourceUri,
                Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, NodeIdentifier),
                Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ElementDepth));

        public override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>Orders two xmlport element headers after their ids: level, node name, node type, data source, positions.</summary>
    internal static int CompareXmlPortElementHeaders(XmlPortElementHeader a, XmlPortElementHeader b, System.Collections.IComparer comp)
    {
        // A null comparer is replaced here, so callers may pass null.
        comp ??= Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        int num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.ElementDepth, b.ElementDepth);
        if (num == 0) num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.NodeIdentifier, b.NodeIdentifier);
        if (num == 0) num = string.CompareOrdinal(a.NodeKind, b.NodeKind);
        if (num == 0) num = string.CompareOrdinal(a.SourceUri, b.SourceUri);
        if (num == 0) num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.XmlElementPositions, b.XmlElementPositions);
        return num;
    }
}

public static partial class ParserHelper
{
    /// <summary>
    /// Shared by the field chains below. It falls back to the F# generic comparer when comp is
    /// null, which is how the overloads without a comparer work.
    /// </summary>
    private static int Cmp<T>(System.Collections.IComparer comp, T a, T b) =>
        Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp ?? Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, a, b);

    /// <summary>Form control headers after number and type: caption, hint, tooltip, footnote, positions.</summary>
    internal static int CompareFormControlHeaders(FormControlHeader a, FormControlHeader b, Microsoft.FSharp.Core.Unit unitVar) => CompareFormControlHeadersWith(null, a, b, unitVar);

    /// <summary>
    /// Only the four texts and the position list are compared here. For example, equal captions
    /// with hints "A" and "B" return a negative result at the hint step.
    /// </summary>
    internal static int CompareFormControlHeadersWith(System.Collections.IComparer comp, FormControlHeader a, FormControlHeader b, Microsoft.FSharp.Core.Unit unitVar)
    {
        int num = string.CompareOrdinal(a.CaptionText, b.CaptionText);
        if (num == 0) num = string.CompareOrdinal(a.HintText, b.HintText);
        if (num == 0) num = string.CompareOrdinal(a.TooltipText, b.TooltipText);
        if (num == 0) num = string.CompareOrdinal(a.FootnoteText, b.FootnoteText);
        if (num == 0) num = Cmp(comp, a.PositionList, b.PositionList);
        return num;
    }

    /// <summary>
    /// Hashes Number and TypeName along with the four texts and the positions. The comparer is
    /// applied only to the position list.
    /// </summary>
    internal static int HashFormControlHeader(System.Collections.IEqualityComparer comp, FormControlHeader h, Microsoft.FSharp.Core.Unit unitVar) =>
        System.HashCode.Combine(h.Number, h.TypeName, h.CaptionText, h.HintText, h.TooltipText, h.FootnoteText,
            Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, h.PositionList));

    /// <summary>Data set item headers field by field: number, level, kind, name, positions.</summary>
    internal static int CompareDataSetItemHeaders(DataSetItemHeader a, DataSetItemHeader b, Microsoft.FSharp.Core.Unit unitVar) =>
        CompareDataSetItemHeadersWith(null, a, b, unitVar);

    internal static int CompareDataSetItemHeadersWith(System.Collections.IComparer comp, DataSetItemHeader a, DataSetItemHeader b, Microsoft.FSharp.Core.Unit unitVar)
    {
        // Plain int comparison decides first. For example, item 3 against item 7 is negative, and
        // level, type, name and positions are never read.
        int num = a.ItemNumber.CompareTo(b.ItemNumber);
        if (num == 0) num = Cmp(comp, a.ItemLevel, b.ItemLevel);
        if (num == 0) num = string.CompareOrdinal(a.ItemType, b.ItemType);
        if (num == 0) num = Cmp(comp, a.ItemName, b.ItemName);
        if (num == 0) num = Cmp(comp, a.ItemPositions, b.ItemPositions);
        return num;
    }

    /// <summary>Element headers field by field: number, level, type, name, positions.</summary>
    internal static int CompareElementHeaders(ElementHeader a, ElementHeader b, Microsoft.FSharp.Core.Unit unitVar) =>
        CompareElementHeadersWith(null, a, b, unitVar);

    internal static int CompareElementHeadersWith(System.Collections.IComparer comp, ElementHeader a, ElementHeader b, Microsoft.FSharp.Core.Unit unitVar)
    {
        // Same chain shape as the data set items. ElementType is compared ordinally, while
        // ElementLevel and ElementName go through Cmp, so they use the supplied comparer or the
        // generic one.
        int num = a.ElementNumber.CompareTo(b.ElementNumber);
        if (num == 0) num = Cmp(comp, a.ElementLevel, b.ElementLevel);
        if (num == 0) num = string.CompareOrdinal(a.ElementType, b.ElementType);
        if (num == 0) num = Cmp(comp, a.ElementName, b.ElementName);
        if (num == 0) num = Cmp(comp, a.ElementPositions, b.ElementPositions);
        return num;
    }
}
