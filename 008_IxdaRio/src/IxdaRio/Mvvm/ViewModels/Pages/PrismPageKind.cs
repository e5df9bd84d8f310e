namespace IxdaRio.Mvvm.ViewModels.Pages;

public enum PrismPageKind
{
    /// <summary>
    /// Home through Mirrors take the implicit values 0 to 3. The rest are explicit and out of
    /// numeric order, so Objects is 40 and Solution is 41.
    /// </summary>
    Home,

    About,

    Settings,

    Mirrors,

    /// <summary>The mirror manager opens through a command, not as a frame page.</summary>
    MirrorManager = 5,

    Solution = 41,

    /// <summary>The load report of a workspace's objects (parse and name errors).</summary>
    ObjectLoadInfo = 42,

    Objects = 40,

    Reports = 52,

    InteropReferences = 53,

    McpServer = 64,

    Usages = 54,

    /// <summary>The find-usages page under its older name (same page as Usages).</summary>
    FindUsagesPage = Usages,

    FindCodeLines = 60,

    FindTextConstants = 62,

    FindSystemFunctionUsages = 63,

    SearchPalette = 66,
}
