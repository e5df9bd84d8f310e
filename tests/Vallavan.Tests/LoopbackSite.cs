using System;
using System.Runtime.CompilerServices;

namespace Vallavan.Tests;

/// <summary>
/// Unset, PRISM_SITE_URL leaves the vendor site at the vendor's own address (SiteEnvironment.Root); every test, and
/// every program a test starts, reaches the site on this machine instead.
/// </summary>
static class LoopbackSite
{
    [ModuleInitializer]
    internal static void PointTheSiteAtThisMachine()
    {
        if (string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("PRISM_SITE_URL")))
            Environment.SetEnvironmentVariable("PRISM_SITE_URL", "http://localhost:5780/");
    }
}
