using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Services.ModelContextProtocol.Tools
{
    internal static partial class CheckObjectSourceHelpers
    {
        /// <summary>An offset in the normalised text mapped back to the caller's text: the inserted '\r's before it are taken off.</summary>
        internal static int callerOffset(NormalisedSource source, int offset) =>
            offset - source.insertedPositions.Count(p => p < offset);

        /// <summary>Up to about 200 characters of the text around an offset (100 before, 100 after), for context.</summary>
        internal static string near(string text, int offset)
        {
            text ??= "";
            int at = Math.Min(Math.Max(0, offset), text.Length);
            int start = Math.Max(0, at - 100);
            return text.Substring(start, Math.Min(text.Length, at + 100) - start);
        }

        /// <summary>The first line of a text, without its line break.</summary>
        internal static string firstLine(string text)
        {
            text ??= "";
            int end = text.IndexOfAny(new[] { '\r', '\n' });
            return end < 0 ? text : text.Substring(0, end);
        }
    }

    public static partial class PrismToolServiceHelper
    {
        /// <summary>The Prism Path step (kind and label) that names a declaration inside its object, when it has one.</summary>
        public static FSharpValueOption<Tuple<PrismPathStepKind, string>> tryDeclPrismPathStep(DeclarationReference decl) =>
            PrismPathResolution.tryDeclPrismPathStep(decl) is { } step
                ? FSharpValueOption<Tuple<PrismPathStepKind, string>>.NewValueSome(step.Value)
                : FSharpValueOption<Tuple<PrismPathStepKind, string>>.ValueNone;
    }

    internal static partial class FindCalleesHelpers
    {
        /// <summary>
        /// The Prism Path URI of a callee, when its object is in the workspace: a declaration named by no object of its own
        /// (a procedure or trigger of the caller's object) is in the caller's object.
        /// </summary>
        internal static FSharpOption<string> calleePrismPath(WorkspaceSymbolIndex symbols, DeclarationReference calleeDecl, ObjectReference caller)
        {
            FSharpOption<ObjectReference> oref = calleeObjectReference(calleeDecl)
                ?? (PrismToolServiceHelper.tryDeclPrismPathStep(calleeDecl).IsValueSome ? FSharpOption<ObjectReference>.Some(caller) : null);
            return oref == null ? null : PrismPathForCallee(symbols, calleeDecl, oref, null);
        }

        /// <summary>One call site as a code line: its line number and, when asked for, its trimmed text.</summary>
        internal static FindReferencesMcpData.CodeLineNode toCodeLineNode(WorkspaceQuery.CalleeSite s, bool includeLineText) =>
            new FindReferencesMcpData.CodeLineNode(FSharpOption<int>.Some(s.CallLineNo), includeLineText ? (s.CallLineText ?? "").Trim() : "", null);
    }
}

namespace Vallavan.Services.WorkspaceQuery
{
    public static partial class ObjectDependencyQuery
    {
        internal static bool passesTypeFilter(FSharpSet<ObjectDependencyType> filter, ObjectDependencyType usageType) => filter.Contains(usageType);
    }
}
