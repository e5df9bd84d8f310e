/*
 * Holds helper types for parsing a JSON symbol document. There is a classifier for scalar JSON
 * kinds, and an ordered Subtype record whose optional id or name can become a Reference. A
 * two-case PropertyContainer union carries either a property or interface implementation ids. Two
 * wrappers pair a report column or data item with its owning data item and build the matching
 * report syntax node. The types share no state, and each only exposes the values it was built
 * with.
 */
namespace Vallavan.SymbolReference.Parser;

using System;
using System.Collections;
using System.Collections.Immutable;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

public static class JsonSymbolAstParserBaseHelperExtensions
{
    /// <summary>
    /// Undefined and Null count as scalar alongside strings, numbers and booleans, while Object and
    /// Array do not. Any value outside the enum, such as an integer cast to JsonValueKind, throws.
    /// </summary>
    public static bool IsScalarValueKind(JsonValueKind kind) =>
        kind switch
        {
            JsonValueKind.Undefined
                or JsonValueKind.String
                or JsonValueKind.Number
                or JsonValueKind.True
                or JsonValueKind.False
                or JsonValueKind.Null => true,
            JsonValueKind.Object or JsonValueKind.Array => false,
            _ => throw new Exception($"Unexpected JsonValueKind: {kind}")
        };

    /// <summary>
    /// Ordering compares fields in declaration order: id, name token, positioned name, then
    /// isEmpty. The first field that differs decides, so two subtypes with equal ids are ordered by
    /// their name tokens.
    /// </summary>
    public sealed record Subtype : IComparable<Subtype>, IComparable
    {
        internal FSharpValueOption<int> idValue;
        internal FSharpValueOption<TypeToken> nameTokenValue;
        internal FSharpValueOption<JsonPositionedValue<string>> positionedNameValue;
        internal FSharpValueOption<bool> isEmptyValue;

        public Subtype(
            FSharpValueOption<int> id,
            FSharpValueOption<TypeToken> nameToken,
            FSharpValueOption<JsonPositionedValue<string>> positionedName,
            FSharpValueOption<bool> isEmpty)
        {
            idValue = id;
            nameTokenValue = nameToken;
            positionedNameValue = positionedName;
            isEmptyValue = isEmpty;
        }

        public FSharpValueOption<int> Id => idValue;
        public FSharpValueOption<TypeToken> NameToken => nameTokenValue;
        public FSharpValueOption<JsonPositionedValue<string>> PositionedName => positionedNameValue;
        public FSharpValueOption<bool> IsEmpty => isEmptyValue;

        /// <summary>
        /// An id takes precedence over a name. With Id = 5 and a name token also set, the result is
        /// an id reference to 5. A name reference is a one-part qualified name with surrounding
        /// double quotes trimmed from typeName, so "\"Customer\"" becomes Customer, at a zero
        /// position. If neither is set, the result is ValueNone.
        /// </summary>
        public FSharpValueOption<Reference> TryReference =>
            idValue.IsSome
                ? FSharpValueOption<Reference>.NewValueSome(Reference.NewIdReference(idValue.Value))
                : nameTokenValue.IsSome
                    ? FSharpValueOption<Reference>.NewValueSome(Reference.NewNameReference(new QualifiedName([new(nameTokenValue.Value.typeName.Trim('"'), new(0, 0, 0, 0))])))
                    : FSharpValueOption<Reference>.ValueNone;

        public int CompareTo(Subtype? other)
        {
            // Returning 1 puts a null argument before any instance.
            if (other is null)
                return 1;

            // F# generic comparison compares the value options structurally by case and then by
            // content, so ValueNone sorts before any ValueSome.
            IComparer comparer = LanguagePrimitives.GenericComparer;

            int result = comparer.Compare(idValue, other.idValue);
            if (result != 0)
                return result;

            result = comparer.Compare(nameTokenValue, other.nameTokenValue);
            if (result != 0)
                return result;

            result = comparer.Compare(positionedNameValue, other.positionedNameValue);
            if (result != 0)
                return result;

            return comparer.Compare(isEmptyValue, other.isEmptyValue);
        }

        /// <summary>
        /// The cast means a non-null argument of another type throws InvalidCastException, while
        /// null still reaches the null branch above.
        /// </summary>
        public int CompareTo(object? obj) => CompareTo((Subtype?)obj);
    }

    /// <summary>
    /// The internal constructor keeps this union closed to this assembly. Instances are created
    /// through NewReal or NewInterfaceImplementationIds, and callers tell the cases apart with the
    /// Is properties or Tag.
    /// </summary>
    public abstract class PropertyContainer
    {
        internal PropertyContainer()
        {
        }

        public static PropertyContainer NewReal(Property item) => new Real(item);

        public static PropertyContainer NewInterfaceImplementationIds(FSharpList<int> item) => new InterfaceImplementationIds(item);

        public bool IsReal => this is PropertyContainer.Real;
        public bool IsInterfaceImplementationIds => this is PropertyContainer.InterfaceImplementationIds;
        /// <summary>
        /// Tag is 1 only for InterfaceImplementationIds, and any other instance, Real included,
        /// reports 0.
        /// </summary>
        public int Tag => this is PropertyContainer.InterfaceImplementationIds ? 1 : 0;

        public class Real : PropertyContainer
        {
            internal readonly Property item;

            internal Real(Property item)
            {
                this.item = item;
            }

            public Property Item => item;
        }

        public class InterfaceImplementationIds : PropertyContainer
        {
            internal readonly FSharpList<int> item;

            internal InterfaceImplementationIds(FSharpList<int> item)
            {
                this.item = item;
            }

            public FSharpList<int> Item => item;
        }
    }

    public sealed class AddColumn
    {
        internal Identifier owningItem;
        internal Identifier columnName;
        internal Property columnProperties;

        public AddColumn(Identifier owningDataItem, Identifier name, Property properties)
        {
            owningItem = owningDataItem;
            columnName = name;
            columnProperties = properties;
        }

        public Identifier OwningDataItem => owningItem;
        public Identifier Name => columnName;
        public Property Properties => columnProperties;

        /// <summary>
        /// Each read builds a new ReportColumn from only the name and properties, with an empty
        /// expression, a zero position and no extra positions. OwningDataItem is not carried into
        /// the result.
        /// </summary>
        public ReportColumn ReportColumn =>
            new(columnName, Expression.ExpressionEmpty, new Position(0, 0, 0, 0), columnProperties, ImmutableArray<Position>.Empty);
    }

    public sealed class AddDataItem
    {
        internal Identifier owningItemRef;
        internal Identifier itemName;
        internal ObjectReference relatedTableRef;
        internal Property itemProperties;
        internal ReportDataItemElement itemElements;

        public AddDataItem(
            Identifier owningDataItem,
            Identifier name,
            ObjectReference relatedTable,
            Property properties,
            ReportDataItemElement elements)
        {
            owningItemRef = owningDataItem;
            itemName = name;
            relatedTableRef = relatedTable;
            itemProperties = properties;
            itemElements = elements;
        }

        public Identifier OwningDataItem => owningItemRef;
        public Identifier Name => itemName;
        public ObjectReference RelatedTable => relatedTableRef;
        public Property Properties => itemProperties;
        public ReportDataItemElement Elements => itemElements;

        /// <summary>
        /// Each read builds a new ReportDataItem from the name, related table, elements and
        /// properties with an empty position list. As with AddColumn, OwningDataItem is left out.
        /// </summary>
        public ReportDataItem ReportDataItem =>
            new(
                itemName,
                relatedTableRef,
                itemElements,
                itemProperties,
                ImmutableArray<Position>.Empty);
    }
}
