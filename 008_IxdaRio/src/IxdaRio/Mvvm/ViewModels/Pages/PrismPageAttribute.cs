namespace IxdaRio.Mvvm.ViewModels.Pages;

/// <summary>
/// Marks a <see cref="PageViewModel"/> type with its navigation kind so it can be
/// instantiated by <c>MasterDetailView</c>.
/// </summary>
/// <param name="kind">Page kind used for stable MDV navigation and cache identity.</param>
[AttributeUsage(AttributeTargets.Class)]
public class PrismPageAttribute(PrismPageKind kind) : Attribute
{
    /// <summary>
    /// Gets the page kind used for navigation, activity state, and cache identity.
    /// </summary>
    public PrismPageKind Kind => kind;

    /// <summary>
    /// Gets or sets a value indicating whether this page's cached instance should be kept alive
    /// when the master-detail pane selects a different page.
    /// </summary>
    public bool KeepAlive { get; set; }
}
