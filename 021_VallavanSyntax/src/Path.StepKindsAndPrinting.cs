using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

public static partial class PrismPathStepKindExtension
{
    internal static readonly PrismPathStepKind[] allKindsTable = Enum.GetValues<PrismPathStepKind>();

    /// <summary>Kinds by their type name (asTypeString), ignoring case.</summary>
    internal static readonly Dictionary<string, PrismPathStepKind> kindLookupTable =
        allKindsTable.ToDictionary(asTypeString, StringComparer.OrdinalIgnoreCase);

    /// <summary>Kinds by their spaced word (asWord), ignoring case.</summary>
    internal static readonly Dictionary<string, PrismPathStepKind> lookup2Table =
        allKindsTable.ToDictionary(asWord, StringComparer.OrdinalIgnoreCase);

    /// <summary>The kind named by a type name or a word, ignoring case.</summary>
    public static FSharpOption<PrismPathStepKind> lookup(string name) =>
        kindLookupTable.TryGetValue(name, out var k) || lookup2Table.TryGetValue(name, out k)
            ? FSharpOption<PrismPathStepKind>.Some(k)
            : null;

    /// <summary>The object kinds, which alone may start a path.</summary>
    public static bool isObjectKind(PrismPathStepKind x) => IsSymbol(x);

    internal static bool isObjectStepKind(PrismPathStepKind x) => IsSymbol(x);

    /// <summary>Whether a step kind is an object kind rather than a named member step.</summary>
    public static bool __ne442bfcca69111e702d734a3(PrismPathStepKind x) => IsSymbol(x);

    /// <summary>Kinds that name a declaration of the object (not a property or a container).</summary>
    internal static bool isDeclarationKind(PrismPathStepKind x) => !IsSymbol(x) && x switch
    {
        PrismPathStepKind.Property or PrismPathStepKind.RequestPage or PrismPathStepKind.RequestForm
            or PrismPathStepKind.Area or PrismPathStepKind.Section => false,
        _ => true,
    };

    /// <summary>The kind as written in a URI: its member name in lower case ("codeunit").</summary>
    internal static string asUriString(PrismPathStepKind x) => asString(x).ToLowerInvariant();

    internal static string typeNameOf(PrismPathStepKind x) => asTypeString(x);

    public static string toObjectNavigationString(PrismPathStepKind x) => asWord(x);

    /// <summary>Nesting kinds (controls in controls, data items in data items) may repeat.</summary>
    public static bool isDefaultOfKind(PrismPathStepKind x) => isKW(x);
}

public partial struct PrismPath
{
    /// <summary>Readable form: the steps in debugger form, joined by " › ".</summary>
    public string PrettyPrint() => string.Join(" › ", _steps.Select(s => s.DebuggerDisplay));

    /// <summary>
    /// The path part of the URI: "kind/value/kind/value", values percent-encoded so parseUri reads
    /// them back.
    /// </summary>
    public override string ToString() => string.Join("/", _steps.Select(s =>
        PrismPathStepKindExtension.asUriString(s._kind) + "/" + escape(s._value is PrismPathStepValue.Index i
            ? i.index.ToString(System.Globalization.CultureInfo.InvariantCulture)
            : ((PrismPathStepValue.Name)s._value).name)));
}
