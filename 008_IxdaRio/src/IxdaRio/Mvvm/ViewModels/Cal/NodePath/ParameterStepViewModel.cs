/*
 * Parameter path step holding its name, a ready UI element for its type, and a by-reference flag.
 */
using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class ParameterStepViewModel : NodePathStepViewModel
{
    public ParameterStepViewModel() { this.HeaderKind = NodePathHeaderKind.Parameter; }
    public required string Name { get; init; }
    public required UIElement TypeUI { get; init; }
    public required bool IsByReference { get; init; }
}
