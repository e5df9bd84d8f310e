/*
 * Checks how the licence manager and the licence domain logic decide which features run. The first
 * test points the config folder at a fresh temporary path. It then saves an empty key and then a
 * made-up one through the LicenseManager singleton, and checks which features each state leaves
 * enabled. The second test builds licence facts by hand and lets the domain logic judge an expired
 * licence and a running trial against the system clock.
 */
using System;
using System.IO;
using Vallavan.License;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// Belongs to the Console collection, so xUnit runs it serially with the other tests there that
/// change process-wide environment variables.
/// </summary>
[Collection("Console")]
public class LicenseTests
{
    [Fact]
    public void Without_a_valid_key_the_program_runs_on_the_community_profile()
    {
        // The licence file lives under the user's application data: keep it in a folder of the test's own.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "vallavan_lic_" + Guid.NewGuid().ToString("N")));
        var manager = LicenseManager.Instance;

        // With an empty key the program is unlicensed. FindVariableUsages stays enabled, the code
        // graph is off, and asserting the name-resolution report throws.
        manager.Save("");
        var none = manager.Load();
        Assert.True(none.IsUnlicensed);
        Assert.True(manager.IsEnabled(PrismFeature.FindVariableUsages));
        Assert.False(manager.IsEnabled(PrismFeature.CodeGraph));
        Assert.Throws<PrismFeatureDisabledException>(() => manager.Assert(PrismFeature.NameResolutionReport));

        // A string that is not a real key is stored but judged invalid. That is a different state
        // from having no key, yet the code graph stays off as without a licence.
        manager.Save("ANY-KEY-AT-ALL");
        var refused = manager.Load();
        Assert.False(refused.HasValidLicense);
        Assert.True(refused.HasInvalidLicense);
        Assert.False(manager.IsEnabled(PrismFeature.CodeGraph));
        // Saves an empty key again, so the stored key ends as it started.
        manager.Save("");
    }

    [Fact]
    public void The_domain_logic_tells_an_expired_licence_from_a_running_trial()
    {
        // The expiry dates are one day before and ten days after the current UTC time, so the
        // outcome does not depend on when the test runs.
        var now = TimeProvider.System.GetUtcNow().UtcDateTime;
        LicenseFacts Facts(LicenseValidationStatus status, Edition edition, bool evaluation, DateTime expires) =>
            new(status, ProductEdition.NewPrismForCAL(edition), evaluation, 0, true, expires, "code", "user", "company", "user@example.org", LicenseUserType.NamedUser);

        var expired = LicenseDomainLogic.evaluate(Facts(LicenseValidationStatus.Expired, Edition.StandardEdition, false, now.AddDays(-1)), TimeProvider.System).Status;
        var expiredLicense = Assert.IsType<PrismLicenseStatus.Licensed>(expired).Item;
        Assert.True(expiredLicense.IsExpired);
        Assert.False(expiredLicense.IsValid);
        // An expired licence also switches the code graph off in the application profile it
        // activates.
        Assert.False(expired.ActiveApplicationProfile.IsEnabled(PrismFeature.CodeGraph));

        var trial = LicenseDomainLogic.evaluate(Facts(LicenseValidationStatus.Valid, Edition.StandardEditionTrial, true, now.AddDays(10)), TimeProvider.System).Status;
        var trialLicense = Assert.IsType<PrismLicenseStatus.Licensed>(trial).Item;
        Assert.True(trialLicense.IsValid);
        Assert.True(trialLicense.IsTrial);
    }
}
