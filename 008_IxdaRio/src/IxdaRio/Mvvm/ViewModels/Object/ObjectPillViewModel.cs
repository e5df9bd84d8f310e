/*
 * Carries the fixed text, tooltip and accent of one pill; values are set once in the constructor
 * and raise no change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels.Object;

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
