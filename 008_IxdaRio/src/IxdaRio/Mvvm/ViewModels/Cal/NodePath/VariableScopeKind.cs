namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// UI-level distinction between a global declaration and a local VAR.
/// </summary>
public enum VariableScopeKind
{
    /// <summary>
    /// Global is the default (zero) value, so an unset scope reads as global.
    /// </summary>
    Global,
    Local,
}
