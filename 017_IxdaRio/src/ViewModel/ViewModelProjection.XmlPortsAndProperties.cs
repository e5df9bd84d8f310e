/*
 * Turns index nodes for XmlPort elements, text constants and object properties into view models
 * for display. Each projection first narrows the context with TryWithNodePath on the node's own
 * context, then builds its view model. Declarations also get a globalized link, which is
 * registered through fgd.RegisterLink and attached as a DeclarationLinkViewModel.
 * ProjectXmlPortNode dispatches on node type, and ProjectXmlPortFieldElement calls back into it
 * for each child, so a whole XmlPort tree is projected recursively. Most property projections
 * accept one or two Property variants and throw "Unexpected discriminator" for any other;
 * ProjectGeneralProperty routes through a per-context projection cache.
 */
using IxdaRio.ViewModel;
using System;

using System.Text.Json;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.FSharp.Core;
using Vallavan.License;
using Microsoft.FSharp.Collections;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using System.Collections.Immutable;
using static IxdaRio.ViewModel.CodeViewModels.Container;
using static Vallavan.Semantics.SemanticAnalysis;
using static IxdaRio.ViewModel.CodeViewModels;

namespace IxdaRio.ViewModel
{
  public static partial class ViewModelProjection
  {
    public static XmlPortFieldElementViewModel ProjectXmlPortFieldElement(ProjectionContextViewModel context, XmlPortFieldElementIndexNode<NodePath> node)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      XmlPortFieldElementViewModel xmlPortFieldElementViewModel = new XmlPortFieldElementViewModel(context2, node.Identifier, node.ExpressionPosition);
      // The link is globalized before it is registered, and it is registered before any property,
      // trigger or child is projected.
      SemanticAnalysis.Link link = context2.Globalize(SemanticAnalysis.Link.NewXmlPortFieldElementLink(node.Identifier));
      context2.fgd.RegisterLink(link, xmlPortFieldElementViewModel);
      xmlPortFieldElementViewModel.Link = new DeclarationLinkViewModel(context2, link);
      foreach (PropertyIndexNode<NodePath> item in node.Properties)
      {
        xmlPortFieldElementViewModel.AddProperty(ProjectGeneralProperty(context2, item, SyntaxView.Active));
      }
      foreach (TriggerIndexNode<NodePath> trigger in node.Triggers)
      {
        xmlPortFieldElementViewModel.AddTrigger(ProjectTrigger(context2, trigger));
      }
      // Each child goes back through ProjectXmlPortNode, so nested table, field and text nodes are
      // projected depth first under this element.
      foreach (IAbstractXmlPortIndexNode<NodePath> child in node.Children)
      {
        xmlPortFieldElementViewModel.AddSubNode(ProjectXmlPortNode(context2, child));
      }
      Vallavan.Syntax.Expression sourceExpression = node.SourceExpression;
      // The source expression becomes a sequence of code lines, copied into an F# list before
      // being walked. node.Context.Value needs the node's context option to hold a value; None is
      // represented as null.
      Microsoft.FSharp.Collections.FSharpList<CodeLine> codeLines = SeqModule.ToList(CodeViewModels.Container.Expression2CodeLines(context2.fgd, node.ExpressionPosition, sourceExpression, node.Context.Value, true));
      foreach (CodeLine item2 in codeLines)
      {
        xmlPortFieldElementViewModel.AddExpressionCodeLine(ViewModelProjection.ProjectCodeLine(context2, item2, false));
      }
      // Snapshot runs last, after every property, trigger, sub node and expression line has been
      // added.
      xmlPortFieldElementViewModel.Snapshot();
      return xmlPortFieldElementViewModel;
    }

    /// <summary>
    /// Picks the projection by the node's runtime type, testing in the order written so the first
    /// matching check wins. Any node that matches none of the five kinds raises an exception
    /// carrying the node's text.
    /// </summary>
    public static XmlPortNodeViewModel ProjectXmlPortNode(ProjectionContextViewModel context, IAbstractXmlPortIndexNode<NodePath> node)
    {
      if (node is XmlPortTableElementIndexNode<NodePath> xmlPortTableElementIndexNode)
      {
        return ProjectXmlPortTableElement(context, xmlPortTableElementIndexNode);
      }
      if (node is XmlPortFieldAttributeIndexNode<NodePath> xmlPortFieldAttributeIndexNode)
      {
        return ProjectXmlPortFieldAttribute(context, xmlPortFieldAttributeIndexNode);
      }
      if (node is XmlPortTextAttributeIndexNode<NodePath> xmlPortTextAttributeIndexNode)
      {
        return ProjectXmlPortTextAttribute(context, xmlPortTextAttributeIndexNode);
      }
      if (node is XmlPortFieldElementIndexNode<NodePath> xmlPortFieldElementIndexNode)
      {
        return ProjectXmlPortFieldElement(context, xmlPortFieldElementIndexNode);
      }
      if (node is XmlPortTextElementIndexNode<NodePath> xmlPortTextElementIndexNode)
      {
        return ProjectXmlPortTextElement(context, xmlPortTextElementIndexNode);
      }
      throw new Exception($"Unexpected XmlPort node: {node}");
    }

    /// <summary>
    /// Cuts at the first "\n" and appends an ellipsis, so "ab\ncd" gives "ab…" while a string with
    /// no newline, including an empty one, comes back unchanged. Only "\n" is searched, so
    /// "ab\r\ncd" gives "ab\r…".
    /// </summary>
    internal static string TruncateToFirstLine(string v)
    {
      int num = v.IndexOf("\n");
      if (num != -1)
      {
        return v.Substring(0, num) + "…";
      }
      return v;
    }

    public static TextConstViewModel ProjectTextConst(ProjectionContextViewModel context, VariableIndexNode<NodePath> node)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      VariableScope variableScope = node.VariableScope;
      TextConstViewModel textConstViewModel = new TextConstViewModel(context2, node.Identifier, node.TypeNode.TypeDefinition, variableScope, node.Identifier.Name, "");
      // The cast throws InvalidCastException unless the type definition is the TypeTextConst
      // variant, so this method is only for text-constant variables.
      Microsoft.FSharp.Collections.FSharpList<IdentifierEqualsString> value = ((TypeDefinition.TypeTextConst)node.TypeNode.TypeDefinition).Item1;
      textConstViewModel = new TextConstViewModel(context2, node.Identifier, node.TypeNode.TypeDefinition, variableScope, node.Identifier.Name, "", "");
      // Each entry of the text constant becomes one tabular row under the view model.
      foreach (IdentifierEqualsString item in value)
      {
        FSharpOption<Identifier> identifier = item.Identifier;
        string code;
        // An F# option that is None is null here, so an entry with no identifier shows an empty
        // code.
        if (identifier != null)
        {
          code = identifier.Value.Name;
        }
        else
        {
          code = "";
        }
        // Each row shows the first-line preview from TruncateToFirstLine next to the result of TextConstToolTip on the same
        // string.
        textConstViewModel.AddChild(new TabularViewModel(context2, node.Identifier.Position, code, TruncateToFirstLine(item.String), TextConstToolTip(item.String)));
      }
      // Unlike the XmlPort field element, the link is registered only after all rows have been
      // added.
      SemanticAnalysis.Link value2 = context2.Globalize(SemanticAnalysis.Link.NewVariableLink(node.Identifier));
      context2.fgd.RegisterLink(value2, textConstViewModel);
      textConstViewModel.Link = new DeclarationLinkViewModel(context2, value2);
      return textConstViewModel;
    }

    /// <summary>
    /// The node and a ProjectPropertyClosure that captures node, syntaxView and the narrowed
    /// context are handed to GetOrAddProjectionCache. That call decides whether the closure runs or
    /// an earlier PropertyViewModel is reused.
    /// </summary>
    public static PropertyViewModel ProjectGeneralProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      return context2.GetOrAddProjectionCache<PropertyViewModel>(node, new ProjectPropertyClosure(node, syntaxView, context2));
    }

    public static PropertyViewModel ProjectNullProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      if (node.Node is Property.PropertyNull propertyNull)
      {
        Identifier identifier = propertyNull.Item.Item1;
        // A null property is shown by name only, with an empty value string.
        return new PropertyViewModel(context2, node.Identifier.Position, identifier.Name, "", syntaxView, null, null);
      }
      throw new Exception("Unexpected discriminator");
    }

    public static PropertyViewModel ProjectStringOrLiteralProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      switch (node.Node)
      {
        // Single-line strings pass Some(true) as the last constructor argument. Literals below
        // pass null, and their value comes from EvaluatesToString.
        case Property.StringProperty stringProperty:
          {
            string item3 = stringProperty.Item.Item2;
            // A value containing "\n" is projected by ProjectMultiLineStringProperty instead. That shows the first line as
            // the value and each remaining line as a child row.
            if (item3.Contains("\n"))
            {
              return ProjectMultiLineStringProperty(context2, node, syntaxView);
            }
            return new PropertyViewModel(context2, node.Identifier.Position, stringProperty.Item.Item1.Name, item3, syntaxView, null, FSharpOption<bool>.Some(true));
          }
        case Property.LiteralOrEnumLiteralProperty literalOrEnumLiteralProperty:
          return new PropertyViewModel(context2, node.Identifier.Position, literalOrEnumLiteralProperty.Item.Item1.Name, literalOrEnumLiteralProperty.Item.Item2.EvaluatesToString(), syntaxView, null, null);
        default:
          throw new Exception("Unexpected discriminator");
      }
    }

    public static LabelPropertyViewModel ProjectLabelProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      // The throw in the conditional guarantees labelProperty is assigned before it is read on the
      // next lines.
      string item3 = (node.Node is Property.LabelProperty labelProperty) ? labelProperty.Item.Item2 : throw new Exception("Unexpected discriminator");
      FSharpOption<LabelAttributes> item4 = labelProperty.Item.Item3;
      // The optional label attributes are passed through unchanged, whether or not they are
      // present.
      return new LabelPropertyViewModel(context2, node.Identifier.Position, labelProperty.Item.Item1.Name, item3, item4, syntaxView);
    }

    /// <summary>
    /// Builds a property with an empty value whose children are NAME/value rows parsed from a
    /// string such as "A=1; b = 2;c". The cast throws unless matchValue is a StringProperty. For
    /// that example, the quotes are stripped and the text split on ";" into "A=1", " b = 2" and
    /// "c". That gives rows ("A","1") and ("B","2"); "c" is dropped because it has no "=".
    /// </summary>
    internal static PropertyViewModel KeyValueRowsProperty(PropertyIndexNode<NodePath> node, SyntaxView syntaxView, ProjectionContextViewModel context, Position position, Property matchValue, Microsoft.FSharp.Core.Unit unitVar)
    {
      string item3 = ((Property.StringProperty)matchValue).Item.Item2;
      Identifier item = ((Property.StringProperty)matchValue).Item.Item1;
      IxdaRio.ViewModel.PropertyViewModel Node = new IxdaRio.ViewModel.PropertyViewModel(context, position, item.Name, "", syntaxView, null, null);
      string text = item3.Trim();
      string text3;
      // At most one leading quote or bracket is removed. The trailing character is checked only
      // after that, and the pair need not match, so "\"x]" becomes "x".
      if (text.StartsWith("\"") || text.StartsWith("["))
      {
        string text2 = new string(Enumerable.ToArray(Enumerable.Skip(text, 1)));
        if (text2.EndsWith("\"") || text2.EndsWith("]"))
        {
          text3 = new string(Enumerable.ToArray(Enumerable.Take(text2, text2.Length - 1)));
        }
        else
        {
          text3 = text2;
        }
      }
      else
      {
        text3 = text;
      }
      string text4 = text3;
      string[] array = text4.Split(";");
      for (int i = 0; i < array.Length; i++)
      {
        string[] array2 = array[i].Split("=");
        // Only segments with exactly one "=" become rows, so "x=a=b" and empty segments from a
        // trailing ";" are skipped silently.
        if (array2.Length == 2)
        {
          // Keys are trimmed and upper-cased, while values are only trimmed.
          string name = Enumerable.First(array2).Trim().ToUpper();
          string val = Enumerable.First(Enumerable.Skip(array2, 1)).Trim();
          Node.AddChild(new TabularViewModel(context, node.Identifier.Position, name, val));
        }
      }
      return Node;
    }

    /// <summary>
    /// Accepts only StringProperty and delegates the parsing to KeyValueRowsProperty with the
    /// already narrowed context.
    /// </summary>
    public static PropertyViewModel ProjectKeyValueStringProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      Property matchValue = node.Node;
      if (matchValue is Property.StringProperty)
      {
        return KeyValueRowsProperty(node, syntaxView, context2, node.Identifier.Position, matchValue, null);
      }
      throw new Exception("Unexpected discriminator");
    }

    /// <summary>
    /// Splits the value on "\n" and keeps empty entries, so "a\n\nb\n" gives head "a" followed by
    /// rows "", "b" and "". The head becomes the property value, and each remaining line becomes a
    /// child row with an empty code.
    /// </summary>
    public static PropertyViewModel ProjectMultiLineStringProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      if (node.Node is Property.StringProperty stringProperty)
      {
        string item3 = stringProperty.Item.Item2;
        // An empty string still splits into one element, so Head never fails here. Every line
        // passes through TrimCarriageReturn.Instance before display.
        FSharpList<string> l = ListModule.Map<string, string>(TrimCarriageReturn.Instance, ListModule.OfArray<string>(item3.Split(new string[1] { "\n" }, (StringSplitOptions)0)));
        string head = l.Head;
        FSharpList<string> tail = l.Tail;
        PropertyViewModel propertyViewModel = new PropertyViewModel(context2, node.Identifier.Position, stringProperty.Item.Item1.Name, head, syntaxView, null, FSharpOption<bool>.Some(true));
        Position position = node.Identifier.Position;
        foreach (string item in tail)
        {
          propertyViewModel.AddChild(new TabularViewModel(context2, position, "", item));
        }
        return propertyViewModel;
      }
      throw new Exception("Unexpected discriminator");
    }

    /// <summary>
    /// No value string is passed. Instead an IntegerValueCell wrapped in Some is given as the
    /// builder that turns a context into the UIElement showing the number.
    /// </summary>
    public static PropertyViewModel ProjectIntProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      if (node.Node is Property.IntProperty intProperty)
      {
        int item = intProperty.Item.Item2;
        FSharpFunc<ProjectionContextViewModel, UIElement> buildAction = new IntegerValueCell(item);
        return new PropertyViewModel(context2, node.Identifier.Position, intProperty.Item.Item1.Name, syntaxView, FSharpOption<FSharpFunc<ProjectionContextViewModel, UIElement>>.Some(buildAction), null);
      }
      throw new Exception("Unexpected discriminator");
    }

    public static PropertyViewModel ProjectBooleanProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      // Same shape as the integer case, with a BooleanValueCell building the displayed value.
      if (node.Node is Property.BooleanProperty booleanProperty)
      {
        bool item = booleanProperty.Item.Item2;
        FSharpFunc<ProjectionContextViewModel, UIElement> buildAction = new BooleanValueCell(item);
        return new PropertyViewModel(context2, node.Identifier.Position, booleanProperty.Item.Item1.Name, syntaxView, FSharpOption<FSharpFunc<ProjectionContextViewModel, UIElement>>.Some(buildAction), null);
      }
      throw new Exception("Unexpected discriminator");
    }

    public static PropertyViewModel ProjectExpressionProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
        Vallavan.Syntax.Expression item3;
        Position item4;
        Identifier item;
        // Both variants are accepted, and their item values are read into the same locals before
        // being passed to ExpressionCodeLinesProperty.
        switch (node.Node)
        {
            case Property.ExpressionProperty expressionProperty:
                (item, item3, item4, _) = expressionProperty.Item;
                break;
            case Property.LiteralOrEnumLiteralProperty literalOrEnumLiteralProperty:
                (item, item3, item4, _) = literalOrEnumLiteralProperty.Item;
                break;
            default:
                throw new Exception("Unexpected discriminator");
        }
      // The identifier, expression and position read above are the only parts of the property that
      // ExpressionCodeLinesProperty receives.
      return ExpressionCodeLinesProperty(node, syntaxView, context2, node.Identifier.Position, item, item3, item4, null);
    }

    public static PropertyViewModel ProjectLiteralProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
      ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
      // Only a property named InitValue, compared without regard to case, can be rendered as an
      // expression; every other name goes straight to the string or literal projection.
      if (node.Identifier.Name!=null && node.Identifier.Name.Equals("InitValue",StringComparison.OrdinalIgnoreCase)) 
      {
        var dec = context2.fgi.TryFindField;
        // A non-null result from TryFindField means a field was found. Only when its Item4 tag
        // equals 56 is the value projected as code lines.
        if (dec is not null)
        {
          var decv = dec.Value;
          if (decv.Item4.Tag == 56)
          {
            return ProjectExpressionProperty(context2, node, syntaxView);
          }
        }
        // When no field is found or the tag differs, InitValue falls back to the same string or
        // literal rendering as any other name.
        return ProjectStringOrLiteralProperty(context2, node, syntaxView);
      }
      return ProjectStringOrLiteralProperty(context2, node, syntaxView);
    }
  }
}
