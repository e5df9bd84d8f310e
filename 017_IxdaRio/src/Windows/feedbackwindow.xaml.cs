/*
 * Forwards files dropped on a feedback form to the view model in its DataContext, and turns a
 * Ctrl+V press into a screenshot paste when the clipboard holds only an image. Each handler reads
 * the view model through the same cast and does nothing when the DataContext is missing or of
 * another type.
 */
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdaRio.Windows;

public partial class FeedbackWindow : Window
{
    public FeedbackWindow()
    {
        InitializeComponent();
    }

    private FeedbackViewModel? ViewModel => DataContext as FeedbackViewModel;

    /// <summary>
    /// This runs on both focus gain and loss. It puts the caret after existing text so typing
    /// continues at the end of the description.
    /// </summary>
    private void DescriptionField_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (DescriptionField is not null && !string.IsNullOrEmpty(DescriptionField.Text))
            DescriptionField.CaretIndex = DescriptionField.Text.Length;
    }

    /// <summary>
    /// Marking a file drag as Copy and handled in the preview phase keeps child controls from
    /// resetting the effect, so the drop is allowed anywhere on the window.
    /// </summary>
    private void Window_PreviewDragOver(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effects = DragDropEffects.Copy;
            e.Handled = true;
        }
    }

    private void Window_PreviewDrop(object sender, DragEventArgs e)
    {
        var vm = ViewModel;
        if (vm is null) return;

        // Other data formats leave the event unhandled for normal processing.
        if (e.Data.GetData(DataFormats.FileDrop) is string[] files)
        {
            vm.AttachDroppedFiles(files);
            e.Handled = true;
        }
    }

    private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Ctrl+V: if the clipboard holds only an image, attach it as a
        // screenshot rather than letting WPF's TextBox swallow it.
        if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
        {
            var vm = ViewModel;
            // Text pastes fall through unhandled, so the focused TextBox still receives them.
            if (vm is not null && FeedbackDialog.clipboardHasOnlyImage())
            {
                vm.PasteScreenshotCommand.Execute(null);
                e.Handled = true;
            }
        }
    }
}
