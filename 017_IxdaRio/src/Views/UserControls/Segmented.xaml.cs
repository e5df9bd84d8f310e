/*
 * Segmented picker whose items sit in ListBoxItem containers. When the control itself is not
 * focusable, a left click selects the clicked item directly. It exposes IsCompact and
 * SegmentPadding as dependency properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace IxdaRio.Views.UserControls;

/// <summary>
///   Segmented.xaml の相互作用ロジック
/// </summary>
public partial class Segmented
{
  public Segmented()
  {
    InitializeComponent();
  }

  /// <summary>
  /// フォーカスを持たない状態でも、クリックした項目を選択できるようにする。
  /// </summary>
  /// <remarks>
  /// フォーカス不可のときに限り、クリックされた項目をここで選択済みにして
  /// イベントを処理済みとする。フォーカス可能なときは従来どおり ListBoxItem が処理する。
  /// </remarks>
  protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
  {
    // ContainerFromElement walks up from the clicked element to the ListBoxItem that holds it.
    // Clicks outside any item are left unhandled.
    if (!Focusable && e.OriginalSource is DependencyObject source &&
        ItemsControl.ContainerFromElement(this, source) is ListBoxItem item)
    {
      item.IsSelected = true;
      e.Handled = true;
    }

    // The base handler runs in both cases; only the Handled flag differs.
    base.OnPreviewMouseLeftButtonDown(e);
  }

  public static readonly DependencyProperty IsCompactProperty =
    DependencyProperty.Register(nameof(IsCompact), typeof(bool), typeof(Segmented), new PropertyMetadata(false));

  public bool IsCompact
  {
    get => (bool)GetValue(IsCompactProperty);
    set => SetValue(IsCompactProperty, value);
  }

  /// <summary>
  /// Defaults to 12 on the left and right, 3 on top and 5 on the bottom.
  /// </summary>
  public static readonly DependencyProperty SegmentPaddingProperty =
    DependencyProperty.Register(
      nameof(SegmentPadding),
      propertyType: typeof(Thickness),
      ownerType: typeof(Segmented),
      typeMetadata: new PropertyMetadata(new Thickness(12, 3, 12, 5))
    );

  /// <summary>
  /// セグメントのパディング。
  /// </summary>
  public Thickness SegmentPadding
  {
    get => (Thickness)GetValue(SegmentPaddingProperty);
    set => SetValue(SegmentPaddingProperty, value);
  }
}
