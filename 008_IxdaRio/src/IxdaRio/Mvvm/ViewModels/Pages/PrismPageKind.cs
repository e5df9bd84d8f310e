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

    Solution = 41,

    Objects = 40,

    Reports = 52,

    InteropReferences = 53,

    McpServer = 64,

    Usages = 54,

    FindCodeLines = 60,

    FindTextConstants = 62,

    FindSystemFunctionUsages = 63,

    SearchPalette = 66,
}
