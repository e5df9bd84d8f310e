/*
 * Holds shared state and small F# function wrappers for JSON formatting. PathFormatter and its
 * three nested wrappers split a curried four-argument function into its parameters: a string, a
 * long, a JsonTokenType and a string. Each Invoke applies one argument to the wrapped function and
 * wraps the partial result in the next stage. StringFormatter ends the chain and returns the final
 * string. PropertyNameMatcher is a predicate that selects positioned properties by name.
 */
using System;
using System.Text.Json;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.IO;
using Vallavan.Basis;

namespace Helpers;

internal static class JsonFormatHelpers {
  /// <summary>
  /// The manager is built on the first read of Value, through PositionedJson.MemoryManagerFactory.
  /// That factory subscribes the manager's usage reports to the log, and later reads get that same
  /// manager.
  /// </summary>
  internal static readonly Lazy<RecyclableMemoryStreamManager> MemoryManager =
    LazyExtensions.Create(PositionedJson.MemoryManagerFactory.Instance);

  internal static int Counter;

  internal sealed class StringFormatter : FSharpFunc<string, string> {
    public FSharpFunc<string, string> innerFunction;

    internal StringFormatter(FSharpFunc<string, string> innerFunction) {
      this.innerFunction = innerFunction;
    }

    /// <summary>
    /// The last stage of the chain, which gives the wrapped function's string result unchanged.
    /// </summary>
    public override string Invoke(string value) => innerFunction.Invoke(value);
  }

  internal sealed class TokenTypeFormatter : FSharpFunc<JsonTokenType, FSharpFunc<string, string>> {
    public FSharpFunc<JsonTokenType, FSharpFunc<string, string>> innerFunction;

    internal TokenTypeFormatter(FSharpFunc<JsonTokenType, FSharpFunc<string, string>> innerFunction) {
      this.innerFunction = innerFunction;
    }

    public override FSharpFunc<string, string> Invoke(JsonTokenType tokenType) {
      var next = innerFunction.Invoke(tokenType);
      return new StringFormatter(next);
    }
  }

  internal sealed class OffsetTokenFormatter : FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>> {
    public FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>> innerFunction;

    internal OffsetTokenFormatter(FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>> innerFunction) {
      this.innerFunction = innerFunction;
    }

    /// <summary>
    /// Applies the long argument, then hands the remaining two-argument function on, wrapped so it
    /// can take the token type.
    /// </summary>
    public override FSharpFunc<JsonTokenType, FSharpFunc<string, string>> Invoke(long offset) {
      var next = innerFunction.Invoke(offset);
      return new TokenTypeFormatter(next);
    }
  }

  internal sealed class PathFormatter : FSharpFunc<string, FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>>> {
    public FSharpFunc<string, FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>>> innerFunction;

    internal PathFormatter(FSharpFunc<string, FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>>> innerFunction) {
      this.innerFunction = innerFunction;
    }

    /// <summary>
    /// Entry point of the chain. For example, Invoke("a") gives an OffsetTokenFormatter, whose
    /// Invoke(5) gives a TokenTypeFormatter. Its Invoke(JsonTokenType.String) gives a
    /// StringFormatter, and that one's Invoke("x") returns the original function's result for ("a",
    /// 5, String, "x").
    /// </summary>
    public override FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>> Invoke(string path) {
      var next = innerFunction.Invoke(path);
      return new OffsetTokenFormatter(next);
    }
  }

  internal sealed class PropertyNameMatcher : FSharpFunc<JsonPositionedProperty, bool> {
    public string name;

    internal PropertyNameMatcher(string name) {
      this.name = name;
    }

    /// <summary>
    /// string.Equals compares ordinally and with case, so "Id" does not match "id". Two nulls count
    /// as equal.
    /// </summary>
    public override bool Invoke(JsonPositionedProperty p) => string.Equals(p.Name, name);
  }
}
