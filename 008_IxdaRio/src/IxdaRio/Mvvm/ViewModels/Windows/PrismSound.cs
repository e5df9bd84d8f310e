namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>
/// The meaning behind a sound — what happened.
/// </summary>
public enum PrismSound
{
    /// <summary>
    /// The only member, so it is also the default (zero) value.
    /// </summary>
    Success1,
}
