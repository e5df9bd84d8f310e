using System.IO;
using System.Runtime.InteropServices;

namespace IxdaRio.Views.Pages;

/// <summary>
/// The <c>SelviTo</c> command the MCP client configs run and the
/// layout-editor drawer shows — one resolution, both sites.
/// </summary>
public static class PrismCmdCommand
{
  /// <summary>
  /// The bare App Execution Alias — one product name used by every
  /// deployment, on PATH via %LOCALAPPDATA%\Microsoft\WindowsApps.
  /// </summary>
  public const string Alias = "IxdaRioCALCmd.exe";

  /// <summary>
  /// The install-directory CLI, shipped next to the application.
  /// </summary>
  public const string FileName = "SelviTo.exe";

  /// <summary>
  /// Win32 <c>APPMODEL_ERROR_NO_PACKAGE</c> — the failure from
  /// <c>GetCurrentPackageFullName</c> outside MSIX packaging.
  /// </summary>
  private const int AppModelErrorNoPackage = 15700;

  [DllImport(
    "kernel32.dll",
    EntryPoint = "GetCurrentPackageFullName",
    CharSet = CharSet.Unicode)]
  private static extern int GetCurrentPackageFullName(
    ref int packageFullNameLength,
    char[]? packageFullName);

  private static bool IsPackaged()
  {
    int length = 0;

    // A zero length with a null buffer is only a probe; any result other than no-package,
    // including buffer-too-small, means the app is packaged.
    return GetCurrentPackageFullName(ref length, null) != AppModelErrorNoPackage;
  }

  /// <summary>
  /// Resolves the command: the alias when packaged, else the CLI in
  /// <paramref name="baseDirectory"/> when <paramref name="exists"/> finds it,
  /// else the alias.
  /// </summary>
  public static string Resolve(bool packaged, string baseDirectory, Func<string, bool> exists)
  {
    // Packaged apps use the alias even if the CLI sits next to them.
    if (packaged)
    {
      return Alias;
    }

    string shipped = Path.Combine(baseDirectory, FileName);

    // The file check is passed in so tests can run Resolve without touching the disk.
    return exists(shipped) ? shipped : Alias;
  }

  /// <summary>
  /// The command string for MCP client snippets and the layout drawer:
  /// the bare alias when Prism runs packaged (MSIX), else the
  /// install-directory CLI when shipped, falling back to the alias if it is not
  /// there.
  /// </summary>
  public static string Value { get; } = Resolve(
    IsPackaged(),
    AppContext.BaseDirectory,
    File.Exists);

  /// <summary>
  /// The command as a one-token launch — quoted when its path carries a space.
  /// </summary>
  /// <remarks>
  /// Unquoted, the client's process creation would split the shipped path at the
  /// space. The bare alias never carries one.
  /// </remarks>
  public static string CommandLine =>
    Value.Contains(' ') ? $"\"{Value}\"" : Value;
}
