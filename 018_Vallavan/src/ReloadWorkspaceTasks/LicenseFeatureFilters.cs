/*
 * Wraps McpLicenseProvider.enabledIn as F# functions from McpCalFeature to bool, so F# code can
 * take a license check as a function value. ProfileFeatureFilter asks resolveProfile for the
 * profile on each call, while FixedProfileFeatureFilter checks every feature against the one
 * profile it was built with.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.License;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace ReloadWorkspaceTasks
{
    internal static class LicenseFeatureFilters
    {
        [Serializable]
        internal sealed class ProfileFeatureFilter : FSharpFunc<McpCalFeature, bool>
        {
            public FSharpFunc<Unit, PrismApplicationProfile> resolveProfile;

            internal ProfileFeatureFilter(FSharpFunc<Unit, PrismApplicationProfile> resolveProfile)
            {
                this.resolveProfile = resolveProfile;
            }

            /// <summary>
            /// Null is passed as the F# unit value, and the profile is fetched again for every
            /// feature checked, so a changed profile takes effect on the next call.
            /// </summary>
            public override bool Invoke(McpCalFeature feature)
                => McpLicenseProvider.enabledIn(resolveProfile.Invoke(null), feature);
        }

        [Serializable]
        internal sealed class FixedProfileFeatureFilter : FSharpFunc<McpCalFeature, bool>
        {
            public PrismApplicationProfile profile;

            internal FixedProfileFeatureFilter(PrismApplicationProfile profile)
            {
                this.profile = profile;
            }

            public override bool Invoke(McpCalFeature feature)
                => McpLicenseProvider.enabledIn(profile, feature);
        }
    }
}
