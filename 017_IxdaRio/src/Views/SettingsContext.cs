namespace IxdaRio.Views;

/// <summary>
/// Indicates the value of the setting.
/// </summary>
public enum SettingsContext
{
    /// <summary>
    /// Generic application context.
    /// </summary>
    Generic,

    /// <summary>
    /// Workspace context.
    /// </summary>
    Workspace,

    /// <summary>
    /// Usages context.
    /// </summary>
    Usages,

    /// <summary>
    /// Flows context.
    /// </summary>
    Flows
}
