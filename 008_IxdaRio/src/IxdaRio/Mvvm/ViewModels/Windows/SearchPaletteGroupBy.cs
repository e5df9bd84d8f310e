/*
 * Choices for grouping search palette results by kind, by object, or not grouping them.
 */
namespace IxdaRio.Mvvm.ViewModels.Windows;

public enum SearchPaletteGroupBy
{
    Kind,

    Object,

    None,
}
