/*
 * Supplies the integer-valued combining functions for a fold over Vallavan syntax trees. Each one
 * reads the int already computed for child nodes from Folded<_, int>.ResultValue and reduces those
 * values to one int. Combiners that receive two or more child results keep the largest, selectors
 * pass one child's result through unchanged, and ZeroCombiner2 yields 0. Nodes with extra data are
 * handled in two steps: a factory's Invoke captures its arguments in a closure object, and the
 * fold later calls that closure with the remaining arguments to get the int. Each class exposes
 * one static instance, and the only per-object state is the closures' fields, assigned once in
 * their constructors.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class DotNetAssemblyDepthMax : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<DotNetAssembly, int>, Folded<DotNetAssembly, int>, int>
        {
            /// <summary>
            /// Keeps the larger of the two assembly results. On a tie b is returned, which is the
            /// same number, so 3 and 5 give 5 and 4 and 4 give 4. The Unit ctx carries no data and
            /// is not read.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<DotNetAssembly, int> a1acc, Folded<DotNetAssembly, int> a2acc)
            {
                int a = a1acc.ResultValue;
                int b = a2acc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            /// <summary>
            /// One shared instance is enough because the combiner keeps no state between calls.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.DotNetAssemblyDepthMax MaxAssemblyCombinerInstance = new global::Vallavan.Folder.SuperCombiner.DotNetAssemblyDepthMax();
        }

        /// <summary>
        /// Combines a property-level result with a type-declaration result for a node that also
        /// carries an Identifier and a position array. Only the two Folded values decide the
        /// output.
        /// </summary>
        [Serializable]
        internal sealed class MaxPropertyTypeCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Identifier, Folded<Property, int>, Folded<DotNetTypeDeclaration, int>, ImmutableArray<Position>, int>
        {
            internal MaxPropertyTypeCombiner()
            {
            }

            /// <summary>
            /// id and p do not influence the result. For example, pacc.ResultValue 7 and
            /// tacc.ResultValue 2 give 7, and 2 against 7 gives 7 as well.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Identifier id, Folded<Property, int> pacc, Folded<DotNetTypeDeclaration, int> tacc, ImmutableArray<Position> p)
            {
                int a = pacc.ResultValue;
                int b = tacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.MaxPropertyTypeCombiner MaxPropertyTypeCombinerInstance = new global::Vallavan.Folder.SuperCombiner.MaxPropertyTypeCombiner();
        }

        /// <summary>
        /// Constant function for a node that has no child results to combine: every call returns 0
        /// regardless of ctx.
        /// </summary>
        [Serializable]
        internal sealed class ZeroCombiner2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int>
        {
            internal ZeroCombiner2()
            {
            }

            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx)
            {
                return 0;
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.ZeroCombiner2 ZeroCombinerInstance = new global::Vallavan.Folder.SuperCombiner.ZeroCombiner2();
        }

        /// <summary>
        /// Maximum over two type-declaration results, for a node built from a pair of type
        /// declarations.
        /// </summary>
        [Serializable]
        internal sealed class MaxTypeDeclarationCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<DotNetTypeDeclaration, int>, Folded<DotNetTypeDeclaration, int>, int>
        {
            internal MaxTypeDeclarationCombiner()
            {
            }

            /// <summary>
            /// Same rule as the other max combiners: the larger value wins and a tie returns
            /// t2acc's equal value, e.g. 1 and 9 give 9.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<DotNetTypeDeclaration, int> t1acc, Folded<DotNetTypeDeclaration, int> t2acc)
            {
                int a = t1acc.ResultValue;
                int b = t2acc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.MaxTypeDeclarationCombiner MaxTypeDeclarationCombinerInstance = new global::Vallavan.Folder.SuperCombiner.MaxTypeDeclarationCombiner();
        }

        /// <summary>
        /// First stage of a two-stage call for a property value node. It takes the identifier,
        /// expression, optional alias and the folded property result, and returns a function the
        /// fold later applies to the position array.
        /// </summary>
        [Serializable]
        internal sealed class PropertyValueFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, int>, FSharpFunc<ImmutableArray<Position>, int>>
        {
            internal PropertyValueFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, int> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, int> pacc)
            {
                // A new closure is created on each call so that every node keeps its own captured
                // arguments. No result is computed at this point.
                return new global::Vallavan.Folder.SuperCombiner.PropertyValueClosure(this, ctx, id, exp, alias, pacc);
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.PropertyValueFactory PropertyValueFactoryInstance = new global::Vallavan.Folder.SuperCombiner.PropertyValueFactory();
        }

        /// <summary>
        /// Function object returned by PropertyValueFactory. It holds that factory's arguments
        /// until the positions arrive.
        /// </summary>
        [Serializable]
        internal sealed class PropertyValueClosure : global::Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, int>
        {
            /// <summary>
            /// Factory refers back to the creating PropertyValueFactory; the remaining fields are
            /// the arguments exactly as passed to its Invoke.
            /// </summary>
            public global::Vallavan.Folder.SuperCombiner.PropertyValueFactory Factory;
            public global::Microsoft.FSharp.Core.Unit ctx;
            public Identifier id;
            public Expression exp;
            public FSharpOption<Identifier> alias;
            public Folded<Property, int> pacc;
            internal PropertyValueClosure(global::Vallavan.Folder.SuperCombiner.PropertyValueFactory a, global::Microsoft.FSharp.Core.Unit ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, int> pacc)
            {
                Factory = a;
                this.ctx = ctx;
                this.id = id;
                this.exp = exp;
                this.alias = alias;
                this.pacc = pacc;
            }

            /// <summary>
            /// The result is the captured property result, whatever p contains. For example, with
            /// pacc.ResultValue 6, any position array yields 6. The id, exp and alias fields do not
            /// enter the result.
            /// </summary>
            public override int Invoke(ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }
        }

        /// <summary>
        /// Combines a property result with the result folded over a tuple of variable declaration
        /// lists, a procedure, an event and positions, keeping the larger value.
        /// </summary>
        [Serializable]
        internal sealed class MaxPropertyProcedureCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Property, int>, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>
        {
            internal MaxPropertyProcedureCombiner()
            {
            }

            /// <summary>
            /// If pacc is 2 and cacc is 8, a &gt; b fails and 8 is returned. On equal values cacc's
            /// value comes back, which is the same number.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Property, int> pacc, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc)
            {
                int a = pacc.ResultValue;
                int b = cacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.MaxPropertyProcedureCombiner MaxPropertyProcedureCombinerInstance = new global::Vallavan.Folder.SuperCombiner.MaxPropertyProcedureCombiner();
        }

        /// <summary>
        /// First stage for a type declaration node. It captures an int id, a name, an interface
        /// list and the folded result over the property-and-code-block tuple.
        /// </summary>
        [Serializable]
        internal sealed class TypeDeclarationFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int, string, global::Microsoft.FSharp.Collections.FSharpList<ObjectReference>, Folded<global::System.Tuple<Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, FSharpFunc<ImmutableArray<Position>, int>>
        {
            internal TypeDeclarationFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, int> Invoke(global::Microsoft.FSharp.Core.Unit ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<ObjectReference> interfaces, Folded<global::System.Tuple<Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> cbacc)
            {
                // Builds the closure without evaluating anything. The int comes out only when the
                // fold applies the closure to a position array.
                return new global::Vallavan.Folder.SuperCombiner.TypeDeclarationClosure(this, ctx, id, name, interfaces, cbacc);
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.TypeDeclarationFactory TypeDeclarationFactoryInstance = new global::Vallavan.Folder.SuperCombiner.TypeDeclarationFactory();
        }

        [Serializable]
        internal sealed class TypeDeclarationClosure : global::Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, int>
        {
            /// <summary>
            /// Captured arguments of TypeDeclarationFactory.Invoke, stored once by the constructor
            /// below.
            /// </summary>
            public global::Vallavan.Folder.SuperCombiner.TypeDeclarationFactory Factory;
            public global::Microsoft.FSharp.Core.Unit ctx;
            public int id;
            public string name;
            public global::Microsoft.FSharp.Collections.FSharpList<ObjectReference> interfaces;
            public Folded<global::System.Tuple<Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> cbacc;
            internal TypeDeclarationClosure(global::Vallavan.Folder.SuperCombiner.TypeDeclarationFactory a, global::Microsoft.FSharp.Core.Unit ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<ObjectReference> interfaces, Folded<global::System.Tuple<Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> cbacc)
            {
                Factory = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.cbacc = cbacc;
            }

            /// <summary>
            /// Passes cbacc's value through unchanged. id, name, interfaces and p play no part, so
            /// a cbacc.ResultValue of 5 yields 5 for any positions.
            /// </summary>
            public override int Invoke(ImmutableArray<Position> p)
            {
                return cbacc.ResultValue;
            }
        }

        /// <summary>
        /// Maximum of a property result and a procedure declaration result.
        /// </summary>
        [Serializable]
        internal sealed class MaxProcedureCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Property, int>, Folded<ProcedureDeclaration, int>, int>
        {
            internal MaxProcedureCombiner()
            {
            }

            /// <summary>
            /// For example, pacc 4 and pdacc 4 return pdacc's 4, and pacc 10 with pdacc 3 returns
            /// 10.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Property, int> pacc, Folded<ProcedureDeclaration, int> pdacc)
            {
                int a = pacc.ResultValue;
                int b = pdacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.MaxProcedureCombiner MaxProcedureCombinerInstance = new global::Vallavan.Folder.SuperCombiner.MaxProcedureCombiner();
        }

        /// <summary>
        /// Selector for a node holding a string, an ObjectReference list and a folded
        /// property-and-procedure pair. It returns that pair's result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureBindingSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Collections.FSharpList<ObjectReference>, Folded<global::System.Tuple<Property, ProcedureDeclaration>, int>, ImmutableArray<Position>, int>
        {
            internal ProcedureBindingSelector()
            {
            }

            /// <summary>
            /// extends, name and p do not change the output. Only ibacc.ResultValue is returned.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, string extends, global::Microsoft.FSharp.Collections.FSharpList<ObjectReference> name, Folded<global::System.Tuple<Property, ProcedureDeclaration>, int> ibacc, ImmutableArray<Position> p)
            {
                return ibacc.ResultValue;
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.ProcedureBindingSelector ProcedureBindingSelectorInstance = new global::Vallavan.Folder.SuperCombiner.ProcedureBindingSelector();
        }

        /// <summary>
        /// First stage for a page node. It takes the property result and the optional layout,
        /// actions and views results, and returns a curried function that next expects the optional
        /// analysis views result and then the code block result.
        /// </summary>
        [Serializable]
        internal sealed class PageCombinerFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Property, int>, FSharpOption<Folded<PageLayout, int>>, FSharpOption<Folded<PageActions, int>>, FSharpOption<Folded<PageViews, int>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, int>>, FSharpFunc<Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>>>
        {
            internal PageCombinerFactory()
            {
            }

            public override FSharpFunc<FSharpOption<Folded<AnalysisViews, int>>, FSharpFunc<Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageLayout, int>> placc, FSharpOption<Folded<PageActions, int>> paacc, FSharpOption<Folded<PageViews, int>> pvacc)
            {
                // The returned closure is an OptimizedClosures two-argument function. The fold can
                // therefore supply both remaining arguments in one Invoke call or apply them one
                // at a time.
                return new global::Vallavan.Folder.SuperCombiner.PageCombinerClosure(this, ctx, pacc, placc, paacc, pvacc);
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.PageCombinerFactory PageCombinerFactoryInstance = new global::Vallavan.Folder.SuperCombiner.PageCombinerFactory();
        }

        [Serializable]
        internal sealed class PageCombinerClosure : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpOption<Folded<AnalysisViews, int>>, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>
        {
            /// <summary>
            /// Captured arguments from PageCombinerFactory.Invoke. The three option fields may be
            /// null, which FSharp.Core uses to represent None.
            /// </summary>
            public global::Vallavan.Folder.SuperCombiner.PageCombinerFactory Factory;
            public global::Microsoft.FSharp.Core.Unit ctx;
            public Folded<Property, int> pacc;
            public FSharpOption<Folded<PageLayout, int>> placc;
            public FSharpOption<Folded<PageActions, int>> paacc;
            public FSharpOption<Folded<PageViews, int>> pvacc;
            internal PageCombinerClosure(global::Vallavan.Folder.SuperCombiner.PageCombinerFactory a, global::Microsoft.FSharp.Core.Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageLayout, int>> placc, FSharpOption<Folded<PageActions, int>> paacc, FSharpOption<Folded<PageViews, int>> pvacc)
            {
                Factory = a;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }

            /// <summary>
            /// Computes the maximum over the property result, each present optional section and the
            /// code block result. pacc is the starting value, so it is always included.
            /// </summary>
            public override int Invoke(FSharpOption<Folded<AnalysisViews, int>> avacc, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc)
            {
                int a = pacc.ResultValue;
                // A null FSharpOption is None. Each absent section is therefore skipped instead of
                // having .Value read on it, and only Some values take part in the maximum.
                if ((object)placc != null)
                {
                    a = Math.Max(a, placc.Value.ResultValue);
                }
                if ((object)paacc != null)
                {
                    a = Math.Max(a, paacc.Value.ResultValue);
                }
                if ((object)pvacc != null)
                {
                    a = Math.Max(a, pvacc.Value.ResultValue);
                }
                if ((object)avacc != null)
                {
                    // avacc arrives with this call rather than being captured, but it is handled
                    // exactly like the captured options.
                    a = Math.Max(a, avacc.Value.ResultValue);
                }
                // The code block result is compared last. Example: pacc 2, placc Some 4, paacc
                // None, pvacc Some 1, avacc None and cacc 3 give a = 4 before this line, so 4 is
                // returned.
                int b = cacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }
        }

        /// <summary>
        /// Selector for a page node carrying an int id and a name. It returns the result folded
        /// over the six-part page tuple unchanged.
        /// </summary>
        [Serializable]
        internal sealed class PageBindingSelector2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int, string, Folded<global::System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, ImmutableArray<Position>, int>
        {
            internal PageBindingSelector2()
            {
            }

            /// <summary>
            /// id, name and p do not affect the value. A pbacc.ResultValue of 12 yields 12.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, int id, string name, Folded<global::System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> pbacc, ImmutableArray<Position> p)
            {
                return pbacc.ResultValue;
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.PageBindingSelector2 PageBindingSelectorInstance = new global::Vallavan.Folder.SuperCombiner.PageBindingSelector2();
        }

        /// <summary>
        /// First stage for a page extension node, mirroring PageCombinerFactory with the extension
        /// layout, actions and views types. The analysis views option and the code block result
        /// come later.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionCombinerFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Property, int>, FSharpOption<Folded<PageExtensionLayout, int>>, FSharpOption<Folded<PageExtensionActions, int>>, FSharpOption<Folded<PageExtensionViews, int>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, FSharpFunc<Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>>>
        {
            internal PageExtensionCombinerFactory()
            {
            }

            public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, FSharpFunc<Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt)
            {
                // Captures the property result and the three optional extension section results in
                // an ExtensionSizeMaxFunc. That object is returned as the curried function
                // awaiting the remaining two arguments.
                return new global::Vallavan.Folder.SuperCombiner.ExtensionSizeMaxFunc(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.PageExtensionCombinerFactory PageExtensionCombinerFactoryInstance = new global::Vallavan.Folder.SuperCombiner.PageExtensionCombinerFactory();
        }

        [Serializable]
        internal sealed partial class ExtensionSizeMaxFunc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>
        {
            /// <summary>
            /// ExtensionSizeMaxFunc's state, assigned once by its constructor from
            /// PageExtensionCombinerFactory.Invoke. The fields whose names end in Opt are
            /// FSharpOption values, where null stands for None.
            /// </summary>
            public global::Vallavan.Folder.SuperCombiner.PageExtensionCombinerFactory Factory;
            public global::Microsoft.FSharp.Core.Unit ctx;
            public Folded<Property, int> pacc;
            public FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt;
            internal ExtensionSizeMaxFunc(global::Vallavan.Folder.SuperCombiner.PageExtensionCombinerFactory a, global::Microsoft.FSharp.Core.Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt)
            {
                Factory = a;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }
        }
    }
}
