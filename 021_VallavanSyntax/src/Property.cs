/*
 * Models a property as a closed union, with a base class holding an integer Tag, one sealed nested
 * class per case and a static factory per case. Each nested constructor passes its case's Tags
 * constant to the internal base constructor, so for every case defined here Tag matches the
 * runtime class. Cases 2 to 23 carry a tuple whose first item is the property's name and whose
 * last is its token positions. PropertySequence instead joins two properties, TriggerProperty
 * wraps a Trigger, and PropertyEmpty carries nothing. Code that needs a case's data tests Tag or
 * an Is check and casts to the nested class.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

// The order of the cases is the order of the tags that the readers switch on (NodePathContextBuilder,
// IndexExtensions): Boolean is 11, Expression 12, CalcFormula 18, Trigger 24.

/// <summary>A property of an object, field, control or member: a name, its value and the positions of its tokens, or a sequence of them.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class Property
{
    /// <summary>
    /// This constructor is internal, so code outside the assembly gets instances only from the
    /// static factories and PropertyEmpty. The nested constructors call it with their own tag, and
    /// PropertyEmpty is the one instance built by calling it directly.
    /// </summary>
    internal Property(int tag) => Tag = tag;

    /// <summary>
    /// Tag is set once by the constructor and is read-only afterwards. Every Is property simply
    /// compares this value with one Tags constant.
    /// </summary>
    public int Tag { get; }

    /// <summary>
    /// Each constant equals the case number in that case's UnionCase attribute and the first number
    /// of its Item's Field attribute. Adding, removing or reordering a case therefore means
    /// changing all three together, plus any code that switches on the raw numbers.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// The empty case has no nested class and no data; it is a plain Property with this tag.
        /// </summary>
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
        /// <summary>
        /// This is the last and highest tag, and the factories, Is properties and nested classes
        /// below follow the same order from 0 upward.
        /// </summary>
        public const int TriggerProperty = 24;
    }

    /// <summary>
    /// This instance is built once when the type is initialised, and the PropertyEmpty getter
    /// returns the same object every time, so using the empty case allocates nothing.
    /// </summary>
    internal static readonly Property _unique_PropertyEmpty = new Property(Tags.PropertyEmpty);
    /// <summary>
    /// The UnionCase attribute sits on this getter because the empty case is a single value rather
    /// than a factory.
    /// </summary>
    public static Property PropertyEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_PropertyEmpty; }
    /// <summary>
    /// This checks the tag rather than the reference, so it holds for any Property built with tag
    /// 0.
    /// </summary>
    public bool IsPropertyEmpty => Tag == Tags.PropertyEmpty;

    /// <summary>
    /// Each factory returns the base type, so a caller must test Tag or an Is property before
    /// casting to reach Item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Property NewPropertySequence((Property, Property, ImmutableArray<Position>) item) => new PropertySequence(item);
    public bool IsPropertySequence => Tag == Tags.PropertySequence;

    /// <summary>
    /// PropertyNull has a name and positions but no value slot.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Property NewPropertyNull((Identifier, ImmutableArray<Position>) item) => new PropertyNull(item);
    public bool IsPropertyNull => Tag == Tags.PropertyNull;

    /// <summary>
    /// StringProperty and EnumLiteralProperty take the same tuple shape. A reader must use Tag to
    /// tell which of the two a value is, because the tuple type alone cannot separate them.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Property NewStringProperty((Identifier, string, ImmutableArray<Position>) item) => new StringProperty(item);
    public bool IsStringProperty => Tag == Tags.StringProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Property NewEnumLiteralProperty((Identifier, string, ImmutableArray<Position>) item) => new EnumLiteralProperty(item);
    public bool IsEnumLiteralProperty => Tag == Tags.EnumLiteralProperty;

    /// <summary>
    /// The label attributes are an F# option, and F# represents None as null, so a null check shows
    /// that none were given.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Property NewLabelProperty((Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>) item) => new LabelProperty(item);
    public bool IsLabelProperty => Tag == Tags.LabelProperty;

    /// <summary>
    /// Both the list and its entries are F# types. Each entry is an option of its own, so a None
    /// entry appears as null inside the list.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Property NewOptionStringProperty((Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>) item) => new OptionStringProperty(item);
    public bool IsOptionStringProperty => Tag == Tags.OptionStringProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Property NewMultiLanguageProperty((Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>) item) => new MultiLanguageProperty(item);
    public bool IsMultiLanguageProperty => Tag == Tags.MultiLanguageProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static Property NewIntProperty((Identifier, int, ImmutableArray<Position>) item) => new IntProperty(item);
    public bool IsIntProperty => Tag == Tags.IntProperty;

    /// <summary>
    /// Like the others, this factory stores its tuple as given and applies no checks to its items.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static Property NewObjectReferenceProperty((Identifier, ObjectReference, ImmutableArray<Position>) item) => new ObjectReferenceProperty(item);
    public bool IsObjectReferenceProperty => Tag == Tags.ObjectReferenceProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    public static Property NewPermissionProperty((Identifier, Permission, ImmutableArray<Position>) item) => new PermissionProperty(item);
    public bool IsPermissionProperty => Tag == Tags.PermissionProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
    public static Property NewBooleanProperty((Identifier, bool, ImmutableArray<Position>) item) => new BooleanProperty(item);
    public bool IsBooleanProperty => Tag == Tags.BooleanProperty;

    /// <summary>
    /// ExpressionProperty and LiteralOrEnumLiteralProperty share one shape, with a single Position
    /// as the third item ahead of the token positions. Only the tag separates the two cases.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
    public static Property NewExpressionProperty((Identifier, Expression, Position, ImmutableArray<Position>) item) => new ExpressionProperty(item);
    public bool IsExpressionProperty => Tag == Tags.ExpressionProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
    public static Property NewLiteralOrEnumLiteralProperty((Identifier, Expression, Position, ImmutableArray<Position>) item) => new LiteralOrEnumLiteralProperty(item);
    public bool IsLiteralOrEnumLiteralProperty => Tag == Tags.LiteralOrEnumLiteralProperty;

    /// <summary>
    /// TableRelationProperty and the other list cases below keep F# lists, which are immutable, so
    /// properties can share them without copying.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
    public static Property NewTableRelationProperty((Identifier, FSharpList<TableRelation>, ImmutableArray<Position>) item) => new TableRelationProperty(item);
    public bool IsTableRelationProperty => Tag == Tags.TableRelationProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
    public static Property NewViewProperty((Identifier, ViewExpression, ImmutableArray<Position>) item) => new ViewProperty(item);
    public bool IsViewProperty => Tag == Tags.ViewProperty;

    /// <summary>
    /// The order-by expressions stay in the order the factory received them; nothing here sorts or
    /// deduplicates them.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
    public static Property NewOrderByProperty((Identifier, FSharpList<OrderByExpression>, ImmutableArray<Position>) item) => new OrderByProperty(item);
    public bool IsOrderByProperty => Tag == Tags.OrderByProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
    public static Property NewLinkProperty((Identifier, FSharpList<Condition>, ImmutableArray<Position>) item) => new LinkProperty(item);
    public bool IsLinkProperty => Tag == Tags.LinkProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
    public static Property NewCalcFormulaProperty((Identifier, CalcFormula, ImmutableArray<Position>) item) => new CalcFormulaProperty(item);
    public bool IsCalcFormulaProperty => Tag == Tags.CalcFormulaProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
    public static Property NewFieldListProperty((Identifier, FSharpList<Identifier>, ImmutableArray<Position>) item) => new FieldListProperty(item);
    public bool IsFieldListProperty => Tag == Tags.FieldListProperty;

    /// <summary>
    /// Here the value is a second Identifier, so Item1 and Item2 are both identifiers. Only their
    /// place in the tuple tells the property's name from its value.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
    public static Property NewPageFieldReferenceProperty((Identifier, Identifier, ImmutableArray<Position>) item) => new PageFieldReferenceProperty(item);
    public bool IsPageFieldReferenceProperty => Tag == Tags.PageFieldReferenceProperty;

    /// <summary>
    /// Enum literals are stored as plain strings, not identifiers, so they carry no positions of
    /// their own. The case's token positions are its only location data.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
    public static Property NewEnumLiteralsProperty((Identifier, FSharpList<string>, ImmutableArray<Position>) item) => new EnumLiteralsProperty(item);
    public bool IsEnumLiteralsProperty => Tag == Tags.EnumLiteralsProperty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
    public static Property NewInterfaceImplementationsProperty((Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>) item) => new InterfaceImplementationsProperty(item);
    public bool IsInterfaceImplementationsProperty => Tag == Tags.InterfaceImplementationsProperty;

    /// <summary>
    /// This case holds an F# list of ObjectReference values under one property name, whereas
    /// ObjectReferenceProperty at tag 9 holds exactly one.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
    public static Property NewCommaSeparatedObjectsProperty((Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>) item) => new CommaSeparatedObjectsProperty(item);
    public bool IsCommaSeparatedObjectsProperty => Tag == Tags.CommaSeparatedObjectsProperty;

    /// <summary>
    /// TriggerProperty is the only case whose item is not a tuple. It wraps a Trigger alone, so the
    /// case object itself carries no name or positions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
    public static Property NewTriggerProperty(Trigger item) => new TriggerProperty(item);
    public bool IsTriggerProperty => Tag == Tags.TriggerProperty;

    /// <summary>
    /// Each nested class is sealed and passes its own tag to the base. Testing the runtime type and
    /// comparing Tag therefore give the same answer for every case here.
    /// </summary>
    [Serializable]
    public sealed class PropertySequence : Property
    {
        /// <summary>
        /// Either Property in the tuple may itself be a PropertySequence, so visiting every
        /// property means recursing into both parts.
        /// </summary>
        internal PropertySequence((Property, Property, ImmutableArray<Position>) item) : base(Tags.PropertySequence) => Item = item;

        /// <summary>
        /// In each Field attribute, the first number is the case tag and the second is the field
        /// index. Every case has one field, index 0, which holds its whole item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (Property, Property, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class PropertyNull : Property
    {
        internal PropertyNull((Identifier, ImmutableArray<Position>) item) : base(Tags.PropertyNull) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public (Identifier, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class StringProperty : Property
    {
        internal StringProperty((Identifier, string, ImmutableArray<Position>) item) : base(Tags.StringProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public (Identifier, string, ImmutableArray<Position>) Item { get; }
    }

    /// <summary>
    /// Apart from its tag, 4, this case matches StringProperty field for field.
    /// </summary>
    [Serializable]
    public sealed class EnumLiteralProperty : Property
    {
        internal EnumLiteralProperty((Identifier, string, ImmutableArray<Position>) item) : base(Tags.EnumLiteralProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public (Identifier, string, ImmutableArray<Position>) Item { get; }
    }

    /// <summary>
    /// Item1 is the name, Item2 the string, Item3 the optional attributes and Item4 the token
    /// positions. The tuple is positional, so this order is what readers rely on.
    /// </summary>
    [Serializable]
    public sealed class LabelProperty : Property
    {
        internal LabelProperty((Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>) item) : base(Tags.LabelProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public (Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class OptionStringProperty : Property
    {
        internal OptionStringProperty((Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>) item) : base(Tags.OptionStringProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public (Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class MultiLanguageProperty : Property
    {
        internal MultiLanguageProperty((Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>) item) : base(Tags.MultiLanguageProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public (Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class IntProperty : Property
    {
        internal IntProperty((Identifier, int, ImmutableArray<Position>) item) : base(Tags.IntProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public (Identifier, int, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class ObjectReferenceProperty : Property
    {
        internal ObjectReferenceProperty((Identifier, ObjectReference, ImmutableArray<Position>) item) : base(Tags.ObjectReferenceProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public (Identifier, ObjectReference, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class PermissionProperty : Property
    {
        internal PermissionProperty((Identifier, Permission, ImmutableArray<Position>) item) : base(Tags.PermissionProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        public (Identifier, Permission, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class BooleanProperty : Property
    {
        internal BooleanProperty((Identifier, bool, ImmutableArray<Position>) item) : base(Tags.BooleanProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        public (Identifier, bool, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class ExpressionProperty : Property
    {
        internal ExpressionProperty((Identifier, Expression, Position, ImmutableArray<Position>) item) : base(Tags.ExpressionProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        public (Identifier, Expression, Position, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class LiteralOrEnumLiteralProperty : Property
    {
        internal LiteralOrEnumLiteralProperty((Identifier, Expression, Position, ImmutableArray<Position>) item) : base(Tags.LiteralOrEnumLiteralProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        public (Identifier, Expression, Position, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class TableRelationProperty : Property
    {
        internal TableRelationProperty((Identifier, FSharpList<TableRelation>, ImmutableArray<Position>) item) : base(Tags.TableRelationProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        public (Identifier, FSharpList<TableRelation>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class ViewProperty : Property
    {
        internal ViewProperty((Identifier, ViewExpression, ImmutableArray<Position>) item) : base(Tags.ViewProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        public (Identifier, ViewExpression, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class OrderByProperty : Property
    {
        internal OrderByProperty((Identifier, FSharpList<OrderByExpression>, ImmutableArray<Position>) item) : base(Tags.OrderByProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        public (Identifier, FSharpList<OrderByExpression>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class LinkProperty : Property
    {
        internal LinkProperty((Identifier, FSharpList<Condition>, ImmutableArray<Position>) item) : base(Tags.LinkProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        public (Identifier, FSharpList<Condition>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class CalcFormulaProperty : Property
    {
        internal CalcFormulaProperty((Identifier, CalcFormula, ImmutableArray<Position>) item) : base(Tags.CalcFormulaProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
        public (Identifier, CalcFormula, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class FieldListProperty : Property
    {
        internal FieldListProperty((Identifier, FSharpList<Identifier>, ImmutableArray<Position>) item) : base(Tags.FieldListProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
        public (Identifier, FSharpList<Identifier>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class PageFieldReferenceProperty : Property
    {
        internal PageFieldReferenceProperty((Identifier, Identifier, ImmutableArray<Position>) item) : base(Tags.PageFieldReferenceProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
        public (Identifier, Identifier, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class EnumLiteralsProperty : Property
    {
        internal EnumLiteralsProperty((Identifier, FSharpList<string>, ImmutableArray<Position>) item) : base(Tags.EnumLiteralsProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
        public (Identifier, FSharpList<string>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class InterfaceImplementationsProperty : Property
    {
        internal InterfaceImplementationsProperty((Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>) item) : base(Tags.InterfaceImplementationsProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
        public (Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class CommaSeparatedObjectsProperty : Property
    {
        internal CommaSeparatedObjectsProperty((Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>) item) : base(Tags.CommaSeparatedObjectsProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
        public (Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class TriggerProperty : Property
    {
        /// <summary>
        /// The Trigger is stored as given. With 24 as the highest tag, TriggerProperty is the last
        /// case in the order the Tags constants define.
        /// </summary>
        internal TriggerProperty(Trigger item) : base(Tags.TriggerProperty) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
        public Trigger Item { get; }
    }

    /// <summary>
    /// ToString formats through the F# %+A structured printer, which also shows non-public members,
    /// and builds a new PrintfFormat object on each call. The output nests like the value, so a
    /// long chain of PropertySequence cases prints as deeply nested text.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Property, string>, Unit, string, string, Property>("%+A")).Invoke(this);
}
