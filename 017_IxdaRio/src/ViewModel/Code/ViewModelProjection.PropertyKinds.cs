using System;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

/// <summary>The property kinds the cached general property projection (ProjectPropertyClosure) dispatches to.</summary>
public static partial class ViewModelProjection
{
    static PropertyViewModel ValueProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, string value, SyntaxView syntaxView) =>
        new PropertyViewModel(context.TryWithNodePath(node.Context), node.Identifier.Position, node.Identifier.Name, value, syntaxView, null, null);

    /// <summary>
    /// The value of a property as written: the source text after the property name up to its last
    /// position, without the "=" and the closing ";". Outside the shown object's own source (an
    /// imported extension member) the syntax node's own text stands in.
    /// </summary>
    static string SourceValue(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, ImmutableArray<Position> positions)
    {
        var source = context.fgd.Source;
        if (source != null && context.ImportedFromExtensionObjectRef == null && !positions.IsDefaultOrEmpty)
        {
            int start = node.Identifier.Position.StopIndex + 1;
            int stop = Math.Min(positions.Max(p => p.StopIndex) + 1, source.Length);
            if (start >= 0 && start < stop)
                return source.Substring(start, stop - start).Trim().TrimStart('=').TrimEnd(';').Trim();
        }
        return node.Node.ToString();
    }

    public static PropertyViewModel ProjectStringProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView) => ProjectStringOrLiteralProperty(context, node, syntaxView);

    /// <summary>Enum literal property: the literal as written.</summary>
    public static PropertyViewModel ProjectEnumLiteralProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView) =>
        node.Node is Property.EnumLiteralProperty p ? ValueProperty(context, node, p.Item.Item2, syntaxView) : throw new Exception("Unexpected discriminator");

    /// <summary>Option string property: the options comma separated, an unnamed option as a blank.</summary>
    public static PropertyViewModel ProjectOptionStringProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView) =>
        node.Node is Property.OptionStringProperty p
            ? ValueProperty(context, node, string.Join(",", p.Item.Item2.Select(o => o == null ? " " : o.Value.Name)), syntaxView)
            : throw new Exception("Unexpected discriminator");

    /// <summary>Multi-language property: one row per language with its text.</summary>
    public static PropertyViewModel ProjectMultiLanguageProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
        if (node.Node is not Property.MultiLanguageProperty p)
            throw new Exception("Unexpected discriminator");
        var context2 = context.TryWithNodePath(node.Context);
        var result = ValueProperty(context2, node, "", syntaxView);
        foreach (var translation in p.Item.Item2)
        {
            var position = translation.Identifier == null ? node.Identifier.Position : translation.Identifier.Value.Position;
            result.AddChild(new GenericTabularViewModel(context2, position, RenderTranslation<ProjectionContextViewModel>(translation), new TranslationTextCell(translation), null));
        }
        return result;
    }

    /// <summary>Object reference property: the reference as a navigable object reference.</summary>
    public static PropertyViewModel ProjectObjectReferenceProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
        if (node.Node is not Property.ObjectReferenceProperty p)
            throw new Exception("Unexpected discriminator");
        var context2 = context.TryWithNodePath(node.Context);
        var oref = p.Item.Item2;
        var declRef = NodePath.ResolveObjectReference(oref, context2.SymbolIndex);
        var model = new CodeViewModels.DeclarationReferenceViewModel(context2.fgd, declRef, null);
        var sourceLink = FSharpOption<Link>.Some(context2.Globalize(Link.NewPropertyLink(node.Identifier, FSharpValueOption<Identifier>.ValueNone)));
        FSharpFunc<ProjectionContextViewModel, UIElement> generate = new ObjectReferenceProjection(node.Identifier.Position, oref, declRef, model, sourceLink);
        return new PropertyViewModel(context2, node.Identifier.Position, node.Identifier.Name, "", syntaxView, FSharpOption<FSharpFunc<ProjectionContextViewModel, UIElement>>.Some(generate), null);
    }

    /// <summary>
    /// Permissions property: one row per entry, the object (navigable when it names one) and its
    /// permission letters.
    /// </summary>
    public static PropertyViewModel ProjectPermissionProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
        if (node.Node is not Property.PermissionProperty p)
            throw new Exception("Unexpected discriminator");
        var context2 = context.TryWithNodePath(node.Context);
        var result = ValueProperty(context2, node, "", syntaxView);
        var sourceLink = FSharpOption<Link>.Some(context2.Globalize(Link.NewPropertyLink(node.Identifier, FSharpValueOption<Identifier>.ValueNone)));
        var pending = new System.Collections.Generic.Stack<Permission>();
        pending.Push(p.Item.Item2);
        while (pending.Count > 0)
        {
            switch (pending.Pop())
            {
                case Permission.PermissionSequence sequence:
                    // The right part is pushed first so the entries come out in source order.
                    pending.Push(sequence.Item.Item2);
                    pending.Push(sequence.Item.Item1);
                    break;
                case Permission._Permission entry:
                    var pi = entry.Item.Item1;
                    var position = pi.Identifier.Position;
                    result.AddChild(new GenericTabularViewModel(context2, position, new PermissionInfoProjection(sourceLink, pi, position), new PermissionsProjection(pi), null));
                    break;
            }
        }
        return result;
    }

    public static PropertyViewModel ProjectViewProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, Identifier id, ViewExpression view, SyntaxView syntaxView) =>
        ValueProperty(context, node, SourceValue(context, node, ((Property.ViewProperty)node.Node).Item.Item3), syntaxView);

    /// <summary>Order-by property: one row per sort field with its direction.</summary>
    public static PropertyViewModel ProjectOrderByProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, FSharpList<OrderByExpression> orderBy, SyntaxView syntaxView) =>
        ValueProperty(context, node, SourceValue(context, node, ((Property.OrderByProperty)node.Node).Item.Item3), syntaxView);

    public static PropertyViewModel ProjectLinkProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, Identifier id, FSharpList<Vallavan.Syntax.Condition> conditions, SyntaxView syntaxView) =>
        ValueProperty(context, node, SourceValue(context, node, ((Property.LinkProperty)node.Node).Item.Item3), syntaxView);

    public static PropertyViewModel ProjectCalcFormulaProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, CalcFormula calcFormula, SyntaxView syntaxView) =>
        ValueProperty(context, node, SourceValue(context, node, ((Property.CalcFormulaProperty)node.Node).Item.Item3), syntaxView);

    public static PropertyViewModel ProjectFieldListProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, string name, FSharpList<Identifier> fields, SyntaxView syntaxView) =>
        ValueProperty(context, node, string.Join(", ", fields.Select(f => f.Name)), syntaxView);

    public static PropertyViewModel ProjectPageFieldReferenceProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, string name, Identifier field, SyntaxView syntaxView) =>
        ValueProperty(context, node, field.Name, syntaxView);

    /// <summary>Enum literals property: the literals comma separated.</summary>
    public static PropertyViewModel ProjectEnumLiteralsProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView) =>
        node.Node is Property.EnumLiteralsProperty p ? ValueProperty(context, node, string.Join(",", p.Item.Item2), syntaxView) : throw new Exception("Unexpected discriminator");

    /// <summary>Interface implementations property: one "interface = implementation" pair per entry, as written.</summary>
    public static PropertyViewModel ProjectInterfaceImplementationsProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView) =>
        node.Node is Property.InterfaceImplementationsProperty p ? ValueProperty(context, node, SourceValue(context, node, p.Item.Item3), syntaxView) : throw new Exception("Unexpected discriminator");

    /// <summary>Comma separated objects property: the object references as written.</summary>
    public static PropertyViewModel ProjectCommaSeparatedObjectsProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView) =>
        node.Node is Property.CommaSeparatedObjectsProperty p
            ? ValueProperty(context, node, string.Join(", ", p.Item.Item2.Select(ObjectReferenceExtensions.ToSource)), syntaxView)
            : throw new Exception("Unexpected discriminator");
}

public static partial class ViewModelProjection
{
    /// <summary>
    /// The object a permission entry names, when its kind is an object type ("TableData" names a
    /// table) and it has a target; none for "System" entries and for entries without a target.
    /// </summary>
    internal static FSharpOption<ObjectReference> TryGetObjectReference(PermissionInfo pi)
    {
        if (pi.Reference == null)
            return null;
        var name = pi.Identifier.Name;
        var type = string.Equals(name, "TableData", StringComparison.OrdinalIgnoreCase)
            ? ObjectTypeExtensions.TryParse("Table".AsSpan())
            : ObjectTypeExtensions.TryParse(name.AsSpan());
        return type.IsSome ? FSharpOption<ObjectReference>.Some(ObjectReferenceExtensions.New(type.Item, pi.Reference.Value)) : null;
    }
}
