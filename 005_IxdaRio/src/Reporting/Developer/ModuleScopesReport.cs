/*
 * Builds the F# async that emits one module's section of the report through an
 * IModuleScopeDeveloperWriter. The writer always receives WriteModuleStart first and
 * WriteModuleStop last. In between come the module's dependencies and in-scope objects, each as an
 * optional start, items, stop block, and only when the module has a scope in the symbol index.
 * Each Bind class runs computation1 and then its part2 continuation via AsyncPrimitives.Bind. Each
 * ContinueWith class ignores the unit result and returns a prebuilt computation, which is how
 * every step is put after the previous one. The trailer classes follow the same pattern for
 * WriteTrailer.
 */
namespace IxdaRio.Reporting.Developer {
    using System;
    using System.Linq;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Vallavan.Index;
    using Vallavan.Syntax;
    using Vallavan.Workspace;

    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ModuleScopesReport {
        // writes a single module dependency
        [Serializable]
        internal sealed class DependentModuleWriter : FSharpFunc<Guid, FSharpAsync<Unit>> {
            /// <summary>
            /// Passed with each dependency id to ToModuleDescriptor, which builds the descriptor
            /// that gets written.
            /// </summary>
            public Options options;
            public IModuleScopeDeveloperWriter writer;

            internal DependentModuleWriter(Options options, IModuleScopeDeveloperWriter writer) {
                this.options = options;
                this.writer = writer;
            }

            public override FSharpAsync<Unit> Invoke(Guid dependencyId) {
                // The write happens synchronously when the For loop applies this function to a
                // dependency id. Zero then completes the step with no further work.
                ModuleDescriptor dependant = ToModuleDescriptor(options, dependencyId);
                writer.WriteDependentModule(dependant);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class DependentModulesStopper : FSharpFunc<Unit, FSharpAsync<Unit>> {
            /// <summary>
            /// Ends the dependencies block. It is wrapped in Delay, so the stop is written only
            /// when its async runs, after every dependency.
            /// </summary>
            public IModuleScopeDeveloperWriter writer;

            internal DependentModulesStopper(IModuleScopeDeveloperWriter writer) {
                this.writer = writer;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                writer.WriteDependentModulesStop();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class ContinueWithDependentModulesStop : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public FSharpAsync<Unit> computation2;

            internal ContinueWithDependentModulesStop(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                // Ignores the unit result of the finished step and returns the stored computation,
                // so the stop step runs next.
                return computation2;
            }
        }

        [Serializable]
        internal sealed class BindDependentModules : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindDependentModules(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                // Bind starts computation1 and applies part2 to its result when it completes. If
                // computation1 throws or is cancelled, part2 does not run, so the stop marker is
                // not written.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        // writes a single in-scope object together with its originating module
        [Serializable]
        internal sealed class InScopeObjectWriter : FSharpFunc<ObjectReference, FSharpAsync<Unit>> {
            public Options options;
            public IModuleScopeDeveloperWriter writer;

            internal InScopeObjectWriter(Options options, IModuleScopeDeveloperWriter writer) {
                this.options = options;
                this.writer = writer;
            }

            public override FSharpAsync<Unit> Invoke(ObjectReference inScopeObjectRef) {
                WorkspaceSymbolIndex symbols = options.symbolIndex;

                // find the module that this object is defined in (or originates from)
                FSharpOption<ObjectSymbolIndexNode> node =
                    symbols.TryExactlyOneObjectNode(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, inScopeObjectRef));
                // If no single node was found, the object is skipped.
                if (node == null) {
                    // F# represents None as null, so this check catches the no-result case;
                    // nothing at all is written for such an object.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // A module missing from the index is written by its id alone (ToModuleDescriptor).
                Guid inScopeModuleId = node.Value.ModuleId;

                // The descriptor comes from the found node's module id, not from the module whose
                // scope is being written.
                ModuleDescriptor inScopeModule = ToModuleDescriptor(options, inScopeModuleId);
                writer.WriteInScopeObject(inScopeObjectRef, inScopeModule);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class InScopeObjectsStopper : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public IModuleScopeDeveloperWriter writer;

            internal InScopeObjectsStopper(IModuleScopeDeveloperWriter writer) {
                this.writer = writer;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                // Ends the in-scope objects block, and runs only after the per-object loop has
                // completed.
                writer.WriteInScopeObjectsStop();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class ContinueWithInScopeObjectsStop : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public FSharpAsync<Unit> computation2;

            internal ContinueWithInScopeObjectsStop(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                // Returns the delayed stop step once every in-scope object has been written.
                return computation2;
            }
        }

        [Serializable]
        internal sealed class BindInScopeObjects : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindInScopeObjects(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                // Puts the objects loop first and the in-scope objects stop marker after it.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        // write all object symbols associated with a module
        [Serializable]
        internal sealed class InScopeObjectsWriter : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public Options options;
            public IModuleScopeDeveloperWriter writer;
            /// <summary>
            /// Scope of the module being written; its InScopeObjects list drives the loop.
            /// </summary>
            public ModuleSymbolIndex<SymbolContext> scope;

            internal InScopeObjectsWriter(Options options, IModuleScopeDeveloperWriter writer, ModuleSymbolIndex<SymbolContext> scope) {
                this.options = options;
                this.writer = writer;
                this.scope = scope;
            }

            /// <summary>
            /// Runs when its delayed async starts, which is after the dependencies block has
            /// finished. So WriteInScopeObjectsStart is emitted at that point, not when the
            /// module's async is built.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit) {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // An empty object list writes neither the start nor the stop marker, so a module
                // without in-scope objects has no empty block.
                if (Enumerable.Any<ObjectReference>(scope.InScopeObjects)) {
                    writer.WriteInScopeObjectsStart();
                    // For walks InScopeObjects in order and runs each object's async to completion
                    // before the next one.
                    FSharpAsync<Unit> objects = builder.For<ObjectReference>(scope.InScopeObjects, new InScopeObjectWriter(options, writer));
                    FSharpAsync<Unit> stop = builder.Delay<Unit>(new InScopeObjectsStopper(writer));
                    return AsyncPrimitives.MakeAsync<Unit>(new BindInScopeObjects(objects, new ContinueWithInScopeObjectsStop(stop)));
                }
                return builder.Zero();
            }
        }

        [Serializable]
        internal sealed class ContinueWithInScopeObjects : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public FSharpAsync<Unit> computation2;

            internal ContinueWithInScopeObjects(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                // Hands over the delayed in-scope objects step once the dependencies block has
                // completed.
                return computation2;
            }
        }

        [Serializable]
        internal sealed class BindModuleScope : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindModuleScope(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                // Orders the module body: the dependencies block first, then the in-scope objects.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed class ModuleEndWriter : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public IModuleScopeDeveloperWriter writer;

            internal ModuleEndWriter(IModuleScopeDeveloperWriter writer) {
                this.writer = writer;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                // Closes the module. It is bound after the body, so it runs whether or not the
                // module had a scope, but not if the body fails.
                writer.WriteModuleStop();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class ContinueWithModuleStop : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public FSharpAsync<Unit> computation2;

            internal ContinueWithModuleStop(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                // Returns the delayed module-end step after the body completes.
                return computation2;
            }
        }

        [Serializable]
        internal sealed class BindModuleBody : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindModuleBody(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                // Runs the module body and then the WriteModuleStop step.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        // writes a module with its dependencies and in-scope objects
        [Serializable]
        internal sealed class ModuleStartWriter : FSharpFunc<ModuleDefinition, FSharpAsync<Unit>> {
            public Options options;
            public IModuleScopeDeveloperWriter writer;

            internal ModuleStartWriter(Options options, IModuleScopeDeveloperWriter writer) {
                this.options = options;
                this.writer = writer;
            }

            /// <summary>
            /// WriteModuleStart, and WriteDependentModulesStart when there are dependencies, are
            /// written while this method runs, before the returned async starts. Everything else is
            /// written only when that async runs. The returned async must therefore finish before
            /// the next module's Invoke, or markers from two modules interleave.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(ModuleDefinition modDef) {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                writer.WriteModuleStart(new ModuleDescriptor(modDef.Id, modDef.Name, modDef.Version));

                FSharpAsync<Unit> body;
                // A module with no scope in the index gets only its start and stop markers, with
                // no dependency or object blocks.
                FSharpValueOption<ModuleSymbolIndex<SymbolContext>> found = options.symbolIndex.FindModuleScope(modDef.Id);
                if (found.IsSome) {
                    ModuleSymbolIndex<SymbolContext> scope = found.Item;

                    FSharpAsync<Unit> dependents;
                    // No dependencies means neither marker is written. Dependencies [a, b] give
                    // the sequence DependentModulesStart, a, b, DependentModulesStop.
                    if (Enumerable.Any<Guid>(scope.Dependencies)) {
                        // write module dependencies
                        writer.WriteDependentModulesStart();
                        FSharpAsync<Unit> dependencies = builder.For<Guid>(scope.Dependencies, new DependentModuleWriter(options, writer));
                        FSharpAsync<Unit> stop = builder.Delay<Unit>(new DependentModulesStopper(writer));
                        dependents = AsyncPrimitives.MakeAsync<Unit>(new BindDependentModules(dependencies, new ContinueWithDependentModulesStop(stop)));
                    } else {
                        dependents = builder.Zero();
                    }

                    // Delayed so that the object check and the start marker happen after the
                    // dependencies block, not while this method runs.
                    FSharpAsync<Unit> inScopeObjects = builder.Delay<Unit>(new InScopeObjectsWriter(options, writer, scope));
                    body = AsyncPrimitives.MakeAsync<Unit>(new BindModuleScope(dependents, new ContinueWithInScopeObjects(inScopeObjects)));
                } else {
                    body = builder.Zero();
                }

                FSharpAsync<Unit> moduleEnd = builder.Delay<Unit>(new ModuleEndWriter(writer));
                // Example: a scoped module with one dependency and no objects makes the writer see
                // ModuleStart, DependentModulesStart, DependentModule, DependentModulesStop,
                // ModuleStop.
                return AsyncPrimitives.MakeAsync<Unit>(new BindModuleBody(body, new ContinueWithModuleStop(moduleEnd)));
            }
        }

        [Serializable]
        internal sealed class TrailerWriter : FSharpFunc<Unit, FSharpAsync<Unit>> {
            /// <summary>
            /// Writes the report trailer when its async runs, producing no value beyond Zero.
            /// </summary>
            public IModuleScopeDeveloperWriter writer;

            internal TrailerWriter(IModuleScopeDeveloperWriter writer) {
                this.writer = writer;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                writer.WriteTrailer();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class ContinueWithTrailer : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public FSharpAsync<Unit> computation2;

            internal ContinueWithTrailer(FSharpAsync<Unit> computation2) {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                // Returns the trailer step once the preceding computation completes.
                return computation2;
            }
        }

        [Serializable]
        internal sealed class BindTrailer : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal BindTrailer(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2) {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                // Runs computation1 and then the trailer continuation, so the trailer comes after
                // the bound work. If that work fails, the trailer is skipped.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
    }
}
