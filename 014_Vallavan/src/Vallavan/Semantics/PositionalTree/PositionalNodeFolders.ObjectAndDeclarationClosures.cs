/*
 * Folding closures turn semantic nodes into sequences of PositionalNode, and each takes a node
 * path as context, already folded child results and, in most cases, an array of positions. Several
 * of them pass a child's accumulated result through unchanged, AppendPropertyAndAssemblyNodes
 * joins two child results, and the declaration and code-block closures hand ctx, the positions and
 * a node sequence to cvy. The binders capture their first five arguments and return a second
 * closure that finishes the work once the positions are supplied. Every stateless class keeps one
 * shared instance in a static readonly field, built by its static constructor.
 * ProcedureHeaderPositions is a resumable sequence that yields annotation positions, then
 * positions derived from the procedure scope, then return-type positions if there is a return
 * type, and ends with the elements of p.
 */
#pragma warning disable 1182, 3021
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Vallavan.Semantics.PositionalTree;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Serilog;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Semantics.PositionalTree {
    static partial class PositionalNodeFolders {
        /// <summary>
        /// Returns the folded properties' accumulated nodes as they are, so the id, name, context
        /// and positions add nothing to the result.
        /// </summary>
        [Serializable]
        internal sealed class ObjectPropertiesResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal ObjectPropertiesResult() { }
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pracc, ImmutableArray<Position> p) {
                return pracc.Result;
            }
            /// <summary>
            /// Single shared instance, created once by the static constructor the first time the
            /// class is used, so callers never allocate their own.
            /// </summary>
            internal static readonly ObjectPropertiesResult det;
            static ObjectPropertiesResult() {
                det = new ObjectPropertiesResult();
            }
        }

        /// <summary>
        /// Applied to its first five arguments, it captures them in a ExtensionObjectPropertiesContinuation and returns a function
        /// that waits for the positions.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionObjectPropertiesBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>> {
            [DebuggerNonUserCode]
            internal ExtensionObjectPropertiesBinder() { }
            /// <summary>
            /// Partial application: the positions are not known yet, so the five arguments are
            /// stored in a new continuation and the caller supplies the positions later by invoking
            /// that continuation.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pracc) {
                return new ExtensionObjectPropertiesContinuation(this, ctx, id, name, oref, pracc);
            }
            /// <summary>
            /// Shared binder instance, handed to each continuation it creates as the owner field.
            /// </summary>
            internal static readonly ExtensionObjectPropertiesBinder deu;
            static ExtensionObjectPropertiesBinder() {
                deu = new ExtensionObjectPropertiesBinder();
            }
        }

        /// <summary>
        /// Holds the arguments captured by ExtensionObjectPropertiesBinder. Only pracc is read when it is invoked; the remaining
        /// fields are kept but not used for the result.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionObjectPropertiesContinuation : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            /// <summary>
            /// Back-reference to the binder that created this continuation.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExtensionObjectPropertiesBinder owner;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pracc;
            [DebuggerNonUserCode]
            internal ExtensionObjectPropertiesContinuation(ExtensionObjectPropertiesBinder owner, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pracc) {
                this.owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pracc = pracc;
            }
            /// <summary>
            /// Because p is never read, an empty position array gives the same result as a full
            /// one.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p) {
                return this.pracc.Result;
            }
        }

        /// <summary>
        /// Stateless and shared through dew.
        /// </summary>
        [Serializable]
        internal sealed class NamedObjectPropertiesResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal NamedObjectPropertiesResult() { }
            /// <summary>
            /// Same as ObjectPropertiesResult without the id: the property's accumulated nodes pass through and the
            /// positions are not added.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, string name, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pracc, ImmutableArray<Position> p) {
                return pracc.Result;
            }
            internal static readonly NamedObjectPropertiesResult dew;
            static NamedObjectPropertiesResult() {
                dew = new NamedObjectPropertiesResult();
            }
        }

        /// <summary>
        /// Combines two child folds without positions: the property nodes come first and the
        /// assembly nodes follow.
        /// </summary>
        [Serializable]
        internal sealed class AppendPropertyAndAssemblyNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>>, Vallavan.Folder.Folded<DotNetAssembly, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal AppendPropertyAndAssemblyNodes() { }
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, Vallavan.Folder.Folded<DotNetAssembly, IEnumerable<PositionalNode>> dnaacc) {
                // SeqModule.Append is lazy, so neither child sequence is enumerated until the
                // combined sequence is consumed.
                return SeqModule.Append(pacc.Result, dnaacc.Result);
            }
            internal static readonly AppendPropertyAndAssemblyNodes dex;
            static AppendPropertyAndAssemblyNodes() {
                dex = new AppendPropertyAndAssemblyNodes();
            }
        }

        /// <summary>
        /// Passes through the result folded over the property and assembly pair, and the positions
        /// do not contribute; shared through dey.
        /// </summary>
        [Serializable]
        internal sealed class DotNetBodyResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Vallavan.Folder.Folded<Tuple<Property, DotNetAssembly>, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal DotNetBodyResult() { }
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, string name, Vallavan.Folder.Folded<Tuple<Property, DotNetAssembly>, IEnumerable<PositionalNode>> bacc, ImmutableArray<Position> p) {
                return bacc.Result;
            }
            internal static readonly DotNetBodyResult dey;
            static DotNetBodyResult() {
                dey = new DotNetBodyResult();
            }
        }

        /// <summary>
        /// Applied to its first five arguments, it captures them in an VariableDeclarationNodesAt and returns a function
        /// that waits for the positions.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationNodesBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>>, Identifier, Vallavan.Folder.Folded<TypeDefinition, IEnumerable<PositionalNode>>, VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>> {
            [DebuggerNonUserCode]
            internal VariableDeclarationNodesBinder() { }
            /// <summary>
            /// Stores the five arguments in a VariableDeclarationNodesAt, which waits for the
            /// position array.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos, Identifier id, Vallavan.Folder.Folded<TypeDefinition, IEnumerable<PositionalNode>> tdacc, VariableScope globl) {
                return new VariableDeclarationNodesAt(this, ctx, annos, id, tdacc, globl);
            }
            /// <summary>
            /// Shared binder, also recorded as the owner of each VariableDeclarationNodesAt it
            /// creates.
            /// </summary>
            internal static readonly VariableDeclarationNodesBinder dez;
            static VariableDeclarationNodesBinder() {
                dez = new VariableDeclarationNodesBinder();
            }
        }

        /// <summary>
        /// Holds the arguments captured by VariableDeclarationNodesBinder until the positions arrive.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationNodesAt : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public VariableDeclarationNodesBinder owner;
            public SemanticAnalysis.NodePath ctx;
            public Vallavan.Folder.Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos;
            public Identifier id;
            public Vallavan.Folder.Folded<TypeDefinition, IEnumerable<PositionalNode>> tdacc;
            public VariableScope globl;
            [DebuggerNonUserCode]
            internal VariableDeclarationNodesAt(VariableDeclarationNodesBinder owner, SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos, Identifier id, Vallavan.Folder.Folded<TypeDefinition, IEnumerable<PositionalNode>> tdacc, VariableScope globl) {
                this.owner = owner;
                this.ctx = ctx;
                this.annos = annos;
                this.id = id;
                this.tdacc = tdacc;
                this.globl = globl;
            }
            /// <summary>
            /// Only ctx and p reach cvy, together with an empty starting node sequence, so two
            /// declarations with the same path and positions produce the same call.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p) {
                IEnumerable<PositionalNode> nodes = SeqModule.Empty<PositionalNode>();
                // ImmutableArray is a struct, so casting it to IEnumerable<Position> boxes it
                // before cvy receives it.
                return PositionalNodeFolders.cvy(this.ctx, (IEnumerable<Position>)p, nodes);
            }
        }

        /// <summary>
        /// Same shape as VariableDeclarationNodesAt.Invoke, except that it takes all its arguments
        /// at once: cvy receives ctx, the positions and an empty node sequence.
        /// </summary>
        [Serializable]
        internal sealed class ParameterDeclarationNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ParameterEvaluation, Identifier, Vallavan.Folder.Folded<TypeDefinition, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal ParameterDeclarationNodes() { }
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, ParameterEvaluation pe, Identifier id, Vallavan.Folder.Folded<TypeDefinition, IEnumerable<PositionalNode>> tdacc, ImmutableArray<Position> p) {
                IEnumerable<PositionalNode> nodes = SeqModule.Empty<PositionalNode>();
                return PositionalNodeFolders.cvy(ctx, (IEnumerable<Position>)p, nodes);
            }
            /// <summary>
            /// Shared instance, created once in the static constructor.
            /// </summary>
            internal static readonly ParameterDeclarationNodes dfb;
            static ParameterDeclarationNodes() {
                dfb = new ParameterDeclarationNodes();
            }
        }

        /// <summary>
        /// Projects a variable-declarations fold result to its node sequence. It is shared through
        /// dfc so CodeBlockNodes does not allocate a new mapping on each call.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationsResult : FSharpFunc<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal VariableDeclarationsResult() { }
            public override IEnumerable<PositionalNode> Invoke(Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>> _arg4) {
                return _arg4.Result;
            }
            internal static readonly VariableDeclarationsResult dfc;
            static VariableDeclarationsResult() {
                dfc = new VariableDeclarationsResult();
            }
        }

        /// <summary>
        /// Builds a code block's nodes from its optional variable-declarations fold, then passes
        /// them with the block's context and positions to cvy.
        /// </summary>
        [Serializable]
        internal sealed class CodeBlockNodes : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, FSharpOption<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>>>, Vallavan.Folder.Folded<Statement, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            [DebuggerNonUserCode]
            internal CodeBlockNodes() { }
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, FSharpOption<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>>> vacc, Vallavan.Folder.Folded<Statement, IEnumerable<PositionalNode>> sacc, ImmutableArray<Position> p) {
                // Reuses the shared projection so that each call does not allocate a new closure.
                VariableDeclarationsResult mapping = PositionalNodeFolders.VariableDeclarationsResult.dfc;
                FSharpList<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>>> next;
                // An F# None option is represented as null, so a non-null vacc means a
                // declarations section is present.
                if (vacc != null) {
                    next = FSharpList<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>>>.Cons(vacc.Value, FSharpList<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>>>.Empty);
                } else
                    next = FSharpList<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>>>.Empty;
                // Example: with Some v the list is [v] and mapping gives [v.Result], and
                // concatenation yields exactly v's nodes. With None the list is empty and the
                // concatenation is an empty sequence.
                FSharpList<IEnumerable<PositionalNode>> source = ListModule.Map<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>(mapping, next);
                IEnumerable<PositionalNode> nodes = SeqModule.Concat<IEnumerable<PositionalNode>, PositionalNode>(source);
                // cvy receives the declaration nodes built above, or an empty sequence when there
                // is no declarations section.
                return PositionalNodeFolders.cvy(ctx, (IEnumerable<Position>)p, nodes);
            }
            internal static readonly CodeBlockNodes dfd;
            static CodeBlockNodes() {
                dfd = new CodeBlockNodes();
            }
        }

        /// <summary>
        /// Hand-written enumerator state machine. It yields the positions of every annotation in
        /// order, then the positions of ps, then the positions of the return type when one is
        /// present, and finally continues with the elements of p.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed class ProcedureHeaderPositions : GeneratedSequenceBase<Position> {
            /// <summary>
            /// These four fields are the captured inputs. GetFreshEnumerator copies them so that
            /// each new enumeration starts over from them.
            /// </summary>
            public Vallavan.Folder.Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos;
            public ProcedureScope ps;
            public Vallavan.Folder.Folded<FSharpOption<ReturnType>, IEnumerable<PositionalNode>> rtoacc;
            public ImmutableArray<Position> p;
            /// <summary>
            /// Enumerator over the annotations. It is open while pc is 1, 2 or 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Annotation> @enum;
            /// <summary>
            /// Enumerator over the current annotation's positions. A new one replaces it for each
            /// annotation, and it is open while pc is 2 or 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Position> enum0;
            /// <summary>
            /// Enumerator over the positions obtained from ps. It is open while pc is 4 or 5.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Position> enum1;
            /// <summary>
            /// Enumerator over the return type's positions. It is open while pc is 6 or 7.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Position> enum2;
            /// <summary>
            /// Resume state. 0 means not started, 1 to 7 mark which enumerator is open and where to
            /// continue, 8 means control has passed to p, and 9 means finished or closed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Position current;
            public ProcedureHeaderPositions(Vallavan.Folder.Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annos, ProcedureScope ps, Vallavan.Folder.Folded<FSharpOption<ReturnType>, IEnumerable<PositionalNode>> rtoacc, ImmutableArray<Position> p, IEnumerator<Annotation> @enum, IEnumerator<Position> enum0, IEnumerator<Position> enum1, IEnumerator<Position> enum2, int pc, Position current) {
                this.annos = annos;
                this.ps = ps;
                this.rtoacc = rtoacc;
                this.p = p;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.enum1 = enum1;
                this.enum2 = enum2;
                this.pc = pc;
                this.current = current;
            }
            /// <summary>
            /// Returns 1 after storing a position in current, returns 2 with next set to p so that
            /// the remaining items come from p, and returns 0 when the sequence is exhausted.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Position> next) {
                int resume = this.pc;
                if (resume == 0) {
                    // The first call opens the annotation enumerator over annos.Source.
                    this.@enum = ((IEnumerable<Annotation>)this.annos.Source).GetEnumerator();
                    this.pc = 1;
                }
                // Runs on the first call, and also when resuming inside an annotation's positions
                // (states 2 and 3).
                if (resume == 0 || resume == 2 || resume == 3) {
                    while (true) {
                        // State 3 means the last item yielded came from enum0, so the next
                        // position of the same annotation is tried first.
                        if (resume == 3) {
                            if (this.enum0.MoveNext()) {
                                Position position = this.enum0.Current;
                                this.pc = 3;
                                this.current = position;
                                return 1;
                            }
                            // The current annotation has no more positions, so the flow drops into
                            // the cleanup for state 2.
                            resume = 2;
                        }
                        // Disposes the finished per-annotation enumerator before the next
                        // annotation opens a new one, so at most one is alive at a time.
                        if (resume == 2) {
                            this.pc = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Position>>(this.enum0);
                            this.enum0 = null;
                        }
                        // When the annotations run out, the loop exits and the flow moves on to
                        // the procedure-scope phase.
                        if (!this.@enum.MoveNext())
                            break;
                        Annotation annotation = this.@enum.Current;
                        // An annotation with no positions opens an enumerator, gets false from
                        // MoveNext at once, and is disposed on the same pass through the loop.
                        this.enum0 = ((IEnumerable<Position>)annotation.Positions).GetEnumerator();
                        this.pc = 2;
                        resume = 3;
                    }
                    resume = 1;
                }
                // pc is set to 9 before each Dispose, so a Dispose that throws leaves Close
                // nothing left to dispose again.
                if (resume == 1) {
                    this.pc = 9;
                    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Annotation>>(this.@enum);
                    this.@enum = null;
                    // Opens the positions obtained from ps. State 4 means this enumerator is open
                    // and state 5 means it has just yielded.
                    this.enum1 = Vallavan.Syntax.Extensions.SyntaxExtensions.__n03e39e5f83b2e07c2b30e2ca(this.ps).GetEnumerator();
                    this.pc = 4;
                    resume = 5;
                }
                if (resume == 5) {
                    if (this.enum1.MoveNext()) {
                        Position position = this.enum1.Current;
                        this.pc = 5;
                        this.current = position;
                        return 1;
                    }
                    resume = 4;
                }
                // Marks that the return-type phase is over, either because there is no return type
                // or because its positions have all been yielded.
                bool returnTypeDone = false;
                if (resume == 4) {
                    this.pc = 9;
                    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Position>>(this.enum1);
                    this.enum1 = null;
                    // Source is an F# option, and null means None. Example: for a procedure with
                    // no return type, this phase is skipped and the flow goes straight from the
                    // scope positions to p.
                    if (this.rtoacc.Source != null) {
                        ReturnType returnType = this.rtoacc.Source.Value;
                        this.enum2 = ((IEnumerable<Position>)Vallavan.Syntax.Extensions.SyntaxExtensions.__n088cfca24ec0f7c1c625fd58(returnType)).GetEnumerator();
                        this.pc = 6;
                        resume = 7;
                    } else
                        returnTypeDone = true;
                }
                // State 7 resumes after a yielded return-type position.
                if (resume == 7) {
                    if (this.enum2.MoveNext()) {
                        Position position = this.enum2.Current;
                        this.pc = 7;
                        this.current = position;
                        return 1;
                    }
                    resume = 6;
                }
                // The return-type positions are exhausted, so their enumerator is disposed before
                // the hand-off.
                if (resume == 6) {
                    this.pc = 9;
                    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Position>>(this.enum2);
                    this.enum2 = null;
                    returnTypeDone = true;
                }
                // State 8 records the hand-off to p, so a later call knows that p was already
                // returned.
                if (returnTypeDone) {
                    this.pc = 8;
                    next = (IEnumerable<Position>)this.p;
                    return 2;
                }
                // Called again after the hand-off, no branch above runs, so the sequence finishes
                // here.
                if (resume == 8)
                    this.pc = 9;
                this.current = default(Position);
                return 0;
            }
            /// <summary>
            /// Disposes whatever enumerators the current pc says are open. It loops until pc
            /// reaches 9, keeps the last exception thrown and rethrows it only after cleanup has
            /// finished.
            /// </summary>
            public override void Close() {
                Exception error = null;
                while (this.pc != 9) {
                    try {
                        switch (this.pc) {
                            case 1:
                                this.pc = 9;
                                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Annotation>>(this.@enum);
                                break;
                            // In states 2 and 3 two enumerators are open, so the annotation's
                            // position enumerator is disposed first and the annotation enumerator
                            // after it.
                            case 2:
                            case 3:
                                this.pc = 1;
                                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Position>>(this.enum0);
                                this.pc = 9;
                                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Annotation>>(this.@enum);
                                break;
                            case 4:
                            case 5:
                                this.pc = 9;
                                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Position>>(this.enum1);
                                break;
                            case 6:
                            case 7:
                                this.pc = 9;
                                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Position>>(this.enum2);
                                break;
                        }
                        // Forces the finished state even when pc was 0 or 8, which hold no
                        // enumerator, so the loop always ends.
                        this.pc = 9;
                        this.current = default(Position);
                    } catch (Exception ex) {
                        error = ex;
                    }
                }
                if (error != null) {
                    throw error;
                }
            }
            /// <summary>
            /// True only in states 1 to 7, where an enumerator may still be open and Close has work
            /// to do.
            /// </summary>
            public override bool CheckClose {
                get {
                    switch (this.pc) {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                            return true;
                    }
                    return false;
                }
            }
            [DebuggerNonUserCode]
            public override Position LastGenerated {
                get {
                    return this.current;
                }
            }
            [DebuggerNonUserCode]
            public override IEnumerator<Position> GetFreshEnumerator() {
                return new PositionalNodeFolders.ProcedureHeaderPositions(this.annos, this.ps, this.rtoacc, this.p, null, null, null, null, 0, default(Position));
            }
        }
    }
}
