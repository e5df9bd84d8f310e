/*
 * Records a span of source text as a line, a column and a start and stop character offset, all set
 * once in the constructor and exposed through read-only properties. The derived members work from
 * these values: Length is stop minus start, LocalKey is the start offset, and the debugger and
 * short texts render the offsets and line.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.PrintfModule;

namespace Vallavan.Syntax;

#nullable enable

/// <summary>
/// The debugger shows the DebuggerDisplay property, so offsets 4 and 9 appear as "[4..9]".
/// </summary>
[DebuggerDisplay("{DebuggerDisplay}")]
[Serializable]
[Struct]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Position : IEquatable<Position>
{
  /// <summary>
  /// The backing fields are hidden from the debugger's variable view, so only the public properties
  /// appear there.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int LineNumber;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int ColumnNumber;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int StartOffset;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int StopOffset;

  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public int Line
  {
    [DebuggerNonUserCode]
    get
    {
      return LineNumber;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public int Column
  {
    [DebuggerNonUserCode]
    get
    {
      return ColumnNumber;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public int StartIndex
  {
    [DebuggerNonUserCode]
    get
    {
      return StartOffset;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public int StopIndex
  {
    [DebuggerNonUserCode]
    get
    {
      return StopOffset;
    }
  }

  /// <summary>
  /// This keeps every field and property of Position when the assembly is trimmed.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Position))]
  public Position(int line, int column, int startIndex, int stopIndex)
  {
    // No range check is made, so a stop offset below the start gives a negative Length; start 9
    // and stop 4 give -5.
    LineNumber = line;
    ColumnNumber = column;
    StartOffset = startIndex;
    StopOffset = stopIndex;
  }

  public override string ToString()
  {
    // The F# "%+A" layout prints the whole value as structured text.
    return PrintFormatToString<FSharpFunc<Position, string>>(new PrintfFormat<FSharpFunc<Position, string>, Unit, string, string, Position>("%+A")).Invoke(this);
  }

  /// <returns>
  /// The length of the span.
  /// </returns>
  public int Length { get { return StopOffset - StartOffset; } }

  /// <returns>
  /// The start offset, used as key.
  /// </returns>
  public int LocalKey { get { return StartOffset; } }

  /// <returns>
  /// A short representation of the position including line number and absolute start.
  /// </returns>
  public string ShortFormat { get { return PrintFormatToString<string>(new PrintfFormat<string, Unit, string, string, Tuple<int, int>>("L%P()@%P()", new object[] { LineNumber, StartOffset }, null)); } }

  /// <returns>
  /// The start and stop indexes as text "[startIndex..stopIndex]".
  /// </returns>
  public string DebuggerDisplay { get { return PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<int, int>>("[%P()..%P()]", new object[] { StartOffset, StopOffset }, null)); } }

  /// <returns>
  /// The empty position.
  /// </returns>
  public static Position Empty { get { return new Position(0, 0, 0, 0); } }

  bool IEquatable<Position>.Equals(Position y)
  {
    // All four fields must match, so two spans with the same offsets but different lines are
    // unequal.
    return StartOffset == y.StartOffset && StopOffset == y.StopOffset && LineNumber == y.LineNumber && ColumnNumber == y.ColumnNumber;
  }
}
