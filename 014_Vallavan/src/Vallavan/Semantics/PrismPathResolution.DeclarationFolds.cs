/*
 * Supplies the fold handlers, each an F# function object taking a node path and a property node,
 * that turn a property into the DeclarationInObject entries it adds to the context. Each handler's
 * Invoke stores its arguments in a new lazy sequence object and returns it without building
 * anything. When enumerated, that sequence yields one entry made by rn or rm from the stored path,
 * a name and positions. The trigger and permission sequences then splice in the Result of the
 * Folded value for their children. A pc field drives every sequence, and GetFreshEnumerator
 * restarts it from state 0 with the same stored values.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections;
using System.Collections.Generic;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Semantics
{
    /// <summary>
    /// Fold handlers that add all path-declarations to the context.
    /// </summary>
    public static partial class PrismPathResolution
    {

        /// <summary>
        /// Lazy sequence for a table-relation property. Its first step yields one entry from rn
        /// with the fixed name "TableRelation" and the stored positions, and its second step ends
        /// the sequence. The other single-entry sequences in this file share this three-state shape
        /// and differ only in the name passed to rn.
        /// </summary>
        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class TableRelationPropertyDeclarations : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>
        {
            /// <summary>
            /// Node path handed to rn unchanged. The constructor sets it once and
            /// GetFreshEnumerator passes it on, so every run sees the same path.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Positions attached to the yielded entry. GetFreshEnumerator passes the same list
            /// reference to each new run.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p;

            /// <summary>
            /// Resume state: 0 means not started, 1 means the single entry has been yielded, 2
            /// means finished. GenerateNext treats any value other than 1 or 2 like 0 and starts
            /// over.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Value returned by LastGenerated. It holds the rn result after the first step and
            /// goes back to null once the sequence ends.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current;

            /// <summary>
            /// Takes every field directly, so the handler and GetFreshEnumerator start a new run by
            /// passing pc 0 and a null current.
            /// </summary>
            public TableRelationPropertyDeclarations(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, int pc, global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current)
            {
                this.ctx = ctx;
                this.p = p;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Follows the FSharp.Core sequence protocol: returning 1 means current holds a new
            /// item and returning 0 means the sequence is over. This sequence never assigns next
            /// because it has nothing to splice. Trace: pc 0 yields rn's result and moves to 1; the
            /// next call moves from 1 to 2 and returns 0; any later call stays at 2 and returns 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> next)
            {
                switch (this.pc)
                {
                    // Second call. The single entry has already been taken, so mark the sequence
                    // finished and fall through to the end-of-sequence return.
                    case 1:
                        this.pc = 2;
                        break;
                    // Already finished, so repeated calls after the end keep returning 0 and never
                    // call rn again.
                    case 2:
                        break;
                    // Start state. The entry is built only here, so rn runs when the sequence is
                    // first enumerated, not when the handler returns it.
                    default:
                        this.pc = 1;
                        this.current = global::Vallavan.Semantics.PrismPathResolution.rn(ctx, @"TableRelation", p);
                        return 1;
                }

                // Reached on the finishing step and every call after it. Clearing current releases
                // the last entry, since nothing more will be yielded.
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Jumps straight to the finished state, so any later GenerateNext call returns 0
            /// without building the entry.
            /// </summary>
            public override void Close()
            {
                this.pc = 2;
            }

            /// <summary>
            /// Returns false in every state. This tells the FSharp.Core base class that stopping
            /// enumeration early leaves nothing to release.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 2:
                            return false;
                        case 1:
                            break;
                    }

                    return false;
                }
            }

            /// <summary>
            /// The base class reads this after GenerateNext returns 1 to get the item just
            /// produced.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Gives each enumeration its own state object starting at pc 0. Enumerating the same
            /// sequence twice therefore calls rn twice and yields the entry both times, instead of
            /// sharing one finished state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> GetFreshEnumerator()
            {
                return new global::Vallavan.Semantics.PrismPathResolution.TableRelationPropertyDeclarations(ctx: this.ctx, p: this.p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Four-argument function object for a table-relation property. Invoke maps the node path,
        /// the property node, its table relations and its positions to a lazy declaration sequence.
        /// </summary>
        [Serializable]
        internal sealed class TableRelationPropertyHandler : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.TableRelation>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TableRelationPropertyHandler()
            {
            }

            /// <summary>
            /// One shared instance. The handler has no fields of its own, so a single object can
            /// serve every call.
            /// </summary>
            internal static readonly global::Vallavan.Semantics.PrismPathResolution.TableRelationPropertyHandler sw = new global::Vallavan.Semantics.PrismPathResolution.TableRelationPropertyHandler();

            /// <summary>
            /// Returns a sequence at pc 0 holding only ctx and p. The declaration is built later,
            /// when the caller enumerates the result.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.TableRelation> trs, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
            {
                return new global::Vallavan.Semantics.PrismPathResolution.TableRelationPropertyDeclarations(ctx: ctx, p: p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Single-entry sequence for a property holding a view expression. It works like the
        /// table-relation sequence, except that rn receives the stored property key k instead of a
        /// fixed string.
        /// </summary>
        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ViewPropertyDeclarations : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>
        {
            /// <summary>
            /// Node path forwarded to rn and to each fresh enumerator.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Property key used as the name of the yielded entry, so the entry is named after the
            /// property that produced it.
            /// </summary>
            public string k;

            /// <summary>
            /// Positions forwarded to rn with the key.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p;

            /// <summary>
            /// Resume state: 0 not started, 1 entry yielded, 2 finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Last yielded entry, or null before the first step and after the end.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current;

            /// <summary>
            /// Stores all five values as given. Callers start a run by passing pc 0 and a null
            /// current.
            /// </summary>
            public ViewPropertyDeclarations(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string k, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, int pc, global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current)
            {
                this.ctx = ctx;
                this.k = k;
                this.p = p;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Two meaningful calls: the first yields rn(ctx, k, p) and returns 1, the second
            /// returns 0. Calls after the end also return 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> next)
            {
                switch (this.pc)
                {
                    // Entry already handed out, so move to the finished state.
                    case 1:
                        this.pc = 2;
                        break;
                    case 2:
                        break;
                    // The first call of a run computes the entry from the stored fields at that
                    // moment.
                    default:
                        this.pc = 1;
                        this.current = global::Vallavan.Semantics.PrismPathResolution.rn(ctx, k, p);
                        return 1;
                }

                // End of sequence: drop the reference to the last entry.
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Marks the run finished, so no entry is built after an early stop.
            /// </summary>
            public override void Close()
            {
                this.pc = 2;
            }

            /// <summary>
            /// Returns false whatever pc holds, so the base class has nothing to clean up.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 2:
                            return false;
                        case 1:
                            break;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Exposes current to the base class after a yield.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Starts an independent run with the same key, path and positions, so enumerations do
            /// not share progress.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> GetFreshEnumerator()
            {
                return new global::Vallavan.Semantics.PrismPathResolution.ViewPropertyDeclarations(ctx: this.ctx, k: this.k, p: this.p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Five-argument function object for a property carrying a key and a view expression.
        /// Invoke passes ctx, k and p to a new view sequence.
        /// </summary>
        [Serializable]
        internal sealed class ViewPropertyHandler : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, string, global::Vallavan.Syntax.ViewExpression, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ViewPropertyHandler()
            {
            }

            /// <summary>
            /// Stateless shared instance of this handler.
            /// </summary>
            internal static readonly global::Vallavan.Semantics.PrismPathResolution.ViewPropertyHandler sx = new global::Vallavan.Semantics.PrismPathResolution.ViewPropertyHandler();

            /// <summary>
            /// Builds the lazy sequence at pc 0 and returns it unevaluated.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, string k, global::Vallavan.Syntax.ViewExpression v, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
            {
                return new global::Vallavan.Semantics.PrismPathResolution.ViewPropertyDeclarations(ctx: ctx, k: k, p: p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Single-entry sequence for a property holding calculation filters. Like the view variant,
        /// it names the entry after the stored key k.
        /// </summary>
        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class CalcFiltersPropertyDeclarations : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>
        {
            /// <summary>
            /// Node path forwarded to rn.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Key naming the yielded entry.
            /// </summary>
            public string k;

            /// <summary>
            /// Positions forwarded to rn.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p;

            /// <summary>
            /// Resume state with the same meaning as in the sibling sequences: 0 start, 1 yielded,
            /// 2 done.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Item exposed through LastGenerated.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current;

            /// <summary>
            /// Copies its arguments into the fields. A run begins when pc is 0.
            /// </summary>
            public CalcFiltersPropertyDeclarations(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string k, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, int pc, global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current)
            {
                this.ctx = ctx;
                this.k = k;
                this.p = p;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Yields rn(ctx, k, p) once and then reports the end. Trace: pc 0 returns 1, pc 1
            /// becomes 2 and returns 0, and pc 2 returns 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> next)
            {
                switch (this.pc)
                {
                    // After the entry has been consumed, advance to finished.
                    case 1:
                        this.pc = 2;
                        break;
                    case 2:
                        break;
                    // rn is called lazily on the first step only.
                    default:
                        this.pc = 1;
                        this.current = global::Vallavan.Semantics.PrismPathResolution.rn(ctx, k, p);
                        return 1;
                }

                // Clears the last item on completion.
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Close leaves the run in the finished state.
            /// </summary>
            public override void Close()
            {
                this.pc = 2;
            }

            /// <summary>
            /// Always returns false, so disposal needs no extra work.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 2:
                            return false;
                        case 1:
                            break;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Returns the item produced by the last step that returned 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// A new state object at pc 0 lets the same sequence be enumerated again from the
            /// start.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> GetFreshEnumerator()
            {
                return new global::Vallavan.Semantics.PrismPathResolution.CalcFiltersPropertyDeclarations(ctx: this.ctx, k: this.k, p: this.p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Five-argument function object for a calculation-filters property. It forwards ctx, k and
        /// p to a new sequence.
        /// </summary>
        [Serializable]
        internal sealed class CalcFiltersPropertyHandler : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, string, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.CalcFilter>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalcFiltersPropertyHandler()
            {
            }

            /// <summary>
            /// Shared stateless handler instance.
            /// </summary>
            internal static readonly global::Vallavan.Semantics.PrismPathResolution.CalcFiltersPropertyHandler sy = new global::Vallavan.Semantics.PrismPathResolution.CalcFiltersPropertyHandler();

            /// <summary>
            /// Returns the unevaluated sequence, so rn runs only if the result is enumerated.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, string k, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.CalcFilter> v, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
            {
                return new global::Vallavan.Semantics.PrismPathResolution.CalcFiltersPropertyDeclarations(ctx: ctx, k: k, p: p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Single-entry sequence for a calculation-formula property. Like the table-relation case,
        /// it uses a fixed name, "CalcFormula", so it needs no key field.
        /// </summary>
        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class CalcFormulaPropertyDeclarations : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>
        {
            /// <summary>
            /// Node path forwarded to rn.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Positions forwarded to rn.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p;

            /// <summary>
            /// Resume state: 0 start, 1 yielded, 2 finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Item exposed through LastGenerated.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current;

            /// <summary>
            /// Stores the path, positions and starting state.
            /// </summary>
            public CalcFormulaPropertyDeclarations(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, int pc, global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current)
            {
                this.ctx = ctx;
                this.p = p;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// First step yields rn(ctx, "CalcFormula", p); the second and any later step return 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> next)
            {
                switch (this.pc)
                {
                    // Entry consumed; move to finished.
                    case 1:
                        this.pc = 2;
                        break;
                    case 2:
                        break;
                    // Start of a run: build the entry with the fixed name.
                    default:
                        this.pc = 1;
                        this.current = global::Vallavan.Semantics.PrismPathResolution.rn(ctx, @"CalcFormula", p);
                        return 1;
                }

                // Nothing left to yield, so clear current.
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Forces the finished state.
            /// </summary>
            public override void Close()
            {
                this.pc = 2;
            }

            /// <summary>
            /// False in every state, so no cleanup is required on early exit.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 2:
                            return false;
                        case 1:
                            break;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Item most recently produced.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Restarts at pc 0 with the same path and positions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> GetFreshEnumerator()
            {
                return new global::Vallavan.Semantics.PrismPathResolution.CalcFormulaPropertyDeclarations(ctx: this.ctx, p: this.p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Four-argument function object for a calculation-formula property. Invoke creates a new
        /// sequence holding only ctx and p.
        /// </summary>
        [Serializable]
        internal sealed class CalcFormulaPropertyHandler : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.CalcFormula, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalcFormulaPropertyHandler()
            {
            }

            /// <summary>
            /// Shared stateless instance of this handler.
            /// </summary>
            internal static readonly global::Vallavan.Semantics.PrismPathResolution.CalcFormulaPropertyHandler sz = new global::Vallavan.Semantics.PrismPathResolution.CalcFormulaPropertyHandler();

            /// <summary>
            /// Returns the lazy sequence at pc 0.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.CalcFormula cf, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
            {
                return new global::Vallavan.Semantics.PrismPathResolution.CalcFormulaPropertyDeclarations(ctx: ctx, p: p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Single-entry sequence for a property holding a list of identifiers. The entry is named
        /// by the stored key k, as in the view and calculation-filters cases.
        /// </summary>
        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class IdentifierListPropertyDeclarations : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>
        {
            /// <summary>
            /// Node path forwarded to rn.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Key naming the yielded entry.
            /// </summary>
            public string k;

            /// <summary>
            /// Positions forwarded to rn.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p;

            /// <summary>
            /// Resume state: 0 start, 1 yielded, 2 finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Item exposed through LastGenerated.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current;

            /// <summary>
            /// Stores the path, key, positions and starting state as given.
            /// </summary>
            public IdentifierListPropertyDeclarations(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string k, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, int pc, global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current)
            {
                this.ctx = ctx;
                this.k = k;
                this.p = p;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Yields rn(ctx, k, p) on the first step and ends on the second; repeated calls after
            /// the end return 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> next)
            {
                switch (this.pc)
                {
                    // The only entry has been taken, so mark the run finished.
                    case 1:
                        this.pc = 2;
                        break;
                    case 2:
                        break;
                    // First call builds the entry from the stored key.
                    default:
                        this.pc = 1;
                        this.current = global::Vallavan.Semantics.PrismPathResolution.rn(ctx, k, p);
                        return 1;
                }

                // End of sequence, so release the last item.
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Marks the run finished.
            /// </summary>
            public override void Close()
            {
                this.pc = 2;
            }

            /// <summary>
            /// Always false, so the base class does no cleanup.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 2:
                            return false;
                        case 1:
                            break;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Item produced by the last step that returned 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// A new object at pc 0, so each enumeration yields the entry afresh.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> GetFreshEnumerator()
            {
                return new global::Vallavan.Semantics.PrismPathResolution.IdentifierListPropertyDeclarations(ctx: this.ctx, k: this.k, p: this.p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Five-argument function object for an identifier-list property. It forwards ctx, k and p
        /// to a new sequence.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListPropertyHandler : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, string, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierListPropertyHandler()
            {
            }

            /// <summary>
            /// Shared stateless instance of this handler.
            /// </summary>
            internal static readonly global::Vallavan.Semantics.PrismPathResolution.IdentifierListPropertyHandler ta = new global::Vallavan.Semantics.PrismPathResolution.IdentifierListPropertyHandler();

            /// <summary>
            /// Returns the sequence unevaluated.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, string k, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier> v, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
            {
                return new global::Vallavan.Semantics.PrismPathResolution.IdentifierListPropertyDeclarations(ctx: ctx, k: k, p: p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Two-part sequence for a trigger property. It first yields one entry built by rm from a
        /// trigger declaration reference and a merged position range, then yields every item of
        /// pbacc.Result, so the trigger's own entry always comes before the body's entries.
        /// </summary>
        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class TriggerPropertyDeclarations : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>
        {
            /// <summary>
            /// Node path handed to rm.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Folded trigger body. Its Source tuple holds optional variable declarations, the body
            /// statement and that statement's positions, and its Result is the body's declaration
            /// sequence that gets spliced in.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>> pbacc;

            /// <summary>
            /// Trigger reference built once in the handler's Invoke. Every enumeration reuses it
            /// rather than rebuilding it.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef;

            /// <summary>
            /// Positions passed to rm: the property positions followed by the body positions,
            /// merged in Invoke.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> range;

            /// <summary>
            /// Resume state: 0 start, 1 own entry yielded, 2 body spliced, 3 finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Item exposed through LastGenerated. It holds only the rm entry, because body items
            /// come through the spliced sequence.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current;

            /// <summary>
            /// Stores the path, folded body, reference, range and starting state.
            /// </summary>
            public TriggerPropertyDeclarations(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>> pbacc, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> range, int pc, global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current)
            {
                this.ctx = ctx;
                this.pbacc = pbacc;
                this.declRef = declRef;
                this.range = range;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Three steps. At pc 0 it yields rm's entry and returns 1. At pc 1 it hands
            /// pbacc.Result back through next and returns 2, so the base class enumerates the
            /// body's items in place. At pc 2 it moves to 3 and returns 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> next)
            {
                switch (this.pc)
                {
                    // Splice step. The body sequence is not copied here; the base class walks it
                    // and calls back once it is exhausted.
                    case 1:
                        this.pc = 2;
                        next = pbacc.Result;
                        return 2;
                    // Reached after the spliced body runs out, so mark the run finished.
                    case 2:
                        this.pc = 3;
                        break;
                    // Already finished, so report the end again.
                    case 3:
                        break;
                    // Start of a run. rm uses the reference and range fixed when Invoke ran.
                    default:
                        this.pc = 1;
                        this.current = global::Vallavan.Semantics.PrismPathResolution.rm(ctx, declRef, range);
                        return 1;
                }

                // Shared end point for the finishing step and any call after it.
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Moves to state 3, so a closed run neither yields its own entry nor splices the body.
            /// </summary>
            public override void Close()
            {
                this.pc = 3;
            }

            /// <summary>
            /// Returns false in every state, including while the body is being spliced.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 3:
                            return false;
                        case 1:
                            return false;
                        case 2:
                            break;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Returns the rm entry after the first step.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Each enumeration starts at pc 0 with the same folded body, reference and range, so
            /// both parts are produced again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> GetFreshEnumerator()
            {
                return new global::Vallavan.Semantics.PrismPathResolution.TriggerPropertyDeclarations(ctx: this.ctx, pbacc: this.pbacc, declRef: this.declRef, range: this.range, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Five-argument function object for a trigger property. Unlike the other handlers, it does
        /// work in Invoke itself, building the declaration reference and position range before it
        /// creates the sequence.
        /// </summary>
        [Serializable]
        internal sealed class TriggerPropertyHandler : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TriggerPropertyHandler()
            {
            }

            /// <summary>
            /// Shared instance; Invoke keeps its intermediate values in locals, not fields.
            /// </summary>
            internal static readonly global::Vallavan.Semantics.PrismPathResolution.TriggerPropertyHandler tb = new global::Vallavan.Semantics.PrismPathResolution.TriggerPropertyHandler();

            /// <summary>
            /// Receives the trigger name n, the folded body pbacc and the property positions p, and
            /// derives the stored reference and range from them.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, string n, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>> pbacc, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
            {
                // The identifier pairs the name n with the first element of p, so p must hold at
                // least one position here, because FSharpList.Head throws on an empty list.
                var id = new global::Vallavan.Syntax.Identifier(n, p.Head);
                // The trigger kind is derived from the same name by TriggerType.OfName.
                var tt = global::Vallavan.Semantics.SemanticAnalysis.TriggerType.OfName(n);
                // Combines kind and identifier into the DeclarationReference that rm will receive.
                var dr = global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewTriggerDeclarationReference(tt, id);
                // The Source side of the folded value carries the original body tuple.
                var source = pbacc.Source;
                // Third item of that tuple: the positions recorded for the body statement.
                var posds = source.Item3;

                // Range for rm: p followed by posds, with the append skipped when either list is
                // empty. Example: p = [a] and posds = [b; c] give [a; b; c]; p = [a] and posds =
                // [] give [a].
                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> range;
                // With p empty the range is posds, or p itself when both are empty, which is still
                // an empty list.
                if (p.IsEmpty)
                {
                    if (posds.IsEmpty)
                    {
                        range = p;
                    }
                    else
                    {
                        range = posds;
                    }
                }
                else if (posds.IsEmpty)
                {
                    // Body positions empty, so p is used as it is, without building a new list.
                    range = p;
                }
                else
                {
                    // Both lists non-empty: op_Append returns a list with p's items first and
                    // posds after them.
                    range = global::Microsoft.FSharp.Core.Operators.op_Append(p, posds);
                }

                // The sequence keeps pbacc whole, because GenerateNext reads its Result when it
                // reaches the splice step.
                return new global::Vallavan.Semantics.PrismPathResolution.TriggerPropertyDeclarations(ctx: ctx, pbacc: pbacc, declRef: dr, range: range, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Two-part sequence for a permissions property. It yields one entry from rn with the fixed
        /// name "Permissions", then splices in the items of the folded permission's Result.
        /// </summary>
        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class PermissionPropertyDeclarations : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>
        {
            /// <summary>
            /// Node path handed to rn.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Folded permission value. Only its Result, a declaration sequence, is read here, and
            /// it is spliced after the permissions entry.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>> pracc;

            /// <summary>
            /// Positions attached to the permissions entry.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p;

            /// <summary>
            /// Resume state: 0 start, 1 own entry yielded, 2 child entries spliced, 3 finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Holds the permissions entry only; spliced items are produced through next instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current;

            /// <summary>
            /// Stores the path, folded permission, positions and starting state.
            /// </summary>
            public PermissionPropertyDeclarations(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>> pracc, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, int pc, global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current)
            {
                this.ctx = ctx;
                this.pracc = pracc;
                this.p = p;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Same three-step pattern as the trigger sequence. pc 0 yields rn(ctx, "Permissions",
            /// p), pc 1 returns 2 with next set to pracc.Result, and pc 2 moves to 3 and returns 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> next)
            {
                switch (this.pc)
                {
                    // Second step: pass the child sequence to the base class to enumerate in
                    // place.
                    case 1:
                        this.pc = 2;
                        next = pracc.Result;
                        return 2;
                    // The child sequence is exhausted, so move to finished.
                    case 2:
                        this.pc = 3;
                        break;
                    // Already finished; keep returning 0.
                    case 3:
                        break;
                    // First step of a run: build the permissions entry.
                    default:
                        this.pc = 1;
                        this.current = global::Vallavan.Semantics.PrismPathResolution.rn(ctx, "Permissions", p);
                        return 1;
                }

                // End point: clear the last item and signal completion.
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Sets state 3, so a closed run yields nothing further, spliced items included.
            /// </summary>
            public override void Close()
            {
                this.pc = 3;
            }

            /// <summary>
            /// False in every state, so an early stop needs no cleanup from this object.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 3:
                            return false;
                        case 1:
                            return false;
                        case 2:
                            break;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Returns the permissions entry after the first step.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Restarts at pc 0 with the same folded permission, so a second enumeration yields the
            /// entry and the children again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> GetFreshEnumerator()
            {
                return new global::Vallavan.Semantics.PrismPathResolution.PermissionPropertyDeclarations(ctx: this.ctx, pracc: this.pracc, p: this.p, pc: 0, current: null);
            }
        }

        /// <summary>
        /// Four-argument function object for a permissions property. It hands ctx, pracc and p to a
        /// new two-part sequence.
        /// </summary>
        [Serializable]
        internal sealed class PermissionPropertyHandler : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PermissionPropertyHandler()
            {
            }

            /// <summary>
            /// Shared stateless instance of this handler.
            /// </summary>
            internal static readonly global::Vallavan.Semantics.PrismPathResolution.PermissionPropertyHandler tc = new global::Vallavan.Semantics.PrismPathResolution.PermissionPropertyHandler();

            /// <summary>
            /// Returns the sequence unevaluated, so neither rn nor pracc.Result is touched until
            /// enumeration.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>> pracc, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
            {
                return new global::Vallavan.Semantics.PrismPathResolution.PermissionPropertyDeclarations(ctx: ctx, pracc: pracc, p: p, pc: 0, current: null);
            }
        }

        [Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed partial class ActionDeclarationSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>
        {
            /// <summary>
            /// Node path held by this sequence, the same role ctx plays in the sibling sequences.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            public string s;

            /// <summary>
            /// Folded page action whose Source is a PageAction and whose Result is a declaration
            /// sequence, the same pairing pracc has in the permission sequence.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject>> aacc;

            /// <summary>
            /// Position list held with the action.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p;

            /// <summary>
            /// Resume state field, hidden from the debugger like the state fields of the other
            /// sequences.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Item exposed through LastGenerated after each yield.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.PrismPathResolution.DeclarationInObject current;
        }
    }
}
