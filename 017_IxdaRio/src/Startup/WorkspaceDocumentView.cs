using System.IO;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    /// <summary>A text document: its file name and its text.</summary>
    public sealed record TextDocumentContent(string Name, string Text);
}

namespace IxdaRio
{
    /// <summary>Opens text documents of a workspace outside the workspace window.</summary>
    public interface IWorkspaceDocumentView
    {
        Task LoadDocumentAsync(global::IxdaRio.ViewModel.TextDocumentContent document, bool readOnly, FSharpOption<string> folder);
    }

    /// <summary>
    /// Writes the document under its name into the folder (the temporary folder when none is given) and opens
    /// it in the editor associated with its extension.
    /// </summary>
    public sealed class WorkspaceDocumentView : IWorkspaceDocumentView
    {
        public async Task LoadDocumentAsync(global::IxdaRio.ViewModel.TextDocumentContent document, bool readOnly, FSharpOption<string> folder)
        {
            var directory = folder != null ? folder.Value : Path.GetTempPath();
            Directory.CreateDirectory(directory);
            var path = Path.Combine(directory, Path.GetFileName(document.Name));
            if (File.Exists(path))
                File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
            await File.WriteAllTextAsync(path, document.Text ?? "");
            if (readOnly)
                File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.ReadOnly);
            Vallavan.Basis.Shell.OpenResourceProcess(path)?.Dispose();
        }
    }
}
