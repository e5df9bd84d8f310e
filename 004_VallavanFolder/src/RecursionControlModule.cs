/*
 * Exposes two shared RecursionControl presets, FullyRecursive and NoAl, as module values. Each
 * getter returns an instance built once in the RecursionPresets static constructor, so repeated
 * reads give the same object rather than a new one per call.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder
{
  [RequireQualifiedAccess]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class RecursionControlModule
  {
    [CompilationMapping(SourceConstructFlags.Value)]
    public static RecursionControl/*!*/ FullyRecursive
    {
      get
      {
        return Folding.RecursionPresets.FullyRecursiveControl;
      }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static RecursionControl/*!*/ NoAl
    {
      get
      {
        return Folding.RecursionPresets.NoAlControl;
      }
    }
  }
}
namespace Folding
{
  internal static class RecursionPresets
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Vallavan.Folder.RecursionControl FullyRecursiveControl;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Vallavan.Folder.RecursionControl NoAlControl;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Counter;

    /// <summary>
    /// The runtime runs this before the first field access, so both presets are set before either
    /// getter reads them. FullyRecursiveControl passes true for both constructor arguments, and
    /// NoAlControl passes false for both.
    /// </summary>
    static RecursionPresets()
    {
      FullyRecursiveControl = new Vallavan.Folder.RecursionControl(true, true);
      NoAlControl = new Vallavan.Folder.RecursionControl(false, false);
    }
  }
}
