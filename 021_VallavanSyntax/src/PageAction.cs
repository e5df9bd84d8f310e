/*
 * Models a page action as a three-case union that F# code and FSharp.Core reflection can match on.
 * The cases are an empty case held as one shared instance, a sequence case joining two page
 * actions, and a case carrying a ConcretePageAction with an immutable array of Position values.
 * Every case constructor is internal, so callers build values through PageActionEmpty,
 * NewPageActionSequence and NewPageAction, and tell cases apart through the Is properties or Tag.
 * A sequence holds two PageAction values, so actions nest into a binary tree whose leaves are
 * empty or concrete cases.
 */
namespace Vallavan.Syntax;

using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

/// <summary>
/// NoEquality and NoComparison tell F# code that this union has no structural equality or ordering;
/// Equals is not overridden here, so two separately built cases with equal contents are different
/// objects to C#. CompilationMapping with SumType marks the class as a union so FSharp.Core reads
/// its cases by their tag numbers.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoEquality, NoComparison]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class PageAction
{
    /// <summary>
    /// Being internal limits derived classes to this assembly. DynamicDependency keeps fields,
    /// properties and nested case types from being trimmed, because the %A printing reaches them
    /// only by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageAction))]
    [DebuggerNonUserCode]
    internal PageAction() { }

    /// <summary>
    /// Shared instance of the empty case; PageActionEmpty returns this same object on every call,
    /// so no allocation happens per use.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly PageAction _unique_PageActionEmpty = new _PageActionEmpty();

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PageAction PageActionEmpty
    {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get => _unique_PageActionEmpty;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageActionEmpty
    {
        // Tests the runtime type rather than comparing with the shared instance, so any
        // _PageActionEmpty object counts as empty.
        [DebuggerNonUserCode]
        get => this is _PageActionEmpty;
    }

    /// <summary>
    /// Empty case, tag 0, carrying no data; its debugger proxy has no visible members.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(PageActionEmptyDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _PageActionEmpty : PageAction
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageAction))]
        [DebuggerNonUserCode]
        internal _PageActionEmpty() : base() { }
    }

    /// <summary>
    /// Case 1 factory, storing the pair as given with no check on either element, so a sequence may
    /// hold empty cases or further sequences. Example: NewPageActionSequence((PageActionEmpty, a))
    /// has Tag 1 and Item.Item1.IsEmpty true.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static PageAction NewPageActionSequence(System.ValueTuple<PageAction, PageAction> item)
    {
        return new PageActionSequence(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageActionSequence
    {
        [DebuggerNonUserCode]
        get => this is PageActionSequence;
    }

    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(PageActionSequenceDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PageActionSequence : PageAction
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageAction))]
        [DebuggerNonUserCode]
        internal PageActionSequence(System.ValueTuple<PageAction, PageAction> item) : base()
        {
            this.item = item;
        }

        /// <summary>
        /// Mapped as field 0 of case 1. The tuple is returned by value, but the two PageAction
        /// references in it are the stored ones.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public System.ValueTuple<PageAction, PageAction> Item
        {
            [DebuggerNonUserCode]
            get => item;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.ValueTuple<PageAction, PageAction> item;
    }

    /// <summary>
    /// Case 2 factory; the case is named PageAction while its class is
    /// ConcretePageActionWithPositions. The tuple is stored unchanged, so a default ImmutableArray
    /// passed in stays default rather than becoming empty.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static PageAction NewPageAction(System.ValueTuple<ConcretePageAction, ImmutableArray<Position>> item)
    {
        return new ConcretePageActionWithPositions(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageAction
    {
        [DebuggerNonUserCode]
        get => this is ConcretePageActionWithPositions;
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case PageAction from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (ConcretePageAction, ImmutableArray<Position>) PageActionItem => ((ConcretePageActionWithPositions)this).Item;

    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(ConcretePageActionWithPositionsDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ConcretePageActionWithPositions : PageAction
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageAction))]
        [DebuggerNonUserCode]
        internal ConcretePageActionWithPositions(System.ValueTuple<ConcretePageAction, ImmutableArray<Position>> item) : base()
        {
            this.item = item;
        }

        /// <summary>
        /// Mapped as field 0 of case 2, the same mapping PageActionItem carries on the union type.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public System.ValueTuple<ConcretePageAction, ImmutableArray<Position>> Item
        {
            [DebuggerNonUserCode]
            get => item;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.ValueTuple<ConcretePageAction, ImmutableArray<Position>> item;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        // Numbers match the UnionCase attributes: 2 for the concrete case, 1 for a sequence, and 0
        // for anything else, which covers the empty case. Example:
        // NewPageActionSequence((PageActionEmpty, PageActionEmpty)).Tag is 1.
        [DebuggerNonUserCode]
        get => this is ConcretePageActionWithPositions ? 2 : this is PageActionSequence ? 1 : 0;
    }

    /// <summary>
    /// Debugger text for the union and its cases, formatted by F# %A with the + flag that also
    /// shows non-public structure; this format adds width and precision flags that ToString's
    /// lacks.
    /// </summary>
    [DebuggerNonUserCode]
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageAction, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Builds a new F# format on each call and prints the whole value, so a deep sequence tree
    /// yields text that grows with the tree.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageAction, string>, Microsoft.FSharp.Core.Unit, string, string, PageAction>("%+A")).Invoke(this);

    /// <summary>
    /// Gives the same answer as IsPageActionEmpty, by the same type test.
    /// </summary>
    public bool IsEmpty { get { if(this is PageAction._PageActionEmpty) { return true; } return false; } }

    /// <summary>
    /// Debugger proxy for the empty case; its one field is hidden, so nothing is listed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class PageActionEmptyDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _PageActionEmpty _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageAction))]
        [DebuggerNonUserCode]
        public PageActionEmptyDebugView(_PageActionEmpty obj)
        {
            this._obj = obj;
        }
    }

    /// <summary>
    /// Debugger proxy that lists a sequence's pair as a single Item instead of the raw field.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class PageActionSequenceDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageActionSequence _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageAction))]
        [DebuggerNonUserCode]
        public PageActionSequenceDebugView(PageActionSequence obj)
        {
            this._obj = obj;
        }

        /// <summary>
        /// Reads the stored field directly, bypassing the case's public property.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public System.ValueTuple<PageAction, PageAction> Item { [DebuggerNonUserCode] get => _obj.item; }
    }

    /// <summary>
    /// Debugger proxy for the concrete case, listing its action and positions as one Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class ConcretePageActionWithPositionsDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ConcretePageActionWithPositions _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageAction))]
        [DebuggerNonUserCode]
        public ConcretePageActionWithPositionsDebugView(ConcretePageActionWithPositions obj)
        {
            this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public System.ValueTuple<ConcretePageAction, ImmutableArray<Position>> Item { [DebuggerNonUserCode] get => _obj.item; }
    }
}
