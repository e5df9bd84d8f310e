/*
 * Wraps one of eight kinds of page control index node (label, field, chart part, system part, page
 * part, user control, group, area) in a single type, and the FSharp.Core attributes let F# code
 * see it as a discriminated union with those eight cases. The integer Tag set by each nested case
 * class drives every switch that forwards a property such as Node, Items, Identifier or
 * TryGetContentObject to the wrapped item. Parent links, applied changes and adding or removing
 * children all go through TryCastAs to the item's AbstractPageControlIndexNode view. Equality and
 * hashing are handed to IndexNodeOperations after a quick tag comparison.
 */
using GraphTraversal;

namespace Vallavan.Index;

/// Represents any page control (label, field, chart part, etc.) in the index plus its properties in the code.
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class PageControlIndexNode<TContext>
    : System.IEquatable<PageControlIndexNode<TContext>>, System.Collections.IStructuralEquatable, IDeclarationIndexNode<TContext>
{
    /// <summary>
    /// Case number from 0 (Label) to 7 (Area), fixed by the nested class constructor; each switch
    /// below maps the same numbers to the same case classes.
    /// </summary>
    public int Tag { get; }

    /// <summary>
    /// Being internal, this constructor keeps other assemblies from adding cases, so outside code
    /// builds values through the NewX factories.
    /// </summary>
    internal PageControlIndexNode(int tag)
    {
        Tag = tag;
    }

    /// <summary>
    /// Each factory wraps its item in the matching nested case; the index given to
    /// CompilationMapping equals the Tag that case passes to the base constructor.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static PageControlIndexNode<TContext> NewLabel(LabelControlIndexNode<TContext> item) =>
        new PageControlIndexNode<TContext>.Label(item);

    /// <summary>
    /// Each IsX test compares Tag alone, so exactly one of the eight is true for any instance.
    /// </summary>
    public bool IsLabel => Tag == 0;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static PageControlIndexNode<TContext> NewField(FieldControlIndexNode<TContext> item) =>
        new PageControlIndexNode<TContext>.Field(item);

    public bool IsField => Tag == 1;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static PageControlIndexNode<TContext> NewChartPart(ChartPartControlIndexNode<TContext> item) =>
        new PageControlIndexNode<TContext>.ChartPart(item);

    public bool IsChartPart => Tag == 2;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static PageControlIndexNode<TContext> NewSystemPart(SystemPartControlIndexNode<TContext> item) =>
        new PageControlIndexNode<TContext>.SystemPart(item);

    public bool IsSystemPart => Tag == 3;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    public static PageControlIndexNode<TContext> NewPagePart(PagePartControlIndexNode<TContext> item) =>
        new PageControlIndexNode<TContext>.PagePart(item);

    public bool IsPagePart => Tag == 4;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    public static PageControlIndexNode<TContext> NewUserControl(PageUserControlIndexNode<TContext> item) =>
        new PageControlIndexNode<TContext>.UserControl(item);

    public bool IsUserControl => Tag == 5;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
    public static PageControlIndexNode<TContext> NewGroup(PageGroupControlIndexNode<TContext> item) =>
        new PageControlIndexNode<TContext>.Group(item);

    public bool IsGroup => Tag == 6;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
    public static PageControlIndexNode<TContext> NewArea(PageControlAreaIndexNode<TContext> item) =>
        new PageControlIndexNode<TContext>.Area(item);

    public bool IsArea => Tag == 7;

    /// <summary>
    /// Renders the value with the F# "%+A" structured format, which prints the case name and the
    /// wrapped item.
    /// </summary>
    public override string ToString() =>
        Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
            new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PageControlIndexNode<TContext>, string>, Microsoft.FSharp.Core.Unit, string, string, PageControlIndexNode<TContext>>("%+A"))
            .Invoke(this);

    /// <summary>
    /// The comparer is passed on so structural hashing can use a caller-chosen equality; the
    /// trailing null is handed to IndexNodeOperations as given.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) =>
        global::GraphTraversal.IndexNodeOperations.HashPageControlNode<TContext>(comp, this, null);

    /// <summary>
    /// Sealed so case classes cannot override it; hashing goes through the F# generic equality
    /// comparer, which keeps it consistent with the structural overload.
    /// </summary>
    public sealed override int GetHashCode() =>
        GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PageControlIndexNode<TContext> obj, System.Collections.IEqualityComparer comp)
    {
        // Nodes of different cases are never equal, so a tag mismatch returns false without
        // calling the deeper comparison.
        if (obj == null || Tag != obj.Tag)
            return false;

        return global::GraphTraversal.IndexNodeOperations.PageControlNodesEqual<TContext>(this, obj, comp, null);
    }

    /// <summary>
    /// Anything that is not a PageControlIndexNode, null included, compares unequal.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
        obj is PageControlIndexNode<TContext> other && Equals(other, comp);

    /// <summary>
    /// Comes from whichever wrapped item Node selects, so it is None or Some exactly as that item
    /// reports.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<TContext> Context => Node.Context;

    /// <summary>
    /// Goes through the explicit interface implementation below, so both ways of reading the
    /// identifier return the same value.
    /// </summary>
    public Vallavan.Syntax.Identifier Identifier => ((Vallavan.Index.IDeclarationIndexNode<TContext>)this).Identifier;

    /// <summary>
    /// Readable case name for display; for example Tag 2 gives "Chart Part", while 0 and any
    /// unlisted value fall to "Label".
    /// </summary>
    public string Kind =>
        this.Tag switch
        {
            1 => "Field",
            2 => "Chart Part",
            3 => "System Part",
            4 => "Page Part",
            5 => "User Control",
            6 => "Group",
            7 => "Area",
            _ => "Label"
        };

    /// <summary>
    /// Returns the wrapped item typed as IIndexNode; the default arm covers Tag 0 by casting to
    /// Label.
    /// </summary>
    public Vallavan.Index.IIndexNode<TContext> Node =>
        this.Tag switch
        {
            1 => ((PageControlIndexNode<TContext>.Field)this).Item,
            2 => ((PageControlIndexNode<TContext>.ChartPart)this).Item,
            3 => ((PageControlIndexNode<TContext>.SystemPart)this).Item,
            4 => ((PageControlIndexNode<TContext>.PagePart)this).Item,
            5 => ((PageControlIndexNode<TContext>.UserControl)this).Item,
            6 => ((PageControlIndexNode<TContext>.Group)this).Item,
            7 => ((PageControlIndexNode<TContext>.Area)this).Item,
            _ => ((PageControlIndexNode<TContext>.Label)this).Item
        };

    /// <summary>
    /// Child controls of this node, read by casting the wrapped item to IPageControlContainer; a
    /// control with no children returns whatever that item's Items yields.
    /// </summary>
    public System.Collections.Generic.IEnumerable<PageControlIndexNode<TContext>> Items =>
        this.Tag switch
        {
            1 => ((IPageControlContainer<TContext>)((PageControlIndexNode<TContext>.Field)this).Item).Items,
            2 => ((IPageControlContainer<TContext>)((PageControlIndexNode<TContext>.ChartPart)this).Item).Items,
            3 => ((IPageControlContainer<TContext>)((PageControlIndexNode<TContext>.SystemPart)this).Item).Items,
            4 => ((IPageControlContainer<TContext>)((PageControlIndexNode<TContext>.PagePart)this).Item).Items,
            5 => ((IPageControlContainer<TContext>)((PageControlIndexNode<TContext>.UserControl)this).Item).Items,
            6 => ((IPageControlContainer<TContext>)((PageControlIndexNode<TContext>.Group)this).Item).Items,
            7 => ((IPageControlContainer<TContext>)((PageControlIndexNode<TContext>.Area)this).Item).Items,
            _ => ((IPageControlContainer<TContext>)((PageControlIndexNode<TContext>.Label)this).Item).Items
        };

    /// <summary>
    /// Passes straight through to the wrapped item's own TryGetContentObject, so the result depends
    /// on the case.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> TryGetContentObject =>
        this.Tag switch
        {
            1 => ((PageControlIndexNode<TContext>.Field)this).Item.TryGetContentObject,
            2 => ((PageControlIndexNode<TContext>.ChartPart)this).Item.TryGetContentObject,
            3 => ((PageControlIndexNode<TContext>.SystemPart)this).Item.TryGetContentObject,
            4 => ((PageControlIndexNode<TContext>.PagePart)this).Item.TryGetContentObject,
            5 => ((PageControlIndexNode<TContext>.UserControl)this).Item.TryGetContentObject,
            6 => ((PageControlIndexNode<TContext>.Group)this).Item.TryGetContentObject,
            7 => ((PageControlIndexNode<TContext>.Area)this).Item.TryGetContentObject,
            _ => ((PageControlIndexNode<TContext>.Label)this).Item.TryGetContentObject
        };

    /// <summary>
    /// Tries to view the wrapped item, not this wrapper, as T through TypeOperations.tryCastAs and
    /// returns ValueNone when that fails.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpValueOption<T> TryCastAs<T>() =>
        this.Tag switch
        {
            1 => Vallavan.Basis.TypeOperations.tryCastAs<T>(((PageControlIndexNode<TContext>.Field)this).Item),
            2 => Vallavan.Basis.TypeOperations.tryCastAs<T>(((PageControlIndexNode<TContext>.ChartPart)this).Item),
            3 => Vallavan.Basis.TypeOperations.tryCastAs<T>(((PageControlIndexNode<TContext>.SystemPart)this).Item),
            4 => Vallavan.Basis.TypeOperations.tryCastAs<T>(((PageControlIndexNode<TContext>.PagePart)this).Item),
            5 => Vallavan.Basis.TypeOperations.tryCastAs<T>(((PageControlIndexNode<TContext>.UserControl)this).Item),
            6 => Vallavan.Basis.TypeOperations.tryCastAs<T>(((PageControlIndexNode<TContext>.Group)this).Item),
            7 => Vallavan.Basis.TypeOperations.tryCastAs<T>(((PageControlIndexNode<TContext>.Area)this).Item),
            _ => Vallavan.Basis.TypeOperations.tryCastAs<T>(((PageControlIndexNode<TContext>.Label)this).Item)
        };

    /// <summary>
    /// Requires the wrapped item to be an AbstractPageControlIndexNode: reading Value on ValueNone
    /// throws.
    /// </summary>
    public AbstractPageControlIndexNode<TContext> AbstractControl =>
        this.TryCastAs<Vallavan.Index.AbstractPageControlIndexNode<TContext>>().Value;

    /// <summary>
    /// The parent is stored on the wrapped item, not on this wrapper, so every wrapper over the
    /// same item sees and sets the same value.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpValueOption<PageControlIndexNode<TContext>> ParentControl
    {
        get => this.TryCastAs<Vallavan.Index.AbstractPageControlIndexNode<TContext>>().Value.ParentControl;
        set => this.TryCastAs<Vallavan.Index.AbstractPageControlIndexNode<TContext>>().Value.ParentControl = value;
    }

    /// <summary>
    /// Hands back the item's own list, so entries added through it show up on the item.
    /// </summary>
    public System.Collections.Generic.List<PageControlChangeIndexNode<TContext>> AppliedChanges =>
        this.TryCastAs<Vallavan.Index.AbstractPageControlIndexNode<TContext>>().Value.AppliedChanges;

    /// <summary>
    /// Unhooks this control from its parent's children by asking the parent to remove it; a node
    /// with no parent is left unchanged.
    /// </summary>
    public void Detach()
    {
        var source1 = this.TryCastAs<Vallavan.Index.AbstractPageControlIndexNode<TContext>>();
        Microsoft.FSharp.Core.FSharpValueOption<PageControlIndexNode<TContext>> tmp;
        // FSharpValueOption has Tag 1 for ValueSome, so any other tag means there is no parent and
        // nothing to do.
        if ((tmp = source1.Value.ParentControl).Tag != 1)
            return;

        var control1 = tmp.Item;
        // Removal runs on the parent, whose Remove reaches its own abstract node's RemoveControl
        // with this wrapper as the argument.
        control1.Remove(this);
    }

    /// <summary>
    /// Deletes the given child from this control's abstract node; which child counts as a match is
    /// decided by RemoveControl.
    /// </summary>
    public void Remove(PageControlIndexNode<TContext> control) =>
        this.TryCastAs<Vallavan.Index.AbstractPageControlIndexNode<TContext>>().Value.RemoveControl(control);

    /// <summary>
    /// The positioning says where the new child goes; the bool result comes from the abstract
    /// node's AddControl as is.
    /// </summary>
    public bool AddControl(Vallavan.Index.ConcretePositioning<PageControlIndexNode<TContext>> positioning) =>
        this.TryCastAs<Vallavan.Index.AbstractPageControlIndexNode<TContext>>().Value.AddControl(positioning);

    /// <summary>
    /// The interface member agrees with the public Context because both read Node.Context.
    /// </summary>
    Microsoft.FSharp.Core.FSharpOption<TContext> Vallavan.Index.IIndexNode<TContext>.Context => Node.Context;

    /// <summary>
    /// Reads the lowercase identifier member of each item type, again picking the case by Tag, with
    /// Label as the default arm.
    /// </summary>
    Vallavan.Syntax.Identifier Vallavan.Index.IDeclarationIndexNode<TContext>.Identifier =>
        this.Tag switch
        {
            1 => ((PageControlIndexNode<TContext>.Field)this).Item.identifier,
            2 => ((PageControlIndexNode<TContext>.ChartPart)this).Item.identifier,
            3 => ((PageControlIndexNode<TContext>.SystemPart)this).Item.identifier,
            4 => ((PageControlIndexNode<TContext>.PagePart)this).Item.identifier,
            5 => ((PageControlIndexNode<TContext>.UserControl)this).Item.identifier,
            6 => ((PageControlIndexNode<TContext>.Group)this).Item.identifier,
            7 => ((PageControlIndexNode<TContext>.Area)this).Item.identifier,
            _ => ((PageControlIndexNode<TContext>.Label)this).Item.identifier
        };

    /// <summary>
    /// Same fast tag check as the comparer overload, then PageControlNodesEqualEr compares the
    /// items with no comparer argument.
    /// </summary>
    public bool Equals(PageControlIndexNode<TContext> obj)
    {
        if (obj == null || Tag != obj.Tag)
            return false;

        return global::GraphTraversal.IndexNodeOperations.PageControlNodesEqualEr<TContext>(this, obj, null);
    }

    /// <summary>
    /// Sealed to match the sealed GetHashCode, so equal nodes keep equal hashes.
    /// </summary>
    public sealed override bool Equals(object obj) =>
        obj is PageControlIndexNode<TContext> other && Equals(other);

    /// <summary>
    /// Case 0; holds a label node and passes tag 0 to the base.
    /// </summary>
    public class Label : PageControlIndexNode<TContext>
    {
        /// <summary>
        /// Hidden from the debugger so the public Item property is shown instead of the field and
        /// its value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly LabelControlIndexNode<TContext> item;

        internal Label(LabelControlIndexNode<TContext> item) : base(0) =>
            this.item = item;

        /// <summary>
        /// Marks Item as field 0 of union case 0, so F# pattern matching can pull out the wrapped
        /// label.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        public LabelControlIndexNode<TContext> Item => item;
    }

    /// <summary>
    /// Case 1; wraps a field control node with tag 1.
    /// </summary>
    public class Field : PageControlIndexNode<TContext>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FieldControlIndexNode<TContext> item;

        internal Field(FieldControlIndexNode<TContext> item) : base(1) =>
            this.item = item;

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public FieldControlIndexNode<TContext> Item => item;
    }

    /// <summary>
    /// Case 2; wraps a chart part node with tag 2.
    /// </summary>
    public class ChartPart : PageControlIndexNode<TContext>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly ChartPartControlIndexNode<TContext> item;

        internal ChartPart(ChartPartControlIndexNode<TContext> item) : base(2) =>
            this.item = item;

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public ChartPartControlIndexNode<TContext> Item => item;
    }

    /// <summary>
    /// Case 3; wraps a system part node with tag 3.
    /// </summary>
    public class SystemPart : PageControlIndexNode<TContext>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly SystemPartControlIndexNode<TContext> item;

        internal SystemPart(SystemPartControlIndexNode<TContext> item) : base(3) =>
            this.item = item;

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        public SystemPartControlIndexNode<TContext> Item => item;
    }

    /// <summary>
    /// Case 4; wraps a page part node with tag 4.
    /// </summary>
    public class PagePart : PageControlIndexNode<TContext>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PagePartControlIndexNode<TContext> item;

        internal PagePart(PagePartControlIndexNode<TContext> item) : base(4) =>
            this.item = item;

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        public PagePartControlIndexNode<TContext> Item => item;
    }

    /// <summary>
    /// Case 5; wraps a user control node with tag 5.
    /// </summary>
    public class UserControl : PageControlIndexNode<TContext>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PageUserControlIndexNode<TContext> item;

        internal UserControl(PageUserControlIndexNode<TContext> item) : base(5) =>
            this.item = item;

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
        public PageUserControlIndexNode<TContext> Item => item;
    }

    /// <summary>
    /// Case 6; wraps a group node with tag 6, whose children come back through Items.
    /// </summary>
    public class Group : PageControlIndexNode<TContext>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PageGroupControlIndexNode<TContext> item;

        internal Group(PageGroupControlIndexNode<TContext> item) : base(6) =>
            this.item = item;

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
        public PageGroupControlIndexNode<TContext> Item => item;
    }

    /// <summary>
    /// Case 7; wraps an area node with tag 7, the last value the switches list before their Label
    /// default.
    /// </summary>
    public class Area : PageControlIndexNode<TContext>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PageControlAreaIndexNode<TContext> item;

        internal Area(PageControlAreaIndexNode<TContext> item) : base(7) =>
            this.item = item;

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
        public PageControlAreaIndexNode<TContext> Item => item;
    }
}
