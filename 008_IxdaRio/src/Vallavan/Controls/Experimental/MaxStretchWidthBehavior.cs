/*
 * Keeps an element that has a finite MaxWidth or MaxHeight stretched to fill its layout slot until
 * the slot grows beyond that limit, then pins it at the limit, aligned left or top. Attaching
 * hooks the parent's SizeChanged, and each parent resize recomputes alignment and size from the
 * slot the parent last gave the element.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;
namespace Vallavan.Controls.Experimental;

public class MaxStretchWidthBehavior : Behavior<FrameworkElement>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        ((FrameworkElement)AssociatedObject.Parent).SizeChanged += OnSizeChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        ((FrameworkElement)AssociatedObject.Parent).SizeChanged -= OnSizeChanged;
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        SetAlignments();
    }

    private void SetAlignments()
    {
        var layoutRect = LayoutInformation.GetLayoutSlot(AssociatedObject);
        var width = layoutRect.Width;
        var height = layoutRect.Height;

        if (!double.IsInfinity(AssociatedObject.MaxWidth))
        {
            // For example, MaxWidth 300 in a 500-wide slot gives Left alignment with Width 300,
            // while a 250-wide slot gives Stretch with auto (NaN) width.
            if (AssociatedObject.MaxWidth < width)
            {
                AssociatedObject.HorizontalAlignment = HorizontalAlignment.Left;
                AssociatedObject.Width = AssociatedObject.MaxWidth;
            }
            else
            {
                AssociatedObject.HorizontalAlignment = HorizontalAlignment.Stretch;
                AssociatedObject.Width = double.NaN;
            }
        }
        if (!double.IsInfinity(AssociatedObject.MaxHeight))
        {
            if (AssociatedObject.MaxHeight < height)
            {
                AssociatedObject.VerticalAlignment = VerticalAlignment.Top;
                AssociatedObject.Height = AssociatedObject.MaxHeight;
            }
            else
            {
                AssociatedObject.VerticalAlignment = VerticalAlignment.Stretch;
                AssociatedObject.Height = double.NaN;
            }
        }
    }
}
