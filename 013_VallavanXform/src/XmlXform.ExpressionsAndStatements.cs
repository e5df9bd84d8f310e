/*
 * Turns a fold over C/AL expressions and statements into markup, with one closure per node kind.
 * Each closure receives the fold context, the already folded children (whose Result holds their
 * markup) and the node's positions. It builds an element named after the node kind through
 * PositionedElement1, 2 or 3, or through PositionOnlyElement. Every closure built for a fold
 * shares one PositionMarkup, which renders positions. ExpMarkupCombinersFunc builds the full
 * expression record for a given context type; the statement and case closures follow the same
 * pattern. Only CallMarkup reads the context, and it only passes the context on.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Folder;
using System.Collections.Immutable;
using Markup;
namespace Vallavan.Xform;

public static partial class XmlXform
{
    internal sealed partial class BracketedExpMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        /// <summary>
        /// Only the inner expression's markup is wrapped, so the brackets themselves show up just
        /// as the element name.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Expression, ls> eacc, ImmutableArray<Position> p)
        {
            return PositionedElement1(this.PositionMarkup, "BracketedExp", eacc.Result, p);
        }
    }

    /// <summary>
    /// CallMarkup keeps the type function that created it, so the called identifier is rendered by
    /// the same identifier closure as any other identifier.
    /// </summary>
    internal sealed class CallMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        /// <summary>
        /// This holds the ExpMarkupCombinersFunc that built this closure; Specialize passes itself
        /// in here.
        /// </summary>
        public FSharpTypeFunc ExpCombiners;

        internal CallMarkup(FSharpFunc<Position, ls> PositionMarkup, FSharpTypeFunc ExpCombiners)
        {
            this.PositionMarkup = PositionMarkup;
            this.ExpCombiners = ExpCombiners;
        }

        /// <summary>
        /// Each call specializes again, which constructs a whole new combiners record just to reach
        /// its identifier closure.
        /// </summary>
        public override ls Invoke(TContext ctx, Identifier id, Folded<Expression, ls> eacc, ImmutableArray<Position> p)
        {
            // Specialize returns object, so the cast to ExpCombiners<TContext, ls> relies on
            // ExpMarkupCombinersFunc.Specialize always building that exact type for the same TContext.
            return PositionedElement2(this.PositionMarkup, "Call", FSharpFunc<TContext, Identifier>.InvokeFast<ls>(((ExpCombiners<TContext, ls>)this.ExpCombiners.Specialize<TContext>()).fIdentifier, ctx, id), eacc.Result, p);
        }
    }

    /// <summary>
    /// Date text is stored as given in a Value attribute and is never parsed.
    /// </summary>
    internal sealed class DateMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal DateMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, string d, ImmutableArray<Position> p)
        {
            // The date string d becomes the Value attribute unchanged, together with the node's
            // positions.
            return PositionedElement1(this.PositionMarkup, "Date", ls.NewAttribute("Value", d), p);
        }
    }

    internal sealed class DateTimeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal DateTimeMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, string d, ImmutableArray<Position> p)
        {
            return PositionedElement1(this.PositionMarkup, "DateTime", ls.NewAttribute("Value", d), p);
        }
    }

    /// <summary>
    /// True and false literals carry no value, so their elements hold only the rendered positions.
    /// </summary>
    internal sealed class FalseMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal FalseMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, ImmutableArray<Position> p)
        {
            return PositionOnlyElement(this.PositionMarkup, "False", p);
        }
    }

    internal sealed class IntMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, int, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal IntMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, int n, ImmutableArray<Position> p)
        {
            // n.ToString() formats with the current culture, so a negative number such as -5 uses
            // that culture's negative sign.
            return PositionedElement1(this.PositionMarkup, "Int", ls.NewAttribute("Value", n.ToString()), p);
        }
    }

    /// <summary>
    /// The operator becomes an Op attribute named by UnaryOperatorName, and the operand's markup
    /// becomes the child.
    /// </summary>
    internal sealed class UnaryOpMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, UnaryOperator, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal UnaryOpMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, UnaryOperator op, Folded<Expression, ls> eacc, ImmutableArray<Position> p)
        {
            return PositionedElement2(this.PositionMarkup, "UnaryOp", ls.NewAttribute("Op", UnaryOperatorName(op)), eacc.Result, p);
        }
    }

    internal sealed class BinaryOpMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, BinaryOperator, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal BinaryOpMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> e1acc, BinaryOperator op, Folded<Expression, ls> e2acc, ImmutableArray<Position> p)
        {
            // The children keep the order operator attribute, left operand, right operand.
            return PositionedElement3(this.PositionMarkup, "BinaryOp", ls.NewAttribute("Op", BinaryOperatorName(op)), e1acc.Result, e2acc.Result, p);
        }
    }

    internal sealed class ConditionalMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, Folded<Expression, ls>, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ConditionalMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> conditionAcc, Folded<Expression, ls> ifTrueAcc, Folded<Expression, ls> ifFalseAcc, ImmutableArray<Position> p)
        {
            // The condition comes first, then the true branch, then the false branch, matching the
            // order of the parameters.
            return PositionedElement3(this.PositionMarkup, "Conditional", conditionAcc.Result, ifTrueAcc.Result, ifFalseAcc.Result, p);
        }
    }

    internal sealed class ArrayRefMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ArrayRefMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> e1acc, Folded<Expression, ls> e2acc, ImmutableArray<Position> p)
        {
            // Both children keep the order in which the fold passes them.
            return PositionedElement2(this.PositionMarkup, "ArrayRef", e1acc.Result, e2acc.Result, p);
        }
    }

    internal sealed class InMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal InMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> e1acc, Folded<Expression, ls> e2acc, ImmutableArray<Position> p)
        {
            // Same shape as ArrayRef: two folded children in the order they are passed, under an
            // In element.
            return PositionedElement2(this.PositionMarkup, "In", e1acc.Result, e2acc.Result, p);
        }
    }

    internal sealed class RealMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal RealMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, string s, ImmutableArray<Position> p)
        {
            // A real literal stays the source text, so no floating-point rounding or culture
            // formatting touches it.
            return PositionedElement1(this.PositionMarkup, "Real", ls.NewAttribute("Value", s), p);
        }
    }

    internal sealed class StringMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal StringMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, string s, ImmutableArray<Position> p)
        {
            // String literal text goes into the Value attribute unchanged.
            return PositionedElement1(this.PositionMarkup, "String", ls.NewAttribute("Value", s), p);
        }
    }

    internal sealed class TimeMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal TimeMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, string s, ImmutableArray<Position> p)
        {
            // Time text is kept as given, like Date and DateTime.
            return PositionedElement1(this.PositionMarkup, "Time", ls.NewAttribute("Value", s), p);
        }
    }

    internal sealed class TrueMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal TrueMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, ImmutableArray<Position> p)
        {
            // Same shape as FalseMarkup, with only the element name differing.
            return PositionOnlyElement(this.PositionMarkup, "True", p);
        }
    }

    /// <summary>
    /// Builds one ExpCombiners record per context type TContext; each closure captures the same
    /// PositionMarkup, so every element in one fold renders positions the same way.
    /// </summary>
    internal sealed class ExpMarkupCombinersFunc : FSharpTypeFunc
    {
        /// <summary>
        /// This one renderer is handed to every expression closure that Specialize creates.
        /// </summary>
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ExpMarkupCombinersFunc(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override object Specialize<TContext>()
        {
            // Each call builds a fresh record: three slots reuse the per-type singletons that need
            // no positions, and the other eighteen closures are new. The arguments are positional,
            // so their order must match the ExpCombiners constructor. Date, DateTime, Real, String
            // and Time share one closure type, so swapping two of them would still compile but
            // would mislabel elements.
            return new ExpCombiners<TContext, ls>(
                    XmlXform.ExpressionEmptyMarkup<TContext>.Instance,
                    XmlXform.IdentifierSequenceMarkup<TContext>.Instance,
                    new XmlXform.ExpressionSequenceMarkup<TContext>(PositionMarkup),
                    new XmlXform.IdentifierMarkup<TContext>(PositionMarkup),
                    XmlXform.QualifiedNameMarkup<TContext>.Instance,
                    new XmlXform.BigIntMarkup<TContext>(PositionMarkup),
                    new XmlXform.BracketedExpMarkup<TContext>(PositionMarkup),
                    new XmlXform.CallMarkup<TContext>(PositionMarkup, this),
                    new XmlXform.DateMarkup<TContext>(PositionMarkup),
                    new XmlXform.DateTimeMarkup<TContext>(PositionMarkup),
                    new XmlXform.FalseMarkup<TContext>(PositionMarkup),
                    new XmlXform.IntMarkup<TContext>(PositionMarkup),
                    new XmlXform.UnaryOpMarkup<TContext>(PositionMarkup),
                    new XmlXform.BinaryOpMarkup<TContext>(PositionMarkup),
                    new XmlXform.ConditionalMarkup<TContext>(PositionMarkup),
                    new XmlXform.ArrayRefMarkup<TContext>(PositionMarkup),
                    new XmlXform.InMarkup<TContext>(PositionMarkup),
                    new XmlXform.RealMarkup<TContext>(PositionMarkup),
                    new XmlXform.StringMarkup<TContext>(PositionMarkup),
                    new XmlXform.TimeMarkup<TContext>(PositionMarkup),
                    new XmlXform.TrueMarkup<TContext>(PositionMarkup));
        }
    }

    /// <summary>
    /// A sequence arrives as two folded halves, and either half may itself be a StmtSequence
    /// element.
    /// </summary>
    internal sealed class StmtSequenceMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Statement, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal StmtSequenceMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Statement, ls> s1acc, Folded<Statement, ls> s2acc, ImmutableArray<Position> p)
        {
            return PositionedElement2(this.PositionMarkup, "StmtSequence", s1acc.Result, s2acc.Result, p);
        }
    }

    internal sealed class StmtEmptyMarkup<TContext> : FSharpFunc<TContext, ls>
    {
        /// <summary>
        /// A static field in a generic class exists once per closed type, so there is one singleton
        /// per TContext.
        /// </summary>
        internal static readonly StmtEmptyMarkup<TContext> Instance = new StmtEmptyMarkup<TContext>();

        internal StmtEmptyMarkup()
        {
        }

        public override ls Invoke(TContext ctx)
        {
            // The empty statement takes no positions, so it is a bare element with empty content.
            return ls.NewElement("StmtEmpty", ls.Empty);
        }
    }

    internal sealed class StmtBlockMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal StmtBlockMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
        {
            // The block wraps the markup of its folded body.
            return PositionedElement1(this.PositionMarkup, "StmtBlock", sacc.Result, p);
        }
    }

    internal sealed class StmtAssignMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, AssignOperator, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal StmtAssignMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> e1acc, AssignOperator op, Folded<Expression, ls> e2acc, ImmutableArray<Position> p)
        {
            // The assignment operator becomes an AssignOp attribute, followed by the target and
            // then the value expression.
            return PositionedElement3(this.PositionMarkup, "StmtAssign", ls.NewAttribute("AssignOp", AssignOperatorName(op)), e1acc.Result, e2acc.Result, p);
        }
    }

    internal sealed class StmtExpMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, ls>
    {
        /// <summary>
        /// The expression statement needs no positions, so one shared instance per TContext serves
        /// every fold.
        /// </summary>
        internal static readonly StmtExpMarkup<TContext> Instance = new StmtExpMarkup<TContext>();

        internal StmtExpMarkup()
        {
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> eacc)
        {
            // Built directly with NewElement, this element carries no position markup, unlike the
            // other statement elements.
            return ls.NewElement("StmtExp", eacc.Result);
        }
    }

    internal sealed class StmtIfThenElseMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, Folded<Statement, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal StmtIfThenElseMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> eacc, Folded<Statement, ls> s1acc, Folded<Statement, ls> s2acc, ImmutableArray<Position> p)
        {
            // The children come in the order condition, then branch, then else branch.
            return PositionedElement3(this.PositionMarkup, "StmtIfThenElse", eacc.Result, s1acc.Result, s2acc.Result, p);
        }
    }

    internal sealed class StmtIfThenMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal StmtIfThenMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> eacc, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
        {
            // Like StmtIfThenElse but without the else branch.
            return PositionedElement2(this.PositionMarkup, "StmtIfThen", eacc.Result, sacc.Result, p);
        }
    }

    internal sealed class StmtCaseMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, Folded<Case, ls>, Folded<CaseElse, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal StmtCaseMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Expression, ls> eacc, Folded<Case, ls> cacc, Folded<CaseElse, ls> ceacc, ImmutableArray<Position> p)
        {
            // The children come in the order selector expression, folded cases, folded else part.
            return PositionedElement3(this.PositionMarkup, "StmtCase", eacc.Result, cacc.Result, ceacc.Result, p);
        }
    }

    internal sealed class CaseSequenceMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Case, ls>, Folded<Case, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal CaseSequenceMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Folded<Case, ls> c1acc, Folded<Case, ls> c2acc, ImmutableArray<Position> p)
        {
            // The case list folds as pairs, so either half may itself be a CaseSequence element.
            return PositionedElement2(this.PositionMarkup, "CaseSequence", c1acc.Result, c2acc.Result, p);
        }
    }

    internal sealed class CaseEmptyMarkup<TContext> : FSharpFunc<TContext, ls>
    {
        /// <summary>
        /// There is one singleton per TCtx type, as with StmtEmptyMarkup.
        /// </summary>
        internal static readonly CaseEmptyMarkup<TContext> Instance = new CaseEmptyMarkup<TContext>();

        internal CaseEmptyMarkup()
        {
        }

        public override ls Invoke(TContext ctx)
        {
            // The empty case list is a bare element with no positions.
            return ls.NewElement("CaseEmpty", ls.Empty);
        }
    }

    internal sealed partial class CaseMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Expression, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        /// <summary>
        /// This renders each Position into markup, like the field of the same name in the other
        /// closures.
        /// </summary>
        public FSharpFunc<Position, ls> PositionMarkup;
    }
}
