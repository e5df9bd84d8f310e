/*
 * Backs the settings page by gathering every card and expander in its logical tree into a cached
 * list. It then filters what is shown, either by a search query or, when the query is empty, by
 * the context of the hosting window. Both filters collapse elements through Hide, which records
 * each element's original visibility so ShowHidden can restore it before the next pass. Changes to
 * SearchText, SettingsContext or UseContextualSettings each rerun UpdateVisibility. On load the
 * page resolves its view model, derives its context from the owning window and answers navigation
 * requests through Reveal.
 */
using System;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Messaging;
using IxdaRio.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.Helpers;
using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;
using IxdaRio.Windows;
using System.Collections.Frozen;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.Settings)]
public partial class SettingsPage : ISettingsCatalog
{
    /// <summary>
    /// Fills the tag list with every SettingsTag value in enum order and wraps it in a
    /// ListCollectionView; the view has no filter until SetupContextViewFilter runs after a context
    /// or flag change.
    /// </summary>
    public SettingsPage()
    {
        InitializeComponent();

        ObservableCollection<SettingsTag> tags = new();
        foreach (var tag in Enum.GetValues<SettingsTag>())
            tags.Add(tag);

        ContextualSettings = tags;
        ContextualSettingsView = new ListCollectionView(ContextualSettings);
    }

    private SettingsViewModel ViewModel => (SettingsViewModel)DataContext;
    
    private ObservableCollection<SettingsTag> ContextualSettings { get; }
    public CollectionView ContextualSettingsView { get; }
    
    #region ContextualSettings
    /// <summary>
    /// Defaults to Generic; a change recomputes HasContextualSettings, the tag view filter and
    /// element visibility.
    /// </summary>
    public static readonly DependencyProperty SettingsContextProperty =
        DependencyProperty.Register(
            nameof(SettingsContext),
            typeof(SettingsContext),
            typeof(SettingsPage),
            new PropertyMetadata(SettingsContext.Generic, OnSettingsContextChanged));

    [Category("Settings")]
    public SettingsContext SettingsContext
    {
        get => (SettingsContext)GetValue(SettingsContextProperty);
        set => SetValue(SettingsContextProperty, value);
    }

    private static void OnSettingsContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SettingsPage page)
            page.UpdateContextualSettingsPreferences();
    }
    #endregion

    #region UseContextualSettings
    /// <summary>
    /// When false, filtering acts as if the context were Generic so every setting shows, while the
    /// real SettingsContext is still kept for HasContextualSettings.
    /// </summary>
    public static readonly DependencyProperty UseContextualSettingsProperty =
        DependencyProperty.Register(
            nameof(UseContextualSettings),
            typeof(bool),
            typeof(SettingsPage),
            new PropertyMetadata(true, OnUseContextualSettingsChanged));

    [Category("Settings")]
    public bool UseContextualSettings
    {
        get => (bool)GetValue(UseContextualSettingsProperty);
        set => SetValue(UseContextualSettingsProperty, value);
    }

    private static void OnUseContextualSettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SettingsPage page)
            page.UpdateContextualSettingsPreferences();
    }
    #endregion

    #region HasContextualSettings
    /// <summary>
    /// Only written through SetCurrentValue in UpdateContextualSettingsPreferences: true whenever
    /// the context is anything but Generic, regardless of UseContextualSettings.
    /// </summary>
    public static readonly DependencyProperty HasContextualSettingsProperty =
        DependencyProperty.Register(
            nameof(HasContextualSettings),
            typeof(bool),
            typeof(SettingsPage),
            new PropertyMetadata(false));

    [Category("Settings")]
    public bool HasContextualSettings
    {
        get => (bool)GetValue(HasContextualSettingsProperty);
        set => SetValue(HasContextualSettingsProperty, value);
    }
    #endregion
    
    #region Settings Search

    private readonly PrismMessenger messenger = PrismMessenger.Application;
    
    /// <summary>
    /// Tags kept on screen when the context is Workspace; with an empty search, tags missing from
    /// the active context's list are hidden.
    /// </summary>
    private readonly ImmutableArray<SettingsTag> workspaceTags =
    [
        SettingsTag.Workspace,
        SettingsTag.Workspace_OpenWorkspace,
        SettingsTag.Workspace_PackageCache,
        SettingsTag.Workspace_Memcache,
        SettingsTag.Workspace_GraphDatabaseService,
        SettingsTag.Workspace_DeclarationToolTips,
        SettingsTag.Workspace_LanguageTranslation,
        SettingsTag.Workspace_FormattingAndBehavior,
        SettingsTag.Workspace_Window
    ];
    
    /// <summary>
    /// Tags kept on screen when the context is Usages.
    /// </summary>
    private readonly ImmutableArray<SettingsTag> usagesTags =
    [
        SettingsTag.FindUsages,
        SettingsTag.FindUsages_Optimization,
        SettingsTag.FindUsages_Window,
    ];
    
    /// <summary>
    /// Tags kept on screen when the context is Flows.
    /// </summary>
    private readonly ImmutableArray<SettingsTag> flowsTags =
    [
        SettingsTag.FindFlows,
        SettingsTag.FindFlows_Window,
    ];

    /// <summary>
    /// Every change reruns UpdateVisibility; a value of only whitespace behaves like an empty one
    /// because it is trimmed there.
    /// </summary>
    public static readonly DependencyProperty SearchTextProperty =
        DependencyProperty.Register(
            nameof(SearchText),
            typeof(string),
            typeof(SettingsPage),
            new PropertyMetadata("", OnSearchTextChanged));

    [Category("Settings")]
    public string SearchText
    {
        get => (string)GetValue(SearchTextProperty);
        set => SetValue(SearchTextProperty, value);
    }

    private static void OnSearchTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SettingsPage page)
            page.UpdateVisibility();
    }
    
    /// <summary>
    /// Pairs a collected card or expander with its searchable entry (null when it has no title),
    /// the expander that owns it and the heading it falls under; Expander is null for expanders
    /// themselves.
    /// </summary>
    private record SettingElement(
        FrameworkElement Element,
        SettingEntry? Entry,
        SettingsExpander? Expander,
        TextBlock? Heading);

    /// <summary>
    /// Becomes true only when a non-empty query matches no entry; an empty query resets it to
    /// false.
    /// </summary>
    public static readonly DependencyProperty HasNoMatchesProperty =
        DependencyProperty.Register(
            nameof(HasNoMatches),
            typeof(bool),
            typeof(SettingsPage),
            new PropertyMetadata(false));

    [Category("Settings")]
    public bool HasNoMatches
    {
        get => (bool)GetValue(HasNoMatchesProperty);
        set => SetValue(HasNoMatchesProperty, value);
    }

    /// <summary>
    /// Built once on first access and not rebuilt, so elements added to the tree afterwards are
    /// neither searched nor filtered.
    /// </summary>
    private IReadOnlyList<SettingElement>? settingElements;

    private IReadOnlyList<SettingElement> SettingElements => settingElements ??= CollectSettings();

    /// <summary>
    /// A titled element counts only if it, its owning expander and its heading are all Visible; a
    /// new list is built on each read.
    /// </summary>
    public IReadOnlyList<SettingEntry> Settings =>
    [
        .. SettingElements
            .Where(setting => setting.Entry is not null && IsShown(setting))
            .Select(setting => setting.Entry!)
    ];

    /// <summary>
    /// A null expander or heading passes, since a null Visibility matches the null pattern.
    /// </summary>
    private static bool IsShown(SettingElement setting) =>
        setting.Element.Visibility == Visibility.Visible &&
        (setting.Expander?.Visibility is null or Visibility.Visible) &&
        (setting.Heading?.Visibility is null or Visibility.Visible);

    /// <summary>
    /// Walks the logical tree depth-first in child order, so each element takes the most recent
    /// heading seen before it, even when that heading sat in an earlier sibling panel, because
    /// heading is shared by ref across the recursion.
    /// </summary>
    private List<SettingElement> CollectSettings()
    {
        List<SettingElement> found = [];
        TextBlock? heading = null;

        // A blank title yields null, so such elements are still listed and can be hidden but never
        // match a search; the section is the current heading's trimmed text, or empty before any
        // heading is seen.
        static SettingEntry? Entry(
            string? title,
            string? description,
            string? group,
            ref List<SettingElement> found,
            ref TextBlock? heading)
        {
            return string.IsNullOrWhiteSpace(title)
                ? null
                : new SettingEntry(heading?.Text.Trim() ?? "", group, title, description);
        }

        static void Collect(
            DependencyObject parent,
            SettingsExpander? expander,
            ref List<SettingElement> found,
            ref TextBlock? heading)
        {
            // Only TextBlocks whose Tag is a SettingsTag count as headings; other TextBlocks fall
            // through to the default branch and are scanned like containers.
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                switch (child)
                {
                    case TextBlock tb when tb.Tag is SettingsTag:
                        heading = tb;
                        break;
                    case SettingsExpander nested:
                        // An expander is recorded with no group and no owning expander, so it
                        // never inherits an outer expander's title.
                        found.Add(new SettingElement(
                            nested,
                            Entry(nested.Title, nested.Description, null, ref found, ref heading),
                            null,
                            heading));

                        // Options of a nested expander are grouped under the
                        // nested expander, not the outer one.
                        Collect(nested, nested, ref found, ref heading);
                        break;
                    // Cards are leaves whose children are not scanned. The description falls back
                    // to a string tooltip, and the group is the enclosing expander's title; e.g.
                    // card X in expander Y under heading Z becomes an entry with section Z, group
                    // Y and title X.
                    case SettingsCard card:
                        found.Add(new SettingElement(
                            card,
                            Entry(
                                card.Title,
                                card.Description ?? card.ToolTip as string,
                                expander?.Title,
                                ref found,
                                ref heading),
                            expander,
                            heading));
                        break;
                    // Any other element is transparent: its children are scanned with the same
                    // owning expander.
                    default:
                        Collect(child, expander, ref found, ref heading);
                        break;
                }
            }
        }

        // Starts at the page itself with no owning expander and no heading.
        Collect(this, null, ref found, ref heading);
        return found;
    }

    // Remember the original visibility exactly once per element and put that
    // back on restore: cleared when there was no local value, and the binding
    // itself when the value came from one (keeping it live instead of freezing it).
    private readonly Dictionary<FrameworkElement, object> hidden = [];

    /// <summary>
    /// Records the state only on the first hide, so a second hide in one pass cannot overwrite the
    /// original with Collapsed. The binding is checked first because the local value of a bound
    /// property is its binding expression, not the binding.
    /// </summary>
    private void Hide(FrameworkElement element)
    {
        if (hidden.ContainsKey(element))
            return;

        hidden[element] = BindingOperations.GetBindingBase(element, VisibilityProperty) ??
                          (object)element.ReadLocalValue(VisibilityProperty);

        element.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Afterwards no element counts as hidden, so UpdateVisibility starts each pass from the
    /// original state.
    /// </summary>
    private void ShowHidden()
    {
        foreach (var (element, original) in hidden)
        {
            if (original is BindingBase binding)
                element.SetBinding(VisibilityProperty, binding);
            else if (original == DependencyProperty.UnsetValue)
                element.ClearValue(VisibilityProperty);
            else
                element.SetValue(VisibilityProperty, original);
        }

        hidden.Clear();
    }

    // A match inside an expander keeps that expander on screen, and a matched
    // expander keeps all of its settings on screen.
    private void UpdateVisibility()
    {
        // Undo the previous pass first; otherwise elements hidden by an earlier query or context
        // would stay hidden.
        ShowHidden();

        var query = SearchText.Trim();

        // With no query the contextual filter applies: each irrelevant tag hides the heading or
        // element carrying it. E.g. in the Flows context, every tag except FindFlows and
        // FindFlows_Window is hidden.
        if (query.Length == 0)
        {
            var context = UseContextualSettings ? SettingsContext : SettingsContext.Generic;

            foreach (var tag in Enum.GetValues<SettingsTag>())
            {
                if (!IsContextRelevantSetting(context, tag))
                    Hide(FindTag(tag));
            }

            SetCurrentValue(HasNoMatchesProperty, false);
        }
        else
        {
            // Only elements whose entry reports a match are kept; untitled elements have no entry
            // and never match.
            var matches = SettingElements
                .Where(setting => setting.Entry?.Matches(query) == true)
                .ToList();

            // Expanders whose own title or description matched.
            var matchedExpanders = matches
                .Select(setting => setting.Element)
                .OfType<SettingsExpander>()
                .ToHashSet();

            // Expanders that own at least one matching card.
            var expandersWithMatches = matches
                .Select(setting => setting.Expander)
                .OfType<SettingsExpander>()
                .ToHashSet();

            foreach (var setting in SettingElements)
            {
                // An expander stays when it matched or owns a matching card; a card stays when it
                // matched or its owner matched. E.g. if only card C in expander E matches, E and C
                // stay and E's other cards are hidden.
                var keep = setting.Element is SettingsExpander e
                    ? matchedExpanders.Contains(e) || expandersWithMatches.Contains(e)
                    : setting.Entry?.Matches(query) == true ||
                      setting.Expander is { } owner && matchedExpanders.Contains(owner);

                if (!keep)
                    Hide(setting.Element);
            }

            // Show the matches
            foreach (var e in expandersWithMatches)
                e.IsExpanded = true;

            // Keep only the headings of sections which still show settings.
            foreach (var heading in SettingElements
                         .Select(setting => setting.Heading)
                         .OfType<TextBlock>()
                         .Distinct())
            {
                // A heading is hidden when every element under it was hidden in this pass;
                // elements under other headings pass the check trivially.
                if (SettingElements.All(setting =>
                        !ReferenceEquals(setting.Heading, heading) || hidden.ContainsKey(setting.Element)))
                    Hide(heading);
            }

            SetCurrentValue(HasNoMatchesProperty, matches.Count == 0);
        }
    }

    /// <summary>
    /// Detaches from the navigation event, which Page_OnLoaded subscribes to again on the next
    /// load.
    /// </summary>
    private void Page_OnUnloaded(object sender, RoutedEventArgs e) =>
        SettingsNavigation.Requested -= SettingsNavigation_OnRequested;

    private void SettingsNavigation_OnRequested(object? sender, EventArgs e) => TakeRequestedSetting();

    /// <summary>
    /// Does nothing until the page is inside a window, or when SettingsNavigation.Take yields
    /// nothing for that window.
    /// </summary>
    private void TakeRequestedSetting()
    {
        if (Window.GetWindow(this) is not { } window)
            return;

        if (SettingsNavigation.Take(window) is { } setting)
            Reveal(setting);
    }

    /// <summary>
    /// Looks up the collected element whose entry equals the requested one and ignores requests
    /// with no match. Clearing SearchText reruns UpdateVisibility at once, so the following check
    /// sees only the contextual filter's hidden elements.
    /// </summary>
    private void Reveal(SettingEntry setting)
    {
        if (SettingElements.FirstOrDefault(element => element.Entry == setting) is not { } found)
            return;

        // A search filter could be hiding the setting; reveal it regardless.
        SetCurrentValue(SearchTextProperty, "");

        // A contextual filter could still hide the setting. Rather than lose
        // the reveal, widen back to all settings.
        if (hidden.ContainsKey(found.Element) ||
            found.Expander is { } foundExpander && hidden.ContainsKey(foundExpander) ||
            found.Heading is { } foundHeading && hidden.ContainsKey(foundHeading))
            SetCurrentValue(UseContextualSettingsProperty, false);

        // A card inside a collapsed expander has no layout to scroll to, so its owner is opened
        // first.
        if (found.Expander is { } expander)
            expander.IsExpanded = true;

        // Let the expander's content render before measuring or scrolling to it.
        Dispatcher.InvokeAsync(() =>
        {
            var size = found.Element.RenderSize;
            // The rectangle reaches 48 pixels above and below the element so it is not left flush
            // with the viewport edge; e.g. a 200×40 card requests a 200×136 area starting 48 above
            // it.
            found.Element.BringIntoView(new Rect(
                0, -48,
                size.Width, size.Height + 96));

            FlashAdorner.Flash(found.Element);
        }, DispatcherPriority.Loaded);
    }

    /// Outlines a control with a border that holds still and then fades out.
    private sealed class FlashAdorner : Adorner
    {
        /// <summary>
        /// Two pixels wide, drawn with the accent brush chosen in Flash.
        /// </summary>
        private readonly Pen pen;

        /// <summary>
        /// Not hit-testable, so the outline never takes clicks meant for the control beneath it.
        /// </summary>
        private FlashAdorner(UIElement element, Brush brush) : base(element)
        {
            pen = new Pen(brush, 2);
            IsHitTestVisible = false;
        }

        /// <summary>
        /// Draws in the adorned element's own coordinates: an unfilled rounded rectangle over its
        /// full render size with corner radius 4.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext) =>
            drawingContext.DrawRoundedRectangle(
                null,
                pen,
                new Rect(AdornedElement.RenderSize),
                4,
                4);

        /// <summary>
        /// Does nothing when the element has no adorner layer above it.
        /// </summary>
        public static void Flash(FrameworkElement element)
        {
            if (AdornerLayer.GetAdornerLayer(element) is not { } layer)
                return;

            // Uses the accent brush if it resolves from the element's resources, otherwise the
            // system highlight brush.
            var adorner = new FlashAdorner(
                element,
                 element.TryFindResource("AccentFillColorDefaultBrush") as Brush
                 ?? SystemColors.HighlightBrush);

            layer.Add(adorner);

            // Keep the outline on the element while it moves, e.g. when its host
            // scrolls, updating the layer only while the element is visible and
            // its position has changed.
            var placed = element.TranslatePoint(new Point(), layer);
            // Runs on every rendered frame; it compares the element's origin in layer coordinates
            // with the last one and only then asks the layer to reposition this element's
            // adorners.
            EventHandler follow = (_, _) =>
            {
                if (!element.IsVisible)
                    return;

                var now = element.TranslatePoint(new Point(), layer);
                if (now == placed)
                    return;

                placed = now;
                layer.Update(element);
            };

            CompositionTarget.Rendering += follow;

            // Holds fully opaque for 1.5 seconds, then fades to transparent over 0.6 seconds, so
            // the outline lasts 2.1 seconds in all.
            var fade = new DoubleAnimation(1, 0, TimeSpan.FromMilliseconds(600))
            {
                BeginTime = TimeSpan.FromSeconds(1.5)
            };

            // Detaches the per-frame handler and removes the adorner when the fade ends, so each
            // flash cleans up after itself.
            fade.Completed += (_, _) =>
            {
                CompositionTarget.Rendering -= follow;
                layer.Remove(adorner);
            };

            adorner.BeginAnimation(OpacityProperty, fade);
        }
    }

    /// <summary>
    /// Resolves the view model in order: an existing SettingsViewModel, then one taken from a
    /// parent AppWorkspaceViewModel, then one from the main window's MainWindowViewModel.
    /// </summary>
    private void Page_OnLoaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is not SettingsViewModel)
        {
            if (!this.AssignParentDataContext<AppWorkspaceViewModel, SettingsViewModel>(x => x.App.GetSettingsViewModel()))
            {
                if (Application.Current.MainWindow is { DataContext: MainWindowViewModel main })
                    DataContext = main.GetSettingsViewModel();
            }
        }

        if (DataContext is SettingsViewModel settingsViewModel)
            settingsViewModel.DataAndPrivacy.Refresh();

        // Triggers OnSettingsContextChanged only if the derived context differs from the current
        // value.
        SetCurrentValue(SettingsContextProperty, GetSettingsContext());

        // Removing before adding keeps a single subscription when the page is loaded more than
        // once; the call after it picks up a request already pending for this window.
        SettingsNavigation.Requested -= SettingsNavigation_OnRequested;
        SettingsNavigation.Requested += SettingsNavigation_OnRequested;
        TakeRequestedSetting();
    }

    /// <summary>
    /// Both flags read the current context; HasContextualSettings ignores UseContextualSettings
    /// while the filter and visibility honour it.
    /// </summary>
    private void UpdateContextualSettingsPreferences()
    {
        SetCurrentValue(
            HasContextualSettingsProperty,
            SettingsContext != SettingsContext.Generic);

        SetupContextViewFilter(UseContextualSettings ? SettingsContext : SettingsContext.Generic);
        UpdateVisibility();
    }

    /// <summary>
    /// The filter captures the context value, so it must be reinstalled on each change; any item
    /// that is not a SettingsTag is excluded.
    /// </summary>
    private void SetupContextViewFilter(SettingsContext settingsContext)
    {
        ContextualSettingsView.Filter = item =>
        {
            if (item is SettingsTag tag)
                return IsContextRelevantSetting(settingsContext, tag);

            return false;
        };

        ContextualSettingsView.Refresh();
    }

    /// <summary>
    /// Unlisted contexts fall back to showing every tag, like Generic.
    /// </summary>
    private bool IsContextRelevantSetting(SettingsContext settingsContext, SettingsTag tag)
    {
        return settingsContext switch
        {
            SettingsContext.Generic => true,
            SettingsContext.Workspace => workspaceTags.Contains(tag),
            SettingsContext.Usages => usagesTags.Contains(tag),
            SettingsContext.Flows => flowsTags.Contains(tag),
            _ => true
        };
    }

    /// <summary>
    /// The workspace window check comes first, so a workspace window that also hosts a usages or
    /// flows page still yields Workspace; with no window ancestor the context stays Generic.
    /// </summary>
    private SettingsContext GetSettingsContext()
    {
        var context = SettingsContext.Generic;
        var ownerWindow = this.VisualAncestor<Window>();

        if (ownerWindow is not null)
        {
            context = ownerWindow switch
            {
                Windows.WorkspaceWindow => SettingsContext.Workspace,
                _ when ownerWindow.HasPageWithKind(PrismPageKind.FindUsagesPage) => SettingsContext.Usages,
                _ when ownerWindow.HasPageWithKind(PrismPageKind.FindFlowsPage) => SettingsContext.Flows,
                _ => SettingsContext.Generic
            };
        }

        return context;
    }
    
    /// Finds the visual for a settings tag, either a header or a card.
    private FrameworkElement FindTag(SettingsTag tag) =>
        SettingElements
            .SelectMany(setting => new FrameworkElement?[] { setting.Element, setting.Heading })
            .OfType<FrameworkElement>()
            .First(element => element.Tag is SettingsTag t && t == tag);

    #endregion
}
