/*
 * View models for report labels, report change blocks (add columns, add data items, modify a data
 * item) and query data items, columns and filters, each shown as a node in a declaration tree.
 * Each constructor stores its syntax values and then registers the instance with
 * Rendering.BindDeclaration under a fixed outline node type. Child declarations are collected
 * through the Add methods into per-kind lists, and each add clears the cached flag. Snapshot calls
 * Update only while that flag is false; Update rebuilds the visible children from the lists and
 * sets the flag again. Outline writes the same lists between StartWriteOutline and
 * StopWriteOutline, and UIClone builds a fresh instance from the constructor values.
 */
namespace IxdaRio.ViewModel;

using String = System.String;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Linq;
using Vallavan.Basis;
using Vallavan.Syntax;
using IxdaRio;

[Serializable]
public sealed partial class ReportLabelViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// Creates a label declaration with no children; its only content is the identifier, the
    /// optional source text, the optional attributes and the translation list.
    /// </summary>
    public ReportLabelViewModel(ProjectionContextViewModel context, Identifier identifier, FSharpValueOption<string> sourceText, FSharpOption<LabelAttributes> attributes, FSharpList<IdentifierEqualsString> translations)
    {
        this.context = context;
        this.identifier = identifier;
        this.sourceText = sourceText;
        this.attributes = attributes;
        this.translations = translations;
        // Runs after every field is assigned, so the instance passed to BindDeclaration already
        // holds all constructor values.
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.ReportLabel);
    }

    // Assigned at construction
    internal FSharpList<IdentifierEqualsString> translations;
    /// <summary>
    /// A value option, so a label with no source text reports ValueNone through SourceText rather
    /// than null.
    /// </summary>
    internal FSharpValueOption<string> sourceText;
    internal Identifier identifier;
    
    internal ProjectionContextViewModel context;
    
    internal FSharpOption<LabelAttributes> attributes;
    
    public override FSharpValueOption<string> SourceText => this.sourceText;
    
    // Other initialization
    internal Boolean cached;
    internal LazyCache<TextBlock> headerUI;
    
    public UIElement HeaderUI => this.headerUI.Value;
    
    /// <summary>
    /// Derived from the identifier on each read, so it needs no caching or refresh.
    /// </summary>
    public String Name => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(this.identifier);
    
    /// <summary>
    /// A label has no child lists, so a rebuild only empties the children and marks the node as
    /// cached.
    /// </summary>
    internal void Update()
    {
        var x = this;
        
        x.ClearChildren();
        
        this.cached = true;
    }
    
    /// <summary>
    /// Rebuilds only when something changed since the last Update; repeated calls with no adds in
    /// between do no work.
    /// </summary>
    public void Snapshot()
    {
        var x = this;
        if (!x.cached) { x.Update(); }
    }
    
    /// <summary>
    /// Returns a new node built from the constructor values, keeping the current Link so the clone
    /// points at the same declaration.
    /// </summary>
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        var x = this;
        
        // An F# None option is represented as null, so a missing argument falls through to this
        // node's own context.
        var ctx = replaceContextOpt?.Value ?? context;
        
        // Only constructor values and Link are carried over; labels have no children, but the same
        // pattern in the classes below means their collected child lists are not copied into the
        // clone.
        return new ReportLabelViewModel(ctx, identifier, sourceText, attributes, translations)
            { Link = x.Link };
    }
    
    /// <summary>
    /// With no child lists, the outline entry is opened and closed straight away, producing a
    /// single leaf node.
    /// </summary>
    public override void Outline(OutlineWriter writer)
    {
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        writer.StopWriteOutline();
    }
}

[Serializable]
public sealed partial class AddColumnsReportChangeViewModel : ReportDataItemChangeViewModel
{
    /// <summary>
    /// Creates an empty add-columns block tied to the declaration named by anchorId; columns are
    /// added later through AddColumn.
    /// </summary>
    public AddColumnsReportChangeViewModel(ProjectionContextViewModel context, Identifier anchorId)
    {
        this.context = context;
        this.anchorId = anchorId;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.ReportAddColumns);
    }

    // Assigned at construction
    
    internal ProjectionContextViewModel context;
    /// <summary>
    /// Identifies the existing declaration the new columns attach to; it is passed unchanged to any
    /// clone.
    /// </summary>
    internal Identifier anchorId;
    
    // Other initialization
    internal Boolean cached;
    /// <summary>
    /// Kept in insertion order, which is the order Update and Outline write the columns.
    /// </summary>
    internal List<ReportColumnViewModel> columns = new List<ReportColumnViewModel>();
    internal LazyCache<TextBlock> headerUI;
    
    /// <summary>
    /// The display name comes from the fixed node type, so every add-columns block shows the same
    /// syntax name.
    /// </summary>
    public override String SyntaxName => OutlineNodeTypes.ReportAddColumns.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    
    public UIElement HeaderUI => this.headerUI.Value;
    
    /// <summary>
    /// Empties the children first so that a second rebuild replaces, rather than duplicates, the
    /// written columns.
    /// </summary>
    internal void Update()
    {
        var x = this;
        
        x.ClearChildren();
        
        this.WriteDeclarations<ReportColumnViewModel>(columns);
        
        this.cached = true;
    }
    
    public void Snapshot()
    {
        var x = this;
        if (!x.cached) { x.Update(); }
    }
    
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        var x = this;
        
        var ctx = replaceContextOpt?.Value ?? context;
        
        return new AddColumnsReportChangeViewModel(ctx, anchorId)
            { Link = x.Link };
    }
    
    public override void Outline(OutlineWriter writer)
    {
        var x = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        // Written between the start and stop calls so the columns appear nested under this block
        // in the outline.
        x.WriteItemsOutline(writer, columns);
        writer.StopWriteOutline();
    }
    
    /// <summary>
    /// Clearing the flag makes the next Snapshot rebuild the children; the new column is not
    /// visible until then.
    /// </summary>
    public void AddColumn(ReportColumnViewModel item)
    {
        columns.Add(item);
        cached = false;
    }
}

[Serializable]
public sealed partial class AddDataItemsReportChangeViewModel : ReportDataItemChangeViewModel
{
    /// <summary>
    /// Like the add-columns block, but the positioning also decides the syntax name and the arrow
    /// character shown for it.
    /// </summary>
    public AddDataItemsReportChangeViewModel(ProjectionContextViewModel context, Identifier anchorId, Positioning positioning)
    {
        this.context = context;
        this.anchorId = anchorId;
        this.positioning = positioning;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.ReportAddDataItems);
    }

    // Assigned at construction
    internal Positioning positioning;
    
    internal ProjectionContextViewModel context;
    internal Identifier anchorId;
    
    // Other initialization
    internal Boolean cached;
    internal List<ReportDataItemViewModel> dataItems = new List<ReportDataItemViewModel>();
    internal LazyCache<TextBlock> headerUI;
    
    /// <summary>
    /// Unlike the other change blocks, the node type here is computed from the positioning, so
    /// blocks with different positioning get different names.
    /// </summary>
    public override String SyntaxName => OutlineNodeTypes.AddDataItemsTo(this.positioning).ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    
    public UIElement HeaderUI => this.headerUI.Value;
    
    public Vallavan.Syntax.Positioning Positioning => this.positioning;
    /// <summary>
    /// Derives one character from the positioning for display beside the block.
    /// </summary>
    public Char PositioningArrow => ConcreteSyntaxSteps.Arrow(this.positioning);
    
    internal void Update()
    {
        var x = this;
        
        x.ClearChildren();
        
        this.WriteDeclarations<ReportDataItemViewModel>(dataItems);
        
        this.cached = true;
    }
    
    public void Snapshot()
    {
        var x = this;
        if (!x.cached) { x.Update(); }
    }
    
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        var x = this;
        
        var ctx = replaceContextOpt?.Value ?? context;
        
        // Positioning is passed through so the clone keeps the same name and arrow.
        return new AddDataItemsReportChangeViewModel(ctx, anchorId, positioning)
            { Link = x.Link };
    }
    
    public override void Outline(OutlineWriter writer)
    {
        var x = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        x.WriteItemsOutline(writer, dataItems);
        writer.StopWriteOutline();
    }
    
    /// <summary>
    /// Marks the node stale so the next Snapshot writes the added data item.
    /// </summary>
    public void AddDataItem(ReportDataItemViewModel item)
    {
        dataItems.Add(item);
        cached = false;
    }
}

[Serializable]
public sealed partial class ModifyDataSetItemReportChangeViewModel : ReportDataItemChangeViewModel
{
    /// <summary>
    /// Creates an empty modify block for the data item named by anchorId; properties and triggers
    /// are added afterwards.
    /// </summary>
    public ModifyDataSetItemReportChangeViewModel(ProjectionContextViewModel context, Identifier anchorId)
    {
        this.context = context;
        this.anchorId = anchorId;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.ReportModifyDataItem);
    }

    // Assigned at construction
    
    internal ProjectionContextViewModel context;
    internal Identifier anchorId;
    
    // Other initialization
    internal Boolean cached;
    /// <summary>
    /// Two separate lists, so all properties are written before all triggers regardless of the
    /// order in which they were added.
    /// </summary>
    internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
    internal List<TriggerViewModel> triggers = new List<TriggerViewModel>();
    
    internal LazyCache<TextBlock> headerUI;
    public UIElement HeaderUI => this.headerUI.Value;
    
    public override String SyntaxName => OutlineNodeTypes.ReportModifyDataItem.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    
    internal void Update()
    {
        var x = this;
        
        x.ClearChildren();
        
        // Properties first, then triggers; the visible children follow list kind, not overall
        // insertion order.
        this.WriteDeclarations<PropertyViewModel>(properties);
        this.WriteDeclarations<TriggerViewModel>(triggers);
        
        this.cached = true;
    }
    
    public void Snapshot()
    {
        var x = this;
        if (!x.cached) { x.Update(); }
    }
    
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        var x = this;
        
        var ctx = replaceContextOpt?.Value ?? context;
        
        return new ModifyDataSetItemReportChangeViewModel(ctx, anchorId)
            { Link = x.Link };
    }
    
    public override void Outline(OutlineWriter writer)
    {
        var x = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        // Same grouping as Update, so outline order and the visible child order match.
        x.WriteItemsOutline(writer, properties);
        x.WriteItemsOutline(writer, triggers);
        writer.StopWriteOutline();
    }
    
    public void AddProperty(PropertyViewModel item)
    {
        properties.Add(item);
        cached = false;
    }
    
    /// <summary>
    /// Triggers share the single cached flag with properties, so adding either kind makes the whole
    /// node rebuild.
    /// </summary>
    public void AddTrigger(TriggerViewModel item)
    {
        triggers.Add(item);
        cached = false;
    }
}

[Serializable]
public sealed partial class QueryDataItemViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// Stores the semantic declaration reference and object reference alongside the identifier;
    /// children of four kinds are added afterwards, including nested data items of the same type.
    /// </summary>
    public QueryDataItemViewModel(ProjectionContextViewModel context, Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, ObjectReference oref)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.oref = oref;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.QueryDataItem);
    }

    // Assigned at construction
    internal ObjectReference oref;
    internal Identifier identifier;
    internal Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef;
    
    internal ProjectionContextViewModel context;
    
    // Other initialization
    internal Boolean cached;
    /// <summary>
    /// Four independent lists, written in the fixed order properties, columns, filters, nested data
    /// items.
    /// </summary>
    internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
    internal List<QueryColumnViewModel> columns = new List<QueryColumnViewModel>();
    internal List<QueryFilterViewModel> filters = new List<QueryFilterViewModel>();
    internal List<QueryDataItemViewModel> subitems = new List<QueryDataItemViewModel>();
    internal LazyCache<TextBlock> headerUI;
    
    public UIElement HeaderUI => this.headerUI.Value;
    
    public String Name => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(this.identifier);
    
    /// <summary>
    /// Exposes only the nested data items, not properties, columns or filters.
    /// </summary>
    public IEnumerable<QueryDataItemViewModel> DataItems 
    {
        get
        {
            var x = this;
            var list = x.subitems;
            // Wrapped with F# Seq.readonly so callers cannot cast back to the list and modify it;
            // enumerating still sees items added later.
            return SeqModule.ReadOnly<QueryDataItemViewModel>(list);
        }
    }
    
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        var x = this;
        
        var ctx = replaceContextOpt?.Value ?? context;
        
        return new QueryDataItemViewModel(ctx, globalDeclRef, identifier, oref)
            { Link = x.Link };
    }
    
    public override void Outline(OutlineWriter writer)
    {
        var x = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        x.WriteItemsOutline(writer, properties);
        // Nested data items come last, so each subitem's own outline, written by its Outline, sits
        // after this item's columns and filters.
        x.WriteItemsOutline(writer, columns);
        x.WriteItemsOutline(writer, filters);
        x.WriteItemsOutline(writer, subitems);
        writer.StopWriteOutline();
    }
    
    internal void Update()
    {
        var x = this;
        
        x.ClearChildren();
        
        // Children are emitted kind by kind; a nested data item is added as a child node here and
        // is rebuilt only by its own Snapshot.
        this.WriteDeclarations<PropertyViewModel>(properties);
        this.WriteDeclarations<QueryColumnViewModel>(columns);
        this.WriteDeclarations<QueryFilterViewModel>(filters);
        this.WriteDeclarations<QueryDataItemViewModel>(subitems);
        
        this.cached = true;
    }
    
    public void Snapshot()
    {
        var x = this;
        if (!x.cached) { x.Update(); }
    }
    
    public void AddProperty(PropertyViewModel item)
    {
        properties.Add(item);
        cached = false;
    }
    
    public void AddColumn(QueryColumnViewModel item)
    {
        columns.Add(item);
        cached = false;
    }
    
    public void AddFilter(QueryFilterViewModel item)
    {
        filters.Add(item);
        cached = false;
    }
    
    /// <summary>
    /// Allows a tree of data items of any depth, since each subitem can hold further subitems.
    /// </summary>
    public void AddDataItem(QueryDataItemViewModel item)
    {
        subitems.Add(item);
        cached = false;
    }
}

[Serializable]
public sealed partial class QueryColumnViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// A column carries an optional field, an enabled flag and an obsolete state in addition to its
    /// names; only properties can be added as children.
    /// </summary>
    public QueryColumnViewModel(ProjectionContextViewModel context, Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, ObjectReference dataItemTable, FSharpOption<Identifier> fieldOpt, bool enabled, ObsoleteState obsoleteState)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.dataItemTable = dataItemTable;
        this.fieldOpt = fieldOpt;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.QueryColumn);
    }

    // Assigned at construction
    internal ObsoleteState obsoleteState;
    internal Identifier identifier;
    internal Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef;
    /// <summary>
    /// None when the column names no field; the value is stored and cloned but not read elsewhere
    /// in this class.
    /// </summary>
    internal FSharpOption<Identifier> fieldOpt;
    internal bool enabled;
    internal ObjectReference dataItemTable;
    
    internal ProjectionContextViewModel context;
    
    // Other initialization
    internal Boolean cached;
    internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
    internal LazyCache<TextBlock> headerUI;
    
    public UIElement HeaderUI => this.headerUI.Value;
    
    /// <summary>
    /// Reports the constructor's enabled flag directly, so it cannot change after construction.
    /// </summary>
    public override Boolean IsDeclarationEnabled => this.enabled;
    
    public override ObsoleteState ObsoleteState => this.obsoleteState;
    
    public String Name => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(this.identifier);
    
    internal void Update()
    {
        var x = this;
        
        x.ClearChildren();
        
        // Only properties exist as children here; when the list is empty the column has no
        // children at all after the rebuild.
        if (this.properties.Count > 0)
        {
            // Properties are grouped under one "Properties" node rather than written as direct
            // children, so a column with no properties gets no group node at all.
            var super = new SuperViewModel(context, "Properties");
            foreach (var prop in this.properties)
                super.AddChild(prop);
            x.AddChild(super);
        }
        
        this.cached = true;
    }
    
    public void Snapshot()
    {
        var x = this;
        if (!x.cached) { x.Update(); }
    }
    
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        var x = this;
        
        var ctx = replaceContextOpt?.Value ?? context;
        
        return new QueryColumnViewModel(ctx, globalDeclRef, identifier, dataItemTable, fieldOpt, enabled, obsoleteState)
            { Link = x.Link };
    }
    
    public override void Outline(OutlineWriter writer)
    {
        var x = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        // The outline writes properties directly under the column, without the "Properties" group
        // node that Update creates for the visible tree.
        x.WriteItemsOutline(writer, properties);
        writer.StopWriteOutline();
    }
    
    public void AddProperty(PropertyViewModel item)
    {
        properties.Add(item);
        cached = false;
    }
}

[Serializable]
public sealed partial class QueryFilterViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// Same shape as a column, except the field is required rather than optional.
    /// </summary>
    public QueryFilterViewModel(ProjectionContextViewModel context, Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, ObjectReference dataItemTable, Identifier @field, bool enabled, ObsoleteState obsoleteState)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.dataItemTable = dataItemTable;
        this.@field = @field;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.QueryFilter);
    }

    // Assigned at construction
    internal ObsoleteState obsoleteState;
    internal Identifier identifier;
    internal Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef;
    /// <summary>
    /// Escaped with @ because field is a C# contextual keyword.
    /// </summary>
    internal Identifier @field;
    internal bool enabled;
    internal ObjectReference dataItemTable;
    
    internal ProjectionContextViewModel context;
    
    // Other initialization
    internal Boolean cached;
    internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
    internal LazyCache<TextBlock> headerUI;
    
    public UIElement HeaderUI => this.headerUI.Value;
    
    /// <summary>
    /// As for columns, enabled and obsolete state are fixed at construction and only exposed
    /// through these overrides.
    /// </summary>
    public override Boolean IsDeclarationEnabled => this.enabled;
    
    public override ObsoleteState ObsoleteState => this.obsoleteState;
    
    internal void Update()
    {
        var x = this;
        
        x.ClearChildren();
        // Unlike a column, a filter writes its properties as direct children with no grouping
        // node.
        this.WriteDeclarations<PropertyViewModel>(properties);
        
        this.cached = true;
    }
    
    public void Snapshot()
    {
        var x = this;
        if (!x.cached) { x.Update(); }
    }
    
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        var x = this;
        
        var ctx = replaceContextOpt?.Value ?? context;
        
        return new QueryFilterViewModel(ctx, globalDeclRef, identifier, dataItemTable, @field, enabled, obsoleteState)
            { Link = x.Link };
    }
    
    public override void Outline(OutlineWriter writer)
    {
        var x = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        x.WriteItemsOutline(writer, properties);
        writer.StopWriteOutline();
    }
    
    /// <summary>
    /// Read from the identifier each time, like the other Name properties.
    /// </summary>
    public String Name => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(this.identifier);
    
    /// <summary>
    /// Clears the cached flag so the next Snapshot writes the new property.
    /// </summary>
    public void AddProperty(PropertyViewModel item)
    {
        properties.Add(item);
        cached = false;
    }
}
