/*
 * Turns a parsed object into a sequence of index search results by folding over its syntax tree.
 * Index starts from the context-aware sequence combiners that SuperCombiner supplies for the given
 * context. It swaps in IndexCombiners members at the slots that handle individual declarations,
 * properties, controls, sections, keys, fields and elements, and keeps the base combiners for
 * empty cases, sequences and containers. The assembled Combiners record then drives Folder.Fold.
 * NormalizeMenuItems separately merges menu item index nodes through a tree normalization that
 * uses IndexCombiners to fuse and score them.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ObjectIndexNode;
using Vallavan;
using Vallavan.Syntax;
using Vallavan.Folder;

namespace Vallavan.Index;

/// <summary>
/// The class has no fields, so Index and NormalizeMenuItems depend only on their arguments and on
/// static members of IndexCombiners and SuperCombiner.
/// </summary>
[Serializable]
public sealed class SnapshotIndexer<c>
{
    /// <summary>
    /// ctx is handed both to SuperCombiner when the base combiners are built and to the fold
    /// itself; builder goes to the fold unchanged.
    /// </summary>
    public System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>> Index(NavObject source, c ctx, ContextBuilder<c> builder)
    {
        // Bound with an explicit curried type: context, then property, then a string, then a
        // position list, yielding results. It fills the single-property slot of the property
        // combiners below.
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<FSharpList<Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>>>> property = IndexCombiners<c>.Property;
        // The base set provides every slot. Statement and expression combiners are reused as they
        // are, so indexing adds nothing of its own at those nodes.
        var baseCombiners = SuperCombiner.ContextSeqCombiners<c, ObjectIndexSearchResult<c>>(ctx);
        var stmtCombiners = baseCombiners.StmtCombiners;
        var expCombiners = baseCombiners.ExpCombiners;

        var code = baseCombiners.CodeCombiners;
        // Arguments are positional and must follow the CodeCombiners constructor order. Only
        // variable, procedure and event declarations get index combiners; the rest are the base
        // ones.
        var codeCombiners = new CodeCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            code.fVariableDeclarationEmpty, code.fVariableDeclarationSequence, IndexCombiners<c>.VariableDeclaration, code.fVariableDeclarations,
            code.fParameterDeclarationEmpty, code.fParameterDeclarationSequence, code.fParameterDeclaration,
            code.fProcedureBody, code.fProcedureHeader, code.fProcedureDeclarationEmpty, code.fProcedureDeclarationSequence, IndexCombiners<c>.ProcedureDeclaration,
            code.fEventHeader, code.fEventDeclarationEmpty, code.fEventDeclarationSequence, IndexCombiners<c>.EventDeclaration,
            code.fCode);

        // Permissions, each typed property kind, actions and menu items get index combiners. The
        // containers and sequences such as fPermissions, fActions and fProperties stay as the base
        // versions.
        var properties = baseCombiners.PropertyCombiners;
        var propertyCombiners = new PropertyCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            properties.fPermissionEmpty, properties.fPermissionSequence, IndexCombiners<c>.Permission,
            properties.fPropertyEmpty, properties.fPropertySequence, property,
            IndexCombiners<c>.ListProperty, IndexCombiners<c>.QueryProperty, IndexCombiners<c>.DataSetProperty,
            IndexCombiners<c>.DataElementProperty, IndexCombiners<c>.KeyProperty, IndexCombiners<c>.FieldProperty,
            IndexCombiners<c>.TableProperty, IndexCombiners<c>.ReportProperty, IndexCombiners<c>.LabelProperty,
            IndexCombiners<c>.ObjectProperty, IndexCombiners<c>.SourceProperty, IndexCombiners<c>.HtmlProperty,
            IndexCombiners<c>.MiconProperty,
            properties.fPermissions, properties.fActions, IndexCombiners<c>.Action, properties.fActionSequence,
            properties.fMenuItems, properties.fMenuItemEmpty, properties.fMenuItemSequence, IndexCombiners<c>.MenuItem,
            properties.fObjectProperties, properties.fProperties);

        var form = baseCombiners.FormCombiners;
        // The form control slot takes an instance built with this indexer, unlike the other slots,
        // which take static IndexCombiners members.
        var formCombiners = new FormCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            form.fFormControlEmpty, form.fFormControlSequence, new FormIndexCombiner<c>(this), form.fFormControls, IndexCombiners<c>.FormControl);

        var page = baseCombiners.PageCombiners;
        var pageCombiners = new PageCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            page.fPageControlEmpty, page.fPageControlSequence, IndexCombiners<c>.PageDeclaration, page.fPageControls, IndexCombiners<c>.PageControl);

        var report = baseCombiners.ReportCombiners;
        var reportCombiners = new ReportCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            report.fSectionControlEmpty, report.fSectionControlSequence, IndexCombiners<c>.SectionControl, report.fSectionControls,
            report.fSectionEmpty, report.fSectionSequence, IndexCombiners<c>.Section, report.fSections,
            report.fDataItemEmpty, report.fDataItemSequence, IndexCombiners<c>.DataItem, report.fDataItems,
            report.fDataSet, report.fDataSetItemEmpty, report.fDataSetItemSequence, IndexCombiners<c>.DataSetItem,
            report.fLabels, report.fLabelItemEmpty, report.fLabelItemSequence, IndexCombiners<c>.LabelItem,
            report.fRdlData, report.fWordLayout);

        var table = baseCombiners.TableCombiners;
        // Tables have no empty-field slot here, unlike keys and field groups, so the argument list
        // is shorter than a plain three-per-kind pattern.
        var tableCombiners = new TableCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            table.fKeyEmpty, table.fKeySequence, IndexCombiners<c>.Key, table.fKeys,
            table.fFieldSequence, IndexCombiners<c>.Field, table.fFields,
            table.fFieldGroupEmpty, table.fFieldGroupSequence, IndexCombiners<c>.FieldGroup, table.fFieldGroups);

        var menuSuite = baseCombiners.MenuSuiteCombiners;
        var menuSuiteCombiners = new MenuSuiteCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            menuSuite.fMenuNodeEmpty, menuSuite.fMenuNodeSequence, IndexCombiners<c>.MenuNode, menuSuite.fMenuNodes);

        var query = baseCombiners.QueryCombiners;
        var queryCombiners = new QueryCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            query.fElements, query.fElementEmpty, query.fElementSequence, IndexCombiners<c>.QueryElement);

        var xmlPort = baseCombiners.XmlPortCombiners;
        var xmlPortCombiners = new XmlPortCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            xmlPort.fElements, xmlPort.fElementEmpty, xmlPort.fElementSequence, IndexCombiners<c>.XmlPortElement,
            xmlPort.fEvents, xmlPort.fEventEmpty, xmlPort.fEventSequence, IndexCombiners<c>.XmlPortEvent);

        var dataport = baseCombiners.DataportCombiners;
        // Dataport combiners are built inline, and object combiners come straight from the base
        // set without replacement.
        var combiners = new Combiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            stmtCombiners, expCombiners, codeCombiners, propertyCombiners, formCombiners, pageCombiners, reportCombiners,
            tableCombiners, menuSuiteCombiners, queryCombiners, xmlPortCombiners,
            new DataportCombiners<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
                dataport.fDataItems, dataport.fDataItemEmpty, dataport.fDataItemSequence, IndexCombiners<c>.DataportDataItem,
                dataport.fFields, dataport.fFieldEmpty, dataport.fFieldSequence, IndexCombiners<c>.DataportField),
            baseCombiners.ObjectCombiners);

        // The fold starts from an empty sequence as its seed and uses RecursionControl.NoCal as
        // its recursion control.
        var result = Folder.Folder.Fold<c, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>(
            source, ctx, builder, RecursionControl.NoCal<c>(), SeqModule.Empty<ObjectIndexSearchResult<c>>(), combiners);
        return result;
    }

    /// <summary>
    /// Nodes go to TreeNormalization.NormalizeTree with a fuse function and a score function. Fuse
    /// takes a pair of nodes and returns Unit, so any merge it makes must change a node in place.
    /// Score gives an int for each node.
    /// </summary>
    internal IEnumerable<MenuItemIndexNode<c>> NormalizeMenuItems(IEnumerable<MenuItemIndexNode<c>> nodes)
    {
        FSharpFunc<Tuple<MenuItemIndexNode<c>, MenuItemIndexNode<c>>, Unit> fuse = IndexCombiners<c>.FuseMenuItems;
        FSharpFunc<MenuItemIndexNode<c>, int> score = IndexCombiners<c>.ScoreMenuItem;
        return TreeNormalization.NormalizeTree<MenuItemIndexNode<c>>(nodes, fuse, score);
    }
}
