using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.ViewModel;

namespace IxdaRio.Windows;

public partial class WorkspaceWindow
{
    /// <summary>
    /// Default left margin of the title navigation and of the search button in classic layout.
    /// </summary>
    private const double TitleNavigationGap = 12.0;
    /// <summary>
    /// Subtracted from the object panel's left edge so the navigation sits slightly left of the
    /// panel's glyphs.
    /// </summary>
    private const double TitleNavigationGlyphInset = 10.0;
    /// <summary>
    /// Negative so the navigation is pulled back toward the compact hamburger button.
    /// </summary>
    private const double CompactTitleNavigationGap = -6.0;
    private const double CompactTitleSearchGap = 3.0;
    /// <summary>
    /// Free space required right of the search button before it counts as crowding the last column.
    /// </summary>
    private const double TitleSearchButtonGap = 16.0;

    /// <summary>
    /// Page whose object panel currently has the SizeChanged handler attached; kept so it can be
    /// detached on the next render.
    /// </summary>
    private ObjectPage? alignedObjectPage;

    public WorkspaceWindow()
    {
        this.InitializeComponent();
        this.ApplyMainMenuLayout();
        // The menu's width changes when items move between layouts, which the grid's SizeChanged
        // alone would not report.
        this.MainMenu.SizeChanged += this.TitleNavigation_Align;
        PrismSettings.Instance.PropertyChanged += this.Settings_PropertyChanged;
        this.PreviewKeyDown += this.CompactMenu_OpenByAccessKey;
        // The settings singleton outlives the window; unsubscribing on close stops it from keeping
        // a closed window alive.
        this.Closed += (_, _) => PrismSettings.Instance.PropertyChanged -= this.Settings_PropertyChanged;
        // Keyboard focus can be left on an element that no longer belongs to any presentation
        // source; take it back to the window when focus leaves it and when it is activated.
        this.IsKeyboardFocusWithinChanged += (_, e) =>
        {
            if (e.NewValue is bool focused && !focused)
            {
                // Deferred to Input priority so the focus change has settled before it is checked.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(this.RestoreLostKeyboardFocus));
            }
        };
        this.Activated += (_, _) => this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(this.RestoreLostKeyboardFocus));
    }

    private void RestoreLostKeyboardFocus()
    {
        // Only an active window without keyboard focus whose focused element is missing or
        // detached from any presentation source takes the focus back.
        if (this.IsActive && !this.IsKeyboardFocusWithin
                          && (Keyboard.FocusedElement is not DependencyObject focusedElement
                              || PresentationSource.FromDependencyObject(focusedElement) is null))
        {
            this.Focus();
        }
    }

    private void Settings_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(PrismSettings.UseCompactMainMenu))
        {
            this.ApplyMainMenuLayout();
        }
    }

    /// <summary>
    /// Swaps the classic main menu (<see cref="MainMenu"/>'s top-level items) with the compact
    /// hamburger button (<see cref="CompactMenuItem"/>)'s submenu according to
    /// <see cref="PrismSettings.UseCompactMainMenu"/>. The XAML itself stays in the classic layout.
    /// </summary>
    private void ApplyMainMenuLayout()
    {
        var useCompactMainMenu = PrismSettings.Instance.UseCompactMainMenu;
        var fromItems = useCompactMainMenu ? MainMenu.Items : this.CompactMenuItem.Items;
        var toItems = useCompactMainMenu ? this.CompactMenuItem.Items : this.MainMenu.Items;
        // The list is copied first because the source collection is modified inside the loop; the
        // hamburger item itself never moves.
        foreach (var item in fromItems.Cast<object>().Where(item => item != this.CompactMenuItem).ToList())
        {
            fromItems.Remove(item);
            toItems.Add(item);
        }
        // SetCurrentValue keeps any XAML bindings on these properties in place.
        this.CompactMenuItem.SetCurrentValue(UIElement.VisibilityProperty, useCompactMainMenu ? Visibility.Visible : Visibility.Collapsed);
        this.TitleSearchButton.SetCurrentValue(FrameworkElement.MarginProperty, new Thickness(
            useCompactMainMenu ? CompactTitleSearchGap : TitleNavigationGap, 0.0, 0.0, 0.0));
        // Re-align immediately so a just-toggled setting takes effect without waiting for the
        // next layout pass.
        this.TitleNavigation_Align(this, EventArgs.Empty);
    }

    /// <summary>
    /// Menu mnemonic: [ALT+letter] looks up the top-level menu item whose header access key
    /// matches the letter in the active layout. A matching item that is not
    /// <see cref="Visibility.Visible"/> consumes the key without opening anything; in classic
    /// mode a visible item is left to the menu's own access-key handling; in compact mode the
    /// hamburger's submenu is opened and then the matching item's submenu.
    /// </summary>
    private void CompactMenu_OpenByAccessKey(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.System || Keyboard.Modifiers != ModifierKeys.Alt
                                || e.SystemKey is < Key.A or > Key.Z)
        {
            return;
        }
        var compactMenuEnabled = PrismSettings.Instance.UseCompactMainMenu;
        // Key.A through Key.Z are contiguous, so Key.C gives 'C'.
        var letter = (char)('A' + ((int)e.SystemKey - (int)Key.A));
        var menu = (compactMenuEnabled ? this.CompactMenuItem.Items : this.MainMenu.Items)
            .OfType<MenuItem>()
            .FirstOrDefault(item => item != this.CompactMenuItem && AccessKeyOf(item) == letter);
        if (menu is null)
        {
            return;
        }
        // A hidden item must not be focused or opened; the keystroke is consumed instead.
        if (menu.Visibility != Visibility.Visible)
        {
            e.Handled = true;
            return;
        }
        if (!compactMenuEnabled)
        {
            return;
        }
        // Marked handled before opening so the menu's own access-key handling does not act on the
        // keystroke too.
        e.Handled = true;
        this.CompactMenuItem.Focus();
        this.CompactMenuItem.SetCurrentValue(MenuItem.IsSubmenuOpenProperty, true);
        // Loaded priority runs after the hamburger's submenu has been laid out, so the nested item
        // can take focus.
        this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, () =>
        {
            // Open the matching item's submenu once the hamburger's submenu is shown.
            menu.Focus();
            menu.SetCurrentValue(MenuItem.IsSubmenuOpenProperty, true);
        });
    }

    /// <summary>
    /// Upper-cased character following the first underscore of the item's header text
    /// (a string or an <see cref="AccessText"/>), i.e. its access key.
    /// </summary>
    private static char? AccessKeyOf(MenuItem item)
    {
        var text = item.Header is string header ? header
                 : item.Header is AccessText accessText ? accessText.Text
                 : null;
        var index = text?.IndexOf('_') ?? -1;
        // A trailing underscore, or no header text, yields null; "_File" yields 'F'.
        return index >= 0 && index + 1 < text.Length ? char.ToUpperInvariant(text[index + 1]) : null;
    }

    /// <summary>
    /// Places the title navigation right of the main menu. In compact layout it uses a fixed
    /// gap; in classic layout, while an <see cref="ObjectPage"/> shows its visible object
    /// panel, the navigation lines up with that panel's left edge (minus a glyph inset), but
    /// never closer to the menu than <see cref="TitleNavigationGap"/>. Afterwards the search
    /// button is fitted into the title grid.
    /// </summary>
    private void TitleNavigation_Align(object sender, EventArgs e)
    {
        // Right edge of the main menu in title-grid coordinates.
        var navLeft = this.MainMenu
            .TranslatePoint(new Point(this.MainMenu.ActualWidth, 0), this.TitleGrid)
            .X;
        var gap = TitleNavigationGap;
        if (PrismSettings.Instance.UseCompactMainMenu)
        {
            gap = CompactTitleNavigationGap;
        }
        else if (this.RootContentFrame.Content is ObjectPage objectPage
                 && objectPage.ObjectPanel is { IsVisible: true } objectPanel)
        {
            var glyphsLeft = objectPanel
                .TranslatePoint(new Point(0, 0), this.TitleGrid)
                .X;
            // Rounded to whole pixels. Example: panel at 300, inset 10, menu ending at 200 gives
            // gap 90; a result below 12 is raised to 12.
            gap = Math.Max(TitleNavigationGap, Math.Round(glyphsLeft - TitleNavigationGlyphInset - navLeft));
        }
        // The margin is only written when it changes, which avoids a layout pass each time this
        // runs.
        if (this.TitleNavigation.Margin.Left != gap)
        {
            this.TitleNavigation.SetCurrentValue(FrameworkElement.MarginProperty, new Thickness(gap, 0.0, 0.0, 0.0));
        }
        // The search-palette button is hidden when its right edge plus a fixed gap would reach
        // the title grid's last column; being hidden it keeps its space, so everything to its
        // left stays put.
        this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, this.FitTitleSearchButton);
    }

    private void RootContentFrame_OnContentRendered(object? sender, EventArgs e)
    {
        if (this.alignedObjectPage is not null)
        {
            // Detaches from the previous page so a page that is no longer shown does not keep
            // triggering alignment.
            this.alignedObjectPage.ObjectPanel.SizeChanged -= this.TitleNavigation_Align;
        }
        this.alignedObjectPage = this.RootContentFrame.Content as ObjectPage;
        if (this.alignedObjectPage is not null)
        {
            this.alignedObjectPage.ObjectPanel.SizeChanged += this.TitleNavigation_Align;
        }
        this.TitleNavigation_Align(sender, e);
    }

    private void FitTitleSearchButton()
    {
        var navRight = this.TitleSearchButton
            .TranslatePoint(new Point(this.TitleSearchButton.ActualWidth, 0), this.TitleGrid)
            .X;
        var titleWidth = this.TitleGrid.ActualWidth;
        var rightColumn = this.TitleGrid.ColumnDefinitions;
        // Example: grid 1000 wide with a last column 200 wide gives a boundary of 800; a button
        // ending past 784 is hidden.
        var buttonRightBoundary = titleWidth - rightColumn[^1].ActualWidth;
        // Hidden rather than Collapsed, so the button keeps its space and the layout does not
        // shift.
        this.TitleSearchButton.SetCurrentValue(UIElement.VisibilityProperty,
            navRight + TitleSearchButtonGap > buttonRightBoundary ? Visibility.Hidden : Visibility.Visible);
    }

    public AppWorkspaceViewModel? ViewModel => this.DataContext as AppWorkspaceViewModel;

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        // Lifts any maximum size so the explicit size set below is not clamped.
        this.SetCurrentValue(MaxWidthProperty, double.PositiveInfinity);
        this.SetCurrentValue(MaxHeightProperty, double.PositiveInfinity);
        if (SystemParameters.FullPrimaryScreenWidth > 1700)
        {
            // Fixed size only on wide screens; smaller screens keep the size declared in XAML.
            this.SetCurrentValue(WidthProperty, 1650.0);
            this.SetCurrentValue(HeightProperty, SystemParameters.MaximizedPrimaryScreenHeight - 100);
        }

        var rect = SystemParameters.WorkArea;
        // Centres the window in the work area. Example: a 1920-wide area and a 1650 window give
        // Left 135.
        this.SetCurrentValue(LeftProperty, (rect.Width - this.Width) / 2 + rect.Left);
        this.SetCurrentValue(TopProperty, (rect.Height - this.Height) / 2 + rect.Top);

        if (PrismSettings.Instance.OpenWorkspaceWindowMaximized)
        {
            this.SetCurrentValue(WindowStateProperty, WindowState.Maximized);
        }
        // Assumes the DataContext is a AppWorkspaceViewModel by the time the window has loaded.
        this.ViewModel!.SelectInitialPage();
    }

    private void RootContentFrame_OnNavigated(object? sender, NavigationEventArgs e)
    {
        // Pages whose kind cannot be determined leave the current selection unchanged.
        if (e.Content is Page page && PrismPages.TryKind(page) is var kindOption
                                   && FSharpOption<PrismPageKind>.get_IsSome(kindOption))
        {
            this.SelectPageKind(kindOption.Value);
        }
    }

    /// <summary>
    /// Selects the page-navigation item for <paramref name="pageKind"/> and deselects the others.
    /// </summary>
    private void SelectPageKind(PrismPageKind pageKind)
    {
        if (this.ViewModel?.Pages is not null)
        {
            foreach (var item in this.ViewModel.Pages)
            {
                item.IsSelected = item.PageKind == pageKind;
            }
        }
    }
}
