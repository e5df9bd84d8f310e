/*
 * Defines a closed set of five node shapes for an XML port tree: table element, text element,
 * field element, text attribute and field attribute. Each shape is a nested subclass whose
 * internal constructor passes a fixed integer to the base constructor, and the Tag and Is*
 * properties read that integer back. Outside this assembly, nodes are built through the static
 * New* factories, and every stored field is readonly, so a node never changes after it is built.
 * Nested view classes give the debugger named properties, and ToString and __DebugDisplay render a
 * node through F# structured printing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
namespace Vallavan.Syntax;
/// <summary>
/// NoEquality and NoComparison stop F# code from using = or compare on these nodes; Equals and
/// GetHashCode are not overridden here, so from C# two nodes with identical contents are still
/// unequal unless they are the same instance.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoComparison]
[NoEquality]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class AbstractXmlPortNode
{
    /// <summary>
    /// Set once by the base constructor and never changed; Tag and every Is* property read this
    /// value, and each nested constructor supplies a constant from 0 to 4.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Keeps the fields, nested types and properties of this type from being trimmed, because the
    /// debugger display and F# structured printing reach them by reflection rather than by direct
    /// calls.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
    [DebuggerNonUserCode]
    internal AbstractXmlPortNode(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Takes the table element's four parts as one tuple; the tuple is a struct, so the node stores
    /// its own copy. Its members are stored as given, with no null checks.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static AbstractXmlPortNode NewTableElement((Identifier, ObjectReference, XmlPortNode, Property) item)
    {
        return new AbstractXmlPortNode.TableElement(item);
    }
    /// <summary>The case tags, as the Is* properties test them.</summary>
    public static class Tags
    {
        /// <summary>
        /// Each value must equal the number the matching nested constructor passes to base(); if
        /// they drift apart, Is* checks and switches on Tag pick the wrong case.
        /// </summary>
        public const int TableElement = 0;
        public const int TextElement = 1;
        public const int FieldElement = 2;
        public const int TextAttribute = 3;
        public const int FieldAttribute = 4;
    }

    /// <summary>
    /// Tests the stored tag rather than the runtime type, so it agrees with a type test only while
    /// TableElement keeps calling base(0).
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTableElement { [DebuggerNonUserCode]
    get { return Tag == 0; } }
    /// <summary>
    /// Like NewTableElement but with three tuple members and no ObjectReference; the node ends up
    /// with tag 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static AbstractXmlPortNode NewTextElement((Identifier, XmlPortNode, Property) item)
    {
        return new AbstractXmlPortNode.TextElement(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTextElement { [DebuggerNonUserCode]
    get { return Tag == 1; } }
    /// <summary>
    /// Unlike the tuple-based cases, the parts are separate parameters and are exposed as named
    /// properties on FieldElement. Worked trace: the call runs FieldElement's constructor, which
    /// calls base(2), so Tag is 2 and IsFieldElement is true.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static AbstractXmlPortNode NewFieldElement(Identifier name, Expression sourceExpression, Position sourceExpressionPosition, XmlPortNode children, Property properties)
    {
        return new AbstractXmlPortNode.FieldElement(name, sourceExpression, sourceExpressionPosition, children, properties);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFieldElement { [DebuggerNonUserCode]
    get { return Tag == 2; } }
    /// <summary>
    /// Builds the smallest case, holding only a name and its properties as a two-member tuple; the
    /// node ends up with tag 3.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static AbstractXmlPortNode NewTextAttribute((Identifier, Property) item)
    {
        return new AbstractXmlPortNode.TextAttribute(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTextAttribute { [DebuggerNonUserCode]
    get { return Tag == 3; } }
    /// <summary>
    /// The same parts as NewFieldElement minus the children, so an attribute built here has no
    /// nested nodes; the node ends up with tag 4.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static AbstractXmlPortNode NewFieldAttribute(Identifier name, Expression sourceExpression, Position sourceExpressionPosition, Property properties)
    {
        return new AbstractXmlPortNode.FieldAttribute(name, sourceExpression, sourceExpressionPosition, properties);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFieldAttribute { [DebuggerNonUserCode]
    get { return Tag == 4; } }
    /// <summary>
    /// Exposes the raw case number from 0 to 4, matching the constants in Tags, for code that
    /// switches on the case instead of testing each Is* property.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag { [DebuggerNonUserCode]
    get { return _tag; } }
    /// <summary>
    /// Feeds the DebuggerDisplay attributes on this class and on each case; it uses a different
    /// format string from ToString, so the debugger text can differ from what ToString returns.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AbstractXmlPortNode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Renders the whole node, including nested children, through F# %A formatting; the + flag also
    /// prints the node's non-public representation.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AbstractXmlPortNode, string>, Unit, string, string, AbstractXmlPortNode>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Case with tag 0; the DebuggerTypeProxy attribute makes the debugger show TableElementView
    /// instead of the raw fields.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(AbstractXmlPortNode.TableElementView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TableElement : AbstractXmlPortNode
    {
        /// <summary>
        /// Hidden from the debugger so the value shows once, through the proxy's Item, rather than
        /// twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly (Identifier, ObjectReference, XmlPortNode, Property) item;
        /// <summary>
        /// Reached only from NewTableElement or from code inside this assembly; base(0) fixes the
        /// tag that IsTableElement tests.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        internal TableElement((Identifier, ObjectReference, XmlPortNode, Property) item) : base(0)
        {
            this.item = item;
        }
        /// <summary>
        /// The two numbers give the case index and the field's position within that case; F#
        /// reflection and printing use them to match this property to the case's fields, so they
        /// must stay in step with the Tags values.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public (Identifier, ObjectReference, XmlPortNode, Property) Item { [DebuggerNonUserCode]
        get { return item; } }
    }
    /// <summary>
    /// Case with tag 1; it holds the same kind of tuple as TableElement but without the
    /// ObjectReference member.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(AbstractXmlPortNode.TextElementView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TextElement : AbstractXmlPortNode
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly (Identifier, XmlPortNode, Property) item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        internal TextElement((Identifier, XmlPortNode, Property) item) : base(1)
        {
            this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public (Identifier, XmlPortNode, Property) Item { [DebuggerNonUserCode]
        get { return item; } }
    }
    /// <summary>
    /// Case with tag 2; the only case that holds both child nodes and a source expression with its
    /// position.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(AbstractXmlPortNode.FieldElementView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FieldElement : AbstractXmlPortNode
    {
        /// <summary>
        /// The five fields are hidden from the debugger; FieldElementView exposes the same values
        /// under the same names.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identifier name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Expression sourceExpression;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Position sourceExpressionPosition;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly XmlPortNode children;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Property properties;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        internal FieldElement(Identifier name, Expression sourceExpression, Position sourceExpressionPosition, XmlPortNode children, Property properties) : base(2)
        {
            this.name = name;
            this.sourceExpression = sourceExpression;
            this.sourceExpressionPosition = sourceExpressionPosition;
            this.children = children;
            this.properties = properties;
        }
        /// <summary>
        /// Field positions 0 to 4 follow the constructor's parameter order; reordering parameters
        /// without renumbering these would mismatch the fields that F# reflection reports.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public Identifier Name { [DebuggerNonUserCode]
        get { return name; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public Expression SourceExpression { [DebuggerNonUserCode]
        get { return sourceExpression; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        [DebuggerNonUserCode]
        public Position SourceExpressionPosition { [DebuggerNonUserCode]
        get { return sourceExpressionPosition; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        [DebuggerNonUserCode]
        public XmlPortNode Children { [DebuggerNonUserCode]
        get { return children; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
        [DebuggerNonUserCode]
        public Property Properties { [DebuggerNonUserCode]
        get { return properties; } }
    }
    /// <summary>
    /// Case with tag 3; its tuple has only two members, a name and its properties.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(AbstractXmlPortNode.TextAttributeView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TextAttribute : AbstractXmlPortNode
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly (Identifier, Property) item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        internal TextAttribute((Identifier, Property) item) : base(3)
        {
            this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public (Identifier, Property) Item { [DebuggerNonUserCode]
        get { return item; } }
    }
    /// <summary>
    /// Case with tag 4; the same layout as FieldElement without children, since an attribute has no
    /// nested nodes.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(AbstractXmlPortNode.FieldAttributeView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FieldAttribute : AbstractXmlPortNode
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identifier name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Expression sourceExpression;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Position sourceExpressionPosition;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Property properties;
        /// <summary>
        /// base(4) ties this case to IsFieldAttribute and to Tags.FieldAttribute.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        internal FieldAttribute(Identifier name, Expression sourceExpression, Position sourceExpressionPosition, Property properties) : base(4)
        {
            this.name = name;
            this.sourceExpression = sourceExpression;
            this.sourceExpressionPosition = sourceExpressionPosition;
            this.properties = properties;
        }
        /// <summary>
        /// Numbering restarts at 0 within this case, so the first number (4) tells the cases apart,
        /// not the second.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public Identifier Name { [DebuggerNonUserCode]
        get { return name; } }
        [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
        [DebuggerNonUserCode]
        public Expression SourceExpression { [DebuggerNonUserCode]
        get { return sourceExpression; } }
        [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
        [DebuggerNonUserCode]
        public Position SourceExpressionPosition { [DebuggerNonUserCode]
        get { return sourceExpressionPosition; } }
        [CompilationMapping(SourceConstructFlags.Field, 4, 3)]
        [DebuggerNonUserCode]
        public Property Properties { [DebuggerNonUserCode]
        get { return properties; } }
    }
    /// <summary>
    /// Debugger proxy for TableElement; the debugger constructs it with the node being inspected
    /// and shows its properties in place of the hidden fields.
    /// </summary>
    [SpecialName]
    internal class TableElementView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AbstractXmlPortNode.TableElement _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        public TableElementView(AbstractXmlPortNode.TableElement obj)
        {
            // Keeps a reference to the inspected node rather than copying its values, so each
            // property read shows the node's stored data.
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public (Identifier, ObjectReference, XmlPortNode, Property) Item { [DebuggerNonUserCode]
        get { return _obj.item; } }
    }
    /// <summary>
    /// Debugger proxy for TextElement; it exposes the tuple as one Item property, just like the
    /// case itself.
    /// </summary>
    [SpecialName]
    internal class TextElementView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AbstractXmlPortNode.TextElement _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        public TextElementView(AbstractXmlPortNode.TextElement obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public (Identifier, XmlPortNode, Property) Item { [DebuggerNonUserCode]
        get { return _obj.item; } }
    }
    /// <summary>
    /// Debugger proxy for FieldElement; it reads the internal fields directly, which works because
    /// it is nested in the same type.
    /// </summary>
    [SpecialName]
    internal class FieldElementView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AbstractXmlPortNode.FieldElement _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        public FieldElementView(AbstractXmlPortNode.FieldElement obj)
        {
            _obj = obj;
        }
        /// <summary>
        /// The mapping numbers repeat those on FieldElement's own properties so the proxy lists the
        /// fields in the same order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public Identifier Name { [DebuggerNonUserCode]
        get { return _obj.name; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public Expression SourceExpression { [DebuggerNonUserCode]
        get { return _obj.sourceExpression; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        [DebuggerNonUserCode]
        public Position SourceExpressionPosition { [DebuggerNonUserCode]
        get { return _obj.sourceExpressionPosition; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        [DebuggerNonUserCode]
        public XmlPortNode Children { [DebuggerNonUserCode]
        get { return _obj.children; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
        [DebuggerNonUserCode]
        public Property Properties { [DebuggerNonUserCode]
        get { return _obj.properties; } }
    }
    /// <summary>
    /// Debugger proxy for TextAttribute; it forwards the two-member tuple unchanged.
    /// </summary>
    [SpecialName]
    internal class TextAttributeView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AbstractXmlPortNode.TextAttribute _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        public TextAttributeView(AbstractXmlPortNode.TextAttribute obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public (Identifier, Property) Item { [DebuggerNonUserCode]
        get { return _obj.item; } }
    }
    /// <summary>
    /// Debugger proxy for FieldAttribute; like FieldElementView it lists each field by name, minus
    /// Children.
    /// </summary>
    [SpecialName]
    internal class FieldAttributeView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AbstractXmlPortNode.FieldAttribute _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbstractXmlPortNode))]
        [DebuggerNonUserCode]
        public FieldAttributeView(AbstractXmlPortNode.FieldAttribute obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public Identifier Name { [DebuggerNonUserCode]
        get { return _obj.name; } }
        [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
        [DebuggerNonUserCode]
        public Expression SourceExpression { [DebuggerNonUserCode]
        get { return _obj.sourceExpression; } }
        [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
        [DebuggerNonUserCode]
        public Position SourceExpressionPosition { [DebuggerNonUserCode]
        get { return _obj.sourceExpressionPosition; } }
        /// <summary>
        /// Last of the four forwarded fields; each getter reads the inspected node at the moment
        /// the debugger asks, with no caching.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 3)]
        [DebuggerNonUserCode]
        public Property Properties { [DebuggerNonUserCode]
        get { return _obj.properties; } }
    }
}
