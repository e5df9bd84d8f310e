/*
 * Holds small F# function objects used to order and filter workspace discoveries. EntropyScorer
 * and ModuleRefStatusComparer are two-argument comparers whose results put entries with true flags
 * before those with false ones. ZeroSource and RandomSource are parameterless int producers.
 * ModuleRefPredicate tests one discovery against a captured module reference. Each object keeps
 * only the state held in its own fields, so instances can be passed around as ordinary F#
 * functions.
 */
namespace PackageCacheAsync {
  internal static partial class DiscoveryClosures {
    internal sealed partial class EntropyScorer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Workspace.WorkspaceDiscovery, global::Vallavan.Workspace.WorkspaceDiscovery, int> {
      /// <summary>
      /// Compares the flag triples of the two discoveries as b minus a at each level, so a true
      /// flag or a larger count sorts a discovery earlier. Item1 decides first, then Item2, then
      /// Item3, and both triples are computed from the same entropy value.
      /// </summary>
      public override int Invoke(global::Vallavan.Workspace.WorkspaceDiscovery a, global::Vallavan.Workspace.WorkspaceDiscovery b) {
        global::System.Tuple<bool, bool, int> right = DiscoveryClosures.GetDiscoveryFlags(entropy, b);
        global::System.Tuple<bool, bool, int> left = DiscoveryClosures.GetDiscoveryFlags(entropy, a);
        int first = (right.Item1 ? 1 : 0) - (left.Item1 ? 1 : 0);
        if (first != 0) {
          return first;
        }
        int second = (right.Item2 ? 1 : 0) - (left.Item2 ? 1 : 0);
        if (second != 0) {
          return second;
        }
        // Yields the sign of right minus left without subtracting, so extreme counts cannot
        // overflow. For example, a count of 5 for a and 2 for b gives 0 - 1 = -1, which places a
        // first.
        return (right.Item3 > left.Item3 ? 1 : 0) - (right.Item3 < left.Item3 ? 1 : 0);
      }
    }
    [global::System.Serializable]
    internal sealed class ZeroSource : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ZeroSource() {}
      public override int Invoke(global::Microsoft.FSharp.Core.Unit _arg1) {
        // Always returns 0, whatever the argument, and the shared Instance avoids allocating a new
        // closure for each use.
        return 0;
      }
      internal static readonly global::PackageCacheAsync.DiscoveryClosures.ZeroSource Instance = new global::PackageCacheAsync.DiscoveryClosures.ZeroSource();
    }
    [global::System.Serializable]
    internal sealed class RandomSource : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int> {
      public global::System.Random rnd;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RandomSource(global::System.Random rnd) {
        this.rnd = rnd;
      }
      public override int Invoke(global::Microsoft.FSharp.Core.Unit _arg2) {
        // Random.Next returns a non-negative value below int.MaxValue, so this source never
        // produces a negative number.
        return this.rnd.Next();
      }
    }
    [global::System.Serializable]
    internal sealed class ModuleRefPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceDiscovery, bool> {
      public global::Vallavan.Workspace.ModuleRef moduleRef;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ModuleRefPredicate(global::Vallavan.Workspace.ModuleRef moduleRef) {
        this.moduleRef = moduleRef;
      }
      public override bool Invoke(global::Vallavan.Workspace.WorkspaceDiscovery x) {
        // An empty F# option arrives as null, so a discovery without a module never matches.
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.ModuleDefinition> module = x.TryGetModule;
        bool result;
        if (module is null) {
          result = false;
        }
        else {
          // The target flag is consulted only after the module matches the captured reference, and
          // a non-matching module yields false without calling it.
          bool matches = (global::Vallavan.Workspace.ModuleExtensions.MatchesModuleRef(module.Value, this.moduleRef));
          if (matches) {
            global::Vallavan.Workspace.ModuleDefinition definition = module.Value;
            result = global::Vallavan.Workspace.ModuleExtensions.ResolveTargetFlag(definition);
          }
          else {
            result = false;
          }
        }
        return result;
      }
    }
    [global::System.Serializable]
    internal sealed class ModuleRefStatusComparer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Workspace.ModuleRef, global::Vallavan.Workspace.RequiredModuleStatus>, global::System.Collections.Generic.KeyValuePair<global::Vallavan.Workspace.ModuleRef, global::Vallavan.Workspace.RequiredModuleStatus>, int> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Workspace.WorkspaceDiscoveryAgent @this;
      public override int Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Workspace.ModuleRef, global::Vallavan.Workspace.RequiredModuleStatus> a, global::System.Collections.Generic.KeyValuePair<global::Vallavan.Workspace.ModuleRef, global::Vallavan.Workspace.RequiredModuleStatus> b) {
        bool right = DiscoveryClosures.HasResolvedOrPropagatedDiscovery(this.@this, b);
        bool left = DiscoveryClosures.HasResolvedOrPropagatedDiscovery(this.@this, a);
        // Entries for which the discovery check holds sort before those where it fails, and two
        // entries with the same result compare equal (0).
        return (right ? 1 : 0) - (left ? 1 : 0);
      }
    }
  }
}
