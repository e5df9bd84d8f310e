using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace IxdaRio;

/// <summary>
/// A folder of the application's temporary files (under the user's temporary folder).
/// </summary>
public sealed class AppTempFolder(string path)
{
    public string Path => path;

    public AppTempSubfolders Subfolders => new(this);

    public AppTempFolder SubfolderNamed(string name) => new(System.IO.Path.Combine(path, name));
}

/// <summary>The well-known subfolders of an <see cref="AppTempFolder"/>.</summary>
public sealed class AppTempSubfolders(AppTempFolder folder)
{
    /// The folder of this version of the application, so files of different versions do not mix.
    public AppTempFolder Build => folder.SubfolderNamed(PrismEnv.FullProductVersion.ToString());
}

public static class AppWorkspaceTempExtensions
{
    extension(IAppWorkspace workspace)
    {
        /// The application's temporary folder.
        public AppTempFolder ApplicationTempFolder => new(Path.Combine(Path.GetTempPath(), PrismEnv.ProductName));

        /// How the object is referenced: its module's name, its type and its name.
        public IEnumerable<string> Referencing(QualifiedObjectReference objectRef)
        {
            var module = workspace.SymbolIndex.TryGetModule(objectRef.Module);
            if (module != null) yield return module.Value.Name;
            yield return objectRef.Object.Type.ToString();
            yield return objectRef.FormatQuoted;
        }
    }

    /// The parts joined by the separator.
    public static string delimit(this IEnumerable<string> parts, string separator) => string.Join(separator, parts);
}

/// <summary>Text exports: a file of a header line and data lines, opened with its default program.</summary>
public static class TextFilesOutput
{
    public static void To(AppTempFolder folder, string fileName, string header, IEnumerable<string> lines)
    {
        Directory.CreateDirectory(folder.Path);
        var file = Path.Combine(folder.Path, fileName);
        File.WriteAllLines(file, new[] { header }.Concat(lines));
        Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
    }
}
