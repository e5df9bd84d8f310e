using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Schema;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol
{
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class McpSchemaPipeline
  {
    internal static global::System.Text.Json.JsonElement TransformSchemaFor(Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<Microsoft.FSharp.Core.FSharpOption<global::System.Type>, Microsoft.FSharp.Core.FSharpOption<global::System.Type>>> signature, global::System.Text.Json.JsonElement schema)
    {
      if (signature != null)
      {
        Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<Microsoft.FSharp.Core.FSharpOption<global::System.Type>, Microsoft.FSharp.Core.FSharpOption<global::System.Type>>> outputOpt = signature;
        if (outputOpt.Value.Item2 != null)
        {
          Microsoft.FSharp.Core.FSharpOption<global::System.Type> t = outputOpt.Value.Item2;
          global::System.Type outputType = t.Value;
          return global::Vallavan.Services.ModelContextProtocol.McpSchemaTransform.transformOutputWithType(outputType, schema);
        }
      }
      return global::Vallavan.Services.ModelContextProtocol.McpSchemaTransform.transform(schema);
    }
  }
}
