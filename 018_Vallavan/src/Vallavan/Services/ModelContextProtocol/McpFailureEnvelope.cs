using System.Text.Json;
using System.Text.Json.Nodes;
using ModelContextProtocol.Protocol;
using Vallavan.Services.ModelContextProtocol.Data;
namespace Vallavan.Services.ModelContextProtocol;
/// <summary>
/// Failure envelope helpers for service-level MCP tools.
/// </summary>
[Microsoft.FSharp.Core.RequireQualifiedAccess]
public static class McpFailureEnvelope
{
  /// <summary>
  /// Web defaults give camelCase property names and case-insensitive reading, so the text block and
  /// structured content use the same JSON shape.
  /// </summary>
  internal static readonly JsonSerializerOptions serializerOptions = new ( JsonSerializerDefaults.Web );

  /// <summary>
  /// Build a detailed failure envelope as a CallToolResult with structured content.
  /// </summary>
  /// <summary>
  /// Build a failure envelope whose retry advice follows the error: transient errors are
  /// retryable, the rest permanent.
  /// </summary>
  public static CallToolResult build ( McpError error, string details ) =>
    buildDetailed ( McpErrorModule.isTransient ( error ) ? McpErrorModule.Retry.Retryable : new McpErrorModule.Retry ( true, null, null ), error, details );

  public static CallToolResult buildDetailed ( McpErrorModule.Retry retry, McpError error, string details )
  {
    // The details string is always wrapped as Some, so the envelope carries it even when it is
    // empty.
    var result = McpErrorModule.failureDetailed<object> ( retry, Microsoft.FSharp.Core.FSharpOption<string>.Some ( details ), error );
    var envelope = new System.Text.Json.Nodes.JsonObject () {
      ["result"] = System.Text.Json.JsonSerializer.SerializeToNode ( result, serializerOptions )
    };
    var callResult = new CallToolResult ();
    callResult.IsError = true;
    // The same envelope is emitted twice, as serialized text for clients that read only content
    // blocks and as structured JSON below.
    callResult.Content.Add ( new TextContentBlock () { Text = envelope.ToJsonString ( serializerOptions ) } );
    callResult.StructuredContent = System.Text.Json.JsonSerializer.SerializeToElement ( envelope, serializerOptions );
    return callResult;
  }
}
