/*
 * Reduces page-related syntax nodes to a single int by taking maxima of child results. Each class
 * is an F# function object that works on Folded values. Combiner classes read ResultValue from two
 * or more children and return the largest. Selector classes hand one child's ResultValue back
 * unchanged. The zero functions return 0 for nodes that have no child results. The stateless
 * classes are shared through a static Instance field, while PageBuilderFactory and
 * PageCombinerScope capture their arguments in a closure that is invoked later with an identifier
 * and positions.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class PageGroupDepthClosure : FSharpFunc<Folded<global::Vallavan.Syntax.PageAction, int>, int>
        {
            /// <summary>
            /// Returns the largest of three results: the property and control results held in this
            /// closure's pacc and pcacc fields, and the action result passed in. For example,
            /// property 4, control 7 and action 5 give 7, because 7 beats 4 in the first comparison
            /// and then 7 beats 5.
            /// </summary>
            public override int Invoke(Folded<global::Vallavan.Syntax.PageAction, int> paacc)
            {
                // The two captured results are compared first, so the argument only takes part in
                // the final comparison.
                int propertyValue = this.pacc.ResultValue;
                int controlValue = this.pcacc.ResultValue;

                int largest;

                // On a tie the control value is kept; since both values are equal, the result is
                // the same either way.
                if (propertyValue > controlValue)
                {
                    largest = propertyValue;
                }
                else
                {
                    largest = controlValue;
                }

                int actionValue = paacc.ResultValue;

                // If largest equals the action value, the action value is returned, which is the
                // same number.
                if (largest > actionValue)
                {
                    return largest;
                }

                return actionValue;

            }
        }

        /// <summary>
        /// Marked serializable, like every function class here, so the function objects can be
        /// serialized along with the F# closures that hold them.
        /// </summary>
        [Serializable]

        internal sealed class ZeroUnitFunction : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal ZeroUnitFunction()
            {
            }

            /// <summary>
            /// Ignores the unit argument and returns 0, which serves as the result where there is
            /// nothing to fold. Under a max combine, this 0 never displaces a positive child
            /// result.
            /// </summary>
            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            /// <summary>
            /// One shared instance is enough because the class has no fields and Invoke depends
            /// only on its arguments.
            /// </summary>
            internal static readonly SuperCombiner.ZeroUnitFunction Instance = new SuperCombiner.ZeroUnitFunction();

        }

        /// <summary>
        /// Combines two page control area results into their maximum.
        /// </summary>
        [Serializable]

        internal sealed class PageControlAreaMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.PageControlArea, int>, Folded<global::Vallavan.Syntax.PageControlArea, int>, int>
        {
            [DebuggerNonUserCode]
            internal PageControlAreaMaxCombiner()
            {
            }

            /// <summary>
            /// The unit context is not used. For example, results 3 and 8 return 8, and results 6
            /// and 6 return 6 from the right-hand branch.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<global::Vallavan.Syntax.PageControlArea, int> pca1acc, Folded<global::Vallavan.Syntax.PageControlArea, int> pca2acc)
            {
                int left = pca1acc.ResultValue;
                int right = pca2acc.ResultValue;

                if (left > right)
                {
                    return left;
                }

                return right;

            }

            /// <summary>
            /// Shared stateless instance, used in place of constructing new objects.
            /// </summary>
            internal static readonly SuperCombiner.PageControlAreaMaxCombiner Instance = new SuperCombiner.PageControlAreaMaxCombiner();

        }

        /// <summary>
        /// Combines a control result with a property result and ignores the identifier and the
        /// position array.
        /// </summary>
        [Serializable]

        internal sealed class ControlPropertyMaxCombiner : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.PageControl, int>, Folded<global::Vallavan.Syntax.Property, int>, ImmutableArray<global::Vallavan.Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal ControlPropertyMaxCombiner()
            {
            }

            /// <summary>
            /// Only the two ResultValue fields are compared, so the identifier and positions do not
            /// affect the outcome. For example, control 2 and property 9 give 9.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aid, Folded<global::Vallavan.Syntax.PageControl, int> pcacc, Folded<global::Vallavan.Syntax.Property, int> pacc, ImmutableArray<global::Vallavan.Syntax.Position> _p)
            {
                int left = pcacc.ResultValue;
                int right = pacc.ResultValue;

                if (left > right)
                {
                    return left;
                }

                return right;

            }

            internal static readonly SuperCombiner.ControlPropertyMaxCombiner Instance = new SuperCombiner.ControlPropertyMaxCombiner();

        }

        /// <summary>
        /// A second zero-returning unit function that behaves the same as ZeroUnitFunction, kept as
        /// a separate class.
        /// </summary>
        [Serializable]

        internal sealed class ZeroUnitCountFunction : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal ZeroUnitCountFunction()
            {
            }

            /// <summary>
            /// Returns 0 no matter what the unit context is.
            /// </summary>
            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly SuperCombiner.ZeroUnitCountFunction Instance = new SuperCombiner.ZeroUnitCountFunction();

        }

        /// <summary>
        /// Merges the results of two page actions by taking the larger one.
        /// </summary>
        [Serializable]

        internal sealed class PageActionMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.PageAction, int>, Folded<global::Vallavan.Syntax.PageAction, int>, int>
        {
            [DebuggerNonUserCode]
            internal PageActionMaxCombiner()
            {
            }

            /// <summary>
            /// For example, 10 and 4 give 10 because the left side is strictly greater. When the
            /// values are equal, the right value is returned.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<global::Vallavan.Syntax.PageAction, int> pa1cc, Folded<global::Vallavan.Syntax.PageAction, int> pa2cc)
            {
                int left = pa1cc.ResultValue;
                int right = pa2cc.ResultValue;

                if (left > right)
                {
                    return left;
                }

                return right;

            }

            internal static readonly SuperCombiner.PageActionMaxCombiner Instance = new SuperCombiner.PageActionMaxCombiner();

        }

        /// <summary>
        /// Passes a property result through unchanged and drops the identifier.
        /// </summary>
        [Serializable]

        internal sealed class PropertyValueSelector2 : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.Property, int>, int>
        {
            [DebuggerNonUserCode]
            internal PropertyValueSelector2()
            {
            }

            /// <summary>
            /// No max is needed because there is only one child result to forward.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aid, Folded<global::Vallavan.Syntax.Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly SuperCombiner.PropertyValueSelector2 Instance = new SuperCombiner.PropertyValueSelector2();

        }

        /// <summary>
        /// Gives 0 for an identifier-only case, where no child result exists.
        /// </summary>
        [Serializable]

        internal sealed class ZeroIdentifierFunction : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, int>
        {
            [DebuggerNonUserCode]
            internal ZeroIdentifierFunction()
            {
            }

            /// <summary>
            /// Both the unit context and the identifier are ignored.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aid)
            {
                return 0;
            }

            internal static readonly SuperCombiner.ZeroIdentifierFunction Instance = new SuperCombiner.ZeroIdentifierFunction();

        }

        /// <summary>
        /// Takes the maximum of a property result and a page action result for the same identifier.
        /// </summary>
        [Serializable]

        internal sealed class PropertyActionMaxCombiner : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.Property, int>, Folded<global::Vallavan.Syntax.PageAction, int>, int>
        {
            [DebuggerNonUserCode]
            internal PropertyActionMaxCombiner()
            {
            }

            /// <summary>
            /// For example, property 5 and action 5 return the right-hand 5. Property 12 and action
            /// 1 return 12.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aid, Folded<global::Vallavan.Syntax.Property, int> pacc, Folded<global::Vallavan.Syntax.PageAction, int> paacc)
            {
                int left = pacc.ResultValue;
                int right = paacc.ResultValue;

                if (left > right)
                {
                    return left;
                }

                return right;

            }

            internal static readonly SuperCombiner.PropertyActionMaxCombiner Instance = new SuperCombiner.PropertyActionMaxCombiner();

        }

        /// <summary>
        /// Takes the maximum of an identifier's folded result and a property's folded result.
        /// </summary>
        [Serializable]

        internal sealed class IdentifierPropertyMaxCombiner : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.Identifier, int>, Folded<global::Vallavan.Syntax.Property, int>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierPropertyMaxCombiner()
            {
            }

            /// <summary>
            /// The first identifier argument is not read. Only ridacc and pacc decide the result.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aid, Folded<global::Vallavan.Syntax.Identifier, int> ridacc, Folded<global::Vallavan.Syntax.Property, int> pacc)
            {
                int left = ridacc.ResultValue;
                int right = pacc.ResultValue;

                if (left > right)
                {
                    return left;
                }

                return right;

            }

            internal static readonly SuperCombiner.IdentifierPropertyMaxCombiner Instance = new SuperCombiner.IdentifierPropertyMaxCombiner();

        }

        /// <summary>
        /// One of three selectors with the same signature that each return the property result
        /// unchanged.
        /// </summary>
        [Serializable]

        internal sealed class PropertyHeightSelector : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.Property, int>, int>
        {
            [DebuggerNonUserCode]
            internal PropertyHeightSelector()
            {
            }

            /// <summary>
            /// Returns pacc.ResultValue without comparing it to anything.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aid, Folded<global::Vallavan.Syntax.Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly SuperCombiner.PropertyHeightSelector Instance = new SuperCombiner.PropertyHeightSelector();

        }

        /// <summary>
        /// Same behaviour as PropertyHeightSelector; it is a separate type so it can be passed at a
        /// different call site.
        /// </summary>
        [Serializable]

        internal sealed class PropertyExtentSelector : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.Property, int>, int>
        {
            [DebuggerNonUserCode]
            internal PropertyExtentSelector()
            {
            }

            /// <summary>
            /// Returns the property result; the identifier is ignored.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aid, Folded<global::Vallavan.Syntax.Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly SuperCombiner.PropertyExtentSelector Instance = new SuperCombiner.PropertyExtentSelector();

        }

        /// <summary>
        /// Again forwards a single property result unchanged.
        /// </summary>
        [Serializable]

        internal sealed class PropertyMeasureSelector : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.Property, int>, int>
        {
            [DebuggerNonUserCode]
            internal PropertyMeasureSelector()
            {
            }

            /// <summary>
            /// The identifier is not used; the output is pacc.ResultValue.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aid, Folded<global::Vallavan.Syntax.Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly SuperCombiner.PropertyMeasureSelector Instance = new SuperCombiner.PropertyMeasureSelector();

        }

        /// <summary>
        /// Forwards a concrete page action result and discards its positions.
        /// </summary>
        [Serializable]

        internal sealed class ConcreteActionSelector : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.ConcretePageAction, int>, ImmutableArray<global::Vallavan.Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal ConcreteActionSelector()
            {
            }

            /// <summary>
            /// Returns the action's value alone, so the positions have no effect on the fold.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<global::Vallavan.Syntax.ConcretePageAction, int> cpaacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return cpaacc.ResultValue;
            }

            internal static readonly SuperCombiner.ConcreteActionSelector Instance = new SuperCombiner.ConcreteActionSelector();

        }

        /// <summary>
        /// A third unit-to-zero function with the same output as the other two.
        /// </summary>
        [Serializable]

        internal sealed class ZeroUnitThunk : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal ZeroUnitThunk()
            {
            }

            /// <summary>
            /// Returns the constant 0.
            /// </summary>
            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly SuperCombiner.ZeroUnitThunk Instance = new SuperCombiner.ZeroUnitThunk();

        }

        /// <summary>
        /// Combines two page action area results into their maximum.
        /// </summary>
        [Serializable]

        internal sealed class PageActionAreaMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.PageActionArea, int>, Folded<global::Vallavan.Syntax.PageActionArea, int>, int>
        {
            [DebuggerNonUserCode]
            internal PageActionAreaMaxCombiner()
            {
            }

            /// <summary>
            /// For example, areas with results 1 and 7 yield 7.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<global::Vallavan.Syntax.PageActionArea, int> paa1cc, Folded<global::Vallavan.Syntax.PageActionArea, int> paa2cc)
            {
                int left = paa1cc.ResultValue;
                int right = paa2cc.ResultValue;

                if (left > right)
                {
                    return left;
                }

                return right;

            }

            internal static readonly SuperCombiner.PageActionAreaMaxCombiner Instance = new SuperCombiner.PageActionAreaMaxCombiner();

        }

        /// <summary>
        /// Takes the maximum of a page action result and a property result; the identifier and
        /// positions are ignored.
        /// </summary>
        [Serializable]

        internal sealed class PageActionPropertyMaxCombiner : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.PageAction, int>, Folded<global::Vallavan.Syntax.Property, int>, ImmutableArray<global::Vallavan.Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal PageActionPropertyMaxCombiner()
            {
            }

            /// <summary>
            /// For example, action 3 and property 11 return 11.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier aaid, Folded<global::Vallavan.Syntax.PageAction, int> paacc, Folded<global::Vallavan.Syntax.Property, int> pacc, ImmutableArray<global::Vallavan.Syntax.Position> _p)
            {
                int left = paacc.ResultValue;
                int right = pacc.ResultValue;

                if (left > right)
                {
                    return left;
                }

                return right;

            }

            internal static readonly SuperCombiner.PageActionPropertyMaxCombiner Instance = new SuperCombiner.PageActionPropertyMaxCombiner();

        }

        /// <summary>
        /// Combines a property result with an optional layout result, where a missing layout just
        /// drops out.
        /// </summary>
        [Serializable]

        internal sealed class PropertyOptionalLayoutMaxCombiner : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.Property, int>, FSharpOption<Folded<global::Vallavan.Syntax.PageExtensionLayout, int>>, ImmutableArray<global::Vallavan.Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal PropertyOptionalLayoutMaxCombiner()
            {
            }

            /// <summary>
            /// When no layout is present, the property value is returned as is. Otherwise the
            /// larger of the two is returned, so property 4 with layout Some 9 gives 9.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier vid, Folded<global::Vallavan.Syntax.Property, int> pacc, FSharpOption<Folded<global::Vallavan.Syntax.PageExtensionLayout, int>> laccOpt, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                int propertyValue = pacc.ResultValue;

                // F# represents None as a null FSharpOption reference, so this null test is the
                // None case. Reading .Value without it would throw.
                if (laccOpt is null)
                {
                    return propertyValue;
                }

                // Reached only when a layout result is present.
                int layoutValue = laccOpt.Value.ResultValue;

                if (propertyValue > layoutValue)
                {
                    return propertyValue;
                }

                return layoutValue;

            }

            internal static readonly SuperCombiner.PropertyOptionalLayoutMaxCombiner Instance = new SuperCombiner.PropertyOptionalLayoutMaxCombiner();

        }

        /// <summary>
        /// Folds a list of declaration tuples as a head result plus the result of the remaining
        /// list.
        /// </summary>
        [Serializable]

        internal sealed class DeclarationTupleListMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<global::Vallavan.Syntax.Position>>, int>, Folded<FSharpList<Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<global::Vallavan.Syntax.Position>>>, int>, int>
        {
            [DebuggerNonUserCode]
            internal DeclarationTupleListMaxCombiner()
            {
            }

            /// <summary>
            /// The head element's result is compared with the tail list's result. Applied step by
            /// step down a list, this yields the maximum over all elements, with the base supplied
            /// by a zero function.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<global::Vallavan.Syntax.Position>>, int> pv1acc, Folded<FSharpList<Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<global::Vallavan.Syntax.Position>>>, int> pv2acc)
            {
                int left = pv1acc.ResultValue;
                int right = pv2acc.ResultValue;

                // For example, head 6 and tail 4 give 6. Head 2 and tail 8 give 8, which carries
                // the larger value back up the list.
                if (left > right)
                {
                    return left;
                }

                return right;

            }

            internal static readonly SuperCombiner.DeclarationTupleListMaxCombiner Instance = new SuperCombiner.DeclarationTupleListMaxCombiner();

        }

        /// <summary>
        /// Forwards a property result, ignoring its identifier and positions.
        /// </summary>
        [Serializable]

        internal sealed class PropertyPassthroughSelector : OptimizedClosures.FSharpFunc<Unit, global::Vallavan.Syntax.Identifier, Folded<global::Vallavan.Syntax.Property, int>, ImmutableArray<global::Vallavan.Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal PropertyPassthroughSelector()
            {
            }

            /// <summary>
            /// No comparison is made; this is a single-child pass-through.
            /// </summary>
            public override int Invoke(Unit ctx, global::Vallavan.Syntax.Identifier vid, Folded<global::Vallavan.Syntax.Property, int> pacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return pacc.ResultValue;
            }

            internal static readonly SuperCombiner.PropertyPassthroughSelector Instance = new SuperCombiner.PropertyPassthroughSelector();

        }

        /// <summary>
        /// Combines an analysis view's result with the result folded from the rest of the view
        /// list.
        /// </summary>
        [Serializable]

        internal sealed class AnalysisViewListMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.AnalysisView, int>, Folded<FSharpList<global::Vallavan.Syntax.AnalysisView>, int>, int>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewListMaxCombiner()
            {
            }

            /// <summary>
            /// This works like DeclarationTupleListMaxCombiner: the head and tail results are
            /// merged by max, so the fold returns the largest value in the list.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<global::Vallavan.Syntax.AnalysisView, int> av1acc, Folded<FSharpList<global::Vallavan.Syntax.AnalysisView>, int> av2acc)
            {
                int left = av1acc.ResultValue;
                int right = av2acc.ResultValue;

                if (left > right)
                {
                    return left;
                }

                return right;

            }

            internal static readonly SuperCombiner.AnalysisViewListMaxCombiner Instance = new SuperCombiner.AnalysisViewListMaxCombiner();

        }

        /// <summary>
        /// Forwards a page action area result and ignores positions.
        /// </summary>
        [Serializable]

        internal sealed class PageActionAreaSelector2 : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.PageActionArea, int>, ImmutableArray<global::Vallavan.Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal PageActionAreaSelector2()
            {
            }

            /// <summary>
            /// The positions argument p is not read.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<global::Vallavan.Syntax.PageActionArea, int> paaacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return paaacc.ResultValue;
            }

            internal static readonly SuperCombiner.PageActionAreaSelector2 Instance = new SuperCombiner.PageActionAreaSelector2();

        }

        /// <summary>
        /// Forwards a page control area result and ignores positions.
        /// </summary>
        [Serializable]

        internal sealed class PageControlAreaSelector2 : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.PageControlArea, int>, ImmutableArray<global::Vallavan.Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal PageControlAreaSelector2()
            {
            }

            /// <summary>
            /// The positions argument p is not read.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<global::Vallavan.Syntax.PageControlArea, int> pcaacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return pcaacc.ResultValue;
            }

            internal static readonly SuperCombiner.PageControlAreaSelector2 Instance = new SuperCombiner.PageControlAreaSelector2();

        }

        /// <summary>
        /// Forwards the result already folded for a whole declaration tuple list.
        /// </summary>
        [Serializable]

        internal sealed class TupleListSelector2 : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<global::Vallavan.Syntax.Position>>>, int>, int>
        {
            [DebuggerNonUserCode]
            internal TupleListSelector2()
            {
            }

            /// <summary>
            /// The list's result is already a maximum over its elements, so it is returned as is.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<FSharpList<Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<global::Vallavan.Syntax.Position>>>, int> pvlacc)
            {
                return pvlacc.ResultValue;
            }

            internal static readonly SuperCombiner.TupleListSelector2 Instance = new SuperCombiner.TupleListSelector2();

        }

        /// <summary>
        /// Forwards the result already folded for an analysis view list.
        /// </summary>
        [Serializable]

        internal sealed class AnalysisViewListSelector2 : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<global::Vallavan.Syntax.AnalysisView>, int>, int>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewListSelector2()
            {
            }

            /// <summary>
            /// Returns the list result unchanged.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<FSharpList<global::Vallavan.Syntax.AnalysisView>, int> avlacc)
            {
                return avlacc.ResultValue;
            }

            internal static readonly SuperCombiner.AnalysisViewListSelector2 Instance = new SuperCombiner.AnalysisViewListSelector2();

        }

        /// <summary>
        /// Takes the folded parts of a page and returns a curried function that still expects an
        /// identifier and positions before it produces the int.
        /// </summary>
        [Serializable]

        internal sealed class PageBuilderFactory : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.Property, int>, FSharpOption<Folded<global::Vallavan.Syntax.PageLayout, int>>, FSharpOption<Folded<global::Vallavan.Syntax.PageActions, int>>, Folded<Tuple<FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, int>, FSharpFunc<global::Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, int>>>
        {
            [DebuggerNonUserCode]
            internal PageBuilderFactory()
            {
            }

            /// <summary>
            /// No computation happens here. The four folded parts and the context are stored in a
            /// PageBuilderClosure, and the max is computed only when that closure is invoked.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<global::Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, int>> Invoke(Unit ctx, Folded<global::Vallavan.Syntax.Property, int> pacc, FSharpOption<Folded<global::Vallavan.Syntax.PageLayout, int>> placc, FSharpOption<Folded<global::Vallavan.Syntax.PageActions, int>> paacc, Folded<Tuple<FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, int> cacc)
            {
                // Passing this as the owner lets the closure refer back to the factory that
                // created it.
                return new SuperCombiner.PageBuilderClosure(this, ctx, pacc, placc, paacc, cacc);
            }

            /// <summary>
            /// The factory has no state of its own, so a single shared instance is used.
            /// </summary>
            internal static readonly SuperCombiner.PageBuilderFactory Instance = new SuperCombiner.PageBuilderFactory();

        }

        /// <summary>
        /// Holds a page's property, optional layout, optional actions and code results until an
        /// identifier and positions are supplied.
        /// </summary>
        [Serializable]

        internal sealed class PageBuilderClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Identifier, ImmutableArray<global::Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Hidden from the debugger's variable view. Invoke never reads it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]

            public SuperCombiner.PageBuilderFactory Owner;

            /// <summary>
            /// The context is captured but not used by Invoke.
            /// </summary>
            public Unit ctx;

            public Folded<global::Vallavan.Syntax.Property, int> pacc;

            /// <summary>
            /// Null here means the page had no layout (F# None).
            /// </summary>
            public FSharpOption<Folded<global::Vallavan.Syntax.PageLayout, int>> placc;

            /// <summary>
            /// Null here means the page had no actions (F# None).
            /// </summary>
            public FSharpOption<Folded<global::Vallavan.Syntax.PageActions, int>> paacc;

            /// <summary>
            /// The folded result of the page's variables, procedure and event declarations tuple.
            /// </summary>
            public Folded<Tuple<FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, int> cacc;

            /// <summary>
            /// Copies each argument into a field so that Invoke can use them later, after the
            /// factory call has returned.
            /// </summary>
            [DebuggerNonUserCode]
            internal PageBuilderClosure(PageBuilderFactory owner, Unit ctx, Folded<global::Vallavan.Syntax.Property, int> pacc, FSharpOption<Folded<global::Vallavan.Syntax.PageLayout, int>> placc, FSharpOption<Folded<global::Vallavan.Syntax.PageActions, int>> paacc, Folded<Tuple<FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, int> cacc)
            {
                this.Owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.cacc = cacc;
            }

            /// <summary>
            /// Computes the maximum in three steps: property against layout, then against actions,
            /// then against code, skipping any part that is absent. For example, property 2, no
            /// layout, actions Some 5 and code 3 go 2, then 2, then 5, then 5. The identifier and
            /// positions are ignored.
            /// </summary>
            public override int Invoke(global::Vallavan.Syntax.Identifier keywordId, ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                int propertyValue = this.pacc.ResultValue;

                int withLayout;

                // Without a layout, the property value carries forward unchanged.
                if (this.placc is null)
                {
                    withLayout = propertyValue;
                }
                else
                {
                    int layoutValue = this.placc.Value.ResultValue;

                    if (propertyValue > layoutValue)
                    {
                        withLayout = propertyValue;
                    }
                    else
                    {
                        withLayout = layoutValue;
                    }
                }

                int withActions;

                // Without actions, the running maximum from the previous step carries forward.
                if (this.paacc is null)
                {
                    withActions = withLayout;
                }
                else
                {
                    int actionsValue = this.paacc.Value.ResultValue;

                    if (withLayout > actionsValue)
                    {
                        withActions = withLayout;
                    }
                    else
                    {
                        withActions = actionsValue;
                    }
                }

                // The code result is never optional, so it always takes part in the final
                // comparison.
                int codeValue = this.cacc.ResultValue;

                if (withActions > codeValue)
                {
                    return withActions;
                }

                return codeValue;

            }
        }

        /// <summary>
        /// The page-extension counterpart of PageBuilderFactory, taking optional extension layout
        /// and extension actions results.
        /// </summary>
        [Serializable]

        internal sealed class PageCombinerScope : OptimizedClosures.FSharpFunc<Unit, Folded<global::Vallavan.Syntax.Property, int>, FSharpOption<Folded<global::Vallavan.Syntax.PageExtensionLayout, int>>, FSharpOption<Folded<global::Vallavan.Syntax.PageExtensionActions, int>>, Folded<Tuple<FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, int>, FSharpFunc<global::Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, int>>>
        {
            [DebuggerNonUserCode]
            internal PageCombinerScope()
            {
            }

            /// <summary>
            /// Like PageBuilderFactory.Invoke, this does no work of its own and returns a closure
            /// that captures every argument.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<global::Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, int>> Invoke(Unit ctx, Folded<global::Vallavan.Syntax.Property, int> pacc, FSharpOption<Folded<global::Vallavan.Syntax.PageExtensionLayout, int>> pelacc, FSharpOption<Folded<global::Vallavan.Syntax.PageExtensionActions, int>> peaacc, Folded<Tuple<FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, int> cacc)
            {
                // The returned PageExtensionBuilderClosure receives this scope as its owner,
                // together with the context and all four folded parts.
                return new SuperCombiner.PageExtensionBuilderClosure(this, ctx, pacc, pelacc, peaacc, cacc);
            }

            /// <summary>
            /// Shared stateless instance of the scope.
            /// </summary>
            internal static readonly SuperCombiner.PageCombinerScope Instance = new SuperCombiner.PageCombinerScope();

        }
    }
}
