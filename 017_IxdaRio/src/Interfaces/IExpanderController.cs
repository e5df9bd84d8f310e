using System.Windows.Input;

namespace IxdaRio.Interfaces;

/// <summary>
/// Provides an interface for expander controller.
/// </summary>
public interface IExpanderController
{
    /// <summary>
    /// Gets a value that indicates whether to expand a folder.
    /// </summary>
    public ICommand IsExpandedCommand { get; }
}
