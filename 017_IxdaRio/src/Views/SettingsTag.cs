namespace IxdaRio.Views;

/// <summary>
/// Indicates the value of the setting.
/// </summary>
public enum SettingsTag
{
    /// <summary>
    /// Indicates the value of integrations.
    /// </summary>
    Integrations,

    /// <summary>
    /// Indicates the value of integrations -> visual studio code.
    /// </summary>
    Integrations_VisualStudioCode,

    /// <summary>
    /// Indicates the value of integrations -> open from BC.
    /// </summary>
    Integrations_OpenFromBC,

    /// <summary>
    /// Indicates the value of integrations -> data and privacy.
    /// </summary>
    Integrations_DataAndPrivacy,

    /// <summary>
    /// Indicates the value of workspace.
    /// </summary>
    Workspace,

    /// <summary>
    /// Indicates the value of workspace -> open workspace.
    /// </summary>
    Workspace_OpenWorkspace,

    /// <summary>
    /// Indicates the value of workspace -> package cache.
    /// </summary>
    Workspace_PackageCache,

    /// <summary>
    /// Indicates the value of workspace -> memory cache.
    /// </summary>
    Workspace_Memcache,

    /// <summary>
    /// Indicates the value of workspace -> graph database service.
    /// </summary>
    Workspace_GraphDatabaseService,

    /// <summary>
    /// Indicates the value of workspace -> declaration tool-tips.
    /// </summary>
    Workspace_DeclarationToolTips,

    /// <summary>
    /// Indicates the value of workspace -> language translation.
    /// </summary>
    Workspace_LanguageTranslation,

    /// <summary>
    /// Indicates the value of workspace -> formatting and behavior.
    /// </summary>
    Workspace_FormattingAndBehavior,

    /// <summary>
    /// Indicates the value of workspace -> window.
    /// </summary>
    Workspace_Window,

    /// <summary>
    /// Indicates the value of find usages.
    /// </summary>
    FindUsages,

    /// <summary>
    /// Indicates the value of find usages -> optimization.
    /// </summary>
    FindUsages_Optimization,

    /// <summary>
    /// Indicates the value of find usages -> window.
    /// </summary>
    FindUsages_Window,

    /// <summary>
    /// Indicates the value of find flows.
    /// </summary>
    FindFlows,

    /// <summary>
    /// Indicates the value of find flows -> window.
    /// </summary>
    FindFlows_Window,

    /// <summary>
    /// Indicates the value of appearance and behavior.
    /// </summary>
    AppearanceAndBehavior,

    /// <summary>
    /// Indicates the value of appearance and behavior -> window.
    /// </summary>
    AppearanceAndBehavior_Window,

    /// <summary>
    /// Indicates the value of appearance and behavior -> rendering.
    /// </summary>
    AppearanceAndBehavior_Rendering,

    /// <summary>
    /// Indicates the value of appearance and behavior -> app theme.
    /// </summary>
    AppearanceAndBehavior_AppTheme,

    /// <summary>
    /// Indicates the value of developer.
    /// </summary>
    Developer,

    /// <summary>
    /// Indicates the value of developer -> environment variables.
    /// </summary>
    Developer_EnvironmentVariables,

    /// <summary>
    /// Indicates the value of developer -> environment.
    /// </summary>
    Developer_Environment
}
