/*
 * Creates one instance of each of four equality comparers in a static constructor, storing it in
 * that comparer's instance field before setting its initState to 1.
 */
namespace Support;

using __ = Microsoft.FSharp.Core.Unit;

using Vallavan.Graph;

internal static class ComparerRegistration
{
  /// <summary>
  /// Any first access to this field runs the static constructor, which registers the comparers.
  /// </summary>
  internal static System.Int32 /* Int32 */ InitState = 0;

  static ComparerRegistration()
  {
    DelarationNameDispatchKeyEqualityComparer.instance = new DelarationNameDispatchKeyEqualityComparer();
    DelarationNameDispatchKeyEqualityComparer.initState = 1;

    DelarationIdDispatchKeyEqualityComparer.instance = new DelarationIdDispatchKeyEqualityComparer();
    DelarationIdDispatchKeyEqualityComparer.initState = 1;

    PageEventEqualityComparer.instance = new PageEventEqualityComparer();
    PageEventEqualityComparer.initState = 1;

    PageFieldEventEqualityComparer.instance = new PageFieldEventEqualityComparer();
    PageFieldEventEqualityComparer.initState = 1;
  }
}
