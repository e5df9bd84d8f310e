/*
 * Lets the user pick a package resolution depth by dragging a slider or clicking one of four stop
 * labels, and exposes the choice as SelectedDepth, which binds two-way by default. Both inputs
 * write SelectedDepth, and its change callback runs Show. Show moves the slider, rewrites the
 * slider's help text and restyles the labels. The updating flag stops Show's own slider move from
 * being fed back as a new selection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using IxdaRio.ViewModel;

namespace IxdaRio.Controls;

public partial class PackageResolutionDepthPicker : UserControl
{
    /// <summary>
    /// Items are sorted by Stop and indexed by stop number, so their Stop values must run 0, 1, 2,
    /// 3 to match array positions, slider values and label tags.
    /// </summary>
    private static readonly PackageResolutionDepthViewModel[] Stops = PackageResolutionDepthViewModel.Items.OrderBy(x => x.Stop).ToArray();
    public static readonly DependencyProperty SelectedDepthProperty = DependencyProperty.Register(nameof(SelectedDepth), typeof(PackageResolutionDepthViewModel), typeof(PackageResolutionDepthPicker), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedDepthChanged));
    public static readonly DependencyProperty SliderAutomationIdProperty = DependencyProperty.Register(nameof(SliderAutomationId), typeof(string), typeof(PackageResolutionDepthPicker), new PropertyMetadata(string.Empty));
    /// <summary>
    /// labels starts empty, so Show does nothing if it is called while InitializeComponent is still
    /// wiring events.
    /// </summary>
    private bool updating; private TextBlock[] labels = Array.Empty<TextBlock>();
    /// <summary>
    /// Each label's Tag holds its stop index as text and selects the item its tooltip shows.
    /// FindResource throws if a key is missing. The final Show sets the initial display, using the
    /// default stop when nothing is selected yet.
    /// </summary>
    public PackageResolutionDepthPicker() { InitializeComponent(); labels = new[] { Stop0, Stop1, Stop2, Stop3 }; Style? style = (Style?)FindResource("PanelSurfaceToolTipStyle"); DataTemplate? template = (DataTemplate?)FindResource("StopToolTipTemplate"); foreach (var label in labels) { var target = label; ToolTip tip = new() { Style = style, Content = Stops[int.Parse((string)label.Tag, CultureInfo.InvariantCulture)], ContentTemplate = template }; ((FrameworkElement)target).ToolTip = tip; ToolTipService.SetInitialShowDelay(label, 250); ToolTipService.SetShowDuration(label, 60000); } Show(SelectedDepth); }
    public PackageResolutionDepthViewModel? SelectedDepth { get => (PackageResolutionDepthViewModel?)GetValue(SelectedDepthProperty); set => SetValue(SelectedDepthProperty, value); }
    public string SliderAutomationId { get => (string)GetValue(SliderAutomationIdProperty); set => SetValue(SliderAutomationIdProperty, value); }
    private static void OnSelectedDepthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((PackageResolutionDepthPicker)d).Show((PackageResolutionDepthViewModel?)e.NewValue);
    /// <summary>
    /// Changes made by Show are ignored here. The cast truncates, so 2.7 maps to stop 2.
    /// </summary>
    private void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) { if (updating) return; SelectedDepth = Stops[(int)e.NewValue]; }
    private void OnStopLabelClicked(object sender, System.Windows.Input.MouseButtonEventArgs e) => SelectedDepth = Stops[int.Parse((string)((FrameworkElement)sender).Tag, CultureInfo.InvariantCulture)];
    private void Show(PackageResolutionDepthViewModel? depth)
    {
        // A null depth falls back to the stop marked as Visual Studio Code behavior; First throws
        // if no stop is marked.
        if (labels.Length == 0) return; var stop = depth?.Stop ?? Stops.First(x => x.IsVisualStudioCodeBehavior).Stop; updating = true; DepthSlider.Value = stop; updating = false;
        // Caution text is appended only for stops that are not the Visual Studio Code behavior;
        // that stop gets a fixed sentence instead. SetCurrentValue leaves any binding on the help
        // text in place.
        DepthSlider.SetCurrentValue(AutomationProperties.HelpTextProperty, Stops[stop] is { } current ? current.HasCaution && !current.IsVisualStudioCodeBehavior ? $"{current.Description} {current.Caution}" : current.IsVisualStudioCodeBehavior ? $"{current.Description} This is the standard behavior of Visual Studio Code package resolution." : current.Description : Stops[stop].Description);
        // Resource references keep label colours following theme changes. A caution stop uses the
        // caution colour when selected. Otherwise the Visual Studio Code stop is accent-coloured,
        // and other labels are primary when selected and tertiary when not.
        for (var index = 0; index < labels.Length; index++) { var item = Stops[index]; var label = labels[index]; label.Inlines.Clear(); label.FontWeight = index == stop ? FontWeights.SemiBold : FontWeights.Normal; var selected = index == stop; label.SetResourceReference(TextBlock.ForegroundProperty, item is { HasCaution: true } ? selected ? "SystemFillColorCautionBrush" : item.IsVisualStudioCodeBehavior ? "AccentTextFillColorPrimaryBrush" : "TextFillColorTertiaryBrush" : item is { IsVisualStudioCodeBehavior: true } ? "AccentTextFillColorPrimaryBrush" : selected ? "TextFillColorPrimaryBrush" : "TextFillColorTertiaryBrush"); label.Inlines.Add(new Run(item.StopLabel)); }
    }
}
