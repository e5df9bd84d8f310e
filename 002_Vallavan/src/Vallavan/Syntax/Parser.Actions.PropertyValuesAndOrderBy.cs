/*
 * Supplies grammar reduction actions for property assignments and order-by lists. Each action is
 * an FSharpFunc<IParseState, object> whose Invoke reads the matched symbols by their one-based
 * position with GetInput and returns a boxed syntax node. The property actions share one shape.
 * Symbol 1 is the property-name text, stripped of surrounding double quotes and wrapped in an
 * Identifier tagged with its token kind. Symbol 3 is the already-built value, and
 * TokenPositions.Of records where the name, equals sign, value and any comma and trailing list
 * sit. The order-by actions build immutable F# lists by consing each item onto the list reduced
 * after it, and each class keeps one stateless shared instance in a static readonly field.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static ParserHelper;
using FSharp.Text.Parsing;
using System.Collections.Immutable;
using Vallavan.ALParser.Common;

namespace Vallavan.Syntax
{
public static partial class Parser
{
  internal sealed partial class ParseStateFunction : FSharpFunc<IParseState, object>
  {
    public override object Invoke(IParseState parseState)
    {
      // Symbol 1 is the name, symbol 2 the equals sign and symbol 3 the value. The name loses
      // every leading and trailing double quote, so "Caption" with its quotes becomes Caption,
      // while the value string at symbol 3 is passed on untrimmed. The empty property list marks
      // the form that has no trailing comma-separated properties.
      return (object)ParserHelper.CreateLabelProperty(new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_LABEL", parseState)), (string)parseState.GetInput(3), FSharpList<Property>.Empty, TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState));
    }

    /// <summary>
    /// Single shared instance; the class holds no fields, so one object can serve every invocation.
    /// </summary>
    internal static readonly ParseStateFunction SimpleLabelPropertyRuleInstance = new ParseStateFunction();
  }

  [Serializable]
  internal sealed class LabelPropertyWithListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal LabelPropertyWithListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Same as the plain label form, but for a production with a comma at symbol 4 and an
      // already-parsed property list at symbol 5. That list is cast and passed through unchanged,
      // and TokenPositions.Of lists all five symbols so each part keeps its own location.
      return (object)ParserHelper.CreateLabelProperty(new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_LABEL", parseState)), (string)parseState.GetInput(3), (FSharpList<Property>)parseState.GetInput(5), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", 4, "T_COMMA", 5, "PropertyCommaSepList", parseState));
    }

    /// <summary>
    /// Shared stateless instance, as for every rule class in this file.
    /// </summary>
    internal static readonly LabelPropertyWithListRule LabelPropertyWithListRuleInstance = new LabelPropertyWithListRule();
  }

  [Serializable]
  internal sealed class LabelOrEnumLiteralPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal LabelOrEnumLiteralPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Differs from the plain label rule only in the token kind recorded for the name,
      // T_PROPERTYTYPE_LABELORENUMLITERAL, so the result is still built by CreateLabelProperty
      // with an empty trailing list.
      return (object)ParserHelper.CreateLabelProperty(new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_LABELORENUMLITERAL", parseState)), (string)parseState.GetInput(3), FSharpList<Property>.Empty, TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState));
    }

    internal static readonly LabelOrEnumLiteralPropertyRule LabelOrEnumLiteralPropertyRuleInstance = new LabelOrEnumLiteralPropertyRule();
  }

  [Serializable]
  internal sealed class LabelOrEnumLiteralWithListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal LabelOrEnumLiteralWithListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Comma-and-list variant of the label-or-enum-literal form; the property list at symbol 5 is
      // cast and handed to CreateLabelProperty without changes.
      return (object)ParserHelper.CreateLabelProperty(new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_LABELORENUMLITERAL", parseState)), (string)parseState.GetInput(3), (FSharpList<Property>)parseState.GetInput(5), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", 4, "T_COMMA", 5, "PropertyCommaSepList", parseState));
    }

    internal static readonly LabelOrEnumLiteralWithListRule LabelOrEnumLiteralWithListRuleInstance = new LabelOrEnumLiteralWithListRule();
  }

  [Serializable]
  internal sealed class EnumLiteralPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal EnumLiteralPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Here symbol 3 arrives as an Identifier rather than a string, so its Name is read below
      // instead of the raw token text.
      Identifier value = (Identifier)parseState.GetInput(3);
      // The value text is stripped of double quotes at both ends, so a value written with quotes
      // around Open is stored as Open. The constructor takes one tuple of name identifier, value
      // and token positions, the layout every Property.NewX call in this file uses.
      return (object)Property.NewEnumLiteralProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_LABELORENUMLITERAL", parseState)), value.Name.Trim(new char[1]
      {
        '"'
      }), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly EnumLiteralPropertyRule EnumLiteralPropertyRuleInstance = new EnumLiteralPropertyRule();
  }

  [Serializable]
  internal sealed class LiteralPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal LiteralPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // The literal value at symbol 3 is an already-built Expression and is passed to
      // PropertyFactory.Literal without any trimming; only the name is cleaned.
      Expression value = (Expression)parseState.GetInput(3);
      return (object)PropertyFactory.Literal(new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_LITERAL", parseState)), value, TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState));
    }

    internal static readonly LiteralPropertyRule LiteralPropertyRuleInstance = new LiteralPropertyRule();
  }

  [Serializable]
  internal sealed class LiteralOrEnumLiteralPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal LiteralOrEnumLiteralPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Expression value = (Expression)parseState.GetInput(3);
      // Besides the full position set, the element at index 2 of a second TokenPositions.Of call
      // over the same symbols is passed as its own argument. Both calls read the same parse state,
      // so they describe the same three symbols. The name is tagged T_PROPERTYTYPE_LITERAL, not an
      // enum-literal token kind.
      return (object)Property.NewLiteralOrEnumLiteralProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_LITERAL", parseState)), value, TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)[2], TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly LiteralOrEnumLiteralPropertyRule LiteralOrEnumLiteralPropertyRuleInstance = new LiteralOrEnumLiteralPropertyRule();
  }

  [Serializable]
  internal sealed class MemberReferencePropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal MemberReferencePropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Symbol 3 is an Identifier whose Name is used as the property text.
      Identifier value = (Identifier)parseState.GetInput(3);
      // A member reference becomes a plain string property. Single quotes, not double quotes, are
      // trimmed from the value, so 'No.' is stored as No. and a name made only of quotes becomes
      // empty.
      return (object)Property.NewStringProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_MEMBERREFERENCE", parseState)), value.Name.Trim(new char[1]
      {
        '\''
      }), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly MemberReferencePropertyRule MemberReferencePropertyRuleInstance = new MemberReferencePropertyRule();
  }

  [Serializable]
  internal sealed class MultiLanguagePropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal MultiLanguagePropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Symbol 3 must be an FSharpList<IdentifierEqualsString> built by earlier reductions; it is
      // stored as is, keeping its order.
      return (object)Property.NewMultiLanguageProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_MULTILANGUAGE", parseState)), (FSharpList<IdentifierEqualsString>)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly MultiLanguagePropertyRule MultiLanguagePropertyRuleInstance = new MultiLanguagePropertyRule();
  }

  [Serializable]
  internal sealed class ReferenceLabelPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ReferenceLabelPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Unlike most rules here, this one goes through CommonTypes.CreateObjectReferenceProperty.
      // It passes separate arguments instead of a tuple: the name, the Reference cast from symbol
      // 3 and the positions.
      return (object)CommonTypes.CreateObjectReferenceProperty(new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_REFERENCE", parseState)), (Reference)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState));
    }

    internal static readonly ReferenceLabelPropertyRule ReferenceLabelPropertyRuleInstance = new ReferenceLabelPropertyRule();
  }

  [Serializable]
  internal sealed class OptionValuesPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal OptionValuesPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // The values at symbol 3 form a list of FSharpOption<Identifier>, so an entry can be None.
      // The list is stored in parsed order, gaps included.
      return (object)Property.NewOptionStringProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_OPTIONVALUES", parseState)), (FSharpList<FSharpOption<Identifier>>)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly OptionValuesPropertyRule OptionValuesPropertyRuleInstance = new OptionValuesPropertyRule();
  }

  [Serializable]
  internal sealed class OrderByPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal OrderByPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Symbol 3 must be an FSharpList<OrderByExpression>, the type the order-by list actions at
      // the end of this file return; a different type makes the cast throw InvalidCastException.
      return (object)Property.NewOrderByProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_ORDERBY", parseState)), (FSharpList<OrderByExpression>)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly OrderByPropertyRule OrderByPropertyRuleInstance = new OrderByPropertyRule();
  }

  [Serializable]
  internal sealed class PageFieldReferencePropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal PageFieldReferencePropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // The page field reference stays the Identifier from symbol 3, with no quote trimming of its
      // name.
      return (object)Property.NewPageFieldReferenceProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_PAGEFIELDREFERENCE", parseState)), (Identifier)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly PageFieldReferencePropertyRule PageFieldReferencePropertyRuleInstance = new PageFieldReferencePropertyRule();
  }

  [Serializable]
  internal sealed class PermissionPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal PermissionPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Symbol 3 must already be a Permission value built by another reduction; only the name is
      // processed here.
      return (object)Property.NewPermissionProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_PERMISSION", parseState)), (Permission)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly PermissionPropertyRule PermissionPropertyRuleInstance = new PermissionPropertyRule();
  }

  [Serializable]
  internal sealed class ObjectReferencePropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ObjectReferencePropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // The ObjectReference at symbol 3 goes straight into an object-reference property. This
      // differs from the rule that calls CreateObjectReferenceProperty with a Reference.
      return (object)Property.NewObjectReferenceProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_OBJECTREFERENCE", parseState)), (ObjectReference)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly ObjectReferencePropertyRule ObjectReferencePropertyRuleInstance = new ObjectReferencePropertyRule();
  }

  [Serializable]
  internal sealed class StringLiteralPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal StringLiteralPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Here symbol 3 is raw token text, a string, so single quotes are trimmed from both ends:
      // 'Sales' becomes Sales. Double quotes inside the value are left alone.
      return (object)Property.NewStringProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_STRINGLITERAL", parseState)), ((string)parseState.GetInput(3)).Trim(new char[1]
      {
        '\''
      }), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly StringLiteralPropertyRule StringLiteralPropertyRuleInstance = new StringLiteralPropertyRule();
  }

  [Serializable]
  internal sealed class StyleExpressionPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal StyleExpressionPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Expression value = (Expression)parseState.GetInput(3);
      // Stored as a general expression property. As in the literal-or-enum rule, the index-2
      // element of a second position set is passed alongside the full set; only the token kind for
      // the name differs from the text-expression rule.
      return (object)Property.NewExpressionProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_STYLEEXPRESSION", parseState)), value, TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)[2], TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly StyleExpressionPropertyRule StyleExpressionPropertyRuleInstance = new StyleExpressionPropertyRule();
  }

  [Serializable]
  internal sealed class TableFilterPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal TableFilterPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // The table filter's conditions at symbol 3 become a link property; the condition list is
      // neither inspected nor reordered here.
      return (object)Property.NewLinkProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEFILTER", parseState)), (FSharpList<Condition>)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly TableFilterPropertyRule TableFilterPropertyRuleInstance = new TableFilterPropertyRule();
  }

  [Serializable]
  internal sealed class TableRelationPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal TableRelationPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Symbol 3 must be an FSharpList<TableRelation>; the relations are stored in the order the
      // earlier reductions produced them.
      return (object)Property.NewTableRelationProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_TABLERELATION", parseState)), (FSharpList<TableRelation>)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly TableRelationPropertyRule TableRelationPropertyRuleInstance = new TableRelationPropertyRule();
  }

  [Serializable]
  internal sealed class TableViewPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal TableViewPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // The ViewExpression at symbol 3 is wrapped unchanged in a view property.
      return (object)Property.NewViewProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_TABLEVIEW", parseState)), (ViewExpression)parseState.GetInput(3), TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly TableViewPropertyRule TableViewPropertyRuleInstance = new TableViewPropertyRule();
  }

  [Serializable]
  internal sealed class TextExpressionPropertyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal TextExpressionPropertyRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Expression value = (Expression)parseState.GetInput(3);
      // Same construction as the style-expression rule, with the name tagged
      // T_PROPERTYTYPE_TEXTEXPRESSION.
      return (object)Property.NewExpressionProperty((new Identifier(((string)parseState.GetInput(1)).Trim(new char[1]
      {
        '"'
      }), TokenPosition.Of(1, "T_PROPERTYTYPE_TEXTEXPRESSION", parseState)), value, TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)[2], TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState)));
    }

    internal static readonly TextExpressionPropertyRule TextExpressionPropertyRuleInstance = new TextExpressionPropertyRule();
  }

  [Serializable]
  internal sealed class TrueValueRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal TrueValueRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Returns boxed true and never reads the parse state, so any symbols matched by this
      // production are discarded.
      return true;
    }

    internal static readonly TrueValueRule TrueValueRuleInstance = new TrueValueRule();
  }

  [Serializable]
  internal sealed class FalseValueRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal FalseValueRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Returns boxed false without reading the parse state; the counterpart of TrueValueRule.
      return false;
    }

    internal static readonly FalseValueRule FalseValueRuleInstance = new FalseValueRule();
  }

  [Serializable]
  internal sealed class OrderByItemToListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal OrderByItemToListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Base case of an order-by list: the single item at symbol 1 becomes a one-element list,
      // which a prepend rule can then extend.
      return (object)FSharpList<OrderByExpression>.Cons((OrderByExpression)parseState.GetInput(1), FSharpList<OrderByExpression>.Empty);
    }

    internal static readonly OrderByItemToListRule OrderByItemToListRuleInstance = new OrderByItemToListRule();
  }

  [Serializable]
  internal sealed class OrderByItemPrependRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal OrderByItemPrependRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Symbol 1 is the item written first; symbol 2 is not read.
      OrderByExpression head = (OrderByExpression)parseState.GetInput(1);
      // Symbol 3 is the list already reduced for the items that follow this one.
      FSharpList<OrderByExpression> tail = (FSharpList<OrderByExpression>)parseState.GetInput(3);
      // Consing keeps source order without a reverse. For a, b, c the base rule gives [c], then
      // this rule gives [b; c] and finally [a; b; c].
      return (object)FSharpList<OrderByExpression>.Cons(head, tail);
    }

    internal static readonly OrderByItemPrependRule OrderByItemPrependRuleInstance = new OrderByItemPrependRule();
  }

  [Serializable]
  internal sealed class EmptyOrderByListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal EmptyOrderByListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Yields an empty order-by list, so a clause with no items still produces a list rather than
      // null.
      return (object)FSharpList<OrderByExpression>.Empty;
    }

    internal static readonly EmptyOrderByListRule EmptyOrderByListRuleInstance = new EmptyOrderByListRule();
  }

  [Serializable]
  internal sealed class OrderByItemSingletonListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal OrderByItemSingletonListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // Builds the same one-element list as OrderByItemToListRule, but as a separate action object
      // with its own shared instance.
      return (object)FSharpList<OrderByExpression>.Cons((OrderByExpression)parseState.GetInput(1), FSharpList<OrderByExpression>.Empty);
    }

    internal static readonly OrderByItemSingletonListRule OrderByItemSingletonListRuleInstance = new OrderByItemSingletonListRule();
  }

  [Serializable]
  internal sealed class OrderByItemPrependToListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal OrderByItemPrependToListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      OrderByExpression head = (OrderByExpression)parseState.GetInput(1);
      FSharpList<OrderByExpression> tail = (FSharpList<OrderByExpression>)parseState.GetInput(3);
      // Same head-onto-tail cons as OrderByItemPrependRule. For x, y the inner reduction yields
      // [y] and this call returns [x; y].
      return (object)FSharpList<OrderByExpression>.Cons(head, tail);
    }

    internal static readonly OrderByItemPrependToListRule OrderByItemPrependToListRuleInstance = new OrderByItemPrependToListRule();
  }
}
}
