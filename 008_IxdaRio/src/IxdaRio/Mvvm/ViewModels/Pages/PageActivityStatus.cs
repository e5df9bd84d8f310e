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

    /// <summary>The page's job can be started (nothing found yet).</summary>
    Ready,

    /// <summary>The page's job is running.</summary>
    Work,

    /// <summary>The page's job finished.</summary>
    Success,
}
