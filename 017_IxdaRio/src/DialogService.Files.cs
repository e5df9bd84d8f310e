using System.Diagnostics;
using System.IO;
using System.Windows;
using Microsoft.FSharp.Core;
using Microsoft.Win32;

namespace IxdaRio
{
    public partial class DialogService
    {
        /// <summary>
        /// Dialogs open over <paramref name="ownerWindow"/>. Each instance gets a numbered
        /// descriptor for the log.
        /// </summary>
        public DialogService(XamlResources xamlResources, Window ownerWindow, Serilog.ILogger logger)
        {
            this.xamlResources = xamlResources;
            this.ownerWindow = ownerWindow;
            this.logger = logger;
            // Interlocked keeps the numbers distinct when instances are created on several
            // threads.
            descriptor = "DialogService#" + Interlocked.Increment(ref instanceCounter);
            // This starts with no toast window, and the weak reference does not keep a later one
            // alive.
            toastWindowRef = new WeakReference<Window>(null!);
        }

        FSharpOption<string> IDialogService.OpenDirectoryDialog(string caption)
        {
            // The ":l" format makes Serilog render the descriptor without quotes.
            logger.Debug("{descriptor:l}.OpenDirectoryDialog({caption})", descriptor, caption);
            var dialog = new OpenFolderDialog { Title = caption };
            // ShowDialog returns bool?; only true means the user confirmed, and false or null
            // gives None.
            return dialog.ShowDialog(ownerWindow) == true ? FSharpOption<string>.Some(dialog.FolderName) : null;
        }

        FSharpOption<FileInfo> IDialogService.OpenFileDialog(string caption, string defaultExtension, string filter)
        {
            logger.Debug("{descriptor:l}.OpenFileDialog({caption})", descriptor, caption);
            // With CheckFileExists, only an existing file can be confirmed.
            var dialog = new OpenFileDialog { Title = caption, DefaultExt = defaultExtension, Filter = filter, CheckFileExists = true };
            return dialog.ShowDialog(ownerWindow) == true ? FSharpOption<FileInfo>.Some(new FileInfo(dialog.FileName)) : null;
        }

        /// <summary>
        /// None for a flag keeps the dialog's default (prompt before overwriting; no check that the file exists).
        /// </summary>
        FSharpOption<FileInfo> IDialogService.SaveFileDialog(string caption, string defaultExtension, string filter, FSharpOption<bool> overwritePrompt, FSharpOption<bool> checkExists)
        {
            logger.Debug("{descriptor:l}.SaveFileDialog({caption})", descriptor, caption);
            var dialog = new SaveFileDialog { Title = caption, DefaultExt = defaultExtension, Filter = filter };
            // A null option is None and keeps the dialog's own setting.
            if (overwritePrompt != null)
            {
                dialog.OverwritePrompt = overwritePrompt.Value;
            }
            if (checkExists != null)
            {
                dialog.CheckFileExists = checkExists.Value;
            }
            return dialog.ShowDialog(ownerWindow) == true ? FSharpOption<FileInfo>.Some(new FileInfo(dialog.FileName)) : null;
        }

        /// <summary>
        /// Opens the resource with the shell (the default browser for a web address).
        /// </summary>
        void IDialogService.BrowseTo(Uri resource)
        {
            logger.Debug("{descriptor:l}.BrowseTo({resource})", descriptor, resource);
            // UseShellExecute is required for the URI to open with its registered handler.
            // AbsoluteUri throws for a relative Uri.
            Process.Start(new ProcessStartInfo(resource.AbsoluteUri) { UseShellExecute = true });
        }
    }
}
