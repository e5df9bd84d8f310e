using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Text.RegularExpressions;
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
internal static partial class ObjectFilterMatch {
  /// One regex per filter value.
  internal static global::System.Collections.Concurrent.ConcurrentDictionary<string, Regex> regexes => global::ReloadWorkspaceTasks.WorkspaceQueryPatterns.CompiledPatterns;
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
  internal static Regex regexOf(ObjectFilter filter, string pattern) {
    // When the cache grows past 256 entries it is emptied wholesale rather than evicting entries
    // one by one. A concurrent clear can race with GetOrAdd, which at worst rebuilds a regex.
    if (regexes.Count > 256) {
      regexes.Clear();
    }
    // The per-value constructor is the filter's own CreateRegex.
    return regexes.GetOrAdd(pattern, new global::System.Func<string, Regex>(new ObjectFilterMatch.RegexCreator(filter).Invoke));
  }
  /// The name decision over a flat library: a pipe accepts when any of its arms accepts.
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1 })]
  internal static bool acceptsName(ObjectFilter root, ObjectFilter filter, string name) {
    switch (filter.Tag) {
      case 2: {
          // A value filter (tag 2) builds its regexes through the shared cache, always using the
          // root filter's CreateRegex.
          return filter.Accept(0, name, FSharpOption<FSharpFunc<string, Regex>>.Some(new ObjectFilterMatch.RegexLookup(root)));
      }
      case 5: {
          ObjectFilter.ObjectFilterPipe px = (ObjectFilter.ObjectFilterPipe)filter;
          FSharpList<ObjectFilter> arms = px.Item;
          // A pipe accepts when any of its arms accepts, recursing through nested pipes. Any other
          // filter tag rejects every name, and a pipe with no arms rejects too.
          return ListModule.Exists<ObjectFilter>(new ObjectFilterMatch.NameAcceptor(root, name), arms);
      }
      default: {
          return false;
      }
    }
  }
  /// An object passes when the filter accepts its id and name; name patterns go through the shared regex cache.
  /// An object without an id can pass only on its name.
  internal static bool acceptsObject(ObjectFilter filter, FSharpOption<int> id, string name) {
    if (id == null) return acceptsName(filter, filter, name);
    return filter.Accept(id.Value, name, FSharpOption<FSharpFunc<string, Regex>>.Some(new ObjectFilterMatch.RegexLookup(filter)));
  }
  /// A member has no id: only the name patterns of the filter can accept it.
  internal static bool acceptsMember(ObjectFilter filter, string name) {
    return acceptsName(filter, filter, name);
  }
  [global::System.Serializable()]
  internal sealed class RegexCreator {
    public ObjectFilter filter;
    public RegexCreator(ObjectFilter filter) : base() {
      this.filter = filter;
    }
    internal Regex Invoke(string pattern) {
      return filter.CreateRegex(pattern);
    }
  }
  [global::System.Serializable()]
  internal sealed class RegexLookup : FSharpFunc<string, Regex> {
    public ObjectFilter root;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal RegexLookup(ObjectFilter root) : base() {
      this.root = root;
    }
    public override Regex Invoke(string pattern) {
      return ObjectFilterMatch.regexOf(root, pattern);
    }
  }
  [global::System.Serializable()]
  internal sealed class NameAcceptor : FSharpFunc<ObjectFilter, bool> {
    public ObjectFilter root;
    public string name;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal NameAcceptor(ObjectFilter root, string name) : base() {
      this.root = root;
      this.name = name;
    }
    public override bool Invoke(ObjectFilter filter) {
      return ObjectFilterMatch.acceptsName(root, filter, name);
    }
  }
}
}
