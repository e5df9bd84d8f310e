using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Services.ModelContextProtocol
{
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class McpIconPatch
  {
    [global::System.Serializable]
    internal sealed class IconTripleMapper : FSharpFunc<global::System.Tuple<string, string, string>, global::System.Tuple<string, global::System.Tuple<string, string>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal IconTripleMapper()
      {
      }
      public override global::System.Tuple<string, global::System.Tuple<string, string>> Invoke(global::System.Tuple<string, string, string> tupledArg)
      {
        string name = tupledArg.Item1;
        string item = tupledArg.Item2;
        string item2 = tupledArg.Item3;
        return new global::System.Tuple<string, global::System.Tuple<string, string>>(name, new global::System.Tuple<string, string>(item, item2));
      }
      internal static readonly global::Vallavan.Services.ModelContextProtocol.McpIconPatch.IconTripleMapper Instance = new global::Vallavan.Services.ModelContextProtocol.McpIconPatch.IconTripleMapper();
    }
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static FSharpMap<string, global::System.Tuple<string, string>> iconPairByTool
    {
      get
      {
        return global::ReloadWorkspaceTasks.IconRegistry.IconPairByTool;
      }
    }
  }
}

namespace ReloadWorkspaceTasks { internal static class IconRegistry { internal static readonly global::Microsoft.FSharp.Collections.FSharpMap<string, global::System.Tuple<string, string>> IconPairByTool = global::Microsoft.FSharp.Collections.MapModule.OfList<string, global::System.Tuple<string, string>>(global::Microsoft.FSharp.Collections.ListModule.Map<global::System.Tuple<string, string, string>, global::System.Tuple<string, global::System.Tuple<string, string>>>(global::Vallavan.Services.ModelContextProtocol.McpIconPatch.IconTripleMapper.Instance, global::Vallavan.Services.ModelContextProtocol.Tools.McpToolIcons.All)); internal static int Revision = 0; } }
