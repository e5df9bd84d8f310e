using Microsoft.FSharp.Core;

namespace IxdaRio.Views.Pages;

/// <summary>
/// The MCP server settings the MCP page keeps between sessions: the port last used.
/// </summary>
public interface IMcpServerPreferences
{
    FSharpValueOption<int> LastUsedPort { get; }

    void SaveLastUsedPort(int port);
}
