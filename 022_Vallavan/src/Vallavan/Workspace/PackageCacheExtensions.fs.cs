/*
 * Lists the module agents of a package cache that either have no commit or have a commit older
 * than a requested version. GetModuleAgents builds a lazy F# sequence object and copies it at once
 * into an ImmutableArray, so the filter runs over Packages during the call. The sequence is a
 * state machine: GenerateNext advances the package enumerator and yields matches one at a time,
 * Close disposes the enumerator if iteration stopped early, and GetFreshEnumerator restarts from
 * scratch with the same cache and version.
 */
namespace Vallavan.Workspace {
  [global::Microsoft.FSharp.Core.AutoOpenAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class PackageCacheExtensions {
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1})]
    public static global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Workspace.IPackageCacheModuleAgent> GetModuleAgents(global::Vallavan.Workspace.IPackageCacheAgent @this, global::System.Version version) {
      // The sequence starts in state 0 with no enumerator and no current item, and the array
      // creation drives it to completion. An agent committed exactly at version is excluded,
      // because the test is strictly less than.
      return global::System.Collections.Immutable.ImmutableArray.CreateRange<global::Vallavan.Workspace.IPackageCacheModuleAgent>((global::System.Collections.Generic.IEnumerable<global::Vallavan.Workspace.IPackageCacheModuleAgent>)(new global::Vallavan.Workspace.PackageCacheExtensions.PackageCacheModuleSequence(@this, version, null, 0, null)));
    }
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed partial class PackageCacheModuleSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Workspace.IPackageCacheModuleAgent> {
      public global::Vallavan.Workspace.IPackageCacheAgent @this;
      public global::System.Version version;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<global::Vallavan.Workspace.IPackageCacheModuleAgent> @enum;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int state;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Workspace.IPackageCacheModuleAgent current;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PackageCacheModuleSequence(global::Vallavan.Workspace.IPackageCacheAgent @this, global::System.Version version, global::System.Collections.Generic.IEnumerator<global::Vallavan.Workspace.IPackageCacheModuleAgent> @enum, int state, global::Vallavan.Workspace.IPackageCacheModuleAgent current)
      {
          this.@this = @this;
          this.version = version;
          this.@enum = @enum;
          this.state = state;
          this.current = current;
      }
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Workspace.IPackageCacheModuleAgent> next) {
        if (state == 4) {
          this.current = null;
          return 0;
        }
        // Resuming from state 2 or 3 re-enters the loop with the same enumerator, so iteration
        // continues after the last yielded agent.
        bool iterate = state != 1;
        if (state == 0) {
          @enum = ((global::System.Collections.Generic.IEnumerable<global::Vallavan.Workspace.IPackageCacheModuleAgent>)this.@this.Packages).GetEnumerator();
          state = 1;
        }
        if (iterate) {
          while (this.@enum.MoveNext()) {
            global::Vallavan.Workspace.IPackageCacheModuleAgent agent = @enum.Current;
            global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.PackageCommit> commit = agent.Commit;
            // An agent without a commit is always included.
            if (commit is null) {
              state = 2;
              current = agent;
              return 1;
            }
            global::Vallavan.Workspace.PackageCommitVersion commitVersion = commit.Value.CommitVersion;
            // An explicit At version is used as is, and any other commit version form is treated
            // as the fixed AtOrBefore_2_1 version. With version 3.0, a commit At 2.5 is yielded,
            // while At 3.0 or At 3.1 is skipped.
            global::System.Version committedVersion = commitVersion is global::Vallavan.Workspace.PackageCommitVersion.At at ? at.item : global::Vallavan.Workspace.PrismCommitVersions.AtOrBefore_2_1;
            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<global::System.Version>(committedVersion, version)) {
              state = 3;
              current = agent;
              return 1;
            }
          }
        }
        // Exhausting the packages ends the sequence: state 4 makes later calls return 0 at once,
        // and the enumerator is disposed and cleared.
        state = 4;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Workspace.IPackageCacheModuleAgent>>(this.@enum);
        this.@enum = null;
        this.current = null;
        return 0;
      }
      public override void Close() {
        global::System.Exception error = null;
        while (state != 4) {
          try {
            if (state != 0) {
              // State is set to 4 before Dispose so that, if Dispose throws, the loop still ends
              // after one pass and the exception is rethrown afterwards.
              state = 4;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Workspace.IPackageCacheModuleAgent>>(this.@enum);
            }
            state = 4;
            this.current = null;
          }
          catch (global::System.Exception e) {
            error = e;
          }
        }
        if (!(error is null)) {
          throw error;
        }
      }
      public override bool CheckClose {
        get {
          // Close is required only while the enumerator is open, not before the first step and not
          // after completion.
          return !(state == 0 || state == 4);
        }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Vallavan.Workspace.IPackageCacheModuleAgent LastGenerated {
        get {
          return this.current;
        }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Workspace.IPackageCacheModuleAgent> GetFreshEnumerator() {
        // Each enumeration gets its own state machine, so enumerating twice reads Packages twice.
        return new global::Vallavan.Workspace.PackageCacheExtensions.PackageCacheModuleSequence(this.@this, this.version, null, 0, null);
      }
    }
  }
}
