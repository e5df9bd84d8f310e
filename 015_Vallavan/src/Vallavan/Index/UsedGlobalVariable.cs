/*
 * Walks a subroutine body and gathers the identifiers that may name global variables. The
 * statement, case and expression walkers all append to one shared builder in source order. collect
 * then keeps only names present in the global lookup, dropping repeats. Each walker handles its
 * last child by reassigning its parameters and looping, and recurses only on the earlier children.
 * This keeps deep right-nested sequences from growing the stack.
 */
namespace Vallavan.Index;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Linq;

using SC = Vallavan.Syntax.Case;
using SE = Vallavan.Syntax.Expression;
using SS = Vallavan.Syntax.Statement;
using OIN = ObjectIndexNode;

/// <summary>
/// Collects variable identifiers referenced by subroutine bodies as it walks
/// the IR.
///
/// The final lookup step still keeps only identifiers that correspond to known
/// global variables, so locals and other unqualified names are ignored without
/// needing a full scope pass.
/// </summary>
[Microsoft.FSharp.Core.RequireQualifiedAccess()]
public static partial class UsedGlobalVariable
{
    /// <summary>
    /// skipTopLevelId set to true means a bare Identifier reached without passing through a Call is
    /// not recorded. The flag is carried unchanged through sequences, member access, brackets,
    /// unary and binary operands, array refs and In. For example, walking a + b with false recurses
    /// on a, then loops on b, appending a and then b.
    /// </summary>
    internal static void collectExpressionIdentifiers(
        bool skipTopLevelId,
        SE expr,
        ImmutableArray<Identifier>.Builder acc
    )
    {
        while (true)
        {
            switch (expr.Tag)
            {
                case SE.Tags.ExpressionSequence:
                    {
                        // Flatten right-nested expression trees iteratively.
                        SE first = ((SE.ExpressionSequence)expr).Item.Item1;
                        SE rest = ((SE.ExpressionSequence)expr).Item.Item2;

                        collectExpressionIdentifiers(skipTopLevelId, first, acc);

                        // These self-assignments change nothing; together with the break they
                        // return control to the while loop with the new expr, acting as a tail
                        // call.
                        acc = acc;
                        expr = rest;
                        skipTopLevelId = skipTopLevelId;
                        break;
                    }

                case SE.Tags.Identifier:
                    {
                        Identifier id = ((SE.Identifier)expr).Item;

                        // A skipped identifier is dropped here, and its walk ends either way.
                        if (skipTopLevelId)
                        {
                        }
                        else
                        {
                            acc.Add(id);
                        }

                        return;
                    }

                case SE.Tags.IntLiteral:
                case SE.Tags.FloatLiteral:
                case SE.Tags.StringLiteral:
                case SE.Tags.CharacterLiteral:
                case SE.Tags.BoolLiteral:
                case SE.Tags.NilLiteral:
                // Lambda adds nothing here, so identifiers inside a lambda body are never
                // collected.
                case SE.Tags.Lambda:
                case SE.Tags.Unparsable:
                    return;

                // Only the object side of a dot is walked; the member name is not a variable.
                case SE.Tags.MemberAccess:
                    {
                        Expression receiver = ((SE.MemberAccess)expr).Item.Item1;

                        acc = acc;
                        expr = receiver;
                        skipTopLevelId = skipTopLevelId;
                        break;
                    }

                case SE.Tags.BracketedExpression:
                    {
                        Expression inner = ((SE.BracketedExpression)expr).Item.Item1;

                        acc = acc;
                        expr = inner;
                        skipTopLevelId = skipTopLevelId;
                        break;
                    }

                // Only Item2, bound here as the callee, is walked; the other parts of the call are
                // not visited. Skipping is switched off, so in x is f(y) the identifier f is still
                // collected.
                case SE.Tags.Call:
                    {
                        Expression callee = ((SE.Call)expr).Item.Item2;

                        acc = acc;
                        expr = callee;
                        skipTopLevelId = false;
                        break;
                    }

                case SE.Tags.UnaryOp:
                    {
                        Expression unary = ((SE.UnaryOp)expr).Item.Item2;

                        acc = acc;
                        expr = unary;
                        skipTopLevelId = skipTopLevelId;
                        break;
                    }

                case SE.Tags.BinaryOp:
                    {
                        SE.BinaryOp binaryParams = (SE.BinaryOp)expr;

                        // With x is T, the left side x is collected with skipping off. The right
                        // side is then walked with skipping on, so T is dropped, as is the
                        // receiver T in x is T.U.
                        if (binaryParams.Item.Item2 == BinaryOperator.Is)
                        {
                            Expression skippedRight = binaryParams.Item.Item3;

                            // The right operand after `is` is type syntax, not
                            // an expression that should contribute globals.
                            Expression left = binaryParams.Item.Item1;

                            collectExpressionIdentifiers(false, left, acc);

                            acc = acc;
                            expr = skippedRight;
                            skipTopLevelId = true;
                        }
                        else
                        {
                            Expression right = binaryParams.Item.Item3;
                            Expression left = binaryParams.Item.Item1;

                            // The left operand is walked first so identifiers keep their source
                            // order; the right operand reuses this frame.
                            collectExpressionIdentifiers(skipTopLevelId, left, acc);

                            acc = acc;
                            expr = right;
                            skipTopLevelId = skipTopLevelId;
                        }

                        break;
                    }

                case SE.Tags.ArrayRef:
                    {
                        SE.ArrayRef arrayParams = (SE.ArrayRef)expr;
                        Expression arrayIndex = arrayParams.Item.Item2;
                        Expression arrayExp = arrayParams.Item.Item1;

                        // The array part is recursed on before the loop continues into the index.
                        collectExpressionIdentifiers(skipTopLevelId, arrayExp, acc);

                        acc = acc;
                        expr = arrayIndex;
                        skipTopLevelId = skipTopLevelId;
                        break;
                    }

                case SE.Tags.In:
                    {
                        SE.In inParams = (SE.In)expr;
                        Expression inArray = inParams.Item.Item2;
                        Expression inValue = inParams.Item.Item1;

                        // The value part comes before the collection, matching the order of the
                        // operands.
                        collectExpressionIdentifiers(skipTopLevelId, inValue, acc);

                        acc = acc;
                        expr = inArray;
                        skipTopLevelId = skipTopLevelId;
                        break;
                    }

                // Any other expression tag contributes nothing.
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// Visits statements in source order and reaches expressions with skipping off, so every bare
    /// identifier inside them is a candidate. Compound statements recurse on their earlier parts
    /// and loop on the last part.
    /// </summary>
    internal static void collectStatementIdentifiers(SS stmt, ImmutableArray<Identifier>.Builder acc)
    {
        while (true)
        {
            switch (stmt.Tag)
            {
                case SS.Tags.StmtSequence:
                    {
                        SS.StmtSequence seq = (SS.StmtSequence)stmt;
                        Statement rest = seq.Item.Item2;
                        Statement first = seq.Item.Item1;

                        collectStatementIdentifiers(first, acc);

                        acc = acc;
                        stmt = rest;
                        break;
                    }

                case SS.Tags.StmtBlock:
                    {
                        SS.StmtBlock block = (SS.StmtBlock)stmt;
                        // Only the first component of a block is visited.
                        Statement inner = block.Item.Item1;

                        acc = acc;
                        stmt = inner;
                        break;
                    }

                case SS.Tags.StmtAssign:
                    {
                        SS.StmtAssign assign = (SS.StmtAssign)stmt;
                        Expression value = assign.Item.Item3;
                        Expression target = assign.Item.Item1;

                        // Target and value are both walked, target first, so a global that is only
                        // written is still found; the middle component of the assignment is not
                        // visited.
                        collectExpressionIdentifiers(false, target, acc);
                        collectExpressionIdentifiers(false, value, acc);

                        return;
                    }

                case SS.Tags.StmtExp:
                    {
                        SS.StmtExp expStmt = (SS.StmtExp)stmt;

                        collectExpressionIdentifiers(false, expStmt.Item, acc);

                        return;
                    }

                case SS.Tags.StmtIfThenElse:
                    {
                        SS.StmtIfThenElse ifElseParams = (SS.StmtIfThenElse)stmt;
                        Statement elseBranch = ifElseParams.Item.Item3;
                        Statement thenBranch = ifElseParams.Item.Item2;
                        Expression condition = ifElseParams.Item.Item1;

                        collectExpressionIdentifiers(false, condition, acc);
                        // The then branch is recursed on, and the else branch is handled by the
                        // loop.
                        collectStatementIdentifiers(thenBranch, acc);

                        acc = acc;
                        stmt = elseBranch;
                        break;
                    }

                case SS.Tags.StmtIfThen:
                    {
                        SS.StmtIfThen ifThenParams = (SS.StmtIfThen)stmt;
                        Statement thenOnly = ifThenParams.Item.Item2;
                        Expression condition = ifThenParams.Item.Item1;

                        collectExpressionIdentifiers(false, condition, acc);

                        acc = acc;
                        stmt = thenOnly;
                        break;
                    }

                case SS.Tags.StmtCase:
                    {
                        SS.StmtCase caseParams = (SS.StmtCase)stmt;
                        CaseElse elseCase = caseParams.Item.Item3;
                        Case cases = caseParams.Item.Item2;
                        Expression switchExpr = caseParams.Item.Item1;

                        collectExpressionIdentifiers(false, switchExpr, acc);
                        collectCaseIdentifiers(cases, acc);
                        // Case arms are walked before the else part, which is handed to
                        // collectCaseElseIdentifiers.
                        collectCaseElseIdentifiers(elseCase, acc);

                        return;
                    }

                case SS.Tags.StmtWhile:
                    {
                        SS.StmtWhile whileParams = (SS.StmtWhile)stmt;
                        Statement body = whileParams.Item.Item2;
                        Expression condition = whileParams.Item.Item1;

                        collectExpressionIdentifiers(false, condition, acc);

                        acc = acc;
                        stmt = body;
                        break;
                    }

                case SS.Tags.StmtRepeat:
                    {
                        SS.StmtRepeat repeatParams = (SS.StmtRepeat)stmt;
                        Expression condition = repeatParams.Item.Item2;
                        Statement body = repeatParams.Item.Item1;

                        // The body comes before the condition here, matching the textual order of
                        // a repeat loop. Order matters because collect keeps the first occurrence
                        // of each name.
                        collectStatementIdentifiers(body, acc);
                        collectExpressionIdentifiers(false, condition, acc);

                        return;
                    }

                case SS.Tags.StmtFor:
                    {
                        SS.StmtFor forParams = (SS.StmtFor)stmt;
                        Statement body = forParams.Item.Item5;
                        Expression loopEnd = forParams.Item.Item4;
                        Expression loopStart = forParams.Item.Item2;
                        Expression loopVar = forParams.Item.Item1;

                        // Components 1, 2 and 4 are the only expressions visited, in that order,
                        // before looping into the body in component 5; component 3 is not read.
                        collectExpressionIdentifiers(false, loopVar, acc);
                        collectExpressionIdentifiers(false, loopStart, acc);
                        collectExpressionIdentifiers(false, loopEnd, acc);

                        acc = acc;
                        stmt = body;
                        break;
                    }

                case SS.Tags.StmtForEach:
                    {
                        SS.StmtForEach forEachParams = (SS.StmtForEach)stmt;
                        Statement body = forEachParams.Item.Item3;
                        Expression collection = forEachParams.Item.Item1;

                        // Only the first component and the body in component 3 are visited;
                        // component 2 is not read.
                        collectExpressionIdentifiers(false, collection, acc);

                        acc = acc;
                        stmt = body;
                        break;
                    }

                case SS.Tags.StmtWith:
                    {
                        SS.StmtWith withParams = (SS.StmtWith)stmt;
                        Expression receiver = withParams.Item.Item1;

                        // Only the first component is walked; nothing else of this statement is
                        // visited.
                        collectExpressionIdentifiers(false, receiver, acc);

                        return;
                    }

                case SS.Tags.StmtExit:
                    {
                        SS.StmtExit exitStmt = (SS.StmtExit)stmt;

                        collectExpressionIdentifiers(false, exitStmt.Item.Item1, acc);

                        return;
                    }

                case SS.Tags.StmtAssertError:
                    {
                        SS.StmtAssertError assertErrorStmt = (SS.StmtAssertError)stmt;
                        Statement stmt2 = assertErrorStmt.Item.Item1;

                        acc = acc;
                        // The wrapped statement is walked as if it stood alone.
                        stmt = stmt2;
                        break;
                    }

                // These statements contribute no identifiers, the same as any unlisted tag.
                case SS.Tags.StmtJump:
                case SS.Tags.StmtNextIteration:
                case SS.Tags.StmtRawBytecode:
                    return;

                default:
                    return;
            }
        }
    }

    /// <summary>
    /// A CaseSequence is split like a statement sequence: the first arm is recursed on and the loop
    /// continues with the rest. For a single arm, its expression is walked before its body.
    /// </summary>
    internal static void collectCaseIdentifiers(SC @case, ImmutableArray<Identifier>.Builder acc)
    {
        while (true)
        {
            SC current = @case;

            if (current is SC.CaseSequence seq)
            {
                SC rest = seq.Item.Item2;
                SC first = seq.Item.Item1;

                collectCaseIdentifiers(first, acc);

                acc = acc;
                @case = rest;
                continue;
            }

            if (current is SC.Case item)
            {
                Statement body = item.Item2;
                Expression caseExpr = item.Item1;

                collectExpressionIdentifiers(false, caseExpr, acc);
                collectStatementIdentifiers(body, acc);

                return;
            }

            // Any other Case shape adds nothing.
            return;
        }
    }

    /// <summary>
    /// Collects reachable identifiers from a subroutine body and filters the
    /// result down to names that correspond to known global variables.
    ///
    /// This is deliberately a superset pass, so it keeps read/write sites
    /// semantically correct without needing a full scope analysis first.
    /// </summary>
    public static ImmutableArray<Identifier> collect<C>(
        Statement body,
        FrozenDictionary<string, OIN.VariableIndexNode<C>> globalVarLookup
    )
    {
        // A single builder collects everything, so its contents follow walk order and may contain
        // repeats.
        ImmutableArray<Identifier>.Builder refs = ImmutableArray.CreateBuilder<Identifier>();

        collectStatementIdentifiers(body, refs);

        // Name matching in seen ignores case, so Count and COUNT count as one name, and the first
        // spelling in walk order is kept.
        System.Collections.Generic.HashSet<string> seen = new(System.StringComparer.OrdinalIgnoreCase);

        // Filter is lazy, so the predicate runs while CreateRange enumerates, in walk order. The
        // && runs seen.Add only for names found in the lookup, so non-global names never occupy
        // seen. For example, refs [count, x, count] with global count give [count].
        return
            ImmutableArray.CreateRange(
                SeqModule.Filter(
                    FuncConvert.FromFunc<Identifier, bool>(
                        id => globalVarLookup.ContainsKey(id.name()) && seen.Add(id.name())
                    ),
                    refs
                )
            );
    }
}
