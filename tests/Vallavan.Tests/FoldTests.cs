/*
 * Checks the generic fold over AL syntax trees and the combiner sets that give it a step per kind
 * of node. The first test builds a codeunit with one procedure by hand. It swaps the identifier
 * step of the sequence combiners for one that yields the identifier's name, then folds with full
 * recursion and with NoCal recursion to compare the names collected. The second test calls the
 * page extension body steps of the joining, the sequence and the first-result combiner sets
 * directly, with labelled parts, to check the order in which they put the parts together.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using Xunit;

namespace Vallavan.Tests;

public class FoldTests
{
    /// <summary>
    /// An empty position list, shared by every node that takes one.
    /// </summary>
    static readonly ImmutableArray<Position> P = ImmutableArray<Position>.Empty;
    /// <summary>
    /// Every identifier gets the same position; only the names matter here.
    /// </summary>
    static Identifier Id(string n) => new Identifier(n, new Position(1, 1, 0, 0));
    static Expression E(string n) => Expression.NewIdentifier(Id(n));

    [Fact]
    public void The_fold_visits_identifiers_in_source_order_and_skips_code_when_told()
    {
        // procedure DoIt() begin x := a + b; if c then exit(d); end;
        var s1 = Statement.NewStmtAssign((E("x"), AssignOperator.Assign, Expression.NewBinaryOp((E("a"), (BinaryOperator)1, E("b"), P)), P));
        // exit(d) is the then-branch, with no else.
        var s2 = Statement.NewStmtIfThen((E("c"), Statement.NewStmtExit((E("d"), P)), P));
        // Both statements go in a sequence inside a block, the procedure's body.
        var body = Statement.NewStmtBlock((Statement.NewStmtSequence((s1, s2, P)), P));
        // No annotations, global scope, the name DoIt, no parameters, and null for no return type.
        var header = Tuple.Create(FSharpList<Annotation>.Empty, ProcedureScope.Global, Id("DoIt"), ParameterDeclaration.ParameterDeclarationEmpty, (FSharpOption<ReturnType>)null, P);
        // Some body, with null for no local variables.
        var proc = ProcedureDeclaration.NewProcedureDeclaration((header, FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>>.Some(Tuple.Create((FSharpOption<VariableDeclarations>)null, body, P)), P));
        var code = Tuple.Create(FSharpList<VariableDeclarations>.Empty, proc, EventDeclaration.EventDeclarationEmpty, P);
        var codeunit = AlObject.NewCodeunit(50000, "Test", FSharpList<ObjectReference>.Empty, Tuple.Create(Property.PropertyEmpty, code), P);

        // Sequence combiners whose results are sequences of strings; only their identifier step is
        // replaced below.
        var seq = SuperCombiner.ContextSeqCombiners<Unit, string>(null);
        var x = seq.ExpCombiners;
        // Copies every expression step except fIdentifier, which now returns the identifier's name
        // as a one-element sequence; the Unit argument is the context.
        var exp = new ExpCombiners<Unit, IEnumerable<string>>(x.fExpressionEmpty, x.fIdentifierSequence, x.fExpressionSequence,
            FuncConvert.FromFunc((Unit u) => FuncConvert.FromFunc((Identifier id) => (IEnumerable<string>)new[] { id.Name })),
            x.fQualifiedName, x.fBigInt, x.fBracketedExp, x.fCall, x.fDate, x.fDateTime, x.fFalse, x.fInt, x.fUnaryOp, x.fBinaryOp, x.fConditional, x.fArrayRef, x.fIn, x.fReal, x.fString, x.fTime, x.fTrue);
        // Every other combiner set is the sequence one unchanged; only the expression set is new.
        var combiners = new Combiners<Unit, IEnumerable<string>>(seq.StmtCombiners, exp, seq.CodeCombiners, seq.PropertyCombiners, seq.PageCombiners,
            seq.ReportCombiners, seq.TableCombiners, seq.QueryCombiners, seq.XmlPortCombiners, seq.EnumCombiners, seq.DotNetCombiners, seq.ObjectCombiners);

        var all = Vallavan.Folder.Folder.Fold(codeunit, (Unit)null, ContextBuilder.IdentityContextBuilder<Unit>(), RecursionControl.FullyRecursive<Unit>(), Enumerable.Empty<string>(), combiners);
        // The order shows the assignment target before its right side, the left operand before the
        // right, and the condition before the then-branch.
        Assert.Equal(new[] { "x", "a", "b", "c", "d" }, all.ToArray());
        // With NoCal the fold doesn't go into the procedure's code, so no identifier is reached
        // and the result is empty.
        var noCode = Vallavan.Folder.Folder.Fold(codeunit, (Unit)null, ContextBuilder.IdentityContextBuilder<Unit>(), RecursionControl.NoCal<Unit>(), Enumerable.Empty<string>(), combiners);
        Assert.Empty(noCode);
    }

    /// <summary>
    /// Some Folded with a default node and the given result, passed as the folded result of one
    /// child part.
    /// </summary>
    static FSharpOption<Folded<T, R>> Part<T, R>(R result) => FSharpOption<Folded<T, R>>.Some(new Folded<T, R>(default, result));

    [Fact]
    public void A_page_extension_folds_its_actions_before_its_views_as_a_page_does()
    {
        // Each part's result names the part; the joining fold and the sequence fold keep the parts in their order.
        var join = SuperCombiner.CreateCombiners<Unit, string>(null, "", FuncConvert.FromFunc((string a, string b) => a + b)).ObjectCombiners.fPageExtensionBody;
        // The arguments in order are the context, the page part P, layout L, actions A, views V, a
        // missing part (null) and C; joining with + gives PLAVC, so the missing part adds nothing
        // and the actions come before the views.
        Assert.Equal("PLAVC", join.Invoke(null).Invoke(new(null, "P")).Invoke(Part<PageExtensionLayout, string>("L")).Invoke(Part<PageExtensionActions, string>("A"))
            .Invoke(Part<PageExtensionViews, string>("V")).Invoke(null).Invoke(new(default, "C")));
        // The sequence set's own page extension step (FoldClosure, which no combiner set holds today), typed as the sets' step.
        var seq = SuperCombiner.ContextSeqCombiners<Unit, string>(null).ObjectCombiners.fPageExtensionBody;
        // Replaces the step with the static Instance of the nested FoldClosure`2 closed over Unit
        // and string; dynamic lets it be assigned to the step's FSharpFunc type at run time.
        seq = (dynamic)typeof(SuperCombiner).GetNestedType("FoldClosure`2", BindingFlags.NonPublic)!.MakeGenericType(typeof(Unit), typeof(string)).GetField("Instance", BindingFlags.Static | BindingFlags.NonPublic)!.GetValue(null)!;
        // The same parts as one-element sequences give the five names in order, with nothing for
        // the missing part.
        Assert.Equal(new[] { "P", "L", "A", "V", "C" }, seq.Invoke(null).Invoke(new(null, ["P"])).Invoke(Part<PageExtensionLayout, IEnumerable<string>>(["L"]))
            .Invoke(Part<PageExtensionActions, IEnumerable<string>>(["A"])).Invoke(Part<PageExtensionViews, IEnumerable<string>>(["V"])).Invoke(null).Invoke(new(default, ["C"])));

        // The first part with a result gives the table extension's result: its actions before its views.
        var first = SuperCombiner.combineTableExtensionDef<Unit, string>();
        // The first two parts hold nothing, actions hold A and views hold V, so the first result
        // found is A.
        Assert.Equal("A", first.Invoke(null).Invoke(new(null, null)).Invoke(null).Invoke(Part<PageExtensionActions, FSharpOption<string>>(FSharpOption<string>.Some("A")))
            .Invoke(Part<PageExtensionViews, FSharpOption<string>>(FSharpOption<string>.Some("V"))).Invoke(null).Invoke(new(default, null)).Value);
    }
}
