/*
 * Activation window whose key field strips whitespace from pasted text, and whose More button
 * opens its context menu below the button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;

namespace IxdaRio.Windows;

public partial class ActivationWindow {
    public ActivationWindow() {
        InitializeComponent();
        DataObject.AddPastingHandler(KeyField, KeyField_Pasting);
    }

    void KeyField_Pasting(object sender, DataObjectPastingEventArgs e) {
        // Pastes that are not Unicode text, or that hold no whitespace, fall through to the
        // default paste.
        if (e.DataObject.GetData(DataFormats.UnicodeText) is not string pasteText || !pasteText.Any(char.IsWhiteSpace)) {
            return;
        }

        // The default paste is cancelled and the selection is replaced by the stripped text. For
        // example, pasting "AB CD" inserts "ABCD" and leaves the caret at the selection start plus
        // 4.
        e.CancelCommand();
        var textToInsert = new string(pasteText.Where(c => !char.IsWhiteSpace(c)).ToArray());
        var currentSelectionStart = KeyField.SelectionStart;
        KeyField.SelectedText = textToInsert;
        KeyField.CaretIndex = currentSelectionStart + textToInsert.Length;
    }

    void MoreButton_Click(object sender, RoutedEventArgs e) {
        if (MoreButton.ContextMenu is { } contextMenu) {
            contextMenu.PlacementTarget = MoreButton;
            contextMenu.Placement = PlacementMode.Bottom;
            contextMenu.IsOpen = true;
        }
    }
}
