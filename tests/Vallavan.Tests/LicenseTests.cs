using System;
using System.IO;
using Vallavan.License;
using Xunit;

namespace Vallavan.Tests;

public class LicenseTests
{
    [Fact]
    public void Without_a_valid_key_the_program_runs_on_the_community_profile()
    {
        // The licence file lives under the user's application data: keep it in a folder of the test's own.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "vallavan_lic_" + Guid.NewGuid().ToString("N")));
        var manager = LicenseManager.Instance;

        manager.Save("");
        var none = manager.Load();
        Assert.True(none.IsUnlicensed);
        Assert.True(manager.IsEnabled(PrismFeature.FindVariableUsages));
        Assert.False(manager.IsEnabled(PrismFeature.CodeGraph));
        Assert.Throws<PrismFeatureDisabledException>(() => manager.Assert(PrismFeature.NameResolutionReport));

        manager.Save("ANY-KEY-AT-ALL");
        var refused = manager.Load();
        Assert.False(refused.HasValidLicense);
        Assert.True(refused.HasInvalidLicense);
        Assert.False(manager.IsEnabled(PrismFeature.CodeGraph));
        manager.Save("");
    }
}
