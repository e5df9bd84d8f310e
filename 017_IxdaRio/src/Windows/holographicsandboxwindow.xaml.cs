using System.Windows;

namespace IxdaRio.Windows;

/// <summary>
/// Renders the Holographic schema sandbox using PrismCanvasGraphControl.
/// Default content is a small hardcoded sample; callers can supply their
/// own <see cref="HolographicSchemaModel"/>.
/// </summary>
public partial class HolographicSandboxWindow : Window
{
    /// <summary>
    /// Stays null for the parameterless constructor, in which case the sample model is rendered.
    /// </summary>
    private HolographicSchemaModel _model;

    public HolographicSandboxWindow()
    {
        InitializeComponent();
        // Rendering waits for Loaded so the graph control is laid out before content is drawn.
        Loaded += (_, _) => Render();
    }

    /// <summary>
    /// Chains to the default constructor first, so the Loaded hook is in place and the model is set
    /// before the window loads.
    /// </summary>
    public HolographicSandboxWindow(HolographicSchemaModel model) : this()
    {
        _model = model;
    }

    private void Render()
    {
        Graph.RenderHolographic(_model ?? HolographicSchemaModel.Sample());
    }

    private void OnFit(object sender, RoutedEventArgs e) => Graph.FitToWindow();

    /// <summary>
    /// Re-renders from the same model, so any changes made on the canvas are discarded.
    /// </summary>
    private void OnReload(object sender, RoutedEventArgs e) => Render();
}
