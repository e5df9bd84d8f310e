/*
 * Defines lookup keys and their equality rules for dispatch tables, plus an immutable index that
 * groups frozen dictionaries of table dispatch entries. Each key struct pairs a base object number
 * with a name, an identifier or page event data, and its comparer decides which of those parts
 * count for equality. The comparers are meant to be handed to dictionaries so that lookups match
 * on exactly those parts. Each comparer's Equals and GetHashCode use the same parts with the same
 * case rule, which keeps hashing consistent. TableDispatchIndex only stores the dictionaries given
 * to its constructor and exposes them read-only.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Graph;

/// <summary>
/// Key for finding a declaration by its name within one base object. The struct defines no equality
/// of its own, so pair it with DelarationNameDispatchKeyEqualityComparer.Instance.
/// </summary>
public readonly struct DeclarationNameDispatchKey
{
  internal readonly int baseObjectId;
  internal readonly string nameText;
  public int BaseObject => baseObjectId;
  public string DeclarationName => nameText;
  public DeclarationNameDispatchKey(int baseObject, string declarationName)
  {
    this.baseObjectId = baseObject;
    this.nameText = declarationName;
  }
}

public sealed class DelarationNameDispatchKeyEqualityComparer
  : EqualityComparer<DeclarationNameDispatchKey>
{
  internal static IEqualityComparer<DeclarationNameDispatchKey> instance;
  internal static int initState;
  /// <summary>
  /// Names match ordinal and case-insensitive, so ("Post", 7) equals ("POST", 7) but not ("Post",
  /// 8).
  /// </summary>
  public override bool Equals(
    DeclarationNameDispatchKey x,
    DeclarationNameDispatchKey y) => StringComparer.OrdinalIgnoreCase.Equals(
    x.DeclarationName,
    y.DeclarationName
  ) && x.BaseObject == y.BaseObject;

  /// <summary>
  /// Hashes the name with the same case-insensitive comparer that Equals uses. Hashing the raw
  /// string would put "Post" and "POST" in different buckets and break lookups.
  /// </summary>
  public override int GetHashCode(
    DeclarationNameDispatchKey x) => HashCode.Combine(
    StringComparer.OrdinalIgnoreCase.GetHashCode(x.DeclarationName),
    x.BaseObject
  );

  /// <summary>
  /// Shared stateless comparer, created once when the type is initialized.
  /// </summary>
  public static IEqualityComparer<DeclarationNameDispatchKey> Instance { get; }
        = new DelarationNameDispatchKeyEqualityComparer();
}

/// <summary>
/// Key for finding a declaration by its identifier within one base object.
/// </summary>
public readonly struct DeclarationIdDispatchKey
{
  internal readonly int baseObjectId;
  internal readonly Identifier identifier;
  public int BaseObject => baseObjectId;
  public Identifier DeclarationId => identifier;
  public DeclarationIdDispatchKey(int baseObject, Identifier declarationId)
  {
    this.baseObjectId = baseObject;
    this.identifier = declarationId;
  }
}

public sealed class DelarationIdDispatchKeyEqualityComparer
  : EqualityComparer<DeclarationIdDispatchKey>
{
  internal static IEqualityComparer<DeclarationIdDispatchKey> instance;
  internal static int initState;
  /// <summary>
  /// Only the identifier's start index in the source and the base object are compared, never the
  /// identifier text. Two identifiers that both start at index 120 under base object 3 are
  /// therefore the same key.
  /// </summary>
  public override bool Equals(
    DeclarationIdDispatchKey x,
    DeclarationIdDispatchKey y) => x.DeclarationId.Position.StartIndex
    == y.DeclarationId.Position.StartIndex && x.BaseObject == y.BaseObject;

  /// <summary>
  /// Hashes the same two parts that Equals compares.
  /// </summary>
  public override int GetHashCode(
    DeclarationIdDispatchKey x) => HashCode.Combine(
    x.DeclarationId.Position.StartIndex,
    x.BaseObject
  );

  public static IEqualityComparer<DeclarationIdDispatchKey> Instance { get; }
        = new DelarationIdDispatchKeyEqualityComparer();
}

public readonly struct PageEvent
{
  internal readonly int pageNumber;
  internal readonly PageTriggerEvent triggerEvent;
  public int Page => pageNumber;
  public PageTriggerEvent Event => triggerEvent;
  public PageEvent(int page, PageTriggerEvent @event)
  {
    this.pageNumber = page;
    this.triggerEvent = @event;
  }
}

/// <summary>
/// Page number and trigger event must both match; no string is involved, so no case rule applies.
/// </summary>
public sealed class PageEventEqualityComparer : EqualityComparer<PageEvent>
{
  internal static IEqualityComparer<PageEvent> instance;
  internal static int initState;
  public override bool Equals(PageEvent x, PageEvent y)
    => x.Page == y.Page && x.Event == y.Event;

  public override int GetHashCode(PageEvent x)
    => HashCode.Combine(x.Page, x.Event.GetHashCode());

  public static IEqualityComparer<PageEvent> Instance { get; }
      = new PageEventEqualityComparer();
}

public readonly struct PageFieldEvent
{
  internal readonly int pageNumber;
  internal readonly string fieldName;
  internal readonly PageTriggerEvent triggerEvent;
  public int Page => pageNumber;
  public string Field => fieldName;
  public PageTriggerEvent Event => triggerEvent;
  public PageFieldEvent(int page, string field, PageTriggerEvent @event)
  {
    this.pageNumber = page;
    this.fieldName = field;
    this.triggerEvent = @event;
  }
}

public sealed class PageFieldEventEqualityComparer : EqualityComparer<PageFieldEvent>
{
  internal static IEqualityComparer<PageFieldEvent> instance;
  internal static int initState;
  /// <summary>
  /// Field names compare ordinal and case-insensitive, while page and event must match exactly.
  /// </summary>
  public override bool Equals(PageFieldEvent x, PageFieldEvent y)
    => string.Equals(x.Field, y.Field, StringComparison.OrdinalIgnoreCase)
    && x.Page == y.Page
    && x.Event == y.Event;

  /// <summary>
  /// The field is hashed through the case-insensitive comparer to stay consistent with Equals.
  /// </summary>
  public override int GetHashCode(PageFieldEvent x)
    => HashCode.Combine(
      StringComparer.OrdinalIgnoreCase.GetHashCode(x.Field),
      x.Page,
      x.Event.GetHashCode());

  public static IEqualityComparer<PageFieldEvent> Instance { get; }
      = new PageFieldEventEqualityComparer();
}

/// <summary>
/// Immutable holder. As a record class, its equality compares the stored dictionaries field by
/// field, each with its own default equality.
/// </summary>
public sealed record class TableDispatchIndex
{
  /// <summary>
  /// Keyed by a plain int, as are the read and rename tables. The manipulation, field validation
  /// and event tables use composite keys whose equality is defined by their own types.
  /// </summary>
  internal readonly FrozenDictionary<int, long> initDictionary;

  internal readonly FrozenDictionary<int, long> readDictionary;

  internal readonly FrozenDictionary<int, long> renameDictionary;

  internal readonly FrozenDictionary<TableManipulationDispatch, long> manipulationDictionary;

  internal readonly FrozenDictionary<TableFieldDispatch, long> fieldValidationDictionary;

  internal readonly FrozenDictionary<TableEvent, long> eventDictionary;

  internal readonly FrozenDictionary<TableFieldEvent, long> fieldEventDictionary;

  public FrozenDictionary<int, long> Init => initDictionary;

  public FrozenDictionary<int, long> Read => readDictionary;

  public FrozenDictionary<int, long> Rename => renameDictionary;

  public FrozenDictionary<TableManipulationDispatch, long> Manipulation => manipulationDictionary;

  public FrozenDictionary<TableFieldDispatch, long> FieldValidation => fieldValidationDictionary;

  public FrozenDictionary<TableEvent, long> Event => eventDictionary;

  public FrozenDictionary<TableFieldEvent, long> FieldEvent => fieldEventDictionary;

  /// <summary>
  /// Stores the given dictionaries as they are, with no null checks or copying, so callers build
  /// and freeze them beforehand.
  /// </summary>
  public TableDispatchIndex(
    FrozenDictionary<int, long> init,
    FrozenDictionary<int, long> read,
    FrozenDictionary<int, long> rename,
    FrozenDictionary<TableManipulationDispatch, long> manipulation,
    FrozenDictionary<TableFieldDispatch, long> fieldValidation,
    FrozenDictionary<TableEvent, long> @event,
    FrozenDictionary<TableFieldEvent, long> fieldEvent
  )
  {
    this.initDictionary = init;
    this.readDictionary = read;
    this.renameDictionary = rename;
    this.manipulationDictionary = manipulation;
    this.fieldValidationDictionary = fieldValidation;
    this.eventDictionary = @event;
    this.fieldEventDictionary = fieldEvent;
  }

}
