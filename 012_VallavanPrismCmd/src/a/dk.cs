namespace a;

/// <summary>Startup values of <c>Vallavan.PrismCmd.Logo</c>.</summary>
internal static class dk
{
    /// <summary>The logo drawing printed by <c>Logo.print</c>.</summary>
    internal static readonly string nz;

    static dk()
    {
        nz = Vallavan.PrismCmd.Logo.buildCalAscii();
    }
}
