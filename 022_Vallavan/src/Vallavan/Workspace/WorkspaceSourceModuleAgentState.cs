/*
 * Holds the lifecycle state of a workspace source-module agent as a tagged union with four cases:
 * Initial (tag 0), Started (1), Error carrying an exception (2) and Completed (3). The three cases
 * without data are shared single instances kept in static fields, while Error is a nested subclass
 * that NewError allocates on each call. Equality and hashing compare tags first and look at the
 * wrapped exception only when both sides are Error, through F# structural equality helpers.
 * IsTerminal and CanProcess hold the transition rules: Start is accepted only in Initial,
 * CompilationUnitParseResult only in Started, and any other message in any non-terminal state.
 */
#pragma warning disable 1182

#nullable enable

namespace Vallavan.Workspace;

[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public class WorkspaceSourceModuleAgentState : global::System.IEquatable<global::Vallavan.Workspace.WorkspaceSourceModuleAgentState>, global::System.Collections.IStructuralEquatable
{
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Vallavan.Workspace.WorkspaceSourceModuleAgentState _unique_Initial = new global::Vallavan.Workspace.WorkspaceSourceModuleAgentState(0);
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Vallavan.Workspace.WorkspaceSourceModuleAgentState _unique_Started = new global::Vallavan.Workspace.WorkspaceSourceModuleAgentState(1);
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Vallavan.Workspace.WorkspaceSourceModuleAgentState _unique_Completed = new global::Vallavan.Workspace.WorkspaceSourceModuleAgentState(3);

  [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Workspace.WorkspaceSourceModuleAgentState))]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal WorkspaceSourceModuleAgentState(int _tag) {
    this._tag = _tag;
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public static global::Vallavan.Workspace.WorkspaceSourceModuleAgentState Initial {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return global::Vallavan.Workspace.WorkspaceSourceModuleAgentState._unique_Initial;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsInitial {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.Tag == 0;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public static global::Vallavan.Workspace.WorkspaceSourceModuleAgentState Started {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return global::Vallavan.Workspace.WorkspaceSourceModuleAgentState._unique_Started;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsStarted {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.Tag == 1;
    }
  }
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Vallavan.Workspace.WorkspaceSourceModuleAgentState NewError(global::System.Exception item) {
    return new global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error(item);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsError {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.Tag == 2;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public static global::Vallavan.Workspace.WorkspaceSourceModuleAgentState Completed {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return global::Vallavan.Workspace.WorkspaceSourceModuleAgentState._unique_Completed;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsCompleted {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this.Tag == 3;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int Tag {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      return this._tag;
    }
  }
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay() {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceSourceModuleAgentState, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceSourceModuleAgentState, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }
  public override string ToString() {
    // Uses F# "%+A" structured printing, so the text names the case and includes the exception for
    // Error.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceSourceModuleAgentState, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceSourceModuleAgentState, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Workspace.WorkspaceSourceModuleAgentState>("%+A")).Invoke(this);
  }
  /// <summary>
  /// For cases without data the hash is just the tag: Initial 0, Started 1, Completed 3. For Error,
  /// num starts at 2 and the result is -1640531527 + hash(item) + ((2 &lt;&lt; 6) + (2 &gt;&gt;
  /// 2)), which is -1640531527 + hash(item) + 128. An item hash of 0 therefore gives -1640531399,
  /// and any overflow in the sum wraps without error.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      int num = 0;
      if (this.Tag == 2) {
        global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error _unionItem = (global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error)((object)this);
        {
          num = 2;
          num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Exception>(comp, _unionItem.item) + ((num << 6) + (num >> 2)));
        }
        return num;
      } else {
        return this._tag;
      }
    } else {
      return 0;
    }
  }
  /// <summary>
  /// Delegates to the comparer overload with the F# generic equality comparer, so the exception
  /// inside an Error is hashed the same way in both overloads.
  /// </summary>
  public sealed override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }
  /// <summary>
  /// Differing tags give false at once, and a null obj gives false. Matching tags without data give
  /// true, and only a pair of Error values goes on to compare exceptions through comp.
  /// </summary>
  public bool Equals(global::Vallavan.Workspace.WorkspaceSourceModuleAgentState? obj, global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      if (obj != null) {
        int num = this._tag;
        int num2 = obj._tag;
        if (num == num2) {
          if (this.Tag == 2) {
            // The casts assume that a tag of 2 means the object is an Error, which holds for every
            // instance made through NewError.
            global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error _unionItem = (global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error)((object)this);
            global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error _unionItem2 = (global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error)((object)obj);
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Exception>(comp, _unionItem.item, _unionItem2.item);
          } else {
            return true;
          }
        } else {
          return false;
        }
      } else {
        return false;
      }
    } else {
      return obj == null;
    }
  }
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    // An argument of any other type, or null, gives false instead of throwing.
    global::Vallavan.Workspace.WorkspaceSourceModuleAgentState that = (obj as global::Vallavan.Workspace.WorkspaceSourceModuleAgentState);
    if (that != null) {
      return this.Equals(that, comp);
    } else {
      return false;
    }
  }
  /// <summary>
  /// Error and Completed are end states. Initial and Started are not, and neither is any tag
  /// outside the four cases.
  /// </summary>
  public bool IsTerminal {
    get {
      switch (this.Tag) {
        case 2: {
          return true;
        }
        case 3: {
          return true;
        }
        default: {
          return false;
        }
      }
    }
  }
  /// <summary>
  /// Start needs Initial, so Start in Started or Completed gives false. A parse result needs
  /// Started, so it is refused in Initial. Any other message is accepted in Initial or Started and
  /// refused once the state is Error or Completed.
  /// </summary>
  public bool CanProcess(global::Vallavan.Workspace.WorkspaceSourceModuleAgentMessage msg) {
    global::Vallavan.Workspace.WorkspaceSourceModuleAgentMessage _mapping = msg;
    if (_mapping is global::Vallavan.Workspace.WorkspaceSourceModuleAgentMessage.Start) {
      return this.Tag == 0;
    } else if (_mapping is global::Vallavan.Workspace.WorkspaceSourceModuleAgentMessage.CompilationUnitParseResult) {
      return this.Tag == 1;
    } else {
      switch (this.Tag) {
        case 2: {
          return false;
        }
        case 3: {
          return false;
        }
        default: {
          return true;
        }
      }
    }
  }
  /// <summary>
  /// Follows the same tag-first logic as the comparer overload, but compares the exceptions of two
  /// Error values with F# equality-relation semantics rather than with a supplied comparer.
  /// </summary>
  public bool Equals(global::Vallavan.Workspace.WorkspaceSourceModuleAgentState? obj) {
    if (this != null) {
      if (obj != null) {
        int num = this._tag;
        int num2 = obj._tag;
        if (num == num2) {
          if (this.Tag == 2) {
            global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error _unionItem = (global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error)((object)this);
            global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error _unionItem2 = (global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error)((object)obj);
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Exception>(_unionItem.item, _unionItem2.item);
          } else {
            return true;
          }
        } else {
          return false;
        }
      } else {
        return false;
      }
    } else {
      return obj == null;
    }
  }
  /// <summary>
  /// Casts and delegates to the typed Equals. A null argument or one of another type gives false.
  /// </summary>
  public sealed override bool Equals(object obj) {
    global::Vallavan.Workspace.WorkspaceSourceModuleAgentState that = (obj as global::Vallavan.Workspace.WorkspaceSourceModuleAgentState);
    if (that != null) {
      return this.Equals(that);
    } else {
      return false;
    }
  }
  [global::System.Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.ErrorDebugView))]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  public class Error : global::Vallavan.Workspace.WorkspaceSourceModuleAgentState
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.Exception item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Workspace.WorkspaceSourceModuleAgentState))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal Error(global::System.Exception item) : base(2) {
      this.item = item;
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::System.Exception Item {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.item;
      }
    }
  }
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class ErrorDebugView
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Workspace.WorkspaceSourceModuleAgentState))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public ErrorDebugView(global::Vallavan.Workspace.WorkspaceSourceModuleAgentState.Error obj) {
      this._obj = obj;
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::System.Exception Item {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._obj.item;
      }
    }
  }
}
