/*
 * Names every window kind the window service can open. The members carry no explicit values, so
 * they are numbered from 0 in declaration order. Inserting or reordering a member changes the
 * number of every member after it.
 */
namespace IxdaRio.Services;

/// <summary>
/// The windows that <see cref="PrismWindowService"/> opens (the Windows/ set).
/// </summary>
public enum PrismWindowKind
{
    NavigationWindow,
    MainWindow,
    WorkspaceWindow,
    WorkspaceLoaderWindow,
    ActivationWindow,
    ExceptionMessageWindow,
    GoToPositionWindow,
    GoToPrismPathWindow,
    SearchPaletteWindow,
    TableNodePickerWindow,
    FeedbackWindow,
    TrialLicenseRequestWindow,
    ProceduralGraphWindow,
    TransferFieldsWindow,
    ExploreTableRelationsWindow,
    ExploreFileProviderWindow,
    ExploreOutlineWindow,
    WindowsAdjustmentWindow,
    CodeFragmentWindow,
    ObjectDependencyWindow,
    UploadToAzureWindow,
    GenerateRdfGraphWindow,
    ProgressWindow,
    DesignWindow,
    OpenFromServiceWindow,
    ConnectToServiceWindow,
    DownloadSymbolsProgressWindow,
    MessageWindow,
    EventSubscriberSourceGeneratorWindow,
    PackagesInUseWindow,
    FeatureUsageWindow,
}
