/*
 * Code-behind for the activation window: whitespace is stripped from pasted text before it reaches
 * the key field, and the more button opens its context menu below itself.
 */
using System.Windows;
namespace IxdaRio.Views.Windows;

public partial class ActivationWindow
{
    public ActivationWindow()
    {
        InitializeComponent();
        // Strip whitespace from pasted text before it lands in the key field.
        DataObject.AddPastingHandler(KeyField, KeyField_Pasting);
    }

    private void KeyField_Pasting(object sender, DataObjectPastingEventArgs e)
    {
        // Non-text data and text without whitespace go through the normal paste.
        if (e.DataObject.GetData(DataFormats.UnicodeText) is not string text)
            return;
        if (!text.Any(char.IsWhiteSpace))
            return;

        // Cancels the default paste and inserts the cleaned text over the selection: "AB CD"
        // pasted at index 3 inserts "ABCD" and leaves the caret at 7.
        e.CancelCommand();
        var cleaned = new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());
        var index = KeyField.SelectionStart;
        KeyField.SelectedText = cleaned;
        KeyField.CaretIndex = index + cleaned.Length;
    }
    
    private void MoreButton_Click(object sender, RoutedEventArgs e)
    {
        if (MoreButton.ContextMenu is { } menu)
        {
            menu.PlacementTarget = MoreButton;
            menu.Placement       = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            menu.IsOpen          = true;
        }
    }
}
