using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Folder;
using System.Collections.Immutable;
using Markup;
namespace Vallavan.Xform;

public static partial class XmlXform
{
    internal sealed partial class ai<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        /// <summary>
        /// ctx is ignored by every combiner shown; the markup depends only on the folded children
        /// and positions.
        /// </summary>
        public override ls Invoke(b ctx, Folded<Expression, ls> eacc, ImmutableArray<Position> p)
        {
            // A bracketed expression keeps its own element instead of collapsing into its inner
            // expression, so source grouping survives in the markup.
            return PositionedElement1(this.PositionMarkup, "BracketedExp", eacc.Result, p);
        }
    }

    /// <summary>
    /// Combiner for a call: the identifier markup and the argument expression become the two
    /// children of a "Call" element.
    /// </summary>
    internal sealed class aj<b> : OptimizedClosures.FSharpFunc<b, Identifier, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        public FSharpTypeFunc ExpCombiners;

        internal aj(FSharpFunc<Position, ls> PositionMarkup, FSharpTypeFunc ExpCombiners)
        {
            this.PositionMarkup = PositionMarkup;
            this.ExpCombiners = ExpCombiners;
        }

        public override ls Invoke(b ctx, Identifier id, Folded<Expression, ls> eacc, ImmutableArray<Position> p)
        {
            // Specialize returns object, so the cast to ExpCombiners<b, ls> relies on
            // ay.Specialize always building that exact type for the same b.
            return PositionedElement2(this.PositionMarkup, "Call", FSharpFunc<b, Identifier>.InvokeFast<ls>(((ExpCombiners<b, ls>)this.ExpCombiners.Specialize<b>()).fIdentifier, ctx, id), eacc.Result, p);
        }
    }

    internal sealed class ak<b> : OptimizedClosures.FSharpFunc<b, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ak(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, string d, ImmutableArray<Position> p)
        {
            // The date literal is written as the raw source string, not parsed, so any text the
            // parser accepted passes through unchanged.
            return PositionedElement1(this.PositionMarkup, "Date", ls.NewAttribute("Value", d), p);
        }
    }

    internal sealed class al<b> : OptimizedClosures.FSharpFunc<b, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal al(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, string d, ImmutableArray<Position> p)
        {
            return PositionedElement1(this.PositionMarkup, "DateTime", ls.NewAttribute("Value", d), p);
        }
    }

    internal sealed class am<b> : OptimizedClosures.FSharpFunc<b, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal am(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, ImmutableArray<Position> p)
        {
            return mi(this.PositionMarkup, "False", p);
        }
    }

    internal sealed class an<b> : OptimizedClosures.FSharpFunc<b, int, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal an(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, int n, ImmutableArray<Position> p)
        {
            // ToString uses the current culture; for int this only affects the minus sign in
            // unusual cultures.
            return PositionedElement1(this.PositionMarkup, "Int", ls.NewAttribute("Value", n.ToString()), p);
        }
    }

    internal sealed class ao<b> : OptimizedClosures.FSharpFunc<b, UnaryOperator, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ao(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, UnaryOperator op, Folded<Expression, ls> eacc, ImmutableArray<Position> p)
        {
            // mo maps the unary operator to the text stored in the Op attribute.
            return PositionedElement2(this.PositionMarkup, "UnaryOp", ls.NewAttribute("Op", UnaryOperatorName(op)), eacc.Result, p);
        }
    }

    internal sealed class ap<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, BinaryOperator, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ap(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Expression, ls> e1acc, BinaryOperator op, Folded<Expression, ls> e2acc, ImmutableArray<Position> p)
        {
            // Operands are passed left then right, so child order in the element matches source
            // order.
            return PositionedElement3(this.PositionMarkup, "BinaryOp", ls.NewAttribute("Op", BinaryOperatorName(op)), e1acc.Result, e2acc.Result, p);
        }
    }

    internal sealed class aq<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, Folded<Expression, ls>, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal aq(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Expression, ls> conditionAcc, Folded<Expression, ls> ifTrueAcc, Folded<Expression, ls> ifFalseAcc, ImmutableArray<Position> p)
        {
            // Children are condition, true branch, false branch, in that order; consumers reading
            // by position depend on it.
            return PositionedElement3(this.PositionMarkup, "Conditional", conditionAcc.Result, ifTrueAcc.Result, ifFalseAcc.Result, p);
        }
    }

    internal sealed class ar<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ar(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Expression, ls> e1acc, Folded<Expression, ls> e2acc, ImmutableArray<Position> p)
        {
            // First child is the array expression, second the index.
            return PositionedElement2(this.PositionMarkup, "ArrayRef", e1acc.Result, e2acc.Result, p);
        }
    }

    internal sealed class at<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal at(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Expression, ls> e1acc, Folded<Expression, ls> e2acc, ImmutableArray<Position> p)
        {
            // First child is the tested value, second the collection it is checked against.
            return PositionedElement2(this.PositionMarkup, "In", e1acc.Result, e2acc.Result, p);
        }
    }

    internal sealed class au<b> : OptimizedClosures.FSharpFunc<b, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal au(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, string s, ImmutableArray<Position> p)
        {
            // Real values are carried as strings, so no floating point rounding happens between
            // source and markup.
            return PositionedElement1(this.PositionMarkup, "Real", ls.NewAttribute("Value", s), p);
        }
    }

    internal sealed class av<b> : OptimizedClosures.FSharpFunc<b, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal av(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, string s, ImmutableArray<Position> p)
        {
            // The string goes in as an attribute value; any escaping is left to the markup layer
            // that writes ls.
            return PositionedElement1(this.PositionMarkup, "String", ls.NewAttribute("Value", s), p);
        }
    }

    internal sealed class aw<b> : OptimizedClosures.FSharpFunc<b, string, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal aw(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, string s, ImmutableArray<Position> p)
        {
            return PositionedElement1(this.PositionMarkup, "Time", ls.NewAttribute("Value", s), p);
        }
    }

    internal sealed class ax<b> : OptimizedClosures.FSharpFunc<b, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ax(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, ImmutableArray<Position> p)
        {
            return mi(this.PositionMarkup, "True", p);
        }
    }

    /// <summary>
    /// Builds one ExpCombiners record per context type b; each closure captures the same
    /// PositionMarkup, so every element in one fold renders positions the same way.
    /// </summary>
    internal sealed class ay : FSharpTypeFunc
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal ay(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override object Specialize<b>()
        {
            // Argument order must match the ExpCombiners constructor slot for slot; the record is
            // positional, so swapping two same-typed closures compiles but emits the wrong element
            // name for that expression kind.
            return new ExpCombiners<b, ls>(
                    XmlXform.ac<b>.nm,
                    XmlXform.ad<b>.nn,
                    new XmlXform.ae<b>(PositionMarkup),
                    new XmlXform.af<b>(PositionMarkup),
                    XmlXform.ag<b>.np,
                    new XmlXform.ah<b>(PositionMarkup),
                    new XmlXform.ai<b>(PositionMarkup),
                    new XmlXform.aj<b>(PositionMarkup, this),
                    new XmlXform.ak<b>(PositionMarkup),
                    new XmlXform.al<b>(PositionMarkup),
                    new XmlXform.am<b>(PositionMarkup),
                    new XmlXform.an<b>(PositionMarkup),
                    new XmlXform.ao<b>(PositionMarkup),
                    new XmlXform.ap<b>(PositionMarkup),
                    new XmlXform.aq<b>(PositionMarkup),
                    new XmlXform.ar<b>(PositionMarkup),
                    new XmlXform.at<b>(PositionMarkup),
                    new XmlXform.au<b>(PositionMarkup),
                    new XmlXform.av<b>(PositionMarkup),
                    new XmlXform.aw<b>(PositionMarkup),
                    new XmlXform.ax<b>(PositionMarkup));
        }
    }

    /// <summary>
    /// Statement sequences nest as pairs, so a list of n statements becomes a chain of n minus one
    /// StmtSequence elements.
    /// </summary>
    internal sealed class az<b> : OptimizedClosures.FSharpFunc<b, Folded<Statement, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal az(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Statement, ls> s1acc, Folded<Statement, ls> s2acc, ImmutableArray<Position> p)
        {
            return PositionedElement2(this.PositionMarkup, "StmtSequence", s1acc.Result, s2acc.Result, p);
        }
    }

    internal sealed class ba<b> : FSharpFunc<b, ls>
    {
        internal static readonly ba<b> nq = new ba<b>();

        internal ba()
        {
        }

        /// <summary>
        /// Empty statements carry no position, since there is no source text to point at.
        /// </summary>
        public override ls Invoke(b ctx)
        {
            // Uses ls.Empty as the only child so the element still exists and terminates a
            // sequence chain.
            return ls.NewElement("StmtEmpty", ls.Empty);
        }
    }

    internal sealed class bb<b> : OptimizedClosures.FSharpFunc<b, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal bb(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
        {
            return PositionedElement1(this.PositionMarkup, "StmtBlock", sacc.Result, p);
        }
    }

    internal sealed class bc<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, AssignOperator, Folded<Expression, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal bc(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Expression, ls> e1acc, AssignOperator op, Folded<Expression, ls> e2acc, ImmutableArray<Position> p)
        {
            // mq maps the assignment operator to the text of the AssignOp attribute; target
            // expression comes before value.
            return PositionedElement3(this.PositionMarkup, "StmtAssign", ls.NewAttribute("AssignOp", AssignOperatorName(op)), e1acc.Result, e2acc.Result, p);
        }
    }

    internal sealed class bd<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, ls>
    {
        internal static readonly bd<b> nr = new bd<b>();

        internal bd()
        {
        }

        /// <summary>
        /// An expression statement adds no position of its own; positions come from the wrapped
        /// expression markup.
        /// </summary>
        public override ls Invoke(b ctx, Folded<Expression, ls> eacc)
        {
            return ls.NewElement("StmtExp", eacc.Result);
        }
    }

    internal sealed class be<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, Folded<Statement, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal be(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        /// <summary>
        /// Children are condition, then branch, else branch; StmtIfThen below is the form without
        /// an else and has one fewer child.
        /// </summary>
        public override ls Invoke(b ctx, Folded<Expression, ls> eacc, Folded<Statement, ls> s1acc, Folded<Statement, ls> s2acc, ImmutableArray<Position> p)
        {
            return PositionedElement3(this.PositionMarkup, "StmtIfThenElse", eacc.Result, s1acc.Result, s2acc.Result, p);
        }
    }

    internal sealed class bf<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal bf(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Expression, ls> eacc, Folded<Statement, ls> sacc, ImmutableArray<Position> p)
        {
            return PositionedElement2(this.PositionMarkup, "StmtIfThen", eacc.Result, sacc.Result, p);
        }
    }

    internal sealed class bg<b> : OptimizedClosures.FSharpFunc<b, Folded<Expression, ls>, Folded<Case, ls>, Folded<CaseElse, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal bg(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        /// <summary>
        /// The case branches and the else branch are folded separately, so cacc and ceacc arrive
        /// already rendered.
        /// </summary>
        public override ls Invoke(b ctx, Folded<Expression, ls> eacc, Folded<Case, ls> cacc, Folded<CaseElse, ls> ceacc, ImmutableArray<Position> p)
        {
            return PositionedElement3(this.PositionMarkup, "StmtCase", eacc.Result, cacc.Result, ceacc.Result, p);
        }
    }

    /// <summary>
    /// Case branches chain pairwise like statement sequences, ending in CaseEmpty.
    /// </summary>
    internal sealed class bh<b> : OptimizedClosures.FSharpFunc<b, Folded<Case, ls>, Folded<Case, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;

        internal bh(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Case, ls> c1acc, Folded<Case, ls> c2acc, ImmutableArray<Position> p)
        {
            return PositionedElement2(this.PositionMarkup, "CaseSequence", c1acc.Result, c2acc.Result, p);
        }
    }

    internal sealed class bi<b> : FSharpFunc<b, ls>
    {
        internal static readonly bi<b> ns = new bi<b>();

        internal bi()
        {
        }

        /// <summary>
        /// Like StmtEmpty, the empty case list has no position and only ls.Empty inside, so a case
        /// with no branches still yields a well-formed element.
        /// </summary>
        public override ls Invoke(b ctx)
        {
            return ls.NewElement("CaseEmpty", ls.Empty);
        }
    }

    internal sealed partial class CaseMarkup<TCtx> : OptimizedClosures.FSharpFunc<TCtx, Folded<Expression, ls>, Folded<Statement, ls>, ImmutableArray<Position>, ls>
    {
        public FSharpFunc<Position, ls> PositionMarkup;
    }
}
