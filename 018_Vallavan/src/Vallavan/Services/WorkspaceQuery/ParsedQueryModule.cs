/*
 * Turns command-palette text into a ParsedQuery and supplies helpers for matching it. The parse
 * method first tries to read a leading object-type word; ResolveObjectType decides whether that
 * word applies, and parseRest classifies the remaining text as empty, quoted substring, id list,
 * structured object filter or fuzzy query. The helpers fuzzyPart and containsScore work on the
 * results, unwrapping type restrictions and ranking substring hits.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Vallavan.Basis;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ReloadWorkspaceTasks;

namespace Vallavan.Services.WorkspaceQuery;

[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
public static class ParsedQueryModule
{

  /// <summary>
  /// Full keyword table searched first by both tryObjectTypeWord and ResolveObjectType; keys are
  /// compared exactly against the lowercased word.
  /// </summary>
  internal static FSharpList<Tuple<string, ObjectType>> typeWords => WorkspaceQueryPatterns.ObjectTypeParameters;

  // Type keywords comprised solely of letters.
  internal static FSharpList<Tuple<string, ObjectType>> letterOnlyTypeWords => WorkspaceQueryPatterns.ObjectTypeFields;

  public static FSharpOption<ObjectType> tryObjectTypeWord(string word)
  {
    var lower = word.ToLowerInvariant();
    var match =
      ListModule.TryFind(
        FuncConvert.FromFunc<Tuple<string, ObjectType>, bool>(tupledArg =>
        {
            var keyword = tupledArg.Item1;
            var objType = tupledArg.Item2;
            return string.Equals(keyword, lower);
        }),
        typeWords);
    // A word with no matching key gives null, which is F#'s None.
    return match == null ? (FSharpOption<ObjectType>)null : FSharpOption<ObjectType>.Some(match.Value.Item2);
  }

  internal static Regex typeQualified => WorkspaceQueryPatterns.IdentifierPattern;

  internal static Regex idList => WorkspaceQueryPatterns.QualifiedNamePattern;

  /// <summary>True for text in object-filter syntax ("Cust*", "50000..50099", "18|27", "&lt;&gt;18").</summary>
  internal static bool isStructured(string text) => WorkspaceQueryPatterns.StructuredPattern.IsMatch(text);

  /// <summary>
  /// A palette query: a leading type word ("table cust", "cu:80", "t18") restricts the rest to that object type;
  /// otherwise the whole text is parsed as it stands.
  /// </summary>
  public static ParsedQuery parse(string text)
  {
    // A null input is treated as empty text, so it ends up as ParsedQuery.Empty.
    var t = (text ?? "").Trim();
    var m = typeQualified.Match(t);
    if (m.Success)
    {
      var rest = m.Groups["rest"].Value.Trim();
      var objectType = ResolveObjectType(m.Groups["word"].Value, rest);
      // A matched type word keeps both readings: the rest parsed on its own, and the whole trimmed
      // text parsed as if no type word were present.
      if (objectType != null)
        return ParsedQuery.NewOfType(objectType.Value, parseRest(rest), parseRest(t));
    }
    return parseRest(t);
  }

  /// <summary>
  /// Cases are tried in order, so quoting wins over id-list and filter syntax, and fuzzy matching
  /// is the fallback for everything else.
  /// </summary>
  internal static ParsedQuery parseRest(string text)
  {
    var t = text.Trim();
    if (string.Equals(t, ""))
    {
        return ParsedQuery.Empty;
    }
    else if (t.StartsWith('"'))
    {
        // All leading and trailing quotes are stripped, so text made only of quotes gives Empty
        // instead of a Contains with an empty string.
        var s = t.Trim('"');
        if (s is { Length: 0 })
        {
            return ParsedQuery.Empty;
        }
        else
        {
            return ParsedQuery.NewContains(s);
        }
    }
    else if (idList.IsMatch(t))
    {
        // Whitespace runs become "|" so a space-separated list reads as alternatives; for example
        // "18 27" is parsed as "18|27".
        return ParsedQuery.NewIdName(ObjectFilter.Parse(Regex.Replace(t, @"\s+", "|")));
    }
    else if (isStructured(t))
    {
        return ParsedQuery.NewIdName(ObjectFilter.Parse(t));
    }
    else
    {
      return ParsedQuery.NewFuzzy(FuzzyQuery.Parse(t));
    }
  }

  internal static Regex codeLiteral => WorkspaceQueryPatterns.NumericPattern;
  internal static Regex exportHeader => WorkspaceQueryPatterns.DatePattern;
  internal static Regex clientUrl => WorkspaceQueryPatterns.BooleanPattern;
  internal static int idOf(string digits)
  {
    // Text that is not a valid int, including numbers too large for one, maps to int.MaxValue.
    if (int.TryParse(digits, out var value)) { return value; } else { return int.MaxValue; };
  }

  /// <summary>
  /// Loops instead of recursing: an OfType query is replaced by its rest until a Fuzzy query (tag
  /// 1) or another case is reached.
  /// </summary>
  public static FSharpValueOption<FuzzyQuery> fuzzyPart(ParsedQuery query)
  {
    while (true)
    {
      switch (query.Tag)
      {
        case 0:
          return FSharpValueOption<FuzzyQuery>.ValueNone;
        case 1:
          {
            var expr = ((ParsedQuery.Fuzzy)query)._query;
            return FSharpValueOption<FuzzyQuery>.NewValueSome(expr);
          }
        case 2:
          return FSharpValueOption<FuzzyQuery>.ValueNone;
        case 3:
          {
            var rest = ((ParsedQuery.OfType)query)._rest;
            query = rest;
            break;
          }
        case 4:
          return FSharpValueOption<FuzzyQuery>.ValueNone;
        default:
          return FSharpValueOption<FuzzyQuery>.ValueNone;
      }
    }
  }

  /// <summary>
  /// Ranks a case-insensitive substring match: 300 for the whole name, 200 for a prefix, 100
  /// elsewhere, none if absent.
  /// </summary>
  public static FSharpValueOption<int> containsScore(string text, string name)
  {
    var position = name.IndexOf(text, StringComparison.OrdinalIgnoreCase);
    // Subtracting -1 shifts IndexOf's -1 (not found) to case 0 and position 0 to case 1; for
    // example "cust" in "Customer" gives 200, in "Old cust" gives 100.
    switch (position - -1)
    {
      case 0:
        return FSharpValueOption<int>.ValueNone;
      case 1:
        if (name.Length == text.Length)
        {
          return FSharpValueOption<int>.NewValueSome(300);
        }
        return FSharpValueOption<int>.NewValueSome(200);
      default:
        return FSharpValueOption<int>.NewValueSome(100);
    }
  }

  /// <summary>
  /// The word is looked up in typeWords first; only when the rest begins with a digit is a word
  /// from letterOnlyTypeWords accepted.
  /// </summary>
  internal static FSharpOption<ObjectType> ResolveObjectType(string word, string rest)
  {
    var lower = word.ToLowerInvariant();
    var qualified =
      ListModule.TryFind(
        FuncConvert.FromFunc<Tuple<string, ObjectType>, bool>(tupledArg =>
        {
            var keyword = tupledArg.Item1;
            var objType = tupledArg.Item2;
            return string.Equals(keyword, lower);
        }),
        typeWords);
    if (qualified != null)
    {
      return FSharpOption<ObjectType>.Some(qualified.Value.Item2);
    }
    else if (char.IsDigit(rest[0]))
    {
      var bare =
        ListModule.TryFind(
          FuncConvert.FromFunc<Tuple<string, ObjectType>, bool>(tupledArg =>
          {
              var keyword = tupledArg.Item1;
              var objType = tupledArg.Item2;
              return string.Equals(keyword, lower);
          }),
          letterOnlyTypeWords);
      if (bare == null)
      {
        return null;
      }
      else
      {
        return FSharpOption<ObjectType>.Some(bare.Value.Item2);
      }
    }
    else
    {
        return null;
    }
  }
}
