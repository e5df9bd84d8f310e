/*
 * Converts a tree node into a left margin of Step per ancestor, found by following Parent links; a
 * node with a parent and a grandparent gets 2 × 16 = 32, and a value that is not a node gets 0.
 * ConvertBack always throws.
 */
using System.Windows;
using System.Globalization;
using System.Windows.Data;
using IxdaRio.Mvvm.ViewModels.Tree;

namespace IxdaRio.Mvvm;

public sealed class TreeDepthToIndentConverter: IValueConverter
{
  public double Step { get; set; } = 16;

  public object Convert
    (
    object value,
    Type targetType,
    object parameter,
    CultureInfo culture
    )
  {
    var depth = 0;
    for(var node = (value as ObservableTreeNode)?.Parent; node is not null; node = node.Parent) depth++;
    return new Thickness(depth * Step, 0, 0, 0);
  }

  public object ConvertBack
    (
    object value,
    Type targetType,
    object parameter,
    CultureInfo culture
    )
    => throw new NotSupportedException();
}
