/*
 * Builds the index node of one AL object by folding its syntax tree. IndexSnapshot seeds an
 * ObjectSnapshotIndexNodeBuilder with the module id, name reference, path, id and name, then runs
 * the fold with the combiners from SnapshotCombiners.Create. These are the default context
 * sequence combiners, except for the slots of indexed declarations, which wrap their already
 * folded children (read back by typed helpers such as Properties and Triggers) into one node and
 * yield it as a one-element sequence. Add sorts the top-level results into the builder, and Build
 * freezes it into the immutable snapshot node. The control and action combiners also write name
 * maps into the same builder during the fold, before Add runs.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Folder;
using Vallavan.Syntax;
using Positions = System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>;

namespace Vallavan.Index;

/// <summary>
/// Indexes one AL object into an ObjectSnapshotIndexNode whose nodes carry the context the
/// options' syntax folder builds for each declaration.
/// </summary>
public static partial class ObjectSnapshotIndexing
{
    /// <summary>
    /// Folds the object with the default sequence combiners, replacing the slots of the
    /// declarations a snapshot lists; each replaced slot turns its folded children into one index
    /// node. The top-level results fill a builder, which then gives the snapshot node.
    /// </summary>
    public static ObjectSnapshotIndexNode<c> IndexSnapshot<c>(Guid moduleId, AlObject no, FilePath path, WorkspaceSnapshotContextIndexOptions<c> options)
    {
        // A new builder for each call, so no lists or maps leak between objects; the module id
        // goes into every node built from it.
        var builder = new ObjectSnapshotIndexNodeBuilder<c>(moduleId);
        builder.NameReference = no.NameReference;
        builder.Path = path;
        // Id and name come from the declaration itself, before the try, so a node whose fold fails
        // is still identified by them.
        var (id, name) = IdAndName(no);
        builder.Id = id;
        builder.Name = name;
        // The try covers both the fold and the sorting of its results, so an exception from either
        // becomes a parse error on the node instead of escaping to the caller.
        try
        {
            // The seed is an empty result sequence. Passing the builder to the combiners lets page
            // controls and actions register their names while the fold runs; options.Context is
            // the top context that the default combiners start from.
            var results = Folder.Folder.Fold(no, options.Context, options.Builder, RecursionControl.NoCal<c>(),
                Enumerable.Empty<ObjectIndexSearchResult<c>>(), SnapshotCombiners<c>.Create(options.Context, builder));
            // ToList forces the whole result sequence inside the try, so an exception raised while
            // a lazily produced sequence is enumerated is caught here rather than in Build.
            foreach (var result in results.ToList())
                Add(builder, result);
        }
        catch (Exception ex)
        {
            // Build turns the flag into Some(exception) on the node; results already added stay,
            // so the node may be partly filled.
            builder.ParseError = true;
            builder.ParseException = ex;
        }
        // Build runs on both paths, so every call returns a node, whether or not the fold failed.
        return Build(builder);
    }

    /// <summary>
    /// Gives the object's numeric id, if its kind has one, and its name. Kinds declared with an id
    /// carry it in Item1 and the name in Item2; the others carry only the name in Item1. For
    /// example, a table declared as 18 Customer gives (ValueSome 18, "Customer"), an interface
    /// named Printable gives (ValueNone, "Printable"), and any kind not listed gives (ValueNone,
    /// "").
    /// </summary>
    static (FSharpValueOption<int>, string) IdAndName(AlObject no)
    {
        // Of wraps the id as ValueSome; Named gives ValueNone, so the two helpers keep each switch
        // arm to one call.
        static (FSharpValueOption<int>, string) Of(int id, string name) => (FSharpValueOption<int>.NewValueSome(id), name);
        static (FSharpValueOption<int>, string) Named(string name) => (FSharpValueOption<int>.ValueNone, name);
        return no switch
        {
            AlObject.Table o => Of(o.Item1, o.Item2),
            AlObject.TableExtension o => Of(o.Item1, o.Item2),
            AlObject.Codeunit o => Of(o.Item1, o.Item2),
            AlObject.Page o => Of(o.Item1, o.Item2),
            AlObject.PageExtension o => Of(o.Item1, o.Item2),
            AlObject.Report o => Of(o.Item1, o.Item2),
            AlObject.ReportExtension o => Of(o.Item1, o.Item2),
            AlObject.Query o => Of(o.Item1, o.Item2),
            AlObject.XmlPort o => Of(o.Item1, o.Item2),
            AlObject.Enum o => Of(o.Item1, o.Item2),
            AlObject.EnumExtension o => Of(o.Item1, o.Item2),
            AlObject.PermissionSet o => Of(o.Item1, o.Item2),
            AlObject.PermissionSetExtension o => Of(o.Item1, o.Item2),
            AlObject.Interface o => Named(o.Item1),
            AlObject.PageCustomization o => Named(o.Item1),
            AlObject.Profile o => Named(o.Item1),
            AlObject.ProfileExtension o => Named(o.Item1),
            AlObject.Entitlement o => Named(o.Item1),
            AlObject.ControlAddIn o => Named(o.Item1),
            AlObject.DotNet o => Named(o.Item1),
            _ => Named(""),
        };
    }

    /// <summary>Puts one top-level result in its list of the builder.</summary>
    static void Add<c>(ObjectSnapshotIndexNodeBuilder<c> b, ObjectIndexSearchResult<c> result)
    {
        // Routes one top-level fold result to the builder collection for its case; results nested
        // inside other nodes never reach here, as their parents' combiners have already taken them
        // in.
        switch (result)
        {
            // Properties are keyed by name in a dictionary, so a later property with the same key
            // replaces the earlier one; Build reads them back from this map alone.
            case ObjectIndexSearchResult<c>.PropertyIndex r:
                b.propertyMap[r.Item.Identifier.Name] = r.Item;
                break;
            // Triggers, fields, field groups, procedures, events and enum values are appended in
            // fold order, duplicates kept.
            case ObjectIndexSearchResult<c>.TriggerIndex r: b.triggerList.Add(r.Item); break;
            case ObjectIndexSearchResult<c>.FieldIndex r: b.fieldList.Add(r.Item); break;
            // Field modifications go both to a list, which keeps every one in order, and to a map
            // keyed by name, where a later one of the same key replaces the earlier.
            case ObjectIndexSearchResult<c>.FieldModificationIndex r:
                b.fieldModificationList.Add(r.Item);
                b.fieldModificationMap[r.Item.Identifier.Name] = r.Item;
                break;
            case ObjectIndexSearchResult<c>.FieldGroupIndex r: b.fieldGroups.Add(r.Item); break;
            // Same double bookkeeping as field modifications: the list keeps all, the map keeps
            // the last per key.
            case ObjectIndexSearchResult<c>.FieldGroupModificationIndex r:
                b.fieldGroupModificationList.Add(r.Item);
                b.fieldGroupModificationMap[r.Item.Identifier.Name] = r.Item;
                break;
            // Keys keep fold order. An unset F# option is null, so the null test below is true
            // only until the first key has been stored.
            case ObjectIndexSearchResult<c>.KeyIndex r:
                b.keyList.Add(r.Item);
                // The first key of a table is its primary key.
                if (b.primaryKey == null)
                    b.primaryKey = FSharpOption<KeyIndexNode<c>>.Some(r.Item);
                break;
            // Variables go through the builder's setVariable instead of a list here; Build reads
            // them from variableList.
            case ObjectIndexSearchResult<c>.VariableIndex r: b.setVariable(r.Item); break;
            case ObjectIndexSearchResult<c>.ProcedureIndex r: b.procedureList.Add(r.Item); break;
            case ObjectIndexSearchResult<c>.EventIndex r: b.eventList.Add(r.Item); break;
            case ObjectIndexSearchResult<c>.EnumValueIndex r: b.enumValueList.Add(r.Item); break;
            // Only the Area case of a page control is taken at the top level; a top-level control
            // of any other case falls to the default branch, where XmlPortNode gives null, so it
            // is dropped.
            case ObjectIndexSearchResult<c>.PageControlIndex { Item: PageControlIndexNode<c>.Area a }: b.pageControlAreaList.Add(a.Item); break;
            case ObjectIndexSearchResult<c>.PageActionIndex { Item: PageActionIndexNode<c>.Area a }: b.pageActionAreaList.Add(a.Item); break;
            // Every view goes into the list; TryAdd keeps the first view of a name in the by-name
            // map, so a later view of the same name is in the list only.
            case ObjectIndexSearchResult<c>.PageViewIndex r:
                b.pageViews.Add(r.Item);
                b.pageViewsByName.TryAdd(r.Item.Identifier.Name, r.Item);
                break;
            // A report has at most one request page in the node; a second one would replace the
            // first.
            case ObjectIndexSearchResult<c>.RequestPageIndex r: b.requestPage = FSharpOption<RequestPageIndexNode<c>>.Some(r.Item); break;
            // Report data items are handed to the builder's own indexReportDataItem, which Build
            // reads through reportDataItemList and reportDataItemsByName.
            case ObjectIndexSearchResult<c>.ReportDataItemIndex r: b.indexReportDataItem(r.Item); break;
            case ObjectIndexSearchResult<c>.ReportLayoutIndex r: b.reportLayouts.Add(r.Item); break;
            case ObjectIndexSearchResult<c>.ReportLabelIndex r: b.reportLabels.Add(r.Item); break;
            case ObjectIndexSearchResult<c>.QueryDataItemIndex r: b.queryDataItemList.Add(r.Item); break;
            // Extension changes are appended in fold order; ApplyExtensionChanges later replays
            // control and action changes in exactly this order.
            case ObjectIndexSearchResult<c>.PageControlChangeIndex r: b.controlChanges.Add(r.Item); break;
            case ObjectIndexSearchResult<c>.PageActionChangeIndex r: b.actionChanges.Add(r.Item); break;
            case ObjectIndexSearchResult<c>.PageViewChangeIndex r: b.pageViewChanges.Add(r.Item); break;
            case ObjectIndexSearchResult<c>.ReportChangeIndex r: b.reportChanges.Add(r.Item); break;
            // As with the request page, only the last request page extension is kept.
            case ObjectIndexSearchResult<c>.ReportExtensionRequestPageIndex r:
                b.requestPageExtension = FSharpOption<ReportExtensionRequestPageIndexNode<c>>.Some(r.Item);
                break;
            default:
                // The five XmlPort element and attribute cases share one list through their common
                // interface; every other case left over here, such as type or table relation
                // results, is ignored.
                if (XmlPortNode(result) is { } xmlPortNode)
                    b.xmlPortNodeList.Add(xmlPortNode);
                break;
        }
    }

    /// <summary>
    /// Turns the builder into the immutable node: lists become immutable arrays or F# lists, name
    /// maps become frozen case-insensitive maps through ByName or F# dictionaries, and the parse
    /// exception becomes an option.
    /// </summary>
    static ObjectSnapshotIndexNode<c> Build<c>(ObjectSnapshotIndexNodeBuilder<c> b)
    {
        // The properties array comes from the map's values, so a property that was set twice
        // appears once, with its last value.
        var properties = b.propertyMap.Values.ToImmutableArray();
        return new ObjectSnapshotIndexNode<c>(
            b.moduleId, b.path, b.nameRef, b.name, b.id,
            b.parseError ? FSharpOption<Exception>.Some(b.parseException) : null,
            properties, ByName(b.propertyMap),
            b.triggerList.ToImmutableArray(),
            b.fieldList.ToImmutableArray(),
            b.fieldModificationList.ToImmutableArray(), ByName(b.fieldModificationMap),
            b.fieldGroups.ToImmutableArray(),
            b.fieldGroupModificationList.ToImmutableArray(), ByName(b.fieldGroupModificationMap),
            b.keyList.ToImmutableArray(), b.primaryKey,
            b.variableList.ToImmutableArray(),
            b.procedureList.ToImmutableArray(),
            b.eventList.ToImmutableArray(),
            b.enumValueList.ToImmutableArray(),
            b.dotNetAssemblyList.ToImmutableArray(),
            b.actionChanges.ToImmutableArray(),
            b.pageViewChanges.ToImmutableArray(),
            b.controlChanges.ToImmutableArray(),
            b.reportLayouts.ToImmutableArray(),
            b.reportLabels.ToImmutableArray(),
            b.reportChanges.ToImmutableArray(),
            b.queryDataItemList.ToImmutableArray(),
            b.xmlPortNodeList.ToImmutableArray(),
            b.requestPage,
            b.requestPageExtension,
            FCollectionConversionExtensions.ToFDictionary(b.pageControlsByName),
            FCollectionConversionExtensions.ToFList(b.pageControlAreaList),
            FCollectionConversionExtensions.ToFList(b.pageActionAreaList),
            FCollectionConversionExtensions.ToFDictionary(b.pageActionsByName),
            FCollectionConversionExtensions.ToFList(b.pageViews),
            FCollectionConversionExtensions.ToFDictionary(b.pageViewsByName),
            FCollectionConversionExtensions.ToFList(b.reportDataItemList),
            FCollectionConversionExtensions.ToFDictionary(b.reportDataItemsByName));
    }

    /// <summary>AL names ignore case; of two entries whose names differ only in case the first is kept.</summary>
    static FrozenDictionary<string, T> ByName<T>(Dictionary<string, T> map) =>
        map.DistinctBy(kv => kv.Key, StringComparer.OrdinalIgnoreCase).ToFrozenDictionary(kv => kv.Key, kv => kv.Value, StringComparer.OrdinalIgnoreCase);

    // ---- reading folded children

    static FSharpList<T> Of<c, T>(IEnumerable<ObjectIndexSearchResult<c>> results, Func<ObjectIndexSearchResult<c>, T> pick) where T : class =>
        ListModule.OfSeq(results.Select(pick).Where(x => x != null));

    /// <summary>
    /// These readers pull one result case out of a folded child sequence, in order, dropping every
    /// other case through Of's null filter. For children [property p, trigger t, property q],
    /// Properties gives [p; q] and Triggers gives [t].
    /// </summary>
    internal static FSharpList<PropertyIndexNode<c>> Properties<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.PropertyIndex)?.Item);

    /// <summary>
    /// Triggers of a control, field, data item or request page come from its folded property list,
    /// since a trigger is folded as a property.
    /// </summary>
    internal static FSharpList<TriggerIndexNode<c>> Triggers<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.TriggerIndex)?.Item);

    /// <summary>
    /// Parameters of a procedure or event header, in declaration order.
    /// </summary>
    internal static FSharpList<ParameterIndexNode<c>> Parameters<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.ParameterIndex)?.Item);

    /// <summary>
    /// Variables from a folded variable block, such as a procedure body or an object's code
    /// section.
    /// </summary>
    internal static FSharpList<VariableIndexNode<c>> Variables<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.VariableIndex)?.Item);

    /// <summary>
    /// The first return type result as Some; later ones are ignored, and with none it gives null,
    /// which F# reads as None.
    /// </summary>
    internal static FSharpOption<ReturnTypeIndexNode<c>> ReturnType<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.ReturnTypeIndex)?.Item) is { IsEmpty: false } l ? FSharpOption<ReturnTypeIndexNode<c>>.Some(l.Head) : null;

    /// <summary>
    /// Each annotation is wrapped with the same context, the one of the declaration carrying it.
    /// </summary>
    internal static FSharpList<AnnotationIndexNode<c>> Annotations<c>(c ctx, FSharpList<Annotation> annotations) =>
        ListModule.OfSeq(annotations.Select(a => new AnnotationIndexNode<c>(FSharpOption<c>.Some(ctx), a)));

    /// <summary>
    /// A type node without children; used when a type fold produced no type node of its own.
    /// </summary>
    internal static TypeDefinitionIndexNode<c> TypeNode<c>(c ctx, TypeDefinition td) =>
        new TypeDefinitionIndexNode<c>(FSharpOption<c>.Some(ctx), td, FSharpList<TypeDefinitionIndexNode<c>>.Empty);

    /// <summary>The type node of a declaration as its type fold built it, with the element, key and value types as children.</summary>
    internal static TypeDefinitionIndexNode<c> TypeNode<c>(c ctx, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> td) =>
        td.Result.OfType<ObjectIndexSearchResult<c>.TypeDefinitionIndex>().Select(r => r.Item).FirstOrDefault() ?? TypeNode(ctx, td.Source);

    /// <summary>
    /// Builds the result for a type whose parts were folded separately: each child fold contributes
    /// its node, or a plain node when it has none. A combiner given a key and a value type yields a
    /// node with those two children in that order; one with no parts yields a node with no
    /// children.
    /// </summary>
    static IEnumerable<ObjectIndexSearchResult<c>> TypeResult<c>(c ctx, TypeDefinition td, params Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>>[] children) =>
        One(ObjectIndexSearchResult<c>.NewTypeDefinitionIndex(new TypeDefinitionIndexNode<c>(FSharpOption<c>.Some(ctx), td, ListModule.OfSeq(children.Select(x => TypeNode(ctx, x))))));

    /// <summary>
    /// Each property node gets its own empty condition and table relation lists, because PropWith
    /// appends to them after the node is built.
    /// </summary>
    internal static PropertyIndexNode<c> PropertyNode<c>(c ctx, Property node, Identifier id) =>
        new PropertyIndexNode<c>(id, FSharpOption<c>.Some(ctx))
        {
            node = node,
            conditions = new List<ConditionIndexNode<c>>(),
            tableRelations = new List<TableRelationIndexNode<c>>(),
        };

    /// <summary>
    /// True unless some property is the boolean Enabled, matched in any case, with value false.
    /// Enabled = false gives false; Enabled = true, or no Enabled property at all, gives true.
    /// </summary>
    static bool IsEnabled<c>(FSharpList<PropertyIndexNode<c>> properties) =>
        !properties.Any(p => p.node is Property.BooleanProperty { Item: var (k, v, _) } && !v && string.Equals(k.Name, "Enabled", StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Every replaced combiner yields its one node through this, wrapped in an array as the
    /// sequence result the fold expects.
    /// </summary>
    static IEnumerable<ObjectIndexSearchResult<c>> One<c>(ObjectIndexSearchResult<c> r) => new[] { r };

    /// <summary>
    /// Child controls of a group or area, in order; areas and groups are themselves controls here.
    /// </summary>
    internal static FSharpList<PageControlIndexNode<c>> PageControls<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.PageControlIndex)?.Item);

    /// <summary>
    /// Child actions of a group or area, in order.
    /// </summary>
    internal static FSharpList<PageActionIndexNode<c>> PageActions<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.PageActionIndex)?.Item);

    /// <summary>
    /// Maps each of the five XmlPort cases to the interface they share and gives null for any other
    /// case, which both Add and XmlPortNodes depend on to skip non-XmlPort results.
    /// </summary>
    internal static IAbstractXmlPortIndexNode<c> XmlPortNode<c>(ObjectIndexSearchResult<c> r) => r switch
    {
        ObjectIndexSearchResult<c>.XmlPortTableElementIndex x => x.Item,
        ObjectIndexSearchResult<c>.XmlPortTextElementIndex x => x.Item,
        ObjectIndexSearchResult<c>.XmlPortFieldElementIndex x => x.Item,
        ObjectIndexSearchResult<c>.XmlPortTextAttributeIndex x => x.Item,
        ObjectIndexSearchResult<c>.XmlPortFieldAttributeIndex x => x.Item,
        _ => null,
    };

    /// <summary>
    /// The XmlPort children of an element, with other results in the folded sequence dropped.
    /// </summary>
    internal static FSharpList<IAbstractXmlPortIndexNode<c>> XmlPortNodes<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) => Of(rs, XmlPortNode);

    /// <summary>
    /// A query data item's children can be nested data items, columns or filters, collected in
    /// order as the shared query element interface.
    /// </summary>
    internal static FSharpList<IAbstractQueryElementIndexNode<c>> QueryElements<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of<c, IAbstractQueryElementIndexNode<c>>(rs, r => r switch
        {
            ObjectIndexSearchResult<c>.QueryDataItemIndex x => x.Item,
            ObjectIndexSearchResult<c>.QueryColumnIndex x => x.Item,
            ObjectIndexSearchResult<c>.QueryFilterIndex x => x.Item,
            _ => null,
        });

    /// <summary>
    /// Conditions from a folded condition list, used for table relation conditions and filters and
    /// by PropWith.
    /// </summary>
    internal static FSharpList<ConditionIndexNode<c>> Conditions<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.ConditionIndex)?.Item);

    /// <summary>
    /// Control changes of a page extension layout or a view's layout, in order.
    /// </summary>
    internal static FSharpList<PageControlChangeIndexNode<c>> ControlChanges<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.PageControlChangeIndex)?.Item);

    /// <summary>
    /// Action changes of a page extension actions section, in order.
    /// </summary>
    internal static FSharpList<PageActionChangeIndexNode<c>> ActionChanges<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.PageActionChangeIndex)?.Item);

    /// <summary>
    /// Procedures from a folded code section, as used by the request page nodes.
    /// </summary>
    internal static FSharpList<ProcedureIndexNode<c>> Procedures<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.ProcedureIndex)?.Item);

    /// <summary>
    /// Columns of a report data item or of a report extension's add-columns change.
    /// </summary>
    internal static FSharpList<ReportColumnIndexNode<c>> ReportColumns<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.ReportColumnIndex)?.Item);

    /// <summary>
    /// Nested data items of a report data item or of a report extension's add-data-items change.
    /// </summary>
    internal static FSharpList<ReportDataItemIndexNode<c>> ReportDataItems<c>(IEnumerable<ObjectIndexSearchResult<c>> rs) =>
        Of(rs, r => (r as ObjectIndexSearchResult<c>.ReportDataItemIndex)?.Item);

    /// <summary>The combiners of a snapshot fold over context type c.</summary>
    internal static class SnapshotCombiners<c>
    {
        /// <summary>
        /// Starts from the default combiners for the top context and replaces only the slots of
        /// indexed declarations. The Combiners constructors take their slots by position, so each
        /// replacement must sit where its default was and match its curried shape, which
        /// FuncConvert builds; reg is the builder that the control and action combiners write into
        /// during the fold.
        /// </summary>
        internal static Combiners<c, IEnumerable<ObjectIndexSearchResult<c>>> Create(c top, ObjectSnapshotIndexNodeBuilder<c> reg)
        {
            // The default combiners supply every slot not replaced below, including all statement,
            // expression, .NET and object combiners.
            var d = SuperCombiner.ContextSeqCombiners<c, ObjectIndexSearchResult<c>>(top);
            // Short names for the default groups, so unreplaced slots can be passed through as
            // they are.
            var code = d.CodeCombiners;
            var prop = d.PropertyCombiners;
            var table = d.TableCombiners;
            var en = d.EnumCombiners;
            var page = d.PageCombiners;
            var report = d.ReportCombiners;
            var query = d.QueryCombiners;
            var xml = d.XmlPortCombiners;
            // Every control and action of the object is also listed by name.
            IEnumerable<ObjectIndexSearchResult<c>> Control(PageControlIndexNode<c> node, Identifier id)
            {
                // TryAdd keeps the first control of a name; a later control of the same name still
                // yields its result but is not in the by-name map. Areas do not go through here,
                // so area names are never in it.
                reg.pageControlsByName.TryAdd(id.Name, node);
                return One(ObjectIndexSearchResult<c>.NewPageControlIndex(node));
            }
            IEnumerable<ObjectIndexSearchResult<c>> Action(PageActionIndexNode<c> node, Identifier id)
            {
                // Same rule for actions: the first of a name is registered. Separators and action
                // areas bypass this method and are not registered by name.
                reg.pageActionsByName.TryAdd(id.Name, node);
                return One(ObjectIndexSearchResult<c>.NewPageActionIndex(node));
            }
            // Every index node takes its context as an option, always set to the context the fold
            // passes in.
            static FSharpOption<c> S(c ctx) => FSharpOption<c>.Some(ctx);
            // The outer constructor takes the statement and expression combiners unchanged, then
            // the groups below in this order.
            return new Combiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                d.StmtCombiners,
                d.ExpCombiners,
                new CodeCombiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                    code.fVariableDeclarationEmpty,
                    code.fVariableDeclarationSequence,
                    FuncConvert.FromFunc((c ctx, Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<c>>> annos, Identifier id, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> td, VariableScope scope) =>
                        FuncConvert.FromFunc((Positions _) => One(ObjectIndexSearchResult<c>.NewVariableIndex(
                            new VariableIndexNode<c>(id, FSharpOption<c>.Some(ctx)) { variableScope = scope, VariableType = TypeNode(ctx, td), annos = Annotations(ctx, annos.Source) })))),
                    code.fVariableDeclarations,
                    code.fVariableDeclarationsList,
                    code.fParameterDeclarationEmpty,
                    code.fParameterDeclarationSequence,
                    FuncConvert.FromFunc((c ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> td, Positions _) =>
                        One(ObjectIndexSearchResult<c>.NewParameterIndex(new ParameterIndexNode<c>(FSharpOption<c>.Some(ctx), id, TypeNode(ctx, td), pe)))),
                    code.fProcedureBody,
                    FuncConvert.FromFunc((c ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> td) =>
                        One(ObjectIndexSearchResult<c>.NewReturnTypeIndex(new ReturnTypeIndexNode<c>(FSharpOption<c>.Some(ctx), idOpt, TypeNode(ctx, td))))),
                    code.fProcedureHeader,
                    code.fProcedureDeclarationEmpty,
                    code.fProcedureDeclarationSequence,
                    FuncConvert.FromFunc((c ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, Positions>, IEnumerable<ObjectIndexSearchResult<c>>> ph, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, Positions>, IEnumerable<ObjectIndexSearchResult<c>>>> pb, Positions p) =>
                    {
                        // The header tuple holds annotations, scope, identifier, parameters,
                        // return type and positions, as its type shows; Item1 to Item3 are read
                        // directly.
                        var h = ph.Source;
                        // A procedure without a body has a null body option, which means no local
                        // variables.
                        var locals = pb == null ? FSharpList<VariableIndexNode<c>>.Empty : Variables(pb.Value.Result);
                        // Parameters and return type are read from the header's folded results,
                        // not from its syntax.
                        return One(ObjectIndexSearchResult<c>.NewProcedureIndex(new ProcedureIndexNode<c>(FSharpOption<c>.Some(ctx), h.Item3, h.Item2,
                            Annotations(ctx, h.Item1), Parameters(ph.Result), locals, ReturnType(ph.Result), FSharpOption<ProcedureDeclaration>.Some(node), h, p)));
                    }),
                    code.fEventHeader,
                    code.fEventDeclarationEmpty,
                    code.fEventDeclarationSequence,
                    FuncConvert.FromFunc((c ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, Positions>, IEnumerable<ObjectIndexSearchResult<c>>> eh) =>
                        One(ObjectIndexSearchResult<c>.NewEventIndex(new EventIndexNode<c>(Parameters(eh.Result), eh.Source, Annotations(ctx, eh.Source.Item1), eh.Source.Item2, FSharpOption<c>.Some(ctx))))),
                    code.fCode,
                    FuncConvert.FromFunc((c ctx, TypeDefinition td, Folded<QualifiedName, IEnumerable<ObjectIndexSearchResult<c>>> _, Positions _) => TypeResult(ctx, td)),
                    FuncConvert.FromFunc((c ctx, TypeDefinition td, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<ObjectIndexSearchResult<c>>> _, Positions _) => TypeResult(ctx, td)),
                    code.fOptionValue,
                    code.fOptionValues,
                    FuncConvert.FromFunc((c ctx, TypeDefinition td, FSharpList<int> _, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> element, Positions _) => TypeResult(ctx, td, element)),
                    FuncConvert.FromFunc((c ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> key, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> value, Positions _) => TypeResult(ctx, td, key, value)),
                    FuncConvert.FromFunc((c ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> element, Positions _) => TypeResult(ctx, td, element)),
                    FuncConvert.FromFunc((c ctx, TypeDefinition td) => TypeResult<c>(ctx, td)),
                    code.fAnnotation,
                    code.fAnnotations),
                new PropertyCombiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                    prop.fPermissionEmpty,
                    prop.fPermissionSequence,
                    prop.fPermission,
                    prop.fPropertyEmpty,
                    prop.fPropertySequence,
                    FuncConvert.FromFunc((c ctx, Property pr, Identifier id, Positions _) => Prop(ctx, pr, id)),
                    P5<string>(),
                    P5<string>(),
                    P5<FSharpList<string>>(),
                    P6<string, FSharpOption<LabelAttributes>>(),
                    P5<Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<ObjectIndexSearchResult<c>>>>(),
                    P5<FSharpList<IdentifierEqualsString>>(),
                    P5<FSharpList<QualifiedNameEqualsQualifiedName>>(),
                    P5<int>(),
                    P5<bool>(),
                    P5<ObjectReference>(),
                    P5<FSharpList<ObjectReference>>(),
                    P5<Folded<Permission, IEnumerable<ObjectIndexSearchResult<c>>>>(),
                    P6<Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>>, Position>(),
                    P6<Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>>, Position>(),
                    FuncConvert.FromFunc((c ctx, Property pr, Identifier id, Folded<FSharpList<TableRelation>, IEnumerable<ObjectIndexSearchResult<c>>> relations, Positions _) =>
                        PropWith(ctx, pr, id, relations.Result)),
                    P5<Folded<ViewExpression, IEnumerable<ObjectIndexSearchResult<c>>>>(),
                    P5<Folded<FSharpList<OrderByExpression>, IEnumerable<ObjectIndexSearchResult<c>>>>(),
                    FuncConvert.FromFunc((c ctx, Property pr, Identifier id, Folded<FSharpList<Condition>, IEnumerable<ObjectIndexSearchResult<c>>> conditions, Positions _) =>
                        PropWith(ctx, pr, id, conditions.Result)),
                    FuncConvert.FromFunc((c ctx, Property pr, Identifier id, Folded<CalcFormula, IEnumerable<ObjectIndexSearchResult<c>>> formula, Positions _) =>
                        PropWith(ctx, pr, id, formula.Result)),
                    P5<Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>>>(),
                    P5<Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>>>(),
                    FuncConvert.FromFunc((c ctx, Property pr, Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<c>>> annos, Identifier _, Folded<ParameterDeclaration, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        FuncConvert.FromFunc((Folded<FSharpOption<ReturnType>, IEnumerable<ObjectIndexSearchResult<c>>> rt, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, Positions>, IEnumerable<ObjectIndexSearchResult<c>>> body) =>
                            FuncConvert.FromFunc((Positions _) => Trigger(ctx, pr, annos, ps, rt, body)))),
                    prop.fProperties,
                    prop.fTableRelationList,
                    FuncConvert.FromFunc((c ctx, Folded<FSharpList<Condition>, IEnumerable<ObjectIndexSearchResult<c>>> conditions, Folded<QualifiedName, IEnumerable<ObjectIndexSearchResult<c>>> target, Folded<FSharpList<Condition>, IEnumerable<ObjectIndexSearchResult<c>>> filters) =>
                        One(ObjectIndexSearchResult<c>.NewTableRelationIndex(new TableRelationIndexNode<c>(Identifier.empty, S(ctx))
                        {
                            relatedTableField = target.Source, conditions = Conditions(conditions.Result), filters = Conditions(filters.Result),
                        }))),
                    prop.fConditionList,
                    FuncConvert.FromFunc((c ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> field, Folded<ConditionExpression, IEnumerable<ObjectIndexSearchResult<c>>> value) =>
                        One(ObjectIndexSearchResult<c>.NewConditionIndex(new ConditionIndexNode<c>(value.Source, field.Source, null, S(ctx))))),
                    prop.fConditionExpressionConst,
                    prop.fConditionExpressionFilter,
                    prop.fAtomicFilterExpression,
                    prop.fUnaryFilterExpression,
                    prop.fRangeFromFilterExpression,
                    prop.fSimpleBinaryFilterExpression,
                    prop.fCompositeBinaryFilterExpression,
                    prop.fConditionExpressionField,
                    prop.fConditionExpressionDataItemField,
                    prop.fCalcFormula,
                    prop.fOrderByExpressionList,
                    prop.fOrderByExpression,
                    prop.fViewExpression),
                new PageCombiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                    page.fPageControlEmpty,
                    page.fPageControlSequence,
                    page.fPageControl,
                    page.fPageControls,
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Control(PageControlIndexNode<c>.NewLabel(new LabelControlIndexNode<c>(S(ctx), id, Properties(ps.Result), Triggers(ps.Result))), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> e, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, Position ep) =>
                        Control(PageControlIndexNode<c>.NewField(new FieldControlIndexNode<c>(S(ctx), id, e.Source, Properties(ps.Result), Triggers(ps.Result), ep)), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, Identifier kind, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Control(PageControlIndexNode<c>.NewChartPart(new ChartPartControlIndexNode<c>(S(ctx), id, kind, Properties(ps.Result), Triggers(ps.Result))), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, Identifier kind, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Control(PageControlIndexNode<c>.NewSystemPart(new SystemPartControlIndexNode<c>(S(ctx), id, kind, Properties(ps.Result), Triggers(ps.Result))), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, ObjectReference part, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Control(PageControlIndexNode<c>.NewPagePart(new PagePartControlIndexNode<c>(S(ctx), id, Properties(ps.Result), part)), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, ObjectReference control, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Control(PageControlIndexNode<c>.NewUserControl(new PageUserControlIndexNode<c>(S(ctx), id, control, Properties(ps.Result), Triggers(ps.Result))), id)),
                    FuncConvert.FromFunc((c ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, Folded<PageControl, IEnumerable<ObjectIndexSearchResult<c>>> controls) =>
                        FuncConvert.FromFunc((Folded<PageAction, IEnumerable<ObjectIndexSearchResult<c>>> actions) =>
                            Control(PageControlIndexNode<c>.NewGroup(new PageGroupControlIndexNode<c>(S(ctx), kind, id, Properties(ps.Result), Triggers(ps.Result),
                                PageControls(controls.Result), PageActions(actions.Result))), id))),
                    page.fPageControlAreaEmpty,
                    page.fPageControlAreaSequence,
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<PageControl, IEnumerable<ObjectIndexSearchResult<c>>> controls, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, Positions _) =>
                        One(ObjectIndexSearchResult<c>.NewPageControlIndex(PageControlIndexNode<c>.NewArea(new PageControlAreaIndexNode<c>(S(ctx), id, Properties(ps.Result), PageControls(controls.Result)))))),
                    page.fPageActionEmpty,
                    page.fPageActionSequence,
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Action(PageActionIndexNode<c>.NewAction(new PageRealActionIndexNode<c>(S(ctx), id, Properties(ps.Result), Triggers(ps.Result), FSharpList<PageActionIndexNode<c>>.Empty, null)), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id) =>
                        One(ObjectIndexSearchResult<c>.NewPageActionIndex(PageActionIndexNode<c>.NewSeparator(new PageActionSeparatorIndexNode<c>(S(ctx), id))))),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, Folded<PageAction, IEnumerable<ObjectIndexSearchResult<c>>> actions) =>
                        Action(PageActionIndexNode<c>.NewGroup(new PageActionGroupIndexNode<c>(S(ctx), id, Properties(ps.Result), PageActions(actions.Result))), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> target, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Action(PageActionIndexNode<c>.NewActionRef(new ActionRefIndexNode<c>(S(ctx), id, target.Source, Properties(ps.Result))), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Action(PageActionIndexNode<c>.NewCustomAction(new CustomActionIndexNode<c>(S(ctx), id, Properties(ps.Result))), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Action(PageActionIndexNode<c>.NewSystemAction(new SystemActionIndexNode<c>(S(ctx), id, Properties(ps.Result), Triggers(ps.Result))), id)),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        Action(PageActionIndexNode<c>.NewFileUploadAction(new FileUploadActionIndexNode<c>(S(ctx), id, Properties(ps.Result), Triggers(ps.Result))), id)),
                    page.fPageAction,
                    page.fPageActionAreaEmpty,
                    page.fPageActionAreaSequence,
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<PageAction, IEnumerable<ObjectIndexSearchResult<c>>> actions, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, Positions _) =>
                        One(ObjectIndexSearchResult<c>.NewPageActionIndex(PageActionIndexNode<c>.NewArea(new PageActionAreaIndexNode<c>(S(ctx), id, Properties(ps.Result), PageActions(actions.Result)))))),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<c>>>> layout, Positions _) =>
                        One(ObjectIndexSearchResult<c>.NewPageViewIndex(new PageViewIndexNode<c>(S(ctx), id, Properties(ps.Result),
                            layout == null ? FSharpList<PageControlChangeIndexNode<c>>.Empty : ControlChanges(layout.Value.Result))))),
                    page.fPageViewList,
                    page.fAnalysisView,
                    page.fAnalysisViewList,
                    page.fPageActions,
                    page.fPageLayout,
                    page.fPageViews,
                    page.fAnalysisViews,
                    FuncConvert.FromFunc((c ctx, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<c>>>> layout, FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<c>>>> actions, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<ObjectIndexSearchResult<c>>> code) =>
                        FuncConvert.FromFunc((Identifier keyword, Positions _) =>
                        {
                            // A request page without a layout or actions section gets an empty
                            // sequence, so its area lists come out empty instead of failing.
                            var areas = layout == null ? Enumerable.Empty<ObjectIndexSearchResult<c>>() : layout.Value.Result;
                            var actionAreas = actions == null ? Enumerable.Empty<ObjectIndexSearchResult<c>>() : actions.Value.Result;
                            // Only the Area cases of the layout and actions results become the
                            // request page's areas; variables and procedures come from its code
                            // section.
                            return One(ObjectIndexSearchResult<c>.NewRequestPageIndex(new RequestPageIndexNode<c>(S(ctx), Properties(ps.Result), Triggers(ps.Result),
                                Of(areas, r => ((r as ObjectIndexSearchResult<c>.PageControlIndex)?.Item as PageControlIndexNode<c>.Area)?.Item),
                                Of(actionAreas, r => ((r as ObjectIndexSearchResult<c>.PageActionIndex)?.Item as PageActionIndexNode<c>.Area)?.Item),
                                Variables(code.Result), Procedures(code.Result), keyword)));
                        })),
                    FuncConvert.FromFunc((c ctx, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<c>>>> layout, FSharpOption<Folded<PageExtensionActions, IEnumerable<ObjectIndexSearchResult<c>>>> actions, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<ObjectIndexSearchResult<c>>> code) =>
                        FuncConvert.FromFunc((Identifier keyword, Positions _) => One(ObjectIndexSearchResult<c>.NewReportExtensionRequestPageIndex(
                            new ReportExtensionRequestPageIndexNode<c>(keyword, S(ctx))
                            {
                                keywordId = keyword, triggers = Triggers(ps.Result),
                                variables = Variables(code.Result), procedures = Procedures(code.Result),
                                controlChanges = layout == null ? FSharpList<PageControlChangeIndexNode<c>>.Empty : ControlChanges(layout.Value.Result),
                                actionChanges = actions == null ? FSharpList<PageActionChangeIndexNode<c>>.Empty : ActionChanges(actions.Value.Result),
                            })))),
                    page.fControlChange,
                    FuncConvert.FromFunc((c ctx, Positioning pos, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> anchor, Folded<PageControl, IEnumerable<ObjectIndexSearchResult<c>>> controls) =>
                        One(ObjectIndexSearchResult<c>.NewPageControlChangeIndex(PageControlChangeIndexNode<c>.NewAdd(
                            new AddControlChangeIndexNode<c>(pos, PageControls(controls.Result), FSharpOption<Identifier>.Some(anchor.Source), S(ctx)))))),
                    FuncConvert.FromFunc((c ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> target, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        One(ObjectIndexSearchResult<c>.NewPageControlChangeIndex(PageControlChangeIndexNode<c>.NewModify(
                            new ModifyControlChangeIndexNode<c>(target.Source, S(ctx)) { properties = Properties(ps.Result), triggers = Triggers(ps.Result) })))),
                    FuncConvert.FromFunc((c ctx, Positioning pos, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> anchor, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> moved) =>
                        One(ObjectIndexSearchResult<c>.NewPageControlChangeIndex(PageControlChangeIndexNode<c>.NewMove(
                            new MoveControlChangeIndexNode<c>(anchor.Source, S(ctx)) { positioning = pos, identifiers = moved.Source })))),
                    page.fControlChangeEmpty,
                    page.fControlChangeSequence,
                    page.fPageExtensionLayout,
                    page.fActionChange,
                    FuncConvert.FromFunc((c ctx, Positioning pos, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> anchor, Folded<PageAction, IEnumerable<ObjectIndexSearchResult<c>>> actions) =>
                        One(ObjectIndexSearchResult<c>.NewPageActionChangeIndex(PageActionChangeIndexNode<c>.NewAdd(
                            new AddActionChangeIndexNode<c>(pos, PageActions(actions.Result), FSharpOption<Identifier>.Some(anchor.Source), S(ctx)))))),
                    FuncConvert.FromFunc((c ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> target, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        One(ObjectIndexSearchResult<c>.NewPageActionChangeIndex(PageActionChangeIndexNode<c>.NewModify(
                            new ModifyActionChangeIndexNode<c>(target.Source, S(ctx)) { properties = Properties(ps.Result), triggers = Triggers(ps.Result) })))),
                    FuncConvert.FromFunc((c ctx, Positioning pos, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> anchor, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> moved) =>
                        One(ObjectIndexSearchResult<c>.NewPageActionChangeIndex(PageActionChangeIndexNode<c>.NewMove(
                            new MoveActionChangeIndexNode<c>(anchor.Source, S(ctx)) { positioning = pos, identifiers = moved.Source })))),
                    page.fActionChangeEmpty,
                    page.fActionChangeSequence,
                    page.fPageExtensionActions,
                    page.fViewChange,
                    FuncConvert.FromFunc((c ctx, Positioning pos, Folded<FSharpOption<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> anchor, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, Positions>>, IEnumerable<ObjectIndexSearchResult<c>>> views, Identifier keyword) =>
                        One(ObjectIndexSearchResult<c>.NewPageViewChangeIndex(PageViewChangeIndexNode<c>.NewAdd(
                            new AddViewChangeIndexNode<c>(pos, keyword, anchor.Source, Of(views.Result, r => (r as ObjectIndexSearchResult<c>.PageViewIndex)?.Item), S(ctx)))))),
                    FuncConvert.FromFunc((c ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> target, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        One(ObjectIndexSearchResult<c>.NewPageViewChangeIndex(PageViewChangeIndexNode<c>.NewModify(
                            new ModifyViewChangeIndexNode<c>(target.Source, S(ctx)) { properties = Properties(ps.Result) })))),
                    FuncConvert.FromFunc((c ctx, Positioning pos, Folded<FSharpOption<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> anchor, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> moved, Identifier keyword) =>
                        One(ObjectIndexSearchResult<c>.NewPageViewChangeIndex(PageViewChangeIndexNode<c>.NewMove(
                            new MoveViewChangeIndexNode<c> { positioning = pos, keywordId = keyword, identifierOpt = anchor.Source, identifiers = moved.Source, context = S(ctx) })))),
                    page.fViewChangeEmpty,
                    page.fViewChangeSequence,
                    page.fPageExtensionViews,
                    page.fAnalysisViewAddChange,
                    page.fAnalysisViewModifyChange,
                    page.fAnalysisViewMoveChange,
                    page.fAnalysisViewChangeList,
                    page.fPageExtensionAnalysisViews),
                new ReportCombiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                    report.fDataSet,
                    report.fReportDataItemsEmpty,
                    report.fReportDataItemsSequence,
                    FuncConvert.FromFunc((c ctx, Identifier id, ObjectReference table, Folded<ReportDataItemElement, IEnumerable<ObjectIndexSearchResult<c>>> elements, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        FuncConvert.FromFunc((Positions p) => One(ObjectIndexSearchResult<c>.NewReportDataItemIndex(new ReportDataItemIndexNode<c>(S(ctx), Properties(ps.Result), Triggers(ps.Result),
                            id, table, ReportColumns(elements.Result), ReportDataItems(elements.Result), p))))),
                    report.fReportColumnsEmpty,
                    report.fReportColumnsSequence,
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> e, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, Position ep) =>
                        FuncConvert.FromFunc((Positions _) => One(ObjectIndexSearchResult<c>.NewReportColumnIndex(new ReportColumnIndexNode<c>(id, S(ctx))
                        {
                            sourceExpression = e.Source, sourceExpressionPosition = ep, properties = Properties(ps.Result), triggers = Triggers(ps.Result),
                        })))),
                    report.fReportDataItemElementEmpty,
                    report.fReportDataItemElementSequence,
                    report.fReportDataItemElement,
                    report.fRendering,
                    report.fReportLayoutEmpty,
                    report.fReportLayoutSequence,
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        One(ObjectIndexSearchResult<c>.NewReportLayoutIndex(new ReportLayoutIndexNode<c>(S(ctx), id, Properties(ps.Result))))),
                    report.fLabels,
                    report.fReportLabelEmpty,
                    report.fReportLabelSequence,
                    FuncConvert.FromFunc((c ctx, Identifier id, string text, FSharpOption<LabelAttributes> attrs, Positions _) =>
                        One(ObjectIndexSearchResult<c>.NewReportLabelIndex(new ReportLabelIndexNode<c>(id, S(ctx))
                        {
                            text = FSharpOption<string>.Some(text), attrs = attrs, translations = FSharpList<IdentifierEqualsString>.Empty,
                        }))),
                    FuncConvert.FromFunc((c ctx, Identifier id, FSharpList<IdentifierEqualsString> texts, Positions _) =>
                        One(ObjectIndexSearchResult<c>.NewReportLabelIndex(new ReportLabelIndexNode<c>(id, S(ctx)) { text = null, attrs = null, translations = texts }))),
                    FuncConvert.FromFunc((c ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> target, Folded<ReportColumns, IEnumerable<ObjectIndexSearchResult<c>>> columns) =>
                        One(ObjectIndexSearchResult<c>.NewReportChangeIndex(new ReportChangeIndexNode<c>.AddColumns(
                            new AddReportColumnsChangeIndexNode<c>(ReportColumns(columns.Result), FSharpOption<Identifier>.Some(target.Source), S(ctx)))))),
                    FuncConvert.FromFunc((c ctx, Positioning pos, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> target, Folded<ReportDataItems, IEnumerable<ObjectIndexSearchResult<c>>> items) =>
                        One(ObjectIndexSearchResult<c>.NewReportChangeIndex(new ReportChangeIndexNode<c>.AddDataItems(
                            new AddReportDataItemsChangeIndexNode<c>(pos, ReportDataItems(items.Result), FSharpOption<Identifier>.Some(target.Source), S(ctx)))))),
                    FuncConvert.FromFunc((c ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> target, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        One(ObjectIndexSearchResult<c>.NewReportChangeIndex(new ReportChangeIndexNode<c>.ModifyDataSet(
                            new ModifyReportDataSetChangeIndexNode<c>(target.Source, S(ctx)) { properties = Properties(ps.Result), triggers = Triggers(ps.Result) })))),
                    report.fDataSetChangeEmpty,
                    report.fDataSetChangeSequence,
                    report.fDataSetChange),
                new TableCombiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                    table.fKeyEmpty,
                    table.fKeySequence,
                    FuncConvert.FromFunc((c ctx, bool primary, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> fields, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> props) =>
                        FuncConvert.FromFunc((Positions p) =>
                        {
                            // The properties are read once and used both to work out enabled and
                            // to store them on the key node.
                            var properties = Properties(props.Result);
                            // The key syntax node is rebuilt from the folded sources and this
                            // declaration's positions, so the index node carries a Key with the
                            // same parts.
                            var key = Key.NewKey((primary, id, fields.Source, props.Source, p));
                            return One(ObjectIndexSearchResult<c>.NewKeyIndex(new KeyIndexNode<c>(id, FSharpOption<c>.Some(ctx))
                            {
                                node = FSharpOption<Key>.Some(key), fields = fields.Source, enabled = IsEnabled(properties), properties = properties,
                            }));
                        })),
                    table.fKeys,
                    table.fFieldSequence,
                    FuncConvert.FromFunc((c ctx, Tuple<int, Identifier, TypeDefinition> h, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<c>>> td, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> props, Positions p) =>
                    {
                        // Properties are read once, for the enabled flag and for the node.
                        var properties = Properties(props.Result);
                        var enabled = IsEnabled(properties);
                        // The rebuilt Field tuple carries the computed enabled flag, so a field
                        // with Enabled = false is marked disabled in its syntax node and in its
                        // index node alike.
                        var field = Field.NewField((Tuple.Create(h.Item1, enabled, h.Item2, h.Item3), props.Source, p));
                        return One(ObjectIndexSearchResult<c>.NewFieldIndex(new FieldIndexNode<c>(h.Item2, FSharpOption<c>.Some(ctx))
                        {
                            typeDefinition = TypeNode(ctx, td), node = FSharpOption<Field>.Some(field), index = h.Item1, enabled = enabled,
                            properties = properties, triggers = Triggers(props.Result),
                        }));
                    }),
                    table.fSystemField,
                    table.fSystemFields,
                    FuncConvert.FromFunc((c ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> props, Positions p) =>
                        One(ObjectIndexSearchResult<c>.NewFieldModificationIndex(new FieldModificationIndexNode<c>(id.Source, FSharpOption<c>.Some(ctx))
                        {
                            node = FSharpOption<Field>.Some(Field.NewFieldModification((id.Source, props.Source, p))),
                            properties = Properties(props.Result), triggers = Triggers(props.Result),
                        }))),
                    table.fFields,
                    table.fFieldGroupEmpty,
                    table.fFieldGroupSequence,
                    FuncConvert.FromFunc((c ctx, FSharpOption<int> _, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> fields, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> props) =>
                        FuncConvert.FromFunc((Positions _) => One(ObjectIndexSearchResult<c>.NewFieldGroupIndex(
                            new FieldGroupIndexNode<c>(fields.Source, id, FSharpOption<c>.Some(ctx)) { properties = Properties(props.Result) })))),
                    FuncConvert.FromFunc((c ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> id, FieldGroupModification _, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> fields, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> props) =>
                        FuncConvert.FromFunc((Positions _) => One(ObjectIndexSearchResult<c>.NewFieldGroupModificationIndex(
                            new FieldGroupModificationIndexNode<c>(id.Source, FSharpOption<c>.Some(ctx))
                            {
                                identifier = id.Source, fieldsToAddIds = fields.Source, properties = Properties(props.Result),
                            })))),
                    table.fFieldGroups),
                new QueryCombiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                    query.fElements,
                    query.fElementEmpty,
                    query.fElementSequence,
                    query.fElement,
                    FuncConvert.FromFunc((c ctx, Identifier id, ObjectReference table, Folded<QueryElement, IEnumerable<ObjectIndexSearchResult<c>>> elements, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        FuncConvert.FromFunc((Positions _) => One(ObjectIndexSearchResult<c>.NewQueryDataItemIndex(new QueryDataItemIndexNode<c>(id, S(ctx))
                        {
                            id = id, oref = table, subitems = QueryElements(elements.Result), properties = Properties(ps.Result), triggers = Triggers(ps.Result),
                        })))),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<FSharpOption<Identifier>, IEnumerable<ObjectIndexSearchResult<c>>> field, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        FuncConvert.FromFunc((Positions _) =>
                        {
                            // The column's field, triggers and properties are all taken from this
                            // declaration's own folded parts.
                            var column = new QueryColumnIndexNode<c>(id, S(ctx)) { field = field.Source, triggers = Triggers(ps.Result) };
                            // Properties are also set through the base container type below, so
                            // code reading them as an AbstractMetaContainerIndexNode sees the same
                            // list as code reading the column.
                            column.properties = Properties(ps.Result);
                            ((AbstractMetaContainerIndexNode<c>)column).properties = column.properties;
                            return One(ObjectIndexSearchResult<c>.NewQueryColumnIndex(column));
                        })),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<c>>> field, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        FuncConvert.FromFunc((Positions _) => One(ObjectIndexSearchResult<c>.NewQueryFilterIndex(new QueryFilterIndexNode<c>(id, S(ctx))
                        {
                            @field = field.Source, properties = Properties(ps.Result), triggers = Triggers(ps.Result),
                        }))))),
                new XmlPortCombiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                    xml.fSchema,
                    xml.fNodeEmpty,
                    xml.fNodeSequence,
                    xml.fNode,
                    FuncConvert.FromFunc((c ctx, Identifier id, ObjectReference table, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<c>>> nodes, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        One(ObjectIndexSearchResult<c>.NewXmlPortTableElementIndex(new XmlPortTableElementIndexNode<c>(S(ctx), Properties(ps.Result), Triggers(ps.Result), id, table, XmlPortNodes(nodes.Result))))),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<c>>> nodes, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        One(ObjectIndexSearchResult<c>.NewXmlPortTextElementIndex(new XmlPortTextElementIndexNode<c>(S(ctx), Properties(ps.Result), Triggers(ps.Result), id, XmlPortNodes(nodes.Result))))),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> e, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<c>>> nodes, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        FuncConvert.FromFunc((Position ep) => One(ObjectIndexSearchResult<c>.NewXmlPortFieldElementIndex(
                            new XmlPortFieldElementIndexNode<c>(S(ctx), Properties(ps.Result), Triggers(ps.Result), id, e.Source, ep, XmlPortNodes(nodes.Result)))))),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps) =>
                        One(ObjectIndexSearchResult<c>.NewXmlPortTextAttributeIndex(new XmlPortTextAttributeIndexNode<c>(S(ctx), Properties(ps.Result), Triggers(ps.Result), id)))),
                    FuncConvert.FromFunc((c ctx, Identifier id, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> e, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> ps, Position ep) =>
                        One(ObjectIndexSearchResult<c>.NewXmlPortFieldAttributeIndex(new XmlPortFieldAttributeIndexNode<c>(S(ctx), Properties(ps.Result), Triggers(ps.Result), id, e.Source, ep))))),
                new EnumCombiners<c, IEnumerable<ObjectIndexSearchResult<c>>>(
                    en.fEnumValueEmpty,
                    en.fEnumValueSequence,
                    FuncConvert.FromFunc((c ctx, int num, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<c>>> props, Positions _) =>
                        One(ObjectIndexSearchResult<c>.NewEnumValueIndex(new EnumValueIndexNode<c>(FSharpOption<c>.Some(ctx), num, id, Properties(props.Result)))))),
                d.DotNetCombiners,
                d.ObjectCombiners);
        }

        /// <summary>
        /// A property node built from the property alone; anything in its folded value is left out.
        /// </summary>
        static IEnumerable<ObjectIndexSearchResult<c>> Prop(c ctx, Property pr, Identifier id) =>
            One(ObjectIndexSearchResult<c>.NewPropertyIndex(PropertyNode(ctx, pr, id)));

        /// <summary>A property with the table relations and conditions its value folded into.</summary>
        static IEnumerable<ObjectIndexSearchResult<c>> PropWith(c ctx, Property pr, Identifier id, IEnumerable<ObjectIndexSearchResult<c>> inner)
        {
            // Table relations and conditions that the value's fold produced are moved onto the
            // property. For a TableRelation property whose value folded into two relation results,
            // the node's tableRelations holds both, in order.
            var node = PropertyNode(ctx, pr, id);
            node.tableRelations.AddRange(inner.OfType<ObjectIndexSearchResult<c>.TableRelationIndex>().Select(r => r.Item));
            node.conditions.AddRange(Conditions(inner));
            return One(ObjectIndexSearchResult<c>.NewPropertyIndex(node));
        }

        /// <summary>
        /// A property combiner that ignores its one folded value argument; most property kinds use
        /// it, so their nodes hold the property but nothing from its value.
        /// </summary>
        static FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<A, FSharpFunc<Positions, IEnumerable<ObjectIndexSearchResult<c>>>>>>> P5<A>() =>
            FuncConvert.FromFunc((c ctx, Property pr, Identifier id, A _, Positions _) => Prop(ctx, pr, id));

        /// <summary>
        /// Like P5 for property kinds with two value arguments, whose positions come in a separate
        /// call of the curried function.
        /// </summary>
        static FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<A, FSharpFunc<B, FSharpFunc<Positions, IEnumerable<ObjectIndexSearchResult<c>>>>>>>> P6<A, B>() =>
            FuncConvert.FromFunc((c ctx, Property pr, Identifier id, A _, B _) => FuncConvert.FromFunc((Positions _) => Prop(ctx, pr, id)));

        /// <summary>
        /// Builds a trigger node from a trigger property. The cast below throws for any other
        /// property case, and within IndexSnapshot that exception ends the fold as a parse error.
        /// </summary>
        static IEnumerable<ObjectIndexSearchResult<c>> Trigger(c ctx, Property pr,
            Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<c>>> annos,
            Folded<ParameterDeclaration, IEnumerable<ObjectIndexSearchResult<c>>> ps,
            Folded<FSharpOption<ReturnType>, IEnumerable<ObjectIndexSearchResult<c>>> rt,
            Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, Positions>, IEnumerable<ObjectIndexSearchResult<c>>> body)
        {
            var trigger = ((Property.TriggerProperty)pr).Item;
            // The header passed to the node comes from this call on the trigger.
            var header = Vallavan.Syntax.Extensions.SyntaxExtensions.__nbf2420992d201ff59fa70781(trigger);
            // Annotations, parameters, return type and body variables each come from their own
            // folded part; the trigger itself is stored as Some.
            return One(ObjectIndexSearchResult<c>.NewTriggerIndex(new TriggerIndexNode<c>(FSharpOption<c>.Some(ctx), header,
                Annotations(ctx, annos.Source), Parameters(ps.Result), ReturnType(rt.Result), Variables(body.Result), FSharpOption<Trigger>.Some(trigger))));
        }
    }
}
