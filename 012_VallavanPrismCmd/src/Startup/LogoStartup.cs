namespace Vallavan.PrismCmd.Startup;

/// <summary>Startup values of <c>Vallavan.PrismCmd.Logo</c>.</summary>
internal static class LogoStartup
{
    /// <summary>The logo drawing printed by <c>Logo.print</c>.</summary>
    internal static readonly string PrismAscii;

    static LogoStartup()
    {
        PrismAscii = Vallavan.PrismCmd.Logo.buildCalAscii();
    }
}
