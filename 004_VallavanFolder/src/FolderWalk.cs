/*
 * Walks a parsed AL object, or a single expression, and reduces it to one result through
 * caller-supplied callbacks. A FoldWalker holds the context builder, the recursion control, the
 * initial value and the combiner sets, and it has one method per syntax node kind. A typical
 * method derives the node's context from the parent's through Step, folds each child with that
 * context, pairs every child with its result, and passes the pairs to the node kind's combiner.
 * Binary sequence nodes fold both halves. F# lists are folded from the last element back with a
 * pair combiner. Only expressions and statements consult the recursion control.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using CodeTuple = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ProcBody = System.Tuple<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ProcHeader = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using EventHeader = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using PageViewItem = System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using RequestPage = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using RequestPageExtension = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Folder;

/// <summary>
/// The walk over the AL syntax tree. For each node the context builder turns the node and the
/// parent's context into the node's context; the node's children are folded with it, and the
/// node kind's combiner gets that context, the children as Folded values and the positions.
/// Empty lists, absent options and the nodes the recursion control skips give the initial value.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Folder
{
    /// <summary>
    /// A new FoldWalker is built for every call and holds only the arguments, so the result depends
    /// on nothing but the inputs. The ctx argument becomes the parent context of the root object.
    /// </summary>
    public static r Fold<c, r>(AlObject source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        new FoldWalker<c, r>(contextBuilder, recursionControl, initial, combiners).Object(source, ctx);

    /// <summary>
    /// This and the entry points below forward their arguments unchanged to Fold.
    /// </summary>
    public static r FoldObject<c, r>(AlObject source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        Fold(source, ctx, contextBuilder, recursionControl, initial, combiners);

    public static r foldObject<c, r>(AlObject source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        Fold(source, ctx, contextBuilder, recursionControl, initial, combiners);

    public static r folder<c, r>(AlObject source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        Fold(source, ctx, contextBuilder, recursionControl, initial, combiners);

    public static r foldlFrom<c, r>(AlObject source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        Fold(source, ctx, contextBuilder, recursionControl, initial, combiners);

    public static r Search<c, r>(AlObject source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        Fold(source, ctx, contextBuilder, recursionControl, initial, combiners);

    /// <summary>
    /// Forwards its arguments unchanged to Fold, like the other entry points.
    /// </summary>
    public static r __n6a8a7cdb876f765266b2f9f5<c, r>(AlObject source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        Fold(source, ctx, contextBuilder, recursionControl, initial, combiners);

    /// <summary>
    /// Forwards its arguments unchanged to Fold.
    /// </summary>
    public static r __n98dce6af998c7edc8360dd94<c, r>(AlObject source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        Fold(source, ctx, contextBuilder, recursionControl, initial, combiners);

    /// <summary>Folds one expression, as the walk does for an expression inside an object.</summary>
    public static r FromExpression<c, r>(Expression source, c ctx, ContextBuilder.SyntaxFolder<c> contextBuilder, RecursionControl<c> recursionControl, r initial, Combiners<c, r> combiners) =>
        new FoldWalker<c, r>(contextBuilder, recursionControl, initial, combiners).Exp(source, ctx);
}

/// <summary>Applies a curried F# function to several arguments at once.</summary>
internal static class CurriedApply
{
    /// <summary>
    /// FSharpFunc.InvokeFast calls a closure that accepts several arguments directly in one call.
    /// Otherwise it applies the arguments one at a time.
    /// </summary>
    internal static V Ap<A, B, V>(this FSharpFunc<A, FSharpFunc<B, V>> f, A a, B b) => FSharpFunc<A, B>.InvokeFast(f, a, b);
    internal static V Ap<A, B, C, V>(this FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, V>>> f, A a, B b, C c) => FSharpFunc<A, B>.InvokeFast(f, a, b, c);
    internal static V Ap<A, B, C, D, V>(this FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, FSharpFunc<D, V>>>> f, A a, B b, C c, D d) => FSharpFunc<A, B>.InvokeFast(f, a, b, c, d);
    internal static V Ap<A, B, C, D, E, V>(this FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, FSharpFunc<D, FSharpFunc<E, V>>>>> f, A a, B b, C c, D d, E e) => FSharpFunc<A, B>.InvokeFast(f, a, b, c, d, e);
    /// <summary>
    /// InvokeFast accepts at most five arguments. The sixth is applied separately to the function
    /// returned after the first five.
    /// </summary>
    internal static V Ap<A, B, C, D, E, G, V>(this FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, FSharpFunc<D, FSharpFunc<E, FSharpFunc<G, V>>>>>> f, A a, B b, C c, D d, E e, G g) => FSharpFunc<A, B>.InvokeFast(f, a, b, c, d, e).Invoke(g);
    /// <summary>
    /// The first five arguments go through one InvokeFast call, and the remaining two go through a
    /// second call on its result.
    /// </summary>
    internal static V Ap<A, B, C, D, E, G, H, V>(this FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, FSharpFunc<D, FSharpFunc<E, FSharpFunc<G, FSharpFunc<H, V>>>>>>> f, A a, B b, C c, D d, E e, G g, H h) => FSharpFunc<G, H>.InvokeFast(FSharpFunc<A, B>.InvokeFast(f, a, b, c, d, e), g, h);
    /// <summary>
    /// The first five arguments go in one call, then the last three in a second InvokeFast call.
    /// </summary>
    internal static V Ap<A, B, C, D, E, G, H, I, V>(this FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, FSharpFunc<D, FSharpFunc<E, FSharpFunc<G, FSharpFunc<H, FSharpFunc<I, V>>>>>>>> f, A a, B b, C c, D d, E e, G g, H h, I i) => FSharpFunc<G, H>.InvokeFast(FSharpFunc<A, B>.InvokeFast(f, a, b, c, d, e), g, h, i);
}

/// <summary>
/// The constructor parameters are the SyntaxFolder, the RecursionControl, the initial value and the
/// Combiners. Every method reads them, and none of them is ever reassigned.
/// </summary>
internal sealed class FoldWalker<c, r>(ContextBuilder.SyntaxFolder<c> b, RecursionControl<c> rc, r initial, Combiners<c, r> k)
{
    /// <summary>
    /// Control areas and action areas carry no positions in the tree, but their combiners still
    /// expect an array, so this empty one is passed.
    /// </summary>
    private static readonly ImmutableArray<Position> NoPositions = ImmutableArray<Position>.Empty;

    /// <summary>
    /// Pairs a node with its folded result. This pair is the form in which every combiner receives
    /// its children.
    /// </summary>
    private static Folded<S, r> F<S>(S source, r result) => new Folded<S, r>(source, result);

    /// <summary>
    /// Applies a curried context-builder slot to the node first and then to the parent context,
    /// giving the context for that node's children.
    /// </summary>
    private static c Step<N>(FSharpFunc<N, FSharpFunc<c, c>> f, N node, c ctx) => f.Invoke(node).Invoke(ctx);

    /// <summary>
    /// An absent option stays null, so the combiner sees None rather than the initial value. A
    /// present one is folded and wrapped in Some.
    /// </summary>
    private FSharpOption<Folded<S, r>> Opt<S>(FSharpOption<S> source, Func<S, c, r> fold, c ctx) =>
        source == null ? null : FSharpOption<Folded<S, r>>.Some(F(source.Value, fold(source.Value, ctx)));

    /// <summary>
    /// Unlike Opt, this always produces a Folded value. Its source is the option itself, and its
    /// result is the initial value when the option is None.
    /// </summary>
    private Folded<FSharpOption<S>, r> OptF<S>(FSharpOption<S> source, Func<S, c, r> fold, c ctx) =>
        F(source, source == null ? initial : fold(source.Value, ctx));

    /// <summary>A list folds right to left: the head and the folded rest go to the pair combiner; [] gives initial.</summary>
    private Folded<FSharpList<S>, r> List<S>(FSharpList<S> items, Func<S, c, r> fold, FSharpFunc<c, FSharpFunc<Folded<S, r>, FSharpFunc<Folded<FSharpList<S>, r>, r>>> pair, c ctx)
    {
        // The cons cells are collected first so the loop can run from the last element back to the
        // first without recursing once per element.
        var nodes = new List<FSharpList<S>>();
        for (var l = items; !l.IsEmpty; l = l.Tail) nodes.Add(l);
        // The seed pairs the empty list with the initial value. This is also the whole result when
        // items is empty.
        var acc = F(FSharpList<S>.Empty, initial);
        for (int i = nodes.Count - 1; i >= 0; i--)
        {
            var head = nodes[i].Head;
            // Example for [a; b]: at i = 1 the accumulator becomes ([b], pair(b folded, ([],
            // initial))). At i = 0 it becomes ([a; b], pair(a folded, that accumulator)). Every
            // element is folded with the same ctx, because a list has no Step of its own.
            acc = F(nodes[i], pair.Ap(ctx, F(head, fold(head, ctx)), acc));
        }
        // Re-pairs the result with the original list. For a non-empty list that is the same cell
        // the loop ended on.
        return F(items, acc.Result);
    }

    // ---- identifiers and expressions

    private r Id(Identifier id, c ctx) => k.ExpCombiners.fIdentifier.Ap(ctx, id);

    /// <summary>
    /// Identifiers are leaves. No context step runs, and the identifier combiner gets the parent's
    /// context.
    /// </summary>
    private Folded<Identifier, r> IdF(Identifier id, c ctx) => F(id, Id(id, ctx));

    /// <summary>
    /// A list of identifiers folds right to left, with the identifier-sequence combiner as the pair
    /// step.
    /// </summary>
    private Folded<FSharpList<Identifier>, r> Ids(FSharpList<Identifier> ids, c ctx) => List(ids, Id, k.ExpCombiners.fIdentifierSequence, ctx);

    /// <summary>
    /// An absent identifier yields the initial value, without calling the identifier combiner.
    /// </summary>
    private Folded<FSharpOption<Identifier>, r> OptId(FSharpOption<Identifier> id, c ctx) => OptF(id, Id, ctx);

    private r QName(QualifiedName q, c ctx)
    {
        // A qualified name with no parts yields the initial value, and no combiner is called.
        if (q.Length == 0) return initial;
        // A single-part name folds as a bare identifier, so fQualifiedName is not called.
        if (q.Length == 1) return Id(q.Identifiers[0], ctx);
        var rest = q.Tail;
        // The head and the rest fold separately. For A.B.C the result is fQualifiedName(A,
        // fQualifiedName(B, identifier C)). No context step applies at any level.
        return k.ExpCombiners.fQualifiedName.Ap(ctx, IdF(q.Identifiers[0], ctx), F(rest, QName(rest, ctx)));
    }

    private Folded<QualifiedName, r> QNameF(QualifiedName q, c ctx) => F(q, QName(q, ctx));

    internal r Exp(Expression e, c parent)
    {
        // The check uses the parent's context before the builder step. A No skips the builder
        // slot, the expression and all its sub-expressions, and the result is the initial value.
        if (!rc.recurseExpression.Invoke(parent)) return initial;
        // Every sub-expression below is folded with this new context as its parent.
        var ctx = Step(b.fExpression, e, parent);
        var x = k.ExpCombiners;
        switch (e)
        {
            case Expression.ExpressionSequence s:
            {
                var (e1, e2, p) = s.Item;
                // Both halves of a sequence are checked against the recursion control again, with
                // this context.
                return x.fExpressionSequence.Ap(ctx, ExpF(e1, ctx), ExpF(e2, ctx), p);
            }
            // An identifier expression goes straight to fIdentifier, like Id does, but with the
            // expression's own context.
            case Expression.Identifier s: return x.fIdentifier.Ap(ctx, s.Item);
            case Expression.False s: return x.fFalse.Ap(ctx, s.Item);
            case Expression.True s: return x.fTrue.Ap(ctx, s.Item);
            // The literal cases pass the literal value and its positions as they stand, with no
            // folding.
            case Expression.Integer s: return x.fInt.Ap(ctx, s.Item.Item1, s.Item.Item2);
            case Expression.BigInt s: return x.fBigInt.Ap(ctx, s.Item.Item1, s.Item.Item2);
            case Expression.Real s: return x.fReal.Ap(ctx, s.Item.Item1, s.Item.Item2);
            case Expression.Date s: return x.fDate.Ap(ctx, s.Item.Item1, s.Item.Item2);
            case Expression.DateTime s: return x.fDateTime.Ap(ctx, s.Item.Item1, s.Item.Item2);
            case Expression.Time s: return x.fTime.Ap(ctx, s.Item.Item1, s.Item.Item2);
            case Expression.String s: return x.fString.Ap(ctx, s.Item.Item1, s.Item.Item2);
            case Expression.BracketedExpression s: return x.fBracketedExp.Ap(ctx, ExpF(s.Item.Item1, ctx), s.Item.Item2);
            case Expression.Call s:
            {
                var (id, args, p) = s.Item;
                // The callee identifier is passed unfolded, and only the argument expression is
                // folded.
                return x.fCall.Ap(ctx, id, ExpF(args, ctx), p);
            }
            case Expression.UnaryOp s:
            {
                var (op, e1, p) = s.Item;
                return x.fUnaryOp.Ap(ctx, op, ExpF(e1, ctx), p);
            }
            case Expression.BinaryOp s:
            {
                var (e1, op, e2, p) = s.Item;
                return x.fBinaryOp.Ap(ctx, ExpF(e1, ctx), op, ExpF(e2, ctx), p);
            }
            case Expression.Conditional s:
            {
                var (e1, e2, e3, p) = s.Item;
                return x.fConditional.Ap(ctx, ExpF(e1, ctx), ExpF(e2, ctx), ExpF(e3, ctx), p);
            }
            case Expression.ArrayRef s:
            {
                var (e1, e2, p) = s.Item;
                return x.fArrayRef.Ap(ctx, ExpF(e1, ctx), ExpF(e2, ctx), p);
            }
            case Expression.In s:
            {
                var (e1, e2, p) = s.Item;
                return x.fIn.Ap(ctx, ExpF(e1, ctx), ExpF(e2, ctx), p);
            }
            // Any other expression kind is folded by fExpressionEmpty, which receives only the
            // context.
            default: return x.fExpressionEmpty.Invoke(ctx);
        }
    }

    /// <summary>
    /// Runs the full Exp, including the recursion check, so a skipped child appears as (expression,
    /// initial).
    /// </summary>
    private Folded<Expression, r> ExpF(Expression e, c ctx) => F(e, Exp(e, ctx));

    // ---- statements

    private r Stmt(Statement st, c parent)
    {
        // This mirrors Exp with the statement flag. Expressions inside a statement are then
        // checked again against recurseExpression, using the statement's context.
        if (!rc.recurseStatement.Invoke(parent)) return initial;
        var ctx = Step(b.fStatement, st, parent);
        var x = k.StmtCombiners;
        switch (st)
        {
            case Statement.StmtSequence s:
            {
                var (s1, s2, p) = s.Item;
                // Statement sequences are binary, so a long block becomes nested pairs that are
                // folded left and right.
                return x.fStmtSequence.Ap(ctx, StmtF(s1, ctx), StmtF(s2, ctx), p);
            }
            case Statement.StmtBlock s: return x.fStmtBlock.Ap(ctx, StmtF(s.Item.Item1, ctx), s.Item.Item2);
            case Statement.StmtAssign s:
            {
                var (e1, op, e2, p) = s.Item;
                return x.fStmtAssign.Ap(ctx, ExpF(e1, ctx), op, ExpF(e2, ctx), p);
            }
            case Statement.StmtExp s: return x.fStmtExp.Ap(ctx, ExpF(s.Item, ctx));
            case Statement.StmtIfThenElse s:
            {
                var (e1, s1, s2, p) = s.Item;
                return x.fStmtIfThenElse.Ap(ctx, ExpF(e1, ctx), StmtF(s1, ctx), StmtF(s2, ctx), p);
            }
            case Statement.StmtIfThen s:
            {
                var (e1, s1, p) = s.Item;
                return x.fStmtIfThen.Ap(ctx, ExpF(e1, ctx), StmtF(s1, ctx), p);
            }
            case Statement.StmtCase s:
            {
                var (e1, cases, caseElse, p) = s.Item;
                // The case arms and the else branch are folded through Case and CaseElse, which
                // apply their own steps but do not consult the recursion control.
                return x.fStmtCase.Ap(ctx, ExpF(e1, ctx), F(cases, Case(cases, ctx)), F(caseElse, CaseElse(caseElse, ctx)), p);
            }
            case Statement.StmtWhile s:
            {
                var (e1, s1, p) = s.Item;
                return x.fStmtWhile.Ap(ctx, ExpF(e1, ctx), StmtF(s1, ctx), p);
            }
            case Statement.StmtRepeat s:
            {
                var (s1, e1, p) = s.Item;
                return x.fStmtRepeat.Ap(ctx, StmtF(s1, ctx), ExpF(e1, ctx), p);
            }
            case Statement.StmtFor s:
            {
                var (v, from, dir, to, s1, p) = s.Item;
                // The for statement passes the loop variable, the bounds and the body folded, and
                // the direction as it stands.
                return x.StmtFor.Ap(ctx, ExpF(v, ctx), ExpF(from, ctx), dir, ExpF(to, ctx), StmtF(s1, ctx), p);
            }
            case Statement.StmtForEach s:
            {
                var (v, e1, s1, p) = s.Item;
                return x.fStmtForEach.Ap(ctx, ExpF(v, ctx), ExpF(e1, ctx), StmtF(s1, ctx), p);
            }
            case Statement.StmtWith s:
            {
                var (e1, s1, p) = s.Item;
                return x.fStmtWith.Ap(ctx, ExpF(e1, ctx), StmtF(s1, ctx), p);
            }
            case Statement.StmtExitNone s: return x.fStmtExitNone.Ap(ctx, s.Item);
            case Statement.StmtExit s: return x.fStmtExit.Ap(ctx, ExpF(s.Item.Item1, ctx), s.Item.Item2);
            case Statement.StmtBreak s: return x.fStmtBreak.Ap(ctx, s.Item);
            case Statement.StmtAssertError s: return x.fStmtAssertError.Ap(ctx, StmtF(s.Item.Item1, ctx), s.Item.Item2);
            // Any other statement kind goes to fStmtEmpty with only the context.
            default: return x.fStmtEmpty.Invoke(ctx);
        }
    }

    private Folded<Statement, r> StmtF(Statement s, c ctx) => F(s, Stmt(s, ctx));

    private r Case(Case cs, c parent)
    {
        // Case arms are reached only through a statement that already passed the recursion check.
        var ctx = Step(b.fCase, cs, parent);
        switch (cs)
        {
            case Syntax.Case.CaseSequence s:
            {
                var (c1, c2, p) = s.Item;
                // Arm sequences fold both halves with the arm sequence's own context.
                return k.StmtCombiners.fCaseSequence.Ap(ctx, F(c1, Case(c1, ctx)), F(c2, Case(c2, ctx)), p);
            }
            case Syntax.Case._Case s:
            {
                var (e1, s1, p) = s.Item;
                return k.StmtCombiners.fCase.Ap(ctx, ExpF(e1, ctx), StmtF(s1, ctx), p);
            }
            // Any other case node goes to fCaseEmpty.
            default: return k.StmtCombiners.fCaseEmpty.Invoke(ctx);
        }
    }

    private r CaseElse(CaseElse ce, c parent)
    {
        var ctx = Step(b.fCaseElse, ce, parent);
        // A real else branch folds its statement. Anything else goes to fCaseElseEmpty.
        if (ce is Syntax.CaseElse._CaseElse s) return k.StmtCombiners.fCaseElse.Ap(ctx, StmtF(s.Item.Item1, ctx), s.Item.Item2);
        return k.StmtCombiners.fCaseElseEmpty.Invoke(ctx);
    }

    // ---- declarations and code

    private r TypeDef(TypeDefinition td, c parent)
    {
        // Every type combiner also receives the whole type definition td, so it can look at the
        // node without the folded children.
        var ctx = Step(b.fTypeDefinition, td, parent);
        var x = k.CodeCombiners;
        switch (td)
        {
            // A .NET type's qualified name is folded through QName, which applies no context step.
            case TypeDefinition.TypeDotNet t: return x.fTypeDotNet.Ap(ctx, td, QNameF(t.Item1, ctx), t.Item2);
            case TypeDefinition.TypeOption t: return x.fTypeOption.Ap(ctx, td, OptionValues(t.Item1, ctx), t.Item2);
            // The element type of an array is folded recursively, and the array's dimensions are
            // passed raw.
            case TypeDefinition.TypeArray t: return x.fTypeArray.Ap(ctx, td, t.Item1, F(t.Item2, TypeDef(t.Item2, ctx)), t.Item3);
            case TypeDefinition.TypeDictionary t: return x.fTypeDictionary.Ap(ctx, td, F(t.Item1, TypeDef(t.Item1, ctx)), F(t.Item2, TypeDef(t.Item2, ctx)), t.Item3);
            case TypeDefinition.TypeList t: return x.fTypeList.Ap(ctx, td, F(t.Item1, TypeDef(t.Item1, ctx)), t.Item2);
            // Other type definitions reach fTypeDefault with only the node.
            default: return x.fTypeDefault.Ap(ctx, td);
        }
    }

    /// <summary>
    /// Option lists hold bare optional identifiers. Each one is wrapped in an OptionValue node so
    /// that the builder step and the combiner see a node.
    /// </summary>
    private r OptionValue(FSharpOption<Identifier> value, c parent)
    {
        var node = Syntax.OptionValue.NewOptionValue(value);
        return k.CodeCombiners.fOptionValue.Ap(Step(b.fOptionValue, node, parent), node);
    }

    /// <summary>
    /// Folds the option values right to left, with fOptionValues as the pair combiner.
    /// </summary>
    private Folded<FSharpList<FSharpOption<Identifier>>, r> OptionValues(FSharpList<FSharpOption<Identifier>> values, c ctx) =>
        List(values, OptionValue, k.CodeCombiners.fOptionValues, ctx);

    private r Annotation(Annotation a, c parent)
    {
        var ctx = Step(b.fAnnotation, a, parent);
        // The identifier and positions are passed raw, and only the annotation's argument
        // expression is folded.
        return k.CodeCombiners.fAnnotation.Ap(ctx, a.Identifier, ExpF(a.Args, ctx), a.Positions);
    }

    private Folded<FSharpList<Annotation>, r> Annotations(FSharpList<Annotation> list, c ctx) => List(list, Annotation, k.CodeCombiners.fAnnotations, ctx);

    /// <summary>
    /// The scope comes unchanged from VarDecls and is paired with each declaration as the Folded
    /// source, so a combiner knows global from local.
    /// </summary>
    private r VarDecl(VariableDeclaration vd, VariableScope scope, c parent)
    {
        var ctx = Step(b.fVariableDeclaration, vd, parent);
        var x = k.CodeCombiners;
        switch (vd)
        {
            case VariableDeclaration.VariableDeclarationSequence s:
            {
                var (v1, v2) = s.Item;
                // Both halves of a sequence share the scope passed in.
                return x.fVariableDeclarationSequence.Ap(ctx, F(Tuple.Create(v1, scope), VarDecl(v1, scope, ctx)), F(Tuple.Create(v2, scope), VarDecl(v2, scope, ctx)));
            }
            case VariableDeclaration._VariableDeclaration s:
            {
                var (annotations, id, td, p) = s.Item;
                // The annotations and the type are folded, and the name is passed raw.
                return x.fVariableDeclaration.Ap(ctx, Annotations(annotations, ctx), id, F(td, TypeDef(td, ctx)), scope, p);
            }
            default: return x.fVariableDeclarationEmpty.Invoke(ctx);
        }
    }

    /// <summary>A var section: global ones (object level) carry their access modifier, local ones are Local.</summary>
    private r VarDecls(VariableDeclarations vds, bool global, c parent)
    {
        // A var section applies its own step before the declarations in it.
        var ctx = Step(b.fVariableDeclarations, vds, parent);
        var (access, decl, p) = vds.Item;
        // For a global section, the access modifier goes into the scope. A local section is marked
        // Local, though its access value still reaches the combiner.
        var scope = global ? VariableScope.NewGlobal(access) : VariableScope.Local;
        return k.CodeCombiners.fVariableDeclarations.Ap(ctx, access, F(decl, VarDecl(decl, scope, ctx)), p);
    }

    private r Params(ParameterDeclaration pd, c parent)
    {
        // Parameters form a binary sequence tree, like declarations do.
        var ctx = Step(b.fParameterDeclaration, pd, parent);
        var x = k.CodeCombiners;
        switch (pd)
        {
            case ParameterDeclaration.ParameterDeclarationSequence s:
            {
                var (p1, p2, p) = s.Item;
                return x.fParameterDeclarationSequence.Ap(ctx, F(p1, Params(p1, ctx)), F(p2, Params(p2, ctx)), p);
            }
            case ParameterDeclaration.TypedParameterDeclaration s:
            {
                var (evaluation, id, td, p) = s.Item;
                // The evaluation mode and the name pass raw, and only the parameter's type is
                // folded.
                return x.fParameterDeclaration.Ap(ctx, evaluation, id, F(td, TypeDef(td, ctx)), p);
            }
            default: return x.fParameterDeclarationEmpty.Invoke(ctx);
        }
    }

    private r ReturnType(ReturnType rt, c parent)
    {
        var ctx = Step(b.fReturnType, rt, parent);
        switch (rt)
        {
            case Syntax.ReturnType.NamedReturn n:
            {
                // A named return wraps its name in Some. The third item is discarded.
                var (id, td, _) = n.Item;
                return k.CodeCombiners.fReturnType.Ap(ctx, FSharpOption<Identifier>.Some(id), F(td, TypeDef(td, ctx)));
            }
            case Syntax.ReturnType.UnNamedReturn u:
            {
                var td = u.Item.Item1;
                // An unnamed return passes None as null, so both forms reach the same combiner.
                return k.CodeCombiners.fReturnType.Ap(ctx, (FSharpOption<Identifier>)null, F(td, TypeDef(td, ctx)));
            }
            // Any other return shape yields the initial value, without calling a combiner.
            default: return initial;
        }
    }

    /// <summary>
    /// A procedure body's var section is optional and is always treated as local.
    /// </summary>
    private r ProcBody(ProcBody body, c parent)
    {
        var ctx = Step(b.fProcedureBody, body, parent);
        // An absent var section reaches the combiner as None, not as the initial value.
        return k.CodeCombiners.fProcedureBody.Ap(ctx, Opt(body.Item1, (v, cx) => VarDecls(v, false, cx), ctx), StmtF(body.Item2, ctx), body.Item3);
    }

    private r ProcHeader(ProcHeader h, c parent)
    {
        var ctx = Step(b.fProcedureHeader, h, parent);
        // The scope and the name pass raw. The parameters are always folded, and the return type
        // is folded only when present, with the initial value otherwise.
        return k.CodeCombiners.fProcedureHeader.Ap(ctx, Annotations(h.Item1, ctx), h.Item2, h.Item3, F(h.Item4, Params(h.Item4, ctx)), OptF(h.Item5, ReturnType, ctx), h.Item6);
    }

    /// <summary>
    /// Procedure declarations are a binary sequence tree, and each leaf is a definition.
    /// </summary>
    private r Procs(ProcedureDeclaration pd, c parent)
    {
        var ctx = Step(b.fProcedureDeclaration, pd, parent);
        var x = k.CodeCombiners;
        switch (pd)
        {
            case ProcedureDeclaration.ProcedureDeclarationSequence s:
            {
                var (p1, p2) = s.Item;
                return x.fProcedureDeclarationSequence.Ap(ctx, F(p1, Procs(p1, ctx)), F(p2, Procs(p2, ctx)));
            }
            case ProcedureDeclaration.ProcedureDefinition s:
            {
                var (header, body, p) = s.Item;
                // Both the definition node and its parts go to the combiner. A definition without
                // a body passes None for it.
                return x.fProcedureDeclaration.Ap(ctx, pd, F(header, ProcHeader(header, ctx)), Opt(body, ProcBody, ctx), p);
            }
            default: return x.fProcedureDeclarationEmpty.Invoke(ctx);
        }
    }

    private r EventHeader(EventHeader h, c parent)
    {
        var ctx = Step(b.fEventHeader, h, parent);
        // An event header is folded the same way as a procedure header, without scope or return
        // type.
        return k.CodeCombiners.fEventHeader.Ap(ctx, Annotations(h.Item1, ctx), h.Item2, F(h.Item3, Params(h.Item3, ctx)), h.Item4);
    }

    private r Events(EventDeclaration ed, c parent)
    {
        var ctx = Step(b.fEventDeclaration, ed, parent);
        var x = k.CodeCombiners;
        switch (ed)
        {
            case EventDeclaration.EventDeclarationSequence s:
            {
                var (e1, e2) = s.Item;
                return x.fEventDeclarationSequence.Ap(ctx, F(e1, Events(e1, ctx)), F(e2, Events(e2, ctx)));
            }
            // An event leaf folds its header. The header tuple is both the Folded source and what
            // EventHeader receives.
            case EventDeclaration._EventDeclaration s: return x.fEventDeclaration.Ap(ctx, F(s.Item, EventHeader(s.Item, ctx)));
            default: return x.fEventDeclarationEmpty.Invoke(ctx);
        }
    }

    private r Code(CodeTuple code, c parent)
    {
        var ctx = Step(b.fCode, code, parent);
        // The var sections at the top of a code tuple are folded as global, so their access
        // modifier reaches VariableScope.
        var globals = List(code.Item1, (v, cx) => VarDecls(v, true, cx), k.CodeCombiners.fVariableDeclarationsList, ctx);
        // Global variables, then procedures, then events are folded, each with the code block's
        // context.
        return k.CodeCombiners.fCode.Ap(ctx, globals, F(code.Item2, Procs(code.Item2, ctx)), F(code.Item3, Events(code.Item3, ctx)), code.Item4);
    }

    /// <summary>
    /// Used by every object that carries code, so each code block gets its own step.
    /// </summary>
    private Folded<CodeTuple, r> CodeF(CodeTuple code, c ctx) => F(code, Code(code, ctx));

    // ---- properties

    private r Prop(Property pr, c parent)
    {
        // Every property combiner below receives the whole property pr as well as its parts.
        var ctx = Step(b.fProperty, pr, parent);
        var x = k.PropertyCombiners;
        switch (pr)
        {
            case Property.PropertySequence s:
            {
                var (p1, p2, p) = s.Item;
                // Both halves of a property sequence are folded with the sequence's context.
                return x.fPropertySequence.Ap(ctx, PropF(p1, ctx), PropF(p2, ctx), p);
            }
            case Property.PropertyNull s: return x.fPropertyNull.Ap(ctx, pr, s.Item.Item1, s.Item.Item2);
            case Property.StringProperty s: return x.fStringProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            case Property.EnumLiteralProperty s: return x.fEnumLiteralProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            case Property.EnumLiteralsProperty s: return x.fEnumLiteralsProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            case Property.LabelProperty s:
            {
                var (id, text, attributes, p) = s.Item;
                return x.fLabelProperty.Ap(ctx, pr, id, text, attributes, p);
            }
            // An option-string property folds its option values as a list, and the name and
            // positions pass raw.
            case Property.OptionStringProperty s: return x.fOptionValuesProperty.Ap(ctx, pr, s.Item.Item1, OptionValues(s.Item.Item2, ctx), s.Item.Item3);
            case Property.MultiLanguageProperty s: return x.fMultiLanguageProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            case Property.InterfaceImplementationsProperty s: return x.fInterfaceImplementationsProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            case Property.IntProperty s: return x.fIntProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            case Property.BooleanProperty s: return x.fBooleanProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            case Property.ObjectReferenceProperty s: return x.fObjectReferenceProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            case Property.CommaSeparatedObjectsProperty s: return x.fObjectReferencesProperty.Ap(ctx, pr, s.Item.Item1, s.Item.Item2, s.Item.Item3);
            // The owning property is handed down, so each leaf permission knows which property it
            // came from.
            case Property.PermissionProperty s: return x.fPermissionProperty.Ap(ctx, pr, s.Item.Item1, F(s.Item.Item2, Permission(s.Item.Item2, pr, ctx)), s.Item.Item3);
            case Property.ExpressionProperty s:
            {
                var (id, e, ep, p) = s.Item;
                return x.fExpressionProperty.Ap(ctx, pr, id, ExpF(e, ctx), ep, p);
            }
            case Property.LiteralOrEnumLiteralProperty s:
            {
                var (id, e, ep, p) = s.Item;
                return x.fLiteralOrEnumLiteralProperty.Ap(ctx, pr, id, ExpF(e, ctx), ep, p);
            }
            case Property.TableRelationProperty s:
                // The table relations fold as a list with fTableRelationList as the pair combiner.
                return x.fTableRelationProperty.Ap(ctx, pr, s.Item.Item1, List(s.Item.Item2, TableRelation, x.fTableRelationList, ctx), s.Item.Item3);
            case Property.ViewProperty s: return x.fViewProperty.Ap(ctx, pr, s.Item.Item1, F(s.Item.Item2, View(s.Item.Item2, ctx)), s.Item.Item3);
            case Property.OrderByProperty s:
                return x.fOrderByProperty.Ap(ctx, pr, s.Item.Item1, List(s.Item.Item2, OrderBy, x.fOrderByExpressionList, ctx), s.Item.Item3);
            case Property.LinkProperty s: return x.fLinkProperty.Ap(ctx, pr, s.Item.Item1, Conditions(s.Item.Item2, ctx), s.Item.Item3);
            case Property.CalcFormulaProperty s: return x.fCalcFormulaProperty.Ap(ctx, pr, s.Item.Item1, F(s.Item.Item2, CalcFormula(s.Item.Item2, ctx)), s.Item.Item3);
            case Property.FieldListProperty s: return x.fFieldListProperty.Ap(ctx, pr, s.Item.Item1, Ids(s.Item.Item2, ctx), s.Item.Item3);
            case Property.PageFieldReferenceProperty s: return x.fPageFieldReferenceProperty.Ap(ctx, pr, s.Item.Item1, IdF(s.Item.Item2, ctx), s.Item.Item3);
            // Triggers are stored as a record rather than a tuple. Its parts are folded like a
            // procedure header and body together.
            case Property.TriggerProperty s:
            {
                var t = s.Item;
                // A trigger's body is not optional, so it is always folded through ProcBody, while
                // the return type may be absent.
                return x.fTrigger.Ap(ctx, pr, Annotations(t.Annotations, ctx), t.Identifier, F(t.Parameters, Params(t.Parameters, ctx)),
                    OptF(t.ReturnType, ReturnType, ctx), F(t.Body, ProcBody(t.Body, ctx)), t.Positions);
            }
            // Any other property kind goes to fPropertyEmpty.
            default: return x.fPropertyEmpty.Invoke(ctx);
        }
    }

    private Folded<Property, r> PropF(Property p, c ctx) => F(p, Prop(p, ctx));

    /// <summary>
    /// The owner does not change through nested permission sequences.
    /// </summary>
    private r Permission(Permission pm, Property owner, c parent)
    {
        var ctx = Step(b.fPermission, pm, parent);
        switch (pm)
        {
            case Syntax.Permission.PermissionSequence s:
            {
                var (p1, p2, p) = s.Item;
                return k.PropertyCombiners.fPermissionSequence.Ap(ctx, F(p1, Permission(p1, owner, ctx)), F(p2, Permission(p2, owner, ctx)), p);
            }
            // A leaf permission gets the owner and its own two items, and nothing is folded
            // further.
            case Syntax.Permission._Permission s: return k.PropertyCombiners.fPermission.Ap(ctx, owner, s.Item.Item1, s.Item.Item2);
            default: return k.PropertyCombiners.fPermissionEmpty.Invoke(ctx);
        }
    }

    private r TableRelation(TableRelation tr, c parent)
    {
        var ctx = Step(b.fTableRelation, tr, parent);
        // Both condition lists and the related table-field name are folded with this relation's
        // context.
        return k.PropertyCombiners.fTableRelation.Ap(ctx, Conditions(tr.Conditions, ctx), QNameF(tr.RelatedTableField, ctx), Conditions(tr.Filters, ctx));
    }

    private Folded<FSharpList<Condition>, r> Conditions(FSharpList<Condition> list, c ctx) => List(list, Condition, k.PropertyCombiners.fConditionList, ctx);

    /// <summary>
    /// A condition folds its field identifier and its value expression.
    /// </summary>
    private r Condition(Condition cd, c parent)
    {
        var ctx = Step(b.fCondition, cd, parent);
        return k.PropertyCombiners.fCondition.Ap(ctx, IdF(cd.Field, ctx), F(cd.Value, ConditionExpression(cd.Value, ctx)));
    }

    private r ConditionExpression(ConditionExpression ce, c parent)
    {
        var ctx = Step(b.fConditionExpression, ce, parent);
        var x = k.PropertyCombiners;
        switch (ce)
        {
            case Syntax.ConditionExpression.CONST s: return x.fConditionExpressionConst.Ap(ctx, ExpF(s.Item, ctx));
            // A filter value folds through Filter, which applies no step of its own and so uses
            // this context.
            case Syntax.ConditionExpression.FILTER s: return x.fConditionExpressionFilter.Ap(ctx, F(s.Item, Filter(s.Item, ctx)));
            case Syntax.ConditionExpression.FIELD s: return x.fConditionExpressionField.Ap(ctx, IdF(s.Item1, ctx), s.Item2);
            case Syntax.ConditionExpression.DataItemField s: return x.fConditionExpressionDataItemField.Ap(ctx, IdF(s.DataItem, ctx), IdF(s.Field, ctx));
            // Any other condition shape yields the initial value.
            default: return initial;
        }
    }

    /// <summary>
    /// Filter expressions have no builder slot, so the whole filter tree shares the caller's
    /// context.
    /// </summary>
    private r Filter(FilterExpression fe, c ctx)
    {
        var x = k.PropertyCombiners;
        switch (fe)
        {
            case FilterExpression.AtomicFilterExpression s: return x.fAtomicFilterExpression.Ap(ctx, ExpF(s.Expression, ctx));
            case FilterExpression.UnaryFilterExpression s: return x.fUnaryFilterExpression.Ap(ctx, s.Operator, ExpF(s.Expression, ctx));
            case FilterExpression.RangeFromFilterExpression s: return x.fRangeFromFilterExpression.Ap(ctx, ExpF(s.Expression, ctx));
            case FilterExpression.SimpleBinaryFilterExpression s: return x.fSimpleBinaryFilterExpression.Ap(ctx, ExpF(s.Left, ctx), s.Operator, ExpF(s.Right, ctx));
            case FilterExpression.CompositeBinaryFilterExpression s:
                return x.fCompositeBinaryFilterExpression.Ap(ctx, F(s.Left, Filter(s.Left, ctx)), s.Operator, F(s.Right, Filter(s.Right, ctx)));
            // Parentheses are transparent: the inner filter's result is returned, and no combiner
            // sees the brackets.
            case FilterExpression.ParenthesizedFilterExpression s: return Filter(s.Item, ctx);
            default: return initial;
        }
    }

    /// <summary>
    /// A calc formula has no step either. Its table name and its conditions are folded with the
    /// property's context.
    /// </summary>
    private r CalcFormula(CalcFormula cf, c ctx) =>
        k.PropertyCombiners.fCalcFormula.Ap(ctx, cf.Function, cf.Negated, QNameF(cf.Table, ctx), Conditions(cf.Conditions, ctx));

    private r OrderBy(OrderByExpression ob, c parent)
    {
        var ctx = Step(b.fOrderByExpression, ob, parent);
        // The sort order passes raw, and the field list folds as an identifier list.
        return k.PropertyCombiners.fOrderByExpression.Ap(ctx, ob.Order, Ids(ob.Fields, ctx));
    }

    private r View(ViewExpression v, c parent)
    {
        var ctx = Step(b.fViewExpression, v, parent);
        // A view folds its sorting fields and its filter conditions. The order passes raw.
        return k.PropertyCombiners.fViewExpression.Ap(ctx, Ids(v.Sorting, ctx), v.Order, Conditions(v.Filters, ctx));
    }

    // ---- pages

    private r PageControl(PageControl pc, c parent)
    {
        // Page controls nest through group controls, so this method and ConcreteControl call each
        // other.
        var ctx = Step(b.fPageControl, pc, parent);
        var x = k.PageCombiners;
        switch (pc)
        {
            case Syntax.PageControl.PageControlSequence s:
            {
                var (c1, c2) = s.Item;
                return x.fPageControlSequence.Ap(ctx, F(c1, PageControl(c1, ctx)), F(c2, PageControl(c2, ctx)));
            }
            case Syntax.PageControl._PageControl s:
            {
                var (cpc, p) = s.Item;
                // The leaf control's positions are passed beside the folded concrete control.
                return x.fPageControl.Ap(ctx, F(cpc, ConcreteControl(cpc, ctx)), p);
            }
            default: return x.fPageControlEmpty.Invoke(ctx);
        }
    }

    private r ConcreteControl(ConcretePageControl cpc, c parent)
    {
        var ctx = Step(b.fConcretePageControl, cpc, parent);
        var x = k.PageCombiners;
        switch (cpc)
        {
            case ConcretePageControl.LabelControl s: return x.fLabelControl.Ap(ctx, s.Name, PropF(s.Properties, ctx));
            // A field control folds its source expression and its properties. The expression's
            // positions pass raw.
            case ConcretePageControl.FieldControl s: return x.fFieldControl.Ap(ctx, s.Name, ExpF(s.Expression, ctx), PropF(s.Properties, ctx), s.expressionPosition);
            case ConcretePageControl.ChartPartControl s: return x.fChartPartControl.Ap(ctx, s.Name, s.ChartPartType, PropF(s.Properties, ctx));
            case ConcretePageControl.SystemPartControl s: return x.fSystemPartControl.Ap(ctx, s.Name, s.SystemPartType, PropF(s.Properties, ctx));
            case ConcretePageControl.PagePart s: return x.fPagePart.Ap(ctx, s.Name, s.Part, PropF(s.Properties, ctx));
            case ConcretePageControl.UserControl s: return x.fUserControl.Ap(ctx, s.Name, s.Control, PropF(s.Properties, ctx));
            case ConcretePageControl.PageGroupControl s:
                // A group folds its nested controls and its nested actions, so actions inside a
                // layout group are visited through PageAction.
                return x.fPageGroupControl.Ap(ctx, s.Kind, s.Name, PropF(s.Properties, ctx), F(s.Controls, PageControl(s.Controls, ctx)), F(s.Actions, PageAction(s.Actions, ctx)));
            // Any other concrete control yields the initial value.
            default: return initial;
        }
    }

    private r ControlArea(PageControlArea area, c parent)
    {
        var ctx = Step(b.fPageControlArea, area, parent);
        var x = k.PageCombiners;
        switch (area)
        {
            case PageControlArea.PageControlAreaSequence s:
            {
                var (a1, a2) = s.Item;
                return x.fPageControlAreaSequence.Ap(ctx, F(a1, ControlArea(a1, ctx)), F(a2, ControlArea(a2, ctx)));
            }
            case PageControlArea.NamedPageControlArea s:
            {
                var (id, controls, props) = s.Item;
                // The named area's controls and properties are folded, and NoPositions fills the
                // positions argument.
                return x.fPageControlArea.Ap(ctx, id, F(controls, PageControl(controls, ctx)), PropF(props, ctx), NoPositions);
            }
            default: return x.fPageControlAreaEmpty.Invoke(ctx);
        }
    }

    private r PageLayout(PageLayout layout, c parent)
    {
        var ctx = Step(b.fPageLayout, layout, parent);
        var (area, p) = layout.Item;
        // The layout's positions pass raw. The area tree is folded through ControlArea.
        return k.PageCombiners.fPageLayout.Ap(ctx, F(area, ControlArea(area, ctx)), p);
    }

    private r PageAction(PageAction pa, c parent)
    {
        var ctx = Step(b.fPageAction, pa, parent);
        var x = k.PageCombiners;
        switch (pa)
        {
            case Syntax.PageAction.PageActionSequence s:
            {
                var (a1, a2) = s.Item;
                return x.fPageActionSequence.Ap(ctx, F(a1, PageAction(a1, ctx)), F(a2, PageAction(a2, ctx)));
            }
            case Syntax.PageAction.ConcretePageActionWithPositions s:
            {
                var (cpa, p) = s.Item;
                // An action leaf folds its concrete action and passes its positions along.
                return x.fPageAction.Ap(ctx, F(cpa, ConcreteAction(cpa, ctx)), p);
            }
            default: return x.fPageActionEmpty.Invoke(ctx);
        }
    }

    private r ConcreteAction(ConcretePageAction cpa, c parent)
    {
        var ctx = Step(b.fConcretePageAction, cpa, parent);
        var x = k.PageCombiners;
        switch (cpa)
        {
            case ConcretePageAction.RealPageAction s: return x.fRealPageAction.Ap(ctx, s.Name, PropF(s.Properties, ctx));
            case ConcretePageAction.ActionSeparator s: return x.fActionSeparator.Ap(ctx, s.Name);
            // An action group folds its nested actions recursively.
            case ConcretePageAction.PageActionGroup s: return x.fPageActionGroup.Ap(ctx, s.Name, PropF(s.Properties, ctx), F(s.Actions, PageAction(s.Actions, ctx)));
            // An action reference folds the identifier of the action it points to.
            case ConcretePageAction.ActionRef s: return x.fActionRef.Ap(ctx, s.Name, IdF(s.Action, ctx), PropF(s.Properties, ctx));
            case ConcretePageAction.CustomAction s: return x.fCustomAction.Ap(ctx, s.Name, PropF(s.Properties, ctx));
            case ConcretePageAction.SystemAction s: return x.fSystemAction.Ap(ctx, s.Name, PropF(s.Properties, ctx));
            case ConcretePageAction.FileUploadAction s: return x.fFileUploadAction.Ap(ctx, s.Name, PropF(s.Properties, ctx));
            default: return initial;
        }
    }

    private r ActionArea(PageActionArea area, c parent)
    {
        var ctx = Step(b.fPageActionArea, area, parent);
        var x = k.PageCombiners;
        switch (area)
        {
            case PageActionArea.PageActionAreaSequence s:
            {
                var (a1, a2) = s.Item;
                return x.fPageActionAreaSequence.Ap(ctx, F(a1, ActionArea(a1, ctx)), F(a2, ActionArea(a2, ctx)));
            }
            case PageActionArea.PageActionAreaTriple s:
            {
                var (id, actions, props) = s.Item;
                // Like control areas, action areas have no positions, so NoPositions is passed.
                return x.fPageActionArea.Ap(ctx, id, F(actions, PageAction(actions, ctx)), PropF(props, ctx), NoPositions);
            }
            default: return x.fPageActionAreaEmpty.Invoke(ctx);
        }
    }

    private r PageActions(PageActions actions, c parent)
    {
        var ctx = Step(b.fPageActions, actions, parent);
        var (area, p) = actions.Item;
        return k.PageCombiners.fPageActions.Ap(ctx, F(area, ActionArea(area, ctx)), p);
    }

    private r PageView(PageViewItem view, c parent)
    {
        var ctx = Step(b.fPageView, view, parent);
        // A view's extension layout is optional and reaches the combiner as None when absent.
        return k.PageCombiners.fPageView.Ap(ctx, view.Item1, PropF(view.Item2, ctx), Opt(view.Item3, ExtensionLayout, ctx), view.Item4);
    }

    private Folded<FSharpList<PageViewItem>, r> PageViewList(FSharpList<PageViewItem> views, c ctx) => List(views, PageView, k.PageCombiners.fPageViewList, ctx);

    /// <summary>
    /// The views wrapper has no step of its own. Its list is folded with the caller's context.
    /// </summary>
    private r PageViews(PageViews views, c ctx) => k.PageCombiners.fPageViews.Ap(ctx, PageViewList(views.Item, ctx));

    private r AnalysisView(AnalysisView view, c parent)
    {
        var ctx = Step(b.fAnalysisView, view, parent);
        var (id, props, p) = view.Item;
        return k.PageCombiners.fAnalysisView.Ap(ctx, id, PropF(props, ctx), p);
    }

    private Folded<FSharpList<AnalysisView>, r> AnalysisViewList(FSharpList<AnalysisView> views, c ctx) => List(views, AnalysisView, k.PageCombiners.fAnalysisViewList, ctx);

    /// <summary>
    /// Like PageViews, this has no step, and each analysis view applies its own.
    /// </summary>
    private r AnalysisViews(AnalysisViews views, c ctx) => k.PageCombiners.fAnalysisViews.Ap(ctx, AnalysisViewList(views.Item, ctx));

    /// <summary>
    /// Extension layout, actions, views and analysis views have no step of their own. Only their
    /// change trees do.
    /// </summary>
    private r ExtensionLayout(PageExtensionLayout layout, c ctx) => k.PageCombiners.fPageExtensionLayout.Ap(ctx, F(layout.Item, ControlChange(layout.Item, ctx)));

    private r ControlChange(ControlChange change, c parent)
    {
        var ctx = Step(b.fControlChange, change, parent);
        var x = k.PageCombiners;
        switch (change)
        {
            case Syntax.ControlChange.ControlChangeSequence s:
            {
                var (c1, c2) = s.Item;
                return x.fControlChangeSequence.Ap(ctx, F(c1, ControlChange(c1, ctx)), F(c2, ControlChange(c2, ctx)));
            }
            case Syntax.ControlChange.PositionedControlChange s:
            {
                var (ccc, p) = s.Item;
                return x.fControlChange.Ap(ctx, F(ccc, ConcreteControlChange(ccc, ctx)), p);
            }
            default: return x.fControlChangeEmpty.Invoke(ctx);
        }
    }

    private r ConcreteControlChange(ConcreteControlChange change, c parent)
    {
        var ctx = Step(b.fConcreteControlChange, change, parent);
        var x = k.PageCombiners;
        switch (change)
        {
            case Syntax.ConcreteControlChange.Add s:
            {
                var (positioning, anchor, controls) = s.Item;
                // An added control folds its anchor identifier and the controls it adds, and the
                // positioning passes raw.
                return x.fControlAddChange.Ap(ctx, positioning, IdF(anchor, ctx), F(controls, PageControl(controls, ctx)));
            }
            case Syntax.ConcreteControlChange.Modify s:
            {
                var (anchor, props) = s.Item;
                return x.fControlModifyChange.Ap(ctx, IdF(anchor, ctx), PropF(props, ctx));
            }
            case Syntax.ConcreteControlChange.Move s:
            {
                var (positioning, anchor, subjects) = s.Item;
                // A move folds the anchor and the list of moved identifiers.
                return x.fControlMoveChange.Ap(ctx, positioning, IdF(anchor, ctx), Ids(subjects, ctx));
            }
            // Any other change yields the initial value.
            default: return initial;
        }
    }

    private r ExtensionActions(PageExtensionActions actions, c ctx) => k.PageCombiners.fPageExtensionActions.Ap(ctx, F(actions.Item, ActionChange(actions.Item, ctx)));

    private r ActionChange(ActionChange change, c parent)
    {
        var ctx = Step(b.fActionChange, change, parent);
        var x = k.PageCombiners;
        switch (change)
        {
            case Syntax.ActionChange.ActionChangeSequence s:
            {
                var (c1, c2) = s.Item;
                return x.fActionChangeSequence.Ap(ctx, F(c1, ActionChange(c1, ctx)), F(c2, ActionChange(c2, ctx)));
            }
            case Syntax.ActionChange.PositionedChange s:
            {
                var (cac, p) = s.Item;
                return x.fActionChange.Ap(ctx, F(cac, ConcreteActionChange(cac, ctx)), p);
            }
            default: return x.fActionChangeEmpty.Invoke(ctx);
        }
    }

    private r ConcreteActionChange(ConcreteActionChange change, c parent)
    {
        var ctx = Step(b.fConcreteActionChange, change, parent);
        var x = k.PageCombiners;
        switch (change)
        {
            case Syntax.ConcreteActionChange.Add s:
            {
                var (positioning, anchor, actions) = s.Item;
                return x.fActionAddChange.Ap(ctx, positioning, IdF(anchor, ctx), F(actions, PageAction(actions, ctx)));
            }
            case Syntax.ConcreteActionChange.Modify s:
            {
                var (anchor, props) = s.Item;
                return x.fActionModifyChange.Ap(ctx, IdF(anchor, ctx), PropF(props, ctx));
            }
            case Syntax.ConcreteActionChange.Move s:
            {
                var (positioning, anchor, subjects) = s.Item;
                return x.fActionMoveChange.Ap(ctx, positioning, IdF(anchor, ctx), Ids(subjects, ctx));
            }
            default: return initial;
        }
    }

    private r ExtensionViews(PageExtensionViews views, c ctx) => k.PageCombiners.fPageExtensionViews.Ap(ctx, F(views.Item, ViewChange(views.Item, ctx)));

    private r ViewChange(ViewChange change, c parent)
    {
        var ctx = Step(b.fViewChange, change, parent);
        var x = k.PageCombiners;
        switch (change)
        {
            case Syntax.ViewChange.ViewChangeSequence s:
            {
                var (c1, c2) = s.Item;
                return x.fViewChangeSequence.Ap(ctx, F(c1, ViewChange(c1, ctx)), F(c2, ViewChange(c2, ctx)));
            }
            case Syntax.ViewChange.ViewChangeAtPositions s:
            {
                var (cvc, p) = s.Item;
                return x.fViewChange.Ap(ctx, F(cvc, ConcreteViewChange(cvc, ctx)), p);
            }
            default: return x.fViewChangeEmpty.Invoke(ctx);
        }
    }

    private r ConcreteViewChange(ConcreteViewChange change, c parent)
    {
        var ctx = Step(b.fConcreteViewChange, change, parent);
        var x = k.PageCombiners;
        switch (change)
        {
            // In view additions and moves the anchor may be absent, and OptId gives the initial
            // value for it.
            case Syntax.ConcreteViewChange.Add s: return x.fViewAddChange.Ap(ctx, s.positioning, OptId(s.anchor, ctx), PageViewList(s.views, ctx), s.keyword);
            case Syntax.ConcreteViewChange.Modify s: return x.fViewModifyChange.Ap(ctx, IdF(s.anchor, ctx), PropF(s.modification, ctx));
            case Syntax.ConcreteViewChange.Move s: return x.fViewMoveChange.Ap(ctx, s.positioning, OptId(s.anchor, ctx), Ids(s.subjects, ctx), s.keyword);
            default: return initial;
        }
    }

    /// <summary>
    /// Analysis view changes are an F# list, not a binary sequence, so they fold through List.
    /// </summary>
    private r ExtensionAnalysisViews(PageExtensionAnalysisViews views, c ctx) =>
        k.PageCombiners.fPageExtensionAnalysisViews.Ap(ctx, List(views.Item, AnalysisViewChange, k.PageCombiners.fAnalysisViewChangeList, ctx));

    private r AnalysisViewChange(AnalysisViewChange change, c parent)
    {
        var ctx = Step(b.fAnalysisViewChange, change, parent);
        var x = k.PageCombiners;
        switch (change)
        {
            // Added analysis views fold as a list of AnalysisView nodes, each with its own step.
            case Syntax.AnalysisViewChange.AnalysisViewAddChange s: return x.fAnalysisViewAddChange.Ap(ctx, s.Positioning, OptId(s.Anchor, ctx), AnalysisViewList(s.Views, ctx), s.Keyword);
            case Syntax.AnalysisViewChange.AnalysisViewModifyChange s: return x.fAnalysisViewModifyChange.Ap(ctx, IdF(s.Anchor, ctx), PropF(s.Modification, ctx), s.Positions);
            case Syntax.AnalysisViewChange.AnalysisViewMoveChange s: return x.fAnalysisViewMoveChange.Ap(ctx, s.Positioning, OptId(s.Anchor, ctx), Ids(s.Subjects, ctx), s.Keyword);
            default: return initial;
        }
    }

    private r RequestPage(RequestPage rp, c parent)
    {
        var ctx = Step(b.fRequestPage, rp, parent);
        // A request page carries its own code block, folded with the request page's context.
        return k.PageCombiners.fRequestPage.Ap(ctx, PropF(rp.Item1, ctx), Opt(rp.Item2, PageLayout, ctx), Opt(rp.Item3, PageActions, ctx), CodeF(rp.Item4, ctx), rp.Item5, rp.Item6);
    }

    private r RequestPageExtension(RequestPageExtension rp, c parent)
    {
        var ctx = Step(b.fRequestPageExtension, rp, parent);
        // The same as RequestPage, with the extension layout and actions.
        return k.PageCombiners.fRequestPageExtension.Ap(ctx, PropF(rp.Item1, ctx), Opt(rp.Item2, ExtensionLayout, ctx), Opt(rp.Item3, ExtensionActions, ctx), CodeF(rp.Item4, ctx), rp.Item5, rp.Item6);
    }

    // ---- tables

    private r Key(Key key, c parent)
    {
        var ctx = Step(b.fKey, key, parent);
        var x = k.TableCombiners;
        switch (key)
        {
            case Syntax.Key.KeySequence s:
            {
                var (k1, k2) = s.Item;
                return x.fKeySequence.Ap(ctx, F(k1, Key(k1, ctx)), F(k2, Key(k2, ctx)));
            }
            case Syntax.Key.PropertyKey s:
            {
                var (primary, id, fields, props, p) = s.Item;
                // The primary flag and the key name pass raw. The key's fields fold as an
                // identifier list.
                return x.fKey.Ap(ctx, primary, id, Ids(fields, ctx), PropF(props, ctx), p);
            }
            default: return x.fKeyEmpty.Invoke(ctx);
        }
    }

    private r Keys(Keys keys, c parent)
    {
        var ctx = Step(b.fKeys, keys, parent);
        var (key, p) = keys.Item;
        return k.TableCombiners.fKeys.Ap(ctx, F(key, Key(key, ctx)), p);
    }

    private r Field(Field field, c parent)
    {
        var ctx = Step(b.fField, field, parent);
        var x = k.TableCombiners;
        switch (field)
        {
            case Syntax.Field.FieldSequence s:
            {
                var (f1, f2) = s.Item;
                return x.fFieldSequence.Ap(ctx, F(f1, Field(f1, ctx)), F(f2, Field(f2, ctx)));
            }
            case Syntax.Field._Field s:
            {
                var (header, props, p) = s.Item;
                // The fourth item of the field header is the type. It is folded, and it is also
                // passed in the header tuple.
                var td = header.Item4;
                // Only the first, third and fourth header items reach the combiner.
                return x.fField.Ap(ctx, Tuple.Create(header.Item1, header.Item3, td), F(td, TypeDef(td, ctx)), PropF(props, ctx), p);
            }
            case Syntax.Field.FieldModification s:
            {
                var (id, props, p) = s.Item;
                // A modification folds the identifier of the field it changes, together with its
                // properties.
                return x.fFieldModification.Ap(ctx, IdF(id, ctx), PropF(props, ctx), p);
            }
            // Any other field shape yields the initial value.
            default: return initial;
        }
    }

    private r Fields(Fields fields, c parent)
    {
        var ctx = Step(b.fFields, fields, parent);
        var (field, p) = fields.Item;
        return k.TableCombiners.fFields.Ap(ctx, F(field, Field(field, ctx)), p);
    }

    /// <summary>
    /// System fields are leaves. The step runs, and the combiner gets the field itself.
    /// </summary>
    private r SystemField(SystemField field, c parent) => k.TableCombiners.fSystemField.Ap(Step(b.fSystemField, field, parent), field);

    private r FieldGroup(FieldGroup group, c parent)
    {
        var ctx = Step(b.fFieldGroup, group, parent);
        var x = k.TableCombiners;
        switch (group)
        {
            case Syntax.FieldGroup.FieldGroupSequence s:
            {
                var (g1, g2) = s.Item;
                return x.fFieldGroupSequence.Ap(ctx, F(g1, FieldGroup(g1, ctx)), F(g2, FieldGroup(g2, ctx)));
            }
            case Syntax.FieldGroup._FieldGroup s: return x.fFieldGroup.Ap(ctx, s.Level, s.Name, Ids(s.Fields, ctx), PropF(s.Properties, ctx), s.Positions);
            case Syntax.FieldGroup.FieldGroupModification s:
                // The modification kind passes raw, and the anchor, the field list and the
                // properties are folded.
                return x.fFieldGroupModification.Ap(ctx, IdF(s.Anchor, ctx), s.Modification, Ids(s.Fields, ctx), PropF(s.Properties, ctx), s.Positions);
            default: return x.fFieldGroupEmpty.Invoke(ctx);
        }
    }

    private r FieldGroups(FieldGroups groups, c parent)
    {
        var ctx = Step(b.fFieldGroups, groups, parent);
        var (group, p) = groups.Item;
        return k.TableCombiners.fFieldGroups.Ap(ctx, F(group, FieldGroup(group, ctx)), p);
    }

    // ---- reports

    private r DataSet(DataSet ds, c parent)
    {
        var ctx = Step(b.fDataSet, ds, parent);
        var (items, p) = ds.Item;
        return k.ReportCombiners.fDataSet.Ap(ctx, F(items, DataItems(items, ctx)), p);
    }

    private r DataItems(ReportDataItems items, c parent)
    {
        var ctx = Step(b.fReportDataItems, items, parent);
        var x = k.ReportCombiners;
        switch (items)
        {
            case ReportDataItems.ReportDataItemsSequence s:
            {
                var (i1, i2) = s.Item;
                return x.fReportDataItemsSequence.Ap(ctx, F(i1, DataItems(i1, ctx)), F(i2, DataItems(i2, ctx)));
            }
            // A single data item goes straight to DataItem. That method applies its own step, on
            // top of the one applied here.
            case ReportDataItems.ReportDataItem s: return DataItem(s.Item, ctx);
            default: return x.fReportDataItemsEmpty.Invoke(ctx);
        }
    }

    private r DataItem(ReportDataItem item, c parent)
    {
        var ctx = Step(b.fReportDataItem, item, parent);
        // The name and the table pass raw, and the elements and properties are folded.
        return k.ReportCombiners.fReportDataItem.Ap(ctx, item.Name, item.Table, F(item.Elements, DataItemElement(item.Elements, ctx)), PropF(item.Properties, ctx), item.Positions);
    }

    private r DataItemElement(ReportDataItemElement element, c parent)
    {
        var ctx = Step(b.fReportDataItemElement, element, parent);
        var x = k.ReportCombiners;
        switch (element)
        {
            case ReportDataItemElement.ReportDataItemElementSequence s:
            {
                var (e1, e2) = s.Item;
                return x.fReportDataItemElementSequence.Ap(ctx, F(e1, DataItemElement(e1, ctx)), F(e2, DataItemElement(e2, ctx)));
            }
            case ReportDataItemElement.SingleElement s: return x.fReportDataItemElement.Ap(ctx, F(s.Item, ReportElement(s.Item, ctx)));
            default: return x.fReportDataItemElementEmpty.Invoke(ctx);
        }
    }

    private r ReportElement(ReportElement element, c parent)
    {
        var ctx = Step(b.fReportElement, element, parent);
        switch (element)
        {
            // Columns and nested data items are delegated, so no combiner sees the element wrapper
            // itself.
            case Syntax.ReportElement.Column s: return Column(s.Item, ctx);
            case Syntax.ReportElement.DataItem s: return DataItem(s.Item, ctx);
            default: return initial;
        }
    }

    private r Column(ReportColumn column, c parent)
    {
        var ctx = Step(b.fReportColumn, column, parent);
        return k.ReportCombiners.fReportColumn.Ap(ctx, column.Identifier, ExpF(column.SourceExpression, ctx), PropF(column.Properties, ctx), column.SourceExpressionPosition, column.Positions);
    }

    /// <summary>
    /// Column lists have no step. Each column applies its own in Column.
    /// </summary>
    private r Columns(ReportColumns columns, c ctx)
    {
        var x = k.ReportCombiners;
        switch (columns)
        {
            case ReportColumns.ReportColumnsSequence s:
            {
                var (c1, c2) = s.Item;
                return x.fReportColumnsSequence.Ap(ctx, F(c1, Columns(c1, ctx)), F(c2, Columns(c2, ctx)));
            }
            // A single column yields its own result, and fReportColumnsSequence is not called for
            // it.
            case ReportColumns.ReportColumn s: return Column(s.Item, ctx);
            default: return x.fReportColumnsEmpty.Invoke(ctx);
        }
    }

    private r Rendering(Rendering rendering, c parent)
    {
        var ctx = Step(b.fRendering, rendering, parent);
        // Rendering wraps a tree of layouts that is folded through ReportLayout.
        return k.ReportCombiners.fRendering.Ap(ctx, F(rendering.Item, ReportLayout(rendering.Item, ctx)));
    }

    private r ReportLayout(ReportLayout layout, c parent)
    {
        var ctx = Step(b.fReportLayout, layout, parent);
        var x = k.ReportCombiners;
        switch (layout)
        {
            case Syntax.ReportLayout.ReportLayoutSequence s:
            {
                var (l1, l2) = s.Item;
                return x.fReportLayoutSequence.Ap(ctx, F(l1, ReportLayout(l1, ctx)), F(l2, ReportLayout(l2, ctx)));
            }
            case Syntax.ReportLayout.ReportLayoutProperty s:
            {
                var (id, props) = s.Item;
                return x.fReportLayout.Ap(ctx, id, PropF(props, ctx));
            }
            default: return x.fReportLayoutEmpty.Invoke(ctx);
        }
    }

    private r Labels(Labels labels, c parent)
    {
        var ctx = Step(b.fLabels, labels, parent);
        var (label, p) = labels.Item;
        // The label tree is folded with the labels' own context, and the positions pass raw.
        return k.ReportCombiners.fLabels.Ap(ctx, F(label, ReportLabel(label, ctx)), p);
    }

    private r ReportLabel(ReportLabel label, c parent)
    {
        var ctx = Step(b.fReportLabel, label, parent);
        var x = k.ReportCombiners;
        switch (label)
        {
            case Syntax.ReportLabel.ReportLabelSequence s:
            {
                var (l1, l2) = s.Item;
                return x.fReportLabelSequence.Ap(ctx, F(l1, ReportLabel(l1, ctx)), F(l2, ReportLabel(l2, ctx)));
            }
            case Syntax.ReportLabel.SimpleReportLabel s:
            {
                var (id, text, attributes, p) = s.Item;
                // A simple label passes its id, text, attributes and positions raw, because a
                // label has no children to fold.
                return x.fReportLabel.Ap(ctx, id, text, attributes, p);
            }
            case Syntax.ReportLabel.MultilanguageReportLabel s:
            {
                var (id, texts, p) = s.Item;
                return x.fMultilanguageReportLabel.Ap(ctx, id, texts, p);
            }
            default: return x.fReportLabelEmpty.Invoke(ctx);
        }
    }

    /// <summary>
    /// The wrapper is unwrapped with no step, and the change tree applies its own.
    /// </summary>
    private r DataSetChanges(DataSetChanges changes, c ctx) => DataSetChange(changes.Item, ctx);

    private r DataSetChange(DataSetChange change, c parent)
    {
        var ctx = Step(b.fDataSetChange, change, parent);
        var x = k.ReportCombiners;
        switch (change)
        {
            case Syntax.DataSetChange.DataSetChangeSequence s:
            {
                var (c1, c2) = s.Item;
                return x.fDataSetChangeSequence.Ap(ctx, F(c1, DataSetChange(c1, ctx)), F(c2, DataSetChange(c2, ctx)));
            }
            case Syntax.DataSetChange.PositionedChange s:
            {
                var (cdc, p) = s.Item;
                return x.fDataSetChange.Ap(ctx, F(cdc, ConcreteDataSetChange(cdc, ctx)), p);
            }
            default: return x.fDataSetChangeEmpty.Invoke(ctx);
        }
    }

    private r ConcreteDataSetChange(ConcreteDataSetChange change, c parent)
    {
        var ctx = Step(b.fConcreteDataSetChange, change, parent);
        var x = k.ReportCombiners;
        switch (change)
        {
            case Syntax.ConcreteDataSetChange.AddColumns s:
            {
                var (anchor, columns) = s.Item;
                // Added columns are folded through Columns and hang off the anchor identifier.
                return x.fDataSetAddColumnsChange.Ap(ctx, IdF(anchor, ctx), F(columns, Columns(columns, ctx)));
            }
            case Syntax.ConcreteDataSetChange.AddDataItems s:
            {
                var (positioning, anchor, items) = s.Item;
                // Added data items fold through DataItems, so each new item applies its steps as
                // in a full dataset.
                return x.fDataSetAddDataItemsChange.Ap(ctx, positioning, IdF(anchor, ctx), F(items, DataItems(items, ctx)));
            }
            case Syntax.ConcreteDataSetChange.Modify s:
            {
                var (anchor, props) = s.Item;
                return x.fDataSetModifyChange.Ap(ctx, IdF(anchor, ctx), PropF(props, ctx));
            }
            default: return initial;
        }
    }

    // ---- queries, xmlports, enums, .NET

    private r QueryElements(QueryElements elements, c parent)
    {
        // Query elements form a binary tree whose leaves carry positions.
        var ctx = Step(b.fQueryElements, elements, parent);
        var (element, p) = elements.Item;
        return k.QueryCombiners.fElements.Ap(ctx, F(element, QueryElement(element, ctx)), p);
    }

    private r QueryElement(QueryElement element, c parent)
    {
        var ctx = Step(b.fQueryElement, element, parent);
        var x = k.QueryCombiners;
        switch (element)
        {
            case Syntax.QueryElement.QueryElementSequence s:
            {
                var (e1, e2) = s.Item;
                return x.fElementSequence.Ap(ctx, F(e1, QueryElement(e1, ctx)), F(e2, QueryElement(e2, ctx)));
            }
            case Syntax.QueryElement.PositionedQueryElement s:
            {
                var (abstractElement, p) = s.Item;
                // The leaf's positions are given to AbstractQueryElement and also to fElement.
                return x.fElement.Ap(ctx, F(abstractElement, AbstractQueryElement(abstractElement, p, ctx)), p);
            }
            default: return x.fElementEmpty.Invoke(ctx);
        }
    }

    /// <summary>
    /// This level has no step, and the positions come from the enclosing leaf.
    /// </summary>
    private r AbstractQueryElement(AbstractQueryElement element, ImmutableArray<Position> p, c ctx)
    {
        var x = k.QueryCombiners;
        switch (element)
        {
            case Syntax.AbstractQueryElement.QueryDataItem s:
            {
                var (id, table, children, props) = s.Item;
                // A data item folds its nested elements recursively, which is how query element
                // trees nest.
                return x.fQueryDataItem.Ap(ctx, id, table, F(children, QueryElement(children, ctx)), PropF(props, ctx), p);
            }
            case Syntax.AbstractQueryElement.QueryColumn s:
            {
                var (id, source, props) = s.Item;
                // A column's source is optional. A filter's source, on the next branch, is
                // required.
                return x.fQueryColumn.Ap(ctx, id, OptId(source, ctx), PropF(props, ctx), p);
            }
            case Syntax.AbstractQueryElement.QueryFilter s:
            {
                var (id, source, props) = s.Item;
                return x.fQueryFilter.Ap(ctx, id, IdF(source, ctx), PropF(props, ctx), p);
            }
            default: return initial;
        }
    }

    private r XmlPortSchema(XmlPortSchema schema, c parent)
    {
        var ctx = Step(b.fXmlPortSchema, schema, parent);
        var (node, p) = schema.Item;
        // The schema's root node tree folds through XmlPortNode.
        return k.XmlPortCombiners.fSchema.Ap(ctx, F(node, XmlPortNode(node, ctx)), p);
    }

    private r XmlPortNode(XmlPortNode node, c parent)
    {
        var ctx = Step(b.fXmlPortNode, node, parent);
        var x = k.XmlPortCombiners;
        switch (node)
        {
            case Syntax.XmlPortNode.XmlPortNodeSequence s:
            {
                var (n1, n2) = s.Item;
                return x.fNodeSequence.Ap(ctx, F(n1, XmlPortNode(n1, ctx)), F(n2, XmlPortNode(n2, ctx)));
            }
            case Syntax.XmlPortNode.XmlPortNodeWithPositions s:
            {
                var (abstractNode, p) = s.Item;
                return x.fNode.Ap(ctx, F(abstractNode, AbstractXmlPortNode(abstractNode, ctx)), p);
            }
            default: return x.fNodeEmpty.Invoke(ctx);
        }
    }

    /// <summary>
    /// Like AbstractQueryElement, this applies no step and uses the leaf node's context.
    /// </summary>
    private r AbstractXmlPortNode(AbstractXmlPortNode node, c ctx)
    {
        var x = k.XmlPortCombiners;
        switch (node)
        {
            case Syntax.AbstractXmlPortNode.TableElement s:
            {
                var (id, table, children, props) = s.Item;
                return x.fTableElement.Ap(ctx, id, table, F(children, XmlPortNode(children, ctx)), PropF(props, ctx));
            }
            case Syntax.AbstractXmlPortNode.TextElement s:
            {
                var (id, children, props) = s.Item;
                return x.fTextElement.Ap(ctx, id, F(children, XmlPortNode(children, ctx)), PropF(props, ctx));
            }
            case Syntax.AbstractXmlPortNode.FieldElement s:
                // A field element folds its source expression, its child nodes and its properties.
                return x.fFieldElement.Ap(ctx, s.Name, ExpF(s.SourceExpression, ctx), F(s.Children, XmlPortNode(s.Children, ctx)), PropF(s.Properties, ctx), s.SourceExpressionPosition);
            case Syntax.AbstractXmlPortNode.TextAttribute s:
            {
                var (id, props) = s.Item;
                return x.fTextAttribute.Ap(ctx, id, PropF(props, ctx));
            }
            case Syntax.AbstractXmlPortNode.FieldAttribute s:
                return x.fFieldAttribute.Ap(ctx, s.Name, ExpF(s.SourceExpression, ctx), PropF(s.Properties, ctx), s.SourceExpressionPosition);
            default: return initial;
        }
    }

    private r EnumValue(EnumValue value, c parent)
    {
        var ctx = Step(b.fEnumValue, value, parent);
        var x = k.EnumCombiners;
        switch (value)
        {
            case Syntax.EnumValue.EnumValueSequence s:
            {
                var (v1, v2) = s.Item;
                return x.fEnumValueSequence.Ap(ctx, F(v1, EnumValue(v1, ctx)), F(v2, EnumValue(v2, ctx)));
            }
            case Syntax.EnumValue.EnumValueDetailed s:
            {
                var (ordinal, id, props, p) = s.Item;
                // The ordinal and the name pass raw, and only the value's properties are folded.
                return x.fEnumValue.Ap(ctx, ordinal, id, PropF(props, ctx), p);
            }
            default: return x.fEnumValueEmpty.Invoke(ctx);
        }
    }

    private r Assembly(DotNetAssembly assembly, c parent)
    {
        var ctx = Step(b.fDotNetAssembly, assembly, parent);
        var x = k.DotNetCombiners;
        switch (assembly)
        {
            case DotNetAssembly.DotNetAssemblySequence s: return x.fDotNetAssemblySequence.Ap(ctx, F(s.Item1, Assembly(s.Item1, ctx)), F(s.Item2, Assembly(s.Item2, ctx)));
            // An assembly declaration folds its properties and its type declarations.
            case DotNetAssembly.DotNetAssemblyDeclaration s: return x.fDotNetAssembly.Ap(ctx, s.id, PropF(s.Item2, ctx), F(s.Item3, DotNetType(s.Item3, ctx)), s.Item4);
            default: return x.fDotNetAssemblyEmpty.Invoke(ctx);
        }
    }

    private r DotNetType(DotNetTypeDeclaration type, c parent)
    {
        var ctx = Step(b.fDotNetTypeDeclaration, type, parent);
        var x = k.DotNetCombiners;
        switch (type)
        {
            case DotNetTypeDeclaration.DotNetTypeDeclarationSequence s: return x.fDotNetTypeDeclarationSequence.Ap(ctx, F(s.Item1, DotNetType(s.Item1, ctx)), F(s.Item2, DotNetType(s.Item2, ctx)));
            // A type declaration passes its name, type expression and alias raw, and folds only
            // its properties.
            case DotNetTypeDeclaration.TypeDefinition2 s: return x.fDotNetTypeDeclaration.Ap(ctx, s.identifier, s.typeExpression, s.alias, PropF(s.Item4, ctx), s.Item5);
            default: return x.fDotNetTypeDeclarationEmpty.Invoke(ctx);
        }
    }

    // ---- objects

    internal r Object(AlObject o, c parent)
    {
        // The root step runs first. Its context is the parent for every object body below.
        var ctx = Step(b.fNavObject, o, parent);
        var x = k.ObjectCombiners;
        switch (o)
        {
            // The system-field slot always gets an empty list with the initial value, so system
            // fields are not visited from here.
            case AlObject.Table t: return x.fTable.Ap(ctx, t.Item1, t.Item2, F(t.Item3, TableBody(t.Item3, ctx)), F(FSharpList<SystemField>.Empty, initial), t.Item4);
            case AlObject.TableExtension t: return x.fTableExtension.Ap(ctx, t.Item1, t.Item2, t.Item3, F(t.Item4, TableBody(t.Item4, ctx)), t.Item5);
            case AlObject.Codeunit t:
            {
                var body = t.Item4;
                // The codeunit body's step is applied inline, and the body combiner is taken from
                // ObjectCombiners.
                var bx = Step(b.fCodeunitBody, body, ctx);
                return x.fCodeunit.Ap(ctx, t.Item1, t.Item2, t.Item3, F(body, x.fCodeunitBody.Ap(bx, PropF(body.Item1, bx), CodeF(body.Item2, bx))), t.Item5);
            }
            case AlObject.Interface t:
            {
                var body = t.Item3;
                var bx = Step(b.fInterfaceBody, body, ctx);
                // An interface body folds only its properties and procedures, with its own body
                // context.
                return x.fInterface.Ap(ctx, t.Item1, t.Item2, F(body, x.fInterfaceBody.Ap(bx, PropF(body.Item1, bx), F(body.Item2, Procs(body.Item2, bx)))), t.Item4);
            }
            case AlObject.Page t:
            {
                // The five-part page body is widened with an absent analysis views slot, so
                // PageBody and its step see the six-part shape.
                var body = PageBodyOf(t.Item3);
                return x.fPage.Ap(ctx, t.Item1, t.Item2, F(body, PageBody(body, ctx)), t.Item4);
            }
            case AlObject.PageExtension t:
            {
                var body = PageExtensionBodyOf(t.Item4);
                return x.fPageExtension.Ap(ctx, t.Item1, t.Item2, t.Item3, F(body, PageExtensionBody(body, ctx)), t.Item5);
            }
            case AlObject.PageCustomization t:
            {
                var (props, layout, actions, views) = t.Item3;
                // No body step runs for a customization, so its parts are folded in the object's
                // own context. The analysis views slot is always absent.
                var body = Tuple.Create(props, layout, actions, views, (FSharpOption<PageExtensionAnalysisViews>)null);
                var result = x.fPageCustomizationBody.Ap(ctx, PropF(props, ctx), Opt(layout, ExtensionLayout, ctx), Opt(actions, ExtensionActions, ctx), Opt(views, ExtensionViews, ctx), (FSharpOption<Folded<PageExtensionAnalysisViews, r>>)null);
                return x.fPageCustomization.Ap(ctx, t.Item1, t.Item2, F(body, result), t.Item4);
            }
            case AlObject.Report t:
            {
                var body = t.Item3;
                var bx = Step(b.fReportBody, body, ctx);
                // Each optional report part is folded only when present. The code block is always
                // folded.
                var result = x.fReportBody.Ap(bx, PropF(body.Item1, bx), Opt(body.Item2, DataSet, bx), Opt(body.Item3, RequestPage, bx), Opt(body.Item4, Rendering, bx), Opt(body.Item5, Labels, bx), CodeF(body.Item6, bx));
                return x.fReport.Ap(ctx, t.Item1, t.Item2, F(body, result), t.Item4);
            }
            case AlObject.ReportExtension t:
            {
                var body = t.Item4;
                var bx = Step(b.fReportExtensionBody, body, ctx);
                // This mirrors the report case, with dataset changes and a request page extension.
                var result = x.fReportExtensionBody.Ap(bx, PropF(body.Item1, bx), Opt(body.Item2, DataSetChanges, bx), Opt(body.Item3, RequestPageExtension, bx), Opt(body.Item4, Rendering, bx), Opt(body.Item5, Labels, bx), CodeF(body.Item6, bx));
                return x.fReportExtension.Ap(ctx, t.Item1, t.Item2, t.Item3, F(body, result), t.Item5);
            }
            case AlObject.Query t:
            {
                var body = t.Item3;
                var bx = Step(b.fQueryBody, body, ctx);
                // A query body's three parts are all folded with the body's context.
                var result = x.fQueryBody.Ap(bx, PropF(body.Item1, bx), F(body.Item2, QueryElements(body.Item2, bx)), CodeF(body.Item3, bx));
                return x.fQuery.Ap(ctx, t.Item1, t.Item2, F(body, result), t.Item4);
            }
            case AlObject.XmlPort t:
            {
                var body = t.Item3;
                var bx = Step(b.fXmlPortBody, body, ctx);
                // The schema and the request page are optional, and the code is always folded.
                var result = x.fXmlPortBody.Ap(bx, PropF(body.Item1, bx), Opt(body.Item2, XmlPortSchema, bx), Opt(body.Item3, RequestPage, bx), CodeF(body.Item4, bx));
                return x.fXmlPort.Ap(ctx, t.Item1, t.Item2, F(body, result), t.Item4);
            }
            // Enums and enum extensions share EnumBody. Only the object combiner differs.
            case AlObject.Enum t: return x.fEnum.Ap(ctx, t.Item1, t.Item2, t.Item3, F(t.Item4, EnumBody(t.Item4, ctx)), t.Item5);
            case AlObject.EnumExtension t: return x.fEnumExtension.Ap(ctx, t.Item1, t.Item2, t.Item3, F(t.Item4, EnumBody(t.Item4, ctx)), t.Item5);
            // Profiles, permission sets and entitlements fold only their properties.
            case AlObject.Profile t: return x.fProfile.Ap(ctx, t.Item1, PropF(t.Item2, ctx), t.Item3);
            case AlObject.ProfileExtension t: return x.fProfileExtension.Ap(ctx, t.Item1, t.Item2, PropF(t.Item3, ctx), t.Item4);
            case AlObject.PermissionSet t: return x.fPermissionSet.Ap(ctx, t.Item1, t.Item2, PropF(t.Item3, ctx), t.Item4);
            case AlObject.PermissionSetExtension t: return x.fPermissionSetExtension.Ap(ctx, t.Item1, t.Item2, t.Item3, PropF(t.Item4, ctx), t.Item5);
            case AlObject.Entitlement t: return x.fEntitlement.Ap(ctx, t.Item1, PropF(t.Item2, ctx), t.Item3);
            case AlObject.ControlAddIn t:
            {
                var body = t.Item2;
                var bx = Step(b.fControlAddInBody, body, ctx);
                // A control add-in body folds procedures and events without a code tuple.
                var result = x.fControlAddInBody.Ap(bx, PropF(body.Item1, bx), F(body.Item2, Procs(body.Item2, bx)), F(body.Item3, Events(body.Item3, bx)));
                return x.fControlAddIn.Ap(ctx, t.Item1, F(body, result), t.Item3);
            }
            case AlObject.DotNet t:
            {
                var body = t.Item2;
                var bx = Step(b.fDotNetBody, body, ctx);
                // A .NET object folds its properties and its assembly tree with the body's
                // context.
                return x.fDotNet.Ap(ctx, t.Item1, F(body, x.fDotNetBody.Ap(bx, PropF(body.Item1, bx), F(body.Item2, Assembly(body.Item2, bx)))), t.Item3);
            }
            // Any other object kind yields the initial value, and no combiner is called.
            default: return initial;
        }
    }

    private r TableBody(Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, CodeTuple> body, c parent)
    {
        var ctx = Step(b.fTableBody, body, parent);
        // The parts of a table body are folded in order, and the field groups only when present.
        return k.ObjectCombiners.fTableBody.Ap(ctx, PropF(body.Item1, ctx), F(body.Item2, Fields(body.Item2, ctx)), F(body.Item3, Keys(body.Item3, ctx)), Opt(body.Item4, FieldGroups, ctx), CodeF(body.Item5, ctx));
    }

    private r EnumBody(Tuple<Property, EnumValue> body, c parent)
    {
        var ctx = Step(b.fEnumBody, body, parent);
        return k.ObjectCombiners.fEnumBody.Ap(ctx, PropF(body.Item1, ctx), F(body.Item2, EnumValue(body.Item2, ctx)));
    }

    /// <summary>
    /// Inserts None for analysis views, so a page built from the five-part form reaches the shared
    /// six-part body slot.
    /// </summary>
    private static Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, CodeTuple> PageBodyOf(
        Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, CodeTuple> body) =>
        Tuple.Create(body.Item1, body.Item2, body.Item3, body.Item4, (FSharpOption<AnalysisViews>)null, body.Item5);

    /// <summary>
    /// The extension counterpart of PageBodyOf, with None in the analysis views slot.
    /// </summary>
    private static Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, CodeTuple> PageExtensionBodyOf(
        Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, CodeTuple> body) =>
        Tuple.Create(body.Item1, body.Item2, body.Item3, body.Item4, (FSharpOption<PageExtensionAnalysisViews>)null, body.Item5);

    /// <summary>
    /// The step receives the widened tuple, including the None analysis views slot.
    /// </summary>
    private r PageBody(Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, CodeTuple> body, c parent)
    {
        var ctx = Step(b.fPageBody, body, parent);
        // Absent layout, actions, views or analysis views reach the combiner as None.
        return k.ObjectCombiners.fPageBody.Ap(ctx, PropF(body.Item1, ctx), Opt(body.Item2, PageLayout, ctx), Opt(body.Item3, PageActions, ctx), Opt(body.Item4, PageViews, ctx), Opt(body.Item5, AnalysisViews, ctx), CodeF(body.Item6, ctx));
    }

    private r PageExtensionBody(Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, CodeTuple> body, c parent)
    {
        var ctx = Step(b.fPageExtensionBody, body, parent);
        // Each optional extension part folds through a wrapper that has no step of its own.
        return k.ObjectCombiners.fPageExtensionBody.Ap(ctx, PropF(body.Item1, ctx), Opt(body.Item2, ExtensionLayout, ctx), Opt(body.Item3, ExtensionActions, ctx), Opt(body.Item4, ExtensionViews, ctx), Opt(body.Item5, ExtensionAnalysisViews, ctx), CodeF(body.Item6, ctx));
    }
}

public sealed partial class RecursionControl
{
    /// <summary>Descends into every expression and statement.</summary>
    public static RecursionControl<c> FullyRecursive<c>() => new RecursionControl<c>(RecursionAnswer<c>.Yes, RecursionAnswer<c>.Yes);

    /// <summary>Skips code: no statement and no expression is folded (each gives the initial value).</summary>
    public static RecursionControl<c> NoCal<c>() => new RecursionControl<c>(RecursionAnswer<c>.No, RecursionAnswer<c>.No);
}

/// <summary>
/// An F# predicate that ignores the context it is given and returns the answer fixed at
/// construction.
/// </summary>
[Serializable]
internal sealed class RecursionAnswer<c>(bool answer) : FSharpFunc<c, bool>
{
    /// <summary>
    /// The two constant answers are shared and are used by FullyRecursive and NoCal.
    /// </summary>
    internal static readonly RecursionAnswer<c> Yes = new RecursionAnswer<c>(true);
    internal static readonly RecursionAnswer<c> No = new RecursionAnswer<c>(false);

    /// <summary>
    /// The context is never read, so the recursion decision is the same at every depth.
    /// </summary>
    public override bool Invoke(c ctx) => answer;
}
