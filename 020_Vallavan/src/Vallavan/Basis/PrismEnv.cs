using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Facts about the running product and machine: data folders, product name and version, release
/// channel, machine identifiers and environment flags.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class PrismEnv
{
    internal const string CompanyFolderName = "IxdaRio";

    public static string ProductName => PrismTelemetryConstants.ServiceName;

    internal static Assembly ProductAssembly => typeof(PrismEnv).Assembly;

    /// <summary>
    /// The version of this library; a missing version reads as 0.0.0.0.
    /// </summary>
    public static Version FullProductVersion => ProductAssembly.GetName().Version ?? new Version(0, 0, 0, 0);

    /// <summary>
    /// Major.Minor.Build of <see cref="FullProductVersion"/>.
    /// </summary>
    public static string ProductVersion => FullProductVersion.ToString(3);

    internal static string InformationalVersion =>
        ProductAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? ProductVersion;

    /// <summary>
    /// Preview when the informational version carries a pre-release suffix ("1.2.3-beta").
    /// </summary>
    public static PrismReleaseChannel ReleaseChannel
    {
        get
        {
            var version = InformationalVersion;
            var plus = version.IndexOf('+');
            var core = plus >= 0 ? version.Substring(0, plus) : version;
            return core.Contains('-') ? PrismReleaseChannel.Preview : PrismReleaseChannel.Stable;
        }
    }

    public static PrismTargetEnvironment TargetEnvironment
    {
        get
        {
#if DEBUG
            return PrismTargetEnvironment.Debug;
#else
            return ReleaseChannel.IsStable ? PrismTargetEnvironment.ReleaseMilestone : PrismTargetEnvironment.Release;
#endif
        }
    }

    /// <summary>
    /// The source-control id after '+' in the informational version of the assembly, if any.
    /// </summary>
    public static FSharpOption<string> GetAssemblySha(Assembly assembly)
    {
        var version = assembly?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
        if (version is null)
            return FSharpOption<string>.None;
        var plus = version.IndexOf('+');
        return plus >= 0 && plus < version.Length - 1 ? FSharpOption<string>.Some(version.Substring(plus + 1)) : FSharpOption<string>.None;
    }

    public static bool IsWindows => OperatingSystem.IsWindows();

    public static bool IsWindows10 => OperatingSystem.IsWindowsVersionAtLeast(10);

    public static bool IsContinuousIntegrationEnvironment => EnvironmentVariables.ContinuousIntegration;

    /// <summary>
    /// False for Debug builds and continuous-integration runs; true wherever an end user may sit.
    /// </summary>
    public static bool IsPotentialEndUserEnvironment => !TargetEnvironment.IsDebug && !IsContinuousIntegrationEnvironment;

    /// <summary>
    /// Telemetry providers are flushed and disposed when the application exits.
    /// </summary>
    public static bool ForceFlushTelemetry => true;

    public static bool DisposeTelemetryProviders => true;

    internal static string ProductFolder(Environment.SpecialFolder folder) =>
        Path.Combine(Environment.GetFolderPath(folder, Environment.SpecialFolderOption.DoNotVerify), CompanyFolderName, ProductName);

    /// <summary>
    /// Machine-local data of the current user (package cache, temporary graph data).
    /// </summary>
    public static string LocalApplicationDataPath => ProductFolder(Environment.SpecialFolder.LocalApplicationData);

    /// <summary>
    /// Data shared by all users of the machine (the graph server).
    /// </summary>
    public static string CommonApplicationDataPath => ProductFolder(Environment.SpecialFolder.CommonApplicationData);

    /// <summary>
    /// The user's own data (licence, settings, logs).
    /// </summary>
    public static string LocalDataPath => ProductFolder(Environment.SpecialFolder.ApplicationData);

    /// <summary>
    /// The copy of the user's data kept beside the local application data.
    /// </summary>
    public static string LocalApplicationDataMirrorPath => Path.Combine(LocalApplicationDataPath, "Mirror");

    public static string ConfigFileName => "user.config";

    /// <summary>
    /// The folder that holds the configuration file.
    /// </summary>
    public static string ConfigFilePath => LocalDataPath;

    /// <summary>
    /// The folder that held the configuration file in earlier versions.
    /// </summary>
    public static string LegacyConfigFilePath => LocalApplicationDataPath;

    /// <summary>
    /// The user folder of Visual Studio Code (its settings.json lives there).
    /// </summary>
    public static string DefaultCodeUserPath =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Code", "User");

    public static string LegalPath => Path.Combine(AppContext.BaseDirectory, "Legal");

    /// <summary>
    /// The program folder when running from an installation under Program Files or WindowsApps.
    /// </summary>
    public static FSharpOption<string> InstallationPath
    {
        get
        {
            var baseDir = AppContext.BaseDirectory;
            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            var installed = (programFiles.Length > 0 && baseDir.StartsWith(programFiles, StringComparison.OrdinalIgnoreCase)) || PrismWindowsAppsPath != null;
            return installed ? FSharpOption<string>.Some(baseDir) : FSharpOption<string>.None;
        }
    }

    public static FSharpOption<string> InstallationProgramName
    {
        get
        {
            var path = Environment.ProcessPath;
            return InstallationPath != null && path != null ? FSharpOption<string>.Some(Path.GetFileName(path)) : FSharpOption<string>.None;
        }
    }

    /// <summary>
    /// The package folder when the program runs from a Windows app package (…\WindowsApps\Name_Version_Arch__Hash\).
    /// </summary>
    public static FSharpOption<string> PrismWindowsAppsPath
    {
        get
        {
            var baseDir = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
            var marker = Path.DirectorySeparatorChar + "WindowsApps" + Path.DirectorySeparatorChar;
            var at = baseDir.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
                return FSharpOption<string>.None;
            var start = at + marker.Length;
            var end = baseDir.IndexOf(Path.DirectorySeparatorChar, start);
            return FSharpOption<string>.Some(end < 0 ? baseDir : baseDir.Substring(0, end));
        }
    }

    public static FSharpOption<string> PrismWindowsAppsName
    {
        get
        {
            var path = PrismWindowsAppsPath;
            return path == null ? FSharpOption<string>.None : FSharpOption<string>.Some(Path.GetFileName(path.Value));
        }
    }

    /// <summary>
    /// The publisher id of the app package ("Name_Version_Arch__PublisherHash").
    /// </summary>
    public static FSharpOption<string> PublisherHash
    {
        get
        {
            var name = PrismWindowsAppsName;
            if (name == null)
                return FSharpOption<string>.None;
            var at = name.Value.LastIndexOf("__", StringComparison.Ordinal);
            return at >= 0 ? FSharpOption<string>.Some(name.Value.Substring(at + 2)) : FSharpOption<string>.None;
        }
    }

    /// <summary>
    /// The folder above the program that holds a solution file, for runs from a source tree; the
    /// program folder when there is none.
    /// </summary>
    public static string DevSolutionRoot
    {
        get
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null)
            {
                try
                {
                    if (dir.EnumerateFiles("*.sln").Any() || dir.EnumerateFiles("*.slnx").Any())
                        return dir.FullName;
                }
                catch (Exception e) when (e is UnauthorizedAccessException or IOException)
                {
                }
                dir = dir.Parent;
            }
            return AppContext.BaseDirectory;
        }
    }

    /// <summary>
    /// java under JAVA_HOME when set, else java from the PATH.
    /// </summary>
    public static string JavaExe
    {
        get
        {
            var exe = OperatingSystem.IsWindows() ? "java.exe" : "java";
            var home = Environment.GetEnvironmentVariable("JAVA_HOME");
            return string.IsNullOrWhiteSpace(home) ? exe : Path.Combine(home, "bin", exe);
        }
    }

    internal static string ReadWindowsRegistry(string key, string name)
    {
        if (!OperatingSystem.IsWindows())
            return "";
        try
        {
            return Microsoft.Win32.Registry.GetValue(key, name, null)?.ToString() ?? "";
        }
        catch (Exception)
        {
            return "";
        }
    }

    public static string WindowsProductId => ReadWindowsRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductId");

    public static string WindowsDeviceId => ReadWindowsRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\SQMClient", "MachineId");

    public static string WindowsProductDeviceId => $"{WindowsProductId}/{WindowsDeviceId}";

    /// <summary>
    /// A stable code for this machine: the SHA-1 (hex) of the Windows ids, or of the machine name
    /// and first network address where those ids are not available.
    /// </summary>
    public static string CustomMachineCode
    {
        get
        {
            var ids = WindowsProductId + WindowsDeviceId;
            if (ids.Length == 0)
                ids = Environment.MachineName + (Vallavan.Net.Network.GetMachineID() ?? "");
            return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(ids)));
        }
    }
}
