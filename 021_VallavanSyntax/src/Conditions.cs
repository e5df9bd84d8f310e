/*
 * Defines the syntax-tree types of a calc formula in the layout F# gives unions and records, so
 * FSharp.Core reflection and %+A printing treat them as such. Each union keeps an int Tag set by
 * its constructor, offers NewX factories for cases with data and one shared instance for each case
 * without data, and marks its members with CompilationMapping attributes that give case and field
 * indices. A CalcFormula holds a CalcMethod, a QualifiedName table and an F# list of Condition
 * records, each pairing a field with a ConditionExpression. CalcFormula also reconciles two ways
 * of naming the field it reads: given apart, or as the last part of the table name.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>The right-hand side of a condition: a constant, a filter, a field (with its filter options) or a field of a data item.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class ConditionExpression
{
    /// <summary>
    /// Internal, so outside this assembly only the NewX factories create values, and Tag always
    /// comes from Tags.
    /// </summary>
    internal ConditionExpression(int tag) => Tag = tag;

    /// <summary>
    /// The case index, 0 to 3, equal to the index in that case's UnionCase attribute.
    /// </summary>
    public int Tag { get; }

    public static class Tags
    {
        public const int CONST = 0;
        public const int FILTER = 1;
        public const int FIELD = 2;
        public const int DataItemField = 3;
        /// <summary>
        /// Filter and Field are aliases holding the same values as FILTER and FIELD, so either
        /// spelling matches the same case; they add no cases.
        /// </summary>
        public const int Filter = FILTER;
        public const int Field = FIELD;
    }

    /// <summary>
    /// The UnionCase index here must equal Tags.CONST and the first number of the Field attribute
    /// in class CONST, or FSharp.Core pairs the wrong case and fields.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ConditionExpression NewCONST(Expression item) => new CONST(item);
    public bool IsCONST => Tag == Tags.CONST;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ConditionExpression NewFILTER(FilterExpression item) => new FILTER(item);
    public bool IsFILTER => Tag == Tags.FILTER;

    /// <summary>
    /// item2 is an F# option, where null stands for None: a field with no filter options.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ConditionExpression NewFIELD(Identifier item1, FSharpOption<FieldFilterExpressionExtra> item2) => new FIELD(item1, item2);
    public bool IsFIELD => Tag == Tags.FIELD;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ConditionExpression NewDataItemField(Identifier dataItem, Identifier field) => new DataItemField(dataItem, field);
    public bool IsDataItemField => Tag == Tags.DataItemField;

    [Serializable]
    public sealed class CONST : ConditionExpression
    {
        internal CONST(Expression item) : base(Tags.CONST) => Item = item;

        /// <summary>
        /// The two numbers are the case index and the position of this field within that case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public Expression Item { get; }
    }

    [Serializable]
    public sealed class FILTER : ConditionExpression
    {
        internal FILTER(FilterExpression item) : base(Tags.FILTER) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FilterExpression Item { get; }
    }

    [Serializable]
    public sealed class FIELD : ConditionExpression
    {
        internal FIELD(Identifier item1, FSharpOption<FieldFilterExpressionExtra> item2) : base(Tags.FIELD) => (Item1, Item2) = (item1, item2);

        /// <summary>
        /// Item1 and Item2 sit at positions 0 and 1 of case 2, the order NewFIELD takes them in.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public Identifier Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        public FSharpOption<FieldFilterExpressionExtra> Item2 { get; }
    }

    [Serializable]
    public sealed class DataItemField : ConditionExpression
    {
        internal DataItemField(Identifier dataItem, Identifier field) : base(Tags.DataItemField) => (DataItem, Field) = (dataItem, field);

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public Identifier DataItem { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        public Identifier Field { get; }
    }

    /// <summary>
    /// %+A reads the CompilationMapping attributes through FSharp.Core, so the printed form follows
    /// the case and field indices given above.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConditionExpression, string>, Unit, string, string, ConditionExpression>("%+A")).Invoke(this);
}

/// <summary>The function of a calc formula.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class CalcMethod
{
    /// <summary>
    /// Every case of CalcMethod is without data, so each is a single shared instance built once
    /// below.
    /// </summary>
    internal CalcMethod(int tag) => Tag = tag;

    /// <summary>
    /// Runs from 0 (Exist) to 6 (Lookup); Name falls back to "Lookup" for any tag above 5.
    /// </summary>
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

    /// <summary>
    /// The Exist property always returns this instance, and each case below works the same way, so
    /// values read from the properties of one case are the same object.
    /// </summary>
    internal static readonly CalcMethod _unique_Exist = new CalcMethod(Tags.Exist);
    public static CalcMethod Exist { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_Exist; }
    public bool IsExist => Tag == Tags.Exist;

    internal static readonly CalcMethod _unique_Count = new CalcMethod(Tags.Count);
    public static CalcMethod Count { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_Count; }
    public bool IsCount => Tag == Tags.Count;

    internal static readonly CalcMethod _unique_Sum = new CalcMethod(Tags.Sum);
    public static CalcMethod Sum { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_Sum; }
    public bool IsSum => Tag == Tags.Sum;

    internal static readonly CalcMethod _unique_Average = new CalcMethod(Tags.Average);
    public static CalcMethod Average { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_Average; }
    public bool IsAverage => Tag == Tags.Average;

    internal static readonly CalcMethod _unique_Min = new CalcMethod(Tags.Min);
    public static CalcMethod Min { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get => _unique_Min; }
    public bool IsMin => Tag == Tags.Min;

    internal static readonly CalcMethod _unique_Max = new CalcMethod(Tags.Max);
    public static CalcMethod Max { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get => _unique_Max; }
    public bool IsMax => Tag == Tags.Max;

    internal static readonly CalcMethod _unique_Lookup = new CalcMethod(Tags.Lookup);
    public static CalcMethod Lookup { [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get => _unique_Lookup; }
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

    /// <summary>
    /// Printed through F#'s %+A, not through Name, so the two texts need not agree.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CalcMethod, string>, Unit, string, string, CalcMethod>("%+A")).Invoke(this);
}

/// <summary>The direction of a sort order.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class SortDirection
{
    /// <summary>
    /// Both cases are without data, so each direction is one shared instance.
    /// </summary>
    internal SortDirection(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int Ascending = 0;
        public const int Descending = 1;
        /// <summary>
        /// Desc is an alias with the value of Descending; it adds no case.
        /// </summary>
        public const int Desc = Descending;
    }

    internal static readonly SortDirection _unique_Ascending = new SortDirection(Tags.Ascending);
    public static SortDirection Ascending { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_Ascending; }
    public bool IsAscending => Tag == Tags.Ascending;

    internal static readonly SortDirection _unique_Descending = new SortDirection(Tags.Descending);
    public static SortDirection Descending { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_Descending; }
    public bool IsDescending => Tag == Tags.Descending;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SortDirection, string>, Unit, string, string, SortDirection>("%+A")).Invoke(this);
}

/// <summary>One condition of a where clause or filter: the field and what it is compared with.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Condition
{
    /// <summary>
    /// Stores both values without checks; null is accepted for either.
    /// </summary>
    public Condition(Identifier field, ConditionExpression value)
    {
        Field = field;
        Value = value;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Identifier Field { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ConditionExpression Value { get; }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Condition, string>, Unit, string, string, Condition>("%+A")).Invoke(this);
}

/// <summary>A CalcFormula: its function, whether it is negated (a leading minus), the table (and
/// field) it reads and the where conditions.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CalcFormula
{
    /// <summary>
    /// This form leaves fieldRef null, so Field and TableName take the field from the last part of
    /// Table whenever Table has qualifiers.
    /// </summary>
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

    /// <summary>
    /// Set only by the C/AL constructor; null there (a field of None) makes that formula behave
    /// like one built by the first constructor.
    /// </summary>
    private readonly FSharpOption<Identifier> fieldRef;

    /// <summary>
    /// Function, Negated, Table and Conditions are record fields 0 to 3; fieldRef has no Field
    /// attribute, so F# record reflection and %+A leave it out.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public CalcMethod Function { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool Negated { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public QualifiedName Table { get; }
    /// <summary>
    /// An F# list of the where conditions, in the order given to the constructor.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpList<Condition> Conditions { get; }

    /// <summary>The field the formula reads (given apart, or the last part of <c>Table.Field</c>); none for a plain table (Count, Exist).</summary>
    public FSharpOption<Identifier> Field => fieldRef ?? (Table.HasQualifiers ? FSharpOption<Identifier>.Some(Table.UnqualifiedId) : null);

    /// <summary>The table the formula reads: <see cref="Table"/> without the field an AL formula names last in it.</summary>
    public QualifiedName TableName => fieldRef == null && Table.HasQualifiers ? Table.Qualifiers : Table;

    /// <summary>
    /// Because fieldRef is not a record field, a C/AL formula prints without its separate field.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CalcFormula, string>, Unit, string, string, CalcFormula>("%+A")).Invoke(this);
}
