using System;
using System.Collections.Immutable;

namespace Vallavan.Syntax;

/// <summary>A statement of a procedure or trigger body; each case keeps the positions of its keywords.</summary>
[Serializable]
public partial class Statement
{
    internal Statement(int tag) => Tag = tag;

    public int Tag { get; }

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

    internal static readonly Statement _unique_StmtEmpty = new Statement(Tags.StmtEmpty);
    public static Statement StmtEmpty => _unique_StmtEmpty;
    public bool IsStmtEmpty => Tag == Tags.StmtEmpty;

    public static Statement NewStmtSequence((Statement, Statement, ImmutableArray<Position>) item) => new StmtSequence(item);
    public bool IsStmtSequence => Tag == Tags.StmtSequence;

    public static Statement NewStmtBlock((Statement, ImmutableArray<Position>) item) => new StmtBlock(item);
    public bool IsStmtBlock => Tag == Tags.StmtBlock;

    public static Statement NewStmtAssign((Expression, AssignOperator, Expression, ImmutableArray<Position>) item) => new StmtAssign(item);
    public bool IsStmtAssign => Tag == Tags.StmtAssign;

    public static Statement NewStmtExp(Expression item) => new StmtExp(item);
    public bool IsStmtExp => Tag == Tags.StmtExp;

    public static Statement NewStmtIfThenElse((Expression, Statement, Statement, ImmutableArray<Position>) item) => new StmtIfThenElse(item);
    public bool IsStmtIfThenElse => Tag == Tags.StmtIfThenElse;

    public static Statement NewStmtIfThen((Expression, Statement, ImmutableArray<Position>) item) => new StmtIfThen(item);
    public bool IsStmtIfThen => Tag == Tags.StmtIfThen;

    public static Statement NewStmtCase((Expression, Case, CaseElse, ImmutableArray<Position>) item) => new StmtCase(item);
    public bool IsStmtCase => Tag == Tags.StmtCase;

    public static Statement NewStmtWhile((Expression, Statement, ImmutableArray<Position>) item) => new StmtWhile(item);
    public bool IsStmtWhile => Tag == Tags.StmtWhile;

    public static Statement NewStmtRepeat((Statement, Expression, ImmutableArray<Position>) item) => new StmtRepeat(item);
    public bool IsStmtRepeat => Tag == Tags.StmtRepeat;

    public static Statement NewStmtFor((Expression, Expression, ForDirection, Expression, Statement, ImmutableArray<Position>) item) => new StmtFor(item);
    public bool IsStmtFor => Tag == Tags.StmtFor;

    public static Statement NewStmtForEach((Expression, Expression, Statement, ImmutableArray<Position>) item) => new StmtForEach(item);
    public bool IsStmtForEach => Tag == Tags.StmtForEach;

    public static Statement NewStmtWith((Expression, Statement, ImmutableArray<Position>) item) => new StmtWith(item);
    public bool IsStmtWith => Tag == Tags.StmtWith;

    public static Statement NewStmtExitNone(ImmutableArray<Position> item) => new StmtExitNone(item);
    public bool IsStmtExitNone => Tag == Tags.StmtExitNone;

    public static Statement NewStmtExit((Expression, ImmutableArray<Position>) item) => new StmtExit(item);
    public bool IsStmtExit => Tag == Tags.StmtExit;

    public static Statement NewStmtBreak(ImmutableArray<Position> item) => new StmtBreak(item);
    public bool IsStmtBreak => Tag == Tags.StmtBreak;

    public static Statement NewStmtAssertError((Statement, ImmutableArray<Position>) item) => new StmtAssertError(item);
    public bool IsStmtAssertError => Tag == Tags.StmtAssertError;

    [Serializable]
    public sealed class StmtSequence : Statement
    {
        internal StmtSequence((Statement, Statement, ImmutableArray<Position>) item) : base(Tags.StmtSequence) => Item = item;

        public (Statement, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtBlock : Statement
    {
        internal StmtBlock((Statement, ImmutableArray<Position>) item) : base(Tags.StmtBlock) => Item = item;

        public (Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtAssign : Statement
    {
        internal StmtAssign((Expression, AssignOperator, Expression, ImmutableArray<Position>) item) : base(Tags.StmtAssign) => Item = item;

        public (Expression, AssignOperator, Expression, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtExp : Statement
    {
        internal StmtExp(Expression item) : base(Tags.StmtExp) => Item = item;

        public Expression Item { get; }
    }

    [Serializable]
    public sealed class StmtIfThenElse : Statement
    {
        internal StmtIfThenElse((Expression, Statement, Statement, ImmutableArray<Position>) item) : base(Tags.StmtIfThenElse) => Item = item;

        public (Expression, Statement, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtIfThen : Statement
    {
        internal StmtIfThen((Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtIfThen) => Item = item;

        public (Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtCase : Statement
    {
        internal StmtCase((Expression, Case, CaseElse, ImmutableArray<Position>) item) : base(Tags.StmtCase) => Item = item;

        public (Expression, Case, CaseElse, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtWhile : Statement
    {
        internal StmtWhile((Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtWhile) => Item = item;

        public (Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtRepeat : Statement
    {
        internal StmtRepeat((Statement, Expression, ImmutableArray<Position>) item) : base(Tags.StmtRepeat) => Item = item;

        public (Statement, Expression, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtFor : Statement
    {
        internal StmtFor((Expression, Expression, ForDirection, Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtFor) => Item = item;

        public (Expression, Expression, ForDirection, Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtForEach : Statement
    {
        internal StmtForEach((Expression, Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtForEach) => Item = item;

        public (Expression, Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtWith : Statement
    {
        internal StmtWith((Expression, Statement, ImmutableArray<Position>) item) : base(Tags.StmtWith) => Item = item;

        public (Expression, Statement, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtExitNone : Statement
    {
        internal StmtExitNone(ImmutableArray<Position> item) : base(Tags.StmtExitNone) => Item = item;

        public ImmutableArray<Position> Item { get; }
    }

    [Serializable]
    public sealed class StmtExit : Statement
    {
        internal StmtExit((Expression, ImmutableArray<Position>) item) : base(Tags.StmtExit) => Item = item;

        public (Expression, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StmtBreak : Statement
    {
        internal StmtBreak(ImmutableArray<Position> item) : base(Tags.StmtBreak) => Item = item;

        public ImmutableArray<Position> Item { get; }
    }

    [Serializable]
    public sealed class StmtAssertError : Statement
    {
        internal StmtAssertError((Statement, ImmutableArray<Position>) item) : base(Tags.StmtAssertError) => Item = item;

        public (Statement, ImmutableArray<Position>) Item { get; }
    }
}

/// <summary>The branches of a case statement: a branch is a value expression and its statement.</summary>
[Serializable]
public partial class Case
{
    internal Case(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int CaseEmpty = 0;
        public const int CaseSequence = 1;
        public const int Case = 2;
    }

    internal static readonly Case _unique_CaseEmpty = new Case(Tags.CaseEmpty);
    public static Case CaseEmpty => _unique_CaseEmpty;
    public bool IsCaseEmpty => Tag == Tags.CaseEmpty;

    public static Case NewCaseSequence((Case, Case, ImmutableArray<Position>) item) => new CaseSequence(item);
    public bool IsCaseSequence => Tag == Tags.CaseSequence;

    public static Case NewCase((Expression, Statement, ImmutableArray<Position>) item) => new _Case(item);
    public bool IsCase => Tag == Tags.Case;

    [Serializable]
    public sealed class CaseSequence : Case
    {
        internal CaseSequence((Case, Case, ImmutableArray<Position>) item) : base(Tags.CaseSequence) => Item = item;

        public (Case, Case, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class _Case : Case
    {
        internal _Case((Expression, Statement, ImmutableArray<Position>) item) : base(Tags.Case) => Item = item;

        public (Expression, Statement, ImmutableArray<Position>) Item { get; }
    }
}

/// <summary>The else part of a case statement, if any.</summary>
[Serializable]
public partial class CaseElse
{
    internal CaseElse(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int CaseElseEmpty = 0;
        public const int CaseElse = 1;
    }

    internal static readonly CaseElse _unique_CaseElseEmpty = new CaseElse(Tags.CaseElseEmpty);
    public static CaseElse CaseElseEmpty => _unique_CaseElseEmpty;
    public bool IsCaseElseEmpty => Tag == Tags.CaseElseEmpty;

    public static CaseElse NewCaseElse((Statement, ImmutableArray<Position>) item) => new _CaseElse(item);
    public bool IsCaseElse => Tag == Tags.CaseElse;

    [Serializable]
    public sealed class _CaseElse : CaseElse
    {
        internal _CaseElse((Statement, ImmutableArray<Position>) item) : base(Tags.CaseElse) => Item = item;

        public (Statement, ImmutableArray<Position>) Item { get; }
    }
}
