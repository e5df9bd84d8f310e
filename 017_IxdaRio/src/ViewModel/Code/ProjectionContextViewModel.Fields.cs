using Microsoft.FSharp.Collections;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

/// <summary>
/// The names the projection code reads the context's fields by: the workspace (also as its
/// session, document, host and registry of links and service provider), the workspace view model
/// (also as the index of object references), the node path, the extension metadata and the view
/// settings (also as the options and settings).
/// </summary>
public sealed partial class ProjectionContextViewModel
{
    internal IAppWorkspace fgd => appWorkspace;

    internal AppWorkspaceViewModel fge => appWorkspaceVM;

    internal NodePath fgi => nodePath;

    /// <summary>The node path of the element being projected (translation ids are built from it).</summary>
    public NodePath Element => nodePath;

    internal FSharpList<ExtensionObjectMetadata> fgj => extensionMetadata;

    internal ObjectViewSettingsViewModel fgo => objectViewSettings;

    public IAppWorkspace Session => appWorkspace;

    public IAppWorkspace Host => appWorkspace;

    public IAppWorkspace Services => appWorkspace;

    public IAppWorkspace Document => appWorkspace;

    public IAppWorkspace GlobalLinkRegistry => appWorkspace;

    public ObjectViewSettingsViewModel Settings => objectViewSettings;

    public AppWorkspaceViewModel Index => appWorkspaceVM;

    public ObjectViewSettingsViewModel Options => objectViewSettings;
}
