/*
 * Reads parameter declarations written as JSON in the comment lines of a SPARQL template, checks
 * that a set of bindings names exactly those parameters, and puts each binding's literal text in
 * place of its variable. ReplaceVariables calls ValidateBindings, which reparses the query through
 * ParseSparqlTemplateParameters, TryParseParameterCommentLine and
 * TryParseSparqlTemplateParameterLine before any substitution happens. Literalize turns each bound
 * value into SPARQL text. No state is shared between calls, and a null return stands for F# None
 * throughout.
 */
namespace Vallavan.Graph.Sparql;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Basis;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;

[RequireQualifiedAccess]
public static partial class SparqlMetadata {
  /// <summary>
  /// Only the "type" property picks the parameter kind, compared without regard to case; a missing
  /// or unknown type yields None, so the line declares no parameter.
  /// </summary>
  internal static FSharpOption<SparqlTemplateParameter> TryParseSparqlTemplateParameterLine(JsonElement root, string input, Unit _) {
    if (root.FindProperty("type") is { IsValueSome: true, Value: var type } &&
        type.AsString() is { IsValueSome: true, Value: var typeName } &&
        string.Equals("uri", typeName, StringComparison.OrdinalIgnoreCase)
      ) {
      // A uri parameter without a string "prefix" is dropped entirely rather than declared with no
      // prefix.
      if (root.FindProperty("prefix") is { IsValueSome: true, Value: var prefixValue } &&
          prefixValue.AsString() is { IsValueSome: true, Value: var prefix }
        )
        return FSharpOption<SparqlTemplateParameter>.Some(new(input, SparqlTemplateType.NewUri(prefix)));

      return null;
    }

    if (root.FindProperty("type") is { IsValueSome: true, Value: var literalType } &&
        literalType.AsString() is { IsValueSome: true, Value: var literalTypeName } &&
        string.Equals("literal", literalTypeName, StringComparison.OrdinalIgnoreCase)
      ) {
      // With a string "dataType", the literal carries the parsed XSD name; if that name does not
      // parse, the literal gets None, the same as having no dataType.
      if (root.FindProperty("dataType") is { IsValueSome: true, Value: var dataType } &&
          dataType.AsString() is { IsValueSome: true, Value: var dataTypeName }
        )
        return FSharpOption<SparqlTemplateParameter>.Some(new(input, SparqlTemplateType.NewLiteral(XmlSchemaMetadata.TryParseXsQName(dataTypeName).ToFSharpOption())));

      return FSharpOption<SparqlTemplateParameter>.Some(new(input, SparqlTemplateType.NewLiteral(null)));
    }

    return null;
  }

  public static IEnumerable<SparqlTemplateParameter> ParseSparqlTemplateParameters(string query) =>
    query
      .Split("\n")
      .Select(TryParseParameterCommentLine)
      .Where(parameter => parameter != null)
      .Select(parameter => parameter.Value);

  /// <summary>
  /// A parameter is declared in a comment line of the template, as
  /// <c># { "input": "name", "type": ... }</c>; any other line declares nothing.
  /// </summary>
  static FSharpOption<SparqlTemplateParameter> TryParseParameterCommentLine(string line) {
    // Trimming lets indented comment lines count; the JSON is taken from the first '{' to the end
    // of the line.
    var text = line.Trim();
    if (!text.StartsWith('#'))
      return null;
    var brace = text.IndexOf('{');
    if (brace < 0)
      return null;
    try {
      // Any text after the closing brace makes Parse throw, and the catch below turns that into no
      // parameter.
      using var document = JsonDocument.Parse(text.Substring(brace));
      if (document.RootElement.FindProperty("input") is not { IsValueSome: true, Value: var input } ||
          input.AsString() is not { IsValueSome: true, Value: var inputName })
        return null;
      // A leading ? or $ is removed so "?id" and "id" declare the same name; a name that is empty
      // afterwards is ignored.
      var name = inputName.Trim().TrimStart('?', '$');
      if (name.Length == 0)
        return null;
      return TryParseSparqlTemplateParameterLine(document.RootElement, name, null);
    }
    catch (JsonException) {
      return null;
    }
  }

  /// <summary>
  /// TryGetProperty throws on non-object elements, so the kind is checked first and a non-object
  /// gives ValueNone instead.
  /// </summary>
  static FSharpValueOption<JsonElement> FindProperty(this JsonElement element, string name) =>
    element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var value)
      ? FSharpValueOption<JsonElement>.NewValueSome(value)
      : FSharpValueOption<JsonElement>.ValueNone;

  /// <summary>
  /// Non-string kinds give ValueNone rather than letting GetString throw.
  /// </summary>
  static FSharpValueOption<string> AsString(this JsonElement element) =>
    element.ValueKind == JsonValueKind.String
      ? FSharpValueOption<string>.NewValueSome(element.GetString())
      : FSharpValueOption<string>.ValueNone;

  static FSharpOption<T> ToFSharpOption<T>(this FSharpValueOption<T> value) =>
    value.IsValueSome ? FSharpOption<T>.Some(value.Item) : null;

  /// <summary>
  /// Checks the bindings against the template's declared parameters, then puts the literal of each
  /// binding in place of its variable (<c>?name</c> or <c>$name</c>).
  /// </summary>
  public static string ReplaceVariables(FSharpList<TypedVariableBinding> bindings, string query) {
    // Validation runs before any replacement, so a mismatch throws and no partly substituted query
    // is returned.
    ValidateBindings(bindings, query);
    var result = query;
    foreach (var binding in bindings) {
      var literal = Literalize(binding.Value);
      // \b stops a binding "id" from matching inside "?idx". The evaluator lambda inserts the
      // literal as-is, so a $ in it is not read as a regex substitution.
      result = Regex.Replace(result, @"[?$]" + Regex.Escape(binding.Name) + @"\b", _ => literal);
    }
    return result;
  }

  /// <summary>
  /// Doubles and decimals always get six decimal places with invariant culture, so 1.5 becomes
  /// "1.500000". Backslashes in strings are doubled before quoting.
  /// </summary>
  public static string Literalize(object x) =>
    x switch {
      LiteralizableNodeId litId => $"aln:{litId.nodeId}",
      NodeLabel nodeLabel => $":{SemanticMeta.NodeLabels.Literal(nodeLabel)}",
      NodePropertyName nodePropertyName => $":{SemanticMeta.NodePropertyNames.Literal(nodePropertyName)}",
      EdgeLabel edgeLabel => $":{SemanticMeta.EdgeLabels.Literal(edgeLabel)}",
      EdgePropertyName edgePropertyName => $":{SemanticMeta.EdgePropertyNames.Literal(edgePropertyName)}",
      bool b => b ? "true" : "false",
      ushort u16 => $"{u16}",
      uint u32 => $"{u32}",
      ulong u64 => $"{u64}",
      short i16 => $"{i16}",
      int i32 => $"{i32}",
      long i64 => $"{i64}",
      double f64 => f64.ToString("F6", CultureInfo.InvariantCulture),
      decimal dec => dec.ToString("F6", CultureInfo.InvariantCulture),
      string s => s.Contains("'") ? $"'{s.Replace("\\", "\\\\").Replace("'", "\"")}'" : $"'{s.Replace("\\", "\\\\")}'",
      _ => throw new Exception("Unsupported binding type"),
    };

  /// <summary>
  /// Names are compared as sets, so duplicates collapse; any name found on only one side throws.
  /// </summary>
  public static void ValidateBindings(IEnumerable<TypedVariableBinding> bindings, string query) {
    var parameters = ParseSparqlTemplateParameters(query);
    var parameterNames = new FSharpSet<string>(parameters.Select(param => param.ParameterName));
    var bindingNames = new FSharpSet<string>(bindings.Select(binding => binding.BindingName));

    var symmetricDifference = Vallavan.Basis.Set.symmetricDifference(parameterNames, bindingNames);

    if (symmetricDifference.Count > 0) {
      var msg = $"Non-zero symmetric difference between binding names and template parameter names; eiher some bindings were absent or superfluous (binding names = {bindingNames}; query names = {parameterNames})";
      throw new Exception(msg);
    }
  }
}
