using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Syntax.AlPrismPath;
using Vallavan.Workspace;
using static Vallavan.Folder.Folder;
using static Vallavan.Semantics.SemanticAnalysis;
using static Vallavan.Syntax.Statement;
using static Vallavan.Syntax.Expression;

namespace Vallavan.Semantics.PrismPath
{
using PrismPath = Vallavan.Syntax.AlPrismPath.PrismPath;
using PrismPathStep = Vallavan.Syntax.AlPrismPath.PrismPathStep;
using PrismPathModule = Vallavan.Syntax.AlPrismPath.PrismPathModule;
    [RequireQualifiedAccess]
    public static partial class PrismPathResolution
    {
        /// <summary>
        /// Lists every node path of one object by walking it with IterNodePath and collecting each
        /// visited path in visit order. The result is empty when the walk reports nothing.
        /// </summary>
        public static ImmutableArray<NodePath> GetNodePaths(AlObject alObject, Guid moduleId, int objectSymbol)
        {
            // The starting capacity of 25 only presizes the builder. The builder still grows past
            // it, so it sets no limit on the result.
            var nodePathsBuilder = ImmutableArray.CreateBuilder<NodePath>(25);

            IterNodePath(
                FuncConvert.FromAction<NodePath>(ctx => nodePathsBuilder.Add(ctx)),
                alObject,
                moduleId,
                objectSymbol
                );

            return nodePathsBuilder.ToImmutable();
        }

        public static FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError> ResolveLocalPath(
            PrismPath localPath,
            int objectSymbol,
            Guid moduleId,
            AlObject alObject,
            WorkspaceSymbolIndex symbols)
        {
            var validationErrors = PrismPathModule.ValidateLocal(localPath);

            // A non-null tail means the error list has at least one element, which is the same as
            // a non-empty list. Any error stops resolution before the object is walked.
            if (validationErrors.TailOrNull is not null)
            {
                return FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewError(PrismPathResolutionError.NewValidationError(validationErrors));
            }

            // A null tail means the step list is empty. A path with no steps names the object
            // itself, so this returns its metadata location without walking any nodes.
            if (localPath.Steps.TailOrNull is null)
            {
                NodePath objectMetadataNodePath = NodePath.NewObjectStep(
                            new Step<AlObject>(
                                alObject,
                                NodePath.NewTop(
                                    new ObjectMetadataStep(
                                        moduleId,
                                        objectSymbol
                                        )
                                    ))
                    );

                return FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewOk(FSharpOption<NodePath>.Some(objectMetadataNodePath));
            }

            // Counts the candidates seen so far, starting at 1, so it compares directly with the
            // 1-based overload number. A path without an explicit overload is treated as overload
            // 1.
            var maxOverload = 1;

            var (strippedPath, overload) = PrismPathModule.TryExtractOverload(localPath)
                is { } maybeOverload
                    ? maybeOverload.Value
                    : Tuple.Create(localPath, 1);

            // The callback cannot return a value, so the first hit is stored in this shared cell.
            // It stays null when nothing matches, and the method then returns Ok with no path.
            var result = new FSharpRef<FSharpOption<NodePath>>(null);

            IterNodePath(
                FuncConvert.FromAction<NodePath>(ctx =>
                {
                    // IterNodePath keeps visiting after a hit. This guard keeps the first stored
                    // result from being overwritten.
                    if (result.contents != null)
                    {
                        return;
                    }

                    // A path left with no steps once the overload is taken off names no node: each
                    // visit up to the requested overload only advances the counter and never
                    // compares paths.
                    if (strippedPath.Steps.IsEmpty && maxOverload <= overload)
                    {
                        maxOverload++;
                        return;
                    }

                    var ctxLocalPath = LocalPathOf(ctx);

                    // Visit ctx.LocalPath equality with localPath
                    if (strippedPath.Equals(ctxLocalPath))
                    {
                        // Only the match whose running count equals the requested overload is
                        // kept. For example, with overload 3 the first two matches raise the
                        // counter to 3, and the third match is returned.
                        if (maxOverload == overload)
                        {
                            result.contents = FSharpOption<NodePath>.Some(ctx);
                            return;
                        }

                        maxOverload++;
                    }
                }),
                alObject,
                moduleId,
                objectSymbol
                );

            return FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>.NewOk(result.contents);
        }

        /// <summary>
        /// Resolves a full path in stages: global validation, then local validation, then the
        /// module-name check, then a module lookup, and finally a walk of the object. Each stage
        /// returns an Error result before the next one runs, and the whole computation is deferred
        /// until the async is started.
        /// </summary>
        public static FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ResolveAsync(PrismPath path, WorkspaceSymbolIndex symbols)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new PathResolutionThunk(path, symbols));
#if STAGED_RESOLVE_ASYNC // earlier staged form of the same resolution, written against an older path API
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() =>
                {
                    var globalPathValidationErrors = path.ValidateGlobal;

                    if (!globalPathValidationErrors.IsEmpty)
                    {
                        return Async.Return(FSharpResult<
                            FSharpOption<NodePath>,
                            PrismPathResolutionError>.NewError(PrismPathResolutionError.NewValidationError(globalPathValidationErrors)));
                    }

                    // Local validation runs only after global validation has passed, so Split is
                    // only called on a path that passed the global check.
                    var (globalPath, localPath) = path.Split;

                    var localPathValidationErrors = PrismPathModule.ValidateLocal(localPath);

                    if (!localPathValidationErrors.IsEmpty)
                    {
                        return Async.Return(FSharpResult<
                            FSharpOption<NodePath>,
                            PrismPathResolutionError>.NewError(PrismPathResolutionError.NewValidationError(localPathValidationErrors)));
                    }

                    // If the path names a module, any Invalid, Unresolved or Ambiguous outcome
                    // becomes a module-name error. If it names no module, only the first local
                    // step is checked: an identifier node step with a symbol that resolves to
                    // Invalid is reported as a syntax error, and every other case passes.
                    var moduleNameErrors = globalPath.ModuleName
                        .IfSome(
                            moduleNamePath =>
                            {
                                var resolvedModuleName = ResolveModuleName(symbols, moduleNamePath.Ast);

                                return resolvedModuleName switch
                                {
                                    ModuleNameIdentifier.Invalid i => FSharpOption<PrismPathResolutionError>.Some(
                                        PrismPathResolutionError.NewModuleName(ModuleNameErrors.NewSyntaxError(i.Item1))),
                                    ModuleNameIdentifier.Unresolved => FSharpOption<PrismPathResolutionError>.Some(
                                        PrismPathResolutionError.NewModuleName(ModuleNameErrors.NewUnresolvedName())),
                                    ModuleNameIdentifier.Ambiguous i => FSharpOption<PrismPathResolutionError>.Some(
                                        PrismPathResolutionError.NewModuleName(ModuleNameErrors.NewAmbiguousName(i.Item1))),
                                    _ => FSharpOption<PrismPathResolutionError>.None
                                };
                            })
                        .Or(
                            localPath.Steps.HeadOrNull is
                                {
                                    Kind: PrismStepKind.Node,
                                    NodeStep:
                                    {
                                        Kind: PrismNodeKind.Identifier,
                                        Symbol:
                                        {
                                        IsSome: true,
                                            Value:
                                        {
                                        Item1.Symbol: var nodeSymbol
                                        }
                                        },
                                    },
                                } nodeStep
                                && ResolveNodeSymbol(symbols, nodeStep.Symbol.Value.Item1) is
                                ModuleNameIdentifier.Invalid i
                                ? FSharpOption<PrismPathResolutionError>.Some(
                                    PrismPathResolutionError.NewModuleName(ModuleNameErrors.NewSyntaxError(i.Item1)))
                                : FSharpOption<PrismPathResolutionError>.None
                            );

                    if (moduleNameErrors.IsSome)
                    {
                        return Async.Return(FSharpResult<
                            FSharpOption<NodePath>,
                            PrismPathResolutionError>.NewError(moduleNameErrors.Value));
                    }

                    // Holds the module identifier string only when the path names a module. In
                    // that case the index is fetched by that name. Otherwise the first index
                    // the symbols yield is used.
                    var indexResult = globalPath.ModuleName
                        .IfSome(name => FSharpOption<string>.Some(ResolveIdentifier(symbols, name.Ast)))
                        .DefaultValue(FSharpOption<string>.None);

                    return Async.Run(FSharpOption<string>.get_IsSome(indexResult)
                        ? symbols.GetIndexAsync(indexResult.Value)
                        : Task.FromResult(symbols.First())).Map(
                        index =>
                        {
                            // A named lookup gives the module id directly. The unnamed case takes
                            // it from the index's path value instead.
                            var moduleId = FSharpOption<string>.get_IsSome(indexResult)
                                ? index.ModuleId
                                : index.Path.Value.ModuleId;

                            return moduleId;
                        }).Bind(moduleId => symbols.ContainsModuleAsync(moduleId).Bind(
                            moduleExists =>
                            {
                                // Modules missing from the workspace are rejected before any
                                // object or node data is requested.
                                if (!moduleExists)
                                {
                                    return Async.Return(
                                        FSharpResult<
                                            FSharpOption<NodePath>,
                                            PrismPathResolutionError>.NewError(PrismPathResolutionError.NewNoSuchModule()));
                                }

                                return symbols.GetAlObjectsAsync(moduleId).Bind(
                                    alObjects =>
                                        symbols.GetTopNodeAsyncAs<NodeData.AlObject>(moduleId).Map(
                                            alObject =>
                                            {
                                                // Any exception thrown while building or walking the
                                                // object is reported as a ParsingError result rather
                                                // than propagated through the async.
                                                try
                                                {
                                                    if (localPath.Steps.TailOrNull is null)
                                                    {
                                                        // The object id comes from the entry whose symbol
                                                        // matches the top node. If no entry matches,
                                                        // SingleOrDefault yields a default entry, and if
                                                        // several match it throws, which the catch turns
                                                        // into a ParsingError.
                                                        var objectId = alObjects.SingleOrDefault(x => x.AlObject.Symbol == alObject.Symbol).AlObject.ObjectId.Value;

                                                        NodePath objectMetadataNodePath = NodePath.NewObjectStep(
                                                            new Step<AlObject>(
                                                                alObject.AlObject,
                                                                NodePath.NewTop(
                                                                    new ObjectMetadataStep(
                                                                        moduleId,
                                                                        objectId
                                                                        )
                                                                    ))
                                                            );

                                                        return FSharpResult<
                                                        FSharpOption<NodePath>,
                                                        PrismPathResolutionError>.NewOk(FSharpOption<NodePath>.Some(objectMetadataNodePath));
                                                    }

                                                    // The overload counting is that of ResolveLocalPath.
                                                    // A leading identifier step and a path that names no
                                                    // node are answered before it, below.
                                                    var maxOverload = 1;

                                                    var (strippedPath, overload) = PrismPathModule.TryExtractOverload(localPath)
                                                        is { } maybeOverload
                                                            ? maybeOverload.Value
                                                            : Tuple.Create(localPath, 1);

                                                    var result = new FSharpRef<FSharpOption<NodePath>>(null);

                                                    IterNodePath(
                                                        FuncConvert.FromAction<NodePath>(ctx =>
                                                        {
                                                            if (result.contents != null)
                                                            {
                                                                return;
                                                            }

                                                            // When the leading step resolves to an identifier,
                                                            // the result is built directly under the module and
                                                            // object metadata, with the leading step removed
                                                            // from the remaining path. This branch runs on the
                                                            // first visit and so takes priority over the
                                                            // overload checks below.
                                                            if (strippedPath.Steps.HeadOrNull is { IsNode:true, NodeStep.Symbol.IsSome: true } nodeStep && ResolveNodeSymbol(symbols, nodeStep.NodeStep.Symbol.Value.Item1).IsIdentifier)
                                                            {
                                                                var modulePath = NodePath.NewModulePath(
                                                                    new Step<ModuleWorkspacePath>(
                                                                        new ModuleWorkspacePath(
                                                                            ResolveIdentifier(symbols, path.ModuleName.Value.Ast),
                                                                            moduleId
                                                                            ),
                                                                        NodePath.NewTop(
                                                                            new ModuleMetadataStep(
                                                                                moduleId
                                                                                )
                                                                            )));

                                                                var objectMetadataNodePath = NodePath.NewObjectStep(
                                                                    new Step<AlObject>(
                                                                        alObject.AlObject,
                                                                        modulePath
                                                                        )
                                                                    );

                                                                // Dropping one step leaves the rest of the path. If
                                                                // TrySkip yields nothing, an empty step list is
                                                                // used.
                                                                result.contents = NodePath.NewNodeStep(new Step<Node>(new Node(
                                                                    nodeStep.NodeStep.Kind,
                                                                    nodeStep.NodeStep.Identifier,
                                                                    nodeStep.NodeStep.Symbol,
                                                                    PrismPathModule.TrySkip(strippedPath, 1) is { } restrippedPath ? restrippedPath.Value : PrismPath.Create(Microsoft.FSharp.Collections.ListModule.Empty<PrismStep>())
                                                                    ),
                                                                    objectMetadataNodePath
                                                                    ));

                                                                return;
                                                            }

                                                            // A path left with no steps once the overload is
                                                            // taken off names no node, as in ResolveLocalPath:
                                                            // the object's metadata path is kept, but only if
                                                            // nothing was stored earlier. Any other path goes on
                                                            // to the path comparison below.
                                                            if (strippedPath.Steps.IsEmpty && maxOverload <= overload)
                                                            {
                                                                var modulePath = NodePath.NewModulePath(
                                                                    new Step<ModuleWorkspacePath>(
                                                                        new ModuleWorkspacePath(
                                                                            ResolveIdentifier(symbols, path.ModuleName.Value.Ast),
                                                                            moduleId
                                                                            ),
                                                                        NodePath.NewTop(
                                                                            new ModuleMetadataStep(
                                                                                moduleId
                                                                                )
                                                                            )));

                                                                var objectMetadataNodePath = NodePath.NewObjectStep(
                                                                    new Step<AlObject>(
                                                                        alObject.AlObject,
                                                                        modulePath
                                                                        )
                                                                    );

                                                                // Since the guard at the top of the callback already
                                                                // returned whenever a result was set, contents is
                                                                // always null at this point, so this assignment
                                                                // always takes effect.
                                                                result.contents = result.contents ?? FSharpOption<NodePath>.Some(objectMetadataNodePath);
                                                                maxOverload++;
                                                                return;
                                                            }

                                                            var ctxLocalPath = LocalPathOf(ctx);

                                                            // Visit ctx.LocalPath equality with localPath
                                                            if (strippedPath.Equals(ctxLocalPath))
                                                            {
                                                                // Only the match whose running count equals the
                                                                // requested overload is kept.
                                                                if (maxOverload == overload)
                                                                {
                                                                    result.contents = FSharpOption<NodePath>.Some(ctx);
                                                                    return;
                                                                }

                                                                maxOverload++;
                                                            }
                                                        }),
                                                        alObject.AlObject,
                                                        moduleId,
                                                        alObject.AlObject.Symbol
                                                        );

                                                    return FSharpResult<
                                                        FSharpOption<NodePath>,
                                                        PrismPathResolutionError>.NewOk(result.contents);
                                                }
                                                catch (Exception)
                                                {
                                                    return FSharpResult<
                                                        FSharpOption<NodePath>,
                                                        PrismPathResolutionError>.NewError(PrismPathResolutionError.NewParsingError());
                                                }
                                            }));
                            }));
                }));
#endif
        }
        /// <summary>
        /// Parses the link into a path inside the deferred computation, so a parsing exception
        /// surfaces only when the async is run.
        /// </summary>
        public static FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ResolveUriAsync(
            Uri link,
            WorkspaceSymbolIndex symbols) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() => ResolveAsync(PrismPathModule.ParseUri(link, false), symbols)));
        /// <summary>
        /// Does the same as ResolveUriAsync for a raw link string. Parsing is likewise deferred
        /// until the async runs.
        /// </summary>
        public static FSharpAsync<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ResolveUriStringAsync(
            string link,
            WorkspaceSymbolIndex symbols) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() => ResolveAsync(PrismPathModule.ParseUriString(link, false), symbols)));
    }
}
