/*
 * Adds a two-way bindable DocumentXaml attached property that holds a RichTextBox's content as a
 * XAML string. Each incoming value builds a new FlowDocument from the string. Edits to that
 * document serialize it back into the property. A static flag stops this write-back from
 * re-entering the callback and rebuilding the document while the user types.
 */
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxdaRio.Mvvm;
public sealed class RichTextBoxHelper : DependencyObject
{
    /// <summary>
    /// Shared by every RichTextBox; true only during the synchronous write-back inside the Changed
    /// handler.
    /// </summary>
    private static bool _isWritingBack;

    public static readonly DependencyProperty DocumentXamlProperty =
    DependencyProperty.RegisterAttached("DocumentXaml", typeof(string), typeof(RichTextBoxHelper),
        new FrameworkPropertyMetadata
        {
            BindsTwoWayByDefault = true,
            PropertyChangedCallback = (obj, e) =>
            {
                if (_isWritingBack) return;
                // The property is meant for RichTextBox only; this cast throws on any other
                // element.
                var richTextBox = (RichTextBox)obj;
                var xaml = GetDocumentXaml(richTextBox);
                
                var doc = new FlowDocument();
                var range = new TextRange(doc.ContentStart, doc.ContentEnd);
                // A null string leaves the new document empty.
                if (xaml != null)
                    range.Load(new System.IO.MemoryStream(
                        System.Text.Encoding.UTF8.GetBytes(xaml)), DataFormats.Xaml);
                richTextBox.Document = doc;

                // nun hook auf Änderungen des Inhalts der TextBox
                range.Changed += (obj, e) =>
                {
                    // Handlers on replaced documents stay subscribed; this check makes them do
                    // nothing once another document is assigned.
                    if(richTextBox.Document == doc)
                    {
                        var stream = new System.IO.MemoryStream();
                        range.Save(stream, DataFormats.Xaml);
                        // Set around the write so the resulting callback returns at once instead
                        // of replacing the document being edited.
                        _isWritingBack = true;
                        try
                        {
                            SetDocumentXaml(richTextBox, System.Text.Encoding.UTF8.GetString(stream.ToArray()));
                        }
                        finally
                        {
                            _isWritingBack = false;
                        }
                    }
                };
            }
        });

    public static string GetDocumentXaml(DependencyObject obj)
        => (string)obj.GetValue(DocumentXamlProperty);

    public static void SetDocumentXaml(DependencyObject obj, string value)
        => obj.SetValue(DocumentXamlProperty, value);
}
