/*
 * Converts fail-fast tracing settings between RpcTracingFailFastRequest and a typed form. In the
 * typed form SourceLevels is the System.Diagnostics enum rather than text. Parsing happens in the
 * Rpc constructor, and ToRpc writes the enum name back as a string.
 */
using System;
using System.Diagnostics;
using Vallavan.Remoting.Interface.Models.Rpc;

namespace Vallavan.Remoting.Interface.Models;

public sealed class TracingFailFastRequest
{

    public TracingFailFastRequest(RpcTracingFailFastRequest request)
    {
        // A blank source becomes "empty:". It is stored as plain text, not as a Uri.
        Source = string.IsNullOrWhiteSpace(request.Source) ? "empty:" : request.Source;
        // Names and numeric text both parse, for example "Verbose" gives SourceLevels.Verbose.
        // Null, misspelled or differently cased text fails and falls back to Error.
        if (!Enum.TryParse(request.SourceLevels, out SourceLevels sourceLevels))
        {
            sourceLevels = SourceLevels.Error;
        }
        SourceLevels = sourceLevels;
        Enabled = request.Enabled;
    }
    
    public TracingFailFastRequest(string source, SourceLevels sourceLevels = SourceLevels.Error, bool enabled = true)
    {
        Enabled = enabled;
        Source = source;
        SourceLevels = sourceLevels;
    }

    public RpcTracingFailFastRequest ToRpc()
    {
        return new RpcTracingFailFastRequest()
        {
            Enabled = Enabled,
            Source = Source,
            SourceLevels = SourceLevels.ToString()
        };
    }

    public bool Enabled { get; set; }

    public string Source { get; set; }
    
    public SourceLevels SourceLevels { get; set; }
}
