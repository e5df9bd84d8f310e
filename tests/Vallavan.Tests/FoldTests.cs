using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using Xunit;

namespace Vallavan.Tests;

public class FoldTests
{
    /// <summary>
    /// Every node gets an empty position list; no position is asserted.
    /// </summary>
    static readonly ImmutableArray<Position> P = ImmutableArray<Position>.Empty;
    static Identifier Id(string n) => new Identifier(n, new Position(1, 1, 0, 0));
    static Expression E(string n) => Expression.NewIdentifier(Id(n));

    [Fact]
    public void The_fold_visits_identifiers_in_source_order_and_skips_code_when_told()
    {
        // procedure DoIt() begin x := a + b; if c then exit(d); end;
        var s1 = Statement.NewStmtAssign((E("x"), AssignOperator.Assign, Expression.NewBinaryOp((E("a"), (BinaryOperator)1, E("b"), P)), P));
        var s2 = Statement.NewStmtIfThen((E("c"), Statement.NewStmtExit((E("d"), P)), P));
        var body = Statement.NewStmtBlock((Statement.NewStmtSequence((s1, s2, P)), P));
        var header = Tuple.Create(FSharpList<Annotation>.Empty, ProcedureScope.Global, Id("DoIt"), ParameterDeclaration.ParameterDeclarationEmpty, (FSharpOption<ReturnType>)null, P);
        var proc = ProcedureDeclaration.NewProcedureDeclaration((header, FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>>.Some(Tuple.Create((FSharpOption<VariableDeclarations>)null, body, P)), P));
        var code = Tuple.Create(FSharpList<VariableDeclarations>.Empty, proc, EventDeclaration.EventDeclarationEmpty, P);
        var codeunit = AlObject.NewCodeunit(50000, "Test", FSharpList<ObjectReference>.Empty, Tuple.Create(Property.PropertyEmpty, code), P);

        // Only the identifier combiner is replaced, to yield the identifier's name; all others
        // come from the sequence combiners.
        var seq = SuperCombiner.ContextSeqCombiners<Unit, string>(null);
        var x = seq.ExpCombiners;
        var exp = new ExpCombiners<Unit, IEnumerable<string>>(x.fExpressionEmpty, x.fIdentifierSequence, x.fExpressionSequence,
            FuncConvert.FromFunc((Unit u) => FuncConvert.FromFunc((Identifier id) => (IEnumerable<string>)new[] { id.Name })),
            x.fQualifiedName, x.fBigInt, x.fBracketedExp, x.fCall, x.fDate, x.fDateTime, x.fFalse, x.fInt, x.fUnaryOp, x.fBinaryOp, x.fConditional, x.fArrayRef, x.fIn, x.fReal, x.fString, x.fTime, x.fTrue);
        var combiners = new Combiners<Unit, IEnumerable<string>>(seq.StmtCombiners, exp, seq.CodeCombiners, seq.PropertyCombiners, seq.PageCombiners,
            seq.ReportCombiners, seq.TableCombiners, seq.QueryCombiners, seq.XmlPortCombiners, seq.EnumCombiners, seq.DotNetCombiners, seq.ObjectCombiners);

        var all = Vallavan.Folder.Folder.Fold(codeunit, (Unit)null, ContextBuilder.IdentityContextBuilder<Unit>(), RecursionControl.FullyRecursive<Unit>(), Enumerable.Empty<string>(), combiners);
        // The assignment target comes before its operands, and the condition before the exit's
        // argument.
        Assert.Equal(new[] { "x", "a", "b", "c", "d" }, all.ToArray());
        // With NoCal the procedure body is not folded, and nothing else in the codeunit is an
        // identifier expression, so the result is empty.
        var noCode = Vallavan.Folder.Folder.Fold(codeunit, (Unit)null, ContextBuilder.IdentityContextBuilder<Unit>(), RecursionControl.NoCal<Unit>(), Enumerable.Empty<string>(), combiners);
        Assert.Empty(noCode);
    }
}
