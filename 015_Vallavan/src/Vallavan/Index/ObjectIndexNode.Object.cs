/*
 * Builds and queries the index entry of one parsed object. OfObject walks the object's syntax once
 * per member kind. Each nested syntax list there is a binary tree of Sequence nodes, which Leaves
 * flattens into source order before a per-kind builder turns the leaves into index nodes.
 * Hierarchical kinds (page controls, actions, report data items, query elements, XMLport nodes)
 * come out as one flat list in which each node is followed by its children at a level one deeper,
 * while their subitems lists stay empty. Every built node carries the same context the caller
 * passed. Search then filters the stored lists by kind and case-insensitive name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Code = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Index;

/// <summary>
/// The index entry of one C/AL object: its reference and name, whether it failed to parse, and its members by kind.
/// </summary>
[Serializable]
public class ObjectIndexNode<c>
{
    /// <summary>
    /// The identity fields are readonly and set only by the constructor.
    /// </summary>
    internal readonly ObjectReference reference;
    internal readonly string name;
    internal readonly bool parseError;
    internal readonly FSharpOption<NavObject> source;
    internal readonly FSharpOption<c> context;
    /// <summary>
    /// Member lists start empty and OfObject replaces them whole rather than appending. Events,
    /// form controls, data set items, dataport data items and menu nodes are not assigned by
    /// OfObject, so entries it builds keep them empty.
    /// </summary>
    internal FSharpList<ObjectIndexNode.PropertyIndexNode<c>> properties = FSharpList<ObjectIndexNode.PropertyIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.TriggerIndexNode<c>> triggers = FSharpList<ObjectIndexNode.TriggerIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.FieldIndexNode<c>> fields = FSharpList<ObjectIndexNode.FieldIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.KeyIndexNode<c>> keys = FSharpList<ObjectIndexNode.KeyIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.VariableIndexNode<c>> variables = FSharpList<ObjectIndexNode.VariableIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.ProcedureIndexNode<c>> procedures = FSharpList<ObjectIndexNode.ProcedureIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.EventIndexNode<c>> events = FSharpList<ObjectIndexNode.EventIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.FormControlIndexNode<c>> formControls = FSharpList<ObjectIndexNode.FormControlIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.PageControlIndexNode<c>> pageControls = FSharpList<ObjectIndexNode.PageControlIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.DataItemIndexNode<c>> dataItems = FSharpList<ObjectIndexNode.DataItemIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.DataSetItemIndexNode<c>> dataSetItems = FSharpList<ObjectIndexNode.DataSetItemIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.ElementIndexNode<c>> elements = FSharpList<ObjectIndexNode.ElementIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.XmlPortElementIndexNode<c>> xmlPortElements = FSharpList<ObjectIndexNode.XmlPortElementIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.XmlPortEventIndexNode<c>> xmlPortEvents = FSharpList<ObjectIndexNode.XmlPortEventIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.DataportDataItemIndexNode<c>> dataportDataItems = FSharpList<ObjectIndexNode.DataportDataItemIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.ActionIndexNode<c>> actions = FSharpList<ObjectIndexNode.ActionIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.PermissionIndexNode<c>> permissions = FSharpList<ObjectIndexNode.PermissionIndexNode<c>>.Empty;
    internal FSharpList<ObjectIndexNode.MenuNodeIndexNode<c>> menuNodes = FSharpList<ObjectIndexNode.MenuNodeIndexNode<c>>.Empty;
    /// <summary>
    /// Both options stay null, which F# reads as None, unless assigned. OfObject assigns only
    /// requestPage, and only for reports and XMLports that have a request page.
    /// </summary>
    internal FSharpOption<ObjectIndexNode.RequestFormIndexNode<c>> requestForm;
    internal FSharpOption<ObjectIndexNode.RequestPageIndexNode<c>> requestPage;

    /// <summary>
    /// Sets identity only. An entry made this way has every member list empty and both request
    /// options None.
    /// </summary>
    public ObjectIndexNode(ObjectReference reference, string name, bool parseError, FSharpOption<NavObject> source, FSharpOption<c> context)
    {
        this.reference = reference;
        this.name = name;
        this.parseError = parseError;
        this.source = source;
        this.context = context;
    }

    /// <summary>
    /// Builds the entry of a parsed object, each kind in source order: its properties and triggers, a table's
    /// fields and keys, the global variables and procedures of its code sections, a page's controls and actions,
    /// a report's data items, a query's elements, an XMLport's elements and their triggers, the request page of a
    /// report or XMLport, and the entries of its Permissions properties.
    /// </summary>
    public static ObjectIndexNode<c> OfObject(ObjectReference reference, NavObject source, FSharpOption<c> context)
    {
        // The name comes from HeaderName. The entry is marked as parsed and keeps Some of its
        // source object.
        var node = new ObjectIndexNode<c>(reference, HeaderName(source), false, FSharpOption<NavObject>.Some(source), context);
        // Procedures and variables from all code sections collect into one list each. For a
        // report, report extension or XMLport, CodeSections yields the request page's section
        // first, so its members come before the object's own.
        var procs = new List<ObjectIndexNode.ProcedureIndexNode<c>>();
        var vars = new List<ObjectIndexNode.VariableIndexNode<c>>();
        foreach (var code in CodeSections(source))
        {
            CollectProcedures(code.Item2, context, procs);
            // Variables from code sections are marked global. Trigger-local variables are built by
            // TriggersOf with global set to false.
            vars.AddRange(code.Item1.SelectMany(v => VariablesOf(v, true, context)));
        }
        node.procedures = ListModule.OfSeq(procs);
        node.variables = ListModule.OfSeq(vars);
        // ObjectProperties returns PropertyEmpty for any kind other than table, codeunit, page,
        // report, query and XMLport, and both properties and triggers are read from that same
        // list.
        node.properties = PropertiesOf(ObjectProperties(source), context);
        node.triggers = TriggersOf(ObjectProperties(source), context);
        if (source is AlObject.Table table)
        {
            // Only _Field leaves count. Index, enabled, identifier and type are copied from the
            // field's header tuple in that order, and the field's own property list feeds both its
            // properties and its triggers.
            node.fields = ListModule.OfSeq(Leaves(table.Item3.Item2.Item.Item1, x => x is Field.FieldSequence s ? s.Item : null)
                .OfType<Field._Field>().Select(f => new ObjectIndexNode.FieldIndexNode<c>
                {
                    index = f.Item.Item1.Item1, enabled = f.Item.Item1.Item2, identifier = f.Item.Item1.Item3, typ = f.Item.Item1.Item4,
                    properties = PropertiesOf(f.Item.Item2, context), triggers = TriggersOf(f.Item.Item2, context),
                    node = FSharpOption<Field>.Some(f), context = context,
                }));
            // Each key records its field list as written. KeySearch later matches that list
            // position by position.
            node.keys = ListModule.OfSeq(Leaves(table.Item3.Item3.Item.Item1, x => x is Key.KeySequence s ? s.Item : null)
                .OfType<Key.PropertyKey>().Select(k => new ObjectIndexNode.KeyIndexNode<c>
                {
                    enabled = k.Item.Item1, identifier = k.Item.Item2, fields = k.Item.Item3, properties = PropertiesOf(k.Item.Item4, context),
                    node = FSharpOption<Key>.Some(k), context = context,
                }));
        }
        switch (source)
        {
            case AlObject.Page page:
                // A missing layout or actions section is None, which is null here, and leaves the
                // list empty.
                if (page.Item3.Item2 != null) node.pageControls = ListModule.OfSeq(ControlsOf(page.Item3.Item2.Value.Item.Item1, context));
                if (page.Item3.Item3 != null) node.actions = ListModule.OfSeq(ActionsOf(page.Item3.Item3.Value.Item.Item1, context));
                break;
            case AlObject.Report report:
                // Top-level report data items start at level 0, and nested ones follow their
                // parent one level deeper.
                if (report.Item3.Item2 != null) node.dataItems = ListModule.OfSeq(DataItemsOf(report.Item3.Item2.Value.Item.Item1, 0, context));
                // Of the request page tuple, the first item is its property list and the second
                // its optional layout. CodeSections reads its fourth item as a code section.
                if (report.Item3.Item3 != null) node.requestPage = FSharpOption<ObjectIndexNode.RequestPageIndexNode<c>>.Some(RequestPageOf(report.Item3.Item3.Value.Item1, report.Item3.Item3.Value.Item2, context));
                break;
            case AlObject.Query query:
                // The query's element section is read without a null check, unlike the optional
                // sections of pages, reports and XMLports.
                node.elements = ListModule.OfSeq(ElementsOf(query.Item3.Item2.Item.Item1, 0, context));
                break;
            case AlObject.XmlPort xmlPort:
                if (xmlPort.Item3.Item2 != null)
                {
                    node.xmlPortElements = ListModule.OfSeq(XmlPortElementsOf(xmlPort.Item3.Item2.Value.Item.Item1, 0, context));
                    // Every trigger of every XMLport element becomes its own event entry, holding
                    // that single trigger and its local variables, in element order. For example,
                    // two elements with two triggers each give four events.
                    node.xmlPortEvents = ListModule.OfSeq(node.xmlPortElements.SelectMany(e => e.triggers).Select(t => new ObjectIndexNode.XmlPortEventIndexNode<c>
                    {
                        identifier = t.identifier, triggers = ListModule.Singleton(t), variables = t.variables, context = context,
                    }));
                }
                // The XMLport request page is handled the same way as a report's: properties plus
                // an optional layout.
                if (xmlPort.Item3.Item3 != null) node.requestPage = FSharpOption<ObjectIndexNode.RequestPageIndexNode<c>>.Some(RequestPageOf(xmlPort.Item3.Item3.Value.Item1, xmlPort.Item3.Item3.Value.Item2, context));
                break;
        }
        // Permissions are read from the same object property list as properties and triggers, so
        // objects outside the listed kinds read PropertyEmpty here too.
        node.permissions = ListModule.OfSeq(PermissionsOf(ObjectProperties(source), context));
        return node;
    }

    /// <summary>The controls of a page layout's areas, a group's controls after the group, in source order.</summary>
    internal static IEnumerable<ObjectIndexNode.PageControlIndexNode<c>> ControlsOf(PageControlArea areas, FSharpOption<c> context) =>
        Leaves(areas, x => x is PageControlArea.PageControlAreaSequence s ? s.Item : null)
            .OfType<PageControlArea.NamedPageControlArea>().SelectMany(a => ControlsOf(a.Item.Item2, 0, context));

    /// <summary>
    /// Yields a preorder walk: a control, then, if it is a group, the controls inside it at level +
    /// 1. Nesting therefore shows only through level, because subitems is left empty.
    /// </summary>
    internal static IEnumerable<ObjectIndexNode.PageControlIndexNode<c>> ControlsOf(PageControl controls, int level, FSharpOption<c> context)
    {
        foreach (var leaf in Leaves(controls, x => x is PageControl.PageControlSequence s ? s.Item : null).OfType<PageControl._PageControl>())
        {
            // Each concrete control kind carries its name and properties in named members. Any
            // other kind gets an empty identifier and empty properties instead of failing.
            var (name, properties) = leaf.Item.Item1 switch
            {
                ConcretePageControl.LabelControl x => (x.Name, x.Properties),
                ConcretePageControl.FieldControl x => (x.Name, x.Properties),
                ConcretePageControl.ChartPartControl x => (x.Name, x.Properties),
                ConcretePageControl.SystemPartControl x => (x.Name, x.Properties),
                ConcretePageControl.PagePart x => (x.Name, x.Properties),
                ConcretePageControl.UserControl x => (x.Name, x.Properties),
                ConcretePageControl.PageGroupControl x => (x.Name, x.Properties),
                _ => (Identifier.empty, Property.PropertyEmpty),
            };
            var group = leaf.Item.Item1 as ConcretePageControl.PageGroupControl;
            // Only a part control sets subpage, to the object reference it shows. Only a group
            // gets actions, read from the group's own action list starting at level 0 regardless
            // of the control's level.
            yield return new ObjectIndexNode.PageControlIndexNode<c>
            {
                identifier = name, properties = PropertiesOf(properties, context), triggers = TriggersOf(properties, context),
                node = FSharpOption<PageControl>.Some(leaf), level = FSharpOption<int>.Some(level), context = context,
                subpage = leaf.Item.Item1 is ConcretePageControl.PagePart part ? FSharpOption<ObjectReference>.Some(part.Part) : null,
                actions = group == null ? FSharpList<ObjectIndexNode.ActionIndexNode<c>>.Empty : ListModule.OfSeq(ActionsOf(group.Actions, 0, context)),
                subitems = FSharpList<ObjectIndexNode.PageControlIndexNode<c>>.Empty,
            };
            if (group != null)
                foreach (var child in ControlsOf(group.Controls, level + 1, context))
                    yield return child;
        }
    }

    /// <summary>The actions of a page's action areas, a group's actions after the group, in source order.</summary>
    internal static IEnumerable<ObjectIndexNode.ActionIndexNode<c>> ActionsOf(PageActionArea areas, FSharpOption<c> context) =>
        Leaves(areas, x => x is PageActionArea.PageActionAreaSequence s ? s.Item : null)
            .OfType<PageActionArea.PageActionAreaTriple>().SelectMany(a => ActionsOf(a.Item.Item2, 0, context));

    /// <summary>
    /// Uses the same preorder as page controls: a group's nested actions follow the group at level
    /// + 1.
    /// </summary>
    internal static IEnumerable<ObjectIndexNode.ActionIndexNode<c>> ActionsOf(PageAction actions, int level, FSharpOption<c> context)
    {
        foreach (var leaf in Leaves(actions, x => x is PageAction.PageActionSequence s ? s.Item : null).OfType<PageAction.ConcretePageActionWithPositions>())
        {
            var action = leaf.Item.Item1;
            // A separator has no property list of its own, so it is paired with PropertyEmpty. Any
            // unmatched kind gets an empty identifier.
            var (name, properties) = action switch
            {
                ConcretePageAction.RealPageAction x => (x.Name, x.Properties),
                ConcretePageAction.ActionSeparator x => (x.Name, Property.PropertyEmpty),
                ConcretePageAction.PageActionGroup x => (x.Name, x.Properties),
                ConcretePageAction.ActionRef x => (x.Name, x.Properties),
                ConcretePageAction.CustomAction x => (x.Name, x.Properties),
                ConcretePageAction.SystemAction x => (x.Name, x.Properties),
                ConcretePageAction.FileUploadAction x => (x.Name, x.Properties),
                _ => (Identifier.empty, Property.PropertyEmpty),
            };
            // typeName is the runtime class name of the action case, such as RealPageAction or
            // ActionSeparator, because Type.Name leaves out the enclosing type.
            yield return new ObjectIndexNode.ActionIndexNode<c>
            {
                identifier = name, typeName = action.GetType().Name, properties = PropertiesOf(properties, context), triggers = TriggersOf(properties, context),
                level = FSharpOption<int>.Some(level), context = context, subactions = FSharpList<ObjectIndexNode.ActionIndexNode<c>>.Empty,
            };
            if (action is ConcretePageAction.PageActionGroup group)
                foreach (var child in ActionsOf(group.Actions, level + 1, context))
                    yield return child;
        }
    }

    /// <summary>A report's data items, each followed by the data items nested in it, in source order.</summary>
    internal static IEnumerable<ObjectIndexNode.DataItemIndexNode<c>> DataItemsOf(ReportDataItems items, int level, FSharpOption<c> context)
    {
        // Only ReportDataItem leaves count. Each one is expanded, together with its descendants,
        // by the overload below.
        foreach (var item in Leaves(items, x => x is ReportDataItems.ReportDataItemsSequence s ? s.Item : null).OfType<ReportDataItems.ReportDataItem>())
            foreach (var node in DataItemsOf(item.Item, level, context))
                yield return node;
    }

    /// <summary>
    /// Yields the item itself first, then recurses into the data items found among its elements.
    /// Elements of other kinds are dropped by the OfType filters, and the item's sections and
    /// subitems stay empty.
    /// </summary>
    internal static IEnumerable<ObjectIndexNode.DataItemIndexNode<c>> DataItemsOf(Vallavan.Syntax.ReportDataItem item, int level, FSharpOption<c> context)
    {
        yield return new ObjectIndexNode.DataItemIndexNode<c>
        {
            properties = PropertiesOf(item.Properties, context), triggers = TriggersOf(item.Properties, context),
            sections = FSharpList<ObjectIndexNode.SectionIndexNode<c>>.Empty, subitems = FSharpList<ObjectIndexNode.DataItemIndexNode<c>>.Empty,
            level = FSharpOption<int>.Some(level), context = context,
        };
        var children = Leaves(item.Elements, x => x is ReportDataItemElement.ReportDataItemElementSequence s ? s.Item : null)
            .OfType<ReportDataItemElement.SingleElement>().Select(e => e.Item).OfType<ReportElement.DataItem>();
        foreach (var child in children)
            foreach (var node in DataItemsOf(child.Item, level + 1, context))
                yield return node;
    }

    /// <summary>A query's data items, columns and filters, a data item's elements after it, in source order.</summary>
    internal static IEnumerable<ObjectIndexNode.ElementIndexNode<c>> ElementsOf(QueryElement elements, int level, FSharpOption<c> context)
    {
        // Only data items have children. Columns and filters yield a null child list, which ends
        // the descent. For example, a data item holding two columns gives entries at levels 0, 1,
        // 1.
        foreach (var leaf in Leaves(elements, x => x is QueryElement.QueryElementSequence s ? s.Item : null).OfType<QueryElement.PositionedQueryElement>())
        {
            var (name, children, properties) = leaf.Item.Item1 switch
            {
                AbstractQueryElement.QueryDataItem x => (x.Item.Item1, x.Item.Item3, x.Item.Item4),
                AbstractQueryElement.QueryColumn x => (x.Item.Item1, null, x.Item.Item3),
                AbstractQueryElement.QueryFilter x => (x.Item.Item1, null, x.Item.Item3),
                _ => (Identifier.empty, null, Property.PropertyEmpty),
            };
            yield return new ObjectIndexNode.ElementIndexNode<c>
            {
                identifier = name, properties = PropertiesOf(properties, context), triggers = TriggersOf(properties, context), level = FSharpOption<int>.Some(level), context = context,
            };
            if (children != null)
                foreach (var child in ElementsOf(children, level + 1, context))
                    yield return child;
        }
    }

    /// <summary>An XMLport's elements and attributes, an element's children after it, in source order.</summary>
    internal static IEnumerable<ObjectIndexNode.XmlPortElementIndexNode<c>> XmlPortElementsOf(XmlPortNode nodes, int level, FSharpOption<c> context)
    {
        foreach (var leaf in Leaves(nodes, x => x is XmlPortNode.XmlPortNodeSequence s ? s.Item : null).OfType<XmlPortNode.XmlPortNodeWithPositions>())
        {
            // Table, text and field elements can have children. Attributes cannot, and their null
            // child list stops the recursion.
            var (name, children, properties) = leaf.Item.Item1 switch
            {
                AbstractXmlPortNode.TableElement x => (x.Item.Item1, x.Item.Item3, x.Item.Item4),
                AbstractXmlPortNode.TextElement x => (x.Item.Item1, x.Item.Item2, x.Item.Item3),
                AbstractXmlPortNode.FieldElement x => (x.Name, x.Children, x.Properties),
                AbstractXmlPortNode.TextAttribute x => (x.Item.Item1, null, x.Item.Item2),
                AbstractXmlPortNode.FieldAttribute x => (x.Name, null, x.Properties),
                _ => (Identifier.empty, null, Property.PropertyEmpty),
            };
            yield return new ObjectIndexNode.XmlPortElementIndexNode<c>
            {
                identifier = name, properties = PropertiesOf(properties, context), triggers = TriggersOf(properties, context), level = FSharpOption<int>.Some(level), context = context,
            };
            if (children != null)
                foreach (var child in XmlPortElementsOf(children, level + 1, context))
                    yield return child;
        }
    }

    /// <summary>
    /// The request page's controls are read from its layout's areas starting at level 0. With no
    /// layout (None is null) the list is empty.
    /// </summary>
    internal static ObjectIndexNode.RequestPageIndexNode<c> RequestPageOf(Property properties, FSharpOption<PageLayout> layout, FSharpOption<c> context) =>
        new()
        {
            properties = PropertiesOf(properties, context), triggers = TriggersOf(properties, context), context = context,
            pageControls = layout == null ? FSharpList<ObjectIndexNode.PageControlIndexNode<c>>.Empty : ListModule.OfSeq(ControlsOf(layout.Value.Item.Item1, context)),
        };

    /// <summary>Each entry of the object's Permissions properties: the object type as written, its number (0 for none) and the letters.</summary>
    internal static IEnumerable<ObjectIndexNode.PermissionIndexNode<c>> PermissionsOf(Property properties, FSharpOption<c> context) =>
        PropertyLeaves(properties).OfType<Property.PermissionProperty>().SelectMany(p =>
            Leaves(p.Item.Item2, x => x is Permission.PermissionSequence s ? (s.Item.Item1, s.Item.Item2) : null).OfType<Permission._Permission>()
                .Select(e => new ObjectIndexNode.PermissionIndexNode<c>
                {
                    propertyIdentifier = p.Item.Item1, permissionString = e.Item.Item1.Permissions, objectTypeIdentifier = e.Item.Item1.Identifier,
                    objectNumber = e.Item.Item1.Reference?.Value is Reference.IdReference id ? id.Item : 0, context = context,
                    subactions = FSharpList<ObjectIndexNode.ActionIndexNode<c>>.Empty,
                }));

    /// <summary>The property list of the object kinds the C/AL parser yields.</summary>
    internal static Property ObjectProperties(NavObject source) => source switch
    {
        AlObject.Table o => o.Item3.Item1,
        AlObject.Codeunit o => o.Item4.Item1,
        AlObject.Page o => o.Item3.Item1,
        AlObject.Report o => o.Item3.Item1,
        AlObject.Query o => o.Item3.Item1,
        AlObject.XmlPort o => o.Item3.Item1,
        _ => Property.PropertyEmpty,
    };

    /// <summary>The leaves of a tree built of Sequence nodes, in source order.</summary>
    internal static IEnumerable<T> Leaves<T>(T root, Func<T, (T, T)?> sequence)
    {
        // An explicit stack replaces recursion, so a long chain of Sequence nodes does not deepen
        // the call stack. The method is an iterator, so nothing is walked until the result is
        // enumerated.
        var pending = new Stack<T>();
        pending.Push(root);
        while (pending.Count > 0)
        {
            var n = pending.Pop();
            // The pattern matches only when the nullable tuple has a value, that is, when n is a
            // Sequence node. Pushing b before a means a is popped first. For example, Seq(Seq(x,
            // y), z) yields x, y, then z.
            if (sequence(n) is var (a, b)) { pending.Push(b); pending.Push(a); }
            else yield return n;
        }
    }

    /// <summary>
    /// Flattens a property list into its single properties in source order. PropertiesOf,
    /// TriggersOf and PermissionsOf all start from this.
    /// </summary>
    internal static IEnumerable<Property> PropertyLeaves(Property p) =>
        Leaves(p, x => x is Property.PropertySequence s ? (s.Item.Item1, s.Item.Item2) : null);

    /// <summary>The named properties of a list; triggers have no name and go to <see cref="TriggersOf"/>.</summary>
    internal static FSharpList<ObjectIndexNode.PropertyIndexNode<c>> PropertiesOf(Property p, FSharpOption<c> context) =>
        ListModule.OfSeq(PropertyLeaves(p).Where(x => Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetIdentifier(x).IsSome)
            .Select(x => new ObjectIndexNode.PropertyIndexNode<c> { identifier = Vallavan.Syntax.Extensions.SyntaxExtensions.GetIdentifier(x), node = x, context = context }));

    /// <summary>
    /// Triggers come from the same property list as named properties. Each trigger keeps its body's
    /// local variables as non-global, or an empty list when the body has no variable section.
    /// </summary>
    internal static FSharpList<ObjectIndexNode.TriggerIndexNode<c>> TriggersOf(Property p, FSharpOption<c> context) =>
        ListModule.OfSeq(PropertyLeaves(p).OfType<Property.TriggerProperty>().Select(t => new ObjectIndexNode.TriggerIndexNode<c>
        {
            identifier = t.Item.Identifier, node = FSharpOption<Property>.Some(t), context = context,
            variables = ListModule.OfSeq(t.Item.Body.Item1 is { } v ? VariablesOf(v.Value, false, context) : []),
        }));

    /// <summary>
    /// Reads the declarations' inner sequence (Item2). Each leaf supplies a name (Item2) and a type
    /// (Item3), and the global flag is copied as given.
    /// </summary>
    internal static IEnumerable<ObjectIndexNode.VariableIndexNode<c>> VariablesOf(VariableDeclarations decls, bool global, FSharpOption<c> context) =>
        Leaves(decls.Item.Item2, x => x is VariableDeclaration.VariableDeclarationSequence s ? s.Item : null)
            .OfType<VariableDeclaration._VariableDeclaration>()
            .Select(v => new ObjectIndexNode.VariableIndexNode<c> { identifier = v.Item.Item2, typ = v.Item.Item3, globl = global, context = context });

    /// <summary>
    /// Only a name reference produces a name, rendered with ToAlString(null). Any other reference
    /// gives the empty string.
    /// </summary>
    internal static string HeaderName(NavObject source) =>
        source.NameReference.Reference is Reference.NameReference n ? n.Item.ToAlString(null) : "";

    /// <summary>The code sections (vars, procedures, events) an object carries: its own, and a request page's.</summary>
    internal static IEnumerable<Code> CodeSections(NavObject source)
    {
        // For reports, report extensions and XMLports, request-page code comes before the object's
        // own code. Kinds not listed yield no sections, so OfObject records no procedures or
        // variables for them.
        switch (source)
        {
            case AlObject.Table o: yield return o.Item3.Item5; break;
            case AlObject.TableExtension o: yield return o.Item4.Item5; break;
            case AlObject.Codeunit o: yield return o.Item4.Item2; break;
            case AlObject.Page o: yield return o.Item3.Item5; break;
            case AlObject.PageExtension o: yield return o.Item4.Item5; break;
            case AlObject.Report o:
                if (o.Item3.Item3 != null) yield return o.Item3.Item3.Value.Item4;
                yield return o.Item3.Item6;
                break;
            case AlObject.ReportExtension o:
                if (o.Item4.Item3 != null) yield return o.Item4.Item3.Value.Item4;
                yield return o.Item4.Item6;
                break;
            case AlObject.Query o: yield return o.Item3.Item3; break;
            case AlObject.XmlPort o:
                if (o.Item3.Item3 != null) yield return o.Item3.Item3.Value.Item4;
                yield return o.Item3.Item4;
                break;
        }
    }

    /// <summary>
    /// Recurses into sequences left before right, so procedures keep source order. A declaration
    /// that is neither a sequence nor a definition adds nothing.
    /// </summary>
    internal static void CollectProcedures(ProcedureDeclaration decl, FSharpOption<c> context, List<ObjectIndexNode.ProcedureIndexNode<c>> into)
    {
        switch (decl)
        {
            case ProcedureDeclaration.ProcedureDeclarationSequence seq:
                CollectProcedures(seq.Item.Item1, context, into);
                CollectProcedures(seq.Item.Item2, context, into);
                break;
            case ProcedureDeclaration.ProcedureDefinition def:
                var h = def.Item.Item1;
                // The header is rebuilt with its positions converted to an F# list, to match the
                // header tuple type the node's constructor takes.
                var header = Tuple.Create(h.Item1, h.Item2, h.Item3, h.Item4, h.Item5, ListModule.OfSeq(h.Item6));
                // The node keeps the whole definition case as its Node, not just its header.
                var procedure = new ObjectIndexNode.ProcedureIndexNode<c>(header, FSharpOption<ProcedureDeclaration>.Some(decl), context);
                // The header's parameters and annotations (find_symbols' signatures and event roles read them).
                procedure.parameters = ListModule.OfSeq(Leaves(h.Item4, x => x is ParameterDeclaration.ParameterDeclarationSequence s ? (s.Item.Item1, s.Item.Item2) : null)
                    .OfType<ParameterDeclaration.TypedParameterDeclaration>().Select(p => new ObjectIndexNode.ParameterIndexNode<c>
                    {
                        eval = p.Item.Item1, identifier = p.Item.Item2, typ = p.Item.Item3, context = context,
                    }));
                // One annotation node per header annotation, in header order.
                procedure.annotations = ListModule.OfSeq(h.Item1.Select(a => new ObjectIndexNode.AnnotationIndexNode<c> { annotation = a, context = context }));
                into.Add(procedure);
                break;
        }
    }

    /// <summary>
    /// Read-only views of the fields. The member lists are immutable F# lists, so callers cannot
    /// change an entry's members through them.
    /// </summary>
    public ObjectReference Reference => reference;
    public string Name => name;
    public bool ParseError => parseError;
    /// <summary>
    /// Some of the parsed source for entries built by OfObject. Otherwise it holds whatever the
    /// constructor was given.
    /// </summary>
    public FSharpOption<NavObject> Object => source;
    public FSharpOption<c> Context => context;
    public FSharpList<ObjectIndexNode.PropertyIndexNode<c>> Properties => properties;
    public FSharpList<ObjectIndexNode.TriggerIndexNode<c>> Triggers => triggers;
    public FSharpList<ObjectIndexNode.FieldIndexNode<c>> Fields => fields;
    public FSharpList<ObjectIndexNode.KeyIndexNode<c>> Keys => keys;
    public FSharpList<ObjectIndexNode.VariableIndexNode<c>> Variables => variables;
    public FSharpList<ObjectIndexNode.ProcedureIndexNode<c>> Procedures => procedures;
    public FSharpList<ObjectIndexNode.EventIndexNode<c>> Events => events;
    public FSharpList<ObjectIndexNode.FormControlIndexNode<c>> FormControls => formControls;
    public FSharpList<ObjectIndexNode.PageControlIndexNode<c>> PageControls => pageControls;
    public FSharpList<ObjectIndexNode.DataItemIndexNode<c>> DataItems => dataItems;
    public FSharpList<ObjectIndexNode.DataSetItemIndexNode<c>> DataSetItems => dataSetItems;
    public FSharpList<ObjectIndexNode.ElementIndexNode<c>> Elements => elements;
    public FSharpList<ObjectIndexNode.XmlPortElementIndexNode<c>> XmlPortElements => xmlPortElements;
    public FSharpList<ObjectIndexNode.XmlPortEventIndexNode<c>> XmlPortEvents => xmlPortEvents;
    public FSharpList<ObjectIndexNode.DataportDataItemIndexNode<c>> DataportDataItems => dataportDataItems;
    public FSharpList<ObjectIndexNode.ActionIndexNode<c>> Actions => actions;
    public FSharpList<ObjectIndexNode.PermissionIndexNode<c>> Permissions => permissions;
    public FSharpList<ObjectIndexNode.MenuNodeIndexNode<c>> MenuNodes => menuNodes;
    public FSharpOption<ObjectIndexNode.RequestFormIndexNode<c>> RequestForm => requestForm;
    public FSharpOption<ObjectIndexNode.RequestPageIndexNode<c>> RequestPage => requestPage;

    /// <summary>The members that answer a search, by kind and name (names compare case-insensitively).</summary>
    public IEnumerable<ObjectIndexNode.ObjectIndexSearchResult<c>> Search(ObjectIndexNode.ObjectIndexSearch search)
    {
        // Ordinal match that ignores case: "OnRun" matches "onrun" and "ONRUN".
        static bool Named(Identifier id, string n) => string.Equals(id.Name, n, StringComparison.OrdinalIgnoreCase);
        switch (search)
        {
            // The procedure name must match. Unless the search's scope filter is All, only
            // procedures with global scope qualify.
            case ObjectIndexNode.ObjectIndexSearch.ProcedureSearch p:
                return procedures
                    .Where(x => Named(x.identifier, p.Item1) && (p.Item2.IsAll || x.scope.IsGlobal))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.ProcedureIndex(x));
            // Each of these searches returns a lazy filter over the stored list, so results follow
            // the list's source order.
            case ObjectIndexNode.ObjectIndexSearch.FieldSearch f:
                return fields.Where(x => Named(x.identifier, f.Item))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.FieldIndex(x));
            case ObjectIndexNode.ObjectIndexSearch.VariableSearch v:
                return variables.Where(x => Named(x.identifier, v.Item))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.VariableIndex(x));
            case ObjectIndexNode.ObjectIndexSearch.TriggerSearch t:
                return triggers.Where(x => Named(x.identifier, t.Item))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.TriggerIndex(x));
            case ObjectIndexNode.ObjectIndexSearch.PropertySearch pr:
                return properties.Where(x => Named(x.identifier, pr.Item))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.PropertyIndex(x));
            case ObjectIndexNode.ObjectIndexSearch.EventSearch e:
                // An event matches when either id1 or id2 carries the searched name.
                return events.Where(x => Named(x.id1, e.Item) || Named(x.id2, e.Item))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.EventIndex(x));
            case ObjectIndexNode.ObjectIndexSearch.KeySearch k:
                // A key matches only a searched field list of the same length whose names agree
                // pair by pair, in order and ignoring case. For example, a search for (No., Date)
                // does not match a key on (Date, No.) or on (No.) alone.
                return keys.Where(x => x.fields.Length == k.Item.Length && x.fields.Zip(k.Item).All(f => Named(f.First, f.Second.Name)))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.KeyIndex(x));
            // Search kinds not handled above yield an empty sequence rather than an error.
            default:
                return Enumerable.Empty<ObjectIndexNode.ObjectIndexSearchResult<c>>();
        }
    }

    /// <summary>
    /// Shows the reference followed by the header name. For an object whose header has no name
    /// reference, the name part is empty.
    /// </summary>
    public override string ToString() => $"{reference} {name}";
}
