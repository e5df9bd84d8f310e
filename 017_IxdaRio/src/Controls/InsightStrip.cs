namespace IxdaRio.Controls;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Vallavan.Graph;
using IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>
/// The per-selection insight and operation icons in the feature tools panel. Hidden when there is
/// nothing to show.
/// </summary>
public sealed class InsightStrip : StackPanel
{
    /// <summary>
    /// Identifies the Insights dependency property.
    /// </summary>
    public static readonly DependencyProperty InsightsProperty = DependencyProperty.Register(
        nameof(Insights),
        typeof(IReadOnlyList<SearchPaletteInsight>),
        typeof(InsightStrip),
        new PropertyMetadata(null, (d, _) => ((InsightStrip)d).Show()));

    /// <summary>
    /// Identifies the ReachesItself dependency property.
    /// </summary>
    public static readonly DependencyProperty ReachesItselfProperty = DependencyProperty.Register(
        nameof(ReachesItself),
        typeof(bool?),
        typeof(InsightStrip),
        new PropertyMetadata(null, (d, _) => ((InsightStrip)d).Show()));

    /// <summary>
    /// The freshly probed cycle for the current selection, null until known.
    /// </summary>
    public static readonly DependencyProperty CycleProperty = DependencyProperty.Register(
        nameof(Cycle),
        typeof(string),
        typeof(InsightStrip),
        new PropertyMetadata(null, (d, _) => ((InsightStrip)d).Show()));

    /// <summary>
    /// Identifies the CallsItself dependency property.
    /// </summary>
    public static readonly DependencyProperty CallsItselfProperty = DependencyProperty.Register(
        nameof(CallsItself),
        typeof(bool),
        typeof(InsightStrip),
        new PropertyMetadata(false, (d, _) => ((InsightStrip)d).Show()));

    /// <summary>
    /// Identifies the CycleCommand dependency property.
    /// </summary>
    public static readonly DependencyProperty CycleCommandProperty = DependencyProperty.Register(
        nameof(CycleCommand),
        typeof(ICommand),
        typeof(InsightStrip),
        new PropertyMetadata(null, (d, _) => ((InsightStrip)d).Show()));

    /// <summary>
    /// Identifies the FadeIn dependency property.
    /// </summary>
    public static readonly DependencyProperty FadeInProperty = DependencyProperty.Register(
        nameof(FadeIn),
        typeof(bool),
        typeof(InsightStrip),
        new PropertyMetadata(false));

    /// <summary>
    /// Identifies the Usage dependency property.
    /// </summary>
    public static readonly DependencyProperty UsageProperty = DependencyProperty.Register(
        nameof(Usage),
        typeof(SearchPaletteUsage),
        typeof(InsightStrip),
        new PropertyMetadata(default(SearchPaletteUsage), (d, _) => ((InsightStrip)d).Show()));

    /// <summary>
    /// Identifies the UsageToolTip dependency property.
    /// </summary>
    public static readonly DependencyProperty UsageToolTipProperty = DependencyProperty.Register(
        nameof(UsageToolTip),
        typeof(string),
        typeof(InsightStrip),
        new PropertyMetadata(null, (d, _) => ((InsightStrip)d).Show()));

    // The order decides which of the (at most three) insight figures a repository shows.
    static readonly string[] InsightNames = [ "Commits", "Event publishers", "User actions" ];

    /// <summary>
    /// Parallel to InsightNames by index; both arrays must keep the same length and order.
    /// </summary>
    static readonly string[] InsightIcons = [ "Commits", "EventPublishers", "UserActions" ];

    static readonly RimdPlus[] Operations =
    [
        RimdPlus.Insert, RimdPlus.Delete, RimdPlus.Modify, RimdPlus.Rename, RimdPlus.Read
    ];

    /// <summary>
    /// Parallel to Operations by index; each icon belongs to the operation at the same position.
    /// </summary>
    static readonly string[] OperationIcons = [ "Insert", "Delete", "Modify", "Rename", "Read" ];

    const string CycleIcon = "Cycle";
    const string CallsItselfIcon = "CallsItself";
    const string UnusedIcon = "Unused";
    const string UndeterminedIcon = "Undetermined";

    /// <summary>All the icon names the strip has templates for.</summary>
    public static IReadOnlyList<string> IconNames { get; } =
        [ .. InsightIcons, .. OperationIcons, CycleIcon, CallsItselfIcon, UnusedIcon, UndeterminedIcon ];

    /// <summary>
    /// Left gap only. The first button of each group gets no margin, so separators sit flush
    /// against their groups.
    /// </summary>
    static readonly Thickness ButtonGap = new(4, 0, 0, 0);

    static readonly Duration FadeDuration = new(TimeSpan.FromMilliseconds(167));

    /// <summary>
    /// Sized from the name arrays, so adding a name adds a slot without any other change.
    /// </summary>
    readonly Button[] insightSlots = new Button[InsightNames.Length];
    readonly Button[] operations = new Button[Operations.Length];
    readonly Button cycle;
    readonly Line usageSeparator;
    readonly Border usage;
    readonly ContentControl usageIcon;

    /// <summary>
    /// Visibility as decided by the previous Show. It lets the fade run only on the transition from
    /// hidden to shown, not on every property change.
    /// </summary>
    bool showing;

    /// <summary>
    /// Constructs an InsightStrip object.
    /// </summary>
    public InsightStrip()
    {
        Orientation = Orientation.Horizontal;
        // Collapsed until a Show call finds something to display.
        Visibility = Visibility.Collapsed;
        for (var i = 0; i < InsightNames.Length; i++)
            insightSlots[i] = IconSlot(InsightIcons[i], i == 0 ? new Thickness() : ButtonGap);
        // Child order is insights, separator, operations, separator, cycle, usage separator,
        // usage. Show sets every child and then overrides the last two, so the usage parts must
        // stay after the others.
        Separator();
        for (var i = 0; i < Operations.Length; i++)
            operations[i] = IconSlot(OperationIcons[i], i == 0 ? new Thickness() : ButtonGap);
        Separator();
        cycle = IconSlot(CycleIcon, new Thickness());
        usageSeparator = Separator();
        // Placeholder glyph; Show swaps it between the unused and undetermined icons.
        usageIcon = Icon(UnusedIcon);
        usage =
            new()
            {
                BorderThickness = new Thickness(1),
                Child = usageIcon,
                VerticalAlignment = VerticalAlignment.Center
            };
        // Resource references rather than looked-up values, so a theme change restyles the badge.
        usage.SetResourceReference(Border.BackgroundProperty, "ButtonBackground");
        usage.SetResourceReference(Border.BorderBrushProperty, "ButtonBorderBrush");
        usage.SetResourceReference(Border.CornerRadiusProperty, "ControlCornerRadius");
        usage.SetResourceReference(Border.PaddingProperty, "MiscSmallButtonPadding");
        Children.Add(usage);
    }

    Line Separator()
    {
        var line = new Line();
        line.SetResourceReference(StyleProperty, "HSeparator");
        Children.Add(line);
        return line;
    }

    /// <summary>
    /// The insights about the current selection; null when there are none to show.
    /// </summary>
    public IReadOnlyList<SearchPaletteInsight>? Insights
    {
        get => (IReadOnlyList<SearchPaletteInsight>?)GetValue(InsightsProperty);
        set => SetValue(InsightsProperty, value);
    }

    /// <summary>
    /// Whether the exposed repository reaches itself, or null before known and for selections
    /// that aren't repositories.
    /// </summary>
    public bool? ReachesItself
    {
        get => (bool?)GetValue(ReachesItselfProperty);
        set => SetValue(ReachesItselfProperty, value);
    }

    /// <summary>
    /// The freshly probed cycle covering the current selection, null until the probe has run.
    /// </summary>
    public string? Cycle
    {
        get => (string?)GetValue(CycleProperty);
        set => SetValue(CycleProperty, value);
    }

    /// <summary>
    /// Whether the cycle is the immediate kind, the repository calling itself. Decides the glyph
    /// and tool-tip text.
    /// </summary>
    public bool CallsItself
    {
        get => (bool)GetValue(CallsItselfProperty);
        set => SetValue(CallsItselfProperty, value);
    }

    /// <summary>
    /// The command that lists the cycle.
    /// </summary>
    public ICommand? CycleCommand
    {
        get => (ICommand?)GetValue(CycleCommandProperty);
        set => SetValue(CycleCommandProperty, value);
    }

    /// <summary>
    /// Whether the strip fades in as it appears.
    /// </summary>
    public bool FadeIn
    {
        get => (bool)GetValue(FadeInProperty);
        set => SetValue(FadeInProperty, value);
    }

    /// <summary>
    /// Whether the subject is unused, used, or its usage not yet known.
    /// </summary>
    public SearchPaletteUsage Usage
    {
        get => (SearchPaletteUsage)GetValue(UsageProperty);
        set => SetValue(UsageProperty, value);
    }

    /// <summary>
    /// The sentence the usage line reads for its tool tip.
    /// </summary>
    public string? UsageToolTip
    {
        get => (string?)GetValue(UsageToolTipProperty);
        set => SetValue(UsageToolTipProperty, value);
    }

    Button IconSlot(string icon, Thickness margin)
    {
        Button slot =
            new()
            {
                Content = Icon(icon),
                Margin = margin,
                Focusable = false,
                VerticalAlignment = VerticalAlignment.Center
            };
        slot.SetResourceReference(StyleProperty, "CompactButtonStyle");
        slot.SetResourceReference(Control.PaddingProperty, "MiscSmallButtonPadding");
        // Slots without a command are disabled but still explain themselves, for example "No
        // commits".
        ToolTipService.SetShowOnDisabled(slot, true);
        Children.Add(slot);
        return slot;
    }

    static ContentControl Icon(string name)
    {
        ContentControl icon =
            new()
            {
                Content = name,
                Focusable = false,
                IsTabStop = false,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
        icon.SetResourceReference(ContentControl.ContentTemplateProperty, "InsightIcon");
        return icon;
    }

    // Unlicensed commands stay executable so the admission error still shows, so the reason is
    // appended to whatever the tip would say.
    static void Enable(Button slot, ICommand? command, string toolTip)
    {
        slot.Command = command;
        // A null command disables the slot. Otherwise the command's CanExecute governs the button.
        slot.IsEnabled = command is not null;
        slot.ToolTip =
            command is FeatureCommand featureCommand && featureCommand.GetCommandArgumentStatus(null).IsUnlicensed
                ? toolTip + "\nNot included in your licence"
                : toolTip;
    }

    void Show()
    {
        var insights = Insights;
        var cyclic = ReachesItself;
        // The insight and operation groups show when there is at least one insight or when a cycle
        // is confirmed. An empty list, null or false leaves them out, but the usage badge can
        // still show on its own.
        var enabled = (insights is not null && insights.Count > 0) || cyclic == true;
        var usage = Usage;
        var summary = usage is SearchPaletteUsage.Unused or SearchPaletteUsage.Indeterminate;
        // Fades only when the strip goes from hidden to shown. Updates to a strip that is already
        // visible must not restart the fade.
        var fade = !showing && (enabled || summary) && FadeIn;
        showing = enabled || summary;
        // Ticking the checkbox can revert the retained summary to probing, dropping this out again.
        Visibility = showing ? Visibility.Visible : Visibility.Collapsed;
        // Clearing the animation when hiding resets Opacity to its base value, so the next
        // appearance does not start part-way through an old fade.
        if (!showing)
        {
            // The fade ends at a content-dependent clip width, which past the change strands the
            // strip partly hidden.
            BeginAnimation(
                OpacityProperty, null);
            return;
        }
        // This blanket pass must run before the usage overrides below; otherwise those two
        // children would follow `enabled` alone.
        foreach (UIElement child in Children)
            child.SetCurrentValue(
                VisibilityProperty, enabled ? Visibility.Visible : Visibility.Collapsed);
        // The separator is needed only when both the icon groups and the usage badge are visible.
        usageSeparator.SetCurrentValue(
            VisibilityProperty, enabled && summary ? Visibility.Visible : Visibility.Collapsed);
        this.usage.SetCurrentValue(VisibilityProperty, summary ? Visibility.Visible : Visibility.Collapsed);
        this.usage.SetCurrentValue(ToolTipProperty, UsageToolTip);
        usageIcon.SetCurrentValue(
            ContentControl.ContentProperty,
            usage == SearchPaletteUsage.Indeterminate ? UndeterminedIcon : UnusedIcon);
        for (var i = 0; i < InsightNames.Length; i++)
        {
            // A null Rimd marks a named insight, which keeps it apart from the operation entries.
            // If a name appears twice, the first entry wins.
            var found = insights?.FirstOrDefault(found => found.Rimd is null && found.Name == InsightNames[i]);
            // The count is formatted with N0 in the current culture, so 12345 reads "Commits:
            // 12,345" under en-US.
            Enable(insightSlots[i], found?.Command, found is null ? "No " + InsightNames[i].ToLowerInvariant() : $"{InsightNames[i]}: {found.Count.ToString("N0", CultureInfo.CurrentCulture)}");
        }
        for (var i = 0; i < Operations.Length; i++)
        {
            // Operation entries are matched by value equality on Rimd; the first match wins.
            var found = insights?.FirstOrDefault(found => found.Rimd is RimdPlus op && op.Equals(Operations[i]));
            Enable(operations[i], found?.Command, found is null ? "No " + Operations[i].Name.ToLowerInvariant() : $"{found.Name} {found.Count.ToString("N0", CultureInfo.CurrentCulture)}: {found.ToolTip}");
        }
        ((ContentControl)cycle.Content).SetCurrentValue(
            ContentControl.ContentProperty, cyclic == true && CallsItself ? CallsItselfIcon : CycleIcon);
        // Only a confirmed cycle gets a command. A null ReachesItself means the probe has not
        // finished, and false shows "No cycle". When the repository calls itself, the probed Cycle
        // text is shown on its own, falling back to "Calls itself".
        Enable(
            cycle,
            cyclic == true ? CycleCommand : null,
            cyclic is null ? "Checking for a cycle" : cyclic == true ? (CallsItself ? Cycle ?? "Calls itself" : "Cycle: " + Cycle) : "No cycle");
        // Passing null removes any running fade. This keeps the opacity from being left part-way
        // through an animation when the strip updates while it is already visible.
        BeginAnimation(OpacityProperty, fade ? new DoubleAnimation(0, 1, FadeDuration) : null);
    }
}
