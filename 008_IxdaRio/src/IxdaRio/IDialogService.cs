/*
 * Declares the dialog requests the app can make through one interface: yes/no and three-button
 * prompts that return the user's choice, folder and file pickers whose nullable results allow for
 * no selection, and commands that open fixed dialogs or browse to a resource.
 */
namespace IxdaRio;

using System;
using System.IO;

public interface IDialogService
{
    bool ConfirmDialog(string caption, string message);

    Mvvm.ContentDialogResult ContentDialog(string caption, string message, string detail, string primaryText, string secondaryText, string closeText);

    DirectoryInfo? DirectoryDialog(string caption);

    FileInfo? OpenFileDialog(string caption, string defaultExtension, string filter);

    FileInfo? SaveFileDialog(string caption, string defaultExtension, string filter);

    void OpenMirrorDialog();

    void MirrorManagerDialog();

    void SettingsDialog();

    void FeedbackDialog();

    void OpenActivationDialog();

    void OpenTrialLicenseRequestDialog();

    void OpenObjectFileDialog();

    void OpenObjectDirectoryDefaultDialog();

    void OpenObjectDirectoryReVisionDialog();

    void OpenObjectDirectoryStarDialog();

    void CloseAllStoresDialog();

    void BrowseTo(Uri resource);
}
