/*
 * Holds the three schema-validation flags for input, output and whether output validation throws,
 * as an immutable value compared field by field. Equality, ordering and hashing all read the same
 * three fields, so two configs with equal flags are interchangeable as keys and sort next to each
 * other. A separate enum gives the four states of the host service.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using IcedTasks;
using Json.Schema;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using Vallavan.Services;
using Vallavan.Services.ModelContextProtocol.Data;

namespace Vallavan.Services.ModelContextProtocol;

[Serializable]
public sealed class McpSchemaValidationConfig : IEquatable<McpSchemaValidationConfig>, IComparable<McpSchemaValidationConfig>, IComparable
{
  internal bool inputEnabled;
  internal bool outputEnabled;
  internal bool outputThrows;

  public McpSchemaValidationConfig(bool inputEnabled, bool outputEnabled, bool outputThrows)
  {
    this.inputEnabled = inputEnabled;
    this.outputEnabled = outputEnabled;
    this.outputThrows = outputThrows;
  }

  public bool InputEnabled  => inputEnabled;
  public bool OutputEnabled => outputEnabled;
  public bool OutputThrows  => outputThrows;

  public override string ToString() =>
    "{ InputEnabled = " + (inputEnabled ? "true" : "false") +
    "\n  OutputEnabled = " + (outputEnabled ? "true" : "false") +
    "\n  OutputThrows = " + (outputThrows ? "true" : "false") + " }";

  /// <summary>
  /// Orders by inputEnabled, then outputEnabled, then outputThrows, with false before true; e.g.
  /// (false, true, true) sorts before (true, false, false) because the first field decides. A null
  /// other sorts first.
  /// </summary>
  public int CompareTo(McpSchemaValidationConfig? other)
  {
    if (other is null)
      return 1;

    int result = inputEnabled.CompareTo(other.inputEnabled);
    if (result != 0)
      return result;

    result = outputEnabled.CompareTo(other.outputEnabled);
    if (result != 0)
      return result;

    return outputThrows.CompareTo(other.outputThrows);
  }

  /// <summary>
  /// The explicit cast throws InvalidCastException when obj is some other type; a null obj reaches
  /// the typed overload and returns 1.
  /// </summary>
  public int CompareTo(object? obj) => CompareTo((McpSchemaValidationConfig?)obj);

  public override int GetHashCode()
  {
    int hash = 0;
    // Folds the flags in the order outputThrows, outputEnabled, inputEnabled, shifting the running
    // hash each step so that a flag's position affects the result, not just how many flags are
    // true.
    hash = -1640531527 + ((outputThrows ? 1 : 0) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + ((outputEnabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + ((inputEnabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
    return hash;
  }

  public bool Equals(McpSchemaValidationConfig? other) =>
    other is not null
    && inputEnabled == other.inputEnabled
    && outputEnabled == other.outputEnabled
    && outputThrows == other.outputThrows;

  /// <summary>
  /// Must stay consistent with GetHashCode and CompareTo: all three compare exactly the same three
  /// fields.
  /// </summary>
  public override bool Equals(object? obj) => obj is McpSchemaValidationConfig other && Equals(other);
}

internal enum McpHostServiceStatus
{
  Stopped  = 0,
  Starting = 1,
  Started  = 2,
  Stopping = 3
}
