using System;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace ReloadWorkspaceTasks;

/// <summary>Startup holder of the palette query grammar: type words, flag words and the patterns the parser tests.</summary>
internal static class WorkspaceQueryPatterns
{
    static Tuple<string, ObjectType> T(string word, ObjectType type) => Tuple.Create(word, type);

    /// <summary>Words that name an object type before a query ("table cust", "cu:post").</summary>
    internal static readonly FSharpList<Tuple<string, ObjectType>> ObjectTypeParameters = ListModule.OfArray(new[]
    {
        T("table", ObjectType.Table), T("tab", ObjectType.Table),
        T("codeunit", ObjectType.Codeunit), T("cu", ObjectType.Codeunit), T("cod", ObjectType.Codeunit),
        T("page", ObjectType.Page), T("pag", ObjectType.Page),
        T("report", ObjectType.Report), T("rep", ObjectType.Report),
        T("form", ObjectType.Form), T("frm", ObjectType.Form),
        T("xmlport", ObjectType.XmlPort), T("xml", ObjectType.XmlPort),
        T("query", ObjectType.Query), T("qry", ObjectType.Query),
        T("menusuite", ObjectType.MenuSuite), T("men", ObjectType.MenuSuite),
        T("dataport", ObjectType.Dataport), T("dat", ObjectType.Dataport),
    });

    /// <summary>One-letter type words, accepted only when a number follows ("t18", "c80").</summary>
    internal static readonly FSharpList<Tuple<string, ObjectType>> ObjectTypeFields = ListModule.OfArray(new[]
    {
        T("t", ObjectType.Table), T("c", ObjectType.Codeunit), T("p", ObjectType.Page), T("r", ObjectType.Report),
        T("f", ObjectType.Form), T("x", ObjectType.XmlPort), T("q", ObjectType.Query), T("m", ObjectType.MenuSuite),
        T("d", ObjectType.Dataport),
    });

    /// <summary>A type word and the rest of the query: "table cust", "cu:80", "t18".</summary>
    internal static readonly Regex IdentifierPattern = new(@"^(?<word>[A-Za-z]+)(?:\s*:\s*|\s+|(?=\d))(?<rest>\S.*)$", RegexOptions.CultureInvariant);

    /// <summary>A list of ids and id ranges separated by blanks: "18 27 50000..50099".</summary>
    internal static readonly Regex QualifiedNamePattern = new(@"^\d+(?:\.\.\d*)?(?:\s+\d+(?:\.\.\d*)?)*$", RegexOptions.CultureInvariant);

    internal static readonly Regex NumericPattern = new(@"^-?\d+(?:\.\d+)?$", RegexOptions.CultureInvariant);
    internal static readonly Regex DatePattern = new(@"^\d{1,2}[./-]\d{1,2}[./-]\d{2,4}$", RegexOptions.CultureInvariant);
    internal static readonly Regex BooleanPattern = new(@"^(?:yes|no|true|false)$", RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

    /// <summary>Filter syntax that makes a query an object filter: "|", "&amp;", "*", "?", "..", "&lt;&gt;", a leading "@".</summary>
    internal static readonly Regex StructuredPattern = new(@"[|&*?]|\.\.|<>|^@", RegexOptions.CultureInvariant);

    /// <summary>Runs of blanks.</summary>
    internal static readonly Regex TrailingPattern = new(@"\s+", RegexOptions.CultureInvariant);

    /// <summary>The regex of each object-filter value, built once.</summary>
    internal static readonly ConcurrentDictionary<string, Regex> CompiledPatterns = new(StringComparer.Ordinal);

    /// <summary>The empty pattern: it matches every name (member rows are then picked by kind).</summary>
    internal static readonly Regex WhitespacePattern = new(@"(?:)", RegexOptions.CultureInvariant);

    /// <summary>The member kinds the palette's member library lists.</summary>
    internal static readonly FSharpList<Vallavan.Index.SymbolKind> SymbolKinds = ListModule.OfArray(new[]
    {
        Vallavan.Index.SymbolKind.Field, Vallavan.Index.SymbolKind.Key, Vallavan.Index.SymbolKind.Variable,
        Vallavan.Index.SymbolKind.Procedure, Vallavan.Index.SymbolKind.Trigger, Vallavan.Index.SymbolKind.Event,
    });

    /// <summary>The "is:" flag words and what each selects.</summary>
    internal static readonly FSharpList<Tuple<string, string>> Aliases = ListModule.OfArray(new[]
    {
        Tuple.Create("obsolete", "ObsoleteState is set"),
        Tuple.Create("singleton", "SingleInstance=Yes"),
        Tuple.Create("global", "DataPerCompany=No"),
        Tuple.Create("noprint", "ProcessingOnly=Yes"),
        Tuple.Create("norequest", "UseRequestPage=No"),
        Tuple.Create("local", "local procedure"),
    });

    /// <summary>The filter with nothing set.</summary>
    internal static readonly Vallavan.Services.WorkspaceQuery.PaletteFilter DefaultPaletteFilter = new(
        SetModule.Empty<ObjectType>(), SetModule.Empty<string>(), SetModule.Empty<string>(), SetModule.Empty<string>(),
        false, FSharpList<string>.Empty, FSharpList<string>.Empty, FSharpList<string>.Empty);

    static Tuple<string, FSharpList<string>> G(string word, params string[] iconKeys) => Tuple.Create(word, ListModule.OfArray(iconKeys));

    /// <summary>The member kind words of "k:" (singular, lower case) and the member icon keys each selects.</summary>
    internal static readonly FSharpList<Tuple<string, FSharpList<string>>> CompletionGroups = ListModule.OfArray(new[]
    {
        G("field", "Fields"), G("key", "Keys"), G("variable", "Variables"),
        G("procedure", "Procedures", "EventPublishers", "EventSubscribers"),
        G("trigger", "Triggers"), G("event", "Events"), G("property", "Properties"),
    });

    /// <summary>The object types in the order the palette names them.</summary>
    internal static readonly FSharpList<ObjectType> ObjectTypes = ListModule.OfArray(new[]
    {
        ObjectType.Table, ObjectType.Page, ObjectType.Form, ObjectType.Report, ObjectType.Codeunit,
        ObjectType.XmlPort, ObjectType.Dataport, ObjectType.Query, ObjectType.MenuSuite,
    });

    /// <summary>The object types in the order palette rows sort by; other types sort after them.</summary>
    internal static readonly FSharpList<ObjectType> SystemObjectTypes = ObjectTypes;

    static Vallavan.Services.WorkspaceQuery.PaletteCompletion C(string group, string token, string description) => new(group, token, description);

    /// <summary>The words a "k:" filter takes, grouped for the kind menu.</summary>
    internal static readonly FSharpList<Vallavan.Services.WorkspaceQuery.PaletteCompletion> PaletteCompletions = ListModule.OfArray(new[]
    {
        C("Objects", "object", "Every object type"),
        C("Objects", "table", "Tables"), C("Objects", "page", "Pages"), C("Objects", "form", "Forms"),
        C("Objects", "report", "Reports"), C("Objects", "codeunit", "Codeunits"), C("Objects", "xmlport", "XMLports"),
        C("Objects", "dataport", "Dataports"), C("Objects", "query", "Queries"), C("Objects", "menusuite", "MenuSuites"),
        C("Members", "member", "Every member kind but properties"),
        C("Members", "field", "Fields"), C("Members", "key", "Keys"), C("Members", "variable", "Variables"),
        C("Members", "procedure", "Procedures, event publishers and subscribers"),
        C("Members", "trigger", "Triggers"), C("Members", "event", "Events"), C("Members", "property", "Properties"),
    });

    /// <summary>The "is:" role words (singular, lower case) and the member icon key each selects.</summary>
    internal static readonly FSharpList<Tuple<string, string>> KeywordAliases = ListModule.OfArray(new[]
    {
        Tuple.Create("publisher", "EventPublishers"),
        Tuple.Create("subscriber", "EventSubscribers"),
    });

    /// <summary>A filter token in a query: key, colon and a plain or double-quoted value.</summary>
    internal static readonly Regex SearchPattern = new(@"(?<key>[A-Za-z]+):(?:""(?<value>[^""]*)""|(?<value>\S+))", RegexOptions.CultureInvariant);

    /// <summary>An id range: "50..", "..80", "50..80".</summary>
    internal static readonly Regex ColumnPattern = new(@"^(?<from>\d*)\.\.(?<until>\d*)$", RegexOptions.CultureInvariant);

    /// <summary>A finished filter token (closed by a blank).</summary>
    internal static readonly Regex AttributePattern = Vallavan.Services.WorkspaceQuery.PaletteFilterModule.typedFinishedToken;

    /// <summary>The word being typed at the end of the box.</summary>
    internal static readonly Regex ProcedurePattern = Vallavan.Services.WorkspaceQuery.PaletteFilterModule.typedUnfinishedToken;
}
