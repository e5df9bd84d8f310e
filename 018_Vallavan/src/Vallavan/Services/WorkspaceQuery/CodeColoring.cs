using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax.Extensions;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Services.WorkspaceQuery;

/// <summary>
/// Colorizes AL code into tokens that an editor can use to color the source code.
/// </summary>
[RequireQualifiedAccess]
public static partial class CodeColoring
{
    /// <summary>
    /// Determines the kind of the identifier based on its declaration information.
    /// <list type="bullet">
    /// <item><term>Unresolved</term> - No declaration information could be found for the identifier.</item>
    /// <item><term>Field</term> - This is an identifier for a record field.</item>
    /// <item><term>RecordCreate</term> - This is a record object variable and a `create` method was invoked.</item>
    /// <item><term>RecordRead</term> - This is a record object variable and a `read` method was invoked.</item>
    /// <item><term>RecordUpdate</term> - This is a record object variable and a `update` method was invoked.</item>
    /// <item><term>RecordDelete</term> - This is a record object variable and a `delete` method was invoked.</item>
    /// <item><term>SystemFunctionNamespace</term> - This is a namespace of a system function.</item>
    /// <item><term>SystemFunctionMemberMethod</term> - This is a member method of a system function.</item>
    /// <item><term>SystemFunctionStaticMethod</term> - This is a static method of a system function.</item>
    /// <item><term>GlobalVariable</term> - This is a global variable reference.</item>
    /// <item><term>GlobalVariableTemporary</term> - This is a temporary flagged global variable reference.</item>
    /// <item><term>LocalVariable</term> - This is a local variable reference.</item>
    /// <item><term>LocalVariableTemporary</term> - This is a temporary flagged local variable reference.</item>
    /// <item><term>Parameter</term> - This is a parameter variable reference.</item>
    /// <item><term>ParameterTemporary</term> - This is a temporary flagged parameter variable reference.</item>
    /// <item><term>ReturnVariable</term> - This is a return variable reference.</item>
    /// <item><term>ReturnVariableTemporary</term> - This is a temporary flagged return variable reference.</item>
    /// </list>
    /// </summary>
    public static CodeKind classify(DeclarationReference declRef)
    {
        // Classification works on the localized reference, so every tag test and temporary-record
        // check below reads the localized form rather than the reference as passed in.
        var reference = declRef.Localize;

        switch (reference.Tag)
        {
            case DeclarationReference.Tags.DummyDeclarationReference:
                return CodeKind.Unresolved;

            case DeclarationReference.Tags.SystemFunctionNamespace:
                return CodeKind.SystemFunctionNamespace;

            case DeclarationReference.Tags.SystemFunctionDeclarationReference:
            {
                var systemFunctionReference = (DeclarationReference.SystemFunctionDeclarationReference)reference;
                var function = systemFunctionReference.Item1;
                var scope = systemFunctionReference.Item2;

                // A system function with no scope is a static call; Commit is the one static name
                // singled out, compared without regard to case, so "COMMIT" and "commit" both give
                // CodeKind.Commit.
                if (scope == null)
                {
                    if (string.Equals(SyntaxExtensions.GetName(function.Identifier), "Commit", StringComparison.OrdinalIgnoreCase))
                        return CodeKind.Commit;
                    return CodeKind.SystemFunctionStaticMethod;
                }

                // A scoped call counts as a record operation only when its scope resolves to a
                // table object; any other scope stays a plain member method.
                if (scope.Value.TryGetTableObjectReference == null)
                    return CodeKind.SystemFunctionMemberMethod;

                // With no CRUD information the call is a record system function. Read, update and
                // delete are tested in that order, and anything left over is treated as create.
                var crud = function.Crud;
                if (crud == null)
                    return CodeKind.RecordSystemFunction;
                if (crud.Value.IsRead)
                    return CodeKind.RecordRead;
                if (crud.Value.IsUpdate)
                    return CodeKind.RecordUpdate;
                if (crud.Value.IsDelete)
                    return CodeKind.RecordDelete;
                return CodeKind.RecordCreate;
            }

            case DeclarationReference.Tags.VariableDeclarationReference:
            {
                var variableReference = (DeclarationReference.VariableDeclarationReference)reference;
                // Only global variables are told apart here; every other variable reference is
                // reported as local, with the temporary flag chosen separately.
                if (variableReference.Item2.IsGlobalVariable)
                    return reference.IsTemporaryRecordType ? CodeKind.GlobalVariableTemporary : CodeKind.GlobalVariable;
                return reference.IsTemporaryRecordType ? CodeKind.LocalVariableTemporary : CodeKind.LocalVariable;
            }

            case DeclarationReference.Tags.ParameterDeclarationReference:
                return reference.IsTemporaryRecordType ? CodeKind.ParameterTemporary : CodeKind.Parameter;

            case DeclarationReference.Tags.ReturnVariableDeclarationReference:
                return reference.IsTemporaryRecordType ? CodeKind.ReturnVariableTemporary : CodeKind.ReturnVariable;

            case DeclarationReference.Tags.ProcedureDeclarationReference:
                return CodeKind.Procedure;

            case DeclarationReference.Tags.FieldDeclarationReference:
                return CodeKind.Field;

            default:
                // References without a dedicated case become a temporary record or a plain
                // identifier, depending only on the temporary-record flag.
                return reference.IsTemporaryRecordType ? CodeKind.TemporaryRecord : CodeKind.Identifier;
        }
    }

    /// Folding combiners that turn the statements and expressions of a fragment into code tokens.
    internal static Combiners<NodePath, IEnumerable<CodeToken>> combiners(NodePath fragmentNodePath, WorkspaceSymbolIndex index)
    {
        // The super combiner starts each fold from an empty token sequence and joins results
        // through the sequence appender. Slots not overridden below are taken from it unchanged.
        var sc = SuperCombiner.SuperCombiner<NodePath, IEnumerable<CodeToken>>(fragmentNodePath, SeqModule.Empty<CodeToken>(), SequenceAppender.Instance);
        var blockStmtCombiners = sc.StmtCombiners;

        // The arguments are positional, so their order has to match the StmtCombiners constructor
        // exactly; swapping two folders of the same type still compiles but colors the wrong
        // construct.
        var stmtCombiners = new StmtCombiners<NodePath, IEnumerable<CodeToken>>(
            StatementListFolder.Instance,
            blockStmtCombiners.fStmtEmpty,
            StatementFolder.Instance,
            AssignmentTokenSequenceFactory.Instance,
            blockStmtCombiners.fStmtExp,
            AssignmentFolder.Instance,
            IfFolder.Instance,
            CaseFolder.Instance,
            CaseAppender.Instance,
            blockStmtCombiners.fCaseEmpty,
            CaseElseEmptyFolder.Instance,
            blockStmtCombiners.fCaseElseEmpty,
            KeywordStatementTokensFactory.Instance,
            ExpressionFolder.Instance,
            ForFolder.Instance,
            ForDirectionFolder.Instance,
            BinaryTokenFactory.Instance,
            KeywordExprStatementFunc.Instance,
            KeywordOnlyFunc.Instance,
            ExpressionPositionFolder.Instance,
            KeywordOnlyPositionFunc.Instance,
            KeywordStatementFunc.Instance);

        var expressionCombiners = sc.ExpCombiners;

        // The identifier and integer folders get the symbol index so that they can resolve
        // declarations for coloring. The other slots need no index, so they use shared instances.
        var expCombiners = new ExpCombiners<NodePath, IEnumerable<CodeToken>>(
            expressionCombiners.fExpressionEmpty,
            ExpressionFolderWithPositions.Instance,
            new IdentifierTokenFolder(index),
            NumericLiteralFunc.Instance,
            BracketedTokenSequenceFactory.Instance,
            new IdentifierExpressionFolder(index),
            DateTimeLiteralFactory.Instance,
            DateTimeLiteralTokenFactory.Instance,
            BooleanLiteralFactory.Instance,
            new IntegerTokenFolder(index),
            UnaryOperatorFolder.Instance,
            BinaryOperatorFolder.Instance,
            BinaryOperandFolder.Instance,
            KeywordBracketedTokensFactory.Instance,
            NumericLiteralTokenFactory.Instance,
            KeywordTokenFolder.Instance,
            DateTimeLiteralTokenFactory2.Instance,
            BooleanLiteralTokenFactory.Instance);

        // Only the statement and expression combiners are replaced; the combiners for code,
        // properties and each object type come from the super combiner as they are.
        return new Combiners<NodePath, IEnumerable<CodeToken>>(
            stmtCombiners,
            expCombiners,
            sc.CodeCombiners,
            sc.PropertyCombiners,
            sc.FormCombiners,
            sc.PageCombiners,
            sc.ReportCombiners,
            sc.TableCombiners,
            sc.MenuSuiteCombiners,
            sc.QueryCombiners,
            sc.XmlPortCombiners,
            sc.DataportCombiners,
            sc.ObjectCombiners);
    }

    /// Adds tokens for the gaps between the tokens of a fragment.
    public static IEnumerable<CodeToken> withGaps(Fragment fragment, IEnumerable<CodeToken> tokens)
    {
        string source = fragment.sourceText;
        // The cursor starts at the fragment's start index and lives in a ref cell, so the sequence
        // can move it forward as gaps are filled and later tokens see the new position.
        var startIndex = new FSharpRef<int>(fragment.sourceRange.StartIndex);
        return new FragmentTokenSequence(fragment, tokens, source, startIndex, null, null, null, null, 0, null);
    }

    /// Removes the initial indentation of the rendered object so that the code starts at the left margin.
    public static IEnumerable<CodeToken> withoutObjectIndentation(int indent, IEnumerable<CodeToken> tokens)
    {
        // The flag starts true so that the indentation is removed only once, at the start of the
        // object.
        var once = new FSharpRef<bool>(true);
        return new IndentedTokenSequence(indent, tokens, once, null, 0, null);
    }

    /// Joins adjacent blank tokens into one gap.
    public static IEnumerable<CodeToken> joinBlanks(IEnumerable<CodeToken> tokens)
    {
        var combined = new List<CodeToken>();
        // The previous token starts empty, so the first token has nothing to merge with. The list
        // collects the blanks that are joined into one gap.
        var previousToken = new FSharpRef<FSharpValueOption<CodeToken>>(FSharpValueOption<CodeToken>.ValueNone);
        return new BlankJoiningSequence(tokens, combined, previousToken, null, null, 0, null);
    }

    /// Breaks the tokens into lines and uses the source code to recover the text of each line.
    public static IEnumerable<CodeLineTokens> toLines(string source, bool showComments, IEnumerable<CodeToken> tokens)
    {
        // The source text is passed along because the token sequence alone does not hold each
        // line's text; showComments decides whether comment tokens appear in the lines.
        return new LineTokenSequence(source, showComments, tokens, null, null, null, 0, null);
    }
}
