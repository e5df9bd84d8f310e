/*
 * Models a page control area as a three-case union that F# code and FSharp.Core reflection can
 * match on. The cases are an empty case held as one shared instance, a sequence case joining two
 * areas, and a named case carrying an Identifier, a PageControl and a Property. Every case
 * constructor is internal, so callers build values through PageControlAreaEmpty,
 * NewPageControlAreaSequence and NewPageControlArea, and tell cases apart through the Is
 * properties or Tag. Because a sequence holds two PageControlArea values, areas nest into a binary
 * tree whose leaves are empty or named cases.
 */
namespace Vallavan.Syntax;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

/// <summary>
/// NoEquality and NoComparison tell F# code that this union has no structural equality or ordering;
/// Equals is not overridden here, so two separately built areas with equal contents are different
/// objects to C#. The SumType mapping lets FSharp.Core treat the class as a union and read its
/// cases by tag.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoEquality, NoComparison]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class PageControlArea
{
    /// <summary>
    /// Being internal limits derived classes to this assembly. DynamicDependency keeps fields,
    /// properties and nested case types from being trimmed, since %A printing reaches them by
    /// reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageControlArea))]
    [DebuggerNonUserCode]
    internal PageControlArea() { }

    /// <summary>
    /// Shared instance of the empty case; PageControlAreaEmpty returns this same object each time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly PageControlArea _unique_PageControlAreaEmpty = new _PageControlAreaEmpty();

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PageControlArea PageControlAreaEmpty
    {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get => _unique_PageControlAreaEmpty;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageControlAreaEmpty
    {
        // Tests the runtime type rather than identity with the shared instance, so any
        // _PageControlAreaEmpty object counts as empty.
        [DebuggerNonUserCode]
        get => this is _PageControlAreaEmpty;
    }

    /// <summary>
    /// Empty case, tag 0, with no data; its debugger proxy lists nothing.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(PageControlAreaEmptyDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _PageControlAreaEmpty : PageControlArea
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageControlArea))]
        [DebuggerNonUserCode]
        internal _PageControlAreaEmpty() : base() { }
    }

    /// <summary>
    /// Case 1 factory, storing the pair as given without checking either element, so empty cases
    /// and nested sequences are accepted. Example:
    /// NewPageControlAreaSequence((PageControlAreaEmpty, x)) has Tag 1 and Item.Item1.IsEmpty true.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static PageControlArea NewPageControlAreaSequence(System.ValueTuple<PageControlArea, PageControlArea> item)
    {
        return new PageControlAreaSequence(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageControlAreaSequence
    {
        [DebuggerNonUserCode]
        get => this is PageControlAreaSequence;
    }

    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(PageControlAreaSequenceDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PageControlAreaSequence : PageControlArea
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageControlArea))]
        [DebuggerNonUserCode]
        internal PageControlAreaSequence(System.ValueTuple<PageControlArea, PageControlArea> item) : base()
        {
            this.item = item;
        }

        /// <summary>
        /// Mapped as field 0 of case 1; the tuple is a copy, but the two area references inside it
        /// are the stored ones.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public System.ValueTuple<PageControlArea, PageControlArea> Item
        {
            [DebuggerNonUserCode]
            get => item;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.ValueTuple<PageControlArea, PageControlArea> item;
    }

    /// <summary>
    /// Case 2 factory; the case is named PageControlArea while its class is NamedPageControlArea.
    /// The three values are stored as given, in the order Identifier, PageControl, Property.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static PageControlArea NewPageControlArea(System.ValueTuple<Identifier, PageControl, Property> item)
    {
        return new NamedPageControlArea(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageControlArea
    {
        [DebuggerNonUserCode]
        get => this is NamedPageControlArea;
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case PageControlArea from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (Identifier, PageControl, Property) PageControlAreaItem => ((NamedPageControlArea)this).Item;

    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(NamedPageControlAreaDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NamedPageControlArea : PageControlArea
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageControlArea))]
        [DebuggerNonUserCode]
        internal NamedPageControlArea(System.ValueTuple<Identifier, PageControl, Property> item) : base()
        {
            this.item = item;
        }

        /// <summary>
        /// Mapped as field 0 of case 2, the same mapping PageControlAreaItem carries on the union
        /// type.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public System.ValueTuple<Identifier, PageControl, Property> Item
        {
            [DebuggerNonUserCode]
            get => item;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.ValueTuple<Identifier, PageControl, Property> item;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        // Numbers match the UnionCase attributes: 2 for a named area, 1 for a sequence, 0 for
        // anything else, which covers the empty case. Example:
        // NewPageControlAreaSequence((PageControlAreaEmpty, PageControlAreaEmpty)).Tag is 1, and
        // each element's Tag is 0.
        [DebuggerNonUserCode]
        get => this is NamedPageControlArea ? 2 : this is PageControlAreaSequence ? 1 : 0;
    }

    /// <summary>
    /// Debugger text for the union and its cases, formatted by F# %A with the + flag that shows
    /// non-public structure; its format adds width and precision flags that ToString's lacks.
    /// </summary>
    [DebuggerNonUserCode]
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageControlArea, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Builds a new F# format on every call and prints the whole tree, so output grows with the
    /// number of nested areas.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageControlArea, string>, Microsoft.FSharp.Core.Unit, string, string, PageControlArea>("%+A")).Invoke(this);

    /// <summary>
    /// Same answer as IsPageControlAreaEmpty, by the same type test.
    /// </summary>
    public bool IsEmpty { get { if(this is PageControlArea._PageControlAreaEmpty) { return true; } return false; } }

    /// <summary>
    /// Debugger proxy for the empty case; its one field is hidden, so nothing is listed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class PageControlAreaEmptyDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _PageControlAreaEmpty _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageControlArea))]
        [DebuggerNonUserCode]
        public PageControlAreaEmptyDebugView(_PageControlAreaEmpty obj)
        {
            this._obj = obj;
        }
    }

    /// <summary>
    /// Debugger proxy that lists a sequence's pair as a single Item instead of the raw field.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class PageControlAreaSequenceDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageControlAreaSequence _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageControlArea))]
        [DebuggerNonUserCode]
        public PageControlAreaSequenceDebugView(PageControlAreaSequence obj)
        {
            this._obj = obj;
        }

        /// <summary>
        /// Reads the stored field directly rather than through the case's public property.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public System.ValueTuple<PageControlArea, PageControlArea> Item { [DebuggerNonUserCode] get => _obj.item; }
    }

    /// <summary>
    /// Debugger proxy for the named case, listing its identifier, control and property as one Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class NamedPageControlAreaDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal NamedPageControlArea _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageControlArea))]
        [DebuggerNonUserCode]
        public NamedPageControlAreaDebugView(NamedPageControlArea obj)
        {
            this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public System.ValueTuple<Identifier, PageControl, Property> Item { [DebuggerNonUserCode] get => _obj.item; }
    }
}
