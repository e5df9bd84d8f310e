/*
 * Reads two build attributes from the entry assembly once, during static initialization, and
 * exposes a UTC build time and a version string. A missing assembly, a missing attribute or
 * unparsable text yields DateTime.MinValue or an empty string instead of an exception.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Vallavan.Basis.Build
{
    public static class BuildInfo
    {
        /// <summary>
        /// GetEntryAssembly may return null, and the null-conditional in the reader then turns that
        /// into MinValue.
        /// </summary>
        public static readonly DateTime BuildDateTimeUtc =
            ReadBuildDateTimeUtc(Assembly.GetEntryAssembly());

        public static readonly string NetSdkVersion
            = GetNetSdkVersion();

        public static DateTime ReadBuildDateTimeUtc(Assembly assembly)
        {
            var attribute =
                (BuildDateTimeUtc?)assembly?.GetCustomAttributes(typeof(BuildDateTimeUtc), false).FirstOrDefault();
            if (attribute == null || string.IsNullOrWhiteSpace(attribute.Utc))
            {
                return DateTime.MinValue;
            }

            // AssumeUniversal treats text without a zone as UTC, and AdjustToUniversal converts
            // offsets, so 05:00 with a +02:00 offset becomes 03:00 UTC.
            if (!DateTime.TryParse(attribute.Utc, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var utc))
            {
                return DateTime.MinValue;
            }

            return utc;
        }

        private static string GetNetSdkVersion()
        {
            var assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
            {
                return string.Empty;
            }

            var attribute =
                (NetSdkVersion?)assembly.GetCustomAttributes(typeof(NetSdkVersion), false).FirstOrDefault();
            return attribute?.Version ?? string.Empty;
        }
    }
}
