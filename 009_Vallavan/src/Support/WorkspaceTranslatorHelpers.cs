/*
 * Loads workspace objects for a dataflow-driven code graph translator and supplies small function
 * objects for its error handling and for freezing index dictionaries. Each load method builds a
 * delayed F# async that tags an activity, resolves a lookup action and awaits the workspace
 * agent's object, then starts it as a Task tied to the block options' cancellation token. Load
 * failures go to the translator's ExceptionHandler: TryHandle is asked first, and
 * RunDefaultHandler gets a rethrowing thunk only when TryHandle declines. The nested classes are
 * handlers, filters, failure thunks and key/value selectors shaped for those calls.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Support
{
    internal static class WorkspaceTranslatorHelpers
    {
        /// <summary>
        /// Turns a failure in the syntax-loading async into a completed async, so the caller's
        /// TryWith can resume with a value instead of faulting. The result is the default
        /// ModuleItem, reached only when TryHandle accepts the exception or when the default
        /// handler returns without invoking its thunk.
        /// </summary>
        internal static FSharpAsync<ModuleItem<AlObject>> HandleSyntaxFailure(WorkspaceCodeGraphTranslator translator, Exception ex)
        {
            ExceptionHandler<WorkspaceCodeGraphTranslatorBlock> handler = translator.options.ExceptionHandler;
            // Tags the failure as LoadObjectForSyntax; handlers such as RunHandlerWithRethrow
            // decide whether to swallow by this block value, so changing it changes what gets
            // rethrown.
            WorkspaceCodeGraphTranslatorBlock block = WorkspaceCodeGraphTranslatorBlock.LoadObjectForSyntax;
            ModuleItem<AlObject> result = default;

            if (!handler.TryHandle.Invoke(Tuple.Create(block, ex)))
            {
                // ExceptionDispatchInfo rethrows the original exception with its original stack
                // trace, rather than a new throw site inside this lambda; the default handler
                // decides whether to call the thunk at all.
                handler.RunDefaultHandler.Invoke(Tuple.Create(block, FuncConvert.FromAction(() => ExceptionDispatchInfo.Capture(ex).Throw())));
            }

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(result);
        }

        /// <summary>
        /// Loads one object for the syntax pass and returns it as a Task. A null Activity is given
        /// to Using, so the tagging call and the body both work with that value. Exceptions raised
        /// by SetReferenceTags or by reading the workspace are outside TryWith and fault the task
        /// directly.
        /// </summary>
        internal static Task<ModuleItem<AlObject>> TranslateObjectSyntaxAsync(WorkspaceCodeGraphTranslator translator, ExecutionDataflowBlockOptions blockOptions, QualifiedObjectReference objectRef)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

            FSharpAsync<ModuleItem<AlObject>> translate = builder.Delay(FuncConvert.FromFunc(() =>
                builder.Using<Activity, ModuleItem<AlObject>>(null, FuncConvert.FromFunc<Activity, FSharpAsync<ModuleItem<AlObject>>>(blockActivity =>
                {
                    ActivityQualifiedObjectReferenceExtension.SetReferenceTags(blockActivity, "object", objectRef);
                    IWorkspaceAgent workspace = translator.options.symbolIndex.Workspace;

                    // Delay defers ResolveObjectLookupAction until the async runs, so an exception
                    // from it is raised inside the TryWith below and reaches HandleSyntaxFailure
                    // instead of escaping while the async is built.
                    FSharpAsync<ModuleItem<AlObject>> load = builder.Delay(FuncConvert.FromFunc(() =>
                    {
                        ObjectLookupAction action = ObjectLookupActionExtensions.ResolveObjectLookupAction(translator.options.symbolIndex, objectRef);

                        // Bind followed by Return passes the loaded item through unchanged; the
                        // result is the workspace agent's item itself.
                        return builder.Bind(
                            IWorkspaceAgentExtensions.GetObjectAsync(workspace, objectRef, action),
                            FuncConvert.FromFunc<ModuleItem<AlObject>, FSharpAsync<ModuleItem<AlObject>>>(item => builder.Return(item)));
                    }));

                    return builder.TryWith(load, FuncConvert.FromFunc<Exception, FSharpAsync<ModuleItem<AlObject>>>(x => HandleSyntaxFailure(translator, x)));
                }))));

            // Passing no task creation options and the block's CancellationToken means cancelling
            // the dataflow block's token also cancels this async.
            return FSharpAsync.StartAsTask(translate, null, FSharpOption<CancellationToken>.Some(blockOptions.CancellationToken));
        }

        /// <summary>
        /// Same handling as HandleSyntaxFailure, but tags the failure as
        /// LoadObjectForNameResolution so handlers can treat the name-resolution pass separately.
        /// </summary>
        internal static FSharpAsync<ModuleItem<AlObject>> HandleNameResolutionFailure(WorkspaceCodeGraphTranslator translator, Exception ex)
        {
            ExceptionHandler<WorkspaceCodeGraphTranslatorBlock> handler = translator.options.ExceptionHandler;
            WorkspaceCodeGraphTranslatorBlock block = WorkspaceCodeGraphTranslatorBlock.LoadObjectForNameResolution;
            ModuleItem<AlObject> result = default;

            if (!handler.TryHandle.Invoke(Tuple.Create(block, ex)))
            {
                handler.RunDefaultHandler.Invoke(Tuple.Create(block, FuncConvert.FromAction(() => ExceptionDispatchInfo.Capture(ex).Throw())));
            }

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(result);
        }

        /// <summary>
        /// Same load pipeline as TranslateObjectSyntaxAsync, but failures inside the load are
        /// routed to HandleNameResolutionFailure.
        /// </summary>
        internal static Task<ModuleItem<AlObject>> TranslateObjectNameResolutionAsync(WorkspaceCodeGraphTranslator translator, ExecutionDataflowBlockOptions blockOptions, QualifiedObjectReference objectRef)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

            FSharpAsync<ModuleItem<AlObject>> translate = builder.Delay(FuncConvert.FromFunc(() =>
                builder.Using<Activity, ModuleItem<AlObject>>(null, FuncConvert.FromFunc<Activity, FSharpAsync<ModuleItem<AlObject>>>(blockActivity =>
                {
                    ActivityQualifiedObjectReferenceExtension.SetReferenceTags(blockActivity, "object", objectRef);
                    IWorkspaceAgent workspace = translator.options.symbolIndex.Workspace;

                    FSharpAsync<ModuleItem<AlObject>> load = builder.Delay(FuncConvert.FromFunc(() =>
                    {
                        ObjectLookupAction action = ObjectLookupActionExtensions.ResolveObjectLookupAction(translator.options.symbolIndex, objectRef);

                        return builder.Bind(
                            IWorkspaceAgentExtensions.GetObjectAsync(workspace, objectRef, action),
                            FuncConvert.FromFunc<ModuleItem<AlObject>, FSharpAsync<ModuleItem<AlObject>>>(item => builder.Return(item)));
                    }));

                    return builder.TryWith(load, FuncConvert.FromFunc<Exception, FSharpAsync<ModuleItem<AlObject>>>(x => HandleNameResolutionFailure(translator, x)));
                }))));

            return FSharpAsync.StartAsTask(translate, null, FSharpOption<CancellationToken>.Some(blockOptions.CancellationToken));
        }

        /// <summary>
        /// A TryHandle-shaped function that declines every exception; with the handler logic above
        /// this makes RunDefaultHandler run on every failure.
        /// </summary>
        internal sealed class AlwaysFalseFilter : FSharpFunc<Tuple<WorkspaceCodeGraphTranslatorBlock, Exception>, bool>
        {
            internal static readonly AlwaysFalseFilter Default = new AlwaysFalseFilter();

            internal AlwaysFalseFilter()
            {
            }

            public override bool Invoke(Tuple<WorkspaceCodeGraphTranslatorBlock, Exception> _arg1)
            {
                return false;
            }
        }

        /// <summary>
        /// A RunDefaultHandler-shaped function that runs the rethrow thunk and decides whether its
        /// exception escapes. Outside the Debug target environment, failures tagged
        /// TranslateObjectSyntax or TranslateObjectNameResolution are swallowed; every other block,
        /// and every block in Debug, rethrows. For example, a LoadObjectForSyntax failure is
        /// rethrown in every environment, while a TranslateObjectSyntax failure in a non-Debug
        /// build returns normally.
        /// </summary>
        internal sealed class RunHandlerWithRethrow : FSharpFunc<Tuple<WorkspaceCodeGraphTranslatorBlock, FSharpFunc<Unit, Unit>>, Unit>
        {
            internal static readonly RunHandlerWithRethrow Default = new RunHandlerWithRethrow();

            internal RunHandlerWithRethrow()
            {
            }

            public override Unit Invoke(Tuple<WorkspaceCodeGraphTranslatorBlock, FSharpFunc<Unit, Unit>> tupledArg)
            {
                WorkspaceCodeGraphTranslatorBlock block = tupledArg.Item1;
                FSharpFunc<Unit, Unit> handler = tupledArg.Item2;

                try
                {
                    handler.Invoke(null);
                }
                catch
                {
                    bool ignoreSyntax = !PrismEnv.TargetEnvironment.Equals(PrismTargetEnvironment.Debug)
                        && block.Equals(WorkspaceCodeGraphTranslatorBlock.TranslateObjectSyntax);

                    if (!ignoreSyntax)
                    {
                        bool ignoreNameResolution = !PrismEnv.TargetEnvironment.Equals(PrismTargetEnvironment.Debug)
                            && block.Equals(WorkspaceCodeGraphTranslatorBlock.TranslateObjectNameResolution);

                        if (!ignoreNameResolution)
                        {
                            // A bare throw keeps the exception and stack trace that the thunk
                            // raised.
                            throw;
                        }
                    }
                }

                // Unit is returned as null, which is how F# represents the unit value.
                return null;
            }
        }

        /// <summary>
        /// A thunk for the default handler that wraps the syntax-translation exception in a new
        /// Exception naming the object and module. The inner stack trace is copied into the message
        /// text as well as kept as the inner exception.
        /// </summary>
        internal sealed class SyntaxTranslationFailure : FSharpFunc<Unit, Unit>
        {
            public ModuleItem<AlObject> alObject;
            public Exception ex;
            public FSharpRef<Unit> result;

            internal SyntaxTranslationFailure(ModuleItem<AlObject> alObject, Exception ex, FSharpRef<Unit> result)
            {
                this.alObject = alObject;
                this.ex = ex;
                this.result = result;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                throw new Exception($"Graph syntax translate failure for object {alObject.Item.NameReference} in module {alObject.ModuleId}. Inner stack trace: {ex.StackTrace}", ex);
            }
        }

        /// <summary>
        /// Same thunk as SyntaxTranslationFailure, with a message naming the name-resolution pass.
        /// </summary>
        internal sealed class NameResolutionFailure : FSharpFunc<Unit, Unit>
        {
            public ModuleItem<AlObject> alObject;
            public Exception ex;
            public FSharpRef<Unit> result;

            internal NameResolutionFailure(ModuleItem<AlObject> alObject, Exception ex, FSharpRef<Unit> result)
            {
                this.alObject = alObject;
                this.ex = ex;
                this.result = result;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                throw new Exception($"Graph name resolution translate failure for object {alObject.Item.NameReference} in module {alObject.ModuleId}. Inner stack trace: {ex.StackTrace}", ex);
            }
        }

        /// <summary>
        /// Projects an index node to its descriptor; Default is a shared instance, since the
        /// function has no state.
        /// </summary>
        internal sealed class SelectDescriptor : FSharpFunc<ObjectSymbolIndexNode, Vallavan.Index.ObjectDescriptor>
        {
            internal static readonly SelectDescriptor Default = new SelectDescriptor();

            internal SelectDescriptor()
            {
            }

            public override Vallavan.Index.ObjectDescriptor Invoke(ObjectSymbolIndexNode node)
            {
                return node.Descriptor;
            }
        }

        internal static class FrozenKeySelector
        {
            internal static int Invoke(KeyValuePair<int, FrozenDictionary<string, long>> kv)
            {
                return kv.Key;
            }
        }

        /// <summary>
        /// Freezes the inner dictionary with an ordinal case-insensitive comparer, so lookups for
        /// names that differ only in letter case, such as "Customer" and "CUSTOMER", find the same
        /// entry.
        /// </summary>
        internal static class FrozenDictionarySelector
        {
            internal static FrozenDictionary<string, long> Invoke(KeyValuePair<int, FrozenDictionary<string, long>> kv)
            {
                return kv.Value.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// A failure thunk for interface-implementation name resolution; the message shows the
        /// current value of the shared option reference when the thunk runs, not when it was
        /// created.
        /// </summary>
        internal sealed class InterfaceResolutionFailure : FSharpFunc<Unit, Unit>
        {
            public FSharpRef<FSharpOption<int>> currentObjectRef;
            public Exception ex;
            public FSharpRef<Unit> result;

            internal InterfaceResolutionFailure(FSharpRef<FSharpOption<int>> currentObjectRef, Exception ex, FSharpRef<Unit> result)
            {
                this.currentObjectRef = currentObjectRef;
                this.ex = ex;
                this.result = result;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                throw new Exception($"Graph interface impl. name resolution translate failure for object {currentObjectRef.Value}. Inner stack trace: {ex.StackTrace}", ex);
            }
        }

        internal static class SelectTypeIdKey
        {
            internal static TypeId Invoke(KeyValuePair<TypeId, IReadOnlyDictionary<string, long>> kv)
            {
                return kv.Key;
            }
        }

        internal static class SelectNameKey
        {
            internal static string Invoke(KeyValuePair<string, long> kv)
            {
                return kv.Key;
            }
        }

        internal static class SelectValue
        {
            internal static long Invoke(KeyValuePair<string, long> kv)
            {
                return kv.Value;
            }
        }

        internal static class SelectIntKey
        {
            internal static int Invoke(KeyValuePair<int, IReadOnlyDictionary<int, long>> kv)
            {
                return kv.Key;
            }
        }

        /// <summary>
        /// Unlike FrozenDictionarySelector, integer keys are frozen with the default equality
        /// comparer.
        /// </summary>
        internal static class FrozenIntDictionarySelector
        {
            internal static FrozenDictionary<int, long> Invoke(KeyValuePair<int, IReadOnlyDictionary<int, long>> kv)
            {
                return kv.Value.ToFrozenDictionary();
            }
        }

        internal static class SelectTableKey
        {
            internal static int Invoke(KeyValuePair<int, IReadOnlyDictionary<int, long>> kv)
            {
                return kv.Key;
            }
        }

        /// <summary>
        /// Does the same work as FrozenIntDictionarySelector for table-keyed entries.
        /// </summary>
        internal static class FrozenTableSelector
        {
            internal static FrozenDictionary<int, long> Invoke(KeyValuePair<int, IReadOnlyDictionary<int, long>> kv)
            {
                return kv.Value.ToFrozenDictionary();
            }
        }
    }
}
