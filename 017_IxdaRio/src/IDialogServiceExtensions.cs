using System.Windows;

namespace IxdaRio
{
    /// <summary>
    /// Short notices shown through the dialog service as toasts.
    /// </summary>
    public static class IDialogServiceExtensions
    {
        /// <summary>Information notice.</summary>
        public static void ibx(IDialogService dialogService, string caption, string message) =>
            dialogService.Toast(caption, message, MessageBoxImage.Information);

        /// <summary>Confirmation that an action has been done (e.g. copied to the clipboard).</summary>
        public static void ica(IDialogService dialogService, string caption, string message) =>
            dialogService.Toast(caption, message, MessageBoxImage.Information);

        /// <summary>Error notice.</summary>
        public static void icb(IDialogService dialogService, string caption, string message) =>
            dialogService.Toast(caption, message, MessageBoxImage.Error);
    }
}
