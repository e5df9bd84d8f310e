/*
 * Models an AL statement as a union of seventeen cases, each a nested sealed subclass that holds
 * one tuple. The last element of each tuple holds the ImmutableArray of keyword positions.
 * Statements nest through the tuples, and a case statement reaches into Case and CaseElse. Each
 * case's tag appears in three places: Tags, the UnionCase number on its factory, and the Field
 * attribute on its Item. FSharp.Core reads these attributes by reflection, for example when
 * ToString prints with %+A.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>A statement of a procedure or trigger body; each case keeps the positions of its keywords.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class Statement
{
    /// <summary>
    /// The tag is fixed at construction and never changes, so every Is* test below is a plain
    /// integer comparison.
    /// </summary>
    internal Statement(int tag) => Tag = tag;

    public int Tag { get; }

    /// <summary>
    /// Each constant must equal the UnionCase number on its factory and the first argument of its
    /// Field attribute; if one is changed without the others, FSharp.Core's reflection and the Is*
    /// tests disagree about the case.
    /// </summary>
    public static class Tags
    {
        public const int StmtEmpty = 0;
        public const int StmtSequence = 1;
        public const int StmtBlock = 2;
        public const int StmtAssign = 3;
        public const int StmtExp = 4;
        public const int StmtIfThenElse = 5;
        public const int StmtIfThen = 6;
        public const int StmtCase = 7;
        public const int StmtWhile = 8;
        public const int StmtRepeat = 9;
        public const int StmtFor = 10;
        public const int StmtForEach = 11;
        public const int StmtWith = 12;
        public const int StmtExitNone = 13;
        public const int StmtExit = 14;
        public const int StmtBreak = 15;
        public const int StmtAssertError = 16;
    }

    /// <summary>
    /// A single shared empty instance: every StmtEmpty is the same object, so a reference check
    /// also finds it. It has no subclass, because the case carries no data.
    /// </summary>
    internal static readonly Statement _unique_StmtEmpty = new Statement(Tags.StmtEmpty);
    public static Statement StmtEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_StmtEmpty; }
    public bool IsStmtEmpty => Tag == Tags.StmtEmpty;

    /// <summary>
    /// Sequences are binary: three statements in a row form two nested StmtSequence values, each
    /// pairing a statement with the rest, with that pair's keyword positions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Statement NewStmtSequence((Statement, Statement, ImmutableArray<Position>) item) => new StmtSequence(item);
    public bool IsStmtSequence => Tag == Tags.StmtSequence;

    /// <summary>
    /// A block wraps one statement, possibly a sequence, together with its own positions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Statement NewStmtBlock((Statement, ImmutableArray<Position>) item) => new StmtBlock(item);
    public bool IsStmtBlock => Tag == Tags.StmtBlock;

    /// <summary>
    /// The tuple keeps the left expression, the AssignOperator and the right expression in source
    /// order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Statement NewStmtAssign((Expression, AssignOperator, Expression, ImmutableArray<Position>) item) => new StmtAssign(item);
    public bool IsStmtAssign => Tag == Tags.StmtAssign;

    /// <summary>
    /// The only case with no positions: it holds just the expression used as a statement.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Statement NewStmtExp(Expression item) => new StmtExp(item);
    public bool IsStmtExp => Tag == Tags.StmtExp;

    /// <summary>
    /// The condition comes first, then the then-branch and the else-branch. StmtIfThen is the same
    /// without the second statement, rather than an if with an empty else.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Statement NewStmtIfThenElse((Expression, Statement, Statement, ImmutableArray<Position>) item) => new StmtIfThenElse(item);
    public bool IsStmtIfThenElse => Tag == Tags.StmtIfThenElse;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Statement NewStmtIfThen((Expression, Statement, ImmutableArray<Position>) item) => new StmtIfThen(item);
    public bool IsStmtIfThen => Tag == Tags.StmtIfThen;

    /// <summary>
    /// A case statement holds its selector expression, its branches as a Case tree, and a CaseElse,
    /// which is CaseElseEmpty when there is no else part.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Statement NewStmtCase((Expression, Case, CaseElse, ImmutableArray<Position>) item) => new StmtCase(item);
    public bool IsStmtCase => Tag == Tags.StmtCase;

    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static Statement NewStmtWhile((Expression, Statement, ImmutableArray<Position>) item) => new StmtWhile(item);
    public bool IsStmtWhile => Tag == Tags.StmtWhile;

    /// <summary>
    /// Unlike while, the body comes before the expression here, following the source order of the
    /// repeat loop.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static Statement NewStmtRepeat((Statement, Expression, ImmutableArray<Position>) item) => new StmtRepeat(item);
    public bool IsStmtRepeat => Tag == Tags.StmtRepeat;

    /// <summary>
    /// The tuple holds three expressions with a ForDirection between the second and the third, then
    /// the loop body.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    public static Statement NewStmtFor((Expression, Expression, ForDirection, Expression, Statement, ImmutableArray<Position>) item) => new StmtFor(item);
    public bool IsStmtFor => Tag == Tags.StmtFor;

    /// <summary>
    /// The tuple holds two expressions and then the body, with no direction.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
    public static Statement NewStmtForEach((Expression, Expression, Statement, ImmutableArray<Position>) item) => new StmtForEach(item);
    public bool IsStmtForEach => Tag == Tags.StmtForEach;

    [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
    public static Statement NewStmtWith((Expression, Statement, ImmutableArray<Position>) item) => new StmtWith(item);
    public bool IsStmtWith => Tag == Tags.StmtWith;

    /// <summary>
    /// An exit that carries no expression is a separate case holding only its positions; StmtExit
    /// below always carries one.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
    public static Statement NewStmtExitNone(ImmutableArray<Position> item) => new StmtExitNone(item);
    public bool IsStmtExitNone => Tag == Tags.StmtExitNone;

    [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
    public static Statement NewStmtExit((Expression, ImmutableArray<Position>) item) => new StmtExit(item);
    public bool IsStmtExit => Tag == Tags.StmtExit;

    [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
    public static Statement NewStmtBreak(ImmutableArray<Position> item) => new StmtBreak(item);
    public bool IsStmtBreak => Tag == Tags.StmtBreak;

    /// <summary>
    /// Wraps the statement whose error is asserted, with its own positions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
    public static Statement NewStmtAssertError((Statement, ImmutableArray<Position>) item) => new StmtAssertError(item);
    public bool IsStmtAssertError => Tag == Tags.StmtAssertError;

    /// <summary>
    /// Every case class follows the pattern shown here: an internal constructor that passes its tag
    /// to the base, and a get-only Item holding the whole tuple.
    /// </summary>
    [Serializable]
    public sealed class StmtSequence : Statement
    {
        internal StmtSequence((Statement, Statement, ImmutableArray<Position>) item) : base(Tags.StmtSequence) => Item = item;

        /// <summary>
        /// Field(1, 0) tells FSharp.Core that Item is field 0 of union case 1. The first number
        /// must match this case's tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (Statement, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtBlock : Statement
    {
        internal StmtBlock((Statement, ImmutableArray<Position>) item) : base(Tags.StmtBlock) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public (Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtAssign : Statement
    {
        internal StmtAssign((Expression, AssignOperator, Expression, ImmutableArray<Position>) item) : base(Tags.StmtAssign) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public (Expression, AssignOperator, Expression, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtExp : Statement
    {
        internal StmtExp(Expression item) : base(Tags.StmtExp) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public Expression Item { get; }
    }

    [Serializable]
    public sealed class StmtIfThenElse : Statement
    {
        internal StmtIfThenElse((Expression, Statement, Statement, ImmutableArray<Position>) item) : base(Tags.StmtIfThenElse) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public (Expression, Statement, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtIfThen : Statement
    {
        internal StmtIfThen((Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtIfThen) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public (Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtCase : Statement
    {
        internal StmtCase((Expression, Case, CaseElse, ImmutableArray<Position>) item) : base(Tags.StmtCase) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public (Expression, Case, CaseElse, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtWhile : Statement
    {
        internal StmtWhile((Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtWhile) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public (Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtRepeat : Statement
    {
        internal StmtRepeat((Statement, Expression, ImmutableArray<Position>) item) : base(Tags.StmtRepeat) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public (Statement, Expression, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtFor : Statement
    {
        internal StmtFor((Expression, Expression, ForDirection, Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtFor) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        public (Expression, Expression, ForDirection, Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtForEach : Statement
    {
        internal StmtForEach((Expression, Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtForEach) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        public (Expression, Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtWith : Statement
    {
        internal StmtWith((Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtWith) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        public (Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtExitNone : Statement
    {
        internal StmtExitNone(ImmutableArray<Position> item) : base(Tags.StmtExitNone) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        public ImmutableArray<Position> Item { get; }
    }

    [Serializable]
    public sealed class StmtExit : Statement
    {
        internal StmtExit((Expression, ImmutableArray<Position>) item) : base(Tags.StmtExit) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        public (Expression, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtBreak : Statement
    {
        internal StmtBreak(ImmutableArray<Position> item) : base(Tags.StmtBreak) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        public ImmutableArray<Position> Item { get; }
    }

    [Serializable]
    public sealed class StmtAssertError : Statement
    {
        internal StmtAssertError((Statement, ImmutableArray<Position>) item) : base(Tags.StmtAssertError) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        public (Statement, ImmutableArray<Position>) Item { get; }
    }

    /// <summary>
    /// Prints with F# %+A formatting, which walks the case through its mapping attributes. Its
    /// output therefore depends on the tags and Field numbers staying in agreement.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Statement, string>, Unit, string, string, Statement>("%+A")).Invoke(this);
}

/// <summary>The branches of a case statement: a branch is a value expression and its statement.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class Case
{
    /// <summary>
    /// As in Statement, the tag is set once, and each factory below passes the matching Tags
    /// constant.
    /// </summary>
    internal Case(int tag) => Tag = tag;

    public int Tag { get; }

    /// <summary>
    /// The branches form a binary tree: CaseEmpty ends it, CaseSequence joins two subtrees, and
    /// Case is a single branch.
    /// </summary>
    public static class Tags
    {
        public const int CaseEmpty = 0;
        public const int CaseSequence = 1;
        public const int Case = 2;
    }

    /// <summary>
    /// A shared singleton for the empty branch list, so all empty lists are the same object.
    /// </summary>
    internal static readonly Case _unique_CaseEmpty = new Case(Tags.CaseEmpty);
    public static Case CaseEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_CaseEmpty; }
    public bool IsCaseEmpty => Tag == Tags.CaseEmpty;

    /// <summary>
    /// Two branches become CaseSequence(first, second); a third is nested, as
    /// CaseSequence(CaseSequence(a, b), c) or the other way round, depending on who builds it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Case NewCaseSequence((Case, Case, ImmutableArray<Position>) item) => new CaseSequence(item);
    public bool IsCaseSequence => Tag == Tags.CaseSequence;

    /// <summary>
    /// The factory returns a _Case, whose tag is Tags.Case (2), matching the UnionCase number here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Case NewCase((Expression, Statement, ImmutableArray<Position>) item) => new _Case(item);
    public bool IsCase => Tag == Tags.Case;

    [Serializable]
    public sealed class CaseSequence : Case
    {
        internal CaseSequence((Case, Case, ImmutableArray<Position>) item) : base(Tags.CaseSequence) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (Case, Case, ImmutableArray<Position>) Item { get; }
    }

    /// <summary>
    /// One branch: the value expression, the statement it selects, and the branch's positions.
    /// </summary>
    [Serializable]
    public sealed class _Case : Case
    {
        internal _Case((Expression, Statement, ImmutableArray<Position>) item) : base(Tags.Case) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public (Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case Case from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (Expression, Statement, ImmutableArray<Position>) CaseItem => ((_Case)this).Item;

    /// <summary>
    /// Prints with %+A, like Statement.ToString, and relies on the CaseItem mapping above for the
    /// Case case.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Case, string>, Unit, string, string, Case>("%+A")).Invoke(this);
}

/// <summary>The else part of a case statement, if any.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class CaseElse
{
    /// <summary>
    /// As in Case, the tag is set once, from the Tags constant that each factory passes.
    /// </summary>
    internal CaseElse(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int CaseElseEmpty = 0;
        public const int CaseElse = 1;
    }

    /// <summary>
    /// Shared instance for a case statement with no else part.
    /// </summary>
    internal static readonly CaseElse _unique_CaseElseEmpty = new CaseElse(Tags.CaseElseEmpty);
    public static CaseElse CaseElseEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_CaseElseEmpty; }
    public bool IsCaseElseEmpty => Tag == Tags.CaseElseEmpty;

    /// <summary>
    /// Holds the else statement and its positions; the factory returns a _CaseElse with tag 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CaseElse NewCaseElse((Statement, ImmutableArray<Position>) item) => new _CaseElse(item);
    public bool IsCaseElse => Tag == Tags.CaseElse;

    [Serializable]
    public sealed class _CaseElse : CaseElse
    {
        internal _CaseElse((Statement, ImmutableArray<Position>) item) : base(Tags.CaseElse) => Item = item;

        /// <summary>
        /// Field(1, 0) ties this Item to union case 1, the same numbers as CaseElseItem below.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (Statement, ImmutableArray<Position>) Item { get; }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case CaseElse from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    internal (Statement, ImmutableArray<Position>) CaseElseItem => ((_CaseElse)this).Item;

    /// <summary>
    /// Prints with %+A, which reads the CaseElse case's fields through CaseElseItem.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CaseElse, string>, Unit, string, string, CaseElse>("%+A")).Invoke(this);
}
