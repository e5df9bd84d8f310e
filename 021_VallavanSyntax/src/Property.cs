using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

// The order of the cases is the order of the tags that the readers switch on (NodePathContextBuilder,
// IndexExtensions): Boolean is 11, Expression 12, CalcFormula 18, Trigger 24.

/// <summary>A property of an object, field, control or member: a name, its value and the positions of its tokens, or a sequence of them.</summary>
[Serializable]
public partial class Property
{
    internal Property(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int PropertyEmpty = 0;
        public const int PropertySequence = 1;
        public const int PropertyNull = 2;
        public const int StringProperty = 3;
        public const int EnumLiteralProperty = 4;
        public const int LabelProperty = 5;
        public const int OptionStringProperty = 6;
        public const int MultiLanguageProperty = 7;
        public const int IntProperty = 8;
        public const int ObjectReferenceProperty = 9;
        public const int PermissionProperty = 10;
        public const int BooleanProperty = 11;
        public const int ExpressionProperty = 12;
        public const int LiteralOrEnumLiteralProperty = 13;
        public const int TableRelationProperty = 14;
        public const int ViewProperty = 15;
        public const int OrderByProperty = 16;
        public const int LinkProperty = 17;
        public const int CalcFormulaProperty = 18;
        public const int FieldListProperty = 19;
        public const int PageFieldReferenceProperty = 20;
        public const int EnumLiteralsProperty = 21;
        public const int InterfaceImplementationsProperty = 22;
        public const int CommaSeparatedObjectsProperty = 23;
        public const int TriggerProperty = 24;
    }

    internal static readonly Property _unique_PropertyEmpty = new Property(Tags.PropertyEmpty);
    public static Property PropertyEmpty => _unique_PropertyEmpty;
    public bool IsPropertyEmpty => Tag == Tags.PropertyEmpty;

    public static Property NewPropertySequence((Property, Property, ImmutableArray<Position>) item) => new PropertySequence(item);
    public bool IsPropertySequence => Tag == Tags.PropertySequence;

    public static Property NewPropertyNull((Identifier, ImmutableArray<Position>) item) => new PropertyNull(item);
    public bool IsPropertyNull => Tag == Tags.PropertyNull;

    public static Property NewStringProperty((Identifier, string, ImmutableArray<Position>) item) => new StringProperty(item);
    public bool IsStringProperty => Tag == Tags.StringProperty;

    public static Property NewEnumLiteralProperty((Identifier, string, ImmutableArray<Position>) item) => new EnumLiteralProperty(item);
    public bool IsEnumLiteralProperty => Tag == Tags.EnumLiteralProperty;

    public static Property NewLabelProperty((Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>) item) => new LabelProperty(item);
    public bool IsLabelProperty => Tag == Tags.LabelProperty;

    public static Property NewOptionStringProperty((Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>) item) => new OptionStringProperty(item);
    public bool IsOptionStringProperty => Tag == Tags.OptionStringProperty;

    public static Property NewMultiLanguageProperty((Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>) item) => new MultiLanguageProperty(item);
    public bool IsMultiLanguageProperty => Tag == Tags.MultiLanguageProperty;

    public static Property NewIntProperty((Identifier, int, ImmutableArray<Position>) item) => new IntProperty(item);
    public bool IsIntProperty => Tag == Tags.IntProperty;

    public static Property NewObjectReferenceProperty((Identifier, ObjectReference, ImmutableArray<Position>) item) => new ObjectReferenceProperty(item);
    public bool IsObjectReferenceProperty => Tag == Tags.ObjectReferenceProperty;

    public static Property NewPermissionProperty((Identifier, Permission, ImmutableArray<Position>) item) => new PermissionProperty(item);
    public bool IsPermissionProperty => Tag == Tags.PermissionProperty;

    public static Property NewBooleanProperty((Identifier, bool, ImmutableArray<Position>) item) => new BooleanProperty(item);
    public bool IsBooleanProperty => Tag == Tags.BooleanProperty;

    public static Property NewExpressionProperty((Identifier, Expression, Position, ImmutableArray<Position>) item) => new ExpressionProperty(item);
    public bool IsExpressionProperty => Tag == Tags.ExpressionProperty;

    public static Property NewLiteralOrEnumLiteralProperty((Identifier, Expression, Position, ImmutableArray<Position>) item) => new LiteralOrEnumLiteralProperty(item);
    public bool IsLiteralOrEnumLiteralProperty => Tag == Tags.LiteralOrEnumLiteralProperty;

    public static Property NewTableRelationProperty((Identifier, FSharpList<TableRelation>, ImmutableArray<Position>) item) => new TableRelationProperty(item);
    public bool IsTableRelationProperty => Tag == Tags.TableRelationProperty;

    public static Property NewViewProperty((Identifier, ViewExpression, ImmutableArray<Position>) item) => new ViewProperty(item);
    public bool IsViewProperty => Tag == Tags.ViewProperty;

    public static Property NewOrderByProperty((Identifier, FSharpList<OrderByExpression>, ImmutableArray<Position>) item) => new OrderByProperty(item);
    public bool IsOrderByProperty => Tag == Tags.OrderByProperty;

    public static Property NewLinkProperty((Identifier, FSharpList<Condition>, ImmutableArray<Position>) item) => new LinkProperty(item);
    public bool IsLinkProperty => Tag == Tags.LinkProperty;

    public static Property NewCalcFormulaProperty((Identifier, CalcFormula, ImmutableArray<Position>) item) => new CalcFormulaProperty(item);
    public bool IsCalcFormulaProperty => Tag == Tags.CalcFormulaProperty;

    public static Property NewFieldListProperty((Identifier, FSharpList<Identifier>, ImmutableArray<Position>) item) => new FieldListProperty(item);
    public bool IsFieldListProperty => Tag == Tags.FieldListProperty;

    public static Property NewPageFieldReferenceProperty((Identifier, Identifier, ImmutableArray<Position>) item) => new PageFieldReferenceProperty(item);
    public bool IsPageFieldReferenceProperty => Tag == Tags.PageFieldReferenceProperty;

    public static Property NewEnumLiteralsProperty((Identifier, FSharpList<string>, ImmutableArray<Position>) item) => new EnumLiteralsProperty(item);
    public bool IsEnumLiteralsProperty => Tag == Tags.EnumLiteralsProperty;

    public static Property NewInterfaceImplementationsProperty((Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>) item) => new InterfaceImplementationsProperty(item);
    public bool IsInterfaceImplementationsProperty => Tag == Tags.InterfaceImplementationsProperty;

    public static Property NewCommaSeparatedObjectsProperty((Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>) item) => new CommaSeparatedObjectsProperty(item);
    public bool IsCommaSeparatedObjectsProperty => Tag == Tags.CommaSeparatedObjectsProperty;

    public static Property NewTriggerProperty(Trigger item) => new TriggerProperty(item);
    public bool IsTriggerProperty => Tag == Tags.TriggerProperty;

    [Serializable]
    public sealed class PropertySequence : Property
    {
        internal PropertySequence((Property, Property, ImmutableArray<Position>) item) : base(Tags.PropertySequence) => Item = item;

        public (Property, Property, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class PropertyNull : Property
    {
        internal PropertyNull((Identifier, ImmutableArray<Position>) item) : base(Tags.PropertyNull) => Item = item;

        public (Identifier, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StringProperty : Property
    {
        internal StringProperty((Identifier, string, ImmutableArray<Position>) item) : base(Tags.StringProperty) => Item = item;

        public (Identifier, string, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class EnumLiteralProperty : Property
    {
        internal EnumLiteralProperty((Identifier, string, ImmutableArray<Position>) item) : base(Tags.EnumLiteralProperty) => Item = item;

        public (Identifier, string, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class LabelProperty : Property
    {
        internal LabelProperty((Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>) item) : base(Tags.LabelProperty) => Item = item;

        public (Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class OptionStringProperty : Property
    {
        internal OptionStringProperty((Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>) item) : base(Tags.OptionStringProperty) => Item = item;

        public (Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class MultiLanguageProperty : Property
    {
        internal MultiLanguageProperty((Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>) item) : base(Tags.MultiLanguageProperty) => Item = item;

        public (Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class IntProperty : Property
    {
        internal IntProperty((Identifier, int, ImmutableArray<Position>) item) : base(Tags.IntProperty) => Item = item;

        public (Identifier, int, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class ObjectReferenceProperty : Property
    {
        internal ObjectReferenceProperty((Identifier, ObjectReference, ImmutableArray<Position>) item) : base(Tags.ObjectReferenceProperty) => Item = item;

        public (Identifier, ObjectReference, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class PermissionProperty : Property
    {
        internal PermissionProperty((Identifier, Permission, ImmutableArray<Position>) item) : base(Tags.PermissionProperty) => Item = item;

        public (Identifier, Permission, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class BooleanProperty : Property
    {
        internal BooleanProperty((Identifier, bool, ImmutableArray<Position>) item) : base(Tags.BooleanProperty) => Item = item;

        public (Identifier, bool, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class ExpressionProperty : Property
    {
        internal ExpressionProperty((Identifier, Expression, Position, ImmutableArray<Position>) item) : base(Tags.ExpressionProperty) => Item = item;

        public (Identifier, Expression, Position, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class LiteralOrEnumLiteralProperty : Property
    {
        internal LiteralOrEnumLiteralProperty((Identifier, Expression, Position, ImmutableArray<Position>) item) : base(Tags.LiteralOrEnumLiteralProperty) => Item = item;

        public (Identifier, Expression, Position, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class TableRelationProperty : Property
    {
        internal TableRelationProperty((Identifier, FSharpList<TableRelation>, ImmutableArray<Position>) item) : base(Tags.TableRelationProperty) => Item = item;

        public (Identifier, FSharpList<TableRelation>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class ViewProperty : Property
    {
        internal ViewProperty((Identifier, ViewExpression, ImmutableArray<Position>) item) : base(Tags.ViewProperty) => Item = item;

        public (Identifier, ViewExpression, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class OrderByProperty : Property
    {
        internal OrderByProperty((Identifier, FSharpList<OrderByExpression>, ImmutableArray<Position>) item) : base(Tags.OrderByProperty) => Item = item;

        public (Identifier, FSharpList<OrderByExpression>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class LinkProperty : Property
    {
        internal LinkProperty((Identifier, FSharpList<Condition>, ImmutableArray<Position>) item) : base(Tags.LinkProperty) => Item = item;

        public (Identifier, FSharpList<Condition>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class CalcFormulaProperty : Property
    {
        internal CalcFormulaProperty((Identifier, CalcFormula, ImmutableArray<Position>) item) : base(Tags.CalcFormulaProperty) => Item = item;

        public (Identifier, CalcFormula, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class FieldListProperty : Property
    {
        internal FieldListProperty((Identifier, FSharpList<Identifier>, ImmutableArray<Position>) item) : base(Tags.FieldListProperty) => Item = item;

        public (Identifier, FSharpList<Identifier>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class PageFieldReferenceProperty : Property
    {
        internal PageFieldReferenceProperty((Identifier, Identifier, ImmutableArray<Position>) item) : base(Tags.PageFieldReferenceProperty) => Item = item;

        public (Identifier, Identifier, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class EnumLiteralsProperty : Property
    {
        internal EnumLiteralsProperty((Identifier, FSharpList<string>, ImmutableArray<Position>) item) : base(Tags.EnumLiteralsProperty) => Item = item;

        public (Identifier, FSharpList<string>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class InterfaceImplementationsProperty : Property
    {
        internal InterfaceImplementationsProperty((Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>) item) : base(Tags.InterfaceImplementationsProperty) => Item = item;

        public (Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class CommaSeparatedObjectsProperty : Property
    {
        internal CommaSeparatedObjectsProperty((Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>) item) : base(Tags.CommaSeparatedObjectsProperty) => Item = item;

        public (Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class TriggerProperty : Property
    {
        internal TriggerProperty(Trigger item) : base(Tags.TriggerProperty) => Item = item;

        public Trigger Item { get; }
    }
}
