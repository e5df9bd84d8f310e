/*
 * Path step that leaves HeaderKind at its default and draws its header with a given Style and Body
 * text.
 */
using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class GenericHeaderStepViewModel : NodePathStepViewModel
{
    public required Style HeaderStyle { get; init; }
    public required string Body { get; init; }
}
