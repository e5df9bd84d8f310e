using System.Windows.Input;
using Vallavan.Graph;

namespace IxdaRio.Controls;

/// <summary>
/// One entry of an <see cref="InsightStrip"/>: a named insight (Rimd null) or an operation (Rimd set), how many
/// there are, and the command that opens them.
/// </summary>
public sealed record SearchPaletteInsight(RimdPlus? Rimd, string Name, int Count, ICommand? Command, string? ToolTip);

/// <summary>Whether the subject of an <see cref="InsightStrip"/> is used, unused, or its usage not yet known.</summary>
public enum SearchPaletteUsage
{
    Used,
    Unused,
    Indeterminate
}
