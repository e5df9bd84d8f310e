/*
 * Holds F# function objects that each build one WPF TextBlock header for a view model, plus one
 * name-matching predicate for searching identifiers. Each header function reads its view model
 * through the @this field and its options through context.fgo. It appends Runs and CodeStyle-based
 * separators in display order. Where an identifier resolves through context.fgi against the symbol
 * index, it passes the Run to iaj or a DeclarationReferenceViewModel together with a link. Most of
 * the functions dereference the this0 ref cell through CheckThis, so they can only be invoked
 * after that cell has been filled.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index.Xliff;
using Vallavan.License;
using IxdaRio;
using IxdaRio.ViewModel;
using static IxdaRio.ViewModel.CodeViewModels;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.Internal
{
  internal static partial class Container
  {
    internal sealed partial class ModifyViewChangeHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      /// <summary>
      /// View model whose viewId is shown in the header and whose context supplies the resolver,
      /// the symbol index and the options.
      /// </summary>
      public global::IxdaRio.ViewModel.ModifyViewChangeViewModel @this;
      /// <summary>Self reference of the view model, filled once it is constructed.</summary>
      public FSharpRef<global::IxdaRio.ViewModel.ModifyViewChangeViewModel> this0;

      /// <summary>
      /// Both arguments are stored as given; this0 may still be empty at this point, because it is
      /// only read when Invoke runs.
      /// </summary>
      internal ModifyViewChangeHeaderFunc(global::IxdaRio.ViewModel.ModifyViewChangeViewModel @this, FSharpRef<global::IxdaRio.ViewModel.ModifyViewChangeViewModel> this0)
      {
        this.@this = @this;
        this.this0 = this0;
      }

      /// <summary>
      /// Builds a header with a single Run holding the raw viewId name; nothing is added around it.
      /// </summary>
      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        Run viewRun;
        Run run = new Run(@this.viewId.Name);
        // The Run is created with the plain name before resolution, so an unresolvable view still
        // shows its name, just without any adornment.
        DeclarationReference declarationReference = @this.context.fgi.Resolve(@this.viewId, @this.context.fgd.SymbolIndex);
        if (declarationReference.IsResolvable)
        {
          // CheckThis throws if the ref cell is still null, so this call fails when the header is
          // built before the view model is fully constructed; the same holds for every
          // CheckThis(this0.contents) below.
          IxdaRio.DeclarationReferenceExtensions.iaj(declarationReference, @this.context.fgd, run, LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).GetLink(), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
        }
        viewRun = run;
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)viewRun);
        return textBlock;
      }
    }

    /// <summary>
    /// Builds the header "anchor: &lt;id&gt;; views: &lt;a&gt;, &lt;b&gt;, …", where the anchor
    /// part appears only when an anchor view is set.
    /// </summary>
    [Serializable]
    internal sealed class MoveViewChangeHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      /// <summary>
      /// Hidden from debugger variable windows; the view model is still reachable through this
      /// field.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MoveViewChangeViewModel @this;

      public FSharpRef<MoveViewChangeViewModel> this0;

      /// <summary>
      /// The CodeStyle is read once at the start and reused for every separator, so all separators
      /// in one header share the same style.
      /// </summary>
      public override TextBlock Invoke(Unit unitVar0)
      {
        CodeStyle codeStyle = @this.context.fgo.CodeStyle;
        TextBlock textBlock = new TextBlock();
        // F# None is represented as null, so this pattern fails on None and the whole anchor
        // segment, including its trailing semicolon, is skipped.
        if (@this.anchorViewIdOpt is FSharpOption<Identifier> anchorOption)
        {
          Identifier anchorViewId = anchorOption.Value;
          Run anchorRun = new Run("anchor");
          // The "anchor" label Run is passed to gxd before it is added to the TextBlock.
          Container.gxd(@this, anchorRun);
          ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)anchorRun);
          ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.ColonSeparator(codeStyle));
          // Unlike the modify-view header, this header takes its display text from the
          // SyntaxExtensions helper rather than from Identifier.Name.
          Run run = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(anchorViewId));
          DeclarationReference anchorReference = @this.context.fgi.Resolve(anchorViewId, @this.context.fgd.SymbolIndex);
          if (anchorReference.IsResolvable)
          {
            IxdaRio.DeclarationReferenceExtensions.iaj(anchorReference, @this.context.fgd, run, LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).GetLink(), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
          }
          Run anchorViewRun = run;
          ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)anchorViewRun);
          ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.SemiColonSeparator(codeStyle));
        }
        Run viewsRun = new Run("views");
        Container.gxe(@this, viewsRun);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)viewsRun);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.ColonSeparator(codeStyle));
        // count tracks how many views have been written, so that the loop can leave out the comma
        // after the last one.
        int count = 0;
        FSharpList<Identifier> list = @this.viewsToMoveIds;
        // An F# list ends in an empty node whose TailOrNull is null, so the loop visits each real
        // element and stops before that terminator. For [a; b]: a is written and count 1 ≠ 2, so a
        // comma follows; b is written and count 2 = 2, so no comma follows; the tail of the empty
        // node is null and the loop ends. An empty list never enters the loop and leaves "views:"
        // with nothing after it.
        FSharpList<Identifier> tail = list.TailOrNull;
        while (tail != null)
        {
          Identifier viewId = list.HeadOrDefault;
          Run run = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(viewId));
          DeclarationReference viewReference = @this.context.fgi.Resolve(viewId, @this.context.fgd.SymbolIndex);
          if (viewReference.IsResolvable)
          {
            IxdaRio.DeclarationReferenceExtensions.iaj(viewReference, @this.context.fgd, run, LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).GetLink(), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
          }
          Run viewRun = run;
          ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)viewRun);
          count++;
          // Length is taken from the original list field, not from the shrinking cursor, so the
          // comparison is against the total number of views.
          if (count != @this.viewsToMoveIds.Length)
          {
            ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.CommaSeparator(codeStyle));
          }
          // The cursor advances only after the current head has been written; reading the new tail
          // afterwards keeps the loop condition one node ahead.
          list = tail;
          tail = list.TailOrNull;
        }
        return textBlock;
      }
    }

    /// <summary>
    /// Predicate over identifiers that delegates to the outline search evaluator using only the
    /// identifier's Name.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierSearchMatchFunc : FSharpFunc<Identifier, bool>
    {
      public OutlineSearchExpressionEvaluator searchExpression;

      [DebuggerNonUserCode]
      internal IdentifierSearchMatchFunc(OutlineSearchExpressionEvaluator searchExpression)
      {
        this.searchExpression = searchExpression;
      }

      /// <summary>
      /// Only the name string is tested, so two identifiers with the same name always give the same
      /// answer.
      /// </summary>
      public override bool Invoke(Identifier id)
      {
        return searchExpression.Matches(id.Name);
      }
    }

    /// <summary>
    /// Builds "&lt;type&gt;" or "&lt;type&gt;; &lt;alias&gt;", where both Runs carry the same
    /// find-usages context menu.
    /// </summary>
    [Serializable]
    internal sealed class DotNetTypeHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DotNetTypeViewModel @this;

      public FSharpRef<DotNetTypeViewModel> this0;

      /// <summary>
      /// Unlike the resolving headers, no reference is resolved here; both Runs get a context menu
      /// built from the stored globalDeclRef.
      /// </summary>
      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        Run run = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.identifier));
        LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).AddDeclarationReferenceContextMenu(PrismFeature.FindDotNetTypeUsages, @this.globalDeclRef, run);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
        // An F# None alias is null, so the separator and the alias Run are added only when an
        // alias value exists.
        if (@this.@alias != null)
        {
          ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.SemiColonSeparator(@this.context.fgo.CodeStyle));
          Run aliasRun = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.@alias.Value));
          // The alias Run is bound to the type's globalDeclRef, so searching usages from the alias
          // gives the same search as from the type name.
          LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).AddDeclarationReferenceContextMenu(PrismFeature.FindDotNetTypeUsages, @this.globalDeclRef, aliasRun);
          ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)aliasRun);
        }
        return textBlock;
      }
    }

    /// <summary>
    /// Builds "&lt;name&gt;; &lt;target&gt;", where the name comes from the view model's Name
    /// property and the target is the object that oref points at.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ReportDataItemViewModel @this;

      public FSharpRef<ReportDataItemViewModel> this0;

      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        // CheckThis(this0.contents) is evaluated separately for the name and for the context menu;
        // both calls go to the same view model instance.
        Run run = new Run(LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).Name);
        LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).AddDeclarationReferenceContextMenu(PrismFeature.FindReportDataItemUsages, @this.globalDeclRef, run);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.SemiColonSeparator(@this.context.fgo.CodeStyle));
        // The object reference is resolved through the node path against the symbol index,
        // independently of the identifier resolver used by the change headers.
        DeclarationReference declarationReference = NodePath.ResolveObjectReference(@this.oref, @this.context.fgd.SymbolIndex);
        DeclarationReferenceViewModel referenceViewModel = new DeclarationReferenceViewModel(@this.context.fgd, declarationReference, null);
        // A resolvable reference shows its display name; otherwise the raw oref is formatted with
        // no qualifying Guid, so an unresolved target still shows readable text.
        string text = declarationReference.IsResolvable
          ? declarationReference.DisplayName(@this.context.fgd.SymbolIndex)
          : @this.context.fgd.SymbolIndex.FormatObjectReference(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, @this.oref), ObjectReferenceFormat.__nca9f46739629fc5d4684c2de);
        Run run2 = new Run(text);
        // The link names this data item by its identifier and is passed through TryGlobalize,
        // whose optional result is handed on to Adorn.
        FSharpOption<Link> link = @this.context.fgd.TryGlobalize(FSharpOption<Link>.Some(Link.NewReportDataItemLink(@this.identifier)));
        referenceViewModel.Adorn(run2, link, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run2);
        return textBlock;
      }
    }

    /// <summary>
    /// Builds a header holding only the column name, with a find-usages context menu for the
    /// column.
    /// </summary>
    [Serializable]
    internal sealed class ReportColumnHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ReportColumnViewModel @this;

      public FSharpRef<ReportColumnViewModel> this0;

      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        Run run = new Run(LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).Name);
        LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).AddDeclarationReferenceContextMenu(PrismFeature.FindReportColumnUsages, @this.globalDeclRef, run);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
        return textBlock;
      }
    }

    /// <summary>
    /// Builds a plain header from the layout identifier, with no context menu and no link; this is
    /// why it keeps no this0 cell.
    /// </summary>
    [Serializable]
    internal sealed class ReportLayoutHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ReportLayoutViewModel @this;

      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.identifier)));
        return textBlock;
      }
    }

    /// <summary>
    /// Builds "anchor: &lt;id&gt;", where the identifier Run is adorned only if the anchor
    /// resolves.
    /// </summary>
    [Serializable]
    internal sealed class AddColumnsReportChangeHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AddColumnsReportChangeViewModel @this;

      public FSharpRef<AddColumnsReportChangeViewModel> this0;

      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        // The identifier Run is built and adorned first but inserted last, after the label and the
        // colon; only the Add calls decide the display order.
        Run run = new Run(@this.anchorId.Name);
        DeclarationReference declarationReference = @this.context.fgi.Resolve(@this.anchorId, @this.context.fgd.SymbolIndex);
        if (declarationReference.IsResolvable)
        {
          IxdaRio.DeclarationReferenceExtensions.iaj(declarationReference, @this.context.fgd, run, LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).GetLink(), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
        }
        Run anchorIdRun = run;
        Run anchorRun = new Run("anchor");
        // The label Run goes through gxf before it is inserted.
        Container.gxf(@this, anchorRun);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)anchorRun);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.ColonSeparator(@this.context.fgo.CodeStyle));
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)anchorIdRun);
        return textBlock;
      }
    }

    /// <summary>
    /// Same layout as the add-columns header, "anchor: &lt;id&gt;", but for a data-item change,
    /// with gxg applied to the label Run.
    /// </summary>
    [Serializable]
    internal sealed class AddDataItemsReportChangeHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AddDataItemsReportChangeViewModel @this;

      public FSharpRef<AddDataItemsReportChangeViewModel> this0;

      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        // As in the add-columns header, an unresolvable anchor still shows its name, only without
        // an adornment or a link.
        Run run = new Run(@this.anchorId.Name);
        DeclarationReference declarationReference = @this.context.fgi.Resolve(@this.anchorId, @this.context.fgd.SymbolIndex);
        if (declarationReference.IsResolvable)
        {
          IxdaRio.DeclarationReferenceExtensions.iaj(declarationReference, @this.context.fgd, run, LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).GetLink(), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
        }
        Run anchorIdRun = run;
        Run anchorRun = new Run("anchor");
        Container.gxg(@this, anchorRun);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)anchorRun);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.ColonSeparator(@this.context.fgo.CodeStyle));
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)anchorIdRun);
        return textBlock;
      }
    }

    /// <summary>
    /// Same layout again, "anchor: &lt;id&gt;", for a data-set-item modification, with gxh applied
    /// to the label.
    /// </summary>
    [Serializable]
    internal sealed class ModifyDataSetItemReportChangeHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ModifyDataSetItemReportChangeViewModel @this;

      public FSharpRef<ModifyDataSetItemReportChangeViewModel> this0;

      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        // The Run text is Identifier.Name, not the SyntaxExtensions text that the move-view header
        // uses.
        Run run = new Run(@this.anchorId.Name);
        DeclarationReference declarationReference = @this.context.fgi.Resolve(@this.anchorId, @this.context.fgd.SymbolIndex);
        if (declarationReference.IsResolvable)
        {
          IxdaRio.DeclarationReferenceExtensions.iaj(declarationReference, @this.context.fgd, run, LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).GetLink(), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
        }
        Run anchorIdRun = run;
        Run anchorRun = new Run("anchor");
        Container.gxh(@this, anchorRun);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)anchorRun);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.ColonSeparator(@this.context.fgo.CodeStyle));
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)anchorIdRun);
        return textBlock;
      }
    }

    /// <summary>
    /// Mirrors the report data-item header but for query data items: it uses the query find-usages
    /// feature and builds the link with NewQueryDataItemLink.
    /// </summary>
    [Serializable]
    internal sealed class QueryDataItemHeaderFunc : FSharpFunc<Unit, TextBlock>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public QueryDataItemViewModel @this;

      public FSharpRef<QueryDataItemViewModel> this0;

      public override TextBlock Invoke(Unit unitVar0)
      {
        TextBlock textBlock = new TextBlock();
        Run run = new Run(LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).Name);
        LanguagePrimitives.IntrinsicFunctions.CheckThis(this0.contents).AddDeclarationReferenceContextMenu(PrismFeature.FindQueryDataItemUsages, @this.globalDeclRef, run);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)UIHelper.SemiColonSeparator(@this.context.fgo.CodeStyle));
        DeclarationReference declarationReference = NodePath.ResolveObjectReference(@this.oref, @this.context.fgd.SymbolIndex);
        DeclarationReferenceViewModel referenceViewModel = new DeclarationReferenceViewModel(@this.context.fgd, declarationReference, null);
        // If the reference does not resolve, the header falls back to formatting the raw oref with
        // no qualifying Guid, as the report variant does.
        string text = declarationReference.IsResolvable
          ? declarationReference.DisplayName(@this.context.fgd.SymbolIndex)
          : @this.context.fgd.SymbolIndex.FormatObjectReference(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, @this.oref), ObjectReferenceFormat.__nca9f46739629fc5d4684c2de);
        Run run2 = new Run(text);
        // The link is built from the data item's own identifier, not from the resolved target, so
        // navigation from the target text goes through this item's link.
        FSharpOption<Link> link = @this.context.fgd.TryGlobalize(FSharpOption<Link>.Some(Link.NewQueryDataItemLink(@this.identifier)));
        referenceViewModel.Adorn(run2, link, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
        ((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run2);
        return textBlock;
      }
    }
  }
}
