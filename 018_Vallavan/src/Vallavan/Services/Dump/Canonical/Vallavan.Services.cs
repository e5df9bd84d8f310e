/*
 * Turns an object reference into a stable text key. Numeric ids become "id:" plus the number, and
 * name references become "name:" plus the normalized identifier. The class also holds a schema
 * number and a context that pairs a workspace symbol index with a dump root.
 */
namespace Vallavan.Services.Dump.Canonical {
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class Producer {
    [global::Microsoft.FSharp.Core.LiteralAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public const int SymbolIndexSchema = 1;
    public static string canonicalRef(global::Vallavan.Syntax.ObjectReference oref) {
      global::Vallavan.Syntax.Reference _arg = oref.Reference;
      if (_arg is global::Vallavan.Syntax.Reference.IdReference) {
        int idv = ((global::Vallavan.Syntax.Reference.IdReference)_arg).Item;
        // The invariant culture keeps the digits the same on every machine locale, so 42 gives
        // "id:42".
        return "id:" + (idv).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
      }
      // Any reference that is not an id is cast to a name reference here.
      string name = ((global::Vallavan.Syntax.Reference.NameReference)_arg).Item.ToAlString(null);
      return "name:" + global::Vallavan.Services.Dump.Canonical.Normalization.canonicalCalIdentifier(name);
    }
    [global::System.SerializableAttribute()]
    [global::Microsoft.FSharp.Core.SealedAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public sealed class WorkspaceContext {
      internal global::Vallavan.Index.WorkspaceSymbolIndex index;
      internal string dumpRoot;
    }
  }
}
