/*
 * Finds the call sites reachable from a declaration selected by a Prism Path. find resolves the
 * path to a declaration and its source range, takes the owning object from the path's first step,
 * and passes both to FindDirectCallees. With a depth limit of 1 or less, one fold of that object
 * collects the sites inside the range through siteCombiners. With a higher limit, expandTransitive
 * folds each reached object once, keeps a map from procedure and trigger keys to their ranges, and
 * expands each callee recursively, sharing a memo, an in-progress set and counters for cycles and
 * depth. A RUN call whose target codeunit can be found is reported as that codeunit's OnRun
 * trigger.
 */
using System;
using System.Collections.Generic;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Services.WorkspaceQuery
{
    /// <summary>
    /// Finds what the selected Prism Path calls: codeunit run targets (from
    /// <c>Codeunit.Run(&lt;id&gt;)</c> / <c>Codeunit.Run("&lt;name&gt;")</c>) and
    /// declarations referenced from the definitions visited within that path.
    /// </summary>
    [RequireQualifiedAccess]
    public static partial class CalleesQuery
    {
        public const int MaxDepthLimit = 20;

        internal static string tryLineText(int[] lineStarts, string source, int offset) {
            // Rejects out-of-range offsets before lineStarts and the source are indexed.
            if (offset < 0 || offset >= source.Length)
                return "";

            var line  = LineWindow.lineOfOffset(lineStarts, offset);
            var start = lineStarts[line];
            var end   = line + 1 < lineStarts.Length ? lineStarts[line + 1] - 1 : source.Length;

            // Drops the trailing '\n' or '\r' characters, so CRLF and LF line endings give the
            // same text.
            while (end > start && (source[end - 1] == '\n' || source[end - 1] == '\r'))
                end -= 1;

            return source.Substring(start, end - start).Trim();
        }

        /// <summary>
        /// An F# list is empty exactly when TailOrNull is null. This check is what lets
        /// ObjectReferenceFromFirstStep read the head without testing it.
        /// </summary>
        internal static FSharpResult<ObjectReference, string> objectReferenceFromPrismPath(PrismPath path)
        {
            var steps = path.Steps;
            if (steps.TailOrNull is null)
                return FSharpResult<ObjectReference, string>.NewError("Empty Prism Path.");

            return ObjectReferenceFromFirstStep(steps);
        }

        /// <summary>
        /// Builds a name reference to the object named by the first path step; later steps are
        /// ignored. The list must not be empty: on an empty list HeadOrDefault gives null and
        /// head.Value throws.
        /// </summary>
        internal static FSharpResult<ObjectReference, string> ObjectReferenceFromFirstStep(FSharpList<PrismPathStep> steps)
        {
            var head = steps.HeadOrDefault;
            var matchValue_1 = head.Value;
            // Only name-valued steps give a reference; any other step value falls through to the
            // error at the end.
            if (matchValue_1 is PrismPathStepValue.Name step) {
                var name = step.Value;
                // Each of the nine object kinds maps to the ObjectType of the same name. Any other
                // step kind is reported as unsupported, not thrown.
                switch (head.Kind) {
                    case PrismPathStepKind.Codeunit:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.Codeunit, Reference.NewNameReference(name)));
                    case PrismPathStepKind.Table:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.Table, Reference.NewNameReference(name)));
                    case PrismPathStepKind.Form:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.Form, Reference.NewNameReference(name)));
                    case PrismPathStepKind.Page:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.Page, Reference.NewNameReference(name)));
                    case PrismPathStepKind.Report:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.Report, Reference.NewNameReference(name)));
                    case PrismPathStepKind.MenuSuite:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.MenuSuite, Reference.NewNameReference(name)));
                    case PrismPathStepKind.Query:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.Query, Reference.NewNameReference(name)));
                    case PrismPathStepKind.XmlPort:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.XmlPort, Reference.NewNameReference(name)));
                    case PrismPathStepKind.Dataport:
                        return FSharpResult<ObjectReference, string>.NewOk(new ObjectReference(ObjectType.Dataport, Reference.NewNameReference(name)));
                    default:
                        return FSharpResult<ObjectReference, string>.NewError("Unsupported Prism Path step kind.");
                }
            }
            return FSharpResult<ObjectReference, string>.NewError("Index-valued first step is not supported.");
        }

        /// <summary>
        /// Resolves the path to its declaration and converts the resolved position to a range
        /// through rangeOf. Resolution errors are translated: an object that is not loaded becomes
        /// ObjectNotFound, a missing entry point becomes DeclarationNotFound, and any other error
        /// becomes InvalidRequest carrying the error's text.
        /// </summary>
        internal static FSharpResult<Tuple<DeclarationReference, Tuple<int, int>>, CalleesQueryError>
            resolveTarget(PrismPath path, ObjectIndexStore store, WorkspaceSymbolIndex index)
        {
            var resolved = PrismPathResolution.resolveWithRange(path, store, index);
            if (resolved.IsError) {
                var err = resolved.ErrorValue;
                if (err.IsObjectNotLoaded)
                    return FSharpResult<Tuple<DeclarationReference, Tuple<int, int>>, CalleesQueryError>.NewError(CalleesQueryError.ObjectNotFound);
                if (err.IsEntryPointNotFound)
                    return FSharpResult<Tuple<DeclarationReference, Tuple<int, int>>, CalleesQueryError>.NewError(CalleesQueryError.DeclarationNotFound);
                return FSharpResult<Tuple<DeclarationReference, Tuple<int, int>>, CalleesQueryError>.NewError(
                    CalleesQueryError.NewInvalidRequest($"Could not resolve target declaration: {err}"));
            }

            var inner = resolved.ResultValue;
            // The success value is an option, and null is None. A path that resolves to no
            // declaration is reported as DeclarationNotFound, not as a success.
            if (inner is null)
                return FSharpResult<Tuple<DeclarationReference, Tuple<int, int>>, CalleesQueryError>.NewError(CalleesQueryError.DeclarationNotFound);

            var pos  = inner.Value.Item2;
            var decl = inner.Value.Item1;
            return FSharpResult<Tuple<DeclarationReference, Tuple<int, int>>, CalleesQueryError>.NewOk(
                new Tuple<DeclarationReference, Tuple<int, int>>(decl, rangeOf(pos)));
        }

        /// <summary>
        /// Gives the object a callee belongs to, for external references and object references
        /// only. For any other kind it returns None, and ExpandCalleesRecursive then treats the
        /// callee as living in the calling site's own object.
        /// </summary>
        internal static FSharpOption<ObjectReference> calleeObjectReference(DeclarationReference calleeDecl)
        {
            switch (calleeDecl) {
                case DeclarationReference.ExternalReference ext:
                    return FSharpOption<ObjectReference>.Some(ext.Item1.Object);
                case DeclarationReference.ObjectReference body:
                    return FSharpOption<ObjectReference>.Some(body.Item.Object);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the key that ties a declaration to its range in foldObject's definitions map, for
        /// example "P:Post" for a procedure and "T:OnRun" for a trigger. The prefix keeps a
        /// procedure and a trigger with the same name apart. Matching on Localize means the key
        /// holds only the name, so the object is always carried next to it in tuples. Other
        /// declaration kinds get None and are never expanded.
        /// </summary>
        internal static FSharpOption<string> declKeyOf(DeclarationReference decl)
        {
            switch (decl.Localize) {
                case DeclarationReference.ProcedureDeclarationReference p:
                    return FSharpOption<string>.Some($"P:{p.Item.Name}");
                case DeclarationReference.TriggerDeclarationReference t:
                    return FSharpOption<string>.Some($"T:{t.Item2.Name}");
                default:
                    return null;
            }
        }

        /// <summary>
        /// When the callee is the system function <c>RUN</c> and its scope or first argument points at a
        /// codeunit (by literal id or <c>CODEUNIT::"name"</c>), resolve that codeunit's <c>OnRun</c> trigger
        /// so it surfaces among the other callees. Otherwise return <paramref name="calleeDecl"/> unchanged.
        /// </summary>
        internal static DeclarationReference resolveCodeunitRun(WorkspaceSymbolIndex symbols, IEnumerable<Expression> args, DeclarationReference calleeDecl)
        {
            // None means no redirection. It stays None unless the callee is a scoped RUN whose
            // scope or arguments name a codeunit.
            FSharpOption<ObjectReference> targetKey;
            // Only a system or built-in RUN call that has a scope is redirected. Every other callee
            // passes through unchanged.
            var (function, scope) = calleeDecl switch
            {
                DeclarationReference.SystemFunctionDeclarationReference sf => (sf.Item1, sf.Item2),
                DeclarationReference.BuiltInFunctionDeclarationReference bf => (bf.Item1, bf.Item2),
                _ => (null, null),
            };
            // scope is an F# option and null stands for None. A non-null scope only comes from the
            // system or built-in arm, so function is set there. RUN is matched without regard to
            // case.
            if (scope is not null && string.Equals(function.Name, "RUN", StringComparison.OrdinalIgnoreCase))
                targetKey = ResolveCodeunitRunTarget(args, scope.Value);
            else
                targetKey = null;

            if (targetKey is null)
                return calleeDecl;

            // A name reference is switched to its id form when the index knows the object, so
            // SearchTrigger and qualifiedOf receive the same key that other lookups use.
            var rawKey = targetKey.Value;
            var idKeyOpt = symbols.IdReference(rawKey);
            var idKey = idKeyOpt is not null ? idKeyOpt.Value : rawKey;
            // If the codeunit has no OnRun trigger, the original RUN callee is kept and no
            // redirection happens.
            var triggerOpt = symbols.SearchTrigger(idKey, "OnRun");
            if (triggerOpt is null)
                return calleeDecl;

            var trigger = triggerOpt.Value;
            // Wraps the OnRun trigger in an external reference to the target codeunit, so
            // calleeObjectReference later yields that codeunit and the expansion follows into it.
            return DeclarationReference.NewExternalReference(qualifiedOf(symbols, idKey), DeclarationReference.NewTriggerDeclarationReference(TriggerType.OnRunTrigger, ((ObjectIndexNode.IDeclarationIndexNode<Unit>)trigger).Identifier));
        }

        /// <summary>
        /// Finds the codeunit a RUN call targets, in one of three ways. A type scope is used when
        /// its type names a codeunit. An object scope is used when its own object is a codeunit. A
        /// CODEUNIT data-type scope reads the first argument. Any other scope gives None.
        /// </summary>
        internal static FSharpOption<ObjectReference> ResolveCodeunitRunTarget(IEnumerable<Expression> args, ScopeModule.Scope scope) {
            switch (scope) {
                case ScopeModule.Scope.TypeScope typedScope: {
                    var matchValue = Vallavan.Syntax.Extensions.SyntaxExtensions.TryObjectReference(typedScope.Item1);
                    if (matchValue.IsValueSome && matchValue.Item is { Type: ObjectType.Codeunit } codeunitRef)
                        return FSharpOption<ObjectReference>.Some(codeunitRef);

                    return null;
                }
                case ScopeModule.Scope.ObjectScope objectRefScope when objectRefScope.Item.Object.Type == ObjectType.Codeunit:
                    return FSharpOption<ObjectReference>.Some(objectRefScope.Item.Object);

                case ScopeModule.Scope.DataTypeScope nsScope when string.Equals(nsScope.Item1.Name, "CODEUNIT", StringComparison.OrdinalIgnoreCase): {
                    // With no arguments there is nothing to read. identifierSites always passes an
                    // empty sequence, so this arm only redirects calls seen by functionCallSites.
                    var firstArgOpt = SeqModule.TryHead(args);
                    if (firstArgOpt is null)
                        return null;

                    switch (firstArgOpt.Value) {
                        // An integer literal becomes an id reference; for example
                        // CODEUNIT.RUN(50000) targets the codeunit with id 50000.
                        case Expression.Integer intArg:
                            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Codeunit, Reference.NewIdReference(intArg.Item.Item1)));

                        // A qualified name such as CODEUNIT::"My Codeunit" (either the dot or the
                        // scope operator) becomes a name reference. Later this is turned into an
                        // id through IdReference when the index knows it.
                        case Expression.BinaryOp bo when bo.Item.Item1 is Expression.Identifier nsPath
                                                      && (bo.Item.Item2 == BinaryOperator.Dot || bo.Item.Item2 == BinaryOperator.Scope)
                                                      && bo.Item.Item3 is Expression.Identifier objIdent
                                                      && string.Equals(nsPath.Item.Name, "CODEUNIT"):
                            return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Codeunit, Reference.NewNameReference(objIdent.Item.Name)));

                        default: return null;
                    }
                }

                default: return null;
            }
        }

        /// <summary>
        /// Returns a line number and, when asked, the line's text. The line is computed from the
        /// start offset only when both the source and its line starts are available. Otherwise it
        /// falls back to the position's own Line with empty text.
        /// </summary>
        internal static Tuple<int, string> lineInfo(bool includeLineText, FSharpOption<string> sourceOpt, FSharpOption<int[]> lineStartsOpt, Position pos)
        {
            if (sourceOpt is not null && lineStartsOpt is not null) {
                var lineStarts = lineStartsOpt.Value;
                if (includeLineText)
                    return new Tuple<int, string>(LineWindow.lineOfOffset(lineStarts, pos.StartIndex), tryLineText(lineStarts, sourceOpt.Value, pos.StartIndex));

                return new Tuple<int, string>(LineWindow.lineOfOffset(lineStarts, pos.StartIndex), "");
            }
            return new Tuple<int, string>(pos.Line, "");
        }

        /// <summary>
        /// Decides which resolved references count as callees. Procedures, system functions and
        /// triggers always do. Built-in functions are recast as system functions. Unresolvable
        /// references count only when includeUnresolved is set, and every other kind gives None.
        /// The match looks at the localized form but passes the unlocalized calleeDecl on, so an
        /// external reference keeps the object that calleeObjectReference needs.
        /// </summary>
        internal static FSharpOption<CalleeSite> tryCallee(DeclarationReference calleeDecl,
                                                            Position pos,
                                                            bool includeLineText,
                                                            bool includeUnresolved,
                                                            FSharpOption<string> sourceOpt,
                                                            FSharpOption<int[]> lineStartsOpt,
                                                            ObjectReference sourceOref)
        {
            switch (calleeDecl.Localize) {
                case DeclarationReference.ProcedureDeclarationReference _:
                case DeclarationReference.SystemFunctionDeclarationReference _:
                case DeclarationReference.TriggerDeclarationReference _:
                    return makeCalleeSite(calleeDecl, pos, includeLineText, sourceOpt, lineStartsOpt, sourceOref);
                // Name resolution gives a system function as a built-in function: it is a system function site.
                case DeclarationReference.BuiltInFunctionDeclarationReference b:
                    return makeCalleeSite(DeclarationReference.NewSystemFunctionDeclarationReference(b.Item1, b.Item2), pos, includeLineText, sourceOpt, lineStartsOpt, sourceOref);
                case var unresolved when unresolved.IsUnresolvableReference:
                    return includeUnresolved
                        ? makeCalleeSite(calleeDecl, pos, includeLineText, sourceOpt, lineStartsOpt, sourceOref)
                        : null;
                default:
                    return null;
            }
        }

        internal static FSharpOption<Tuple<FSharpList<CalleeSite>, FSharpMap<string, Tuple<int, int>>>>
            FoldObjectMemoized(
                CalleesQueryOptions options
              , Dictionary<string, FSharpOption<Tuple<FSharpList<CalleeSite>, FSharpMap<string, Tuple<int, int>>>>> objectMemo
              , ObjectReference             oref
              )
        {
            // The memo is keyed by the reference's string form. A name reference and an id
            // reference to the same object would therefore be separate entries, which is why
            // callers normalize through IdReference first. A None result is cached too, so an
            // object that fails to fold is not folded again.
            var oid = oref + "";
            FSharpOption<Tuple<FSharpList<CalleeSite>, FSharpMap<string, Tuple<int, int>>>> value = null;
            var found = objectMemo.TryGetValue(oid, out value);
            if (found)
                return value;

            var t = foldObject(options, oref);
            objectMemo[oid] = t;
            return t;
        }

        /// <summary>
        /// Returns, in preorder, the sites reached inside the declaration that site s calls, each
        /// one followed by its own expansion. It works out the callee's object and key, stops on a
        /// cycle, the depth cap, an unloadable object or an unknown key, then folds that object and
        /// recurses into every site within the declaration's range. memo caches results per object,
        /// key and depth.
        /// </summary>
        internal static FSharpList<CalleeSite> ExpandCalleesRecursive(
            CalleesQueryOptions options
          , Dictionary<string, FSharpOption<Tuple<FSharpList<CalleeSite>, FSharpMap<string, Tuple<int, int>>>>> objectMemo
          , Dictionary<(ObjectReference, string, int), FSharpList<CalleeSite>> memo
          , HashSet<(ObjectReference, string)> inProgress
          , FSharpRef<int> cycleCount
          , FSharpRef<int> maxDepthReached
          , int depth
          , CalleeSite s
          )
        {
            // Recorded before any early return, so a site at depth d counts toward the reported
            // depth even when it is not expanded.
            maxDepthReached.contents = maxDepthReached.contents < depth ? depth : maxDepthReached.contents;  // record the deepest site visited
            options.cancelToken.ThrowIfCancellationRequested();
            // Only procedures and triggers have a key. System functions and unresolved callees end
            // the expansion here.
            var targetDeclKeyOpt = declKeyOf(s.calleeDeclaration);
            if (targetDeclKeyOpt is null)
                return FSharpList<CalleeSite>.Empty;

            var targetDeclKey = targetDeclKeyOpt.Value;
            var calleeOrefOpt = calleeObjectReference(s.calleeDeclaration);
            // A local callee has no object of its own, so it is looked up in the object of the
            // site that calls it.
            var targetOref1   = calleeOrefOpt is not null ? calleeOrefOpt.Value : s.sourceObject;
            var targetIdOpt = options.symbolIndex.IdReference(targetOref1);
            var targetOref = targetIdOpt is not null ? targetIdOpt.Value : targetOref1;

            // A declaration already on the current expansion chain is not entered again. Example:
            // when P:A calls P:B and P:B calls P:A, the second visit to P:A finds it in progress,
            // cycleCount becomes 1, and the expansion stops there.
            if (inProgress.Contains((targetOref, targetDeclKey)))
            {
                cycleCount.contents = cycleCount.contents + 1;
                return FSharpList<CalleeSite>.Empty;
            }

            // With a depthLimit of 3, sites at depths 1 and 2 are expanded. Sites at depth 3 still
            // appear in their caller's list, but their own calls are not followed.
            if (depth >= options.depthLimit) // at the depth cap: don't expand this site's sub-calls
                return FSharpList<CalleeSite>.Empty;

            var cceOpt = FoldObjectMemoized(options, objectMemo, targetOref);
            if (cceOpt is null)
                return FSharpList<CalleeSite>.Empty;

            var cce = cceOpt.Value;
            var subSites = cce.Item1;
            var targetMap = cce.Item2;

            var targetRangeOpt = targetMap.TryFind(targetDeclKey);
            // A key missing from the object's definitions map has no known body, so there are no
            // sub-calls to collect.
            if (targetRangeOpt is null)
                return FSharpList<CalleeSite>.Empty;

            var targetRange = targetRangeOpt.Value;

            // Depth is part of the key because the same declaration yields a shorter expansion the
            // closer it is to the cap.
            var key2 = (targetOref, targetDeclKey, depth);

            FSharpList<CalleeSite> result = null;
            var found = memo.TryGetValue(key2, out result);
            if (found)
                return result;

            // Marked before recursing and unmarked after it, so inProgress holds only the current
            // chain. A sibling branch can reach the same declaration again without it counting as
            // a cycle.
            var found_1 = inProgress.Add((targetOref, targetDeclKey));
            // The folded site list covers the whole object; this filter keeps only the sites
            // inside the target declaration's body.
            var subWithin = ListModule.Filter(
                               FuncConvert.FromFunc<CalleeSite, bool>(s_1 => isWithinRange(targetRange.Item1, targetRange.Item2, s_1.callPosition))
                             , subSites);
            FSharpList<CalleeSite> result1 =
                ListModule.Collect(
                    FuncConvert.FromFunc<CalleeSite, FSharpList<CalleeSite>>(s_1 => {
                        return FSharpList<CalleeSite>.Cons(s_1, ExpandCalleesRecursive(options, objectMemo, memo, inProgress, cycleCount, maxDepthReached, depth + 1, s_1));
                    })
                  , subWithin);

            // F# list functions are eager, so every nested expansion has finished before the entry
            // is removed.
            var found2 = inProgress.Remove((targetOref, targetDeclKey));
            memo[key2] = result1;
            return result1;
        }

        /// <summary>
        /// Public entry point. It resolves the target declaration and its range first, so errors
        /// from that step come back with their own codes, and only then derives the object. A
        /// failure to derive the object is reported as InvalidRequest.
        /// </summary>
        public static FSharpResult<CalleesQueryResult, CalleesQueryError>
            find(CalleesQueryOptions options)
        {
            var index = options.symbolIndex;
            var store = options.objectStore;
            var path = options.targetPath;

            var resolveArgResolution = resolveTarget(path, store, index);
            if (resolveArgResolution.IsError)
                return FSharpResult<CalleesQueryResult, CalleesQueryError>.NewError(resolveArgResolution.ErrorValue);

            var targetRange = resolveArgResolution.ResultValue.Item2;

            var targetDeclRef = resolveArgResolution.ResultValue.Item1;

            var objRefResult = objectReferenceFromPrismPath(path);
            if (objRefResult.IsError)
                return FSharpResult<CalleesQueryResult, CalleesQueryError>.NewError(CalleesQueryError.NewInvalidRequest(objRefResult.ErrorValue));

            return FindDirectCallees(options, index, store, targetRange, targetDeclRef, objRefResult.ResultValue);
        }

        /// <summary>
        /// Normalizes the object to its id form and reports ObjectNotFound when the index does not
        /// contain it. With depthLimit above 1 it hands off to expandTransitive. Otherwise it folds
        /// the object once, limited to the target range, and reports zero cycles and a depth of 1
        /// if any site was found or 0 if none was.
        /// </summary>
        internal static FSharpResult<CalleesQueryResult, CalleesQueryError> FindDirectCallees(
            CalleesQueryOptions options
          , WorkspaceSymbolIndex index
          , ObjectIndexStore store
          , Tuple<int, int> targetRange
          , DeclarationReference targetDeclRef
          , ObjectReference sourceOref
          )
        {
            var cOpt = index.IdReference(sourceOref);
            var cRef = cOpt is not null ? cOpt.Value : sourceOref;

            if (!index.Contains(cRef))
                return FSharpResult<CalleesQueryResult, CalleesQueryError>.NewError(CalleesQueryError.ObjectNotFound);

            if (options.depthLimit > 1) {
                var Match = expandTransitive(
                               options
                             , cRef
                             , targetRange.Item1
                             , targetRange.Item2
                             , declKeyOf(targetDeclRef)
                             );
                if (Match.IsError)
                    return FSharpResult<CalleesQueryResult, CalleesQueryError>.NewError(Match.ErrorValue);

                var tuple = Match.ResultValue;
                return FSharpResult<CalleesQueryResult, CalleesQueryError>.NewOk(new CalleesQueryResult(tuple.Item1, tuple.Item2, tuple.Item3));
            }

            FSharpOption<string> getBodyOption;
            try {
                // Reading the source is best effort. If Get throws, sites are still produced, but
                // their line numbers come from positions and they carry no line text.
                getBodyOption = FSharpOption<string>.Some(store.Get(cRef));
            } catch (Exception) {
                getBodyOption = null;
            }

            // Line starts are computed once per object and shared by every site built during the
            // fold.
            var getBodyOption_1 = (getBodyOption is null ? (FSharpOption<int[]>)null : FSharpOption<int[]>.Some(LineWindow.lineStarts(getBodyOption.Value)));
            var navObject = store.Load(cRef);
            var fAccumulator = siteCombiners(options, FSharpOption<Tuple<int, int>>.Some(targetRange), getBodyOption, getBodyOption_1, cRef);
            // The fold visits the whole object, while siteCombiners drops any identifier or call
            // outside the target range.
            var sites = SeqModule.ToList(Vallavan.Folder.Folder.folder(
                navObject, topOf(index, cRef), NodePathContextBuilder.Build(index), RecursionControl.FullyRecursive<NodePath>(), SeqModule.Empty<CalleeSite>(), fAccumulator));
            var cycleCount = 0;
            int maxDepthReached;
            // An empty list (TailOrNull null) means depth 0; any direct site means depth 1.
            if (sites.TailOrNull is null) {
                maxDepthReached = 0;
            } else {
                maxDepthReached = 1;
            }
            return FSharpResult<CalleesQueryResult, CalleesQueryError>.NewOk(new CalleesQueryResult(sites, cycleCount, maxDepthReached));
        }

        /// <summary>
        /// Starts from the default combiners, whose empty value is an empty sequence and whose
        /// merge appends sequences, and replaces only the identifier and function-call expression
        /// combiners. A None range, as passed by foldObject, keeps every site in the object; a Some
        /// range keeps only sites whose position falls within it.
        /// </summary>
        internal static Combiners<NodePath, IEnumerable<CalleeSite>> siteCombiners(CalleesQueryOptions options,
                                                                                   FSharpOption<Tuple<int, int>> rangeOpt,
                                                                                   FSharpOption<string> sourceOpt,
                                                                                   FSharpOption<int[]> lineStartsOpt,
                                                                                   ObjectReference sourceOref)
        {
            var aComb
                = SuperCombiner.CreateCombiners<NodePath, IEnumerable<CalleeSite>>(topOf(options.symbolIndex, sourceOref), SeqModule.Empty<CalleeSite>(), FuncConvert.FromFunc((IEnumerable<CalleeSite> a, IEnumerable<CalleeSite> b) => SeqModule.Append(a, b)));
            var s = aComb.StmtCombiners;
            var e = aComb.ExpCombiners;

            // IdentifierCapture: at most one site per identifier reference within the selected range
            IEnumerable<CalleeSite> identifierSites(NodePath nodePath, Identifier id) {
                var pos = id.Position;
                if (!isWithinOptionalRange(rangeOpt, pos))
                    yield break;

                // Cancellation is checked only for identifiers inside the range, where resolution
                // work is about to happen.
                options.cancelToken.ThrowIfCancellationRequested();
                var calleeDecl1 = nodePath.Resolve(id, options.symbolIndex);
                var calleeDecl = resolveCodeunitRun(options.symbolIndex, SeqModule.Empty<Expression>(), calleeDecl1);

                var _opt = tryCallee(calleeDecl, pos, options.includeLineText, options.includeUnresolved, sourceOpt,
                                     lineStartsOpt, sourceOref);
                if (_opt is not null)
                    yield return _opt.Value;
            }

            // FunctionCallCapture: resolve the callee (a codeunit run is redirected to the target
            // codeunit's OnRun), then emit the sites found in the call's arguments.
            IEnumerable<CalleeSite> functionCallSites(NodePath nodePath, Identifier id, Folded<Expression, IEnumerable<CalleeSite>> eacc, System.Collections.Immutable.ImmutableArray<Position> p) {
                // The call's own position is p[0]. If that array is default or empty, the call
                // adds no site of its own, but the sites from its arguments are still passed
                // through below. The call's site always comes before its argument sites.
                if (!p.IsDefaultOrEmpty && isWithinOptionalRange(rangeOpt, p[0])) {
                    var pos = p[0];
                    options.cancelToken.ThrowIfCancellationRequested();
                    var calleeDecl1 = nodePath.Resolve(id, options.symbolIndex);
                    var calleeDecl = resolveCodeunitRun(options.symbolIndex, Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(eacc.Source), calleeDecl1);

                    var _opt = tryCallee(calleeDecl, pos, options.includeLineText, options.includeUnresolved, sourceOpt,
                                         lineStartsOpt, sourceOref);
                    if (_opt is not null)
                        yield return _opt.Value;
                }

                // eacc.Result holds the sites already folded from the arguments. Each of them went
                // through its own range check, so none is checked again here.
                foreach (var site in eacc.Result)
                    yield return site;
            }

            ExpCombiners<NodePath, IEnumerable<CalleeSite>>
            getExpCombiners() {
                // Positional constructor: the argument order must match the ExpCombiners parameter
                // list. Only the identifier slot (fourth) and the function-call slot (eighth)
                // differ from the defaults.
                return new ExpCombiners<NodePath, IEnumerable<CalleeSite>>(
                    e.fExpressionEmpty,
                    e.fIdentifierSequence,
                    e.fExpressionSequence,
                    FuncConvert.FromFunc<NodePath, Identifier, IEnumerable<CalleeSite>>(identifierSites),
                    e.fQualifiedName,
                    e.fBigInt,
                    e.fBracketedExp,
                    FuncConvert.FromFunc<NodePath, Identifier, Folded<Expression, IEnumerable<CalleeSite>>, System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<CalleeSite>>(functionCallSites),
                    e.fDate,
                    e.fDateTime,
                    e.fFalse,
                    e.fInt,
                    e.fUnaryOp,
                    e.fBinaryOp,
                    e.fConditional,
                    e.fArrayRef,
                    e.fIn,
                    e.fReal,
                    e.fString,
                    e.fTime,
                    e.fTrue
                );
            }

            // Statements and every other combiner group come straight from the defaults, so sites
            // found in nested expressions flow up through them unchanged.
            return new Combiners<NodePath, IEnumerable<CalleeSite>>(
                s,
                getExpCombiners(),
                aComb.CodeCombiners,
                aComb.PropertyCombiners,
                aComb.PageCombiners,
                aComb.ReportCombiners,
                aComb.TableCombiners,
                aComb.QueryCombiners,
                aComb.XmlPortCombiners,
                aComb.EnumCombiners,
                aComb.DotNetCombiners,
                aComb.ObjectCombiners
            );
        }

        /// <summary>
        /// Folds a whole object without a range filter. It returns all its sites together with a
        /// map from procedure and trigger keys to their body ranges. An object missing from the
        /// index, or any exception during loading or folding, gives None, which FoldObjectMemoized
        /// then caches.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpList<CalleeSite>, FSharpMap<string, Tuple<int, int>>>>
            foldObject(CalleesQueryOptions options, ObjectReference oref)
        {
            var ocRefOpt = options.symbolIndex.IdReference(oref);
            var ocRef = ocRefOpt is not null ? ocRefOpt.Value : oref;

            if (!options.symbolIndex.Contains(ocRef))
                return null;

            try {
                FSharpOption<string> sourceOpt;
                // A source that cannot be read only removes line text; the fold itself goes ahead.
                try { sourceOpt = FSharpOption<string>.Some(options.objectStore.Get(ocRef)); }
                catch (Exception) { sourceOpt = null; }

                var lineStartsOpt = sourceOpt is null ? (FSharpOption<int[]>)null : FSharpOption<int[]>.Some(LineWindow.lineStarts(sourceOpt.Value));
                var navObject = options.objectStore.Load(ocRef);

                var sites = SeqModule.ToList(
                    Vallavan.Folder.Folder.folder(
                    navObject, topOf(options.symbolIndex, ocRef), NodePathContextBuilder.Build(options.symbolIndex), RecursionControl.FullyRecursive<NodePath>(), SeqModule.Empty<CalleeSite>(),
                    siteCombiners(options, null, sourceOpt, lineStartsOpt, ocRef)));
                // Declarations come in object order, and Map.ofSeq keeps the last binding for a
                // repeated key. So if two procedures shared a name, the range of the later one
                // would be kept.
                var orderedDecls =
                    PrismPathResolution.enumerateDeclarationReferences(navObject, options.symbolIndex);

                FSharpOption<Tuple<string, Tuple<int, int>>> declarationKey(PrismPathResolution.DeclarationInObject d) {
                    FSharpOption<string> declKeyOpt = declKeyOf(d.Declaration);
                    if (declKeyOpt is null)
                        return null;

                    var declKey = declKeyOpt.Value;
                    return FSharpOption<Tuple<string, Tuple<int, int>>>.Some(
                        new Tuple<string, Tuple<int, int>>(declKey, rangeOf(d.Range)));
                }

                var listMap =
                    SeqModule.Choose(
                        FuncConvert.FromFunc<PrismPathResolution.DeclarationInObject, FSharpOption<Tuple<string, Tuple<int, int>>>>(declarationKey)
                      , orderedDecls
                    );

                var definitions = MapModule.OfSeq(listMap);

                var result = new Tuple<FSharpList<CalleeSite>, FSharpMap<string, Tuple<int, int>>>(sites, definitions);
                return FSharpOption<Tuple<FSharpList<CalleeSite>, FSharpMap<string, Tuple<int, int>>>>.Some(result);
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Runs one transitive query with fresh caches. It folds the target object, keeps the
        /// top-level sites within the selected range, expands each from depth 1, and returns the
        /// flattened sites with the cycle count and the deepest depth reached. The selected
        /// declaration is marked in progress, so a call back into it counts as a cycle.
        /// </summary>
        internal static FSharpResult<Tuple<FSharpList<CalleeSite>, int, int>, CalleesQueryError>
            expandTransitive(
                CalleesQueryOptions options
              , ObjectReference targetOref
              , int targetRange_0
              , int targetRange_1
              , FSharpOption<string> targetDeclKey
              )
        {
            var objectMemo = new Dictionary<string, FSharpOption<Tuple<FSharpList<CalleeSite>, FSharpMap<string, Tuple<int, int>>>>>();

            var memo = new Dictionary<(ObjectReference, string, int), FSharpList<CalleeSite>>();

            var inProgress = new HashSet<(ObjectReference, string)>();

            var cycleCount = new FSharpRef<int>(0);
            var maxDepthReached = new FSharpRef<int>(0);  // deepest site recursed into

            var tccOpt = FoldObjectMemoized(options, objectMemo, targetOref);
            // Unlike the other failures, a target object that cannot be folded is reported as an
            // invalid request rather than ObjectNotFound.
            if (tccOpt is null)
                return FSharpResult<Tuple<FSharpList<CalleeSite>, int, int>, CalleesQueryError>.NewError(CalleesQueryError.NewInvalidRequest("Could not load the target object for transitive expansion."));

            var top = tccOpt.Value;
            var topSites = top.Item1;
            var topWithin =
                ListModule.Filter(FuncConvert.FromFunc<CalleeSite, bool>(s => isWithinRange(targetRange_0, targetRange_1, s.callPosition)), topSites);

            // The starting value is raised by the recursion: with depthLimit 3, depth-3 sites are
            // recorded before the cap stops them, so the value can reach 3.
            maxDepthReached.contents = topWithin.TailOrNull is not null ? 1 : 0;
            // When the target has no key (neither procedure nor trigger), nothing is marked. The
            // mark is never removed, which is harmless because the set lives only for this query.
            if (targetDeclKey is not null) {
                var targetDeclKey_1 = targetDeclKey.Value;
                var found = inProgress.Add((targetOref, targetDeclKey_1));
            }

            // Reaching one declaration through several paths repeats its sites in the flat list.
            // DistinctBy keeps the first site for each combination of source object, start offset
            // and callee key.
            var distinct = ListModule.DistinctBy(
                FuncConvert.FromFunc<CalleeSite, Tuple<ObjectReference, int, FSharpOption<string>>>(x => new Tuple<ObjectReference, int, FSharpOption<string>>(x.sourceObject, x.callPosition.StartIndex, declKeyOf(x.calleeDeclaration))),
                ListModule.Collect(
                    FuncConvert.FromFunc<CalleeSite, FSharpList<CalleeSite>>(s_2 => FSharpList<CalleeSite>.Cons(s_2, ExpandCalleesRecursive(options, objectMemo, memo, inProgress, cycleCount, maxDepthReached, 1, s_2))),
                    topWithin));
            return FSharpResult<Tuple<FSharpList<CalleeSite>, int, int>, CalleesQueryError>.NewOk(new Tuple<FSharpList<CalleeSite>, int, int>(distinct, cycleCount.contents, maxDepthReached.contents));
        }
    }
}
