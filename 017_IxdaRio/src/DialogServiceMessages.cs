using System.Windows;

namespace IxdaRio;

/// <summary>
/// Modal message boxes through the dialog service: information and warnings the user must
/// acknowledge before going on (unlike the toasts of IDialogServiceExtensions).
/// </summary>
public static class DialogServiceMessages
{
    /// <summary>
    /// Same as ShowInformation: an information icon and an OK button.
    /// </summary>
    public static void ShowInfoDialog(this IDialogService dialogService, string caption, string message) =>
        Show(caption, message, MessageBoxImage.Information);

    /// <summary>
    /// Despite the name, this shows the warning icon, like ShowWarning.
    /// </summary>
    public static void ShowMessageDialog(this IDialogService dialogService, string caption, string message) =>
        Show(caption, message, MessageBoxImage.Warning);

    public static void ShowInformation(this IDialogService dialogService, string caption, string message) =>
        Show(caption, message, MessageBoxImage.Information);

    public static void ShowWarning(this IDialogService dialogService, string caption, string message) =>
        Show(caption, message, MessageBoxImage.Warning);

    public static void ShowError(this IDialogService dialogService, string caption, string message) =>
        Show(caption, message, MessageBoxImage.Error);

    private static void Show(string caption, string message, MessageBoxImage icon)
    {
        // The main window becomes the owner only while it is visible. With no application, no main
        // window or a hidden one, the box is shown without an owner.
        var owner = Application.Current?.MainWindow;
        if (owner is { IsVisible: true })
            MessageBox.Show(owner, message, caption, MessageBoxButton.OK, icon);
        else
            MessageBox.Show(message, caption, MessageBoxButton.OK, icon);
    }
}
