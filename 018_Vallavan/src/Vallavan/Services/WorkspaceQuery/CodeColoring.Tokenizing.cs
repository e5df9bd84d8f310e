/*
 * Turns syntax nodes and raw source text into colored code tokens. Identifiers and integer
 * arguments of system function calls are classified here. Plain text and source gaps are handed to
 * lazily enumerated token sequences that take a shared offset cell. A run of buffered tokens can
 * be merged into one token covering the whole run, and a token's text can be sliced out of the
 * source and wrapped in a CodeRun. CodeToken is a tagged union: an integer tag from 0 to 22 picks
 * the kind (keyword, identifier, operator, literal, blanks, comment and so on), and every kind
 * carries a Position.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Vallavan.Services.WorkspaceQuery;

public static partial class CodeColoring
{
    /// <summary>
    /// Colors an identifier used as a callee. Only the Id case of Identifier is accepted, and
    /// classification is delegated to ClassifyFunctionCallToken with the node path and call
    /// arguments.
    /// </summary>
    internal static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken ColorIdentifier(global::Vallavan.Index.WorkspaceSymbolIndex index, global::Vallavan.Semantics.SemanticAnalysis.NodePath nodePath, global::Vallavan.Syntax.Identifier usage, global::Vallavan.Syntax.Expression args)
    {
        // Identifier is a union, so the Id case is told apart by a type test rather than by
        // comparing values.
        bool isId = usage is global::Vallavan.Syntax.Identifier.Id;
        global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken result;
        if (isId)
        {
            // The fifth argument to ClassifyFunctionCallToken is passed as null.
            result = global::Vallavan.Services.WorkspaceQuery.CodeColoring.ClassifyFunctionCallToken(index, nodePath, usage, args, null);
        }
        else
        {
            // Any other Identifier case throws an exception whose message embeds the offending
            // value formatted with %A, so this method never returns a token for a non-Id usage.
            result = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>((global::Microsoft.FSharp.Core.PrintfFormat<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken, global::Microsoft.FSharp.Core.Unit, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>)new global::Microsoft.FSharp.Core.PrintfFormat<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken, global::Microsoft.FSharp.Core.Unit, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken, global::Vallavan.Syntax.Identifier>("Unexpected discriminator %A%P(), expected Id", new object[]
    {
        usage
    }, new global::System.Type[]
    {
        typeof(global::Vallavan.Syntax.Identifier)
    }));
        }
        return result;
    }
    /// <summary>
    /// Decides whether the integer literal at position p is the object-id argument of a system
    /// function call and, if so, colors it as an object reference instead of a plain number. For
    /// example, with n = 5, a call whose first argument is the literal 5 starting at p.StartIndex,
    /// and a callee that resolves to a system function in a namespace scope, the result is an
    /// ObjectReference token for that namespace's object id 5. Any failed check yields a
    /// NumericLiteral token for p.
    /// </summary>
    internal static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken ColorSystemObjectIdArgument(global::Vallavan.Index.WorkspaceSymbolIndex index, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int n, global::Vallavan.Syntax.Position p, global::Microsoft.FSharp.Core.Unit unitVar)
    {
        // The caller must pass a path whose innermost step is a call, because this cast throws
        // InvalidCastException for any other NodePath case.
        global::Vallavan.Semantics.SemanticAnalysis.NodePath.CallStep callStep = (global::Vallavan.Semantics.SemanticAnalysis.NodePath.CallStep)ctx;
        global::Vallavan.Semantics.SemanticAnalysis.CallExpression callExpression = callStep.Item.Node;
        // TryHead yields None (null here) when the call has no arguments, and in that case the
        // literal is never treated as an object id.
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Expression> firstArgument = global::Microsoft.FSharp.Collections.SeqModule.TryHead(callExpression.Arguments);
        bool isObjectIdArgument = false;
        // Both the literal's value and its start offset must match. This keeps a different integer
        // argument, or a second literal with the same value elsewhere in the call, from being
        // taken for the object id.
        if (firstArgument != null && firstArgument.Value is global::Vallavan.Syntax.Expression.Integer integer && integer.Item1 == n)
        {
            // Only the first position recorded for the literal is compared, and only by
            // StartIndex; the stop index is not checked.
            global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Position> firstPosition = global::Microsoft.FSharp.Collections.SeqModule.TryHead(integer.Item2);
            // If the literal has no recorded positions, the match fails and the token falls back
            // to a numeric literal.
            isObjectIdArgument = firstPosition != null && firstPosition.Value.StartIndex == p.StartIndex;
        }
        if (isObjectIdArgument)
        {
            // The callee is resolved from the enclosing path (ctx.Up), not from the call step
            // itself, against the workspace index.
            global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationReference = ctx.Up.Resolve(callExpression.Function, index);
            // Item2 is an optional scope where null means None. Only a system function declared in
            // a namespace scope, with a positive id, can name an object. A zero or negative n
            // keeps the numeric-literal coloring.
            if (declarationReference is global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference.SystemFunctionDeclarationReference systemFunctionDeclarationReference
                && systemFunctionDeclarationReference.Item2 != null
                && systemFunctionDeclarationReference.Item2.Value is global::Vallavan.Semantics.SemanticAnalysis.Scope.NamespaceScope namespaceScope
                && n > 0)
            {
                global::Vallavan.Syntax.SystemFunction.SystemFunctionNamespace systemFunctionNamespace = namespaceScope.Item;
                // The namespace builds the object reference for id n. This object is used both for
                // the index lookup and for the token, so the two always refer to the same
                // reference.
                global::Vallavan.Syntax.ObjectReference objectReference = systemFunctionNamespace.ObjectIdReference(n);
                global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference> resolved;
                // The reference is still returned when the index does not contain it. The token
                // then carries ValueNone as its resolution, so an unknown id is still shown as an
                // object reference, just an unresolved one.
                if (index.Contains(objectReference))
                {
                    resolved = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference>.NewValueSome(global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewObjectReference(objectReference));
                }
                else
                {
                    resolved = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference>.ValueNone;
                }
                return global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewObjectReference(p, objectReference, resolved);
            }
            // The literal was the object-id argument, but the callee was not a namespaced system
            // function or n was not positive.
            return global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewNumericLiteral(p);
        }
        // The literal at p is not the call's first argument with value n, so it is an ordinary
        // number.
        return global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewNumericLiteral(p);
    }
    /// <summary>
    /// Returns a lazily enumerated sequence of comment and blank tokens over text. Nothing is
    /// scanned until the sequence is enumerated.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> TokenizeText(global::Microsoft.FSharp.Core.FSharpRef<int> offset, string text)
    {
        // Only offset and text carry input. The remaining constructor arguments start at null or
        // zero. The offset is passed as an FSharpRef cell rather than an int, so the sequence and
        // its caller hold the same mutable cell and not a copy of the position.
        return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CommentBlankTokenSequence(offset, text, null, 0, 0, null, null, 0, null);
    }
    /// <summary>
    /// Returns a lazily enumerated sequence of tokens for the source between the current offset and
    /// nextPos. The same offset cell is shared with the caller, so it can be reused across several
    /// sequences.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> TokenizeSource(string source, global::Microsoft.FSharp.Core.FSharpRef<int> offset, int nextPos)
    {
        // As in TokenizeText, the trailing null and zero arguments are the sequence's starting
        // values; only source, offset and nextPos come from the caller.
        return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.SourceGapTokenSequence(source, offset, nextPos, null, 0, null);
    }
    /// <summary>
    /// Collapses the buffered tokens into one token that spans from the first token's start to the
    /// last token's stop. The buffer must hold at least one token, because indexing an empty List
    /// throws ArgumentOutOfRangeException. On return, both the buffer and the driving cell are
    /// reset.
    /// </summary>
    internal static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken FlushBufferedToken(global::System.Collections.Generic.List<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> buffer, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> driving, global::Microsoft.FSharp.Core.Unit unitVar0)
    {
        // first and last are read before Clear. Reading them afterwards would fail because the
        // list would then be empty.
        global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken first = buffer[0];
        global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken last = buffer[buffer.Count - 1];
        // Only start and stop are meaningful in the merged position; the first three fields are an
        // empty string and zeros. For example, buffered tokens at 10..13 and 13..20 merge to
        // 10..20. With a single buffered token, first and last are the same token, so its span is
        // kept unchanged.
        global::Vallavan.Syntax.Position position = new global::Vallavan.Syntax.Position("", 0, 0, first.Position.StartIndex, last.Position.StopIndex);
        // Emptying the buffer here lets the caller start collecting the next group right away
        // without clearing it separately.
        buffer.Clear();
        global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> current = driving.contents;
        // The kind of the merged token comes from the driving token when one is set. Otherwise it
        // comes from the last buffered token, and WithPosition gives it the merged span.
        global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken result = (current.IsSome ? current.Value : last).WithPosition(position);
        // The driving cell is cleared so that the next group does not inherit this group's kind.
        driving.contents = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>.ValueNone;
        return result;
    }
    /// <summary>
    /// Returns the source text covered by a token, treating StopIndex as exclusive. For example,
    /// start 4 and stop 9 give the five characters at indices 4 through 8, and equal indices give
    /// an empty string.
    /// </summary>
    internal static string GetTokenText(string source, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken token, global::Microsoft.FSharp.Core.Unit unitVar0)
    {
        global::Vallavan.Syntax.Position position = token.Position;
        // A stop before the start would produce a negative length for Substring, so that case is
        // caught first and reported with the whole token in the message.
        bool isReversed = position.StopIndex < position.StartIndex;
        if (isReversed)
        {
            string message = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>((global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string>)new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>("Position mismatch - stop < start: %A%P()", new object[]
        {
            token
        }, new global::System.Type[]
        {
            typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken)
        }));
            // This is a plain System.Exception, not ArgumentException, so callers that catch
            // specific exception types will not catch it.
            throw new global::System.Exception(message);
        }
        // Substring still throws ArgumentOutOfRangeException if the span runs past the end of
        // source. Interning makes repeated token texts, such as the same keyword, share one string
        // instance.
        return string.Intern(source.Substring(position.StartIndex, position.StopIndex - position.StartIndex));
    }
    /// <summary>
    /// Wraps a token and its already extracted text into a CodeRun whose kind is taken from
    /// token.Kind. The result is always ValueSome, so callers never get an empty option from this
    /// method.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeRun> ToCodeRun(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken token, string text)
    {
        return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeRun>.NewValueSome(new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeRun(text, token.Kind, token));
    }
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract partial class CodeToken
    {
        /// <summary>
        /// Holds the union case number, 0 to 22. It is set once by the constructor, and each IsX
        /// property compares Tag against its own case number, so each case's number must match its
        /// CompilationMapping index and its nested case class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// DynamicDependency tells the .NET trimmer to keep CodeToken's fields, nested case types
        /// and properties. Without it, code reached only through reflection, such as %A formatting
        /// of tokens in exception messages, could lose members in a trimmed build.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CodeToken(int _tag)
        {
            this._tag = _tag;
        }
        /// <summary>
        /// Each NewX factory returns a new instance of the matching nested case class, which passes
        /// its own case number to the base constructor. Keyword, case 0, carries only a position.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewKeyword(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.Keyword(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsKeyword
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 0;
            }
        }
        /// <summary>
        /// An identifier token carries its position, the syntax identifier, and the declaration
        /// reference it resolved to.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewIdentifier(global::Vallavan.Syntax.Position item1, global::Vallavan.Syntax.Identifier item2, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference item3)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.Identifier(item1, item2, item3);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsIdentifier
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }
        /// <summary>
        /// SetCurrentKey carries two declaration references next to the identifier, unlike the
        /// plain Identifier case, which carries one.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewSetCurrentKey(global::Vallavan.Syntax.Position item1, global::Vallavan.Syntax.Identifier item2, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference item3, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference item4)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.SetCurrentKey(item1, item2, item3, item4);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsSetCurrentKey
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }
        /// <summary>
        /// TransferFields carries an optional object reference as its fourth item. None is
        /// represented as null in FSharpOption.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewTransferFields(global::Vallavan.Syntax.Position item1, global::Vallavan.Syntax.Identifier item2, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference item3, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.ObjectReference> item4)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.TransferFields(item1, item2, item3, item4);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsTransferFields
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }
        /// <summary>
        /// ClearRecord has the same three items as Identifier but its own case number, 4, so kind
        /// checks keep the two apart.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewClearRecord(global::Vallavan.Syntax.Position item1, global::Vallavan.Syntax.Identifier item2, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference item3)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.ClearRecord(item1, item2, item3);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsClearRecord
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 4;
            }
        }
        /// <summary>
        /// TableTrigger, like SetCurrentKey, carries an identifier plus two declaration references.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewTableTrigger(global::Vallavan.Syntax.Position item1, global::Vallavan.Syntax.Identifier item2, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference item3, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference item4)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.TableTrigger(item1, item2, item3, item4);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsTableTrigger
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 5;
            }
        }
        /// <summary>
        /// The resolution item is a value option. ColorSystemObjectIdArgument fills it with
        /// ValueSome only when the workspace index contains the reference, so ValueNone marks an
        /// object id that the index does not contain.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewObjectReference(global::Vallavan.Syntax.Position item1, global::Vallavan.Syntax.ObjectReference item2, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference> item3)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.ObjectReference(item1, item2, item3);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsObjectReference
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 6;
            }
        }
        /// <summary>
        /// ObjectName carries the identifier and its declaration reference, with case number 7.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewObjectName(global::Vallavan.Syntax.Position item1, global::Vallavan.Syntax.Identifier item2, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference item3)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.ObjectName(item1, item2, item3);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsObjectName
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 7;
            }
        }
        /// <summary>
        /// OptionValue carries a position and an identifier but no declaration reference, so this
        /// kind carries no resolution.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewOptionValue(global::Vallavan.Syntax.Position item1, global::Vallavan.Syntax.Identifier item2)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.OptionValue(item1, item2);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsOptionValue
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 8;
            }
        }
        /// <summary>
        /// Cases 9 through 22 carry only a position. For these kinds, the text of the token must be
        /// recovered from the source with GetTokenText.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewAssignOperator(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.AssignOperator(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsAssignOperator
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 9;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewDotOperator(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.DotOperator(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsDotOperator
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 10;
            }
        }
        /// <summary>
        /// SymbolOperator and TextOperator are separate cases, 11 and 12, both position-only like
        /// the other operators.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewSymbolOperator(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.SymbolOperator(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsSymbolOperator
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 11;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewTextOperator(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.TextOperator(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsTextOperator
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 12;
            }
        }
        /// <summary>
        /// The punctuation cases follow: Semicolon (13), Colon (14), Comma (15) and Bracket (16).
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewSemicolon(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.Semicolon(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsSemicolon
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 13;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewColon(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.Colon(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsColon
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 14;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewComma(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.Comma(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsComma
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 15;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewBracket(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.Bracket(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsBracket
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 16;
            }
        }
        /// <summary>
        /// NumericLiteral, case 17, is also the fallback kind that ColorSystemObjectIdArgument
        /// returns for integers that do not name an object.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewNumericLiteral(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NumericLiteral(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsNumericLiteral
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 17;
            }
        }
        /// <summary>
        /// DateTimeLiteral, BooleanLiteral and TextLiteral (18 to 20) are position-only literal
        /// kinds alongside NumericLiteral.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewDateTimeLiteral(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.DateTimeLiteral(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsDateTimeLiteral
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 18;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewBooleanLiteral(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.BooleanLiteral(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsBooleanLiteral
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 19;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 20)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewTextLiteral(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.TextLiteral(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsTextLiteral
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 20;
            }
        }
        /// <summary>
        /// Blanks, case 21, marks a whitespace span, so spacing between tokens is represented by a
        /// token of its own.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 21)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewBlanks(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.Blanks(item);
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsBlanks
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 21;
            }
        }
        /// <summary>
        /// Comment is the last case, number 22, and like Blanks it carries only the span it covers.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 22)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken NewComment(global::Vallavan.Syntax.Position item)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.Comment(item);
        }
    }
}
