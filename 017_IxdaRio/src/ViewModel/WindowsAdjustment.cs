using System.Collections;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
  /// <summary>
  /// Field comparisons of <see cref="WindowSnapshot"/> after its left edge: top, then width,
  /// then height.
  /// </summary>
  internal static class WindowsAdjustment
  {
    internal static int CompareRemainingFields(WindowSnapshot a, WindowSnapshot b, Unit _) =>
      CompareRemainingFieldsWithComparer(LanguagePrimitives.GenericComparer, a, b, _);

    internal static int CompareRemainingFieldsWithComparer(IComparer comp, WindowSnapshot a, WindowSnapshot b, Unit _)
    {
      var result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.top, b.top);
      if (result != 0)
      {
        return result;
      }
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.width, b.width);
      if (result != 0)
      {
        return result;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.height, b.height);
    }

    /// <summary>
    /// Equal when all four fields are equal; NaN fields count as equal to NaN, as in F# equality.
    /// </summary>
    internal static bool EqualsFields(WindowSnapshot a, WindowSnapshot b, Unit _) =>
      a.left.Equals(b.left) && a.top.Equals(b.top) && a.width.Equals(b.width) && a.height.Equals(b.height);
  }
}
