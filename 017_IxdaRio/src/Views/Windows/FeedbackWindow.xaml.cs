/*
 * Routes file drops and Ctrl+V screenshot pastes to the feedback view model. The handlers run in
 * the tunnelling preview phase, so they act before child controls see these events.
 */
using System.Windows;
using IxdaRio.Mvvm.ViewModels.Windows;
using DataFormats = System.Windows.DataFormats;
using Key = System.Windows.Input.Key;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Keyboard = System.Windows.Input.Keyboard;
using ModifierKeys = System.Windows.Input.ModifierKeys;

namespace IxdaRio.Views.Windows;

public partial class FeedbackWindow
{
    public FeedbackWindow()
    {
        InitializeComponent();
    }

    private FeedbackViewModel? ViewModel => DataContext as FeedbackViewModel;

    private void Window_PreviewDragOver(object sender, DragEventArgs e)
    {
        // Marking file drops as Copy makes the window accept them; other data keeps its default
        // drag handling.
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effects = System.Windows.DragDropEffects.Copy;
            e.Handled = true;
        }
    }

    private void Window_PreviewDrop(object sender, DragEventArgs e)
    {
        var vm = ViewModel;
        // Drops are ignored when no FeedbackViewModel is set as DataContext.
        if (vm is not null && e.Data.GetData(DataFormats.FileDrop) is string[] files)
        {
            vm.AttachDroppedFiles(files);
            e.Handled = true;
        }
    }

    private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Only plain Ctrl+V is taken over, and only when the clipboard holds just an image, so
        // text pastes still reach the focused text box.
        if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
        {
            var vm = ViewModel;
            if (vm is not null && FeedbackViewModel.ClipboardHasOnlyImage())
            {
                vm.PasteScreenshotCommand.Execute(null);
                e.Handled = true;
            }
        }
    }
}
