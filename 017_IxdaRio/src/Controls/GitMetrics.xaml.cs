using System.Windows.Controls;

namespace IxdaRio.Controls;

/// <summary>
/// Defines a type that displays GIT metrics
/// </summary>
public partial class GitMetrics
    : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GitMetrics"/> class.
    /// </summary>
    public GitMetrics() : base()
    {
        // The view has no code-behind logic; all its content is in the XAML.
        InitializeComponent();
    }
}
