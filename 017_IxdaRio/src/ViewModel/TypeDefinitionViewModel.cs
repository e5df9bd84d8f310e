/*
 * Renders one indexed type definition as a single WPF text block built from its text contents. The
 * constructor captures the context's object view settings and code style and prepares two object
 * reference formats. It also creates a lazy cache whose generator holds this instance, so the UI
 * property builds the element on first use. GetTextContents produces the pieces from the stored
 * index node, and generate joins them into inlines. UIClone creates a new instance with a fresh
 * cache, so the clone builds its own element.
 */
namespace IxdaRio.ViewModel
{
  using System;
  using System.Collections.Generic;
  using Microsoft.FSharp.Core;
  using Vallavan.Basis;
  using Vallavan.Syntax;
  using Vallavan.Index;
  using Vallavan.Semantics;
  using static Vallavan.Semantics.SemanticAnalysis;
  using System.Windows;
  using System.Windows.Controls;

  [Serializable]
  [Sealed]
  public sealed partial class TypeDefinitionViewModel : ObjectElementViewModel
  {
    public TypeDefinitionViewModel(ProjectionContextViewModel context, TypeDefinitionIndexNode<NodePath> node, Link ownerLink)
    {
        this.context = context;
        this.node = node;
        this.ownerLink = ownerLink;
        ((ObjectElementViewModel)this).context = context;
        this.objectViewSettings = context.ObjectViewSettings;
        this.codeStyle = context.fgd.Application.CodeStyle;
        this.objectRefFormatSansType = new ObjectReferenceFormat(false, true, true, true);
        // The two formats differ only in their last flag.
        this.objectRefFormatSansTypeAndModule = new ObjectReferenceFormat(false, true, true, false);
        // The generator receives this instance, so the element is built only when UI is first
        // read.
        this.cache = new LazyCache<UIElement>(new IxdaRio.ViewModel.Internal.Container.GenerateTypeDefinitionElement { @this = this });
        this.initState = 1;
    }

    /// <summary>The type's text contents in one text block.</summary>
    internal UIElement generate() {
      var textBlock = new TextBlock();
      foreach (var content in this.GetTextContents()) {
        // Inline content is added as it is. Any other content is cast to TextContent.UI and
        // wrapped in an InlineUIContainer, so a different kind of content makes the cast throw.
        if (content is TextContent.Inline inline)
          textBlock.Inlines.Add(inline.item);
        else
          textBlock.Inlines.Add(new System.Windows.Documents.InlineUIContainer(((TextContent.UI)content).item));
      }
      return textBlock;
    }

    internal Link ownerLink;
    internal TypeDefinitionIndexNode<NodePath> node;
    internal ProjectionContextViewModel context;
    internal FSharpRef<TypeDefinitionViewModel> @this;
    internal ObjectViewSettingsViewModel objectViewSettings;
    internal CodeStyle codeStyle;
    internal ObjectReferenceFormat objectRefFormatSansType;
    internal ObjectReferenceFormat objectRefFormatSansTypeAndModule;
    internal LazyCache<UIElement> cache;

    public TypeDefinition TypeDefinition { get =>
      this.node.TypeDefinition; }
    public UIElement UI { get =>
      this.cache.Value; }

    public IEnumerable<TextContent> GetTextContents() {
      // The text contents come from the index node stored at construction.
      var tydefNode = this.node;
      return
        this.generateTextContents(tydefNode: tydefNode);
    }
    public TypeDefinitionViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
      // A null option keeps the current context. The clone takes the same node and owner link, but
      // it does not copy any other state.
      var context = replaceContextOpt != null ? replaceContextOpt.Value : this.context;
      return new TypeDefinitionViewModel(context, this.node, this.ownerLink);
    }
  }

}
