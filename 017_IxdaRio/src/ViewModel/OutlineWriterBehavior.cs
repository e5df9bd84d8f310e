/*
 * A two-case F# union that chooses how OutlineWriter builds outlines. In Baseline mode,
 * StartWriteOutline clones each DeclarationViewModel against the writer's view settings and
 * StopWriteOutline writes every node. In Filter mode, declarations are used as given and each
 * closing node's fate comes from ResolveOutlineWriteAction; OutlineResult.Rewrite uses this mode.
 * Each case is one shared instance with an integer tag, and all equality, hashing and ordering
 * compare that tag.
 */
namespace IxdaRio.ViewModel
{
  using System;
  using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
  using static Microsoft.FSharp.Core.LanguagePrimitives;
  using Microsoft.FSharp.Core;

  [Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public sealed class OutlineWriterBehavior : global::System.IEquatable<OutlineWriterBehavior>, global::System.Collections.IStructuralEquatable, global::System.IComparable<OutlineWriterBehavior>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {

    /// <summary>
    /// Case number: 0 is Baseline and 1 is Filter. It fixes identity and sort order.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Neither case carries data, so a single instance per case is kept and returned by the static
    /// properties.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::IxdaRio.ViewModel.OutlineWriterBehavior _unique_Baseline = new global::IxdaRio.ViewModel.OutlineWriterBehavior(0);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::IxdaRio.ViewModel.OutlineWriterBehavior _unique_Filter = new global::IxdaRio.ViewModel.OutlineWriterBehavior(1);

    /// <summary>
    /// The constructor is internal, so outside code gets only the two shared instances. A tag other
    /// than 0 or 1 would satisfy neither Is property.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(global::IxdaRio.ViewModel.OutlineWriterBehavior))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal OutlineWriterBehavior(int _tag)
    {
      this._tag = _tag;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::IxdaRio.ViewModel.OutlineWriterBehavior Baseline
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      get
      {
        return global::IxdaRio.ViewModel.OutlineWriterBehavior._unique_Baseline;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsBaseline
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        // This is true for Baseline alone, the mode in which every node is written and
        // declarations are cloned.
        return this.Tag == 0;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::IxdaRio.ViewModel.OutlineWriterBehavior Filter
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      get
      {
        return global::IxdaRio.ViewModel.OutlineWriterBehavior._unique_Filter;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsFilter
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        // This is true for Filter alone, the mode in which the view settings resolve each node's
        // action.
        return this.Tag == 1;
      }
    }

    /// <summary>
    /// Raw case number, for switching on the mode directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this._tag;
      }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute. "%+0.8A" prints the value in F# union form.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineWriterBehavior, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineWriterBehavior, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// "%+A" gives the F# printed form of the case.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineWriterBehavior, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineWriterBehavior, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::IxdaRio.ViewModel.OutlineWriterBehavior>("%+A")).Invoke(this);
    }

    public int CompareTo(global::IxdaRio.ViewModel.OutlineWriterBehavior obj)
    {
      // A null argument sorts before both cases, giving 1. Otherwise the tags are subtracted:
      // Baseline (0) against Filter (1) gives -1, so Baseline sorts first.
      if ((object)obj != null)
      {
        int thisTag = this._tag;
        int otherTag = obj._tag;
        return thisTag == otherTag ? 0 : thisTag - otherTag;
      }
      return 1;
    }

    /// <summary>
    /// The cast throws InvalidCastException for another type. A null passes the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((global::IxdaRio.ViewModel.OutlineWriterBehavior)obj);
    }

    /// <summary>
    /// Same ordering as the typed overload. The comparer is ignored because the tags are ints.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      global::IxdaRio.ViewModel.OutlineWriterBehavior outlineWriterBehavior = (global::IxdaRio.ViewModel.OutlineWriterBehavior)obj;
      if ((object)outlineWriterBehavior != null)
      {
        int thisTag = this._tag;
        int otherTag = outlineWriterBehavior._tag;
        return thisTag == otherTag ? 0 : thisTag - otherTag;
      }
      return 1;
    }

    /// <summary>
    /// The tag serves directly as the hash, 0 or 1, so equal values always hash alike.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      return this._tag;
    }

    /// <summary>
    /// Passes F#'s generic comparer to the structural overload, which returns the tag anyway.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(GenericEqualityComparer);
    }

    /// <summary>
    /// The as-cast maps null or a foreign type to false without throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      global::IxdaRio.ViewModel.OutlineWriterBehavior other = obj as global::IxdaRio.ViewModel.OutlineWriterBehavior;
      if (other != null)
      {
        return this._tag == other._tag;
      }
      return false;
    }

    /// <summary>
    /// Null is never equal. Two behaviors are equal exactly when their tags match, which is how
    /// OutlineWriter tests for Baseline.
    /// </summary>
    public bool Equals(global::IxdaRio.ViewModel.OutlineWriterBehavior obj)
    {
      if ((object)obj != null)
      {
        return this._tag == obj._tag;
      }
      return false;
    }

    /// <summary>
    /// The type test rejects other types and null, then defers to the typed Equals.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      if (obj is global::IxdaRio.ViewModel.OutlineWriterBehavior)
      {
        global::IxdaRio.ViewModel.OutlineWriterBehavior other = (global::IxdaRio.ViewModel.OutlineWriterBehavior)obj;
        return this.Equals(other);
      }
      return false;
    }
  }
}
