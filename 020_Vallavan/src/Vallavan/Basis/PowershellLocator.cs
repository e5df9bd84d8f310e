using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    /// <summary>
    /// Locates PowerShell 7+ installations on the system.
    /// </summary>
    public static partial class PowerShellLocator
    {
        /// <summary>
        /// Detects whether the current OS is Windows.
        /// </summary>
        internal static bool isWindows { get; } = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

        /// Adds .exe suffix on Windows, returns name unchanged on other platforms
        internal static string WithExeSuffix(string name)
        {
            if (isWindows)
            {
                return name + ".exe";
            }
            return name;
        }

        /// <summary>
        /// Well-known installation directories for PowerShell, based on the current platform.
        /// </summary>
        internal static List<string> wellKnownPaths { get; } =
            isWindows
                ? new List<string>
                {
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "PowerShell", "7", WithExeSuffix("pwsh")),
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "PowerShell", "7", WithExeSuffix("pwsh")),
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "WindowsPowerShell", "v1.0", WithExeSuffix("powershell")),
                }
            : OperatingSystem.IsMacOS()
                ? new List<string>
                {
                    "/usr/local/microsoft/powershell/7/pwsh",
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dotnet", "tools", "pwsh"),
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dotnet", "tools", "powershell"),
                }
                : new List<string>
                {
                    "/opt/microsoft/powershell/7/pwsh",
                    "/usr/bin/pwsh",
                    "/usr/local/bin/pwsh",
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dotnet", "tools", "pwsh"),
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dotnet", "tools", "powershell"),
                };

        /// Filters out well-known install paths that are actually dotnet tool shims.
        /// These redirect pwsh to the dotnet host instead of
        /// the actual PowerShell 7 binary.
        /// Recognized patterns:
        /// Windows: %USERPROFILE%\.dotnet\tools, %USERPROFILE%\AppData\Local\Microsoft\WindowsApps
        /// Unix:    ~/.dotnet/tools
        internal static bool isUnusableShim(string path)
        {
            // Matches the Windows and Unix separator forms, so a path with either spelling is
            // rejected on any platform.
            return path.Contains("WindowsApps", StringComparison.OrdinalIgnoreCase)
                || path.Contains(".dotnet\\tools", StringComparison.OrdinalIgnoreCase)
                || path.Contains(".dotnet/tools", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets candidate pwsh/powershell paths from the PATH environment variable.
        /// </summary>
        internal static List<string> pathCandidates()
        {
            // An unset PATH becomes an empty string; splitting it gives one empty entry, which
            // combines to a bare file name relative to the working directory.
            string pathVar = Environment.GetEnvironmentVariable("PATH") ?? "";
            string[] pathVars = pathVar.Split(Path.PathSeparator);

            // Order matters: every pwsh in PATH order comes before any powershell, so find prefers
            // pwsh.
            return new[] { "pwsh", "powershell" }
                .SelectMany(name => pathVars.Select(dir => Path.Combine(dir, WithExeSuffix(name))))
                .Where(File.Exists)
                .ToList();
        }

        /// <summary>
        /// Gets all candidate paths: PATH entries first, then well-known install locations.
        /// Deduplicates across both sources.
        /// </summary>
        internal static List<string> allCandidates()
        {
            // PATH hits are added before well-known paths, so the earlier entry survives
            // deduplication.
            var acc = new List<string>(pathCandidates());
            acc.AddRange(wellKnownPaths.Where(File.Exists));
            // Deduplication ignores case, so "C:\PowerShell\pwsh.exe" and "c:\powershell\PWSH.EXE"
            // count as one; the first spelling is kept.
            return acc
                .DistinctBy(p => p.ToLowerInvariant())
                .Where(x => !isUnusableShim(x))
                .ToList();
        }

        /// <summary>
        /// Probes a single candidate path for PowerShell, returning info if found.
        /// </summary>
        internal static PowerShellInfo? probe(string exePath)
        {
            // A candidate whose version cannot be read yields no result instead of failing the
            // whole search.
            FSharpOption<Version> version = queryVersion(exePath);
            if (version == null)
            {
                return null;
            }

            // IsCore is true only for a file named pwsh, compared without case or extension.
            return new PowerShellInfo(exePath, version.Value, Path.GetFileNameWithoutExtension(exePath).Equals("pwsh", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Finds the first PowerShell installation matching the given minimum version.
        /// </summary>
        /// <param name="minVersion">Minimum acceptable version</param>
        /// <returns>PowerShell info if found, None otherwise</returns>
        public static FSharpOption<PowerShellInfo> find(Version minVersion)
        {
            // Candidates are probed lazily in order and probing stops at the first match, so later
            // executables are never run.
            foreach (string path in allCandidates())
            {
                PowerShellInfo? info = probe(path);
                if (info.HasValue && info.Value.Version >= minVersion)
                {
                    return FSharpOption<PowerShellInfo>.Some(info.Value);
                }
            }
            // A null FSharpOption is None; this is also the result when no candidate exists.
            return null;
        }

        /// <summary>
        /// Finds all PowerShell installations matching the given minimum version.
        /// </summary>
        /// <param name="minVersion">Minimum acceptable version</param>
        /// <returns>List of PowerShell installations</returns>
        public static FSharpList<PowerShellInfo> findAll(Version minVersion)
        {
            // Probes every candidate, keeping candidate order; the list is empty when none
            // qualify.
            return ListModule.OfSeq(
                allCandidates()
                    .Select(probe)
                    .Where(info => info.HasValue && info.Value.Version >= minVersion)
                    .Select(info => info.Value));
        }

        /// <summary>
        /// A located PowerShell executable with its version and edition.
        /// </summary>
        public readonly struct PowerShellInfo : IEquatable<PowerShellInfo>, IComparable<PowerShellInfo>, IComparable
        {
            internal readonly string ExePath;
            internal readonly Version ParsedVersion;
            internal readonly bool IsCoreEdition;

            public PowerShellInfo(string path, Version version, bool isCore)
            {
                ExePath = path;
                ParsedVersion = version;
                IsCoreEdition = isCore;
            }

            public string Path => ExePath;

            public Version Version => ParsedVersion;

            public bool IsCore => IsCoreEdition;

            public override string ToString()
            {
                return $"{{ Path = \"{ExePath}\"; Version = {ParsedVersion}; IsCore = {(IsCoreEdition ? "true" : "false")} }}";
            }

            public int CompareTo(PowerShellInfo obj)
            {
                // Orders by path first, ordinally and case-sensitively, then version, then edition
                // with non-core before core.
                int pathOrder = string.CompareOrdinal(ExePath, obj.ExePath);
                if (pathOrder != 0)
                {
                    return pathOrder;
                }

                int versionOrder = Comparer<Version>.Default.Compare(ParsedVersion, obj.ParsedVersion);
                if (versionOrder != 0)
                {
                    return versionOrder;
                }

                // Gives -1, 0 or 1, because each flag is mapped to 0 or 1 first.
                return (IsCoreEdition ? 1 : 0) - (obj.IsCoreEdition ? 1 : 0);
            }

            public int CompareTo(object obj)
            {
                // Throws InvalidCastException for a different type and NullReferenceException for
                // null.
                return CompareTo((PowerShellInfo)obj);
            }

            public bool Equals(PowerShellInfo obj)
            {
                // Paths compare ordinally and case-sensitively here, unlike the case-insensitive
                // deduplication in allCandidates.
                return string.Equals(ExePath, obj.ExePath)
                    && object.Equals(ParsedVersion, obj.ParsedVersion)
                    && IsCoreEdition == obj.IsCoreEdition;
            }

            public override bool Equals(object obj)
            {
                return obj is PowerShellInfo other && Equals(other);
            }

            public override int GetHashCode()
            {
                return HashCode.Combine(ExePath, ParsedVersion, IsCoreEdition);
            }
        }
    }
}
