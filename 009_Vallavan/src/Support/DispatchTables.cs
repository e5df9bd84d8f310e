/*
 * Builds two fixed lists of TableManipulation values and registers the four table-level equality
 * comparers, all in one static constructor that runs on the first access to any static member.
 */
namespace Support;

using Microsoft.FSharp.Collections;

using Vallavan.Graph;

internal static class DispatchTables
{
  /// <summary>
  /// Holds Delete, Insert, Modify and Rename in that order; it is built once and shared by every
  /// caller.
  /// </summary>
  internal static readonly FSharpList<TableManipulation> AllManipulations;

  /// <summary>
  /// Same as AllManipulations, without Rename.
  /// </summary>
  internal static readonly FSharpList<TableManipulation> CreateUpdateDeleteManipulations;

  internal static System.Int32 /* Int32 */ InitMarker = 0;

  static DispatchTables()
  {
    // Cons builds from the tail, so the innermost element comes last and Delete ends up at the
    // head.
    AllManipulations =
      FSharpList<TableManipulation>.Cons(TableManipulation.Delete,
        FSharpList<TableManipulation>.Cons(TableManipulation.Insert,
          FSharpList<TableManipulation>.Cons(TableManipulation.Modify,
            FSharpList<TableManipulation>.Cons(TableManipulation.Rename,
              FSharpList<TableManipulation>.Empty))));

    CreateUpdateDeleteManipulations =
      FSharpList<TableManipulation>.Cons(TableManipulation.Delete,
        FSharpList<TableManipulation>.Cons(TableManipulation.Insert,
          FSharpList<TableManipulation>.Cons(TableManipulation.Modify,
            FSharpList<TableManipulation>.Empty)));

    // Each comparer gets its instance before its initState is set to 1.
    TableManipulationDispatchEqualityComparer.instance = new TableManipulationDispatchEqualityComparer();
    TableManipulationDispatchEqualityComparer.initState = 1;

    TableFieldDispatchEqualityComparer.instance = new TableFieldDispatchEqualityComparer();
    TableFieldDispatchEqualityComparer.initState = 1;

    TableEventEqualityComparer.instance = new TableEventEqualityComparer();
    TableEventEqualityComparer.initState = 1;

    TableFieldEventEqualityComparer.instance = new TableFieldEventEqualityComparer();
    TableFieldEventEqualityComparer.initState = 1;
  }
}
