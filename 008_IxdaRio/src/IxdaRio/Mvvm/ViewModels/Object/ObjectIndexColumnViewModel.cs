using CommunityToolkit.Mvvm.ComponentModel;
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Object;

// Represents one column in the Object Index table and whether it is currently displayed on the screen.
public sealed partial class ObjectIndexColumnViewModel : ViewModel {
    /// <summary>
    /// Set only in the constructor; it is exposed read-only through Column.
    /// </summary>
    private ObjectIndexColumn _column;

    /// <summary>
    /// isShown is stored as the default, and the visible state starts from it and can then be
    /// toggled.
    /// </summary>
    public ObjectIndexColumnViewModel(ObjectIndexColumn column, string header, bool isShown = true) {
        _column = column;
        Header = header;
        IsShownByDefault = isShown;
        IsShown = IsShownByDefault;
    }

    // Stable identifier used by the screen.
    public ObjectIndexColumn Column => _column;

    // Header text shown for this column.
    public string Header { get; }

    // Initial on-screen state defined by the screen.
    public bool IsShownByDefault { get; }

    /// <summary>
    /// The current visible state; IsShownByDefault keeps the starting value when this is changed.
    /// </summary>
    [ObservableProperty] public partial bool IsShown { get; set; }
}
