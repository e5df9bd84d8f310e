using System;
using System.Globalization;
using System.Reflection;

namespace IxdaRio
{
    /// <summary>
    /// Build values read once from this assembly's build attributes (Basis.Build.BuildDateTimeUtc,
    /// Basis.Build.NetSdkVersion). Without a readable build date the build counts as built at
    /// DateTime.MinValue, so every expiration date derived from it lies in the past.
    /// </summary>
    internal static class BuildMetadataStartup
    {
        internal const int SoftExpirationDays = 150;
        internal const int HardExpirationDays = 180;
        internal const int ExpirationWarningDays = 14;

        internal static int init;

        internal static readonly global::Basis.Build.BuildDateTimeUtc buildDateTimeUtcProvided =
            typeof(BuildMetadataStartup).Assembly.GetCustomAttribute<global::Basis.Build.BuildDateTimeUtc>() ?? new global::Basis.Build.BuildDateTimeUtc();

        internal static readonly DateTime buildDateTimeUtc =
            DateTime.TryParse(buildDateTimeUtcProvided.Utc, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var utc) ? utc : DateTime.MinValue;

        internal static readonly DateTime buildDateTime =
            buildDateTimeUtc == DateTime.MinValue ? DateTime.MinValue : buildDateTimeUtc.ToLocalTime();

        /// The build day; expiration is counted in whole days from it.
        internal static readonly DateTime buildDateTimeStep = buildDateTimeUtc.Date;

        internal static readonly DateTime softExpirationStep = buildDateTimeStep.AddDays(SoftExpirationDays);

        internal static readonly DateTime softBuildExpirationDateTime = softExpirationStep;

        internal static readonly DateTime softExpirationCheck =
            softExpirationStep.AddDays(-ExpirationWarningDays);

        internal static readonly DateTime hardExpirationStep = buildDateTimeStep.AddDays(HardExpirationDays);

        internal static readonly DateTime hardBuildExpirationDateTime = hardExpirationStep;

        internal static readonly DateTime hardExpirationCheck =
            hardExpirationStep.AddDays(-ExpirationWarningDays);

        /// The end of the build's life: no build value is valid after the hard expiration.
        internal static readonly DateTime buildExpirationEnd = hardBuildExpirationDateTime;

        internal static readonly string shortSha = BuildMetadata.Git.Sha.Substring(0, 7);

        internal static readonly int value1 = ShaPart(0);
        internal static readonly int value2 = ShaPart(1);
        internal static readonly int value3 = ShaPart(2);
        internal static readonly int value4 = ShaPart(3);

        internal static readonly string netSdkVersion =
            typeof(BuildMetadataStartup).Assembly.GetCustomAttribute<global::Basis.Build.NetSdkVersion>()?.Version ?? string.Empty;

        /// The i-th group of seven hex digits of the commit hash.
        private static int ShaPart(int i) =>
            int.Parse(BuildMetadata.Git.Sha.Substring(i * 7, 7), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
    }
}
