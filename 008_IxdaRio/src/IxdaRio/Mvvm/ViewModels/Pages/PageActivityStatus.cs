namespace IxdaRio.Mvvm.ViewModels.Pages;

public enum PageActivityStatus
{
    /// <summary>
    /// None (zero) is the default, separate from Idle, so a page that was never tracked can be told
    /// apart.
    /// </summary>
    None,
    Idle,
    Activating,
    Active,
    Deactivating,
}
