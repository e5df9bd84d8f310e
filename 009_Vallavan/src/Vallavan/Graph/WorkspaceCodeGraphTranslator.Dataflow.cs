using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Graph;

public sealed partial class WorkspaceCodeGraphTranslator
{
    /// <summary>
    /// The objects to translate, each with its object symbol, looked up by module and key.
    /// </summary>
    internal Dictionary<(Guid, ObjectReference), int> objectSymbols = new();
    internal ConcurrentDictionary<int, long> objectNodes = new();

    public WorkspaceCodeGraphTranslator(WorkspaceCodeGraphTranslatorOptions options)
    {
        this.options = options;
        phase = WorkspaceCodeGraphTranslatorPhase.NotStarted;
        moduleIndex = FrozenDictionary<Guid, long>.Empty;
        objectIndex = FrozenDictionary<int, long>.Empty;
        typeIndex = FrozenDictionary<TypeId, long>.Empty;
        dotNetIndex = FrozenDictionary<int, FrozenDictionary<string, long>>.Empty;
        builtInFunctionIndex = new Dictionary<TypeId, IReadOnlyDictionary<string, long>>();
        identifierIndices = new ConcurrentDictionary<int, IReadOnlyDictionary<int, long>>();
        declarationIndices = new ConcurrentDictionary<int, IReadOnlyDictionary<int, long>>();
        translateObjectSyntaxNodesErrors = new ConcurrentDictionary<int, Exception>();
        translateObjectNameResolutionErrors = new ConcurrentDictionary<int, Exception>();
        dataflowSyntaxProgressCounter = new ProgressCounter();
        dataflowSyntaxBlockCompletionCounter = new ProgressCounter();
        dataflowNameResolutionProgressCounter = new ProgressCounter();
        dataflowNameResolutionBlockCompletionCounter = new ProgressCounter();

        var load = new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = (int)Math.Max(1u, options.maxLoadParallelism), CancellationToken = options.cancellationToken };
        var translate = new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = (int)Math.Max(1u, options.maxTranslateParallelism), CancellationToken = options.cancellationToken };
        var link = new DataflowLinkOptions { PropagateCompletion = true };

        loadObjectForSyntaxGraphBlockName = "LoadObjectForSyntax";
        loadObjectForSyntaxGraphBlock = new TransformBlock<QualifiedObjectReference, ModuleItem<AlObject>>(r => LoadObjectAsync(r, load, true), load);
        translateObjectSyntaxGraphBlockName = "TranslateObjectSyntax";
        translateObjectSyntaxGraphBlock = new ActionBlock<ModuleItem<AlObject>>(o => TranslateObject(o, true), translate);
        loadObjectForSyntaxGraphBlock.LinkTo(translateObjectSyntaxGraphBlock, link);

        loadObjectForNameResolutionGraphBlockName = "LoadObjectForNameResolution";
        loadObjectForNameResolutionGraphBlock = new TransformBlock<QualifiedObjectReference, ModuleItem<AlObject>>(r => LoadObjectAsync(r, load, false), load);
        translateObjectNameResolutionGraphBlockName = "TranslateObjectNameResolution";
        translateObjectNameResolutionGraphBlock = new ActionBlock<ModuleItem<AlObject>>(o => TranslateObject(o, false), translate);
        loadObjectForNameResolutionGraphBlock.LinkTo(translateObjectNameResolutionGraphBlock, link);

        startDataflowLazy = new Lazy<Task<WorkspaceCodeGraphIndex>>(() => Task.Run(RunAsync));
    }

    /// <summary>
    /// The objects of the index: the symbol nodes of an AL workspace index, else the parsed
    /// objects of a C/AL index (numbered in index order, with no module).
    /// </summary>
    internal IEnumerable<(int, QualifiedObjectReference)> EnumerateObjects()
    {
        var symbols = options.symbolIndex;
        if (symbols.objectNodes != null)
            return symbols.objectNodes.Values.Select(n => (n.Symbol, n.QualifiedIdReference.IsSome ? n.QualifiedIdReference.Item : n.QualifiedNameReference));
        return symbols.ParsedObjects.Select((o, i) => (i, new QualifiedObjectReference(Guid.Empty, o)));
    }

    /// <summary>
    /// An index with a workspace agent loads through it; a C/AL index holds its parsed objects.
    /// </summary>
    internal Task<ModuleItem<AlObject>> LoadObjectAsync(QualifiedObjectReference objectRef, ExecutionDataflowBlockOptions blockOptions, bool syntax)
    {
        var symbols = options.symbolIndex;
        if (symbols.options != null)
            return syntax
                ? Support.WorkspaceTranslatorHelpers.TranslateObjectSyntaxAsync(this, blockOptions, objectRef)
                : Support.WorkspaceTranslatorHelpers.TranslateObjectNameResolutionAsync(this, blockOptions, objectRef);
        var node = symbols.Lookup(objectRef.Object);
        return Task.FromResult(new ModuleItem<AlObject>(objectRef.Module, node?.Value.Object?.Value));
    }

    internal void Report(WorkspaceCodeGraphTranslatorProgress progress) => options.progressReporter?.Report(progress);

    internal void SetPhase(WorkspaceCodeGraphTranslatorPhase value)
    {
        phase = value;
        Report(WorkspaceCodeGraphTranslatorProgress.NewPhaseChanged(value));
    }

    internal async Task<WorkspaceCodeGraphIndex> RunAsync()
    {
        try
        {
            var objects = EnumerateObjects().ToList();
            foreach (var (symbol, objectRef) in objects)
                objectSymbols[(objectRef.Module, objectRef.Object)] = symbol;
            dataflowSyntaxProgressCounter.total = objects.Count;
            dataflowNameResolutionProgressCounter.total = objects.Count;

            // Syntax first: every object and declaration node exists before any edge between them.
            SetPhase(WorkspaceCodeGraphTranslatorPhase.NewTranslatingObjectSyntax(null));
            await RunStageAsync(loadObjectForSyntaxGraphBlock, translateObjectSyntaxGraphBlock, objects);
            objectIndex = objectNodes.ToFrozenDictionary();

            SetPhase(WorkspaceCodeGraphTranslatorPhase.NewTranslatingNameResolution(null));
            await RunStageAsync(loadObjectForNameResolutionGraphBlock, translateObjectNameResolutionGraphBlock, objects);

            var index = new WorkspaceCodeGraphIndex(
                moduleIndex, objectIndex, objectIndex.ToFrozenDictionary(kv => kv.Value, kv => kv.Key), typeIndex, dotNetIndex,
                builtInFunctionIndex.ToFrozenDictionary(kv => kv.Key, kv => kv.Value.ToFrozenDictionary()),
                identifierIndices.ToFrozenDictionary(kv => kv.Key, kv => kv.Value.ToFrozenDictionary()),
                declarationIndices.ToFrozenDictionary(kv => kv.Key, kv => kv.Value.ToFrozenDictionary()),
                dispatchIndex?.Value ?? DispatchIndex.Empty,
                translateObjectSyntaxNodesErrors.ToFrozenDictionary(),
                translateObjectNameResolutionErrors.ToFrozenDictionary());
            SetPhase(WorkspaceCodeGraphTranslatorPhase.Completed);
            return index;
        }
        catch (Exception ex)
        {
            SetPhase(WorkspaceCodeGraphTranslatorPhase.NewFailed(ex));
            throw;
        }
    }

    internal static async Task RunStageAsync(TransformBlock<QualifiedObjectReference, ModuleItem<AlObject>> load, ActionBlock<ModuleItem<AlObject>> translate, List<(int, QualifiedObjectReference)> objects)
    {
        foreach (var (_, objectRef) in objects)
            await load.SendAsync(objectRef);
        load.Complete();
        await translate.Completion;
    }

    /// <summary>
    /// Translates one object with a writer of the pool. The syntax stage writes the object node
    /// and its procedure and trigger nodes; the name-resolution stage writes the edge from each
    /// declaration to each declaration of the object that its code calls. A failure is kept per
    /// object and stage, and the other objects go on.
    /// </summary>
    internal void TranslateObject(ModuleItem<AlObject> item, bool syntax)
    {
        var alObject = item.Item;
        if (alObject == null || !objectSymbols.TryGetValue((item.ModuleId, ContextWorkspaceSymbolIndex<Unit>.KeyOf(alObject)), out var symbol))
            return;
        var writer = options.writerPool.Get();
        try
        {
            var declarations = Declarations(alObject);
            if (syntax)
                WriteDeclarations(writer, symbol, alObject, declarations);
            else if (declarationIndices.TryGetValue(symbol, out var nodes))
                WriteCalls(writer, declarations, nodes);
        }
        catch (Exception ex)
        {
            (syntax ? translateObjectSyntaxNodesErrors : translateObjectNameResolutionErrors)[symbol] = ex;
        }
        finally
        {
            options.writerPool.Return(writer);
        }
        var counter = syntax ? dataflowSyntaxProgressCounter : dataflowNameResolutionProgressCounter;
        Interlocked.Increment(ref counter.index);
        Report(syntax
            ? WorkspaceCodeGraphTranslatorProgress.NewSyntaxTranslated(counter.Progress)
            : WorkspaceCodeGraphTranslatorProgress.NewNameResolutionTranslated(counter.Progress));
    }

    internal void WriteDeclarations(ICodeGraphWriter writer, int symbol, AlObject alObject, List<(Identifier, ProcedureScope, Statement)> declarations)
    {
        var name = alObject.NameReference.Reference.Name;
        var id = alObject.IdReference?.Value.Id ?? FSharpValueOption<int>.ValueNone;
        var objectNode = CodeGraphWriterExtensions.WriteObjectNode(writer, alObject.NameReference.Type, name.IsSome ? name.Item : "", id);
        objectNodes[symbol] = objectNode;
        var nodes = new Dictionary<int, long>();
        for (var key = 0; key < declarations.Count; key++)
        {
            var (declName, scope, _) = declarations[key];
            // Procedures carry a scope; triggers have none.
            nodes[key] = scope != null
                ? CodeGraphWriterExtensions.WriteProcedureNode(writer, declName, scope)
                : CodeGraphWriterExtensions.WriteTriggerNode(writer, declName);
            CodeGraphWriterExtensions.WriteIndexedEdge(writer, objectNode, scope != null ? EdgeLabel.Procedure : EdgeLabel.Trigger, key, nodes);
        }
        declarationIndices[symbol] = nodes;
    }

    /// <summary>
    /// A call names a procedure of the same object when it is not a member of another value
    /// (Rec.MODIFY); names compare case-insensitively.
    /// </summary>
    internal static void WriteCalls(ICodeGraphWriter writer, List<(Identifier, ProcedureScope, Statement)> declarations, IReadOnlyDictionary<int, long> nodes)
    {
        for (var caller = 0; caller < declarations.Count; caller++)
        {
            var calls = new List<Identifier>();
            FindCalls(declarations[caller].Item3, calls);
            foreach (var target in calls.Select(c => declarations.FindIndex(d => d.Item2 != null && string.Equals(d.Item1.Name, c.Name, StringComparison.OrdinalIgnoreCase))).Where(t => t >= 0).Distinct())
                CodeGraphWriterExtensions.WriteIndexedEdge(writer, nodes[caller], EdgeLabel.InferredContainmentAndExecution, target, nodes);
        }
    }

    /// <summary>
    /// The procedures (with their scope) and triggers (scope null) of an object, in source order,
    /// each with its body (null when it has none).
    /// </summary>
    internal static List<(Identifier, ProcedureScope, Statement)> Declarations(AlObject alObject)
    {
        var declarations = new List<(Identifier, ProcedureScope, Statement)>();
        FindDeclarations(alObject, declarations);
        return declarations;
    }

    internal static void FindDeclarations(object node, List<(Identifier, ProcedureScope, Statement)> declarations)
    {
        switch (node)
        {
            case ProcedureDeclaration.ProcedureDefinition p:
                declarations.Add((p.Item.Item1.Item3, p.Item.Item1.Item2, p.Item.Item2?.Value.Item2));
                return;
            case Trigger t:
                declarations.Add((t.Identifier, null, t.Body?.Item2));
                return;
            case Statement or Expression:
                return;
        }
        foreach (var part in Parts(node))
            FindDeclarations(part, declarations);
    }

    internal static void FindCalls(object node, List<Identifier> calls)
    {
        switch (node)
        {
            case Expression.Call call:
                calls.Add(call.Item.Item1);
                FindCalls(call.Item.Item2, calls);
                return;
            case Expression.BinaryOp { Item.Item2: BinaryOperator.Dot } member:
                FindCalls(member.Item.Item1, calls);
                FindCalls(member.Item.Item3 is Expression.Call method ? method.Item.Item2 : member.Item.Item3, calls);
                return;
            case Statement.StmtExp { Item: Expression.Identifier procedure }:
                // A procedure called without brackets.
                calls.Add(procedure.Item);
                return;
        }
        foreach (var part in Parts(node))
            FindCalls(part, calls);
    }

    /// <summary>
    /// The syntax below a node: the members of tuples, the elements of lists, the value of an
    /// option and the items of the syntax unions.
    /// </summary>
    internal static IEnumerable<object> Parts(object node)
    {
        switch (node)
        {
            case null or string or Identifier or Position:
                return [];
            case ITuple tuple:
                return Enumerable.Range(0, tuple.Length).Select(i => tuple[i]);
            case IEnumerable items:
                return items.Cast<object>();
        }
        var type = node.GetType();
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(FSharpOption<>))
            return [type.GetProperty("Value").GetValue(node)];
        if (type.Namespace != typeof(AlObject).Namespace)
            return [];
        return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.Name.StartsWith("Item", StringComparison.Ordinal) && p.GetIndexParameters().Length == 0)
            .Select(p => p.GetValue(node));
    }
}
