namespace IxdaRio.Views.Pages.Solution;

using System;
using System.Windows;
using System.Windows.Controls.Primitives;

/// <summary>
/// Makes a Thumb on the edge of a popup resize it: dragging changes the target's size by the
/// drag distance in both axes, never below the target's own MinWidth/MinHeight.
/// </summary>
public static class PopupResizeGrip
{

  #region Public Fields

  /// <summary>The FrameworkElement (the popup's content - its chrome border) whose size the grip resizes.</summary>
  public static readonly DependencyProperty TargetProperty =
    DependencyProperty.RegisterAttached(
      "Target",
      typeof(FrameworkElement),
      typeof(PopupResizeGrip),
      new PropertyMetadata(null, OnTargetChanged));

  #endregion

  #region Public Methods

  public static FrameworkElement GetTarget(Thumb thumb) => (FrameworkElement)thumb.GetValue(TargetProperty);

  public static void SetTarget(Thumb thumb, FrameworkElement value) => thumb.SetValue(TargetProperty, value);

  #endregion

  #region Private Events

  /// <summary>
  /// Grows or shrinks from the current rendered size, so each drag step accumulates; 300 wide plus
  /// a 20 change gives 320.
  /// </summary>
  private static void OnDragDelta(object sender, DragDeltaEventArgs e)
  {
    if (sender is not Thumb thumb || GetTarget(thumb) is not FrameworkElement target)
      return;

    // Clamped at MinWidth and MinHeight so a drag can never collapse the popup below its floor.
    target.Width = Math.Max(target.MinWidth, target.ActualWidth + e.HorizontalChange);
    target.Height = Math.Max(target.MinHeight, target.ActualHeight + e.VerticalChange);
  }

  #endregion

  #region Private Methods

  /// <summary>
  /// The handler is always removed first, so setting a target again never subscribes twice, and
  /// clearing it detaches the grip.
  /// </summary>
  private static void OnTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    if (d is not Thumb thumb)
      return;

    thumb.DragDelta -= OnDragDelta;
    if (e.NewValue != null)
      thumb.DragDelta += OnDragDelta;
  }

  #endregion

}
