/*
 * Turns a code line into its UI element by delegating to the line's own CreateUI method.
 */
using System.Windows;
using static IxdaRio.ViewModel.CodeViewModels;
using CodeLine = IxdaRio.ViewModel.CodeViewModels.CodeLine;

namespace IxdaRio.ViewModel;

public static partial class ViewModelProjection
{
    private static UIElement Thunk(CodeLine line)
    {
        return line.CreateUI();
    }
}
