using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>The right-hand side of a condition: a constant, a filter, a field (with its filter options) or a field of a data item.</summary>
[Serializable]
public partial class ConditionExpression
{
    internal ConditionExpression(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int CONST = 0;
        public const int FILTER = 1;
        public const int FIELD = 2;
        public const int DataItemField = 3;
        public const int Filter = FILTER;
        public const int Field = FIELD;
    }

    public static ConditionExpression NewCONST(Expression item) => new CONST(item);
    public bool IsCONST => Tag == Tags.CONST;

    public static ConditionExpression NewFILTER(FilterExpression item) => new FILTER(item);
    public bool IsFILTER => Tag == Tags.FILTER;

    public static ConditionExpression NewFIELD(Identifier item1, FSharpOption<FieldFilterExpressionExtra> item2) => new FIELD(item1, item2);
    public bool IsFIELD => Tag == Tags.FIELD;

    public static ConditionExpression NewDataItemField(Identifier dataItem, Identifier field) => new DataItemField(dataItem, field);
    public bool IsDataItemField => Tag == Tags.DataItemField;

    [Serializable]
    public sealed class CONST : ConditionExpression
    {
        internal CONST(Expression item) : base(Tags.CONST) => Item = item;

        public Expression Item { get; }
    }

    [Serializable]
    public sealed class FILTER : ConditionExpression
    {
        internal FILTER(FilterExpression item) : base(Tags.FILTER) => Item = item;

        public FilterExpression Item { get; }
    }

    [Serializable]
    public sealed class FIELD : ConditionExpression
    {
        internal FIELD(Identifier item1, FSharpOption<FieldFilterExpressionExtra> item2) : base(Tags.FIELD) => (Item1, Item2) = (item1, item2);

        public Identifier Item1 { get; }
        public FSharpOption<FieldFilterExpressionExtra> Item2 { get; }
    }

    [Serializable]
    public sealed class DataItemField : ConditionExpression
    {
        internal DataItemField(Identifier dataItem, Identifier field) : base(Tags.DataItemField) => (DataItem, Field) = (dataItem, field);

        public Identifier DataItem { get; }
        public Identifier Field { get; }
    }
}

/// <summary>The function of a calc formula.</summary>
[Serializable]
public partial class CalcMethod
{
    internal CalcMethod(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int Exist = 0;
        public const int Count = 1;
        public const int Sum = 2;
        public const int Average = 3;
        public const int Min = 4;
        public const int Max = 5;
        public const int Lookup = 6;
    }

    internal static readonly CalcMethod _unique_Exist = new CalcMethod(Tags.Exist);
    public static CalcMethod Exist => _unique_Exist;
    public bool IsExist => Tag == Tags.Exist;

    internal static readonly CalcMethod _unique_Count = new CalcMethod(Tags.Count);
    public static CalcMethod Count => _unique_Count;
    public bool IsCount => Tag == Tags.Count;

    internal static readonly CalcMethod _unique_Sum = new CalcMethod(Tags.Sum);
    public static CalcMethod Sum => _unique_Sum;
    public bool IsSum => Tag == Tags.Sum;

    internal static readonly CalcMethod _unique_Average = new CalcMethod(Tags.Average);
    public static CalcMethod Average => _unique_Average;
    public bool IsAverage => Tag == Tags.Average;

    internal static readonly CalcMethod _unique_Min = new CalcMethod(Tags.Min);
    public static CalcMethod Min => _unique_Min;
    public bool IsMin => Tag == Tags.Min;

    internal static readonly CalcMethod _unique_Max = new CalcMethod(Tags.Max);
    public static CalcMethod Max => _unique_Max;
    public bool IsMax => Tag == Tags.Max;

    internal static readonly CalcMethod _unique_Lookup = new CalcMethod(Tags.Lookup);
    public static CalcMethod Lookup => _unique_Lookup;
    public bool IsLookup => Tag == Tags.Lookup;

    /// <summary>The function as written in a CalcFormula: Exist, Count, Sum, Average, Min, Max or Lookup.</summary>
    public string Name => Tag switch
    {
        Tags.Exist => "Exist",
        Tags.Count => "Count",
        Tags.Sum => "Sum",
        Tags.Average => "Average",
        Tags.Min => "Min",
        Tags.Max => "Max",
        _ => "Lookup",
    };
}

/// <summary>The direction of a sort order.</summary>
[Serializable]
public partial class SortDirection
{
    internal SortDirection(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int Ascending = 0;
        public const int Descending = 1;
        public const int Desc = Descending;
    }

    internal static readonly SortDirection _unique_Ascending = new SortDirection(Tags.Ascending);
    public static SortDirection Ascending => _unique_Ascending;
    public bool IsAscending => Tag == Tags.Ascending;

    internal static readonly SortDirection _unique_Descending = new SortDirection(Tags.Descending);
    public static SortDirection Descending => _unique_Descending;
    public bool IsDescending => Tag == Tags.Descending;
}

/// <summary>One condition of a where clause or filter: the field and what it is compared with.</summary>
[Serializable]
public sealed class Condition
{
    public Condition(Identifier field, ConditionExpression value)
    {
        Field = field;
        Value = value;
    }

    public Identifier Field { get; }
    public ConditionExpression Value { get; }
}

/// <summary>A CalcFormula: its function, whether it is negated (a leading minus), the table (and
/// field) it reads and the where conditions.</summary>
[Serializable]
public sealed class CalcFormula
{
    public CalcFormula(CalcMethod function, bool negated, QualifiedName table, FSharpList<Condition> conditions)
    {
        Function = function;
        Negated = negated;
        Table = table;
        Conditions = conditions;
    }

    /// <summary>A C/AL formula: the table and the field it reads apart ("Table"."Field").</summary>
    public CalcFormula(CalcMethod function, bool negated, Identifier table, FSharpOption<Identifier> field, FSharpList<Condition> conditions)
        : this(function, negated, QualifiedName.Of(table), conditions) => fieldRef = field;

    private readonly FSharpOption<Identifier> fieldRef;

    public CalcMethod Function { get; }
    public bool Negated { get; }
    public QualifiedName Table { get; }
    public FSharpList<Condition> Conditions { get; }

    /// <summary>The field the formula reads (given apart, or the last part of <c>Table.Field</c>); none for a plain table (Count, Exist).</summary>
    public FSharpOption<Identifier> Field => fieldRef ?? (Table.HasQualifiers ? FSharpOption<Identifier>.Some(Table.UnqualifiedId) : null);
}
