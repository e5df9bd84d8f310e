/*
 * Shows one condition of a declaration as a view model: it keeps the condition's field identifier
 * and expression, labels the expression kind for display, and reports the field's position as its
 * own. The constructor binds the declaration to the projection context, and UIClone rebuilds the
 * view model from the stored parts, optionally under another context. Snapshot guards Update with
 * the cached flag.
 */
namespace IxdaRio.ViewModel
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using Microsoft.FSharp.Core;
  using Vallavan.Basis;
  using Vallavan.Syntax;
  using Vallavan.Index;
  using Vallavan.Semantics;
  using System.Windows;
  using System.Windows.Controls;

  [Serializable]
  [AllowNullLiteral]
  public partial class ConditionViewModel : DeclarationLinkableViewModel
  {
      public ConditionViewModel(ProjectionContextViewModel context, Identifier field, ConditionExpression value)
      {
          this.field = field;
          this.value = value;
          // this.context is assigned only after this call, so the field is still unset while it
          // runs; the context reaches the binding as an argument instead.
          Rendering.BindDeclaration(this, context, OutlineNodeTypes.Generic);
          this.context = context;
      }

    internal ConditionExpression value;
    internal Identifier field;
    internal ProjectionContextViewModel context;
    internal bool cached;
    internal LazyCache<TextBlock> fieldUI;
    internal LazyCache<UIElement> valueUI;

    public UIElement FieldUI { get =>
      this.fieldUI.Value; }
    public string FilterType { get {
      // Any tag other than Filter, Field or DataItemField falls to "const".
      switch (this.value.Tag) {
        case ConditionExpression.Tags.Filter:
          return "filter";
        case ConditionExpression.Tags.Field:
          return "field";
        case ConditionExpression.Tags.DataItemField:
          return "data item field";
        default:
          return "const";
      }
      }
      }
    public UIElement ValueUI { get =>
      this.valueUI.Value; }

    /// <summary>
    /// Clears the child nodes, then marks the view model as cached so Snapshot skips later updates.
    /// </summary>
    internal void Update() {
      this.ClearChildren();
      this.cached = true;
      }
    public void Snapshot() {
      // Update runs only while cached is false.
      if (!this.cached) {
        this.Update();
      }}
    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null) {
      // A null option keeps the current context, and a given option replaces it.
      var context = replaceContextOpt != null ? replaceContextOpt.Value : this.context;
      // The clone reuses the same field and value, and it keeps the original's Link.
      return new ConditionViewModel(context, this.field, this.value) {
        Link = this.Link
      };
    }
    public override void Outline(OutlineWriter writer) {}
    /// <summary>
    /// Always returns Some, taken from the field identifier's position.
    /// </summary>
    public override FSharpOption<Position> TryPosition { get =>
      FSharpOption<Position>.Some(value: this.field.Position); }
  }
}
