using System;
using System.Buffers;
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using IcedTasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Services.WorkspaceQuery;

//  ██████  ██████  ██████  ███████  ██████  ██████  ██       ██████  ██████  ██ ███    ██  ██████  
// ██      ██    ██ ██   ██ ██      ██      ██    ██ ██      ██    ██ ██   ██ ██ ████   ██ ██       
// ██      ██    ██ ██   ██ █████   ██      ██    ██ ██      ██    ██ ██████  ██ ██ ██  ██ ██   ███ 
// ██      ██    ██ ██   ██ ██      ██      ██    ██ ██      ██    ██ ██   ██ ██ ██  ██ ██ ██    ██ 
//  ██████  ██████  ██████  ███████  ██████  ██████  ███████  ██████  ██   ██ ██ ██   ████  ██████  

/// <summary>
/// The public module: per-token run production.
/// </summary>
public static partial class CodeColoring
{
    /// <summary>
    /// The colored run for one rendered token.
    /// </summary>
    /// <param name="showComments">Show comment token text verbatim.</param>
    /// <param name="source">The full source text, for measuring trivia tokens.</param>
    /// <param name="token">The token to render.</param>
    public static FSharpValueOption<CodeRun> run(bool showComments, string source, CodeToken token)
    {
        switch (token)
        {
            case CodeToken.Identifier t:
                // Identifier-like tokens take their text from their own syntax node rather than
                // from the source, so they need no source measurement.
                return ToCodeRun(token, SyntaxExtensions.__n0c7bdf5df355abbfa6547603(t.Item2));

            case CodeToken.ClearRecord t:
                return ToCodeRun(token, SyntaxExtensions.__n0c7bdf5df355abbfa6547603(t.Item2));

            case CodeToken.ObjectName t:
                return ToCodeRun(token, SyntaxExtensions.__n0c7bdf5df355abbfa6547603(t.Item2));

            case CodeToken.OptionValue t:
                return ToCodeRun(token, SyntaxExtensions.__n0c7bdf5df355abbfa6547603(t.Item2));

            case CodeToken.Comment:
                // Comments are hidden entirely unless showComments is set, rather than rendered in
                // a muted color.
                return showComments ? ToCodeRun(token, GetTokenText(source, token, null)) : FSharpValueOption<CodeRun>.ValueNone;

            // Newlines produce no run, since line breaks are carried by the line structure rather
            // than by runs.
            case CodeToken _ when token.IsNewline:
                return FSharpValueOption<CodeRun>.ValueNone;

            default:
                // Other tokens are measured from the source text by their position.
                return ToCodeRun(token, GetTokenText(source, token, null));
        }
    }
    
    /// <summary>
    /// The stream position of the start of each line of the text, with the first line starting at 0.
    /// </summary>
    /// <param name="source">The full source text.</param>
    public static int[] lineStarts(string source)
    {
        // Line 0 always starts at 0, so an empty text yields [0] and a text of n newlines yields n
        // + 1 starts.
        var starts = new List<int>();
        starts.Add(0);
        for (var i = 0; i < source.Length; i++)
        {
            // Only '\n' ends a line; in "\r\n" text the '\r' stays as the last character of the
            // previous line. Example: "ab\ncd" gives [0, 3].
            if (source[i] == '\n') starts.Add(i + 1);
        }
        return starts.ToArray();
    }
    
    /// <summary>
    /// Expands a syntax fragment into its categorised spans.
    /// </summary>
    /// <param name="starts">The text's line starts, from lineStarts.</param>
    /// <param name="fragment">The fragment whose spans to expand.</param>
    /// <param name="tokens">The fragment's tokens, in stream order.</param>
    public static IEnumerable<CodeSpan> fragmentSpans(int[] starts, Fragment fragment, IEnumerable<CodeToken> tokens)
    {
        // Gaps between tokens are inserted first so that the spans cover the fragment
        // continuously, then each token expands to its spans.
        return SeqModule.Collect<CodeToken, IEnumerable<CodeSpan>, CodeSpan>(
            new TokenSpanMapper(starts),
            withGaps(fragment, tokens));
    }
    
    /// <summary>
    /// Clips a fragment's precomputed categorised spans to a preview window, converting window-local lines back to original-text lines.
    /// </summary>
    /// <param name="starts">The starts of the original text.</param>
    /// <param name="start">The start of the window, in the original text.</param>
    /// <param name="removed">The preview's removed line numbers, in the original text.</param>
    /// <param name="spans">The previewed fragment's spans, over the preview text.</param>
    public static CodeSpan[] previewSpans(int[] starts, int start, int[] removed, CodeSpan[] spans)
    {
        // The original-text line holding the window start; window-local line numbers are offset
        // from it, together with the removed lines, to map back.
        var startLine = lineOf(starts, start);
        // The column offset of the window start within its line, for example start 57 on a line
        // beginning at 50 gives column 7; window-local spans on the first line are shifted by this
        // much.
        var column = start - starts[startLine];
        return ArrayModule.Choose<CodeSpan, CodeSpan>(
            new PreviewSpanChooser(removed, startLine, column),
            spans);
    }

    //  ██    ██ ██ ███████ ████████  ██████  ██████  ██    ██ 
    //  ██    ██ ██ ██         ██    ██    ██ ██   ██  ██  ██  
    //  ██    ██ ██ ███████    ██    ██    ██ ██████    ████   
    //  ██    ██ ██      ██    ██    ██    ██ ██   ██    ██    
    //   ██████  ██ ███████    ██     ██████  ██   ██    ██    

    /// <summary>
    /// Every procedure and trigger body in the navigation tree, each paired with its address in the navigation tree.
    /// </summary>
    /// <param name="symbols">The workspace symbol index to fold over</param>
    /// <param name="navObject">The object being listed</param>
    public static IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>> procedureBodies(WorkspaceSymbolIndex symbols, NavObject navObject)
    {
        // All fold results start at the top path with an empty sequence and are combined by
        // appending, so bodies from every part of the object are gathered in fold order.
        var combiners = SuperCombiner.SuperCombiner<NodePath, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>>>(
            NodePath.Top,
            SeqModule.Empty<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>>(),
            AppendSequences.Instance);
        var stmtCombiners = combiners.StmtCombiners;
        var expCombiners = combiners.ExpCombiners;
        var codeCombiners = combiners.CodeCombiners;
        // Every combiner is the default except the procedure fold functions, which are the only
        // place a body is emitted.
        var bodies = new Combiners<NodePath, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>>>(
            stmtCombiners,
            expCombiners,
            new CodeCombiners<NodePath, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>>>(
                codeCombiners.fVariableDeclarationEmpty,
                codeCombiners.fVariableDeclarationSequence,
                codeCombiners.fVariableDeclaration,
                codeCombiners.fVariableDeclarations,
                codeCombiners.fParameterDeclarationEmpty,
                codeCombiners.fParameterDeclarationSequence,
                codeCombiners.fParameterDeclaration,
                ProcedureFoldFunctions.Instance,
                codeCombiners.fProcedureHeader,
                codeCombiners.fProcedureDeclarationEmpty,
                codeCombiners.fProcedureDeclarationSequence,
                codeCombiners.fProcedureDeclaration,
                codeCombiners.fEventHeader,
                codeCombiners.fEventDeclarationEmpty,
                codeCombiners.fEventDeclarationSequence,
                codeCombiners.fEventDeclaration,
                codeCombiners.fCode),
            combiners.PropertyCombiners,
            combiners.FormCombiners,
            combiners.PageCombiners,
            combiners.ReportCombiners,
            combiners.TableCombiners,
            combiners.MenuSuiteCombiners,
            combiners.QueryCombiners,
            combiners.XmlPortCombiners,
            combiners.DataportCombiners,
            combiners.ObjectCombiners);
        var folder = Folder.Folder.__n98dce6af998c7edc8360dd94<NodePath, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>>>(
            navObject,
            NodePath.Top,
            NodePathContextBuilder.NodePathContextBuilder(symbols),
            RecursionControl.FullyRecursive<NodePath>(),
            SeqModule.Empty<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>>(),
            bodies);
        // The fold may emit entries that are not bodies; BodyFilter keeps only the procedure and
        // trigger bodies.
        return SeqModule.Filter<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>>(
            BodyFilter.SharedInstance,
            folder);
    }

    //  ██       ██████   █████  ██████  
    //  ██      ██    ██ ██   ██ ██   ██ 
    //  ██      ██    ██ ███████ ██   ██ 
    //  ██      ██    ██ ██   ██ ██   ██ 
    //  ███████  ██████  ██   ██ ██████  

    /// <summary>
    /// Conjures an object and its source and line starts.
    /// </summary>
    /// <param name="symbols">The contexted symbol view, for id references.</param>
    /// <param name="store">The per-object object store.</param>
    /// <param name="oref">The object, possibly an id reference to redirect.</param>
    public static FSharpResult<LoadedObject, string> loadObject(WorkspaceSymbolIndex symbols, ObjectIndexStore store, ObjectReference oref)
    {
        // An id reference is redirected to its target object before the workspace check, so the
        // check and the loads all use the redirected reference.
        var redirected = symbols.IdReference(oref);
        ObjectReference target;
        if (redirected != null) target = redirected.Value;
        else target = oref;
        // Objects outside the workspace are rejected before the store is touched.
        if (!symbols.Contains(target))
            return FSharpResult<LoadedObject, string>.NewError("The object is not in this workspace.");
        // The source and the line starts are computed once here and reused by every later span
        // query on the loaded object.
        var source = store.Get(target);
        return FSharpResult<LoadedObject, string>.NewOk(new LoadedObject(
            target,
            store.Load(target),
            source,
            lineStarts(source)));
    }

    /// <summary>
    /// The categorised spans covering a range of one loaded object's text, sorted by start position.
    /// </summary>
    /// <param name="symbols">The contexted symbol view.</param>
    /// <param name="loaded">The loaded object.</param>
    /// <param name="start">The start of the range.</param>
    /// <param name="stop">The end of the range.</param>
    public static CodeSpan[] spansWithin(WorkspaceSymbolIndex symbols, LoadedObject loaded, int start, int stop)
    {   return SeqModule.ToArray(SeqModule.SortBy<CodeSpan, int>(SpanStartKey.SharedInstance, SeqModule.Collect<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>, IEnumerable<CodeSpan>, CodeSpan>(
            new BodySpanCollector(symbols, loaded),
            SeqModule.Filter<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>>(
                new BodyRangeFilter(start, stop),
                CodeColoring.procedureBodies(symbols, loaded.navBody)))));
    }

    /// <summary>
    /// Conjures an object's categorised spans, or the reason it could not be conjured.
    /// </summary>
    /// <param name="symbols">The contexted symbol view, for id references.</param>
    /// <param name="store">The per-object object store.</param>
    /// <param name="oref">The object, possibly an id reference to redirect.</param>
    public static FSharpResult<ColoredSource, string> objectSpans(WorkspaceSymbolIndex symbols, ObjectIndexStore store, ObjectReference oref)
    {
        var loaded = loadObject(symbols, store, oref);
        if (!loaded.IsOk) return FSharpResult<ColoredSource, string>.NewError(
            loaded.ErrorValue);
        var l = loaded.ResultValue;
        return FSharpResult<ColoredSource, string>.NewOk(new ColoredSource(
            l.sourceText,
            spansWithin(symbols, l, 0, l.sourceText.Length)));
    }

    //  ██████   █████  ███████ ███████ 
    //  ██   ██ ██   ██ ██      ██      
    //  ██████  ███████ ███████ ███████ 
    //  ██      ██   ██      ██      ██ 
    //  ██      ██   ██ ███████ ███████ 


    /// <summary>
    /// Renders an identifier usage, resolving its declaration against the NodePath.
    /// </summary>
    /// <param name="index">The contexted workspace symbol index.</param>
    /// <param name="nodePath">The NodePath at the identifier.</param>
    /// <param name="usage">The identifier usage.</param>
    internal static CodeToken ClassifyToken(WorkspaceSymbolIndex index, NodePath nodePath, Identifier usage)
    {
        // Only the Id case is supported; any other identifier shape fails with a formatted
        // message.
        if (!(usage is Identifier.Id)) return PrintfModule.PrintFormatToStringThenFail<CodeToken, CodeToken>(new PrintfFormat<CodeToken, Unit, string, CodeToken, Identifier>("Unexpected discriminator %A%P(), expected Id", new object[] { usage }, new[] { typeof(Identifier) }));
        return ClassifyIdentifierToken(index, nodePath, usage, null);
    }

    internal static CodeToken ClassifyIdentifierToken(WorkspaceSymbolIndex index, NodePath nodePath, Identifier usage, Unit _)
    {   var p = ((Identifier.Id)usage).Item2.Head;
        var search = nodePath.Resolve(usage, index);
        // “BREAK” reads as a keyword only when unresolvable: a declared
        // BREAK resolved, and keeps the identifier color.
        if (string.Equals(((Identifier.Id)usage).Item1, "BREAK") && p.StopIndex - p.StartIndex == "BREAK".Length && search.IsUnresolvable) return CodeToken.NewKeyword(p);
        // Some only when the usage is the right-hand member of a scope expression: true when the
        // left side resolves to a scope block, false otherwise. None elsewhere, so neither the
        // object-name nor the option-value case below can match outside a scope expression.
        var assertHead = ClassifyScopeRhsMember(index, nodePath, usage);
        switch (search)
        {
            // Table-trigger system functions are tried first, so a trigger name is never demoted
            // to a plain identifier by the object or option cases.
            case DeclarationReference.SystemFunctionDeclarationReference t when SemanticAnalysis.TableTrigger.TryOfFunctionName(SyntaxExtensions.__n9d3aebed79002da700a06ee0(t.Item1.Identifier)) != null:
                return BuildTableTriggerToken(index, p, usage, search, t.Item1, t.Item2);
            // Object names are colored only after a scope block on the left; an object declaration
            // reached any other way keeps the identifier color.
            case DeclarationReference.ObjectDeclarationReference _ when assertHead != null && assertHead.Value:
                return CodeToken.NewObjectName(p, usage, search);
            // Option values are colored only when the left side is not a scope block; the same
            // reference after a scope block stays an identifier.
            case DeclarationReference.OptionDeclarationReference _ when assertHead != null && !assertHead.Value:
                return CodeToken.NewOptionValue(p, usage);
            default:
                return CodeToken.NewIdentifier(p, usage, search);
        }
    }

    /// <summary>
    /// Renders a system-function call.
    /// </summary>
    /// <param name="index">The contexted workspace symbol index.</param>
    /// <param name="nodePath">The NodePath at the functionname identifier.</param>
    /// <param name="usage">The functionname identifier usage.</param>
    /// <param name="args">The arguments of the system-function call.</param>
    internal static CodeToken ClassifyFunctionCallToken(WorkspaceSymbolIndex index, NodePath nodePath, Identifier usage, Expression args, Unit _)
    {   var p = ((Identifier.Id)usage).Item2.Head;
        var search = nodePath.Resolve(usage, index);
        switch (search)
        {
            // SETCURRENTKEY with a resolved scope that names no table still renders, but as a
            // plain identifier.
            case DeclarationReference.SystemFunctionDeclarationReference t
                   when t.Item1.Identifier is Identifier.Id { Item1: "SETCURRENTKEY" }:
            {   var scope = t.Item2;
                // A system function reached through a scope is expected to carry its scope; a
                // missing one is treated as an internal error rather than degraded to an
                // identifier.
                if (scope is null) throw new Exception("Expected scope to be Some");
                var tableObjectReference = scope.Value.TryGetTableObjectReference;
                if (tableObjectReference == null) return CodeToken.NewIdentifier(p, usage, search);
                // Only the first key expression of the argument list takes part in key resolution;
                // the rest are cut off by Truncate(1).
                var keyed = SeqModule.ToList(SeqModule.Truncate(1, SyntaxExtensions.__nd67096347ce7947f8083ed45(args)));
                return CodeToken.NewSetCurrentKey(p, usage, search, NodePath.ResolveKey(tableObjectReference.Value, keyed, index));
            }
            case DeclarationReference.SystemFunctionDeclarationReference t
                   when t.Item1.Identifier is Identifier.Id { Item1: "TRANSFERFIELDS" }:
            {   if (t.Item2 is null) throw new Exception("Expected scope to be Some");
                var some = SeqModule.TryHead(SyntaxExtensions.__n27c33b4dd251be75ca02a0c0(args));
                // TRANSFERFIELDS with no argument fails with a syntax error rather than producing
                // a token.
                if (some == null) return PrintfModule.PrintFormatToStringThenFail<CodeToken, CodeToken>(new PrintfFormat<CodeToken, Unit, string, CodeToken, DeclarationReference>("Syntax error: Expected an argument to TRANSFERFIELDS function: %A%P()", new object[] { search }, new[] { typeof(DeclarationReference) }));
                var scope = nodePath.ResolveScope(some.Value, index);
                // An argument whose scope cannot be resolved still yields a TRANSFERFIELDS token,
                // with no table attached.
                if (scope == null) return CodeToken.NewTransferFields(p, usage, search, null);
                return CodeToken.NewTransferFields(p, usage, search, scope.Value.TryGetTableObjectReference);
            }
            // This case repeats the table-trigger rule of ClassifyIdentifierToken, so call-site
            // and bare-name usages of a trigger color alike.
            case DeclarationReference.SystemFunctionDeclarationReference t when SemanticAnalysis.TableTrigger.TryOfFunctionName(SyntaxExtensions.__n9d3aebed79002da700a06ee0(t.Item1.Identifier)) != null:
                return BuildTableTriggerToken(index, p, usage, search, t.Item1, t.Item2);
            default:
                return CodeToken.NewIdentifier(p, usage, search);
        }
    }

    /// <summary>
    /// Renders a table-trigger system-function token, or a plain identifier when no table or trigger applies.
    /// </summary>
    /// <param name="index">The contexted workspace symbol index.</param>
    /// <param name="p">The usage's own position.</param>
    /// <param name="usage">The functionname identifier usage.</param>
    /// <param name="search">The resolved declaration reference.</param>
    /// <param name="sf">The system-function the reference resolved to.</param>
    /// <param name="scope">The scope recorded alongside the declaration.</param>
    /// <exception cref="Exception">Expected scope to be Some</exception>
    internal static CodeToken BuildTableTriggerToken(WorkspaceSymbolIndex index, Position p, Identifier usage, DeclarationReference search, BuiltInFunctionDefinition sf, FSharpOption<ScopeModule.Scope> scope)
    {   if (scope is null) throw new Exception("Expected scope to be Some");
        var tableObjectReference = scope.Value.TryGetTableObjectReference;
        var fieldTableTrigger = SemanticAnalysis.TableTrigger.TryOfFunctionName(SyntaxExtensions.__n9d3aebed79002da700a06ee0(sf.Identifier));
        // Both a table and a trigger name are required; if either is missing the token falls back
        // to a plain identifier.
        if (tableObjectReference != null && fieldTableTrigger != null)
        {
            return CodeToken.NewTableTrigger(p, usage, search, NodePath.ResolveTableTrigger(tableObjectReference.Value, fieldTableTrigger.Value, index));
        }
        return CodeToken.NewIdentifier(p, usage, search);
    }

    internal static FSharpOption<bool> ClassifyScopeRhsMember(WorkspaceSymbolIndex index, NodePath nodePath, Identifier usage)
    {
        if (nodePath is NodePath.ScopeStep scopeStep &&
            SemanticAnalysis.__n0f95b4d178533de626c5d584(scopeStep.Item.Node.Rhs, usage))
        {
            var scopeExpression = scopeStep.Item.Node;
            var scope = nodePath.ResolveScope(scopeExpression.Lhs, index);
            return FSharpOption<bool>.Some(scope != null && scope.Value.IsScopeBlock);
        }
        return null;
    }

}
