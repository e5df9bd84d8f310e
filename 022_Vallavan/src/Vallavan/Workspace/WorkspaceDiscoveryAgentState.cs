/*
 * Represents the lifecycle state of a workspace discovery agent as one of three fixed values,
 * Initial, StartedDiscovery and Stopped, identified by the integer tags 0, 1 and 2. Each value is
 * held in a shared static instance. Equality, ordering and hashing all reduce to that tag, so two
 * instances with the same tag behave as the same state. CanProcess pairs the state with a
 * message's tag to decide whether the agent should handle that message now, and IsTerminal singles
 * out Stopped. Text forms come from F# structured printing or, for Name, from a fixed string per
 * tag.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace
{
  [Serializable, global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation), global::Microsoft.FSharp.Core.RequireQualifiedAccess]
  internal sealed class WorkspaceDiscoveryAgentState : IEquatable<WorkspaceDiscoveryAgentState>, global::System.Collections.IStructuralEquatable, IComparable<WorkspaceDiscoveryAgentState>, IComparable, global::System.Collections.IStructuralComparable
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Workspace.WorkspaceDiscoveryAgentState))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WorkspaceDiscoveryAgentState(int _tag) : base()
    {
      this._tag = _tag;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static global::Vallavan.Workspace.WorkspaceDiscoveryAgentState Initial
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return global::Vallavan.Workspace.WorkspaceDiscoveryAgentState._unique_Initial;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool IsInitial
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this._tag == 0;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static global::Vallavan.Workspace.WorkspaceDiscoveryAgentState StartedDiscovery
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return global::Vallavan.Workspace.WorkspaceDiscoveryAgentState._unique_StartedDiscovery;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool IsStartedDiscovery
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this._tag == 1;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static global::Vallavan.Workspace.WorkspaceDiscoveryAgentState Stopped
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return global::Vallavan.Workspace.WorkspaceDiscoveryAgentState._unique_Stopped;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool IsStopped
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this._tag == 2;
      }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this._tag;
      }
    }

    /// <summary>
    /// These three instances are built once during type initialization and back the static case
    /// properties above.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Workspace.WorkspaceDiscoveryAgentState _unique_Initial = new global::Vallavan.Workspace.WorkspaceDiscoveryAgentState(0);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Workspace.WorkspaceDiscoveryAgentState _unique_StartedDiscovery = new global::Vallavan.Workspace.WorkspaceDiscoveryAgentState(1);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Workspace.WorkspaceDiscoveryAgentState _unique_Stopped = new global::Vallavan.Workspace.WorkspaceDiscoveryAgentState(2);

    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceDiscoveryAgentState, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceDiscoveryAgentState, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Renders the value through F# %A structured printing, so the text follows the case rather
    /// than a hand-written mapping.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceDiscoveryAgentState, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceDiscoveryAgentState, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Workspace.WorkspaceDiscoveryAgentState>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders states by the difference of their tags, giving Initial &lt; StartedDiscovery &lt;
    /// Stopped. For example, Initial against Stopped gives 0 - 2 = -2, and the reverse gives 2. A
    /// null argument sorts lower, so comparing against null returns 1.
    /// </summary>
    public int CompareTo(global::Vallavan.Workspace.WorkspaceDiscoveryAgentState obj)
    {
      if (this == (object)null) {
        return !(obj == (object)null) ? -1 : 0;
      }
      else if (obj == (object)null) {
        return 1;
      }
      else {
        int _tag = this._tag;
        int obj1_tag = obj._tag;
        return _tag != obj1_tag ? _tag - obj1_tag : 0;
      }
    }

    /// <summary>
    /// The argument is cast directly, so a non-null object of another type throws
    /// InvalidCastException instead of returning a result. A null argument passes the cast and
    /// yields 1.
    /// </summary>
    public int CompareTo(global::System.Object obj)
    {
      global::Vallavan.Workspace.WorkspaceDiscoveryAgentState workspaceDiscoveryAgentState = (global::Vallavan.Workspace.WorkspaceDiscoveryAgentState)obj;
      return this.CompareTo(workspaceDiscoveryAgentState);
    }

    /// <summary>
    /// Applies the same tag ordering as the typed overload. The comparer argument is never
    /// consulted.
    /// </summary>
    public int CompareTo(global::System.Object obj, global::System.Collections.IComparer comp)
    {
      global::Vallavan.Workspace.WorkspaceDiscoveryAgentState x = (global::Vallavan.Workspace.WorkspaceDiscoveryAgentState)obj;
      if (this == (object)null) {
        return !((global::Vallavan.Workspace.WorkspaceDiscoveryAgentState)obj == (object)null) ? -1 : 0;
      }
      else if ((global::Vallavan.Workspace.WorkspaceDiscoveryAgentState)obj == (object)null) {
        return 1;
      }
      else {
        int _tag = this._tag;
        int obj1_tag = x._tag;
        return _tag != obj1_tag ? _tag - obj1_tag : 0;
      }
    }

    /// <summary>
    /// The hash is the tag itself (0, 1 or 2), which stays consistent with Equals because equal
    /// states share a tag. The comparer argument is ignored.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      return this != (object)null ? this._tag : 0;
    }

    /// <summary>
    /// Routes through the comparer overload, so the result is again just the tag.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equality here depends only on the tag. The comparer parameter is accepted but not used.
    /// </summary>
    internal bool Equals(global::Vallavan.Workspace.WorkspaceDiscoveryAgentState obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this == (object)null) {
        return obj == (object)null;
      }
      else if (obj == (object)null) {
        return false;
      }
      else {
        int _tag = this._tag;
        int obj1_tag = obj._tag;
        return _tag == obj1_tag;
      }
    }

    /// <summary>
    /// Anything that is not a WorkspaceDiscoveryAgentState, including null, counts as unequal.
    /// Otherwise the tags decide.
    /// </summary>
    public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
    {
      global::Vallavan.Workspace.WorkspaceDiscoveryAgentState workspaceDiscoveryAgentState1 = this;
      global::Vallavan.Workspace.WorkspaceDiscoveryAgentState workspaceDiscoveryAgentState2 = obj as global::Vallavan.Workspace.WorkspaceDiscoveryAgentState;
      return (object)workspaceDiscoveryAgentState2 == null ? false : workspaceDiscoveryAgentState1.Equals(workspaceDiscoveryAgentState2, comp);
    }

    /// <summary>
    /// True only for the Stopped state. The check goes through the F# generic equality comparer
    /// against the shared Stopped value, which compares via this type's tag-based equality. Any
    /// instance with tag 2 therefore counts, not just the shared one.
    /// </summary>
    internal bool IsTerminal
    {
      get
      {
        global::Vallavan.Workspace.WorkspaceDiscoveryAgentState x = this;
        global::Vallavan.Workspace.WorkspaceDiscoveryAgentState obj = global::Vallavan.Workspace.WorkspaceDiscoveryAgentState.Stopped;
        return global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer.Equals((object)x, (object)obj);
      }
    }

    /// <summary>
    /// Decides by the message's tag. Tag 0 is accepted only in Initial, and tags 2, 3 and 4 only in
    /// StartedDiscovery. Every other tag is accepted in any state except Stopped. For example, a
    /// tag-1 message passes in Initial and StartedDiscovery but is refused once Stopped, while a
    /// tag-3 message is refused in Initial.
    /// </summary>
    internal bool CanProcess(global::Vallavan.Workspace.WorkspaceDiscoveryAgentMessage message)
    {
      global::Vallavan.Workspace.WorkspaceDiscoveryAgentState x = this;
      switch (message.Tag) {
        case 0:
          return this.Tag == 0;
        case 2:
        case 3:
        case 4:
          return this.Tag == 1;
      }
      // This fall-through handles message tags not listed in the switch: they are allowed unless
      // the agent has stopped.
      global::Vallavan.Workspace.WorkspaceDiscoveryAgentState obj = global::Vallavan.Workspace.WorkspaceDiscoveryAgentState.Stopped;
      return !x.Equals(obj, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Maps the tag to a fixed case name. The default branch covers tag 0 and any other value, so
    /// the result is never null.
    /// </summary>
    internal string Name
    {
      get
      {
        switch (this.Tag) {
          case 1: {
            return "StartedDiscovery";
          }
          case 2: {
            return "Stopped";
          }
          default: {
            return "Initial";
          }
        }
      }
    }

    /// <summary>
    /// Two states are equal exactly when their tags match. A null argument gives false.
    /// </summary>
    public bool Equals(global::Vallavan.Workspace.WorkspaceDiscoveryAgentState obj)
    {
      if (this == (object)null) {
        return obj == (object)null;
      }
      else if (obj == (object)null) {
        return false;
      }
      else {
        int _tag = this._tag;
        int obj1_tag = obj._tag;
        return _tag == obj1_tag;
      }
    }

    /// <summary>
    /// Follows the same rule as the comparer overload: a null or differently typed argument gives
    /// false, and otherwise the typed tag check decides.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      global::Vallavan.Workspace.WorkspaceDiscoveryAgentState workspaceDiscoveryAgentState = obj as global::Vallavan.Workspace.WorkspaceDiscoveryAgentState;
      return (object)workspaceDiscoveryAgentState == null ? false : this.Equals(workspaceDiscoveryAgentState);
    }
  }
}
