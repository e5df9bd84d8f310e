/*
 * Holds one curried F# function for each kind of statement, case-arm and case-else node, so a fold
 * over a statement tree can look up the function for the node it is at. Every function takes a
 * value of type c first. Child nodes arrive as Folded<Statement, r>, Folded<Expression, r>,
 * Folded<Case, r> or Folded<CaseElse, r> values. Most functions then take an
 * ImmutableArray<Position> last and return r. The constructor stores the 22 functions in the
 * internal fields, and the read-only properties hand them back out. The CompilationMapping
 * attributes mark the type as an F# record, and their field indices fix the order of the fields.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder;

[System.Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class StmtCombiners<c, r>
{
    /// <summary>
    /// Takes the two children of a sequence, first then second, before the positions, so a caller
    /// can chain statements pairwise; with F# curried values a call looks like
    /// stmtSequence.Invoke(x).Invoke(a).Invoke(b).Invoke(pos).
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> stmtSequence;

    /// <summary>
    /// Takes only c and no position array, so an empty statement yields r without any child or
    /// location data.
    /// </summary>
    internal FSharpFunc<c, r> stmtEmpty;

    internal FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> stmtBlock;

    /// <summary>
    /// The AssignOperator sits between the two folded expressions and is passed as is rather than
    /// folded, so the combiner receives the raw operator value.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<AssignOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> stmtAssign;

    /// <summary>
    /// Takes no position array; the result for an expression statement depends only on c and the
    /// folded expression.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, r>> stmtExp;

    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> stmtIfThenElse;

    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> stmtIfThen;

    /// <summary>
    /// Takes the folded selector expression, then the folded case arms as one Folded&lt;Case,
    /// r&gt;, then the folded else part as a Folded&lt;CaseElse, r&gt;.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Case, r>, FSharpFunc<Folded<CaseElse, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> stmtCase;

    /// <summary>
    /// Joins two folded case arms pairwise, in the same shape that stmtSequence uses for
    /// statements.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Case, r>, FSharpFunc<Folded<Case, r>, FSharpFunc<ImmutableArray<Position>, r>>>> caseSequence;

    /// <summary>
    /// Takes only c, like stmtEmpty, and gives r for a case list with no arms.
    /// </summary>
    internal FSharpFunc<c, r> caseEmpty;

    /// <summary>
    /// Exposed through the property fCase, not under a name built from this field's name; it takes
    /// one arm's folded expression and then its folded statement.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> caseCombiner;

    /// <summary>
    /// Takes only c; used where the case statement has no else part, while caseElse handles the
    /// form that has one.
    /// </summary>
    internal FSharpFunc<c, r> caseElseEmpty;

    internal FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> caseElse;

    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> stmtWhile;

    /// <summary>
    /// The folded body comes before the folded condition, the reverse of stmtWhile's argument
    /// order; swapping them in an implementation would still type-check only when both are built
    /// the same way, so keep the order.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> stmtRepeat;

    /// <summary>
    /// Exposed as StmtFor with a capital S. Argument order is expression, expression, ForDirection
    /// (passed unfolded), expression, body statement, then positions.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ForDirection, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>>> stmtFor;

    /// <summary>
    /// Takes two folded expressions and then the folded body statement.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> stmtForEach;

    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> stmtWith;

    /// <summary>
    /// Takes no expression. Its doc comment matches stmtExit's, and the two fields are told apart
    /// only by whether a folded expression is passed.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> stmtExitNone;

    internal FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>> stmtExit;

    /// <summary>
    /// Like stmtExitNone, it takes only c and positions.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> stmtBreak;

    /// <summary>
    /// Wraps a single folded statement, with positions last.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> stmtAssertError;

    /// <summary>A combiner function applied at a Sequence node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtSequence => this.stmtSequence;

    /// <summary>A combiner function applied at a Empty node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, r> fStmtEmpty => this.stmtEmpty;

    /// <summary>A combiner function applied at a Block node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fStmtBlock => this.stmtBlock;

    /// <summary>A combiner function applied at a Assign node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<AssignOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtAssign => this.stmtAssign;

    /// <summary>A combiner function applied at a Exp node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, r>> fStmtExp => this.stmtExp;

    /// <summary>A combiner function applied at a IfThenElse node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtIfThenElse => this.stmtIfThenElse;

    /// <summary>A combiner function applied at a IfThen node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtIfThen => this.stmtIfThen;

    /// <summary>A combiner function applied at a Case node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Case, r>, FSharpFunc<Folded<CaseElse, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtCase => this.stmtCase;

    /// <summary>A combiner function applied at a CaseSequence node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpFunc<c, FSharpFunc<Folded<Case, r>, FSharpFunc<Folded<Case, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fCaseSequence => this.caseSequence;

    /// <summary>A combiner function applied at a CaseEmpty node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public FSharpFunc<c, r> fCaseEmpty => this.caseEmpty;

    /// <summary>A combiner function applied at a Case node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fCase => this.caseCombiner;

    /// <summary>A combiner function applied at a CaseElseEmpty node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public FSharpFunc<c, r> fCaseElseEmpty => this.caseElseEmpty;

    /// <summary>A combiner function applied at a Else node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fCaseElse => this.caseElse;

    /// <summary>A combiner function applied at a While node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 13)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtWhile => this.stmtWhile;

    /// <summary>A combiner function applied at a Repeat node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 14)]
    public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtRepeat => this.stmtRepeat;

    /// <summary>A combiner function applied at a For node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 15)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ForDirection, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>>> StmtFor => this.stmtFor;

    /// <summary>A combiner function applied at a ForEach node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 16)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtForEach => this.stmtForEach;

    /// <summary>A combiner function applied at a With node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 17)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtWith => this.stmtWith;

    /// <summary>A combiner function applied at a Exit node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 18)]
    public FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> fStmtExitNone => this.stmtExitNone;

    /// <summary>A combiner function applied at a Exit node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 19)]
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>> fStmtExit => this.stmtExit;

    /// <summary>A combiner function applied at a Break node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 20)]
    public FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> fStmtBreak => this.stmtBreak;

    /// <summary>A combiner function applied at a AssertError node</summary>
    [CompilationMapping(SourceConstructFlags.Field, 21)]
    public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fStmtAssertError => this.stmtAssertError;

    /// <summary>
    /// DynamicDependency keeps every public and non-public field and property of the open generic
    /// type when the assembly is trimmed, so reflection-based printing such as the "%+A" in
    /// ToString can still reach them. The constructor stores each argument as given, with no null
    /// checks, so a null function stays in its field and only fails when the fold invokes it.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(StmtCombiners<,>))]
    public StmtCombiners(
        FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtSequence,
        FSharpFunc<c, r> fStmtEmpty,
        FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fStmtBlock,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<AssignOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtAssign,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, r>> fStmtExp,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtIfThenElse,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtIfThen,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Case, r>, FSharpFunc<Folded<CaseElse, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtCase,
        FSharpFunc<c, FSharpFunc<Folded<Case, r>, FSharpFunc<Folded<Case, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fCaseSequence,
        FSharpFunc<c, r> fCaseEmpty,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fCase,
        FSharpFunc<c, r> fCaseElseEmpty,
        FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fCaseElse,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtWhile,
        FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtRepeat,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ForDirection, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>>> fStmtFor,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtForEach,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtWith,
        FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> fStmtExitNone,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>> fStmtExit,
        FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> fStmtBreak,
        FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fStmtAssertError)
    {
        // The assignments follow the constructor's parameter order, and that order matches the
        // CompilationMapping field indices 0 to 21.
        this.stmtSequence = fStmtSequence;
        this.stmtEmpty = fStmtEmpty;
        this.stmtBlock = fStmtBlock;
        this.stmtAssign = fStmtAssign;
        this.stmtExp = fStmtExp;
        this.stmtIfThenElse = fStmtIfThenElse;
        this.stmtIfThen = fStmtIfThen;
        this.stmtCase = fStmtCase;
        this.caseSequence = fCaseSequence;
        this.caseEmpty = fCaseEmpty;
        // The parameter fCase goes into caseCombiner, and the property fCase reads it back, so the
        // public name and the field name differ here.
        this.caseCombiner = fCase;
        this.caseElseEmpty = fCaseElseEmpty;
        this.caseElse = fCaseElse;
        this.stmtWhile = fStmtWhile;
        this.stmtRepeat = fStmtRepeat;
        this.stmtFor = fStmtFor;
        this.stmtForEach = fStmtForEach;
        this.stmtWith = fStmtWith;
        this.stmtExitNone = fStmtExitNone;
        this.stmtExit = fStmtExit;
        this.stmtBreak = fStmtBreak;
        this.stmtAssertError = fStmtAssertError;
    }

    /// <summary>
    /// Each call builds a new "%+A" PrintfFormat and applies it to this record. F# structured
    /// formatting prints the record's fields; the function values in them show only as opaque
    /// entries.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StmtCombiners<c, r>, string>>(new PrintfFormat<FSharpFunc<StmtCombiners<c, r>, string>, Unit, string, string, StmtCombiners<c, r>>("%+A")).Invoke(this);
}
