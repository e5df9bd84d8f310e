using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels.Object;

/// <summary>
/// The visual style of a pill, chosen by the view for each accent value.
/// </summary>
public enum PillAccent {
    Title,
    Category,
    Field,
    OutOfCatalog,
    Count,
    Warning,
}

/// <summary>
/// Immutable, so it raises no change notifications and a change means replacing the pill.
/// </summary>
public sealed class ObjectPillViewModel {
    public string Text { get; }
    public string ToolTip { get; }
    public PillAccent Accent { get; }

    public ObjectPillViewModel(string text, string toolTip, PillAccent accent) {
        Text = text;
        ToolTip = toolTip;
        Accent = accent;
    }
}
