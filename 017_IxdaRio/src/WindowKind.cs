/*
 * Names the windows the window service can look up by kind: WindowHelp finds the main window
 * through MainWindow, and the feedback dialog gets its window through FeedbackWindow.
 */
namespace IxdaRio;

/// <summary>
/// The windows that <see cref="PrismWindowService"/> opens (the Views/Windows set).
/// </summary>
public enum WindowKind
{
    MainWindow,
    WorkspaceWindow,
    CodeFragmentWindow,
    ExceptionMessage,
    WorkspaceStartupWindow,
    GoToPositionWindow,
    GoToPrismPathWindow,
    SearchPaletteWindow,
    ObjectSelectorWindow,
    FeedbackWindow,
    TrialLicenseRequestWindow,
    TransferFieldsWindow,
    ExploreTableRelationsWindow,
    ObjectDiagnosticsWindow,
    SelectServiceTierWindow,
    OpenMirrorWindow,
    ImportMirrorsWindow,
    ActivationWindow,
    NavigationWindow,
    TablePickerWindow,
}
