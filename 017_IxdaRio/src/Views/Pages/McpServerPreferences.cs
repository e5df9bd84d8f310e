using Microsoft.FSharp.Core;

namespace IxdaRio
{
    public partial class PrismSettings
    {
        /// <summary>The port the MCP server page used last; 0 when none was saved.</summary>
        [global::System.Configuration.UserScopedSetting()]
        public int McpServerLastUsedPort { get => GetOrDefault<int>(0, Name()); set => this[Name()] = value; }
    }
}

namespace IxdaRio.Views.Pages
{
    /// <summary>
    /// The MCP server preferences kept in the user settings (PrismSettings).
    /// </summary>
    public sealed class PrismSettingsMcpServerPreferences : IMcpServerPreferences
    {
        public FSharpValueOption<int> LastUsedPort
        {
            get
            {
                int port = PrismSettings.Instance.McpServerLastUsedPort;
                return port >= 1 && port <= ushort.MaxValue ? FSharpValueOption<int>.NewValueSome(port) : FSharpValueOption<int>.ValueNone;
            }
        }

        public void SaveLastUsedPort(int port)
        {
            PrismSettings.Instance.McpServerLastUsedPort = port;
            PrismSettings.Instance.Save();
        }
    }
}
