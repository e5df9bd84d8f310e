/*
 * Holds one selectable filter choice with its label, icon and object count; the tooltip is built
 * once at construction, and only the selection flag raises change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Object;

public sealed partial class DependencyKindFilterViewModel : ViewModel {
    public DependencyKindFilterViewModel(string label, string toolTip, string iconName, int count) {
        Label = label;
        // For example, toolTip "Uses" with count 1 gives "Uses 1 object.", and any other count,
        // including 0, gives the plural "objects".
        ToolTip = $"{toolTip} {count} {(count == 1 ? "object" : "objects")}.";
        IconName = iconName;
        Count = count;
    }

    public string Label { get; }
    public string ToolTip { get; }
    public string IconName { get; }
    public int Count { get; }

    [ObservableProperty]
    public partial bool IsSelected { get; set; }
}
