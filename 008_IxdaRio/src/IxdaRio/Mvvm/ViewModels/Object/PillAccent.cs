namespace IxdaRio.Mvvm.ViewModels.Object;

/// <summary>
/// Selects which pill accent paints on an issue row.
/// </summary>
public enum PillAccent
{
    /// <summary>
    /// Primary is the default (zero) accent for a row whose accent is never set.
    /// </summary>
    Primary,
    Caution,
    Success,
    Neutral,
}
