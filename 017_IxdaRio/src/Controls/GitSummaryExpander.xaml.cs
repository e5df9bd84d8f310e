using System.Windows.Controls;

namespace IxdaRio.Controls;

/// <summary>
/// Interaction logic for GitSummaryExpander.xaml
/// </summary>
public partial class GitSummaryExpander
    : Expander
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GitSummaryExpander"/> class.
    /// </summary>
    public GitSummaryExpander() : base()
    {
        // Derives from Expander, so the XAML root must be an Expander for the partial class to
        // match.
        InitializeComponent();
    }
}
