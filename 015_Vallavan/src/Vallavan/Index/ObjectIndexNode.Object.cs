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
    internal readonly ObjectReference reference;
    internal readonly string name;
    internal readonly bool parseError;
    internal readonly FSharpOption<NavObject> source;
    internal readonly FSharpOption<c> context;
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
    internal FSharpOption<ObjectIndexNode.RequestFormIndexNode<c>> requestForm;
    internal FSharpOption<ObjectIndexNode.RequestPageIndexNode<c>> requestPage;

    public ObjectIndexNode(ObjectReference reference, string name, bool parseError, FSharpOption<NavObject> source, FSharpOption<c> context)
    {
        this.reference = reference;
        this.name = name;
        this.parseError = parseError;
        this.source = source;
        this.context = context;
    }

    /// <summary>Builds the entry of a parsed object: the procedures of its code sections, in source order.</summary>
    public static ObjectIndexNode<c> OfObject(ObjectReference reference, NavObject source, FSharpOption<c> context)
    {
        var node = new ObjectIndexNode<c>(reference, HeaderName(source), false, FSharpOption<NavObject>.Some(source), context);
        var procs = new List<ObjectIndexNode.ProcedureIndexNode<c>>();
        foreach (var code in CodeSections(source))
            CollectProcedures(code.Item2, context, procs);
        node.procedures = ListModule.OfSeq(procs);
        return node;
    }

    internal static string HeaderName(NavObject source) =>
        source.NameReference.Reference is Reference.NameReference n ? n.Item.ToAlString(null) : "";

    /// <summary>The code sections (vars, procedures, events) an object carries: its own, and a request page's.</summary>
    internal static IEnumerable<Code> CodeSections(NavObject source)
    {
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
                var header = Tuple.Create(h.Item1, h.Item2, h.Item3, h.Item4, h.Item5, ListModule.OfSeq(h.Item6));
                into.Add(new ObjectIndexNode.ProcedureIndexNode<c>(header, FSharpOption<ProcedureDeclaration>.Some(decl), context));
                break;
        }
    }

    public ObjectReference Reference => reference;
    public string Name => name;
    public bool ParseError => parseError;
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
        static bool Named(Identifier id, string n) => string.Equals(id.Name, n, StringComparison.OrdinalIgnoreCase);
        switch (search)
        {
            case ObjectIndexNode.ObjectIndexSearch.ProcedureSearch p:
                return procedures
                    .Where(x => Named(x.identifier, p.Item1) && (p.Item2.IsAll || x.scope.IsGlobal))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.ProcedureIndex(x));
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
                return events.Where(x => Named(x.id1, e.Item) || Named(x.id2, e.Item))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.EventIndex(x));
            case ObjectIndexNode.ObjectIndexSearch.KeySearch k:
                return keys.Where(x => x.fields.Length == k.Item.Length && x.fields.Zip(k.Item).All(f => Named(f.First, f.Second.Name)))
                    .Select(x => (ObjectIndexNode.ObjectIndexSearchResult<c>)new ObjectIndexNode.ObjectIndexSearchResult<c>.KeyIndex(x));
            default:
                return Enumerable.Empty<ObjectIndexNode.ObjectIndexSearchResult<c>>();
        }
    }

    public override string ToString() => $"{reference} {name}";
}
