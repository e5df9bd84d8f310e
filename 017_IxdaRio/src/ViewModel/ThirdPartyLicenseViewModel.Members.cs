namespace IxdaRio.ViewModel
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Vallavan.Basis;

    public sealed partial class ThirdPartyLicenseViewModel
    {
        public string RawContent => this.content;

        public string FileName => Path.GetFileName(this.path);

        public bool IsMarkdown => this.path.EndsWith(".md", StringComparison.OrdinalIgnoreCase);

        public bool IsHtml =>
            this.path.EndsWith(".html", StringComparison.OrdinalIgnoreCase) ||
            this.path.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) ||
            Container.ContainsTag(this.content, "html");

        /// <summary>
        /// Opens a temporary copy of the licence file with its default application; when no
        /// application opens it, the copy is shown in the file explorer.
        /// </summary>
        internal void Show(object _)
        {
            var tempPath = Shell.GenerateUniqueFileName(Path.Combine(Path.GetTempPath(), this.FileName));
            File.Copy(this.path, tempPath, false);
            try
            {
                Shell.OpenResourceProcess(tempPath);
            }
            catch (Exception)
            {
                Shell.RevealInFileExplorer(tempPath);
            }
        }

        internal void CopyToClipboard(object _)
        {
            System.Windows.Clipboard.SetText(this.content);
        }
    }

    internal static class LicenseTextExtensions
    {
        /// <summary>
        /// Splits the text at blank lines; paragraphs are trimmed and empty ones dropped.
        /// </summary>
        internal static string[] SplitIntoParagraphs(this string text) =>
            Regex.Split(text, @"\r?\n[ \t]*\r?\n")
                .Select(p => p.Trim())
                .Where(p => p.Length > 0)
                .ToArray();
    }
}
