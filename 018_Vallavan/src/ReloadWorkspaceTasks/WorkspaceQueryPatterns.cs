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
}
