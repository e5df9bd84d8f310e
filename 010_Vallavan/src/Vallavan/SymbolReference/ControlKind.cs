/*
 * Lists twelve control kinds as a serializable byte enum numbered 0 to 11. It also supplies a
 * lookup from int that returns the matching member wrapped in an F# value option, or ValueNone for
 * anything outside that range.
 */
using System;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Microsoft.FSharp.Collections;

using Vallavan.Basis;

namespace Vallavan.SymbolReference
{
  /// <summary>
  /// The explicit numbers are the contract with ToControlKind below. Renumbering a member here
  /// without changing its switch arm would make the two disagree.
  /// </summary>
  [Serializable]
  public enum ControlKind : byte
  {
    Area = 0,
    Group = 1,
    CueGroup = 2,
    Repeater = 3,
    Fixed = 4,
    Grid = 5,
    Part = 6,
    SystemPart = 7,
    Field = 8,
    Label = 9,
    UserControl = 10,
    ChartPart = 11,
  }

  /// <summary>
  /// Unlike ToActionKind, ToControlKind has no this modifier, so it must be called as
  /// ControlKindExtensions.ToControlKind(value) and not on an int.
  /// </summary>
  public static class ControlKindExtensions
  {
    /// <summary>
    /// Creates a ControlKind from an integer.
    /// </summary>
    public static FSharpValueOption<ControlKind> ToControlKind(int value) => value switch
    {
      0 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.Area),
      1 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.Group),
      2 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.CueGroup),
      3 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.Repeater),
      4 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.Fixed),
      5 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.Grid),
      6 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.Part),
      7 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.SystemPart),
      8 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.Field),
      9 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.Label),
      10 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.UserControl),
      11 => FSharpValueOption<ControlKind>.NewValueSome(ControlKind.ChartPart),
      _ => FSharpValueOption<ControlKind>.ValueNone,
    };
  }
}
