using System.Windows.Documents;

namespace IxdaRio.ViewModel
{
  public static partial class InlineCollectionExtensions
  {
    /// <summary>Appends <paramref name="literal" /> as a run styled for <paramref name="key" />.</summary>
    public static void Add(this InlineCollection @this, StyleKey key, string literal, CodeStyle style) {
      var run = new Run(literal);
      run.ife(key, style);
      @this.Add(run);
    }

    public static void ifj(InlineCollection @this, StyleKey key, string literal, CodeStyle style) => Add(@this, key, literal, style);

    public static void ApplyStyle(this Run @this, StyleKey key, CodeStyle style) => @this.ife(key, style);

    /// <summary>Appends the styled, linked parts of a filter expression.</summary>
    public static void GetFilterExpressionUI(this InlineCollection @this, DeclarationViewModel declaration, CodeStyle style, Vallavan.Syntax.FilterExpression expr) =>
      IxdaRio.ViewModel.Internal.Container.gvg(declaration, style, expr, @this);
  }
}
