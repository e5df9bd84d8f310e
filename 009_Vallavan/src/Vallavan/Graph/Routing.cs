/*
 * Defines the small value types used as keys for routing in the graph. Two two-case timings,
 * Before and After, cover table triggers and event publishers. Four records pair an integer table
 * id with a manipulation, a field name or a trigger event. Each record has a companion singleton
 * EqualityComparer, so it can key dictionaries and sets with explicit matching rules. Field names
 * are matched ordinally and case-insensitively. The CompilationMapping attributes mark the structs
 * as union or record shapes for FSharp.Core, whose "%+A" formatter every ToString here calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Graph;

/// <summary>
/// Two-case value with tag 0 for Before and 1 for After; since default(TableTriggerTiming) has tag
/// 0, an uninitialized field reads as Before.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct TableTriggerTiming
{
    internal readonly int tag;

    internal TableTriggerTiming(int tag)
    {
        this.tag = tag;
    }

    /// <summary>
    /// Each read builds a fresh struct around the case tag, so two Before values hold identical
    /// data.
    /// </summary>
    public static TableTriggerTiming Before { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => new(0); }
    /// <summary>
    /// The Is properties only test the tag; a tag other than 0 or 1, reachable only through the
    /// internal constructor, makes both false.
    /// </summary>
    public bool IsBefore => Tag == 0;
    public static TableTriggerTiming After { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => new(1); }
    public bool IsAfter => Tag == 1;
    public int Tag => tag;
    /// <summary>
    /// Renders the value with F# structured "%+A" printing rather than the default struct name.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TableTriggerTiming, string>, Unit, string, string, TableTriggerTiming>("%+A")).Invoke(this);
    /// <summary>
    /// Lists the cases in tag order, Before then After, building a new list on every read.
    /// </summary>
    public static FSharpList<TableTriggerTiming> All => FSharpList<TableTriggerTiming>.Cons(Before, FSharpList<TableTriggerTiming>.Cons(After, FSharpList<TableTriggerTiming>.Empty));
}

/// <summary>
/// Same two-case shape as TableTriggerTiming, but a distinct type, so a publisher timing can't be
/// passed where a trigger timing is expected; its default is likewise Before.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct EventPublisherTiming
{
    internal readonly int tag;

    internal EventPublisherTiming(int tag)
    {
        this.tag = tag;
    }

    public static EventPublisherTiming Before { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => new(0); }
    public bool IsBefore => Tag == 0;
    public static EventPublisherTiming After { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => new(1); }
    public bool IsAfter => Tag == 1;
    public int Tag => tag;
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EventPublisherTiming, string>, Unit, string, string, EventPublisherTiming>("%+A")).Invoke(this);
    public static FSharpList<EventPublisherTiming> All => FSharpList<EventPublisherTiming>.Cons(Before, FSharpList<EventPublisherTiming>.Cons(After, FSharpList<EventPublisherTiming>.Empty));
}

/// <summary>
/// Record keyed by table id, a manipulation and a three-valued run-trigger setting; the
/// constructor's table argument is stored in tableId and read back through Table.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TableManipulationDispatch
{
    internal readonly int tableId;
    internal readonly TableManipulation manipulation;
    internal readonly ThreeValuedLogic runTrigger;

    public TableManipulationDispatch(int table, TableManipulation manipulation, ThreeValuedLogic runTrigger)
    {
        tableId = table;
        this.manipulation = manipulation;
        this.runTrigger = runTrigger;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Table => tableId;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TableManipulation Manipulation => manipulation;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public ThreeValuedLogic RunTrigger => runTrigger;

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TableManipulationDispatch, string>, Unit, string, string, TableManipulationDispatch>("%+A")).Invoke(this);
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class TableManipulationDispatchEqualityComparer : EqualityComparer<TableManipulationDispatch>
{
  internal static int initState;
    /// <summary>
    /// Created once at type initialization; Instance hands out this same object to every caller.
    /// </summary>
    internal static IEqualityComparer<TableManipulationDispatch> instance = new TableManipulationDispatchEqualityComparer();
    public static IEqualityComparer<TableManipulationDispatch> Instance => TableManipulationDispatchEqualityComparer.instance;
    public override bool Equals(TableManipulationDispatch x, TableManipulationDispatch y)
    {
        // Manipulation is compared with its == operator, while RunTrigger goes through F# generic
        // equality.
        return x.Table == y.Table && x.Manipulation == y.Manipulation && x.RunTrigger.Equals(y.RunTrigger, LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Hashes exactly the three fields Equals checks; if one side gains or drops a field, the other
    /// must follow, or equal keys could land in different hash buckets.
    /// </summary>
    public override int GetHashCode(TableManipulationDispatch x) => HashCode.Combine(x.Table, x.Manipulation, x.RunTrigger);
}

/// <summary>
/// Record pairing a base table id with a field name, the name kept exactly as given.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TableFieldDispatch
{
    internal readonly int baseTable;
    internal readonly string fieldName;

    public TableFieldDispatch(int baseTable, string fieldName)
    {
        this.baseTable = baseTable;
        this.fieldName = fieldName;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int BaseTable => baseTable;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string FieldName => fieldName;

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TableFieldDispatch, string>, Unit, string, string, TableFieldDispatch>("%+A")).Invoke(this);
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class TableFieldDispatchEqualityComparer : EqualityComparer<TableFieldDispatch>
{
  internal static int initState;
    internal static IEqualityComparer<TableFieldDispatch> instance = new TableFieldDispatchEqualityComparer();
    public static IEqualityComparer<TableFieldDispatch> Instance => TableFieldDispatchEqualityComparer.instance;
    /// <summary>
    /// Field names match ordinally ignoring case, so (5, "Amount") and (5, "AMOUNT") are the same
    /// key, while a different table id never matches.
    /// </summary>
    public override bool Equals(TableFieldDispatch x, TableFieldDispatch y) => x.BaseTable == y.BaseTable && StringComparer.OrdinalIgnoreCase.Equals(x.FieldName, y.FieldName);
    /// <summary>
    /// Uses the case-insensitive string hash so keys equal under Equals hash alike;
    /// StringComparer.GetHashCode throws ArgumentNullException on a null name, so FieldName must be
    /// set before hashing.
    /// </summary>
    public override int GetHashCode(TableFieldDispatch x) => HashCode.Combine(x.BaseTable, StringComparer.OrdinalIgnoreCase.GetHashCode(x.FieldName));
}

/// <summary>
/// Record pairing a table id with a database trigger event.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TableEvent
{
    internal readonly int table;
    internal readonly DatabaseTriggerEvent triggerEvent;

    public TableEvent(int table, DatabaseTriggerEvent @event)
    {
        this.table = table;
        triggerEvent = @event;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Table => table;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DatabaseTriggerEvent Event => triggerEvent;

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TableEvent, string>, Unit, string, string, TableEvent>("%+A")).Invoke(this);
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class TableEventEqualityComparer : EqualityComparer<TableEvent>
{
  internal static int initState;
    internal static IEqualityComparer<TableEvent> instance = new TableEventEqualityComparer();
    public static IEqualityComparer<TableEvent> Instance => TableEventEqualityComparer.instance;
    /// <summary>
    /// Both fields must match; the event is compared with its == operator.
    /// </summary>
    public override bool Equals(TableEvent x, TableEvent y) => x.Table == y.Table && x.Event == y.Event;
    public override int GetHashCode(TableEvent x) => HashCode.Combine(x.Table, x.Event.GetHashCode());
}

/// <summary>
/// Record combining a table id, a field name and a trigger event.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TableFieldEvent
{
    internal readonly int table;
    internal readonly string field;
    internal readonly DatabaseTriggerEvent triggerEvent;

    public TableFieldEvent(int table, string @field, DatabaseTriggerEvent @event)
    {
        this.table = table;
        this.field = @field;
        triggerEvent = @event;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Table => table;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Field => this.field;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DatabaseTriggerEvent Event => triggerEvent;

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TableFieldEvent, string>, Unit, string, string, TableFieldEvent>("%+A")).Invoke(this);
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class TableFieldEventEqualityComparer : EqualityComparer<TableFieldEvent>
{
  internal static int initState;
    internal static IEqualityComparer<TableFieldEvent> instance = new TableFieldEventEqualityComparer();
    public static IEqualityComparer<TableFieldEvent> Instance => TableFieldEventEqualityComparer.instance;
    /// <summary>
    /// The static string.Equals accepts nulls, so two null field names compare equal here, yet
    /// GetHashCode below throws for a null name.
    /// </summary>
    public override bool Equals(TableFieldEvent x, TableFieldEvent y) => string.Equals(x.Field, y.Field, StringComparison.OrdinalIgnoreCase) && x.Table == y.Table && x.Event == y.Event;
    /// <summary>
    /// Hashes the field name case-insensitively together with table and event, matching the fields
    /// Equals compares, so ("Qty", 3, e) and ("QTY", 3, e) share a bucket.
    /// </summary>
    public override int GetHashCode(TableFieldEvent x) => HashCode.Combine(StringComparer.OrdinalIgnoreCase.GetHashCode(x.Field), x.Table, x.Event.GetHashCode());
}
