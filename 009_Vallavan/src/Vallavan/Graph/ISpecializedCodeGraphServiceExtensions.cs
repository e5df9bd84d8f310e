/*
 * Extension methods that build F# async computations over ISpecializedCodeGraphService, each one
 * layered on the one before it. A node id is contextualized into a forest and turned into a
 * NodeContext. That context is asked for a semantic reference against a WorkspaceSymbolIndex, and
 * a semantic reference that is found is then resolved to a declaration reference. The
 * NavigationKey overload first maps the key to a node id and then joins the same chain. Each
 * method wraps its work in Delay, so no service call happens until the returned async is run, and
 * running it again repeats every call; a missing result at any step comes back as an F# None
 * option, which is null at runtime.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Index;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Graph;

/// <summary>
/// AutoOpen lets F# code that opens Vallavan.Graph call these functions without naming this class.
/// </summary>
[global::Microsoft.FSharp.Core.AutoOpen]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class ISpecializedCodeGraphServiceExtensions
{
    /// <summary>
    /// The argument counts {1, 1} make F# callers see this as a curried function taking the service
    /// and then the node id.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    public static global::Microsoft.FSharp.Control.FSharpAsync<NodeContext> GetNodeContextAsync(ISpecializedCodeGraphService @this, long nodeId)
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<NodeContext>(FSharpFunc<Unit, FSharpAsync<NodeContext>>.FromConverter(delegate(Unit unitVar)
        {
            // The service works on a batch of ids, so the single id is wrapped in a one-element
            // array, and the same nodeId is handed to FromForest together with the returned
            // forest.
            var computation = @this.ContextualizeNodesAsync(ImmutableArray.Create(nodeId));
            FSharpFunc<Basis.Forest<long, GraphNode>, FSharpAsync<NodeContext>> binder = FSharpFunc<Basis.Forest<long, GraphNode>, FSharpAsync<NodeContext>>.FromConverter(delegate (Basis.Forest<long, GraphNode> forest)
            {
                NodeContext value = NodeContext.FromForest(nodeId, forest);
                // The NodeContext is built synchronously, so the binder only needs an async that
                // completes at once with that value.
                return AsyncPrimitives.MakeAsync(FSharpFunc<AsyncActivation<NodeContext>, AsyncReturn>.FromConverter(delegate (AsyncActivation<NodeContext> ctxt)
                {
                    return AsyncActivation<NodeContext>.Success(ctxt, value);
                }));
            });
            // Bind runs the contextualize call and then feeds its forest to the binder under the
            // caller's activation, so cancellation and exceptions flow through unchanged.
            return AsyncPrimitives.MakeAsync(FSharpFunc<AsyncActivation<NodeContext>, AsyncReturn>.FromConverter(delegate (AsyncActivation<NodeContext> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }));
        }));
    }
    /// <summary>
    /// The counts {1, 2} group the service first and then the id and symbol index as one tupled
    /// argument for F# callers.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 2 })]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<SemanticReference>> GetSemanticReferenceAsync(ISpecializedCodeGraphService @this, long nodeId, global::Vallavan.Index.WorkspaceSymbolIndex symbols)
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.FSharpOption<SemanticReference>>(FSharpFunc<Unit, FSharpAsync<FSharpOption<SemanticReference>>>.FromConverter(delegate(Unit unitVar)
        {
            var computation = GetNodeContextAsync(@this, nodeId);
            FSharpFunc<NodeContext, FSharpAsync<FSharpOption<SemanticReference>>> binder =
                FSharpFunc<NodeContext, FSharpAsync<FSharpOption<SemanticReference>>>.FromConverter(delegate (NodeContext ctx) {
                    // The context lookup is itself asynchronous, so its async is returned directly
                    // as the rest of the computation instead of being wrapped again.
                    return ctx.TrySemanticReferenceAsync(symbols);
                });
            return AsyncPrimitives.MakeAsync(FSharpFunc<AsyncActivation<FSharpOption<SemanticReference>>, AsyncReturn>.FromConverter(delegate (AsyncActivation<FSharpOption<SemanticReference>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }));
        }));
    }
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 2 })]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference>> GetDeclarationReferenceAsync(ISpecializedCodeGraphService @this, long nodeId, global::Vallavan.Index.WorkspaceSymbolIndex symbols)
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference>>(FSharpFunc<Unit, FSharpAsync<FSharpOption<DeclarationReference>>>.FromConverter(delegate(Unit unitVar)
        {
            var computation = GetSemanticReferenceAsync(@this, nodeId, symbols);
            FSharpFunc<FSharpOption<SemanticReference>, FSharpAsync<FSharpOption<DeclarationReference>>> binder =
                FSharpFunc<FSharpOption<SemanticReference>, FSharpAsync<FSharpOption<DeclarationReference>>>.FromConverter(delegate (FSharpOption<SemanticReference> semanticReference) {
                    FSharpOption<DeclarationReference> value;
                    // A None from the semantic step is null here; it short-circuits to a None
                    // result without consulting the symbol index.
                    if (semanticReference is null)
                    {
                        value = null;
                        return AsyncPrimitives.MakeAsync(FSharpFunc<AsyncActivation<FSharpOption<DeclarationReference>>, AsyncReturn>.FromConverter(delegate (AsyncActivation<FSharpOption<DeclarationReference>> ctxt)
                        {
                            return AsyncActivation<FSharpOption<DeclarationReference>>.Success(ctxt, value);
                        }));
                    }
                    var value2 = semanticReference.Value;
                    // TryDeclarationReference is synchronous, so its option, whether Some or None,
                    // is simply wrapped in an async that completes at once.
                    value = value2.TryDeclarationReference(symbols);
                    return AsyncPrimitives.MakeAsync(FSharpFunc<AsyncActivation<FSharpOption<DeclarationReference>>, AsyncReturn>.FromConverter(delegate (AsyncActivation<FSharpOption<DeclarationReference>> ctxt)
                    {
                        return AsyncActivation<FSharpOption<DeclarationReference>>.Success(ctxt, value);
                    }));
                });
            return AsyncPrimitives.MakeAsync(FSharpFunc<AsyncActivation<FSharpOption<DeclarationReference>>, AsyncReturn>.FromConverter(delegate (AsyncActivation<FSharpOption<DeclarationReference>> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }));
        }));
    }
    /// <summary>
    /// This overload has the same shape as the node-id version but starts from a NavigationKey.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 2 })]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference>> GetDeclarationReferenceAsync(ISpecializedCodeGraphService @this, global::Vallavan.Semantics.NavigationKey key, global::Vallavan.Index.WorkspaceSymbolIndex symbols)
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference>>(FSharpFunc<Unit, FSharpAsync<FSharpOption<DeclarationReference>>>.FromConverter(delegate(Unit unitVar)
        {
            // The key-to-id lookup sits inside Delay, so it runs only when the async starts, not
            // when this method is called.
            FSharpValueOption<long> matchValue = CodeGraphServiceExtensions.TryGetNodeIdFromKey(@this, key, symbols);
            FSharpOption<DeclarationReference> value;
            // Tag 1 is ValueSome; the node-id overload's async is returned as this computation's
            // continuation, so the key lookup and the node lookup run in one started computation.
            if (matchValue.Tag == 1)
            {
                long nodeId = matchValue.Item;
                return GetDeclarationReferenceAsync(@this, nodeId, symbols);
            }
            // ValueNone means the key maps to no node, so the result is None and the graph service
            // is never asked for context.
            value = null;
            return AsyncPrimitives.MakeAsync(FSharpFunc<AsyncActivation<FSharpOption<DeclarationReference>>, AsyncReturn>.FromConverter(delegate (AsyncActivation<FSharpOption<DeclarationReference>> ctxt)
            {
                return AsyncActivation<FSharpOption<DeclarationReference>>.Success(ctxt, value);
            }));
        }));
    }
}
