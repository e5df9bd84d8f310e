/*
 * Turns a Prism Path into the source text it names. run reads the object name from the first step
 * and swaps in the symbol index's id-based reference when there is one. It then checks that the
 * store holds the object and hands off to QueryTarget, which reads the object's source from the
 * store. A path of one step returns the whole source. A longer path goes to
 * BuildDeclarationResult, which resolves the declaration's parse positions and turns them into
 * offsets, 1-based lines and columns, and the clause text. The selector classes feed the start and
 * stop indices of those positions to the F# list min and max.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;

using PathStep = Vallavan.Syntax.PrismPathStepKind;

namespace Vallavan.Services.WorkspaceQuery;

public static partial class SourceQuery
{
    /// <summary>
    /// Returns null, which is F#'s None, for an empty path, so ToObjectReference can safely read
    /// path.First.
    /// </summary>
    internal static FSharpOption<ObjectReference> objectReferenceFromPrismPath(PrismPath path)
    {
        var matchValue = path;
        return matchValue.IsEmpty
            ? null
            : ToObjectReference(path, null);
    }

    /// <summary>
    /// The 1-based line and column of a character offset; "\n" ends a line (a "\r" before it is part of the line).
    /// Offsets outside the text are held within 0..source.Length.
    /// </summary>
    internal static Tuple<int, int> LineAndColumnAtOffset(string source, int offset)
    {
        // Example: source "ab\ncd", offset 4 gives end 4. The '\n' at index 2 moves line to 2 and
        // lineStart to 3, so the result is (2, 4-3+1 = 2), the 'd'.
        int end = Math.Min(Math.Max(0, offset), source.Length);
        int line = 1, lineStart = 0;
        for (int i = 0; i < end; i++)
        {
            // The loop stops before end, so an offset that points at a '\n' stays on that line. In
            // the example above, offset 2 gives (1, 3).
            if (source[i] == '\n') { line++; lineStart = i + 1; }
        }
        return Tuple.Create(line, end - lineStart + 1);
    }

    /// <summary>The source range the positions of a declaration cover.</summary>
    internal static SourceRange rangeOf(FSharpList<Position> positions, string source) => RangeOfPositions(positions, source, null);

    /// <summary>
    /// Each end gets its own scan from the start of the text. The line and column come from clamped
    /// offsets, while the offsets themselves are stored as they were passed in.
    /// </summary>
    internal static SourceRange rangeBetween(string source, int startOffset, int endOffset)
    {
        var tuple = LineAndColumnAtOffset(source, startOffset);
        var startLine = tuple.Item1;
        var startColumn = tuple.Item2;
        var endTuple = LineAndColumnAtOffset(source, endOffset);
        return new SourceRange(startOffset, endOffset, startLine, startColumn, endTuple.Item1, endTuple.Item2);
    }

    internal static FSharpOption<ObjectReference> ToObjectReference(PrismPath path, Unit unitVar)
    {
        // Only a first step that carries a name gives a reference. Each of the nine kinds listed
        // maps to the object type of the same name, always as a name reference.
        if (path.First.Value is PrismPathStepValue.Name nameValue)
        {
            var name = nameValue.Value;
            switch (path.First.Kind)
            {
                case PrismPathStepKind.Codeunit:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Codeunit, Reference.NewNameReference(name)));
                case PrismPathStepKind.Table:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Table, Reference.NewNameReference(name)));
                case PrismPathStepKind.Form:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Form, Reference.NewNameReference(name)));
                case PrismPathStepKind.Page:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Page, Reference.NewNameReference(name)));
                case PrismPathStepKind.Report:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Report, Reference.NewNameReference(name)));
                case PrismPathStepKind.MenuSuite:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.MenuSuite, Reference.NewNameReference(name)));
                case PrismPathStepKind.Query:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Query, Reference.NewNameReference(name)));
                case PrismPathStepKind.XmlPort:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.XmlPort, Reference.NewNameReference(name)));
                case PrismPathStepKind.Dataport:
                    return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Dataport, Reference.NewNameReference(name)));
            }

            // A name step of any other kind gives None, which run reports as ObjectNotFound.
            return null;
        }

        return null;
    }

    internal static SourceRange RangeOfPositions(FSharpList<Position> positions, string source, Unit unitVar)
    {
        // The range runs from the smallest StartIndex to the largest StopIndex plus one, so the
        // stop index counts as inclusive. Both ends stay within 0..Length, and stop is never below
        // start. Example: positions (5,9) and (12,20) give offsets 5..21. List.min throws on an
        // empty list, so positions must not be empty.
        var start = Math.Min(Math.Max(0, ListModule.Min(ListModule.Map(StartIndexSelector.Instance, positions))), source.Length);
        var stop = Math.Min(Math.Max(start, ListModule.Max(ListModule.Map(StopIndexSelector.Instance, positions)) + 1), source.Length);
        return rangeBetween(source, start, stop);
    }

    internal static FSharpResult<SourceQueryResult, SourceQueryError> BuildDeclarationResult(WorkspaceSymbolIndex symbols, ObjectIndexStore store, PrismPath path, ObjectReference targetRef, ObjectType objType, string objName, FSharpOption<int> objId, PrismPath objPath, string source, Unit unitVar)
    {
        // A resolution error and a resolution that finds no declaration both end up as
        // DeclarationNotFound.
        FSharpResult<FSharpOption<Tuple<DeclarationReference, FSharpList<Position>>>, PrismPathResolutionError> matchValue = PrismPathResolution.resolveWithRange(path, store, symbols);

        if (matchValue.IsError)
        {
            return FSharpResult<SourceQueryResult, SourceQueryError>.NewError(SourceQueryError.DeclarationNotFound);
        }
        else if (matchValue.ResultValue == null)
        {
            return FSharpResult<SourceQueryResult, SourceQueryError>.NewError(SourceQueryError.DeclarationNotFound);
        }
        else
        {
            var item2 = matchValue.ResultValue.Value.Item2;
            var decl = matchValue.ResultValue.Value.Item1;
            var declRange = rangeOf(item2, source);
            // The range offsets are already clamped with end at or after start, so Substring stays
            // within the text. In the example above, the clause is the 16 characters at 5..21.
            var clauseStart = Math.Max(0, Math.Min(declRange.startOffset, source.Length));
            var clauseLength = Math.Max(0, declRange.endOffset - clauseStart);
            var objClause = source.Substring(clauseStart, clauseLength);
            // When the declaration has no Prism step, both the kind and the declaration name stay
            // None.
            var declPrismStepAndName = PrismPathResolution.tryDeclPrismPathStep(decl);
            var objKind = declPrismStepAndName == null
                ? null
                : FSharpOption<PathStep>.Some(declPrismStepAndName.Value.Item1);
            var objDeclName = declPrismStepAndName == null
                ? null
                : FSharpOption<string>.Some(declPrismStepAndName.Value.Item2);
            // The path in the result is the object's path followed by the request's steps after
            // the first. Example: name step plus two member steps gives objPath's single step plus
            // those two, so the first step carries the index's name.
            var objPathDeclRange = new SourceQueryResult(targetRef, objType, objName, objId, objPath, PrismPath.New(ListModule.Append(objPath.Steps, ListModule.Tail(path.Steps))), objKind, objDeclName, declRange, objClause);
            return FSharpResult<SourceQueryResult, SourceQueryError>.NewOk(objPathDeclRange);
        }
    }

    /// <summary>
    /// The source of what a Prism Path names: the whole object for a one-step path, else the declaration the path
    /// resolves to. An object that neither the index nor the store holds is ObjectNotFound.
    /// </summary>
    public static FSharpResult<SourceQueryResult, SourceQueryError> run(PrismPath path, WorkspaceSymbolIndex symbols, ObjectIndexStore store)
    {
        FSharpOption<ObjectReference> named = objectReferenceFromPrismPath(path);
        // An empty path, or a first step that is not a named object kind, is reported as not found
        // before any index lookup.
        if (named == null)
            return FSharpResult<SourceQueryResult, SourceQueryError>.NewError(SourceQueryError.ObjectNotFound);
        // An id-based reference from the symbol index wins, and the name reference is the
        // fallback. That choice decides both the store key and whether objId is set.
        FSharpOption<ObjectReference> id = symbols.IdReference(named.Value);
        ObjectReference target = id != null ? id.Value : named.Value;
        // This check must come before QueryTarget, which reads the source with store.Get without
        // checking again.
        if (!store.Lookup(target))
            return FSharpResult<SourceQueryResult, SourceQueryError>.NewError(SourceQueryError.ObjectNotFound);
        return QueryTarget(symbols, store, path, target, null);
    }

    internal static FSharpResult<SourceQueryResult, SourceQueryError> QueryTarget(WorkspaceSymbolIndex symbols, ObjectIndexStore store, PrismPath path, ObjectReference targetRef, Unit unitVar)
    {
        // Eight types map to themselves. Table and any other type fall through to Table.
        var objType = targetRef switch
        {
            var matchValue when matchValue.Type == ObjectType.Codeunit => ObjectType.Codeunit,
            var matchValue when matchValue.Type == ObjectType.Form => ObjectType.Form,
            var matchValue when matchValue.Type == ObjectType.Page => ObjectType.Page,
            var matchValue when matchValue.Type == ObjectType.Report => ObjectType.Report,
            var matchValue when matchValue.Type == ObjectType.MenuSuite => ObjectType.MenuSuite,
            var matchValue when matchValue.Type == ObjectType.XmlPort => ObjectType.XmlPort,
            var matchValue when matchValue.Type == ObjectType.Dataport => ObjectType.Dataport,
            var matchValue when matchValue.Type == ObjectType.Query => ObjectType.Query,
            _ => ObjectType.Table,
        };
        var lookup = symbols.Lookup(targetRef);
        // An object the symbol index does not know gets an empty name, which also goes into
        // objPath.
        var objName = lookup == null ? "" : lookup.Value.Name;

        // Only an id-based reference fills objId. A name reference leaves it None.
        var objId = targetRef.Reference is Reference.IdReference idReference ? FSharpOption<int>.Some(idReference.Item) : null;

        var objPath = PrismPath.Object(SymbolsQuery.objectStepKind(objType), objName);

        var source = store.Get(targetRef);

        // A path of length 0 or 1 returns the whole source with range 0..Length and no declaration
        // kind or name. Longer paths resolve a declaration inside this same source.
        return path.Length <= 1
            ? FSharpResult<SourceQueryResult, SourceQueryError>.NewOk(new SourceQueryResult(targetRef, objType, objName, objId, objPath, objPath, null, null, rangeBetween(source, 0, source.Length), source))
            : BuildDeclarationResult(symbols, store, path, targetRef, objType, objName, objId, objPath, source, null);
    }

    /// <summary>
    /// Passes each position's StartIndex as an F# function value to ListModule.Map. The shared
    /// Instance avoids making a new one on each call.
    /// </summary>
    internal sealed class StartIndexSelector : FSharpFunc<Position, int>
    {
        internal StartIndexSelector()
        {
        }

        public override int Invoke(Position p)
        {
            return p.StartIndex;
        }

        internal static readonly StartIndexSelector Instance = new StartIndexSelector();
    }

    /// <summary>
    /// Same idea as StartIndexSelector, but it returns StopIndex for the maximum in
    /// RangeOfPositions.
    /// </summary>
    internal sealed class StopIndexSelector : FSharpFunc<Position, int>
    {
        internal StopIndexSelector()
        {
        }

        public override int Invoke(Position p)
        {
            return p.StopIndex;
        }

        internal static readonly StopIndexSelector Instance = new StopIndexSelector();
    }
}
