/*
 * Pure helpers that turn find-references results into the MCP response tree and decide what that
 * tree keeps. Request options become three things: a filter over each link's usage metadata, an
 * optional compiled line-text regex, and a scope predicate over declaration kinds. toObjectNode
 * walks one object's declaration groups and code lines and applies the scope and regex through
 * DeclarationNodeMapper and CodeLineMapper. Along the way it attaches PRISM path strings and usage
 * flags. usageSortKey and countSitesByObject give an ordering and per-object counts over the same
 * links. Function values are small FSharpFunc subclasses, and the stateless ones are shared as
 * single instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Index;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>Pure helpers for PRISM <c>find_references</c>.</summary>
internal static class FindReferencesHelpers
{
    /// <summary>
    /// Builds a tuple key of (rank, object key, declaration position key, site key), meant to be
    /// compared element by element. External reference links get rank 0 and all other links rank 1,
    /// so external ones come first. Other links carry no object or position component, so among
    /// them only the site key separates entries.
    /// </summary>
    internal static Tuple<int, FSharpValueOption<Tuple<int, int, ObjectReference>>, FSharpValueOption<ValueTuple<string, int>>, int> usageSortKey(Link link) {
        int rank;
        FSharpValueOption<Tuple<int, int, ObjectReference>> objectKey;
        FSharpValueOption<ValueTuple<string, int>> positionKey;
        int siteKey;
        FSharpOption<int> key;
        if (link.Tag == Link.Tags.ExternalReferenceLink) {
            var loc = (Link.ExternalReferenceLink)link;
            ObjectReference objRef = loc.Item1;
            FSharpList<DeclarationReference> containers = loc.Item2;
            // An empty list has a null tail, so no containers gives no position key; otherwise the
            // innermost (last) container supplies it.
            FSharpValueOption<ValueTuple<string, int>> declKey = containers.TailOrNull == null
                ? FSharpValueOption<ValueTuple<string, int>>.ValueNone
                : PrismPathResolution.tryDeclarationPositionKey(ListModule.Last(containers));
            rank = 0;
            objectKey = FSharpValueOption<Tuple<int, int, ObjectReference>>.NewValueSome(PrismToolServiceHelper.objectSortKey(objRef));
            positionKey = declKey;
            key = link.Key;
            // A link without a key gets int.MaxValue, which places it after every keyed link that
            // shares the same earlier tuple components.
            siteKey = key != null ? key.Value : int.MaxValue;
            return new Tuple<int, FSharpValueOption<Tuple<int, int, ObjectReference>>, FSharpValueOption<ValueTuple<string, int>>, int>(rank, objectKey, positionKey, siteKey);
        }
        rank = 1;
        objectKey = FSharpValueOption<Tuple<int, int, ObjectReference>>.ValueNone;
        positionKey = FSharpValueOption<ValueTuple<string, int>>.ValueNone;
        key = link.Key;
        siteKey = key != null ? key.Value : int.MaxValue;
        return new Tuple<int, FSharpValueOption<Tuple<int, int, ObjectReference>>, FSharpValueOption<ValueTuple<string, int>>, int>(rank, objectKey, positionKey, siteKey);
    }

    /// <summary>
    /// Returns None for an empty path, since ToObjectReference reads the first step without
    /// checking for one.
    /// </summary>
    internal static FSharpOption<ObjectReference> objectReferenceFromPrismPath(PrismPath path) {
        if (path.IsEmpty) return null;
        return ToObjectReference(path, null);
    }

    /// <summary>
    /// Tries three sources in order: the name of the declaration's PRISM path step, then its
    /// identifier's name, and finally the literal placeholder "(declaration)".
    /// </summary>
    internal static string declarationName(DeclarationReference declRef) {
        FSharpValueOption<Tuple<PrismPathStepKind, string>> step = PrismToolServiceHelper.tryDeclPrismPathStep(declRef);
        if (step.IsValueSome) return step.Value.Item2;
        var idOpt = declRef.TryIdentifier;
        if (idOpt.IsSome) return idOpt.Value.Name;
        return "(declaration)";
    }

    /// <summary>
    /// Without an object path no declaration path can be built, so a failed object path in
    /// toObjectNode also leaves every declaration path of that object as None.
    /// </summary>
    internal static FSharpOption<string> declarationPrismPath(FSharpOption<PrismPath> objPath, FSharpList<DeclarationReference> containers, DeclarationReference declRef) {
        if (objPath == null) return null;
        PrismPath path = objPath.Value;
        // A declaration that is the object itself is reported with the object's own path and gets
        // no extra steps.
        if (declRef.Localize is DeclarationReference.ObjectReference or DeclarationReference.ObjectDeclarationReference) {
            var full = path;
            return FSharpOption<string>.Some("prism:" + full.ToString());
        }
        // The step chain runs from the outer containers down to the declaration; if it cannot be
        // resolved the whole path is None rather than a partial path.
        var chain = PrismPathResolution.tryDeclPrismPathStepChain(containers, declRef);
        if (chain == null) return null;
        // Starting from the object path, each (kind, name) step is appended in turn; for example
        // Table "Customer" plus a two-step chain yields a path three steps deep.
        var full2 = ListModule.Fold<Tuple<PrismPathStepKind, string>, PrismPath>(PathStepAppender.Shared, path, chain.Value);
        return FSharpOption<string>.Some("prism:" + full2.ToString());
    }

    /// <summary>
    /// Collects flags in a fixed order (field transfer, assignment target, message parameter,
    /// clear, record temporary, by-reference parameter), whatever order the metadata sets them in.
    /// </summary>
    internal static FSharpOption<FSharpList<FindReferencesMcpData.CodeUsageFlag>> toUsageFlagData(CodeUsageMetadata meta) {
        var flags = new ListCollector<FindReferencesMcpData.CodeUsageFlag>();
        if (meta.IsFieldTransfer) flags.Add(FindReferencesMcpData.CodeUsageFlag.FieldTransfer);
        if (meta.IsAssignmentTarget) flags.Add(FindReferencesMcpData.CodeUsageFlag.AssignmentTarget);
        if (meta.IsMessageParameter) flags.Add(FindReferencesMcpData.CodeUsageFlag.MessageParameter);
        if (meta.IsClear) flags.Add(FindReferencesMcpData.CodeUsageFlag.Clear);
        if (meta.IsRecordTemporary) flags.Add(FindReferencesMcpData.CodeUsageFlag.RecordTemporary);
        if (meta.IsParameterByReference) flags.Add(FindReferencesMcpData.CodeUsageFlag.ParameterByReference);
        var fl = flags.Close();
        // No flag set yields None rather than an empty list, so the response never carries an
        // empty flag list.
        return fl.IsEmpty ? null : FSharpOption<FSharpList<FindReferencesMcpData.CodeUsageFlag>>.Some(fl);
    }

    /// <summary>
    /// Each optional request switch counts as false when absent, so by default only the metadata
    /// exclusions in UsageLinkFilter apply.
    /// </summary>
    internal static FSharpFunc<Link, bool> buildResultFilter(FindReferencesMcpData.Request request) {
        bool assignOnly = request.targetOnly != null && request.targetOnly.Value;
        bool includeTransfer = request.transferIncluded != null && request.transferIncluded.Value;
        bool includeMessage = request.messageParamsIncluded != null && request.messageParamsIncluded.Value;
        bool includeClear = request.clearIncluded != null && request.clearIncluded.Value;
        return new UsageLinkFilter(assignOnly, includeTransfer, includeMessage, includeClear);
    }

    /// <summary>
    /// Fold step for declarationPrismPath; the two-argument closure base lets ListModule.Fold call
    /// Invoke with both arguments at once. It holds no state, so one shared instance serves every
    /// call.
    /// </summary>
    private sealed class PathStepAppender : OptimizedClosures.FSharpFunc<PrismPath, Tuple<PrismPathStepKind, string>, PrismPath>
    {
        internal static readonly PathStepAppender Shared = new PathStepAppender();
        public override PrismPath Invoke(PrismPath path, Tuple<PrismPathStepKind, string> step) {
            return path.Add(step.Item1, step.Item2);
        }
    }

    private sealed class UsageLinkFilter : FSharpFunc<Link, bool>
    {
        public bool assignOnly, includeTransfer, includeMessage, includeClear;
        internal UsageLinkFilter(bool assignOnly, bool includeTransfer, bool includeMessage, bool includeClear) {
            this.assignOnly = assignOnly;
            this.includeTransfer = includeTransfer;
            this.includeMessage = includeMessage;
            this.includeClear = includeClear;
        }
        /// <summary>
        /// Exclusions are checked one after another, and any single match rejects the link.
        /// Example: with assignOnly on and includeTransfer off, an assignment that is also a field
        /// transfer is dropped.
        /// </summary>
        public override bool Invoke(Link link) {
            var metaOpt = link.TryGetCodeUsageMetadata;
            // A link without usage metadata cannot be shown to be an assignment target, so it
            // passes only when assignment-only mode is off.
            if (metaOpt == null) return !assignOnly;
            var meta = metaOpt.Value;
            if (assignOnly && !meta.IsAssignmentTarget) return false;
            if (!includeTransfer && meta.IsFieldTransfer) return false;
            if (!includeMessage && meta.IsMessageParameter) return false;
            if (!includeClear && meta.IsClear) return false;
            return true;
        }
    }

    /// <summary>
    /// Returns Ok None when no pattern was given, Error with the compiler's message for an invalid
    /// pattern, and Ok Some regex otherwise, so callers can reject a bad pattern before any
    /// filtering.
    /// </summary>
    internal static FSharpResult<FSharpOption<System.Text.RegularExpressions.Regex>, string> buildLineRegex(FindReferencesMcpData.Request request) {
        var pat = request.textPattern;
        if (pat == null) return FSharpResult<FSharpOption<System.Text.RegularExpressions.Regex>, string>.NewOk((FSharpOption<System.Text.RegularExpressions.Regex>)null);
        var r = Vallavan.Services.ModelContextProtocol.Data.McpPatternText.tryCompile("lineTextRegex", pat.Value);
        if (r.IsError) return FSharpResult<FSharpOption<System.Text.RegularExpressions.Regex>, string>.NewError(r.ErrorValue);
        return FSharpResult<FSharpOption<System.Text.RegularExpressions.Regex>, string>.NewOk(FSharpOption<System.Text.RegularExpressions.Regex>.Some(r.ResultValue));
    }

    /// <summary>
    /// Removes Any from the requested kinds and treats what is left as the scope. For example [Any;
    /// Table] gives Some [Table], while [Any], an empty list or no filter all give None, meaning no
    /// restriction.
    /// </summary>
    internal static FSharpOption<FSharpList<McpData.McpSymbolKind>> selectedScopeKinds(FindReferencesMcpData.Request request) {
        var kindsOpt = request.kindFilter;
        // SymbolKindListFilter wraps ListModule.Filter with the shared predicate that keeps every
        // kind except Any.
        FSharpFunc<FSharpList<McpData.McpSymbolKind>, FSharpList<McpData.McpSymbolKind>> dropAny = new SymbolKindListFilter(NonAnyKindFilter.Shared);
        var kindsExceptAny = kindsOpt == null
            ? (FSharpOption<FSharpList<McpData.McpSymbolKind>>)null
            : FSharpOption<FSharpList<McpData.McpSymbolKind>>.Some(dropAny.Invoke(kindsOpt.Value));
        if (kindsExceptAny == null) return null;
        var list = kindsExceptAny.Value;
        return list.IsEmpty ? null : FSharpOption<FSharpList<McpData.McpSymbolKind>>.Some(list);
    }

    private sealed class NonAnyKindFilter : FSharpFunc<McpData.McpSymbolKind, bool>
    {
        internal static readonly NonAnyKindFilter Shared = new NonAnyKindFilter();
        public override bool Invoke(McpData.McpSymbolKind k) => k != McpData.McpSymbolKind.Any;
    }

    private sealed class SymbolKindListFilter : FSharpFunc<FSharpList<McpData.McpSymbolKind>, FSharpList<McpData.McpSymbolKind>>
    {
        public FSharpFunc<McpData.McpSymbolKind, bool> predicate;
        internal SymbolKindListFilter(FSharpFunc<McpData.McpSymbolKind, bool> predicate) { this.predicate = predicate; }
        public override FSharpList<McpData.McpSymbolKind> Invoke(FSharpList<McpData.McpSymbolKind> list) {
            return ListModule.Filter(predicate, list);
        }
    }

    /// <summary>
    /// None from selectedScopeKinds selects the shared accept-everything predicate, so requests
    /// without a kind restriction never inspect declaration steps.
    /// </summary>
    internal static FSharpFunc<DeclarationReference, bool> buildScopeFilter(FindReferencesMcpData.Request request) {
        var kindsOpt = selectedScopeKinds(request);
        if (kindsOpt == null) return AcceptAllScopes.Shared;
        return new ScopeKindFilter(kindsOpt.Value);
    }

    private sealed class AcceptAllScopes : FSharpFunc<DeclarationReference, bool>
    {
        internal static readonly AcceptAllScopes Shared = new AcceptAllScopes();
        public override bool Invoke(DeclarationReference _) => true;
    }

    /// <summary>
    /// A declaration that has no PRISM path step is always out of scope when a kind list is active.
    /// </summary>
    private sealed class ScopeKindFilter : FSharpFunc<DeclarationReference, bool>
    {
        public FSharpList<McpData.McpSymbolKind> kinds;
        internal ScopeKindFilter(FSharpList<McpData.McpSymbolKind> kinds) { this.kinds = kinds; }
        public override bool Invoke(DeclarationReference declRef) {
            var stepOpt = PrismToolServiceHelper.tryDeclPrismPathStep(declRef);
            if (!stepOpt.IsValueSome) return false;
            var step = stepOpt.Value;
            var kind = step.Item1;
            // The enum cast maps by numeric value, so a match depends on the step kind and the MCP
            // symbol kind sharing the same underlying values.
            var mcpKind = (McpData.McpSymbolKind)kind;
            return ListContains(mcpKind, mcpKind, kinds);
        }
    }

    /// <summary>
    /// Counts usage sites per target object. Only external reference links contribute, and an
    /// object with no such link is absent from the dictionary rather than mapped to zero.
    /// </summary>
    internal static IReadOnlyDictionary<ObjectReference, int> countSitesByObject(FSharpList<Link> usages) {
        var objList = ListModule.Choose(ExternalReferenceTarget.Shared, usages);
        // Groups by the object reference itself through the identity key, so equal references are
        // counted together; three links to one table give that table a count of 3.
        var counts = ListModule.CountBy(IdentityObjectReference.Shared, objList);
        return ExtraTopLevelOperators.CreateReadOnlyDictionary<ObjectReference, int>(counts);
    }

    private sealed class IdentityObjectReference : FSharpFunc<ObjectReference, ObjectReference>
    {
        internal static readonly IdentityObjectReference Shared = new IdentityObjectReference();
        public override ObjectReference Invoke(ObjectReference x) => x;
    }

    /// <summary>
    /// Chooser for countSitesByObject that returns the target object of an external reference link
    /// and None for every other link, which Choose then discards.
    /// </summary>
    private sealed class ExternalReferenceTarget : FSharpFunc<Link, FSharpOption<ObjectReference>>
    {
        internal static readonly ExternalReferenceTarget Shared = new ExternalReferenceTarget();
        public override FSharpOption<ObjectReference> Invoke(Link link) {
            return link.Tag == Link.Tags.ExternalReferenceLink
                ? FSharpOption<ObjectReference>.Some(((Link.ExternalReferenceLink)link).Item1)
                : null;
        }
    }

    /// <summary>
    /// Builds one object node. The display name comes from the symbol index and the object path
    /// from that name. Each declaration group is then mapped through scope and regex filtering, and
    /// groups that map to None are left out.
    /// </summary>
    internal static FindReferencesMcpData.ObjectNode toObjectNode(UsageForest.ObjectGroup group, WorkspaceSymbolIndex symbols, bool includeLineText, FSharpOption<System.Text.RegularExpressions.Regex> lineRegex, FSharpFunc<DeclarationReference, bool> inScope) {
        ObjectReference objRef = group.objectRef;
        ObjectType ot = PrismToolServiceHelper.objectTypeOfRef(objRef);
        // An object missing from the index gets an empty display name, which then becomes the name
        // step of its syntax path.
        FSharpOption<ObjectIndexNode<Unit>> symName = ((ContextWorkspaceSymbolIndex<Unit>)symbols).Lookup(objRef);
        string displayName;
        if (symName != null) { ObjectIndexNode<Unit> node = symName.Value; displayName = node.Name; }
        else displayName = "";
        FSharpOption<PrismPath> objSyntaxPath;
        Tuple<FSharpOption<PrismPath>, FSharpOption<string>> objAndPat;
        // Any exception while building the syntax path clears both the path and its "prism:"
        // string instead of failing the node.
        try {
            var syntaxPath = PrismPath.Object(Vallavan.Services.WorkspaceQuery.SymbolsQuery.objectStepKind(ot), displayName);
            objSyntaxPath = FSharpOption<PrismPath>.Some(syntaxPath);
            objAndPat = new Tuple<FSharpOption<PrismPath>, FSharpOption<string>>(objSyntaxPath, FSharpOption<string>.Some("prism:" + syntaxPath.ToString()));
        } catch (Exception) {
            objAndPat = new Tuple<FSharpOption<PrismPath>, FSharpOption<string>>(null, null);
        }
        var objectPath = objAndPat.Item1;
        var objPath = objAndPat.Item2;
        // The same objectPath feeds every declaration, so declaration paths are built by extending
        // it through declarationPrismPath.
        var declNodes = ListModule.Choose(new DeclarationNodeMapper(includeLineText, lineRegex, inScope, objectPath), group.declarations);
        return new FindReferencesMcpData.ObjectNode(Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKindModule.toData(ot), displayName, PrismToolServiceHelper.tryObjectId(objRef), objPath, declNodes, null);
    }

    /// <summary>
    /// Maps one code line to a node, or to None when a line regex is set and the line does not
    /// match it.
    /// </summary>
    private sealed class CodeLineMapper : FSharpFunc<UsageForest.CodeLine, FSharpOption<FindReferencesMcpData.CodeLineNode>>
    {
        public bool includeLineText;
        public FSharpOption<System.Text.RegularExpressions.Regex> lineRegex;
        internal CodeLineMapper(bool includeLineText, FSharpOption<System.Text.RegularExpressions.Regex> lineRegex) {
            this.includeLineText = includeLineText;
            this.lineRegex = lineRegex;
        }
        public override FSharpOption<FindReferencesMcpData.CodeLineNode> Invoke(UsageForest.CodeLine cl) {
            // When line text is not requested the node carries an empty string, but the regex
            // below still tests the full original text.
            var lineText = includeLineText ? cl.lineText : "";
            if (lineRegex != null && !lineRegex.Value.IsMatch(cl.lineText))
                return null;
            var metaOpt = cl.metadata;
            // Line-level metadata is optional; missing metadata and metadata without any set flag
            // both leave flags as None.
            var flags = metaOpt == null ? null : toUsageFlagData(metaOpt.Value);
            return FSharpOption<FindReferencesMcpData.CodeLineNode>.Some(new FindReferencesMcpData.CodeLineNode(cl.lineNo, lineText, flags));
        }
    }

    /// <summary>
    /// Maps one declaration group to a node after scope and regex filtering. The object's syntax
    /// path is captured so that each declaration's PRISM path can be built under it.
    /// </summary>
    private sealed class DeclarationNodeMapper : FSharpFunc<UsageForest.DeclarationGroup, FSharpOption<FindReferencesMcpData.DeclarationNode>>
    {
        public bool includeLineText;
        public FSharpOption<System.Text.RegularExpressions.Regex> lineRegex;
        public FSharpFunc<DeclarationReference, bool> inScope;
        public FSharpOption<PrismPath> objSyntaxPath;
        internal DeclarationNodeMapper(bool includeLineText, FSharpOption<System.Text.RegularExpressions.Regex> lineRegex, FSharpFunc<DeclarationReference, bool> inScope, FSharpOption<PrismPath> objSyntaxPath) {
            this.includeLineText = includeLineText;
            this.lineRegex = lineRegex;
            this.inScope = inScope;
            this.objSyntaxPath = objSyntaxPath;
        }
        public override FSharpOption<FindReferencesMcpData.DeclarationNode> Invoke(UsageForest.DeclarationGroup declGroup) {
            // The scope predicate runs before any lines are mapped, so out-of-scope declarations
            // cost no regex work.
            if (!inScope.Invoke(declGroup.declaration))
                return null;
            var codeLines = ListModule.Choose(new CodeLineMapper(includeLineText, lineRegex), declGroup.codeLines);
            // With a regex active, a declaration none of whose lines match is dropped entirely;
            // without one, a declaration with no code lines is still kept.
            if (lineRegex != null && codeLines.TailOrNull == null)
                return null;
            var metaOpt = declGroup.metadata;
            var flags = metaOpt == null ? null : toUsageFlagData(metaOpt.Value);
            // The boolean argument is true exactly when no code line survived mapping, which can
            // only happen here when no regex is set.
            return FSharpOption<FindReferencesMcpData.DeclarationNode>.Some(new FindReferencesMcpData.DeclarationNode(declarationName(declGroup.declaration), codeLines.TailOrNull == null, declarationPrismPath(objSyntaxPath, declGroup.containers, declGroup.declaration), flags, codeLines));
        }
    }

    /// <summary>
    /// Reads the first path step; when its value is a name, the step kind is mapped to the matching
    /// object type with a name-based reference.
    /// </summary>
    internal static FSharpOption<ObjectReference> ToObjectReference(PrismPath path, Unit unitVar) {
        var step = path.First;
        var value = step.Value;
        // A first step that carries no name, for instance one holding a non-name value, cannot
        // identify an object, so the result is None.
        if (!(value is PrismPathStepValue.Name)) return null;
        var nameValue = (PrismPathStepValue.Name)value;
        var name = nameValue.Value;
        var path2 = path;
        var step2 = path2.First;
        switch (step2.Kind) {
            case PrismPathStepKind.Codeunit: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Codeunit, Reference.NewNameReference(name)));
            case PrismPathStepKind.Table: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Table, Reference.NewNameReference(name)));
            case PrismPathStepKind.Form: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Form, Reference.NewNameReference(name)));
            case PrismPathStepKind.Page: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Page, Reference.NewNameReference(name)));
            case PrismPathStepKind.Report: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Report, Reference.NewNameReference(name)));
            case PrismPathStepKind.MenuSuite: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.MenuSuite, Reference.NewNameReference(name)));
            case PrismPathStepKind.Query: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Query, Reference.NewNameReference(name)));
            case PrismPathStepKind.XmlPort: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.XmlPort, Reference.NewNameReference(name)));
            case PrismPathStepKind.Dataport: return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Dataport, Reference.NewNameReference(name)));
            // Step kinds that are not object kinds give None, so only the nine listed object types
            // can resolve.
            default: return null;
        }
    }

    /// <summary>
    /// Linear scan of the list that returns true at the first element equal to value and false once
    /// the end is reached.
    /// </summary>
    internal static bool ListContains<T>(McpData.McpSymbolKind value, T state, FSharpList<McpData.McpSymbolKind> xs1) {
        while (true) {
            // An F# list is empty exactly when its tail is null, so this check ends the loop after
            // the last element.
            if (xs1.TailOrNull == null) return false;
            var tl1 = xs1.TailOrNull;
            var head = xs1.HeadOrDefault;
            if (value == head) return true;
            xs1 = tl1;
        }
    }
}
