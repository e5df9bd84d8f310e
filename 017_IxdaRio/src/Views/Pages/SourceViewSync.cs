using System.Collections.Generic;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// Keeps the source editor in step with the object's line view: the source position of the row the
/// line view shows, so the editor can open at the same place.
/// </summary>
public static class SourceViewSync
{
    /// <summary>
    /// The selected row when it is on screen, else the topmost visible row; its start index in the
    /// source, or -1 when no visible row has a source position.
    /// </summary>
    public static int PositionFor(object? selectedItem, IReadOnlyList<object> visibleRows)
    {
        if (selectedItem is not null && visibleRows.Contains(selectedItem) && StartOf(selectedItem) is int selected)
            return selected;
        foreach (var row in visibleRows)
        {
            if (StartOf(row) is int start)
                return start;
        }
        return -1;
    }

    private static int? StartOf(object row) =>
        row is ObjectElementViewModel { TryPosition: { } position } ? position.Value.StartIndex : null;
}
