/*
 * Partial view model for one third-party license entry, holding its path, content, and selection
 * and expansion flags. Content turns the entry's raw text into HTML for display. Two commands wrap
 * Show and CopyToClipboard through FuncCommand.New.
 */
namespace IxdaRio.ViewModel
{
    using System;
    using System.Linq;
    using System.Text;
    using Utilities;
    using Vallavan.Basis;

    [Serializable]
    public sealed partial class ThirdPartyLicenseViewModel : ViewModel
    {
        internal string path;

        internal string content;

        internal bool isSelected;

        internal bool isExpanded;

        
        /// <summary>
        /// The arms are tried in order. Markdown wins even when the entry is also HTML, and its
        /// text is wrapped verbatim in a pre block. HTML with no pre tag but a p, div, span or code
        /// tag is returned as is; the checks are case-sensitive. The 'is var' pattern always
        /// matches, so all other HTML has pre turned into p, is split into paragraphs, and gets
        /// each paragraph in its own p line. Non-HTML text is returned unchanged.
        /// </summary>
        public string Content =>
            (this.IsMarkdown, this.IsHtml) switch
            {
                (true, _) =>
                    $@"
            <!DOCTYPE html>
            <html lang=""en"">
            <head>
            <meta http-equiv=""Content-Type"" 
                  content=""text/html; charset=utf-8"">
            <body>
            <pre>
            {this.RawContent}
            </pre>
            </body>
            </html>
            ",

                (_, true)
                when this.RawContent.Contains("<pre>") is false &&
                    (this.RawContent.Contains("<p>") ||
                        this.RawContent.Contains("<div>") ||
                        this.RawContent.Contains("<span>") ||
                        this.RawContent.Contains("<code>")) =>
                    this.RawContent,

                (_, true) when this.RawContent.Replace("<pre>", "<p>").Replace("</pre>", "</p>").SplitIntoParagraphs() is var paragraphs =>
                    paragraphs
                    .Aggregate(
                        new StringBuilder(),
                        (sb, p) =>
                            sb.AppendLine($"<p>{p}</p>"))
                    .ToString(),

                _ =>
                    this.RawContent
            };

        public bool IsSelected { set => Set(ref isSelected, value); }

        public bool IsExpanded { set => Set(ref isExpanded, value); }

        public System.Windows.Input.ICommand ShowCommand => FuncCommand.New(Show);

        public System.Windows.Input.ICommand CopyToClipboardCommand => FuncCommand.New(CopyToClipboard);

    }
}
