  /*
   * Supplies the function objects that a fold over the syntax tree calls to gather name-resolution
   * results, plus small async steps that write each result and advance progress. Most object,
   * property, enum and assembly folders ignore the node path, names, ids and positions they
   * receive and pass on the results already folded from their children. The identifier and call
   * handlers resolve a name against the workspace symbol index and yield a result only when the
   * accept predicate approves the declaration. The writer, progress and bind closures sequence one
   * side effect after another inside an async workflow.
   */
  using System;
  using System.Collections.Generic;
  using System.Collections.Immutable;
  using Vallavan.Basis;
  using Vallavan.Workspace;
  using Vallavan.Semantics;
  using Vallavan.Index;
  using Vallavan.Syntax;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core.CompilerServices;
  using Vallavan.Folder;

namespace IxdaRio.Reporting
{
    public static partial class NameResolutionReport
    {
        internal sealed partial class PartialEnumBinder : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Stores the binder, node path, id, name and interface list next to the enum
            /// accumulator; Invoke below bases its answer on the accumulator alone.
            /// </summary>
            internal PartialEnumBinder(EnumValueBinder binder, SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, IEnumerable<NameResolutionResult>> bacc)
            {
                EnumBinder = binder;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.bacc = bacc;
            }

            /// <summary>
            /// The positions are ignored and nothing new is resolved here: the result is exactly
            /// what the fold already produced for the property and enum-value pairs beneath this
            /// node.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p)
            {
                return bacc.Result;
            }
        }

        [Serializable]
        internal sealed class ObjectEnumReferenceFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<Tuple<Property, EnumValue>, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
        {
            /// <summary>
            /// A single shared instance is enough because the folder keeps no fields of its own;
            /// per-call data goes into the thunk that Invoke creates.
            /// </summary>
            internal static readonly ObjectEnumReferenceFolder Instance = new ObjectEnumReferenceFolder();

            internal ObjectEnumReferenceFolder()
            {
            }

            /// <summary>
            /// Takes all five arguments but returns a function still waiting for the positions, so
            /// the caller applies the positions as a separate step to get the accumulated enum
            /// results.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, IEnumerable<NameResolutionResult>> bacc)
            {
                return new ObjectRefResolutionThunk(this, ctx, id, name, oref, bacc);
            }
        }

        [Serializable]
        internal sealed class ObjectRefResolutionThunk : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Captured together with the other arguments; of these, only bacc decides what Invoke
            /// returns.
            /// </summary>
            public ObjectEnumReferenceFolder OwnerFactory;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Folded<Tuple<Property, EnumValue>, IEnumerable<NameResolutionResult>> bacc;

            internal ObjectRefResolutionThunk(ObjectEnumReferenceFolder owner, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, IEnumerable<NameResolutionResult>> bacc)
            {
                OwnerFactory = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.bacc = bacc;
            }

            /// <summary>
            /// Returns the children's accumulated results unchanged, so an object reference
            /// carrying enum values adds no result of its own at this level.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p)
            {
                return bacc.Result;
            }
        }

        [Serializable]
        internal sealed class ObjectStringFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Shared instance; the folder holds no state, so one object serves every call.
            /// </summary>
            internal static readonly ObjectStringFolder Instance = new ObjectStringFolder();

            internal ObjectStringFolder()
            {
            }

            /// <summary>
            /// A string-named object node adds nothing beyond its properties: if its properties
            /// folded to two results, these same two are returned, whatever the positions are.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, string name, Folded<Property, IEnumerable<NameResolutionResult>> pracc, ImmutableArray<Position> p)
            {
                return pracc.Result;
            }
        }

        [Serializable]
        internal sealed class ObjectRefPropertyResolution : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, ObjectReference, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Shared stateless instance, as with the other pass-through folders.
            /// </summary>
            internal static readonly ObjectRefPropertyResolution Instance = new ObjectRefPropertyResolution();

            internal ObjectRefPropertyResolution()
            {
            }

            /// <summary>
            /// The same pass-through as ObjectStringFolder, with the extra object reference also
            /// left unread.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, string name, ObjectReference oref, Folded<Property, IEnumerable<NameResolutionResult>> pracc, ImmutableArray<Position> p)
            {
                return pracc.Result;
            }
        }

        [Serializable]
        internal sealed class ObjectIndexFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly ObjectIndexFolder Instance = new ObjectIndexFolder();

            internal ObjectIndexFolder()
            {
            }

            /// <summary>
            /// Pass-through for an object known by id and name: the id, name, path and positions
            /// are ignored and the property results are returned as they are.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Folded<Property, IEnumerable<NameResolutionResult>> pracc, ImmutableArray<Position> p)
            {
                return pracc.Result;
            }
        }

        [Serializable]
        internal sealed class ObjectIndexReferenceFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
        {
            /// <summary>
            /// Shared stateless instance; per-call values are captured in the thunk instead.
            /// </summary>
            internal static readonly ObjectIndexReferenceFolder Instance = new ObjectIndexReferenceFolder();

            internal ObjectIndexReferenceFolder()
            {
            }

            /// <summary>
            /// Unlike ObjectIndexFolder, this stops after five arguments and hands back a thunk, so
            /// the positions come later in their own application.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Property, IEnumerable<NameResolutionResult>> pracc)
            {
                return new PropertyRefResolutionThunk(this, ctx, id, name, oref, pracc);
            }
        }

        [Serializable]
        internal sealed class PropertyRefResolutionThunk : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Kept with the captured arguments; only pracc determines what Invoke yields.
            /// </summary>
            public ObjectIndexReferenceFolder OwnerFactory;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Folded<Property, IEnumerable<NameResolutionResult>> pracc;

            internal PropertyRefResolutionThunk(ObjectIndexReferenceFolder owner, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Property, IEnumerable<NameResolutionResult>> pracc)
            {
                OwnerFactory = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pracc = pracc;
            }

            /// <summary>
            /// Ignores p and yields the property results folded beneath this object reference.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p)
            {
                return pracc.Result;
            }
        }

        [Serializable]
        internal sealed class NamedPropertyResolution : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly NamedPropertyResolution Instance = new NamedPropertyResolution();

            internal NamedPropertyResolution()
            {
            }

            /// <summary>
            /// A named property contributes nothing of its own; the results of its children pass
            /// straight through.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, string name, Folded<Property, IEnumerable<NameResolutionResult>> pracc, ImmutableArray<Position> p)
            {
                return pracc.Result;
            }
        }

        [Serializable]
        internal sealed class DotNetAssemblyPropertyFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, Folded<DotNetAssembly, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly DotNetAssemblyPropertyFolder Instance = new DotNetAssemblyPropertyFolder();

            internal DotNetAssemblyPropertyFolder()
            {
            }

            /// <summary>
            /// Merges the two child accumulations for one node into one sequence.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, Folded<DotNetAssembly, IEnumerable<NameResolutionResult>> dnaacc)
            {
                // Append is lazy and keeps the order: property results come first, then assembly
                // results, so two property results P1, P2 and one assembly result A1 enumerate as
                // P1, P2, A1.
                return SeqModule.Append(pacc.Result, dnaacc.Result);
            }
        }

        [Serializable]
        internal sealed class AssemblyResolutionSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<Tuple<Property, DotNetAssembly>, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly AssemblyResolutionSelector Instance = new AssemblyResolutionSelector();

            internal AssemblyResolutionSelector()
            {
            }

            /// <summary>
            /// The name and positions are ignored; the results already folded for the property and
            /// assembly pairs are returned unchanged.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, string name, Folded<Tuple<Property, DotNetAssembly>, IEnumerable<NameResolutionResult>> bacc, ImmutableArray<Position> p)
            {
                return bacc.Result;
            }
        }

        /// <summary>
        /// A sequence of at most one result: the resolved declaration, reported only when accept
        /// approves it.
        /// </summary>
        [Serializable]
        internal sealed class DeclarationResolutionEnumerator : GeneratedSequenceBase<NameResolutionResult>
        {
            /// <summary>
            /// Filter applied to the declaration; a false answer makes the sequence empty.
            /// </summary>
            public FSharpFunc<SemanticAnalysis.DeclarationReference, bool> accept;
            /// <summary>
            /// Copied into every result this sequence produces.
            /// </summary>
            public int objectSymbol;
            public Identifier id;
            /// <summary>
            /// Resolved before this sequence is created; enumerating it never resolves again.
            /// </summary>
            public SemanticAnalysis.DeclarationReference declRef;
            /// <summary>
            /// 0 means not started, 1 means the single result has been yielded, 2 means finished.
            /// </summary>
            public int State;
            public NameResolutionResult current;

            public DeclarationResolutionEnumerator(FSharpFunc<SemanticAnalysis.DeclarationReference, bool> accept, int objectSymbol, Identifier id, SemanticAnalysis.DeclarationReference declRef, int state, NameResolutionResult current)
            {
                this.accept = accept;
                this.objectSymbol = objectSymbol;
                this.id = id;
                this.declRef = declRef;
                State = state;
                this.current = current;
            }

            /// <summary>
            /// Returning 1 means current holds the next element and 0 means the sequence has ended;
            /// next is never assigned because there is no nested sequence to splice in.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<NameResolutionResult> next)
            {
                // States 1 and 2 skip the predicate. After a yield the second call therefore ends
                // the sequence, and a rejected declaration ends it on the first call, giving zero
                // elements.
                if (State != 1 && State != 2 && accept.Invoke(declRef))
                {
                    State = 1;
                    current = new NameResolutionResult(objectSymbol, id, declRef);
                    return 1;
                }
                State = 2;
                // Clearing current keeps LastGenerated from exposing the earlier result once the
                // sequence has ended.
                current = null;
                return 0;
            }

            public override void Close()
            {
                // Marks the sequence finished, so any further GenerateNext call falls through to
                // the end branch.
                State = 2;
            }

            public override bool CheckClose => false;

            public override NameResolutionResult LastGenerated => current;

            public override IEnumerator<NameResolutionResult> GetFreshEnumerator()
            {
                // Each new enumeration starts again at state 0 with no current value, so accept
                // runs once more against the same stored declaration.
                return new DeclarationResolutionEnumerator(accept, objectSymbol, id, declRef, 0, null);
            }
        }

        [Serializable]
        internal sealed class IdentifierResolver : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Shared by every Invoke; passed to Resolve for each identifier.
            /// </summary>
            public WorkspaceSymbolIndex index;
            public FSharpFunc<SemanticAnalysis.DeclarationReference, bool> accept;
            public int objectSymbol;

            internal IdentifierResolver(WorkspaceSymbolIndex index, FSharpFunc<SemanticAnalysis.DeclarationReference, bool> accept, int objectSymbol)
            {
                this.index = index;
                this.accept = accept;
                this.objectSymbol = objectSymbol;
            }

            /// <summary>
            /// Handles a plain identifier: it resolves the identifier in the context of its node
            /// path and wraps the outcome in a one-element or empty sequence.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath nodePath, Identifier id)
            {
                // This resolution runs at once, a single time for each Invoke; only the accept
                // check waits until the sequence is enumerated.
                SemanticAnalysis.DeclarationReference declRef = nodePath.Resolve(id, index);
                return new DeclarationResolutionEnumerator(accept, objectSymbol, id, declRef, 0, null);
            }
        }

        /// <summary>
        /// A sequence made of the call's own resolved result, if accepted, followed by all results
        /// folded from the call's argument expressions.
        /// </summary>
        [Serializable]
        internal sealed class CallResolutionEnumerator : GeneratedSequenceBase<NameResolutionResult>
        {
            public WorkspaceSymbolIndex index;
            public FSharpFunc<SemanticAnalysis.DeclarationReference, bool> accept;
            public int objectSymbol;
            public SemanticAnalysis.NodePath nodePath;
            public Identifier id;
            /// <summary>
            /// Its Source supplies the argument expressions for resolution, and its Result supplies
            /// the argument results spliced in afterwards.
            /// </summary>
            public Folded<Expression, IEnumerable<NameResolutionResult>> eacc;
            /// <summary>
            /// 0 means not started, 1 means the call result has been yielded, 2 means the argument
            /// results have been spliced in, 3 means finished.
            /// </summary>
            public int State;
            public NameResolutionResult current;

            public CallResolutionEnumerator(WorkspaceSymbolIndex index, FSharpFunc<SemanticAnalysis.DeclarationReference, bool> accept, int objectSymbol, SemanticAnalysis.NodePath nodePath, Identifier id, Folded<Expression, IEnumerable<NameResolutionResult>> eacc, int state, NameResolutionResult current)
            {
                this.index = index;
                this.accept = accept;
                this.objectSymbol = objectSymbol;
                this.nodePath = nodePath;
                this.id = id;
                this.eacc = eacc;
                State = state;
                this.current = current;
            }

            /// <summary>
            /// Worked example: for an accepted call whose arguments folded to A1 and A2, the first
            /// call yields the call result, the second returns 2 so A1 and A2 follow, and the third
            /// returns 0. The elements are therefore Call, A1, A2. If accept rejects, the elements
            /// are only A1 and A2.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<NameResolutionResult> next)
            {
                // Any state other than 1, 2 or 3 counts as not started and triggers resolution.
                bool started = State == 1 || State == 2 || State == 3;
                if (!started)
                {
                    // The argument expressions are read from the accumulator's source node and
                    // turned into an F# list, the form ResolveCall takes together with the
                    // identifier and the index.
                    FSharpList<Expression> arguments = SeqModule.ToList(Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(eacc.Source));
                    // Resolution is deferred until the first GenerateNext and runs again for every
                    // fresh enumerator.
                    SemanticAnalysis.DeclarationReference declRef = nodePath.ResolveCall(id, arguments, index);
                    if (accept.Invoke(declRef))
                    {
                        State = 1;
                        current = new NameResolutionResult(objectSymbol, id, declRef);
                        return 1;
                    }
                }
                // Reached on the first call when accept rejected the declaration, or on the second
                // call after a yield; both cases go on to the argument results.
                if (!started || State == 1)
                {
                    State = 2;
                    // Returning 2 with next set tells the sequence base to enumerate eacc.Result
                    // in place before asking this object for more.
                    next = eacc.Result;
                    return 2;
                }
                // Once the spliced argument results are exhausted, the next call lands here and
                // ends the sequence.
                State = 3;
                current = null;
                return 0;
            }

            public override void Close()
            {
                // Moves to the final state, so later steps return 0 without resolving or splicing.
                State = 3;
            }

            public override bool CheckClose => false;

            public override NameResolutionResult LastGenerated => current;

            public override IEnumerator<NameResolutionResult> GetFreshEnumerator()
            {
                // Restarts at state 0, so a second enumeration resolves the call again and repeats
                // the argument results.
                return new CallResolutionEnumerator(index, accept, objectSymbol, nodePath, id, eacc, 0, null);
            }
        }

        [Serializable]
        internal sealed class CallResolutionFactory : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// These three values are captured once and handed to every enumerator this factory
            /// creates.
            /// </summary>
            public WorkspaceSymbolIndex index;
            public FSharpFunc<SemanticAnalysis.DeclarationReference, bool> accept;
            public int objectSymbol;

            internal CallResolutionFactory(WorkspaceSymbolIndex index, FSharpFunc<SemanticAnalysis.DeclarationReference, bool> accept, int objectSymbol)
            {
                this.index = index;
                this.accept = accept;
                this.objectSymbol = objectSymbol;
            }

            /// <summary>
            /// The positions are ignored. Nothing is resolved until the returned sequence is
            /// enumerated.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath nodePath, Identifier id, Folded<Expression, IEnumerable<NameResolutionResult>> eacc, ImmutableArray<Position> p)
            {
                return new CallResolutionEnumerator(index, accept, objectSymbol, nodePath, id, eacc, 0, null);
            }
        }

        [Serializable]
        internal sealed class NameResolutionWriter : FSharpFunc<NameResolutionResult, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Supplies the reportWriter that receives each result.
            /// </summary>
            public Options options;

            internal NameResolutionWriter(Options options)
            {
                this.options = options;
            }

            /// <summary>
            /// The write happens as soon as this function is applied, before the returned async
            /// runs; the async itself is Zero and completes at once with unit.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(NameResolutionResult resolvedName)
            {
                options.reportWriter.WriteNameResolution(resolvedName);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class ProgressIncrementer : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Progress tracker advanced by one each time Invoke is called.
            /// </summary>
            public ObservableProgressInfo progress;

            internal ProgressIncrementer(ObservableProgressInfo progress)
            {
                this.progress = progress;
            }

            /// <summary>
            /// Increments progress when it is applied and returns an async that does nothing
            /// further, so sequencing it after a write counts one finished item.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                progress.Increment();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class ConstantAsyncComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Returned unchanged on every call, whatever the unit argument.
            /// </summary>
            public FSharpAsync<Unit> computation2;

            internal ConstantAsyncComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            /// <summary>
            /// Turns a fixed async into a continuation, so it can serve as the second half of a
            /// bind.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Sequences two async steps: computation1 runs first, then part2 decides what runs next.
        /// </summary>
        [Serializable]
        internal sealed class AsyncBindContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal AsyncBindContinuation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Runs computation1 within the given activation; when it completes with unit,
                // part2 is applied to that unit, and the async it returns is run in turn.
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed partial class ModuleItemProcessor : FSharpFunc<ModuleItem<AlObject>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Supplies the reporting settings, including the writer that receives each result.
            /// </summary>
            public Options options;
            /// <summary>
            /// Shared tracker that is advanced as work completes.
            /// </summary>
            public ObservableProgressInfo progress;

            /// <summary>
            /// Only stores the two references; it resolves and writes nothing itself.
            /// </summary>
            internal ModuleItemProcessor(Options options, ObservableProgressInfo progress)
            {
                this.options = options;
                this.progress = progress;
            }
        }
    }
}
