/*
 * Converts between TableManipulation and the table and table-extension trigger types, and maps a
 * DeclarationReference to an optional NodeLabel. The list properties forward to lists that
 * DispatchTables builds once.
 */
namespace Vallavan.Graph;

using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using static Vallavan.Semantics.SemanticAnalysis;

public static class TableManipulationModule
{
  public static FSharpList<TableManipulation> All => global::Support.DispatchTables.AllManipulations;

  public static FSharpList<TableManipulation> CreateUpdateDelete => global::Support.DispatchTables.CreateUpdateDeleteManipulations;

  /// <summary>
  /// Covers the four defined manipulations; any other underlying enum value throws.
  /// </summary>
  public static TableTrigger ToTableTrigger(TableManipulation manipulation) =>
    manipulation switch
    {
      TableManipulation.Insert => TableTrigger.OnInsert,
      TableManipulation.Modify => TableTrigger.OnModify,
      TableManipulation.Delete => TableTrigger.OnDelete,
      TableManipulation.Rename => TableTrigger.OnRename,
      _ => throw new Exception($"Unexpected discriminator: {manipulation}")
    };

  /// <summary>
  /// Only OnModify, OnDelete and OnRename are matched; OnInsert and every other tag fall through to
  /// Insert.
  /// </summary>
  public static TableManipulation OfTableTrigger(TableTrigger trigger) =>
    trigger.Tag switch
    {
      TableTrigger.Tags.OnModify => TableManipulation.Modify,
      TableTrigger.Tags.OnDelete => TableManipulation.Delete,
      TableTrigger.Tags.OnRename => TableManipulation.Rename,
      _ => TableManipulation.Insert
    };

  /// <summary>
  /// Before and after variants collapse into one manipulation, so the timing is lost, and any
  /// unmatched tag yields Insert. Example: OnAfterDelete gives Delete, and
  /// ToTableExtensionTrigger(Delete, timing) gets back OnAfterDelete only when timing.IsAfter is
  /// true.
  /// </summary>
  public static TableManipulation OfTableExtensionTrigger(TableExtensionTrigger trigger) =>
    trigger.Tag switch
    {
      TableExtensionTrigger.Tags.OnBeforeInsert => TableManipulation.Insert,
      TableExtensionTrigger.Tags.OnAfterInsert => TableManipulation.Insert,
      TableExtensionTrigger.Tags.OnBeforeModify => TableManipulation.Modify,
      TableExtensionTrigger.Tags.OnAfterModify => TableManipulation.Modify,
      TableExtensionTrigger.Tags.OnBeforeDelete => TableManipulation.Delete,
      TableExtensionTrigger.Tags.OnAfterDelete => TableManipulation.Delete,
      TableExtensionTrigger.Tags.OnBeforeRename => TableManipulation.Rename,
      TableExtensionTrigger.Tags.OnAfterRename => TableManipulation.Rename,
      _ => TableManipulation.Insert
    };

  /// <summary>
  /// timing.IsAfter picks the OnAfter case; any other timing picks OnBefore.
  /// </summary>
  public static TableExtensionTrigger ToTableExtensionTrigger(TableManipulation manipulation, TableTriggerTiming timing) =>
    manipulation switch
    {
      TableManipulation.Insert => timing.IsAfter ? TableExtensionTrigger.OnAfterInsert : TableExtensionTrigger.OnBeforeInsert,
      TableManipulation.Modify => timing.IsAfter ? TableExtensionTrigger.OnAfterModify : TableExtensionTrigger.OnBeforeModify,
      TableManipulation.Delete => timing.IsAfter ? TableExtensionTrigger.OnAfterDelete : TableExtensionTrigger.OnBeforeDelete,
      TableManipulation.Rename => timing.IsAfter ? TableExtensionTrigger.OnAfterRename : TableExtensionTrigger.OnBeforeRename,
      _ => throw new Exception($"Unexpected discriminator: {manipulation}")
    };
}

/// <summary>
/// AutoOpen lets F# code that opens this namespace call these functions without naming the class.
/// </summary>
[AutoOpen]
public static class ALSemanticExtensions
{
  /// <summary>
  /// The result depends only on the tag of a.Localize.
  /// </summary>
  public static FSharpOption<NodeLabel> ToNodeLabel(DeclarationReference a) =>
    a.Localize.Tag switch
    {
      1 => FSharpOption<NodeLabel>.Some(NodeLabel.Parameter),
      2 => FSharpOption<NodeLabel>.Some(NodeLabel.ReturnVariable),
      5 => FSharpOption<NodeLabel>.Some(NodeLabel.Procedure),
      7 => FSharpOption<NodeLabel>.Some(NodeLabel.Field),
      9 => FSharpOption<NodeLabel>.Some(NodeLabel.Key),
      10 => FSharpOption<NodeLabel>.Some(NodeLabel.FieldGroup),
      12 => FSharpOption<NodeLabel>.Some(NodeLabel.TableRelation),
      13 => FSharpOption<NodeLabel>.Some(NodeLabel.Property),
      16 => FSharpOption<NodeLabel>.Some(NodeLabel.Trigger),
      22 => FSharpOption<NodeLabel>.Some(NodeLabel.Action),
      3 or 4 or 6 or 8 or 11 or 14 or 15 or (>= 17 and <= 21) or (>= 23 and <= 45) => null,
      >= 46 and <= 49 => throw new Exception("Unexpected discriminator"),
      _ => FSharpOption<NodeLabel>.Some(NodeLabel.Variable)
    };

  /// <summary>
  /// Throws in the same cases as ToNodeLabel, because it calls it directly.
  /// </summary>
  public static bool HasNodeLabel(DeclarationReference a) => OptionModule.IsSome(ToNodeLabel(a));
}
