/*
 * Wraps one ReportLayout in a readonly, single-case struct shaped like an F# union, so FSharp.Core
 * printing and reflection treat it as case Rendering with one field. Values come from NewRendering
 * or the internal constructor, and Item hands back the wrapped layout unchanged.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Struct]
  [NoEquality]
  [NoComparison]
  [Serializable]
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public readonly struct Rendering
  {
    /// <summary>
    /// The struct's only field. A default(Rendering) leaves it null, because no constructor runs.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ReportLayout item;

    internal Rendering(ReportLayout item) => this.item = item;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public ReportLayout Item
    {
      [DebuggerNonUserCode] get => this.item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static Rendering NewRendering(ReportLayout item) => new Rendering(item);
    /// <summary>
    /// Always 0, since the union has one case. This matches the UnionCase index 0 on NewRendering.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag { [DebuggerNonUserCode] get => 0; }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => 
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Rendering, string>>(new PrintfFormat<FSharpFunc<Rendering, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses F# %A structured formatting, which prints the case name and then the wrapped
    /// ReportLayout through that type's own case attributes.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Rendering, string>>(new PrintfFormat<FSharpFunc<Rendering, string>, Unit, string, string, Rendering>("%+A")).Invoke(this);
    }
  }
}
