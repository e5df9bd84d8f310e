/*
 * A three-case F# union that tells the outline writer what to do with a node once it closes: write
 * it, drop only the node and keep its children, or drop it together with its subtree. Each case is
 * one shared instance that carries an integer tag. Every equality, hash and ordering member here
 * compares that tag alone. StopWriteOutline in OutlineWriter tests IsWrite and IsSkip. No branch
 * there handles SkipTree, so that case falls through and the node and all its descendants are left
 * out.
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
  public sealed class OutlineWriteAction : global::System.IEquatable<OutlineWriteAction>, global::System.Collections.IStructuralEquatable, global::System.IComparable<OutlineWriteAction>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {

    /// <summary>
    /// Case number: 0 is Skip, 1 is SkipTree and 2 is Write. It decides both which case a value is
    /// and how values sort.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The cases carry no data, so one instance per case is kept and the static properties return
    /// it. For these shared instances, reference equality and tag equality agree.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::IxdaRio.ViewModel.OutlineWriteAction _unique_Skip = new global::IxdaRio.ViewModel.OutlineWriteAction(0);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::IxdaRio.ViewModel.OutlineWriteAction _unique_SkipTree = new global::IxdaRio.ViewModel.OutlineWriteAction(1);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::IxdaRio.ViewModel.OutlineWriteAction _unique_Write = new global::IxdaRio.ViewModel.OutlineWriteAction(2);

    /// <summary>
    /// The constructor is internal, so outside code can reach only the three shared instances. A
    /// tag outside 0 to 2 would match none of the Is properties.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(global::IxdaRio.ViewModel.OutlineWriteAction))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal OutlineWriteAction(int _tag)
    {
      this._tag = _tag;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::IxdaRio.ViewModel.OutlineWriteAction Skip
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      get
      {
        return global::IxdaRio.ViewModel.OutlineWriteAction._unique_Skip;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSkip
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        // This is true for the Skip instance only, because each case has its own tag.
        return this.Tag == 0;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::IxdaRio.ViewModel.OutlineWriteAction SkipTree
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      get
      {
        return global::IxdaRio.ViewModel.OutlineWriteAction._unique_SkipTree;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSkipTree
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        // This is true only for SkipTree, which StopWriteOutline treats as neither write nor skip.
        return this.Tag == 1;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::IxdaRio.ViewModel.OutlineWriteAction Write
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      get
      {
        return global::IxdaRio.ViewModel.OutlineWriteAction._unique_Write;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsWrite
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        // This is true only for Write, the action Baseline behavior always picks.
        return this.Tag == 2;
      }
    }

    /// <summary>
    /// Exposes the raw case number, so callers can switch on it directly instead of testing each Is
    /// property in turn.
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
    /// Backs the DebuggerDisplay attribute on the class. "%+0.8A" prints the value the way F#
    /// formats a union case.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineWriteAction, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineWriteAction, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// "%+A" gives the F# printed form of the case.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineWriteAction, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineWriteAction, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::IxdaRio.ViewModel.OutlineWriteAction>("%+A")).Invoke(this);
    }

    public int CompareTo(global::IxdaRio.ViewModel.OutlineWriteAction obj)
    {
      // A null argument sorts before every case, hence the 1 below. Otherwise the tag difference
      // decides the order: Skip (0) against Write (2) gives 0 - 2 = -2, so Skip comes first.
      if ((object)obj != null)
      {
        int thisTag = this._tag;
        int otherTag = obj._tag;
        return thisTag == otherTag ? 0 : thisTag - otherTag;
      }
      return 1;
    }

    public int CompareTo(object obj)
    {
      // The cast throws InvalidCastException for an object of another type. A null passes the cast
      // and yields 1.
      return this.CompareTo((global::IxdaRio.ViewModel.OutlineWriteAction)obj);
    }

    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      // Same rule as the typed CompareTo. The comparer is not consulted because the tags are plain
      // ints.
      global::IxdaRio.ViewModel.OutlineWriteAction outlineWriteAction = (global::IxdaRio.ViewModel.OutlineWriteAction)obj;
      if ((object)outlineWriteAction != null)
      {
        int thisTag = this._tag;
        int otherTag = outlineWriteAction._tag;
        return thisTag == otherTag ? 0 : thisTag - otherTag;
      }
      return 1;
    }

    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      // The hash is the tag itself, so the three cases hash to 0, 1 and 2 and equal values always
      // hash alike. The comparer is ignored.
      return this._tag;
    }

    public sealed override int GetHashCode()
    {
      // Goes through the structural overload with F#'s generic comparer, which returns the same
      // tag.
      return this.GetHashCode(GenericEqualityComparer);
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      // The as-cast turns null or any other type into a false result instead of an exception.
      global::IxdaRio.ViewModel.OutlineWriteAction other = obj as global::IxdaRio.ViewModel.OutlineWriteAction;
      if (other != null)
      {
        return this._tag == other._tag;
      }
      return false;
    }

    public bool Equals(global::IxdaRio.ViewModel.OutlineWriteAction obj)
    {
      // Null never equals a case. Otherwise two values are equal exactly when their tags match.
      if ((object)obj != null)
      {
        return this._tag == obj._tag;
      }
      return false;
    }

    public sealed override bool Equals(object obj)
    {
      // The type test sends other types and null to false, then defers to the typed Equals.
      if (obj is global::IxdaRio.ViewModel.OutlineWriteAction)
      {
        global::IxdaRio.ViewModel.OutlineWriteAction other = (global::IxdaRio.ViewModel.OutlineWriteAction)obj;
        return this.Equals(other);
      }
      return false;
    }
  }
}
