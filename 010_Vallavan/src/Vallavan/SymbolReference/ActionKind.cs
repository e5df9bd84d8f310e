/*
 * Defines a serializable, byte-backed set of action kinds and an int extension that maps each
 * value 0 through 7 to its member and any other integer to ValueNone, so callers reading raw
 * numbers never receive an unnamed enum value.
 */
using System;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Microsoft.FSharp.Collections;

using Vallavan.Basis;

namespace Vallavan.SymbolReference
{
  [Serializable]
  public enum ActionKind : byte
  {
    Area = 0,
    Group = 1,
    Action = 2,
    Separator = 3,
    Ref = 4,
    Custom = 5,
    System = 6,
    FileUpload = 7,
  }

  /// <summary>
  /// Matching literal integers rather than casting keeps out-of-range input, such as 8 or -1, from
  /// becoming an undefined ActionKind.
  /// </summary>
  public static class ActionKindExtensions
  {
    /// <summary>
    /// Creates an ActionKind from an integer.
    /// </summary>
    public static FSharpValueOption<ActionKind> ToActionKind(this int value) => value switch
    {
      0 => FSharpValueOption<ActionKind>.NewValueSome(ActionKind.Area),
      1 => FSharpValueOption<ActionKind>.NewValueSome(ActionKind.Group),
      2 => FSharpValueOption<ActionKind>.NewValueSome(ActionKind.Action),
      3 => FSharpValueOption<ActionKind>.NewValueSome(ActionKind.Separator),
      4 => FSharpValueOption<ActionKind>.NewValueSome(ActionKind.Ref),
      5 => FSharpValueOption<ActionKind>.NewValueSome(ActionKind.Custom),
      6 => FSharpValueOption<ActionKind>.NewValueSome(ActionKind.System),
      7 => FSharpValueOption<ActionKind>.NewValueSome(ActionKind.FileUpload),
      _ => FSharpValueOption<ActionKind>.ValueNone,
    };
  }
}
