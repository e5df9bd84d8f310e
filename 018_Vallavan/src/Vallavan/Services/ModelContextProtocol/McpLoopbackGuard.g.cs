using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol
{
  [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class McpLoopbackGuard
  {
    [global::Microsoft.FSharp.Core.Literal]
    public const string RejectionMessage = "Forbidden. The Prism MCP server answers loopback requests only; reach it as localhost, 127.0.0.1 or [::1].";

    public static bool isLoopbackHostName(string host)
    {
      if (string.IsNullOrWhiteSpace(host))
      {
        return false;
      }
      string trimmed = host.Trim().Trim(new char[] { '[', ']' });
      if (trimmed.Equals("localhost", global::System.StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      global::System.Net.IPAddress address;
      if (global::System.Net.IPAddress.TryParse(trimmed, out address))
      {
        return global::System.Net.IPAddress.IsLoopback(address);
      }
      return false;
    }

    /// <summary>A request passes when its Host is a loopback name and its Origin, if sent, is a loopback origin too.</summary>
    public static bool isAllowed(string host, global::Microsoft.FSharp.Core.FSharpOption<string> origin)
    {
      return isLoopbackHostName(host) && (origin == null || isLoopbackOrigin(origin.Value));
    }

    public static bool isLoopbackOrigin(string origin)
    {
      global::System.Uri uri;
      if (global::System.Uri.TryCreate(origin, global::System.UriKind.Absolute, out uri))
      {
        return isLoopbackHostName(uri.Host);
      }
      return false;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static class OriginGuardMiddleware
    {
      internal static global::System.Threading.Tasks.Task Invoke(global::Microsoft.AspNetCore.Http.HttpContext ctx, global::Microsoft.AspNetCore.Http.RequestDelegate next)
      {
        global::Microsoft.FSharp.Core.FSharpOption<string> originOpt;
        string originHeader = ctx.Request.Headers["Origin"];
        originOpt = (originHeader == null || originHeader.Length == 0 ? null : Microsoft.FSharp.Core.FSharpOption<string>.Some(originHeader));
        FSharpOption<string> originOpt2 = originOpt;
        global::Microsoft.AspNetCore.Http.HostString host = ctx.Request.Host;
        if (global::Vallavan.Services.ModelContextProtocol.McpLoopbackGuard.isAllowed(host.Host, originOpt2))
        {
          return next.Invoke(ctx);
        }
        ctx.Response.StatusCode = 403;
        ctx.Response.ContentType = "text/plain; charset=utf-8";
        global::System.Threading.CancellationToken cancellationToken = default;
        return global::Microsoft.AspNetCore.Http.HttpResponseWritingExtensions.WriteAsync(ctx.Response, Vallavan.Services.ModelContextProtocol.McpLoopbackGuard.RejectionMessage, cancellationToken);
      }
    }
  }
}
