/*
 * Holds two shared, stateless function objects over version tags. One turns a VersionTag into its
 * Raw text with leading and trailing whitespace trimmed; the other tests that a string is not the
 * empty string.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Services.WorkspaceQuery;


namespace Vallavan.Services.WorkspaceQuery {
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class PaletteObjectIndex {
  [global::System.Serializable()]
  internal sealed class NonEmptyTagFilter : FSharpFunc<string, bool> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal NonEmptyTagFilter() : base() {
    }
    public override bool Invoke(string tag) {
      // Only the exact empty string fails this test; a null tag passes, because
      // string.Equals(null, "") is false.
      return !string.Equals(tag, "");
    }
    internal static readonly PaletteObjectIndex.NonEmptyTagFilter Instance = new PaletteObjectIndex.NonEmptyTagFilter();
  }
  [global::System.Serializable()]
  internal sealed class TrimmedTagSelector : FSharpFunc<VersionList.VersionTag, string> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal TrimmedTagSelector() : base() {
    }
    public override string Invoke(VersionList.VersionTag tag) {
      // A tag whose Raw text is all whitespace trims to "", which NonEmptyTagFilter then rejects.
      string trimmed = tag.Raw.Trim();
      return trimmed;
    }
    internal static readonly PaletteObjectIndex.TrimmedTagSelector Instance = new PaletteObjectIndex.TrimmedTagSelector();
  }
}
}
