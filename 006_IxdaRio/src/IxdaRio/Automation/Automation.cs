/*
 * Defines three immutable F# record types: a rectangle of double coordinates, a snapshot of one UI
 * element's identity, text, bounds and state flags, and a result that may or may not hold such an
 * element. The constructor sets each type's internal fields once, and read-only properties expose
 * them. CompilationMapping indices fix the field order, and equality, ordering and hashing follow
 * that order. The leading fields are compared inline and the rest is handed to helpers in
 * AutomationComparers, while DescribeResult defers wholly to F# generic comparison of its option.
 * ToString renders each record with F# structured formatting.
 */
using System;
using Automation.Comparison;
using Microsoft.FSharp.Core;

namespace IxdaRio.Automation
{
    /// <summary>
    /// Rectangle given by an origin point and an extent, all as doubles; no member writes the
    /// fields after construction.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScreenRect : IEquatable<ScreenRect>, IComparable<ScreenRect>,
        IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Backing fields for X, Y, Width and Height; only the constructor assigns them.
        /// </summary>
        internal double originX;
        internal double originY;
        internal double extentWidth;
        internal double extentHeight;

        /// <summary>
        /// Field index 0 makes X the first key in ordering, and CompareTo settles on it before
        /// consulting anything else.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double X
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => originX;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double Y
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => originY;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double Width
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => extentWidth;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double Height
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => extentHeight;
        }

        /// <summary>
        /// Stores the values as given; negative or NaN widths and heights are not rejected here.
        /// </summary>
        public ScreenRect(double x, double y, double width, double height)
        {
            originX = x;
            originY = y;
            extentWidth = width;
            extentHeight = height;
        }

        public override string ToString()
        {
            // Builds an F# format from "%+A" and applies it to this instance, giving F#'s
            // structured record text with field names rather than the type name.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ScreenRect, string>, Unit, string, string, ScreenRect>(
                    "%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by X first and leaves any further comparison to
        /// AutomationComparers.CompareScreenRect. A null argument sorts before any instance, so a
        /// non-null this returns 1, and two nulls compare equal.
        /// </summary>
        public int CompareTo(ScreenRect? obj)
        {
            ScreenRect other = this;
            if ((ScreenRect)other != null)
            {
                if (!(obj is null))
                {
                    int num;
                    System.Collections.IComparer genericComparer =
                        LanguagePrimitives.GenericComparer;
                    double thisX = other.originX;
                    double otherX = obj.originX;
                    int num2;
                    // The three direct tests cover every ordinary double. Only when X on either
                    // side is NaN do all three fail, and the generic comparer then decides.
                    // Example: X 3.0 against 5.0 yields -1 here and returns without reaching the
                    // helper.
                    if (thisX < otherX) { num2 = -1; }
                    else if (thisX > otherX) { num2 = 1; }
                    else if (thisX == otherX) { num2 = 0; }
                    else
                    {
                        num2 = LanguagePrimitives.HashCompare
                            .GenericComparisonWithComparerIntrinsic<double>(
                                genericComparer, thisX, otherX);
                    }
                    num = num2;
                    // Any nonzero result on X is final. Only equal X values go on: 4.0 against 4.0
                    // gives 0, and the helper then decides the result from the remaining fields.
                    if (num < 0) { return num; }
                    if (num > 0) { return num; }
                    return AutomationComparers.CompareScreenRect(other, obj, null);
                }
                return 1;
            }
            if (obj != null) { return -1; }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; null becomes a null
        /// ScreenRect and gets the null handling of the typed overload.
        /// </summary>
        public int CompareTo(object? obj) => CompareTo((ScreenRect)obj);

        /// <summary>
        /// Same order as the typed overload, but the supplied comparer resolves NaN on X and is
        /// passed on to the tie-break helper, so a custom comparer is used at every level.
        /// </summary>
        public int CompareTo(object? obj, System.Collections.IComparer comp)
        {
            // Casting before the null checks means a non-ScreenRect argument throws instead of
            // comparing.
            ScreenRect other = (ScreenRect)obj;
            ScreenRect tobj = this;
            if ((object)tobj != null)
            {
                if ((ScreenRect)obj != null)
                {
                    int num;
                    double thisX = tobj.originX;
                    double otherX = other.originX;
                    int num2;
                    if (thisX < otherX) { num2 = -1; }
                    else if (thisX > otherX) { num2 = 1; }
                    else if (thisX == otherX) { num2 = 0; }
                    else
                    {
                        num2 = LanguagePrimitives.HashCompare
                            .GenericComparisonWithComparerIntrinsic<double>(comp, thisX, otherX);
                    }
                    num = num2;
                    if (num < 0) { return num; }
                    if (num > 0) { return num; }
                    return AutomationComparers.CompareScreenRectWithComparer(comp, tobj, other, null);
                }
                return 1;
            }
            if ((ScreenRect)obj != null) { return -1; }
            return 0;
        }

        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            ScreenRect obj = this;
            if ((object)obj != null)
            {
                int num = 0;
                // Folds the four fields from Height back to X. Each step adds the field's hash to
                // a mix of the running value (num shifted left 6 plus num shifted right 2) and the
                // fixed constant. Starting from 0, both shifts are 0, so the first step yields the
                // constant plus the hash of Height. Overflow wraps in the default unchecked
                // context.
                num = -1640531527 + (LanguagePrimitives.HashCompare
                    .GenericHashWithComparerIntrinsic<double>(comp, obj.extentHeight)
                    + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare
                    .GenericHashWithComparerIntrinsic<double>(comp, obj.extentWidth)
                    + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare
                    .GenericHashWithComparerIntrinsic<double>(comp, obj.originY)
                    + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare
                    .GenericHashWithComparerIntrinsic<double>(comp, obj.originX)
                    + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so the plain hash equals the structural hash taken
        /// with that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the four fields with == in X, Y, Width, Height order and stops at the first
        /// difference; the comparer argument is not consulted. Because == is false for NaN, a rect
        /// with any NaN field is unequal to an identical copy under this overload.
        /// </summary>
        public bool Equals(ScreenRect? obj, System.Collections.IEqualityComparer comp)
        {
            ScreenRect other = this;
            if ((object)other != null)
            {
                if (!(obj is null))
                {
                    if (other.originX == obj.originX)
                    {
                        if (other.originY == obj.originY)
                        {
                            if (other.extentWidth == obj.extentWidth)
                            {
                                return other.extentHeight == obj.extentHeight;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // Reached only if this is null: the result is true exactly when the argument is null
            // too.
            return (ScreenRect)obj is null;
        }

        public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
        {
            ScreenRect x = this;
            // Any argument that is not a ScreenRect, including null, yields false rather than
            // throwing.
            ScreenRect y = obj as ScreenRect;
            if (y != null)
            {
                return x.Equals(y, comp);
            }
            return false;
        }

        /// <summary>
        /// A null argument gives false; the field-by-field check is left to
        /// AutomationComparers.EqualScreenRect.
        /// </summary>
        public bool Equals(ScreenRect? obj)
        {
            ScreenRect other = this;
            if ((object)other != null)
            {
                if (!(obj is null))
                {
                    return AutomationComparers.EqualScreenRect(other, obj, null);
                }
                return false;
            }
            return (ScreenRect)obj is null;
        }

        /// <summary>
        /// Routes through the typed Equals so that object equality and IEquatable equality give the
        /// same answer.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            ScreenRect y = obj as ScreenRect;
            if (y != null)
            {
                return Equals(y);
            }
            return false;
        }
    }

    /// <summary>
    /// Snapshot of one UI element: type, name and automation id strings, optional text and bounds,
    /// an enabled flag, three optional state flags, and tooltip and context-menu presence.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ElementInfo : IEquatable<ElementInfo>, IComparable<ElementInfo>,
        IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Set only by the constructor. Type and Name come first in field order, so they drive the
        /// first two steps of comparison and equality.
        /// </summary>
        internal string controlType;
        internal string controlName;
        internal string automationKey;
        /// <summary>
        /// None marks absent text, and the bounds option below works the same way for a missing
        /// rectangle.
        /// </summary>
        internal FSharpOption<string> textContent;
        internal FSharpOption<ScreenRect> rectBounds;
        internal bool enabledFlag;
        /// <summary>
        /// Checked, expanded and selected are options, so None (state not reported) stays distinct
        /// from Some(false).
        /// </summary>
        internal FSharpOption<bool> checkedState;
        internal FSharpOption<bool> expandedState;
        internal FSharpOption<bool> selectedState;
        internal bool toolTipFlag;
        internal bool contextMenuFlag;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Type
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => controlType;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => controlName;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string AutomationId
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => automationKey;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<string> Text
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => textContent;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<ScreenRect> Bounds
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => rectBounds;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public bool IsEnabled
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => enabledFlag;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<bool> IsChecked
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => checkedState;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<bool> IsExpanded
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => expandedState;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpOption<bool> IsSelected
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => selectedState;
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public bool HasToolTip
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => toolTipFlag;
        }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public bool HasContextMenu
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => contextMenuFlag;
        }

        /// <summary>
        /// Stores every argument as given; no string or option is checked for null.
        /// </summary>
        public ElementInfo(string type, string name, string automationId,
            FSharpOption<string> text, FSharpOption<ScreenRect> bounds,
            bool isEnabled, FSharpOption<bool> isChecked,
            FSharpOption<bool> isExpanded, FSharpOption<bool> isSelected,
            bool hasToolTip, bool hasContextMenu)
        {
            controlType = type;
            controlName = name;
            automationKey = automationId;
            textContent = text;
            rectBounds = bounds;
            enabledFlag = isEnabled;
            checkedState = isChecked;
            expandedState = isExpanded;
            selectedState = isSelected;
            toolTipFlag = hasToolTip;
            contextMenuFlag = hasContextMenu;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ElementInfo, string>, Unit, string, string, ElementInfo>(
                    "%+A")).Invoke(this);
        }

        /// <summary>
        /// Compares Type and then Name with string.CompareOrdinal, which goes by UTF-16 code unit,
        /// so "Button" sorts before "button" (66 &lt; 98) and culture plays no part. A null
        /// argument sorts first, and this returns 1.
        /// </summary>
        public int CompareTo(ElementInfo? obj)
        {
            ElementInfo other = this;
            if ((object)other != null)
            {
                if (!(obj is null))
                {
                    int num;
                    System.Collections.IComparer genericComparer =
                        LanguagePrimitives.GenericComparer;
                    num = string.CompareOrdinal(other.controlType, obj.controlType);
                    if (num < 0) { return num; }
                    if (num > 0) { return num; }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num2 = string.CompareOrdinal(other.controlName, obj.controlName);
                    // A negative result on Name returns at once. A zero or positive Name result is
                    // passed with both records to CompareElementInfoHead, which returns the final
                    // value.
                    if (num2 < 0) { return num2; }
                    return AutomationComparers.CompareElementInfoHead(other, obj, num2, null);
                }
                return 1;
            }
            if (obj != null) { return -1; }
            return 0;
        }

        /// <summary>
        /// The cast throws for an object of another type; null is handled by the typed overload's
        /// null branch.
        /// </summary>
        public int CompareTo(object? obj) => CompareTo((ElementInfo)obj);

        /// <summary>
        /// Same ordinal Type-then-Name steps as the typed overload; the supplied comparer goes only
        /// to the helper that decides the rest.
        /// </summary>
        public int CompareTo(object? obj, System.Collections.IComparer comp)
        {
            ElementInfo other = (ElementInfo)obj;
            ElementInfo tobj = this;
            if ((object)tobj != null)
            {
                if ((ElementInfo)obj != null)
                {
                    int num = string.CompareOrdinal(tobj.controlType, other.controlType);
                    if (num < 0) { return num; }
                    if (num > 0) { return num; }
                    int num2 = string.CompareOrdinal(tobj.controlName, other.controlName);
                    if (num2 < 0) { return num2; }
                    return AutomationComparers.CompareElementInfoHeadWithComparer(comp, tobj, other, num2, null);
                }
                return 1;
            }
            if ((ElementInfo)obj != null) { return -1; }
            return 0;
        }

        /// <summary>
        /// The whole hash is computed by AutomationComparers.HashElementInfo with the given
        /// comparer.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if ((object)this != null)
            {
                return AutomationComparers.HashElementInfo(comp, this, null);
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so the plain hash matches the structural hash taken
        /// with that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks Type and then Name with ordinal string.Equals and returns false on the first
        /// mismatch, without calling EqualElementInfoWithComparer. Only when both match is the rest
        /// decided by that helper.
        /// </summary>
        public bool Equals(ElementInfo? obj, System.Collections.IEqualityComparer comp)
        {
            ElementInfo other = this;
            if ((object)other != null)
            {
                if (!(obj is null))
                {
                    if (string.Equals(other.controlType, obj.controlType))
                    {
                        if (string.Equals(other.controlName, obj.controlName))
                        {
                            return AutomationComparers.EqualElementInfoWithComparer(other, obj, comp, null);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return (ElementInfo)obj is null;
        }

        public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
        {
            ElementInfo x = this;
            ElementInfo y = obj as ElementInfo;
            if (y != null)
            {
                return x.Equals(y, comp);
            }
            return false;
        }

        /// <summary>
        /// This overload checks only Type inline and passes both records to EqualElementInfo for
        /// everything after it.
        /// </summary>
        public bool Equals(ElementInfo? obj)
        {
            ElementInfo other = this;
            if ((object)other != null)
            {
                if (!(obj is null))
                {
                    if (string.Equals(other.controlType, obj.controlType))
                    {
                        return AutomationComparers.EqualElementInfo(other, obj, null);
                    }
                    return false;
                }
                return false;
            }
            return (ElementInfo)obj is null;
        }

        /// <summary>
        /// Any argument that is not an ElementInfo, including null, gives false; otherwise the
        /// typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            ElementInfo y = obj as ElementInfo;
            if (y != null)
            {
                return Equals(y);
            }
            return false;
        }
    }

    /// <summary>
    /// Wraps an optional ElementInfo; None means the result holds no element.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DescribeResult : IEquatable<DescribeResult>,
        IComparable<DescribeResult>, IComparable,
        System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
    {
        internal FSharpOption<ElementInfo> elementOption;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<ElementInfo> Element
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get => elementOption;
        }

        /// <summary>
        /// Keeps the option as given.
        /// </summary>
        public DescribeResult(FSharpOption<ElementInfo> element)
        {
            elementOption = element;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<DescribeResult, string>, Unit, string, string, DescribeResult>(
                    "%+A")).Invoke(this);
        }

        /// <summary>
        /// Ordering is F# generic comparison of the two options under the default generic comparer.
        /// None sorts before any Some there, and two Some values fall back to ElementInfo's
        /// structural comparison.
        /// </summary>
        public int CompareTo(DescribeResult? obj)
        {
            DescribeResult other = this;
            if ((object)other != null)
            {
                if (!(obj is null))
                {
                    return LanguagePrimitives.HashCompare
                        .GenericComparisonWithComparerIntrinsic<FSharpOption<ElementInfo>>(
                            LanguagePrimitives.GenericComparer, other.elementOption, obj.elementOption);
                }
                return 1;
            }
            if (obj != null) { return -1; }
            return 0;
        }

        public int CompareTo(object? obj) => CompareTo((DescribeResult)obj);

        /// <summary>
        /// Same as the typed overload but with the caller's comparer; the cast throws for an object
        /// of another type.
        /// </summary>
        public int CompareTo(object? obj, System.Collections.IComparer comp)
        {
            DescribeResult other = (DescribeResult)obj;
            DescribeResult tobj = this;
            if ((object)tobj != null)
            {
                if ((DescribeResult)obj != null)
                {
                    return LanguagePrimitives.HashCompare
                        .GenericComparisonWithComparerIntrinsic<FSharpOption<ElementInfo>>(
                            comp, tobj.elementOption, other.elementOption);
                }
                return 1;
            }
            if ((DescribeResult)obj != null) { return -1; }
            return 0;
        }

        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            DescribeResult obj = this;
            if ((object)obj != null)
            {
                int num = 0;
                // With one field the fold runs once. Starting from 0, both shifts are 0, so the
                // result is the constant plus the option's hash under the given comparer.
                num = -1640531527 + (LanguagePrimitives.HashCompare
                    .GenericHashWithComparerIntrinsic<FSharpOption<ElementInfo>>(comp, obj.elementOption)
                    + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so this hash matches the structural one taken with
        /// that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Delegates to F# generic equality of the two options under the supplied comparer; a null
        /// argument gives false unless this is null too.
        /// </summary>
        public bool Equals(DescribeResult? obj, System.Collections.IEqualityComparer comp)
        {
            DescribeResult other = this;
            if ((object)other != null)
            {
                if (!(obj is null))
                {
                    return LanguagePrimitives.HashCompare
                        .GenericEqualityWithComparerIntrinsic<FSharpOption<ElementInfo>>(
                            comp, other.elementOption, obj.elementOption);
                }
                return false;
            }
            return (DescribeResult)obj is null;
        }

        public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
        {
            DescribeResult y = obj as DescribeResult;
            if (y != null)
            {
                return Equals(y, comp);
            }
            return false;
        }

        /// <summary>
        /// Uses F#'s equivalence-relation form of generic equality on the two options, with no
        /// comparer argument.
        /// </summary>
        public bool Equals(DescribeResult? obj)
        {
            DescribeResult other = this;
            if ((object)other != null)
            {
                if (!(obj is null))
                {
                    return LanguagePrimitives.HashCompare
                        .GenericEqualityERIntrinsic<FSharpOption<ElementInfo>>(other.elementOption, obj.elementOption);
                }
                return false;
            }
            return (DescribeResult)obj is null;
        }

        /// <summary>
        /// Any argument that is not a DescribeResult, including null, gives false; otherwise the
        /// typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            DescribeResult y = obj as DescribeResult;
            if (y != null)
            {
                return Equals(y);
            }
            return false;
        }
    }
}
