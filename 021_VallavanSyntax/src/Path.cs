/*
 * Maps each PrismPathStepKind value to the text and flags used to describe a path step. IsSymbol
 * and Noun pick out the same nine kinds (Codeunit through Dataport). The string functions render a
 * kind in different spellings: asTypeString uses the member spelling, asWord uses spaced display
 * words with "XMLport", and NounAsEmbedded applies the display spelling to the nine kinds only.
 * Three properties hand out shared lookup tables held in static fields. PrismUriScheme supplies
 * the "prism" scheme name and its "prism:" prefix as constants.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Vallavan.Syntax;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class PrismPathStepKindExtension
{
    /// <summary>
    /// Returns the reference stored in kindLookupTable, not a copy, so every caller shares one
    /// dictionary and a change made through one caller is seen by all.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Dictionary<string, PrismPathStepKind> kindLookup
    {
        get
        {
            Dictionary<string, PrismPathStepKind> res = PrismPathStepKindExtension.kindLookupTable;
            return res;
        }
    }

    /// <summary>
    /// Like kindLookup, this hands back the single shared lookup2Table dictionary on each call.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Dictionary<string, PrismPathStepKind> lookup2
    {
        get
        {
            Dictionary<string, PrismPathStepKind> res = PrismPathStepKindExtension.lookup2Table;
            return res;
        }
    }

    /// <summary>
    /// Returns the shared allKindsTable array itself; writing to an element changes what later
    /// callers read.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static PrismPathStepKind[] allKinds
    {
        get
        {
            PrismPathStepKind[] res = PrismPathStepKindExtension.allKindsTable;
            return res;
        }
    }

    /// <summary>
    /// True for exactly nine kinds, the same ones for which Noun returns Some; every other kind,
    /// including any value with no named member, gives false.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsSymbol(PrismPathStepKind x)
    {
        switch (x)
        {
            case PrismPathStepKind.Codeunit:
            case PrismPathStepKind.Table:
            case PrismPathStepKind.Form:
            case PrismPathStepKind.Page:
            case PrismPathStepKind.Report:
            case PrismPathStepKind.MenuSuite:
            case PrismPathStepKind.Query:
            case PrismPathStepKind.XmlPort:
            case PrismPathStepKind.Dataport:
                // Cases stacked without statements share this result, so each of the nine labels
                // above yields true.
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Yields Some with the member spelling for the nine kinds that IsSymbol accepts, so Noun(x) is
    /// Some exactly when IsSymbol(x) is true.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static FSharpOption<string> Noun(PrismPathStepKind x)
    {
        switch (x)
        {
            case PrismPathStepKind.Codeunit:
                return FSharpOption<string>.Some("Codeunit");
            case PrismPathStepKind.Table:
                return FSharpOption<string>.Some("Table");
            case PrismPathStepKind.Form:
                return FSharpOption<string>.Some("Form");
            case PrismPathStepKind.Page:
                return FSharpOption<string>.Some("Page");
            case PrismPathStepKind.Report:
                return FSharpOption<string>.Some("Report");
            case PrismPathStepKind.MenuSuite:
                return FSharpOption<string>.Some("MenuSuite");
            case PrismPathStepKind.Query:
                return FSharpOption<string>.Some("Query");
            case PrismPathStepKind.XmlPort:
                return FSharpOption<string>.Some("XmlPort");
            case PrismPathStepKind.Dataport:
                return FSharpOption<string>.Some("Dataport");
            // A null FSharpOption is how F# represents None, so F# callers see None for every kind
            // outside the nine.
            default:
                return null;
        }
    }

    /// <summary>
    /// Enum.ToString gives the member name, for example "FieldGroup"; a value with no named member
    /// comes back as its number in digits.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static string asString(PrismPathStepKind x)
    {
        return x.ToString();
    }

    /// <summary>
    /// Each listed case returns text equal to its member name, so for named kinds the result
    /// matches asString, for example Dataport gives "Dataport".
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static string asTypeString(PrismPathStepKind x)
    {
        switch (x)
        {
            case PrismPathStepKind.Codeunit:
                return "Codeunit";
            case PrismPathStepKind.Table:
                return "Table";
            case PrismPathStepKind.Form:
                return "Form";
            case PrismPathStepKind.Page:
                return "Page";
            case PrismPathStepKind.Report:
                return "Report";
            case PrismPathStepKind.MenuSuite:
                return "MenuSuite";
            case PrismPathStepKind.Query:
                return "Query";
            case PrismPathStepKind.XmlPort:
                return "XmlPort";
            case PrismPathStepKind.Dataport:
                return "Dataport";
            case PrismPathStepKind.Variable:
                return "Variable";
            case PrismPathStepKind.Parameter:
                return "Parameter";
            case PrismPathStepKind.Procedure:
                return "Procedure";
            case PrismPathStepKind.Event:
                return "Event";
            case PrismPathStepKind.Trigger:
                return "Trigger";
            case PrismPathStepKind.Field:
                return "Field";
            case PrismPathStepKind.Key:
                return "Key";
            case PrismPathStepKind.FieldGroup:
                return "FieldGroup";
            case PrismPathStepKind.Property:
                return "Property";
            case PrismPathStepKind.RequestPage:
                return "RequestPage";
            case PrismPathStepKind.DataItem:
                return "DataItem";
            case PrismPathStepKind.Column:
                return "Column";
            case PrismPathStepKind.Control:
                return "Control";
            case PrismPathStepKind.Action:
                return "Action";
            case PrismPathStepKind.Area:
                return "Area";
            case PrismPathStepKind.Section:
                return "Section";
            case PrismPathStepKind.RequestForm:
                return "RequestForm";
            case PrismPathStepKind.TableElement:
                return "TableElement";
            case PrismPathStepKind.TextElement:
                return "TextElement";
            case PrismPathStepKind.FieldElement:
                return "FieldElement";
            case PrismPathStepKind.TextAttribute:
                return "TextAttribute";
            case PrismPathStepKind.FieldAttribute:
                return "FieldAttribute";
            case PrismPathStepKind.Label:
                return "Label";
            case PrismPathStepKind.MenuNode:
                return "MenuNode";
            // Any kind not listed, including an undefined numeric value, falls back to ToString,
            // so the result is still never null.
            default:
                return x.ToString();
        }
    }

    /// <summary>
    /// Produces display words: compound names gain a space, for example FieldGroup gives "Field
    /// Group" and MenuNode gives "Menu Node", while single words stay unchanged.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static string asWord(PrismPathStepKind x)
    {
        switch (x)
        {
            case PrismPathStepKind.Codeunit:
                return "Codeunit";
            case PrismPathStepKind.Table:
                return "Table";
            case PrismPathStepKind.Form:
                return "Form";
            case PrismPathStepKind.Page:
                return "Page";
            case PrismPathStepKind.Report:
                return "Report";
            case PrismPathStepKind.MenuSuite:
                return "MenuSuite";
            case PrismPathStepKind.Query:
                return "Query";
            // Here the display spelling is "XMLport", unlike the "XmlPort" returned by Noun and
            // asTypeString for the same kind.
            case PrismPathStepKind.XmlPort:
                return "XMLport";
            case PrismPathStepKind.Dataport:
                return "Dataport";
            case PrismPathStepKind.Variable:
                return "Variable";
            case PrismPathStepKind.Parameter:
                return "Parameter";
            case PrismPathStepKind.Procedure:
                return "Procedure";
            case PrismPathStepKind.Event:
                return "Event";
            case PrismPathStepKind.Trigger:
                return "Trigger";
            case PrismPathStepKind.Field:
                return "Field";
            case PrismPathStepKind.Key:
                return "Key";
            case PrismPathStepKind.FieldGroup:
                // Each two-word member is split at its inner capital; RequestPage, DataItem,
                // RequestForm and the Element and Attribute kinds follow the same pattern below.
                return "Field Group";
            case PrismPathStepKind.Property:
                return "Property";
            case PrismPathStepKind.RequestPage:
                return "Request Page";
            case PrismPathStepKind.DataItem:
                return "Data Item";
            case PrismPathStepKind.Column:
                return "Column";
            case PrismPathStepKind.Control:
                return "Control";
            case PrismPathStepKind.Action:
                return "Action";
            case PrismPathStepKind.Area:
                return "Area";
            case PrismPathStepKind.Section:
                return "Section";
            case PrismPathStepKind.RequestForm:
                return "Request Form";
            case PrismPathStepKind.TableElement:
                return "Table Element";
            case PrismPathStepKind.TextElement:
                return "Text Element";
            case PrismPathStepKind.FieldElement:
                return "Field Element";
            case PrismPathStepKind.TextAttribute:
                return "Text Attribute";
            case PrismPathStepKind.FieldAttribute:
                return "Field Attribute";
            case PrismPathStepKind.Label:
                return "Label";
            case PrismPathStepKind.MenuNode:
                return "Menu Node";
            // Kinds without an explicit case fall back to ToString, which keeps the unspaced
            // member spelling.
            default:
                return x.ToString();
        }
    }

    /// <summary>
    /// True for exactly six kinds: DataItem, Control, Action, TableElement, TextElement and
    /// FieldElement; all others return false.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool isKW(PrismPathStepKind x)
    {
        switch (x)
        {
            case PrismPathStepKind.DataItem:
            case PrismPathStepKind.Control:
            case PrismPathStepKind.Action:
            case PrismPathStepKind.TableElement:
            case PrismPathStepKind.TextElement:
            case PrismPathStepKind.FieldElement:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Unlike Noun, this always returns a plain string: the nine kinds that IsSymbol accepts get
    /// the display spelling, and any other kind gets its ToString text instead of None.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static string NounAsEmbedded(PrismPathStepKind x)
    {
        switch (x)
        {
            case PrismPathStepKind.Codeunit:
                return "Codeunit";
            case PrismPathStepKind.Table:
                return "Table";
            case PrismPathStepKind.Form:
                return "Form";
            case PrismPathStepKind.Page:
                return "Page";
            case PrismPathStepKind.Report:
                return "Report";
            case PrismPathStepKind.MenuSuite:
                return "MenuSuite";
            case PrismPathStepKind.Query:
                return "Query";
            // Uses the same "XMLport" spelling as asWord, so for the nine kinds the result equals
            // asWord(x).
            case PrismPathStepKind.XmlPort:
                return "XMLport";
            case PrismPathStepKind.Dataport:
                return "Dataport";
            // Non-symbol kinds fall back to ToString, for example Procedure gives "Procedure" and
            // FieldGroup gives "FieldGroup" without the space that asWord adds.
            default:
                return x.ToString();
        }
    }
}

/// <summary>
/// Holds the scheme constants; AutoOpen lets F# code that opens Vallavan.Syntax use them without
/// naming the module.
/// </summary>
[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class PrismUriScheme
{
    /// <summary>
    /// The bare scheme name, with no trailing colon; Literal makes it a true constant that F# code
    /// can also use in pattern matches.
    /// </summary>
    [Literal]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const string UriScheme = "prism";

    /// <summary>
    /// The scheme followed by the colon that separates it from the rest of a URI, so prefixing
    /// "Table" gives "prism:Table"; keep it equal to UriScheme plus ":".
    /// </summary>
    [Literal]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const string UriSchemePrefix = "prism:";
}
