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
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Semantics;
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
    /// <summary>The dispatch nodes of each table, by object symbol and label.</summary>
    internal ConcurrentDictionary<(int, NodeLabel), long> tableDispatchNodes = new();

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
    /// objects of a C/AL index (each under its symbol there, its place in index order, with no module).
    /// </summary>
    internal IEnumerable<(int, QualifiedObjectReference)> EnumerateObjects()
    {
        var symbols = options.symbolIndex;
        var objects = symbols.objectNodes != null
            ? symbols.objectNodes.Values.Select(n => (n.Symbol, n.QualifiedIdReference.IsSome ? n.QualifiedIdReference.Item : n.QualifiedNameReference))
            : Enumerable.Range(0, symbols.ParsedObjects.Count()).Select(i => (i, symbols.QualifiedObjectReference(i)));
        return objects.Where(o => options.objectFilter == null || options.objectFilter.Invoke(o.Item2));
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

            // The built-in static method a commit calls: one node, the target of every commit.
            var methodWriter = options.writerPool.Get();
            try
            {
                methodWriter.StartWriteNode(NodeLabel.StaticMethod);
                methodWriter.WriteProperty(NodePropertyName.Name, "Commit");
                builtInFunctionIndex = new Dictionary<TypeId, IReadOnlyDictionary<string, long>>
                {
                    [TypeId.Database] = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase) { ["Commit"] = methodWriter.StopWriteNode() },
                };
                // A node for each module that holds objects, known by its id, containing its objects (the
                // C/AL index has no modules).
                var modules = new Dictionary<Guid, long>();
                if (options.symbolIndex.objectNodes != null)
                    foreach (var module in objects.Select(o => o.Item2.Module).Distinct())
                    {
                        methodWriter.StartWriteNode(NodeLabel.Module);
                        methodWriter.WriteProperty(NodePropertyName.Id, module.ToString());
                        modules[module] = methodWriter.StopWriteNode();
                    }
                moduleIndex = modules.ToFrozenDictionary();
            }
            finally
            {
                options.writerPool.Return(methodWriter);
            }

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
    /// and its declarations (WriteDeclarations); the name-resolution stage the usages and flows of
    /// their code (WriteCalls). A failure is kept per object and stage, and the other objects go
    /// on unless the options' exception handler rethrows it.
    /// </summary>
    internal void TranslateObject(ModuleItem<AlObject> item, bool syntax)
    {
        var alObject = item.Item;
        if (alObject == null || !objectSymbols.TryGetValue((item.ModuleId, ContextWorkspaceSymbolIndex<Unit>.KeyOf(alObject)), out var symbol))
            return;
        var writer = options.writerPool.Get();
        try
        {
            if (syntax)
                WriteDeclarations(writer, symbol, alObject, item.ModuleId);
            else if (declarationIndices.TryGetValue(symbol, out var nodes))
                WriteCalls(writer, symbol, item, nodes);
        }
        catch (Exception ex)
        {
            // The failure is kept, then goes to the options' handler; the default one rethrows in
            // a debug build only.
            (syntax ? translateObjectSyntaxNodesErrors : translateObjectNameResolutionErrors)[symbol] = ex;
            var handler = options.ExceptionHandler;
            var block = syntax ? WorkspaceCodeGraphTranslatorBlock.TranslateObjectSyntax : WorkspaceCodeGraphTranslatorBlock.TranslateObjectNameResolution;
            if (!handler.TryHandle.Invoke(Tuple.Create(block, ex)))
                handler.RunDefaultHandler.Invoke(Tuple.Create(block, syntax
                    ? (FSharpFunc<Unit, Unit>)new Support.WorkspaceTranslatorHelpers.SyntaxTranslationFailure(item, ex, null)
                    : new Support.WorkspaceTranslatorHelpers.NameResolutionFailure(item, ex, null)));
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

    /// <summary>
    /// Writes the object node inside its module's, its procedure and trigger nodes (filed under their
    /// local key, the start of their name; the trigger of a page control or action or of a report data
    /// item inside a node of that), the annotations of the procedures with their arguments, and for a
    /// table the dispatch nodes that its record methods flow into.
    /// </summary>
    internal void WriteDeclarations(ICodeGraphWriter writer, int symbol, AlObject alObject, Guid moduleId)
    {
        var name = alObject.NameReference.Reference.Name;
        var id = alObject.IdReference?.Value.Id ?? FSharpValueOption<int>.ValueNone;
        var objectNode = CodeGraphWriterExtensions.WriteObjectNode(writer, alObject.NameReference.Type, name.IsSome ? name.Item : "", id);
        objectNodes[symbol] = objectNode;
        if (moduleIndex.TryGetValue(moduleId, out var moduleNode))
        {
            writer.StartWriteEdge(moduleNode, EdgeLabel.ContainsObject, objectNode);
            writer.StopWriteEdge();
        }
        var nodes = new Dictionary<int, long>();
        var owners = new Dictionary<int, long>();
        var declarations = new List<(Identifier, ProcedureScope, Statement, (NodeLabel, Identifier)?)>();
        var annotations = new List<ProcedureDeclaration.ProcedureDefinition>();
        FindDeclarations(alObject, declarations, annotations, null);
        foreach (var (declName, scope, _, owner) in declarations)
        {
            // Procedures carry a scope; triggers have none.
            var node = scope != null
                ? CodeGraphWriterExtensions.WriteProcedureNode(writer, declName, scope)
                : CodeGraphWriterExtensions.WriteTriggerNode(writer, declName);
            nodes[declName.Position.StartIndex] = node;
            var parent = objectNode;
            if (owner is (NodeLabel label, Identifier ownerName) && !owners.TryGetValue(ownerName.Position.StartIndex, out parent))
            {
                writer.StartWriteNode(label);
                writer.WriteProperty(NodePropertyName.Name, ownerName.Name);
                writer.WriteProperty(NodePropertyName.Position, ownerName.Position.StartIndex);
                writer.WriteProperty(NodePropertyName.LocalKey, ownerName.Position.StartIndex);
                owners[ownerName.Position.StartIndex] = parent = writer.StopWriteNode();
                writer.StartWriteEdge(objectNode, EdgeLabel.Contains, parent);
                writer.StopWriteEdge();
            }
            writer.StartWriteEdge(parent, scope != null ? EdgeLabel.Procedure : EdgeLabel.Trigger, node);
            writer.StopWriteEdge();
        }
        foreach (var procedure in annotations)
        {
            if (!nodes.TryGetValue(procedure.Item.Item1.Item3.Position.StartIndex, out var procedureNode))
                continue;
            foreach (var annotation in procedure.Item.Item1.Item1)
            {
                var annotationNode = CodeGraphWriterExtensions.WriteAnnotationNode(writer, annotation.Identifier);
                writer.StartWriteEdge(procedureNode, EdgeLabel.Annotation, annotationNode);
                writer.StopWriteEdge();
                var arguments = new CodeGraphWriterExtensions.SequenceWriter(annotationNode, EdgeLabel.ActualParameter, writer);
                foreach (var argument in annotation.Args == null ? [] : Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(annotation.Args))
                {
                    if (argument is not Expression.String text)
                    {
                        arguments.SeqNo++;
                        continue;
                    }
                    writer.StartWriteNode(NodeLabel.StringLiteral);
                    writer.WriteProperty(NodePropertyName.StringValue, text.Item.Item1.Trim('\''));
                    arguments.WriteEdgeTo(writer.StopWriteNode());
                }
            }
        }
        if (alObject.NameReference.Type == ObjectType.Table)
            WriteTableDispatchNodes(writer, symbol, objectNode);
        declarationIndices[symbol] = nodes;
    }

    /// <summary>
    /// The nodes a record method of the table flows into: an insert, modify or delete that runs
    /// the table's trigger, skips it, or may do either; a rename; a read. The table reaches each
    /// through :tableAccess.
    /// </summary>
    internal void WriteTableDispatchNodes(ICodeGraphWriter writer, int symbol, long tableNode)
    {
        var labels = new List<NodeLabel>();
        foreach (var manipulation in new[] { TableManipulation.Insert, TableManipulation.Modify, TableManipulation.Delete })
            foreach (var runTrigger in new[] { ThreeValuedLogic.True, ThreeValuedLogic.False, ThreeValuedLogic.Unknown })
                labels.Add(CodeGraphWriterExtensions.DispatchNodeLabel(manipulation, runTrigger));
        labels.Add(NodeLabel.RenameDispatch);
        labels.Add(NodeLabel.ReadDispatch);
        var dispatches = labels.Select(label => CodeGraphWriterExtensions.WriteDispatcherNode(writer, label, tableNode)).ToList();
        for (var i = 0; i < labels.Count; i++)
        {
            tableDispatchNodes[(symbol, labels[i])] = dispatches[i];
            writer.StartWriteEdge(tableNode, EdgeLabel.TableAccess, dispatches[i]);
            writer.StopWriteEdge();
        }
    }

    /// <summary>
    /// Writes, for each call or name in a procedure's or trigger's code that 014's name
    /// resolution takes to a procedure or trigger of this or another object, to the commit
    /// method or to a record method of a table: a usage node inside the caller with its
    /// :declaration edge, and the caller's flow edge to the target.
    /// </summary>
    internal void WriteCalls(ICodeGraphWriter writer, int symbol, ModuleItem<AlObject> item, IReadOnlyDictionary<int, long> nodes)
    {
        var index = options.symbolIndex;
        // An extension extends the one object the AL index names as its base.
        var baseObject = index.objectNodes != null ? index.TryBaseObjectSymbol(symbol) : FSharpValueOption<int>.ValueNone;
        if (baseObject.IsSome && objectIndex.TryGetValue(baseObject.Item, out var baseNode) && objectIndex.TryGetValue(symbol, out var extensionNode))
        {
            writer.StartWriteEdge(extensionNode, EdgeLabel.Extends, baseNode);
            writer.StopWriteEdge();
        }
        var top = SemanticAnalysis.NodePath.NewTop(new SemanticAnalysis.ObjectMetadataStep(item.ModuleId, symbol));
        var sites = new List<(SemanticAnalysis.NodePath, Identifier, FSharpList<Expression>)>();
        Vallavan.Folder.Folder.folder(item.Item, top, NodePathContextBuilder.Build(index), RecursionControl.FullyRecursive<SemanticAnalysis.NodePath>(), 0,
            CallSiteCombiners(top, sites));
        var identifiers = new Dictionary<int, long>();
        var flows = new HashSet<(long, long)>();
        foreach (var (nodePath, name, arguments) in sites)
        {
            var caller = CallerKey(nodePath);
            if (!caller.IsSome || !nodes.TryGetValue(caller.Item, out var callerNode))
                continue;
            var reference = arguments == null ? nodePath.Resolve(name, index) : nodePath.ResolveCall(name, arguments, index);
            var target = TryTargetNode(symbol, nodePath, name, reference, arguments, nodes);
            if (!target.IsSome)
                continue;
            // The usage is placed by its position, also its local key; the name stays with the declaration.
            writer.StartWriteNode(arguments == null ? NodeLabel.Identifier : NodeLabel.Call);
            writer.WriteProperty(NodePropertyName.Position, name.Position.StartIndex);
            writer.WriteProperty(NodePropertyName.LocalKey, name.Position.StartIndex);
            var usage = writer.StopWriteNode();
            identifiers[name.Position.StartIndex] = usage;
            writer.StartWriteEdge(callerNode, EdgeLabel.Contains, usage);
            writer.StopWriteEdge();
            writer.StartWriteEdge(usage, EdgeLabel.Declaration, target.Item);
            writer.StopWriteEdge();
            if (flows.Add((callerNode, target.Item)))
            {
                writer.StartWriteEdge(callerNode, EdgeLabel.InferredContainmentAndExecution, target.Item);
                writer.StopWriteEdge();
            }
        }
        identifierIndices[symbol] = identifiers;
    }

    /// <summary>
    /// The node of the declaration a name resolves to: a procedure or trigger of this object (not
    /// for a member of another value, <c>Rec.MODIFY</c>), one of another object, the commit
    /// method, or the dispatch node of the table of the record a record method is called on.
    /// </summary>
    internal FSharpValueOption<long> TryTargetNode(int symbol, SemanticAnalysis.NodePath nodePath, Identifier name, SemanticAnalysis.DeclarationReference reference, FSharpList<Expression> arguments, IReadOnlyDictionary<int, long> nodes)
    {
        var member = TryMemberOf(nodePath, name);
        switch (reference)
        {
            case SemanticAnalysis.DeclarationReference.ExternalReference external:
                var objectSymbol = TryObjectSymbol(external.Item1);
                if (objectSymbol.IsSome && declarationIndices.TryGetValue(objectSymbol.Item, out var declarations)
                    && declarations.TryGetValue(external.Item2.Identifier.Position.StartIndex, out var declaration))
                    return FSharpValueOption<long>.NewValueSome(declaration);
                return FSharpValueOption<long>.ValueNone;
            case SemanticAnalysis.DeclarationReference.BuiltInFunctionDeclarationReference builtIn:
                var definition = builtIn.Item1;
                if (BuiltInFunctionExtensions.IsCommitFunction(definition))
                    return FSharpValueOption<long>.NewValueSome(builtInFunctionIndex[TypeId.Database]["Commit"]);
                if (member == null)
                    return FSharpValueOption<long>.ValueNone;
                var table = TryRecordTable(symbol, nodePath, member);
                if (!table.IsSome)
                    return FSharpValueOption<long>.ValueNone;
                var label = DispatchLabel(definition, arguments);
                return label.IsSome && tableDispatchNodes.TryGetValue((table.Item, label.Item), out var dispatch)
                    ? FSharpValueOption<long>.NewValueSome(dispatch)
                    : FSharpValueOption<long>.ValueNone;
            case SemanticAnalysis.DeclarationReference.ProcedureDeclarationReference or SemanticAnalysis.DeclarationReference.TriggerDeclarationReference
                when member == null && nodes.TryGetValue(reference.Identifier.Position.StartIndex, out var local):
                return FSharpValueOption<long>.NewValueSome(local);
        }
        return FSharpValueOption<long>.ValueNone;
    }

    /// <summary>
    /// The dispatch a record method flows into: Insert, Modify and Delete by whether their first
    /// argument runs the trigger (true, false, or not known: none given counts as false), Rename,
    /// and the reads.
    /// </summary>
    internal static FSharpValueOption<NodeLabel> DispatchLabel(BuiltInFunctionDefinition definition, FSharpList<Expression> arguments)
    {
        if (BuiltInFunctionExtensions.IsRenameFunction(definition))
            return FSharpValueOption<NodeLabel>.NewValueSome(NodeLabel.RenameDispatch);
        if (BuiltInFunctionExtensions.IsTableReadFunction(definition))
            return FSharpValueOption<NodeLabel>.NewValueSome(NodeLabel.ReadDispatch);
        var manipulation = BuiltInFunctionExtensions.TryGetTableManipulation(definition);
        if (!manipulation.IsSome)
            return FSharpValueOption<NodeLabel>.ValueNone;
        var first = arguments == null || arguments.IsEmpty ? null : arguments.Head;
        var runTrigger = first switch
        {
            null or Expression.False => ThreeValuedLogic.False,
            Expression.True => ThreeValuedLogic.True,
            _ => ThreeValuedLogic.Unknown,
        };
        return FSharpValueOption<NodeLabel>.NewValueSome(CodeGraphWriterExtensions.DispatchNodeLabel(manipulation.Item, runTrigger));
    }

    /// <summary>The symbol the translation files an object under, by the index's own lookup or by its key.</summary>
    internal FSharpValueOption<int> TryObjectSymbol(QualifiedObjectReference objectRef)
    {
        var symbols = options.symbolIndex;
        if (symbols.objectNodes != null)
            return symbols.TryContextFreeObjectSymbol(objectRef);
        var key = symbols.IdReference(objectRef.Object);
        return key != null && objectSymbols.TryGetValue((objectRef.Module, key.Value), out var symbol)
            ? FSharpValueOption<int>.NewValueSome(symbol)
            : FSharpValueOption<int>.ValueNone;
    }

    /// <summary>The left side of the dot when the name is the member part of <c>Value.Name</c>.</summary>
    internal static Expression TryMemberOf(SemanticAnalysis.NodePath nodePath, Identifier name)
    {
        for (var cursor = nodePath; cursor != null; cursor = cursor.Parent)
        {
            if (cursor is SemanticAnalysis.NodePath.DotStep dot)
            {
                var rhs = dot.Item.Node.Rhs;
                var memberName = rhs is Expression.Call call ? call.Item.Item1 : rhs is Expression.Identifier id ? id.Item : (Identifier?)null;
                return memberName != null && memberName.Value.Position.Equals(name.Position) ? dot.Item.Node.Lhs : null;
            }
        }
        return null;
    }

    /// <summary>The table of the record variable or parameter left of a record method's dot.</summary>
    internal FSharpValueOption<int> TryRecordTable(int symbol, SemanticAnalysis.NodePath nodePath, Expression record)
    {
        if (record is not Expression.Identifier recordName)
            return FSharpValueOption<int>.ValueNone;
        var typed = nodePath.Resolve(recordName.Item, options.symbolIndex) switch
        {
            SemanticAnalysis.DeclarationReference.VariableDeclarationReference v => v.Item1,
            SemanticAnalysis.DeclarationReference.ParameterDeclarationReference p => p.Item1,
            _ => (TypedIdentifier?)null,
        };
        var table = typed == null ? FSharpValueOption<ObjectReference>.ValueNone : Vallavan.Syntax.Extensions.SyntaxExtensions.TryObjectReference(typed.Value.Type);
        if (!table.IsValueSome || table.Value.Type != ObjectType.Table)
            return FSharpValueOption<int>.ValueNone;
        // The AL index finds the table as this object sees it (its module's dependencies).
        return options.symbolIndex.objectNodes != null
            ? options.symbolIndex.TryObjectSymbol(symbol, table.Value)
            : TryObjectSymbol(new QualifiedObjectReference(nodePath.ModuleId, table.Value));
    }

    /// <summary>The local key of the procedure or trigger whose code holds the path.</summary>
    internal static FSharpValueOption<int> CallerKey(SemanticAnalysis.NodePath nodePath)
    {
        for (var cursor = nodePath; cursor != null; cursor = cursor.Parent)
        {
            if (cursor is SemanticAnalysis.NodePath.ProcedureStep { Item.Node: ProcedureDeclaration.ProcedureDefinition definition })
                return FSharpValueOption<int>.NewValueSome(definition.Item.Item1.Item3.Position.StartIndex);
            if (cursor is SemanticAnalysis.NodePath.TriggerStep trigger)
                return FSharpValueOption<int>.NewValueSome(trigger.Item.Node.Identifier.Position.StartIndex);
        }
        return FSharpValueOption<int>.ValueNone;
    }

    /// <summary>
    /// Combiners that keep each name (arguments null) and each call (with its arguments) with
    /// the path it stands at; the other syntax folds as the base combiners fold it.
    /// </summary>
    internal static Combiners<SemanticAnalysis.NodePath, int> CallSiteCombiners(SemanticAnalysis.NodePath top, List<(SemanticAnalysis.NodePath, Identifier, FSharpList<Expression>)> sites)
    {
        var baseCombiners = SuperCombiner.CreateCombiners<SemanticAnalysis.NodePath, int>(top, 0, FuncConvert.FromFunc((int a, int b) => a + b));
        var e = baseCombiners.ExpCombiners;
        var expCombiners = new ExpCombiners<SemanticAnalysis.NodePath, int>(
            e.fExpressionEmpty, e.fIdentifierSequence, e.fExpressionSequence,
            FuncConvert.FromFunc((SemanticAnalysis.NodePath nodePath, Identifier id) =>
            {
                sites.Add((nodePath, id, null));
                return 1;
            }),
            e.fQualifiedName, e.fBigInt, e.fBracketedExp,
            FuncConvert.FromFunc((SemanticAnalysis.NodePath nodePath, Identifier id, Folded<Expression, int> arguments, System.Collections.Immutable.ImmutableArray<Position> _) =>
            {
                sites.Add((nodePath, id, ListModule.OfSeq(Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(arguments.Source))));
                return arguments.Result + 1;
            }),
            e.fDate, e.fDateTime, e.fFalse, e.fInt, e.fUnaryOp, e.fBinaryOp, e.fConditional, e.fArrayRef, e.fIn, e.fReal, e.fString, e.fTime, e.fTrue);
        return new Combiners<SemanticAnalysis.NodePath, int>(
            baseCombiners.StmtCombiners, expCombiners, baseCombiners.CodeCombiners, baseCombiners.PropertyCombiners, baseCombiners.PageCombiners,
            baseCombiners.ReportCombiners, baseCombiners.TableCombiners, baseCombiners.QueryCombiners, baseCombiners.XmlPortCombiners,
            baseCombiners.EnumCombiners, baseCombiners.DotNetCombiners, baseCombiners.ObjectCombiners);
    }

    /// <summary>
    /// The procedures (with their scope) and triggers (scope null) of an object, in source order,
    /// each with its body (null when it has none) and the innermost page control or action or report
    /// data item that holds it (null for none); and the procedure definitions that carry annotations.
    /// </summary>
    internal static void FindDeclarations(object node, List<(Identifier, ProcedureScope, Statement, (NodeLabel, Identifier)?)> declarations,
        List<ProcedureDeclaration.ProcedureDefinition> annotated, (NodeLabel, Identifier)? owner)
    {
        switch (node)
        {
            case ProcedureDeclaration.ProcedureDefinition p:
                declarations.Add((p.Item.Item1.Item3, p.Item.Item1.Item2, p.Item.Item2?.Value.Item2, owner));
                if (!p.Item.Item1.Item1.IsEmpty)
                    annotated.Add(p);
                return;
            case Trigger t:
                declarations.Add((t.Identifier, null, t.Body?.Item2, owner));
                return;
            case Statement or Expression:
                return;
        }
        owner = Owner(node) ?? owner;
        foreach (var part in Parts(node))
            FindDeclarations(part, declarations, annotated, owner);
    }

    /// <summary>The node label and name of a page field, user control or action, or of a report data item: the kinds that hold triggers.</summary>
    internal static (NodeLabel, Identifier)? Owner(object node) => node switch
    {
        ConcretePageControl.FieldControl c => (NodeLabel.FieldControl, c.Name),
        ConcretePageControl.UserControl c => (NodeLabel.UserControl, c.Name),
        ConcretePageAction.RealPageAction a => (NodeLabel.PageAction, a.Name),
        ConcretePageAction.FileUploadAction a => (NodeLabel.FileUploadAction, a.Name),
        ReportDataItem d => (NodeLabel.ReportDataItem, d.Name),
        _ => null,
    };

    /// <summary>
    /// The syntax below a node: the members of tuples, the elements of lists, the value of an
    /// option and the items of the syntax unions and the fields of its records.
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
            .Where(p => (p.Name.StartsWith("Item", StringComparison.Ordinal) || p.IsDefined(typeof(CompilationMappingAttribute))) && p.GetIndexParameters().Length == 0)
            .Select(p => p.GetValue(node));
    }
}
