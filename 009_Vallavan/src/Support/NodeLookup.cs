/*
 * Resolves a declaration reference to a node id, and separately holds a case-insensitive frozen
 * set of record read-function names. TryDeclarationNode picks the route by the reference's kind.
 * Database-trigger references go to the table event maps of the dispatch index. Page-trigger
 * references go to the page event maps. Any other reference takes a two-level lookup: symbol to a
 * per-declaration index, then local key to node. A failed lookup in any route gives ValueNone,
 * while the two trigger helpers throw for events outside their listed cases.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Support
{
  internal static class ReadFunctionSet
  {
    internal static readonly global::System.Collections.Frozen.FrozenSet<string> ReadFunctions;

    static ReadFunctionSet()
    {
      // Both the seed HashSet and the frozen set compare with InvariantCultureIgnoreCase, so a
      // lookup of "findset" or "FINDSET" matches "FindSet".
      ReadFunctions = global::System.Collections.Frozen.FrozenSet.ToFrozenSet<string>(
        new HashSet<string>(new[] { "Count", "CountApprox", "Find", "FindFirst", "FindLast", "FindSet", "Get" }, StringComparer.InvariantCultureIgnoreCase),
        StringComparer.InvariantCultureIgnoreCase);
    }
  }
}

namespace Vallavan.Graph
{
  using Vallavan.Index;
  using Vallavan.Syntax;
  using Vallavan.Semantics;

  [RequireQualifiedAccess]
  public static class NodeLookup
  {
    private const string SourcePath = "C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Graph\\NodeLookup.fs";

    internal static FSharpValueOption<long> TryDatabaseTriggerEventNode(int symbol, SemanticAnalysis.DeclarationReference localDeclRef, DispatchIndex dispatchIndex, Unit unitVar)
    {
      // The cast throws for any other reference kind, so callers must check the kind first, as
      // TryDeclarationNode does.
      var reference = (SemanticAnalysis.DeclarationReference.DatabaseTriggerEventDeclarationReference)localDeclRef;
      FSharpOption<Identifier> field = reference.field;
      DatabaseTriggerEvent triggerEvent = reference.Item1;
      switch (triggerEvent)
        {
          case DatabaseTriggerEvent.OnBeforeInsertTable:
          case DatabaseTriggerEvent.OnBeforeModifyTable:
          case DatabaseTriggerEvent.OnBeforeDeleteTable:
          case DatabaseTriggerEvent.OnBeforeRenameTable:
          case DatabaseTriggerEvent.OnAfterInsertTable:
          case DatabaseTriggerEvent.OnAfterModifyTable:
          case DatabaseTriggerEvent.OnAfterDeleteTable:
          case DatabaseTriggerEvent.OnAfterRenameTable:
            // Table-level events are keyed by symbol and event only; any field on the reference is
            // ignored here.
            var tableEvent = new TableEvent(symbol, triggerEvent);
            if (dispatchIndex.tableIndex.TableEvents.TryGetValue(tableEvent, out long tableNode))
              return FSharpValueOption<long>.NewValueSome(tableNode);
            return FSharpValueOption<long>.ValueNone;
          case DatabaseTriggerEvent.OnBeforeValidateTableField:
          case DatabaseTriggerEvent.OnAfterValidateTableField:
            // Field-level events cannot be keyed without a field, so a reference lacking one
            // resolves to no node rather than failing.
            if (field == null)
              return FSharpValueOption<long>.ValueNone;
            // The key adds the field name; for example, OnAfterValidateTableField on field Amount
            // of symbol 7 looks up (7, "Amount", OnAfterValidateTableField).
            var fieldEvent = new TableFieldEvent(symbol, field.Value.Name, triggerEvent);
            if (dispatchIndex.tableIndex.TableFieldEvents.TryGetValue(fieldEvent, out long fieldNode))
              return FSharpValueOption<long>.NewValueSome(fieldNode);
            return FSharpValueOption<long>.ValueNone;
          default:
            // Reached only for an event value not listed above.
            throw new MatchFailureException(SourcePath, 19, 18);
        }
    }

    internal static FSharpValueOption<long> TryPageTriggerEventNode(int symbol, SemanticAnalysis.DeclarationReference localDeclRef, DispatchIndex dispatchIndex, Unit unitVar)
    {
      // Same precondition as the database case: only a page-trigger reference may be passed.
      var reference = (SemanticAnalysis.DeclarationReference.PageTriggerEventDeclarationReference)localDeclRef;
      PageTriggerEvent triggerEvent = reference.Item1;
      FSharpOption<Identifier> field = reference.field;
      switch (triggerEvent)
        {
          case PageTriggerEvent.OnOpenPage:
          case PageTriggerEvent.OnClosePage:
          case PageTriggerEvent.OnQueryClosePage:
          case PageTriggerEvent.OnAfterGetRecord:
          case PageTriggerEvent.OnAfterGetCurrRecord:
          case PageTriggerEvent.OnNewRecord:
          case PageTriggerEvent.OnInsertRecord:
          case PageTriggerEvent.OnModifyRecord:
          case PageTriggerEvent.OnDeleteRecord:
            var pageEvent = new PageEvent(symbol, triggerEvent);
            if (dispatchIndex.pageIndex.PageEvents.TryGetValue(pageEvent, out long pageNode))
              return FSharpValueOption<long>.NewValueSome(pageNode);
            return FSharpValueOption<long>.ValueNone;
          case PageTriggerEvent.OnValidate:
          case PageTriggerEvent.OnLookup:
          case PageTriggerEvent.OnDrillDown:
          case PageTriggerEvent.OnAssistEdit:
            // These four events belong to a page field, so a missing field gives ValueNone.
            if (field == null)
              return FSharpValueOption<long>.ValueNone;
            var fieldEvent = new PageFieldEvent(symbol, field.Value.Name, triggerEvent);
            if (dispatchIndex.pageIndex.PageFieldEvents.TryGetValue(fieldEvent, out long fieldNode))
              return FSharpValueOption<long>.NewValueSome(fieldNode);
            return FSharpValueOption<long>.ValueNone;
          default:
            throw new MatchFailureException(SourcePath, 51, 18);
        }
    }

    /// <summary>
    /// Attempts to find a declaration node in the global index.
    /// Table and page triggers are resolved through the dispatch index; other declarations through the declaration index.
    /// </summary>
    public static FSharpValueOption<long> TryDeclarationNode<TFunctionIndex>(DispatchIndex dispatchIndex, IReadOnlyDictionary<int, TFunctionIndex> declarationIndex, int symbol, SemanticAnalysis.DeclarationReference localDeclRef) where TFunctionIndex : IReadOnlyDictionary<int, long>
    {
      // Trigger references are tested first, so they never consult declarationIndex even when it
      // holds their symbol.
      if (localDeclRef is SemanticAnalysis.DeclarationReference.DatabaseTriggerEventDeclarationReference)
        return TryDatabaseTriggerEventNode(symbol, localDeclRef, dispatchIndex, null);
      if (localDeclRef is SemanticAnalysis.DeclarationReference.PageTriggerEventDeclarationReference)
        return TryPageTriggerEventNode(symbol, localDeclRef, dispatchIndex, null);
      // The symbol selects a per-declaration index, which in turn maps a local key to a node id.
      if (declarationIndex.TryGetValue(symbol, out TFunctionIndex functionIndex))
        {
          FSharpValueOption<int> localKey = localDeclRef.TryLocalKey;
          // A reference with no local key cannot be looked up, even when its symbol is present.
          if (localKey.IsNone)
            return FSharpValueOption<long>.ValueNone;
          if (functionIndex.TryGetValue(localKey.Item, out long node))
            return FSharpValueOption<long>.NewValueSome(node);
          return FSharpValueOption<long>.ValueNone;
        }
      else
        {
          // The symbol is not in the declaration index at all.
          return FSharpValueOption<long>.ValueNone;
        }
    }
  }
}
