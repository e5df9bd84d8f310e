/*
 * Searches a workspace symbol index for C/AL objects and their members that pass a set of filters,
 * and returns each hit as a result record with a path, flags and, for some members, the
 * declaration node. run walks the index's scan list lazily and resolves each descriptor to its
 * indexed node. It applies the object-level name, id-range and version-list filters, then yields
 * the object row followed by its member rows, each checked against the kind list and the query
 * regex. Flags come from the object node's properties, read through ObjectProperties, and
 * procedures replace the event and locality flags with their own. The nested record and union
 * types carry options, flags and results, and the small function classes supply predicates, a
 * parser, an id-range matcher and a folder that builds a path from trigger host steps.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using static Vallavan.Index.ObjectIndexNode;

namespace Vallavan.Services.WorkspaceQuery;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class SymbolsQuery
{
    /// <summary>An ObsoleteState property value ("No", "Pending", "PendingMove", "Moved", "Removed"), any case.</summary>
    internal static FSharpValueOption<ObsoleteState> ParseObsoleteState(string text)
    {
        // Null is read as an empty string, so null, blank and unknown text all give ValueNone;
        // surrounding spaces are trimmed as well, so " PendingMove " yields PendingMove.
        switch ((text ?? "").Trim().ToLowerInvariant())
        {
            case "no": return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.No);
            case "pending": return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.Pending);
            case "pendingmove": return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.PendingMove);
            case "moved": return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.Moved);
            case "removed": return FSharpValueOption<ObsoleteState>.NewValueSome(ObsoleteState.Removed);
            default: return FSharpValueOption<ObsoleteState>.ValueNone;
        }
    }

    /// <summary>Kind equality, for the kind filters.</summary>
    internal static bool KindEquals(SymbolKind a, SymbolKind b) => a.Equals(b);

    /// <summary>The Prism Path step kind of a C/AL object type.</summary>
    internal static PrismPathStepKind objectStepKind(ObjectType t) => t switch
    {
        ObjectType.Table => PrismPathStepKind.Table,
        ObjectType.Form => PrismPathStepKind.Form,
        ObjectType.Page => PrismPathStepKind.Page,
        ObjectType.Report => PrismPathStepKind.Report,
        ObjectType.MenuSuite => PrismPathStepKind.MenuSuite,
        ObjectType.Query => PrismPathStepKind.Query,
        ObjectType.XmlPort => PrismPathStepKind.XmlPort,
        ObjectType.Dataport => PrismPathStepKind.Dataport,
        _ => PrismPathStepKind.Codeunit,
    };

    /// <summary>
    /// Every object of the index and its fields, keys, variables, procedures, triggers and events that pass the
    /// options: the object-name regex, the id ranges and the version-list regex pick objects; the kinds (none = all)
    /// and the query regex (on the symbol's name) pick symbols. Objects come in scan order, each object before its members.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<SymbolsQueryResult> run(SymbolsQueryOptions options)
    {
        // The body is an iterator, so nothing here runs and the index is not read until the caller
        // enumerates the result; each new enumeration runs the whole walk again.
        WorkspaceSymbolIndex symbols = options.Symbols;
        // An empty kind list means no kind filter: with Kinds = [] tables, fields and triggers all
        // pass.
        bool allKinds = options.Kinds.IsEmpty;
        // Member lists are built only when some requested kind lies outside the object kinds, so
        // with Kinds = [Table; Page] every object's members are skipped entirely.
        bool wantMembers = allKinds || ListModule.Exists(NonObjectKindPredicate.Instance, options.Kinds);
        foreach (Vallavan.Syntax.ObjectDescriptor d in symbols.Scan)
        {
            ObjectReference oref = d.Reference;
            // A descriptor the index cannot look up (Lookup gives None, held as null) is dropped
            // without any row.
            FSharpOption<ObjectIndexNode<Unit>> found = symbols.Lookup(oref);
            if (found is null) continue;
            ObjectIndexNode<Unit> node = found.Value;
            // The indexed name is preferred; the descriptor's name stands in only when the node's
            // name is null or empty.
            string objectName = string.IsNullOrEmpty(node.Name) ? d.Name : node.Name;
            FSharpOption<ObjectReference> idRef = symbols.IdReference(oref);
            // The numeric id is known only when IdReference returns a reference whose Reference is
            // the IdReference case; in every other case objectId stays None.
            FSharpOption<int> objectId = idRef?.Value.Reference is Reference.IdReference id ? FSharpOption<int>.Some(id.Item) : null;
            // Object-level filters skip the whole object, its members included; a null object name
            // is matched as an empty string.
            if (options.ObjectNameFilter != null && !options.ObjectNameFilter.Value.IsMatch(objectName ?? "")) continue;
            // When any id ranges are given, an object with no known id never passes; otherwise at
            // least one range must contain its id, as ObjectIdRangeMatcher decides.
            if (!options.ObjectIdRanges.IsEmpty && (objectId is null || !ListModule.Exists(new ObjectIdRangeMatcher(objectId.Value), options.ObjectIdRanges))) continue;
            if (options.ObjectVersionListFilter != null)
            {
                // The raw property is used, so any Version List value, even a blank one, is
                // offered to the regex; an object without the property fails this filter.
                FSharpOption<string> versionList = rawProperty(node, "Version List");
                if (versionList is null || !options.ObjectVersionListFilter.Value.IsMatch(versionList.Value)) continue;
            }
            // Type, flags, path and kind are worked out only for objects that passed every
            // object-level filter.
            ObjectType objectType = objectTypeOfRef(oref);
            SymbolsQueryFlags objFlags = objectFlags(node);
            // The object path is a single step of the type's step kind plus the object name;
            // objectStepKind sends any type it does not list to Codeunit.
            PrismPath objPath = PrismPath.Object(objectStepKind(objectType), objectName ?? "");
            SymbolKind objKind = symbolKindOfObjectType(objectType);
            // The object row needs its kind in the list (or an empty list) and the query to match
            // the object name. Failing this does not skip the members, so a query such as "^Post"
            // can return procedures of an object whose own name does not match.
            if ((allKinds || AnyKindMatches(objKind, 0, options.Kinds)) && options.Query.IsMatch(objectName ?? ""))
                yield return new SymbolsQueryResult(oref, objectName, objectType, objectId, objKind, objectName, objPath,
                    FSharpValueOption<string>.ValueNone, objFlags, FSharpValueOption<SymbolDeclaration>.ValueNone);
            // When only object kinds were requested, the member pass ends here after the object
            // row.
            if (!wantMembers) continue;
            // Members are collected in a fixed order, fields, keys, variables, procedures,
            // triggers, then events, which is the order their rows come out for each object; each
            // entry pairs the node with its symbol kind and path step kind.
            var members = new System.Collections.Generic.List<Tuple<object, SymbolKind, PrismPathStepKind>>();
            foreach (var m in node.Fields) members.Add(Tuple.Create((object)m, SymbolKind.Field, PrismPathStepKind.Field));
            foreach (var m in node.Keys) members.Add(Tuple.Create((object)m, SymbolKind.Key, PrismPathStepKind.Key));
            foreach (var m in node.Variables) members.Add(Tuple.Create((object)m, SymbolKind.Variable, PrismPathStepKind.Variable));
            foreach (var m in node.Procedures) members.Add(Tuple.Create((object)m, SymbolKind.Procedure, PrismPathStepKind.Procedure));
            foreach (var m in node.Triggers) members.Add(Tuple.Create((object)m, SymbolKind.Trigger, PrismPathStepKind.Trigger));
            foreach (var m in node.Events) members.Add(Tuple.Create((object)m, SymbolKind.Event, PrismPathStepKind.Event));
            foreach (var (m, kind, stepKind) in members)
            {
                // With a non-empty kind list, a member whose kind is absent is dropped before its
                // name is read.
                if (!allKinds && !AnyKindMatches(kind, 0, options.Kinds)) continue;
                // Nodes memberName cannot name give an empty string, and those produce no row,
                // just as names the query rejects do.
                string name = memberName(m);
                if (string.IsNullOrEmpty(name) || !options.Query.IsMatch(name)) continue;
                // Member rows repeat the object's reference, name, type and id, carry the member
                // name as MemberName, extend the object's path through AppendPathStep, and take
                // flags from memberFlags and a declaration where declarationOf has one.
                yield return new SymbolsQueryResult(oref, objectName, objectType, objectId, kind, name,
                    AppendPathStep(objPath, m, stepKind, name), FSharpValueOption<string>.NewValueSome(name),
                    memberFlags(m, objFlags), declarationOf(m));
            }
        }
    }

    /// <summary>Reads the properties an object node was indexed with (the first one of a name wins).</summary>
    internal sealed class ObjectProperties
    {
        /// <summary>
        /// The node whose Properties list is searched; the wrapper keeps no other state, so each Of
        /// call only allocates this small holder.
        /// </summary>
        private readonly ObjectIndexNode<Unit> node;
        private ObjectProperties(ObjectIndexNode<Unit> node) { this.node = node; }
        internal static ObjectProperties Of(ObjectIndexNode<Unit> node) => new ObjectProperties(node);

        /// <summary>
        /// Walks Properties in list order and returns the first value TryGetStringProperty finds
        /// for the name, so of two matching entries the earlier wins; an empty list or no match
        /// gives None (null).
        /// </summary>
        internal FSharpOption<string> TryFindStringProperty(string name)
        {
            foreach (ObjectIndexNode.PropertyIndexNode<Unit> p in node.Properties)
            {
                FSharpOption<string> value = Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetStringProperty(p.node, name);
                if (value != null) return value;
            }
            return null;
        }
    }

    /// <summary>
    /// The object type a reference names.
    /// </summary>
    internal static ObjectType objectTypeOfRef(ObjectReference oref)
    {
        return oref.Type;
    }

    /// <summary>
    /// Maps each of the nine object types to the symbol kind of the same name; any other ObjectType
    /// value throws MatchFailureException, which would surface from run for an object of such a
    /// type.
    /// </summary>
    internal static SymbolKind symbolKindOfObjectType(ObjectType ot)
    {
        switch (ot)
        {
            case ObjectType.Codeunit: return SymbolKind.Codeunit;
            case ObjectType.Dataport: return SymbolKind.Dataport;
            case ObjectType.Form: return SymbolKind.Form;
            case ObjectType.MenuSuite: return SymbolKind.MenuSuite;
            case ObjectType.Page: return SymbolKind.Page;
            case ObjectType.Query: return SymbolKind.Query;
            case ObjectType.Report: return SymbolKind.Report;
            case ObjectType.Table: return SymbolKind.Table;
            case ObjectType.XmlPort: return SymbolKind.XmlPort;
            default: throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForCAL\\src\\Services\\WorkspaceQuery\\SymbolsQuery.fs", 83, 14);
        }
    }

    /// <summary>
    /// Counts the SymbolKind union tags 0 through 8 as object kinds and every other tag as a member
    /// kind; this split decides in run whether member lists are built at all.
    /// </summary>
    internal static bool isObjectKind(SymbolKind kind)
    {
        switch (kind.Tag)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
                return true;

            default: return false;
        }
    }

    /// <summary>
    /// Gives the name run matches the query against: a declaration node's identifier, an event
    /// node's second id, and an empty string for anything else, which run then skips. The
    /// declaration case is tested first, so a node fitting both cases takes its identifier.
    /// </summary>
    internal static string memberName(object node)
    {
        switch (node)
        {
            case ObjectIndexNode.IDeclarationIndexNode<Unit> node2: return node2.Identifier.Name;
            case ObjectIndexNode.EventIndexNode<Unit> n: return n.id2.Name;
            default: return "";
        }
    }

    /// <summary>
    /// Procedures get their own publisher and subscriber flags, with IsLocal true whenever the
    /// scope is not global, and keep every object-level flag; any other member returns the object's
    /// flags unchanged, so a field row reports IsLocal false and its object's obsolete state.
    /// </summary>
    internal static SymbolsQueryFlags memberFlags(object m, SymbolsQueryFlags objF)
    {
        switch (m)
        {
            case ObjectIndexNode.ProcedureIndexNode<Unit> node:
                return new SymbolsQueryFlags(
                    node.IsEventPublisher,
                    node.IsEventSubscriber,
                    !node.Scope.IsGlobal,
                    objF.obsoleteState,
                    objF.subType,
                    objF.pageType,
                    objF.isProcessingOnly,
                    objF.isGlobalTable,
                    objF.isSingleInstance,
                    objF.hasNoRequestPage,
                    objF.versionList);

            default: return objF;
        }
    }

    /// <summary>
    /// Only fields, procedures and events carry a declaration; keys, variables and triggers get
    /// ValueNone, as object rows do.
    /// </summary>
    internal static FSharpValueOption<SymbolDeclaration> declarationOf(object m)
    {
        switch (m)
        {
            case ObjectIndexNode.FieldIndexNode<Unit> f:
                return FSharpValueOption<SymbolDeclaration>.NewValueSome(SymbolDeclaration.NewField(f));

            case ObjectIndexNode.ProcedureIndexNode<Unit> p:
                return FSharpValueOption<SymbolDeclaration>.NewValueSome(SymbolDeclaration.NewProcedure(p));

            case ObjectIndexNode.EventIndexNode<Unit> e:
                return FSharpValueOption<SymbolDeclaration>.NewValueSome(SymbolDeclaration.NewEvent(e));

            default:
                return FSharpValueOption<SymbolDeclaration>.ValueNone;
        }
    }

    /// <summary>
    /// Returns a property value only when it says something: a missing property, a blank value, or
    /// "No" or "Normal" in any case all give None. For example PageType "Card" gives Some "Card",
    /// while SubType "normal" gives None.
    /// </summary>
    internal static FSharpOption<string> tryObjectProperty(ObjectIndexNode<Unit> node, string name)
    {
        FSharpOption<string> rawOption = ObjectProperties.Of(node).TryFindStringProperty(name);

        if (rawOption == null)
            return null;

        string v = rawOption.Value;

        if (!string.IsNullOrWhiteSpace(v) && !string.Equals(v, "No", StringComparison.OrdinalIgnoreCase) && !string.Equals(v, "Normal", StringComparison.OrdinalIgnoreCase))
            return FSharpOption<string>.Some(v);

        return null;
    }

    /// <summary>
    /// Unlike tryObjectProperty, keeps every value exactly as found, blank and "No" included; run
    /// uses it for the Version List filter.
    /// </summary>
    internal static FSharpOption<string> rawProperty(ObjectIndexNode<Unit> node, string name)
    {
        return ObjectProperties.Of(node).TryFindStringProperty(name);
    }

    /// <summary>
    /// True only when the property exists and equals expected ignoring case; a missing property
    /// counts as false. For example DataPerCompany "no" tested against "No" gives true.
    /// </summary>
    internal static bool boolProperty(ObjectIndexNode<Unit> node, string name, string expected)
    {
        FSharpOption<string> val = ObjectProperties.Of(node).TryFindStringProperty(name);

        if (val == null)
            return false;

        return string.Equals(val.Value, expected, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Builds the object-level flags from the node's properties. The event and locality flags are
    /// always false here; memberFlags sets them for procedure rows.
    /// </summary>
    public static SymbolsQueryFlags objectFlags(ObjectIndexNode<Unit> node)
    {
        bool isEventPublisher = false, isEventSubscriber = false, isLocal = false;

        // The raw ObsoleteState goes through ObsoleteStateParser, so case and surrounding spaces
        // do not matter, and unknown text gives None.
        FSharpOption<string> rawOption = ObjectProperties.Of(node).TryFindStringProperty("ObsoleteState");

        FSharpOption<ObsoleteState> obsRaw = rawOption != null
            ? ObsoleteStateParser.Instance.Invoke(rawOption.Value)
            : null;

        // A parsed No is turned into None, so the flag holds a value only for Pending,
        // PendingMove, Moved or Removed.
        FSharpOption<ObsoleteState> obsoleteState = obsRaw != null && !obsRaw.Value.Equals(ObsoleteState.No, LanguagePrimitives.GenericEqualityComparer)
            ? FSharpOption<ObsoleteState>.Some(obsRaw.Value)
            : null;

        // Both spellings are tried in turn and the first with a meaningful value wins; when both
        // give None the flag is None.
        FSharpOption<string> subType = tryObjectProperty(node, "Subtype") ?? tryObjectProperty(node, "SubType");

        FSharpOption<string> pageType = tryObjectProperty(node, "PageType");
        // ProcessingOnly and SingleInstance set their flags only on a Yes, in any letter case.
        bool isProcessingOnly = boolProperty(node, "ProcessingOnly", "Yes");
        // These two flags read inverted properties: DataPerCompany "No" sets IsGlobalTable and
        // UseRequestPage "No" sets HasNoRequestPage; any other value, or no property, leaves them
        // false.
        bool isGlobalTable = boolProperty(node, "DataPerCompany", "No");
        bool isSingleInstance = boolProperty(node, "SingleInstance", "Yes");
        bool hasNoRequestPage = boolProperty(node, "UseRequestPage", "No");
        FSharpOption<string> verListRaw = ObjectProperties.Of(node).TryFindStringProperty("Version List");

        // The raw Version List text is tokenized as found, blank values included.
        FSharpOption<VersionList.ParsedVersionList> parsedVersionList = verListRaw != null
            ? FSharpOption<VersionList.ParsedVersionList>.Some(VersionList.tokenize(verListRaw.Value))
            : null;

        // The parse is kept only when its Tags list is non-empty (a non-empty F# list has a
        // non-null tail), so a blank or tag-less Version List gives None.
        FSharpOption<VersionList.ParsedVersionList> versionList = parsedVersionList != null && parsedVersionList.Value.Tags.TailOrNull != null
            ? FSharpOption<VersionList.ParsedVersionList>.Some(parsedVersionList.Value)
            : null;

        return new SymbolsQueryFlags(isEventPublisher, isEventSubscriber, isLocal, obsoleteState, subType, pageType, isProcessingOnly, isGlobalTable, isSingleInstance, hasNoRequestPage, versionList);
    }

    /// <summary>
    /// Folds the host steps onto the object path from left to right, starting from Some objPath;
    /// HostPathFolder adds one step per addressable step, and once the path becomes None it stays
    /// None. With no steps the result is Some objPath unchanged.
    /// </summary>
    internal static FSharpOption<PrismPath> tryHostPath(WorkspaceSymbolIndex symbols, PrismPath objPath, FSharpList<TriggerHostStep> steps)
    {
        return ListModule.Fold<TriggerHostStep, FSharpOption<PrismPath>>(new HostPathFolder(symbols), FSharpOption<PrismPath>.Some(objPath), steps);
    }

    /// <summary>
    /// Converts a value option to a reference option: tag 1 is ValueSome and becomes Some, and
    /// ValueNone becomes null, the None form.
    /// </summary>
    internal static FSharpOption<ObsoleteState> ToObsoleteStateOption(FSharpValueOption<ObsoleteState> voption)
    {
        if (voption.Tag == 1)
        {
            return FSharpOption<ObsoleteState>.Some(voption.Item);
        }

        return null;
    }

    /// <summary>
    /// Walks the list cell by cell and stops at the empty list, whose tail is null, so an empty
    /// list returns false. For example Field checked against [Table; Field] returns true on the
    /// second cell.
    /// </summary>
    internal static bool AnyKindMatches<T>(SymbolKind value, T arg, FSharpList<SymbolKind> kinds)
    {
        for (FSharpList<SymbolKind> rest = kinds; rest.TailOrNull != null; rest = rest.TailOrNull)
        {
            if (KindEquals(value, rest.HeadOrDefault))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Same walk as AnyKindMatches, with the same KindEquals comparison. An empty list returns false here
    /// too.
    /// </summary>
    internal static bool AnyKindMatchesBy<T>(SymbolKind kind, T arg, FSharpList<SymbolKind> kinds)
    {
        for (FSharpList<SymbolKind> rest = kinds; rest.TailOrNull != null; rest = rest.TailOrNull)
        {
            if (KindEquals(kind, rest.HeadOrDefault))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Events get two steps: an Event step named by the event's first id, then a step of the given
    /// kind named n, which for events is the second id taken by memberName. For example an event
    /// with ids A and B under codeunit X gives X, then Event A, then Event B; every other member
    /// gets one step.
    /// </summary>
    internal static PrismPath AppendPathStep(PrismPath objPath, object m, PrismPathStepKind stepKind, string n)
    {
        switch (m)
        {
            case ObjectIndexNode.EventIndexNode<Unit> e:
                PrismPath pathWithEvent = objPath.Add(PrismPathStepKind.Event, e.id1.Name);

                return pathWithEvent.Add(stepKind, n);

            default:
                return objPath.Add(stepKind, n);
        }
    }

    /// <summary>
    /// Input record of run: the index to search, the query regex for symbol names, the kind list
    /// (empty for all kinds), and optional object-name regex, id ranges and version-list regex. run
    /// calls the query regex without a null check, so it must be set.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SymbolsQueryOptions
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceSymbolIndex symbolIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Regex queryPattern;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<SymbolKind> kindFilter;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<Regex> objectNameFilter;

        /// <summary>
        /// Each tuple is (from, to) with both ends inclusive; None on either side leaves that side
        /// open.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Tuple<FSharpOption<int>, FSharpOption<int>>> objectIdRanges;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<Regex> objectVersionListFilter;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WorkspaceSymbolIndex Symbols
        {
            [DebuggerNonUserCode]
            get
            {
                return symbolIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Regex Query
        {
            [DebuggerNonUserCode]
            get
            {
                return queryPattern;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<SymbolKind> Kinds
        {
            [DebuggerNonUserCode]
            get
            {
                return kindFilter;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<Regex> ObjectNameFilter
        {
            [DebuggerNonUserCode]
            get
            {
                return objectNameFilter;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpList<Tuple<FSharpOption<int>, FSharpOption<int>>> ObjectIdRanges
        {
            [DebuggerNonUserCode]
            get
            {
                return objectIdRanges;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<Regex> ObjectVersionListFilter
        {
            [DebuggerNonUserCode]
            get
            {
                return objectVersionListFilter;
            }
        }

        /// <summary>
        /// Stores the arguments as given, with no validation.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolsQueryOptions))]
        public SymbolsQueryOptions(WorkspaceSymbolIndex symbols, Regex query, FSharpList<SymbolKind> kinds, FSharpOption<Regex> objectNameFilter, FSharpList<Tuple<FSharpOption<int>, FSharpOption<int>>> objectIdRanges, FSharpOption<Regex> objectVersionListFilter)
        {
            symbolIndex = symbols;
            queryPattern = query;
            kindFilter = kinds;
            this.objectNameFilter = objectNameFilter;
            this.objectIdRanges = objectIdRanges;
            this.objectVersionListFilter = objectVersionListFilter;
        }

        /// <summary>
        /// Renders the record with F#'s "%+A" structured formatting.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SymbolsQueryOptions, string>, Unit, string, string, SymbolsQueryOptions>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Flags attached to each row: the first three describe a procedure, the rest come from the
    /// owning object's properties as read by objectFlags. A None option means the property was
    /// missing or carried no meaningful value.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SymbolsQueryFlags
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isEventPublisher;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isEventSubscriber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isLocal;

        /// <summary>
        /// None unless the object's ObsoleteState parses to something other than No.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<ObsoleteState> obsoleteState;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> subType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> pageType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isProcessingOnly;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isGlobalTable;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isSingleInstance;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool hasNoRequestPage;

        /// <summary>
        /// Present only when the Version List parsed to at least one tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<VersionList.ParsedVersionList> versionList;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool IsEventPublisher
        {
            [DebuggerNonUserCode]
            get
            {
                return isEventPublisher;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool IsEventSubscriber
        {
            [DebuggerNonUserCode]
            get
            {
                return isEventSubscriber;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool IsLocal
        {
            [DebuggerNonUserCode]
            get
            {
                return isLocal;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<ObsoleteState> ObsoleteState
        {
            [DebuggerNonUserCode]
            get
            {
                return obsoleteState;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<string> SubType
        {
            [DebuggerNonUserCode]
            get
            {
                return subType;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<string> PageType
        {
            [DebuggerNonUserCode]
            get
            {
                return pageType;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public bool IsProcessingOnly
        {
            [DebuggerNonUserCode]
            get
            {
                return isProcessingOnly;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public bool IsGlobalTable
        {
            [DebuggerNonUserCode]
            get
            {
                return isGlobalTable;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public bool IsSingleInstance
        {
            [DebuggerNonUserCode]
            get
            {
                return isSingleInstance;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public bool HasNoRequestPage
        {
            [DebuggerNonUserCode]
            get
            {
                return hasNoRequestPage;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpOption<VersionList.ParsedVersionList> VersionList
        {
            [DebuggerNonUserCode]
            get
            {
                return versionList;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolsQueryFlags))]
        public SymbolsQueryFlags(bool isEventPublisher, bool isEventSubscriber, bool isLocal, FSharpOption<ObsoleteState> obsoleteState, FSharpOption<string> subType, FSharpOption<string> pageType, bool isProcessingOnly, bool isGlobalTable, bool isSingleInstance, bool hasNoRequestPage, FSharpOption<VersionList.ParsedVersionList> versionList)
        {
            this.isEventPublisher = isEventPublisher;
            this.isEventSubscriber = isEventSubscriber;
            this.isLocal = isLocal;
            this.obsoleteState = obsoleteState;
            this.subType = subType;
            this.pageType = pageType;
            this.isProcessingOnly = isProcessingOnly;
            this.isGlobalTable = isGlobalTable;
            this.isSingleInstance = isSingleInstance;
            this.hasNoRequestPage = hasNoRequestPage;
            this.versionList = versionList;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SymbolsQueryFlags, string>, Unit, string, string, SymbolsQueryFlags>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Union of the declaration nodes a result can point at: a field, a procedure or an event, with
    /// Tag values 0, 1 and 2 in that order.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [NoEquality]
    [NoComparison]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class SymbolDeclaration
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolDeclaration))]
        [DebuggerNonUserCode]
        internal SymbolDeclaration()
        {
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static SymbolDeclaration NewField(ObjectIndexNode.FieldIndexNode<Unit> item)
        {
            return new Field(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsField
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Field;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static SymbolDeclaration NewProcedure(ObjectIndexNode.ProcedureIndexNode<Unit> item)
        {
            return new Procedure(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsProcedure
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Procedure;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static SymbolDeclaration NewEvent(ObjectIndexNode.EventIndexNode<Unit> item)
        {
            return new Event(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsEvent
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Event;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;

                // Event is tested first, then Procedure; any other instance gives 0, the Field
                // case.
                if (this is Event)
                {
                    result = 2;
                }
                else
                {
                    result = (this is Procedure) ? 1 : 0;
                }

                return result;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SymbolDeclaration, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SymbolDeclaration, string>, Unit, string, string, SymbolDeclaration>("%+A")).Invoke(this);
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(FieldDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Field : SymbolDeclaration
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.FieldIndexNode<Unit> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolDeclaration))]
            [DebuggerNonUserCode]
            internal Field(ObjectIndexNode.FieldIndexNode<Unit> item)
                : base()
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ObjectIndexNode.FieldIndexNode<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ProcedureDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Procedure : SymbolDeclaration
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.ProcedureIndexNode<Unit> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolDeclaration))]
            [DebuggerNonUserCode]
            internal Procedure(ObjectIndexNode.ProcedureIndexNode<Unit> item)
                : base()
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public ObjectIndexNode.ProcedureIndexNode<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(EventDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Event : SymbolDeclaration
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.EventIndexNode<Unit> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolDeclaration))]
            [DebuggerNonUserCode]
            internal Event(ObjectIndexNode.EventIndexNode<Unit> item)
                : base()
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public ObjectIndexNode.EventIndexNode<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger proxies that show a case's Item in place of its hidden backing field.
        /// </summary>
        [SpecialName]
        internal class FieldDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Field _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolDeclaration))]
            [DebuggerNonUserCode]
            public FieldDebugView(Field obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ObjectIndexNode.FieldIndexNode<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        [SpecialName]
        internal class ProcedureDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Procedure _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolDeclaration))]
            [DebuggerNonUserCode]
            public ProcedureDebugView(Procedure obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public ObjectIndexNode.ProcedureIndexNode<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        [SpecialName]
        internal class EventDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Event _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolDeclaration))]
            [DebuggerNonUserCode]
            public EventDebugView(Event obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public ObjectIndexNode.EventIndexNode<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }

    /// <summary>
    /// One row produced by run, used for objects and members alike. Object rows have MemberName and
    /// Declaration as ValueNone and Name equal to ObjectName; member rows repeat their object's
    /// reference, name, type and id.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SymbolsQueryResult
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ObjectReference objectRef;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string objectName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ObjectType objectType;

        /// <summary>
        /// None when the index gives no numeric id for the object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<int> objectId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SymbolKind kind;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PrismPath path;

        /// <summary>
        /// Some name for member rows and ValueNone for object rows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpValueOption<string> memberName2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SymbolsQueryFlags flags;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpValueOption<SymbolDeclaration> declaration;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ObjectReference ObjectRef
        {
            [DebuggerNonUserCode]
            get
            {
                return objectRef;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ObjectName
        {
            [DebuggerNonUserCode]
            get
            {
                return objectName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ObjectType ObjectType
        {
            [DebuggerNonUserCode]
            get
            {
                return objectType;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<int> ObjectId
        {
            [DebuggerNonUserCode]
            get
            {
                return objectId;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public SymbolKind Kind
        {
            [DebuggerNonUserCode]
            get
            {
                return kind;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Name
        {
            [DebuggerNonUserCode]
            get
            {
                return name;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public PrismPath Path
        {
            [DebuggerNonUserCode]
            get
            {
                return path;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpValueOption<string> MemberName
        {
            [DebuggerNonUserCode]
            get
            {
                return memberName2;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public SymbolsQueryFlags Flags
        {
            [DebuggerNonUserCode]
            get
            {
                return flags;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpValueOption<SymbolDeclaration> Declaration
        {
            [DebuggerNonUserCode]
            get
            {
                return declaration;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolsQueryResult))]
        public SymbolsQueryResult(ObjectReference objectRef, string objectName, ObjectType objectType, FSharpOption<int> objectId, SymbolKind kind, string name, PrismPath path, FSharpValueOption<string> memberName, SymbolsQueryFlags flags, FSharpValueOption<SymbolDeclaration> declaration)
        {
            this.objectRef = objectRef;
            this.objectName = objectName;
            this.objectType = objectType;
            this.objectId = objectId;
            this.kind = kind;
            this.name = name;
            this.path = path;
            memberName2 = memberName;
            this.flags = flags;
            this.declaration = declaration;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SymbolsQueryResult, string>, Unit, string, string, SymbolsQueryResult>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Function object used by objectFlags: parses text with ParseObsoleteState and turns the value
    /// option into a reference option; it holds no state, so the one shared Instance serves every
    /// call.
    /// </summary>
    [Serializable]
    internal sealed class ObsoleteStateParser : FSharpFunc<string, FSharpOption<ObsoleteState>>
    {
        [DebuggerNonUserCode]
        internal ObsoleteStateParser()
        {
        }

        public override FSharpOption<ObsoleteState> Invoke(string x)
        {
            return ToObsoleteStateOption(ParseObsoleteState(x));
        }

        internal static readonly ObsoleteStateParser Instance = new ObsoleteStateParser();
    }

    /// <summary>
    /// Step function for tryHostPath's fold; it keeps the index so data item steps can be named.
    /// </summary>
    [Serializable]
    internal sealed class HostPathFolder : OptimizedClosures.FSharpFunc<FSharpOption<PrismPath>, TriggerHostStep, FSharpOption<PrismPath>>
    {
        public WorkspaceSymbolIndex symbols;

        [DebuggerNonUserCode]
        internal HostPathFolder(WorkspaceSymbolIndex symbols)
        {
            this.symbols = symbols;
        }

        public override FSharpOption<PrismPath> Invoke(FSharpOption<PrismPath> path, TriggerHostStep step)
        {
            FSharpOption<Tuple<PrismPathStepKind, string>> stepOpt;

            // A data item step is named by dataItemNameOrTableName from its declared name and
            // table, and falls back to the table reference's Format text when that gives None.
            if (step is TriggerHostStep.DataItem dataItem)
            {
                ObjectReference table = dataItem.Table;
                FSharpOption<string> resolvedName = NodePathContextBuilder.dataItemNameOrTableName(symbols, dataItem.DeclaredName, table);
                string name = resolvedName != null ? resolvedName.Value : table.Format;

                stepOpt = FSharpOption<Tuple<PrismPathStepKind, string>>.Some(Tuple.Create(PrismPathStepKind.DataItem, name));
            }
            else if (step.IsUnaddressable)
            {
                // An unaddressable step yields no step, which turns the path into None below.
                stepOpt = null;
            }
            else
            {
                // Any other step is read as a Named step and contributes its own kind and value.
                TriggerHostStep.Named named = (TriggerHostStep.Named)step;

                stepOpt = FSharpOption<Tuple<PrismPathStepKind, string>>.Some(Tuple.Create(named.Kind, named.Value));
            }

            // A step is added only while the path so far exists and the step's name is not blank;
            // otherwise the result is None and stays so for every later step. For example Some R,
            // then a DataItem named Customer, then a Named step with a blank value ends as None.
            if (path != null && stepOpt != null && !string.IsNullOrWhiteSpace(stepOpt.Value.Item2))
                return FSharpOption<PrismPath>.Some(path.Value.Add(stepOpt.Value.Item1, stepOpt.Value.Item2));

            return null;
        }
    }

    /// <summary>
    /// Predicate form of isObjectKind; the shared Instance holds no state.
    /// </summary>
    [Serializable]
    internal sealed class ObjectKindPredicate : FSharpFunc<SymbolKind, bool>
    {
        [DebuggerNonUserCode]
        internal ObjectKindPredicate()
        {
        }

        public override bool Invoke(SymbolKind kind)
        {
            return isObjectKind(kind);
        }

        internal static readonly ObjectKindPredicate Instance = new ObjectKindPredicate();
    }

    /// <summary>
    /// Negation of isObjectKind, which run uses to decide whether any requested kind is a member
    /// kind.
    /// </summary>
    [Serializable]
    internal sealed class NonObjectKindPredicate : FSharpFunc<SymbolKind, bool>
    {
        [DebuggerNonUserCode]
        internal NonObjectKindPredicate()
        {
        }

        public override bool Invoke(SymbolKind x)
        {
            return !isObjectKind(x);
        }

        internal static readonly NonObjectKindPredicate Instance = new NonObjectKindPredicate();
    }

    /// <summary>
    /// Tests one (from, to) id range, both ends inclusive and None meaning open. For example id
    /// 50100 passes (Some 50000, None), fails (Some 50000, Some 50099) on the upper end, and fails
    /// (Some 60000, Some 69999) on the lower end.
    /// </summary>
    [Serializable]
    internal sealed class ObjectIdRangeMatcher : FSharpFunc<Tuple<FSharpOption<int>, FSharpOption<int>>, bool>
    {
        /// <summary>
        /// The object id every range is tested against, set once per object in run.
        /// </summary>
        public int id;

        [DebuggerNonUserCode]
        internal ObjectIdRangeMatcher(int id)
        {
            this.id = id;
        }

        public override bool Invoke(Tuple<FSharpOption<int>, FSharpOption<int>> range)
        {
            FSharpOption<int> from = range.Item1;
            FSharpOption<int> to = range.Item2;

            // A lower bound above the id rejects at once; an equal bound passes, so id 50000 fits
            // a range starting at 50000.
            if (from != null && from.Value > id)
                return false;

            if (to == null)
                return true;

            return id <= to.Value;
        }
    }

    /// <summary>
    /// Trigger predicate: true when the query regex matches the trigger's identifier, and otherwise
    /// the stored objVersionListOk decides, so with objVersionListOk true every trigger passes.
    /// </summary>
    [Serializable]
    internal sealed class TriggerNameFilter : FSharpFunc<ObjectIndexNode.TriggerIndexNode<Unit>, bool>
    {
        public SymbolsQueryOptions opts;
        public bool objVersionListOk;

        [DebuggerNonUserCode]
        internal TriggerNameFilter(SymbolsQueryOptions opts, bool objVersionListOk)
        {
            this.opts = opts;
            this.objVersionListOk = objVersionListOk;
        }

        public override bool Invoke(ObjectIndexNode.TriggerIndexNode<Unit> t)
        {
            // The trigger node is read through its declaration interface to reach the identifier
            // name.
            if (opts.queryPattern.IsMatch(((ObjectIndexNode.IDeclarationIndexNode<Unit>)t).Identifier.Name))
                return true;

            return objVersionListOk;
        }
    }

    /// <summary>
    /// Keeps a name only when its count is above one: ("OnRun", 2) gives Some "OnRun" and ("OnRun",
    /// 1) gives None.
    /// </summary>
    [Serializable]
    internal sealed class RepeatedNameSelector : FSharpFunc<Tuple<string, int>, FSharpOption<string>>
    {
        [DebuggerNonUserCode]
        internal RepeatedNameSelector()
        {
        }

        public override FSharpOption<string> Invoke(Tuple<string, int> nameAndCount)
        {
            string name = nameAndCount.Item1;
            int count = nameAndCount.Item2;

            if (count > 1)
                return FSharpOption<string>.Some(name);

            return null;
        }

        internal static readonly RepeatedNameSelector Instance = new RepeatedNameSelector();
    }

    /// <summary>
    /// Projects the third element of a (string, path, string) triple; the shared Instance holds no
    /// state.
    /// </summary>
    [Serializable]
    internal sealed class ThirdStringSelector : FSharpFunc<Tuple<string, PrismPath, string>, string>
    {
        [DebuggerNonUserCode]
        internal ThirdStringSelector()
        {
        }

        public override string Invoke(Tuple<string, PrismPath, string> triple)
        {
            return triple.Item3;
        }

        internal static readonly ThirdStringSelector Instance = new ThirdStringSelector();
    }
}
