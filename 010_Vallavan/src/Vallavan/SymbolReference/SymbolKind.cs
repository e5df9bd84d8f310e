/*
 * Describes ten change kinds and their three broad groups, and converts between them. Integers
 * enter through TryToChangeKind, which returns ValueNone for anything outside 0 to 9, or through
 * ToChangeKind, which sends such values to FailInvalidChangeKind instead. A ChangeKind then yields
 * its placement through ToPositioning and its group through ToChangeMetakind.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference
{
  /// <summary>
  /// The numbers 0 to 9 must stay in step with the arms of TryToChangeKind, since that method maps
  /// integers by literal value.
  /// </summary>
  [Serializable]
  public enum ChangeKind : byte
  {
    Add = 0,
    AddFirst = 1,
    AddLast = 2,
    AddBefore = 3,
    AddAfter = 4,
    MoveFirst = 5,
    MoveLast = 6,
    MoveBefore = 7,
    MoveAfter = 8,
    Modify = 9,
  }

  [Serializable]
  public enum ChangeMetakind : byte
  {
    Add = 0,
    Modify = 1,
    Move = 2,
  }

  public static partial class ChangeKindExtensions
  {
    /// <summary>
    /// Creates a ChangeKind from an integer.
    /// </summary>
    public static FSharpValueOption<ChangeKind> TryToChangeKind(int value) => value switch
    {
      0 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.Add),
      1 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.AddFirst),
      2 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.AddLast),
      3 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.AddBefore),
      4 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.AddAfter),
      5 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.MoveFirst),
      6 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.MoveLast),
      7 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.MoveBefore),
      8 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.MoveAfter),
      9 => FSharpValueOption<ChangeKind>.NewValueSome(ChangeKind.Modify),
      _ => FSharpValueOption<ChangeKind>.ValueNone,
    };

    /// <summary>
    /// For an unmapped value such as 12, the result comes from FailInvalidChangeKind(12, null) and
    /// not from a default member.
    /// </summary>
    public static ChangeKind ToChangeKind(this int value)
    {
      var change = TryToChangeKind(value);
      return change.IsSome ? change.Value : FailInvalidChangeKind(value, null);
    }

    /// <summary>
    /// Add and Modify carry no placement and give ValueNone. Each Add or Move variant gives the
    /// Positioning named by its suffix, so AddBefore and MoveBefore both give Before. An undefined
    /// value such as (ChangeKind)10 throws ArgumentOutOfRangeException.
    /// </summary>
    public static FSharpValueOption<Positioning> ToPositioning(this ChangeKind c) => c switch
    {
      ChangeKind.Add => FSharpValueOption<Positioning>.ValueNone,
      ChangeKind.AddFirst => FSharpValueOption<Positioning>.NewValueSome(Positioning.First),
      ChangeKind.AddLast => FSharpValueOption<Positioning>.NewValueSome(Positioning.Last),
      ChangeKind.AddBefore => FSharpValueOption<Positioning>.NewValueSome(Positioning.Before),
      ChangeKind.AddAfter => FSharpValueOption<Positioning>.NewValueSome(Positioning.After),
      ChangeKind.MoveFirst => FSharpValueOption<Positioning>.NewValueSome(Positioning.First),
      ChangeKind.MoveLast => FSharpValueOption<Positioning>.NewValueSome(Positioning.Last),
      ChangeKind.MoveBefore => FSharpValueOption<Positioning>.NewValueSome(Positioning.Before),
      ChangeKind.MoveAfter => FSharpValueOption<Positioning>.NewValueSome(Positioning.After),
      ChangeKind.Modify => FSharpValueOption<Positioning>.ValueNone,
      _ => throw new ArgumentOutOfRangeException(nameof(c)),
    };

    /// <summary>
    /// Groups by prefix: the four Add variants with a suffix and plain Add give Add, the four Move
    /// variants give Move, and Modify gives Modify. Undefined values throw, as in ToPositioning.
    /// </summary>
    public static ChangeMetakind ToChangeMetakind(this ChangeKind c) => c switch
    {
      ChangeKind.Add => ChangeMetakind.Add,
      ChangeKind.AddFirst => ChangeMetakind.Add,
      ChangeKind.AddLast => ChangeMetakind.Add,
      ChangeKind.AddBefore => ChangeMetakind.Add,
      ChangeKind.AddAfter => ChangeMetakind.Add,
      ChangeKind.MoveFirst => ChangeMetakind.Move,
      ChangeKind.MoveLast => ChangeMetakind.Move,
      ChangeKind.MoveBefore => ChangeMetakind.Move,
      ChangeKind.MoveAfter => ChangeMetakind.Move,
      ChangeKind.Modify => ChangeMetakind.Modify,
      _ => throw new ArgumentOutOfRangeException(nameof(c)),
    };
  }
}
