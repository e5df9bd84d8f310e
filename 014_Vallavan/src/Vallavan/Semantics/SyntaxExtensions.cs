/*
 * Works out whether, and in what form, a given identifier occurs inside Vallavan syntax: plain
 * expressions, filter expressions and conditions. The expression walker is the base. The filter
 * walker hands each operand to it, and the condition check turns its answer into a
 * ConditionUsageType through ConditionUsageType.TryOf, using the condition's own Field.
 * TryObjectSymbol is separate: it resolves a type definition's object reference through a
 * WorkspaceSymbolIndex. The nested classes are tagged unions with integer Tag values and static
 * factories or singletons for each case.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Semantics;

/// <summary>
/// Extension methods for Vallavan.Syntax types.
/// </summary>
public static class SyntaxExtensions
{
    /// <summary>The identifier's spelling (the syntax helper of the same name, reachable under this class's name).</summary>
    public static string __n9d3aebed79002da700a06ee0(Identifier id) => Vallavan.Syntax.Extensions.SyntaxExtensions.__n9d3aebed79002da700a06ee0(id);

    /// <summary>
    /// Walks the expression and reports the first occurrence of target, or none. Bracketed and
    /// unary nodes are unwrapped by looping instead of recursing. Sequences and binary operators
    /// search both operands and prefer the left result. Under Dot or Scope, any match in either
    /// operand is reported as ScopeDotsExpression, so target x in x.y yields ScopeDotsExpression
    /// rather than SingleIdentifier.
    /// </summary>
    public static FSharpValueOption<ExpressionUsageType> TryUsageOf(this Expression @this, Identifier target)
    {
        while (true)
        {
            switch (@this)
            {
                case Expression.ExpressionSequence sequence:
                {
                    // Both halves are searched even when the first already matched; the first
                    // half's result wins.
                    var (first, second, _) = sequence.Item;
                    var firstUsage = first.TryUsageOf(target);
                    var secondUsage = second.TryUsageOf(target);
                    return firstUsage.IsSome ? firstUsage : secondUsage;
                }
                case Expression.Identifier identifier:
                    return identifier.Item.Equals(target)
                        ? FSharpValueOption<ExpressionUsageType>.NewValueSome(ExpressionUsageType.SingleIdentifier)
                        : FSharpValueOption<ExpressionUsageType>.ValueNone;
                case Expression.BracketedExpression bracketed:
                    // Item1 is the inner expression; the surrounding bracket data is not needed
                    // for the search.
                    @this = bracketed.Item.Item1;
                    continue;
                case Expression.UnaryOp unary:
                    // Item2 is the operand; the operator itself cannot contain the target.
                    @this = unary.Item.Item2;
                    continue;
                case Expression.BinaryOp binary:
                {
                    var (left, op, right, _) = binary.Item;
                    var leftUsage = left.TryUsageOf(target);
                    var rightUsage = right.TryUsageOf(target);
                    // The left operand takes precedence, so a match on both sides keeps the left
                    // kind.
                    var usage = leftUsage.IsSome ? leftUsage : rightUsage;
                    switch (op)
                    {
                        case BinaryOperator.Dot:
                        case BinaryOperator.Scope:
                            // A match at any depth under a dot or scope operator is collapsed to
                            // one kind. For x.y.z with target x, the inner x.y already gives
                            // ScopeDotsExpression, and the outer node reports it again.
                            return usage.IsSome
                                ? FSharpValueOption<ExpressionUsageType>.NewValueSome(ExpressionUsageType.ScopeDotsExpression)
                                : FSharpValueOption<ExpressionUsageType>.ValueNone;
                        default:
                            // Other operators pass the operand result through unchanged, so x + 1
                            // yields SingleIdentifier.
                            return usage;
                    }
                }
                // Any other expression kind, such as a literal, never counts as a use.
                default:
                    return FSharpValueOption<ExpressionUsageType>.ValueNone;
            }
        }
    }

    /// <summary>
    /// Filter counterpart of the expression walker. Atomic, unary and range-from filters delegate
    /// to the expression search on their single expression. Both binary forms search left then
    /// right and prefer the left. Parenthesized filters are unwrapped by looping.
    /// </summary>
    public static FSharpValueOption<ExpressionUsageType> TryUsageOf(this FilterExpression @this, Identifier target)
    {
        while (true)
        {
            switch (@this)
            {
                case FilterExpression.AtomicFilterExpression atomic:
                    return atomic.Expression.TryUsageOf(target);
                case FilterExpression.UnaryFilterExpression unary:
                    return unary.Expression.TryUsageOf(target);
                case FilterExpression.RangeFromFilterExpression rangeFrom:
                    return rangeFrom.Expression.TryUsageOf(target);
                case FilterExpression.SimpleBinaryFilterExpression simple:
                {
                    var leftUsage = simple.Left.TryUsageOf(target);
                    var rightUsage = simple.Right.TryUsageOf(target);
                    return leftUsage.IsSome ? leftUsage : rightUsage;
                }
                case FilterExpression.CompositeBinaryFilterExpression composite:
                {
                    var leftUsage = composite.Left.TryUsageOf(target);
                    var rightUsage = composite.Right.TryUsageOf(target);
                    return leftUsage.IsSome ? leftUsage : rightUsage;
                }
                case FilterExpression.ParenthesizedFilterExpression parenthesized:
                    @this = parenthesized.Item;
                    continue;
                default:
                    return FSharpValueOption<ExpressionUsageType>.ValueNone;
            }
        }
    }

    /// <summary>
    /// The condition's own Field is checked first. If it equals id, the result is FieldIdentifier
    /// even when the value also mentions id. Otherwise the value kind decides the result, and kinds
    /// not listed give none.
    /// </summary>
    public static FSharpValueOption<ConditionUsageType> TryUsageOf(this Condition @this, Identifier id)
    {
        if (id.Equals(@this.Field))
        {
            return FSharpValueOption<ConditionUsageType>.NewValueSome(ConditionUsageType.FieldIdentifier);
        }

        switch (@this.Value)
        {
            case ConditionExpression.CONST constant:
                // For CONST and FILTER values, an expression hit is converted with this
                // condition's Field as the left-hand side. ScopeDots becomes
                // ValueFilterScopeDotsExpression; a single identifier becomes
                // ValueFilterSingleIdentifier carrying Field.
                return ConditionUsageType.TryOf(constant.Item.TryUsageOf(id), @this.Field);
            case ConditionExpression.FILTER filter:
                return ConditionUsageType.TryOf(filter.Item.TryUsageOf(id), @this.Field);
            case ConditionExpression.FIELD field:
                // Only Item1 of a FIELD value is compared against id.
                return field.Item1.Equals(id)
                    ? FSharpValueOption<ConditionUsageType>.NewValueSome(ConditionUsageType.ValueField)
                    : FSharpValueOption<ConditionUsageType>.ValueNone;
            case ConditionExpression.DataItemField dataItemField:
                // A match on either the data item or the field returns both identifiers, so
                // callers can tell which part matched.
                if (id.Equals(dataItemField.DataItem) || id.Equals(dataItemField.Field))
                {
                    return FSharpValueOption<ConditionUsageType>.NewValueSome(
                        ConditionUsageType.NewValueDataItemField(dataItemField.DataItem, dataItemField.Field));
                }
                return FSharpValueOption<ConditionUsageType>.ValueNone;
            default:
                return FSharpValueOption<ConditionUsageType>.ValueNone;
        }
    }

    /// <summary>
    /// Returns none when the type definition carries no object reference. Otherwise the referrer
    /// and reference are looked up in the index, which may itself return none.
    /// </summary>
    public static FSharpValueOption<int> TryObjectSymbol(this TypeDefinition @this, int referrer, WorkspaceSymbolIndex symbols)
    {
        var objectReference = Vallavan.Syntax.Extensions.SyntaxExtensions.TryObjectReference(@this);
        if (objectReference.IsNone)
        {
            return FSharpValueOption<int>.ValueNone;
        }
        return symbols.TryObjectSymbol(referrer, objectReference.Value);
    }

    /// <summary>
    /// Two-case union with shared instances for tags 0 and 1. Equality, hashing and ordering all go
    /// by Tag alone. Because the constructor is internal, outside code obtains values only through
    /// the static properties.
    /// </summary>
    public sealed class ExpressionUsageType : IEquatable<ExpressionUsageType>, IComparable<ExpressionUsageType>, IComparable
    {
        private static readonly ExpressionUsageType singleIdentifier = new ExpressionUsageType(0);
        private static readonly ExpressionUsageType scopeDotsExpression = new ExpressionUsageType(1);

        internal ExpressionUsageType(int tag)
        {
            Tag = tag;
        }

        public static ExpressionUsageType SingleIdentifier => singleIdentifier;

        public bool IsSingleIdentifier => Tag == 0;

        public static ExpressionUsageType ScopeDotsExpression => scopeDotsExpression;

        public bool IsScopeDotsExpression => Tag == 1;

        public int Tag { get; }

        /// <summary>
        /// Any tag other than 1 prints as SingleIdentifier.
        /// </summary>
        public override string ToString() => IsScopeDotsExpression ? "ScopeDotsExpression" : "SingleIdentifier";

        /// <summary>
        /// A null other sorts lower. Otherwise the tag difference is -1, 0 or 1, because only tags
        /// 0 and 1 exist.
        /// </summary>
        public int CompareTo(ExpressionUsageType other) => other is null ? 1 : Tag - other.Tag;

        /// <summary>
        /// A non-null argument of another type fails the cast. A null argument casts to null and
        /// returns 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ExpressionUsageType)obj);

        public bool Equals(ExpressionUsageType other) => other is not null && Tag == other.Tag;

        public override bool Equals(object obj) => obj is ExpressionUsageType other && Equals(other);

        public override int GetHashCode() => Tag;
    }

    /// <summary>
    /// Five-case union keyed by Tag 0–4. Tags 0, 1 and 3 are shared singletons; tags 2 and 4 are
    /// subclasses that carry identifiers. The class does not override Equals, so cases are best
    /// distinguished by Tag or the Is properties.
    /// </summary>
    public class ConditionUsageType
    {
        private static readonly ConditionUsageType fieldIdentifier = new ConditionUsageType(0);
        private static readonly ConditionUsageType valueField = new ConditionUsageType(1);
        /// <summary>
        /// Tag 3 skips 2 because tag 2 belongs to the ValueDataItemField subclass.
        /// </summary>
        private static readonly ConditionUsageType valueFilterScopeDotsExpression = new ConditionUsageType(3);

        internal ConditionUsageType(int tag)
        {
            Tag = tag;
        }

        public static ConditionUsageType FieldIdentifier => fieldIdentifier;

        public bool IsFieldIdentifier => Tag == 0;

        public static ConditionUsageType ValueField => valueField;

        public bool IsValueField => Tag == 1;

        public static ConditionUsageType NewValueDataItemField(Identifier dataItem, Identifier field) =>
            new ValueDataItemField(dataItem, field);

        public bool IsValueDataItemField => Tag == 2;

        public static ConditionUsageType ValueFilterScopeDotsExpression => valueFilterScopeDotsExpression;

        public bool IsValueFilterScopeDotsExpression => Tag == 3;

        public static ConditionUsageType NewValueFilterSingleIdentifier(Identifier lhsField) =>
            new ValueFilterSingleIdentifier(lhsField);

        public bool IsValueFilterSingleIdentifier => Tag == 4;

        public int Tag { get; }

        /// <summary>
        /// Subclass cases are matched by runtime type first so their identifiers appear. Among the
        /// rest, tags 0 and 1 get their names, and anything else prints as
        /// ValueFilterScopeDotsExpression.
        /// </summary>
        public override string ToString() => this switch
        {
            ValueDataItemField dataItemField => $"ValueDataItemField ({dataItemField.dataItem}, {dataItemField.@field})",
            ValueFilterSingleIdentifier singleIdentifier => $"ValueFilterSingleIdentifier {singleIdentifier.lhsField}",
            _ => Tag switch
            {
                0 => "FieldIdentifier",
                1 => "ValueField",
                _ => "ValueFilterScopeDotsExpression",
            },
        };

        /// <summary>
        /// Maps an expression hit found in a condition value to a condition usage. ScopeDots
        /// becomes the tag 3 singleton; otherwise a new tag 4 instance records lhs. For example,
        /// SingleIdentifier with lhs Amount gives ValueFilterSingleIdentifier Amount.
        /// </summary>
        public static ConditionUsageType Of(ExpressionUsageType expressionUsageType, Identifier lhs)
        {
            return expressionUsageType.IsScopeDotsExpression
                ? ValueFilterScopeDotsExpression
                : NewValueFilterSingleIdentifier(lhs);
        }

        /// <summary>
        /// None passes through as none; a value is mapped by Of.
        /// </summary>
        public static FSharpValueOption<ConditionUsageType> TryOf(FSharpValueOption<ExpressionUsageType> expressionUsageType, Identifier lhs)
        {
            if (expressionUsageType.IsNone)
            {
                return FSharpValueOption<ConditionUsageType>.ValueNone;
            }
            return FSharpValueOption<ConditionUsageType>.NewValueSome(Of(expressionUsageType.Value, lhs));
        }

        /// <summary>
        /// Tag 2 case, built by NewValueDataItemField; it holds both parts of a data-item field
        /// value.
        /// </summary>
        public class ValueDataItemField : ConditionUsageType
        {
            internal ValueDataItemField(Identifier dataItem, Identifier field) : base(2)
            {
                this.dataItem = dataItem;
                this.@field = field;
            }

            public Identifier dataItem { get; }

            public Identifier @field { get; }
        }

        /// <summary>
        /// Tag 4 case; lhsField is the field on the left of the condition whose value mentioned the
        /// identifier.
        /// </summary>
        public class ValueFilterSingleIdentifier : ConditionUsageType
        {
            internal ValueFilterSingleIdentifier(Identifier lhsField) : base(4)
            {
                this.lhsField = lhsField;
            }

            public Identifier lhsField { get; }
        }
    }

    /// <summary>
    /// Three-case union. Tag is derived from the runtime type: Condition 0, RelatedTableField 1,
    /// Filter 2. The constructor is internal, so its cases are the nested classes, and
    /// RelatedTableField is a single shared instance.
    /// </summary>
    public abstract class TableRelationUsageType
    {
        private static readonly TableRelationUsageType relatedTableField = new RelatedTableFieldCase();

        internal TableRelationUsageType()
        {
        }

        public static TableRelationUsageType NewCondition(ConditionUsageType item) => new Condition(item);

        public bool IsCondition => this is Condition;

        public static TableRelationUsageType RelatedTableField => relatedTableField;

        public bool IsRelatedTableField => this is RelatedTableFieldCase;

        public static TableRelationUsageType NewFilter(ConditionUsageType item) => new Filter(item);

        public bool IsFilter => this is Filter;

        public int Tag => this is Filter ? 2 : this is RelatedTableFieldCase ? 1 : 0;

        /// <summary>
        /// Composes with the inner ConditionUsageType text, for example "Condition FieldIdentifier"
        /// or "Filter ValueFilterSingleIdentifier Amount".
        /// </summary>
        public override string ToString() => this switch
        {
            Condition condition => $"Condition {condition.Item}",
            Filter filter => $"Filter {filter.Item}",
            _ => "RelatedTableField",
        };

        /// <summary>
        /// Wraps a ConditionUsageType; Filter has the same shape and differs only in type and Tag.
        /// </summary>
        public class Condition : TableRelationUsageType
        {
            internal Condition(ConditionUsageType item)
            {
                Item = item;
            }

            public ConditionUsageType Item { get; }
        }

        /// <summary>
        /// Internal, so outside code reaches this case only through the RelatedTableField property
        /// and tests for it with IsRelatedTableField.
        /// </summary>
        internal class RelatedTableFieldCase : TableRelationUsageType
        {
            internal RelatedTableFieldCase()
            {
            }
        }

        /// <summary>
        /// Same payload as Condition; the type alone marks the use as a filter, with tag 2.
        /// </summary>
        public class Filter : TableRelationUsageType
        {
            internal Filter(ConditionUsageType item)
            {
                Item = item;
            }

            public ConditionUsageType Item { get; }
        }
    }
}
