/*
 * Builds the outline-tree view models for property declarations and for nested pieces such as
 * table relations, view filters, field lists and calc formulas. PropertyViewModel keeps a
 * property's position, name, value text and syntax view, and builds its WPF element once, on first
 * read of UI. The sealed subclasses start from the protected parameterless base constructor,
 * assign their own fields, and call Rendering.BindDeclaration last. Types with a `cached` flag
 * follow one protocol: Add methods append to a list and clear the flag, and Snapshot rebuilds the
 * child nodes through Update only while the flag is false. UIClone makes a fresh instance from the
 * same data, optionally under another context, and some clones also copy Link.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel;

using System;
using System.Windows;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Semantics;
using System.Windows.Documents;
using Vallavan.Index;
using System.Windows.Controls;
using static Vallavan.Semantics.SemanticAnalysis;
using System.Collections.Generic;
using Vallavan.Index.Xliff;
using Vallavan.FileSystem;

[Serializable()]
public class PropertyViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// Assigns every field before Rendering.BindDeclaration runs. The code style is read from the
    /// context here, once, so a clone made under another context picks up that context's style.
    /// </summary>
    public PropertyViewModel(ProjectionContextViewModel context, Position position, string name, string value, SyntaxView syntaxView, FSharpOption<FSharpFunc<ProjectionContextViewModel, UIElement>> generate, FSharpOption<bool> isStringLiteral)
    {
        this.context = context;
        this.position = position;
        this.name = name;
        this.value = value;
        this.syntaxView = syntaxView;
        this.generate = generate;
        this.isStringLiteral = isStringLiteral;
        this.codeStyle = context.fgd.Application.CodeStyle;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.Property);
    }

    /// <summary>A property shown by its generator (the value text is empty).</summary>
    public PropertyViewModel(ProjectionContextViewModel context, Position position, string name, SyntaxView syntaxView, FSharpOption<FSharpFunc<ProjectionContextViewModel, UIElement>> generate, FSharpOption<bool> isStringLiteral)
        : this(context, position, name, "", syntaxView, generate, isStringLiteral)
    {
    }

    /// <summary>
    /// For the subclasses, which bind their own fields.
    /// </summary>
    protected PropertyViewModel()
    {
    }

    /// <summary>
    /// Left unset when a subclass uses the protected constructor; such subclasses fill their own
    /// fields of the same names instead.
    /// </summary>
    internal string value;
    internal SyntaxView syntaxView;
    internal Position position;
    internal string name;
    internal FSharpOption<bool> isStringLiteral;
    /// <summary>
    /// An F# option: None is represented as null, which is what the `is null` test in UI relies on.
    /// </summary>
    internal FSharpOption<FSharpFunc<ProjectionContextViewModel, UIElement>> generate;

    internal ProjectionContextViewModel context;
    /// <summary>
    /// Holds the element built by UI; null until the first read.
    /// </summary>
    internal UIElement cache;
    internal CodeStyle codeStyle;

    /// <summary>
    /// Compared against SyntaxView.Overwritten; both Opacity and ToolTip derive from this one
    /// value.
    /// </summary>
    public bool IsOverwritten => syntaxView.Equals(SyntaxView.Overwritten);

    /// <summary>
    /// Overwritten properties are drawn at half opacity to set them apart from the declaration that
    /// replaced them.
    /// </summary>
    public double Opacity => IsOverwritten ? 0.5d : 1.0d;

    /// <summary>
    /// Built lazily and then reused, so later reads return the same element even if fields change
    /// afterwards.
    /// </summary>
    public virtual UIElement UI
    {
        get
        {
            if (cache == null)
            {
                // With no generator (None), the value text is rendered directly.
                if (generate is null)
                {
                    var textBlock = new TextBlock();
                    // The property pattern fails on null (None) and on Some(false), so only
                    // Some(true) gets quotes. For example, value Customer with Some(true) becomes
                    // 'Customer', and with None it becomes Customer.
                    if (isStringLiteral is { Value: true })
                    {
                        var openQuote = new Run("'");
                        // Only the quote runs get the Type_LabelQuote style; the value run between
                        // them keeps the default text style.
                        InlineCollectionExtensions.ApplyStyle(openQuote, StyleKey.Type_LabelQuote, codeStyle);
                        textBlock.Inlines.Add(openQuote);
                        textBlock.Inlines.Add(new Run(value));
                        var closeQuote = new Run("'");
                        InlineCollectionExtensions.ApplyStyle(closeQuote, StyleKey.Type_LabelQuote, codeStyle);
                        textBlock.Inlines.Add(closeQuote);
                    }
                    else
                    {
                        textBlock.Inlines.Add(new Run(value));
                    }
                    this.cache = textBlock;
                }
                else
                {
                    // The generator receives this instance's context, so a clone with a replaced
                    // context generates against that context.
                    this.cache = generate.Value.Invoke(context);
                }
            }
            return this.cache;
        }
    }

    public string ToolTip
    {
        get
        {
            // Returns null when not overwritten, which leaves the element with no tooltip.
            if (IsOverwritten)
            {
                return "Property value has been overwritten by an extension declaration (see below).";
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The name of the property.
    /// </summary>
    public string Name => name;

    /// <summary>
    /// A null argument, whether omitted or None, keeps the current context. The clone starts with
    /// an empty cache, so it builds its own element instead of sharing this one.
    /// </summary>
    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var res = new PropertyViewModel(replaceContextOpt is null ? context : replaceContextOpt.Value, position, name, value, syntaxView, generate, isStringLiteral);
        res.Link = Link;
        return res;
    }

    /// <summary>
    /// Writes a single leaf node: nothing is written between the start and stop calls.
    /// </summary>
    public override void Outline(OutlineWriter writer)
    {
        writer.StartWriteOutline(context, OutlineNodeType, this);
        writer.StopWriteOutline();
    }

    /// <summary>
    /// Always Some, since every instance here carries a position.
    /// </summary>
    public override FSharpOption<Position> TryPosition => FSharpOption<Position>.Some(position);
}

[Serializable()]
public sealed class LabelPropertyViewModel : PropertyViewModel
{
    /// <summary>
    /// Goes through the protected base constructor, so the base's value, position and syntax fields
    /// are not assigned by this constructor.
    /// </summary>
    public LabelPropertyViewModel(ProjectionContextViewModel context, Position position, string name, string value, FSharpOption<LabelAttributes> attrs, SyntaxView syntaxView)
    {
        this.context = context;
        this.position = position;
        this.name = name;
        this.value = value;
        this.attrs = attrs;
        this.syntaxView = syntaxView;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.Property);
    }

    /// <summary>
    /// These declarations hide the base fields of the same names. Members defined in
    /// PropertyViewModel keep reading the base copies, while members here read these.
    /// </summary>
    internal string value;
    internal SyntaxView syntaxView;
    internal Position position;
    internal string name;
    internal ProjectionContextViewModel context;
    internal FSharpOption<LabelAttributes> attrs;

    internal UIElement cache;
    internal string sourceText;

    /// <summary>
    /// Defaults to true. It only turns false while translating, when ResolveTranslation yields a
    /// Match whose target text does not satisfy the search expression; any other result keeps the
    /// default.
    /// </summary>
    public bool NatchesTranslation(OutlineSearchExpressionEvaluator searchExpression)
    {
        var matchesTranslation = true;
        var self = this;
        if (self.IsTranslating)
        {
            switch (LanguageTranslation.ResolveTranslation(self.Translate(sourceText)))
            {
                case TranslationUnitResult.Match matches:

                    var translate = matches.Item;
                    matchesTranslation = searchExpression.Matches(translate.TranslationUnit.Target.Value.Text);

                    break;
            }
        }
        return matchesTranslation;
    }

    /// <summary>
    /// A base match short-circuits; otherwise the result is whatever NatchesTranslation reports for
    /// the translated text.
    /// </summary>
    public override bool Matches(OutlineSearchExpressionEvaluator searchExpression)
    {
        var self = this;
        if (base.Matches(searchExpression))
        {
            return true;
        }
        return self.NatchesTranslation(searchExpression);
    }

    public override UIElement UI
    {
        get
        {
            var self = this;
            if (cache == null)
            {
                // The translating state is read once, when the element is first built.
                var isTranslating = self.IsTranslating;
                // Translations are looked up only when translating; otherwise an empty memory is
                // passed, so the formatter gets no translation units.
                var translations = isTranslating
                    ? self.Translate(sourceText)
                    : ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>>.Empty;
                // Languages and code style are taken from context.fgd at build time and then
                // frozen into the cached element.
                self.cache = LabelFormatter.Format(new LabelFormatter.Options(context.fgd, self.TranslationId, sourceText, attrs, isTranslating, translations, context.fgd.TranslationSourceLanguage, context.fgd.TranslationTargetLanguage, context.fgd.Application.CodeStyle, LabelFormatter.ShowText.All, true));
            }
            return this.cache;
        }
    }

    /// <summary>
    /// Always ValueSome, wrapping the current sourceText, including when that text is null.
    /// </summary>
    public override FSharpValueOption<string> SourceText => FSharpValueOption<string>.NewValueSome(sourceText);

    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var res = new LabelPropertyViewModel(replaceContextOpt is null ? context : replaceContextOpt.Value, position, name, value, attrs, syntaxView);
        res.Link = Link;
        return res;
    }
}

[Serializable()]
public sealed class TableRelationViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// Both lists start empty, and `cached` starts false, so the first Snapshot always runs Update.
    /// </summary>
    public TableRelationViewModel(ProjectionContextViewModel context, Identifier tableIdentifier, FSharpOption<Identifier> fieldIdentifierOpt, bool isValid)
    {
        this.context = context;
        this.tableIdentifier = tableIdentifier;
        this.fieldIdentifierOpt = fieldIdentifierOpt;
        this.isValid = isValid;
        this.conditions = new List<ConditionViewModel>();
        this.filters = new List<ConditionViewModel>();
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.TableRelation);
    }

    internal Identifier tableIdentifier;
    internal bool isValid;
    internal FSharpOption<Identifier> fieldIdentifierOpt;
    internal ProjectionContextViewModel context;
    internal bool cached;
    internal List<ConditionViewModel> conditions;
    internal List<ConditionViewModel> filters;

    internal LazyCache<TextBlock> targetUI;

    public UIElement TargetUI => targetUI.Value;

    public bool IsValid => isValid;

    /// <summary>
    /// Rebuilds the children from scratch each time. A group node is added only for a non-empty
    /// list: with 2 conditions and 0 filters the result is one "Conditions" node holding 2
    /// children, and no "Filters" node.
    /// </summary>
    internal void Update()
    {
        var self = this;
        // Clearing first keeps repeated updates from duplicating group nodes.
        self.ClearChildren();
        if (self.conditions.Count > 0)
        {
            var super = new SuperViewModel(context, "Conditions");
            foreach (var condition in self.conditions)
            {
                super.AddChild(condition);
            }
            self.AddChild(super);
        }
        if (self.filters.Count > 0)
        {
            var super = new SuperViewModel(context, "Filters");
            foreach (var filter in self.filters)
            {
                super.AddChild(filter);
            }
            self.AddChild(super);
        }
        // Marks the children as matching the current lists until the next AddCondition or
        // AddFilter.
        cached = true;
    }

    public override OutlineNodeTypes OutlineNodeType => OutlineNodeTypes.TableRelation;

    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        // The clone gets fresh empty condition and filter lists; conditions and filters added to
        // this instance are not carried over.
        var res = new TableRelationViewModel(replaceContextOpt is null ? context : replaceContextOpt.Value, tableIdentifier, fieldIdentifierOpt, isValid);
        res.Link = Link;
        return res;
    }

    /// <summary>
    /// Writes nothing, so a table relation adds no node of its own to the outline output.
    /// </summary>
    public override void Outline(OutlineWriter writer)
    {
    }

    /// <summary>
    /// Skips the rebuild when nothing was added since the last Update.
    /// </summary>
    public void Snapshot()
    {
        var self = this;
        if (self.cached)
        {
            return;
        }

        self.Update();
    }

    /// <summary>
    /// Only marks the children stale; they are not rebuilt until Snapshot runs.
    /// </summary>
    public void AddCondition(ConditionViewModel condition)
    {
        conditions.Add(condition);
        cached = false;
    }

    public void AddFilter(ConditionViewModel filter)
    {
        filters.Add(filter);
        cached = false;
    }
}

/// <summary>
/// Has no constructor of its own and uses the protected base constructor.
/// </summary>
[Serializable()]
public sealed class ViewPropertyViewModel : PropertyViewModel
{
    internal ProjectionContextViewModel context;
    internal bool cached;
    internal FSharpOption<TreeNodeViewModel> sorting;
    internal FSharpOption<TabularViewModel> order;
    internal List<ViewPropertyFilterViewModel> filters;

    /// <summary>
    /// Groups are added in a fixed order, Sorting then Order then Filters, each only when present.
    /// The `is { }` patterns pass only for Some, because None is null.
    /// </summary>
    internal void Update()
    {
        var self = this;
        self.ClearChildren();
        if (self.sorting is { } _sorting)
        {
            var super = new SuperViewModel(context, "Sorting");
            super.AddChild(_sorting.Value);
            self.AddChild(super);
        }
        if (self.order is { } _order)
        {
            var super = new SuperViewModel(context, "Order");
            super.AddChild(_order.Value);
            self.AddChild(super);
        }
        if (self.filters.Count > 0)
        {
            var super = new SuperViewModel(context, "Filters");
            foreach (var filter in self.filters)
            {
                super.AddChild(filter);
            }
            self.AddChild(super);
        }
        cached = true;
    }
}

[Serializable()]
public sealed class LinkPropertyViewModel : PropertyViewModel
{
    internal bool cached;
    internal List<ConditionViewModel> filters;

    /// <summary>
    /// Unlike the other Update methods, adds each filter directly as a child with no grouping node.
    /// </summary>
    internal void Update()
    {
        var self = this;
        self.ClearChildren();
        foreach (var filter in filters)
        {
            self.AddChild(filter);
        }
        cached = true;
    }
}

[Serializable()]
public sealed class ViewPropertyFilterViewModel : PropertyViewModel
{
    internal bool cached;
    internal LazyCache<TextBlock> fieldUI;
    internal LazyCache<UIElement> valueUI;

    public UIElement FieldUI => fieldUI.Value;
    public UIElement ValueUI => valueUI.Value;

    /// <summary>
    /// Only clears children, so after an update this node has no children.
    /// </summary>
    internal void Update()
    {
        var self = this;
        self.ClearChildren();
        cached = true;
    }
    /// <summary>
    /// Runs Update at most once until `cached` is cleared again.
    /// </summary>
    public void Snapshot()
    {
        var self = this;
        if (self.cached)
        {
            return;
        }

        self.Update();
    }
}

[Serializable()]
public sealed class FieldListPropertyViewModel : PropertyViewModel
{
    /// <summary>
    /// Uses the protected base constructor and sets only its own fields.
    /// </summary>
    public FieldListPropertyViewModel(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, FSharpList<Identifier> ids)
    {
        this.context = context;
        this.node = node;
        this.ids = ids;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.Property);
    }

    internal PropertyIndexNode<NodePath> node;
    internal FSharpList<Identifier> ids;
    internal ProjectionContextViewModel context;
    internal LazyCache<TextBlock> fieldListUI;

    /// <summary>
    /// Read from the index node's identifier on each access rather than stored.
    /// </summary>
    public string Name => node.Identifier.Name;
    public UIElement FieldListUI => fieldListUI.Value;

    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        // Passes the same node and identifier list to the new instance under the chosen context.
        return new FieldListPropertyViewModel(replaceContextOpt is null ? context : replaceContextOpt.Value, node, ids);
    }
}

[Serializable()]
public sealed class PageFieldReferencePropertyViewModel : PropertyViewModel
{
    /// <summary>
    /// The page field identifier is stored as given, alongside the index node it belongs to.
    /// </summary>
    public PageFieldReferencePropertyViewModel(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, Identifier pageField)
    {
        this.context = context;
        this.node = node;
        this.pageField = pageField;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.Property);
    }

    internal Identifier pageField;
    internal PropertyIndexNode<NodePath> node;
    internal ProjectionContextViewModel context;
    internal LazyCache<TextBlock> fieldUI;

    /// <summary>
    /// Read from the index node's identifier on each access rather than stored.
    /// </summary>
    public string Name => node.Identifier.Name;
    public UIElement FieldUI => fieldUI.Value;

    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        return new PageFieldReferencePropertyViewModel(replaceContextOpt is null ? context : replaceContextOpt.Value, node, pageField);
    }
}

[Serializable()]
public sealed class OrderByPropertyViewModel : PropertyViewModel
{
    /// <summary>
    /// Keeps the order-by expressions as an F# list, stored as given.
    /// </summary>
    public OrderByPropertyViewModel(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, FSharpList<OrderByExpression> obes)
    {
        this.context = context;
        this.node = node;
        this.obes = obes;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.Property);
    }

    internal FSharpList<OrderByExpression> obes;
    internal PropertyIndexNode<NodePath> node;
    internal ProjectionContextViewModel context;

    public string Name => node.Identifier.Name;

    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        return new OrderByPropertyViewModel(replaceContextOpt is null ? context : replaceContextOpt.Value, node, obes);
    }
}

[Serializable()]
public sealed class CalcFormulaPropertyViewModel : PropertyViewModel
{
    /// <summary>
    /// Starts with an empty filter list, and `cached` starts false.
    /// </summary>
    public CalcFormulaPropertyViewModel(ProjectionContextViewModel context, Identifier propertyId, ObjectReferenceViewModel tableOrefViewModel, CalcFormula cf)
    {
        this.context = context;
        this.propertyId = propertyId;
        this.tableOrefViewModel = tableOrefViewModel;
        this.cf = cf;
        this.filters = new List<ConditionViewModel>();
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.Property);
    }

    internal ObjectReferenceViewModel tableOrefViewModel;
    internal Identifier propertyId;
    internal ProjectionContextViewModel context;
    internal CalcFormula cf;
    internal bool cached;

    internal List<ConditionViewModel> filters;

    internal LazyCache<UIElement> tableAndFieldUI;

    public UIElement TableAndFieldUI => tableAndFieldUI.Value;

    /// <summary>
    /// Filters appear under a single "Where" group, which is added only when at least one filter
    /// exists.
    /// </summary>
    internal void Update()
    {
        var self = this;
        self.ClearChildren();
        if (self.filters.Count > 0)
        {
            var super = new SuperViewModel(context, "Where");
            foreach (var filter in self.filters)
            {
                super.AddChild(filter);
            }
            self.AddChild(super);
        }
        cached = true;
    }

    /// <summary>
    /// Rebuilds only when AddFilter has run since the last Update.
    /// </summary>
    public void Snapshot()
    {
        var self = this;
        if (self.cached)
        {
            return;
        }

        self.Update();
    }

    public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        // The clone receives a fresh empty filter list from the constructor, so filters added to
        // this instance are not copied.
        var res = new CalcFormulaPropertyViewModel(replaceContextOpt is null ? context : replaceContextOpt.Value, propertyId, tableOrefViewModel, cf);
        res.Link = Link;
        return res;
    }


    /// <summary>
    /// Marks the children stale; the new filter shows up only after the next Snapshot.
    /// </summary>
    public void AddFilter(ConditionViewModel filter)
    {
        filters.Add(filter);
        cached = false;
    }
}
