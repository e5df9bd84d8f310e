using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Messaging;

using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging.Messages;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Navigation;
using IxdaRio.Theming;
using IxdaRio.ViewModel;
using IxdaRio.Views.Pages;
using IxdaRio.Views.UserControls;

namespace IxdaRio.Views.Windows;
/// <summary>
/// Interaction logic for WorkspaceWindow.xaml
/// </summary>
public partial class WorkspaceWindow : Window, IRecipient<OpenObjectFromSolutionMessage>
{
	private McpHostServiceViewModel? mcpHostServiceViewModel;
	private InteropReferencesViewModel? interopReferencesViewModel;
	// The search pages read their view model from the page's DataContext; each is made once per window.
	private FindCodeLinesViewModel? findCodeLinesViewModel;
	private FindTextConstantsViewModel? findTextConstantsViewModel;
	private PrismMessenger? workspaceMessenger;

	/// <summary>Gap kept between the search button and the title grid's last column.</summary>
	private const double TitleSearchButtonGap = 16d;

	public WorkspaceWindow()
	{
		InitializeComponent();
		// Refit the search button whenever the menu's size changes, since its right edge moves
		// with it.
		MainMenu.SizeChanged += TitleSearchButton_Fit;

		IsKeyboardFocusWithinChanged += (_, e) =>
		{
			// Deferred to Input priority so focus changes already queued settle before deciding
			// focus was really lost.
			if (e.NewValue is false)
				Dispatcher.BeginInvoke(
					System.Windows.Threading.DispatcherPriority.Input,
					RestoreLostKeyboardFocus);
		};
		// Activation can leave nothing focused, so the same check runs here.
		Activated += (_, _) =>
		{
			Dispatcher.BeginInvoke(
				System.Windows.Threading.DispatcherPriority.Input,
				RestoreLostKeyboardFocus);
		};
	}

	/// <summary>
	/// Recovers keyboard focus if the window is active but no element has a live,
	/// still-attached keyboard focus.
	/// </summary>
	private void RestoreLostKeyboardFocus()
	{
		if (!IsActive || IsKeyboardFocusWithin) return;

		// An element can keep logical keyboard focus after leaving the visual tree; without a
		// presentation source it cannot receive keys.
		var focused = Keyboard.FocusedElement as DependencyObject;
		var hasLiveFocus = focused is not null
			&& PresentationSource.FromDependencyObject(focused) is not null;
		if (hasLiveFocus) return;

		// Falls back to the window itself only when nothing live holds focus, so a valid focused
		// element is never stolen from.
		Focus();
	}

	/// <summary>
	/// Hides the search button whenever its right edge plus a small gap would reach
	/// into the title grid's last column.
	/// </summary>
	private void TitleSearchButton_Fit(object sender, SizeChangedEventArgs e)
	{
		// Right edge of the search button in title-grid coordinates, e.g. X 300 plus width 40
		// gives 340.
		var menuRight = TitleSearchButton
			.TranslatePoint(new(TitleSearchButton.ActualWidth, 0d), TitleGrid).X;

		var gridWidth = TitleGrid.ActualWidth;
		var trailing = TitleGrid.ColumnDefinitions;
		var trailingWidth = trailing[trailing.Count - 1].ActualWidth;
		var trailingLeft = gridWidth - trailingWidth;

		// With grid width 800 and last column 200, trailingLeft is 600, so a right edge up to 584
		// still fits.
		var fits = menuRight + TitleSearchButtonGap <= trailingLeft;

		// Hidden rather than Collapsed keeps the button's layout slot, so hiding it does not move
		// the menu and retrigger this handler; SetCurrentValue keeps any binding.
		TitleSearchButton.SetCurrentValue(VisibilityProperty, fits ? Visibility.Visible : Visibility.Hidden);
	}

	#region Properties

	/// <summary>
	/// Throws if DataContext is not an AppWorkspaceViewModel; every handler below relies on it.
	/// </summary>
	private AppWorkspaceViewModel Vm => (AppWorkspaceViewModel)DataContext;

	#endregion

	private void Window_Loaded(object sender, RoutedEventArgs e)
	{
		// Register with the workspace messenger
		workspaceMessenger = PrismMessenger.Workspace(Vm.Context.WorkspaceId);
		workspaceMessenger.Register(this);

		// Mark the object load page if there are parse errors or name errors;
		// parse errors also select it
		bool hasParseErrors = Vm.HasParseErrors;
		// A null object list counts as no name errors.
		bool hasNameErrors = Vm.StorageObjects?.Any(o => !o.HasName) ?? false;

		if ((hasParseErrors || hasNameErrors)
			&& Vm.Pages.TryFindPageByKind(PrismPageKind.ObjectLoadInfo, out var loadInfoItem))
		{
			// Parse errors select the page; name errors alone only flag a warning without
			// navigating.
			if (hasParseErrors) { loadInfoItem.HasError = true; loadInfoItem.IsSelected = true; }
			else { loadInfoItem.HasWarning = true; }
		}

		// Show the selected page
		RootContentFrame.NavigateToSelectedPage(Vm.Pages);
	}

	private void NavigationListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		// Selection changes raised while the window is still loading are ignored; Window_Loaded
		// navigates to the initial page instead.
		if (IsLoaded && sender is NavigationView navigationView)
		{
			if (navigationView.SelectedItem is PageNavigationItemViewModel pageNavigationItemViewModel)
			{
				if (pageNavigationItemViewModel.PageKind == PrismPageKind.Settings)
					NavigateToSettings();
				else if (pageNavigationItemViewModel.PageKind == PrismPageKind.McpServer)
					NavigateToMcpServer();
				else if (pageNavigationItemViewModel.PageKind == PrismPageKind.InteropReferences)
					NavigateToInteropReferences();
				else if (pageNavigationItemViewModel.PageKind == PrismPageKind.FindCodeLines)
					RootContentFrame.NavigateToPage(pageNavigationItemViewModel, findCodeLinesViewModel ??= new(Vm.Context));
				else if (pageNavigationItemViewModel.PageKind == PrismPageKind.FindTextConstants)
					RootContentFrame.NavigateToPage(pageNavigationItemViewModel, findTextConstantsViewModel ??= new(Vm.Context));
				else if (pageNavigationItemViewModel.PageKind is PrismPageKind.Usages or PrismPageKind.FindSystemFunctionUsages)
					RootContentFrame.NavigateToPage(pageNavigationItemViewModel, ObjectSearchViewModel(pageNavigationItemViewModel.PageKind)!);
				else if (pageNavigationItemViewModel.PageKind == PrismPageKind.SearchPalette)
					RootContentFrame.NavigateToPage(pageNavigationItemViewModel, PinnedSearchPalette());
				else
					RootContentFrame.NavigateToPage(pageNavigationItemViewModel);
			}
		}
	}

	/// <summary>Hides the solution panel, whether the overview or the solution view showed it.</summary>
	private void SolutionViewClose_Click(object sender, RoutedEventArgs e)
	{
		Vm.IsSolutionOverviewVisible = false;
		Vm.Context.IsSolutionViewVisible = false;
	}

	private void NavigateToSettings()
	{
		// A new settings view model is built on every visit.
		var settingsViewModel = new SettingsViewModel(Vm.Context.Application, this);

		var pageItemViewModel = Vm.Pages.First(p => p.PageKind == PrismPageKind.Settings);

		RootContentFrame.NavigateToPage(pageItemViewModel, settingsViewModel);
	}

	private void NavigateToMcpServer()
	{
		// Created once and reused so the server's state survives page switches; disposed in
		// OnClosed.
		mcpHostServiceViewModel ??= new(
			Vm.McpHostService,
			Vm.StoragePath,
			Vm.IsMirror,
			new PrismSettingsMcpServerPreferences());

		var pageItemViewModel = Vm.Pages.First(p => p.PageKind == PrismPageKind.McpServer);

		RootContentFrame.NavigateToPage(pageItemViewModel, mcpHostServiceViewModel);
	}

	private void NavigateToInteropReferences()
	{
		if (interopReferencesViewModel is null)
		{
			interopReferencesViewModel = new(Vm.Context);
			// Subscribed only on first creation so the handler is never attached twice.
			interopReferencesViewModel.PropertyChanged += (_, e) =>
			{
				if (e.PropertyName is nameof(InteropReferencesViewModel.IsWorking)
					or nameof(InteropReferencesViewModel.HasResults))
					ShowInteropScanStatus();
			};
		}

		var pageItemViewModel = Vm.Pages.First(p => p.PageKind == PrismPageKind.InteropReferences);

		RootContentFrame.NavigateToPage(pageItemViewModel, interopReferencesViewModel);
	}

	/// <summary>
	/// Marks the interop navigation item for the scan's current state, which remains
	/// visible when the downstream page is not selected.
	/// </summary>
	private void ShowInteropScanStatus()
	{
		// Local copy so the field is read once for the whole status check.
		var interopReferencesViewModel = this.interopReferencesViewModel;
		if (interopReferencesViewModel is null) return;

		var pageItemViewModel = Vm.Pages.FirstOrDefault(p => p.PageKind == PrismPageKind.InteropReferences);
		if (pageItemViewModel is null) return;

		// Work while scanning; Success once results exist or the scan found nothing; otherwise
		// Ready.
		pageItemViewModel.ActivityStatus = interopReferencesViewModel.IsWorking
			? PageActivityStatus.Work
			: (interopReferencesViewModel.HasResults || interopReferencesViewModel.IsEmpty)
				? PageActivityStatus.Success
				: PageActivityStatus.Ready;
	}

	protected override void OnClosed(EventArgs e)
	{
		mcpHostServiceViewModel?.Dispose();
		mcpHostServiceViewModel = null;
		// Unregister so the workspace messenger no longer holds this closed window.
		workspaceMessenger?.Unregister(this);
		base.OnClosed(e);
	}

	#region IRecipient<OpenObjectFromSolutionMessage> methods

	/// <summary>
	/// Programmatically selects the Objects page in the workspace navigation.
	/// </summary>
	public void SwitchToObjectsPage()
	{
		var objectsPage = Vm.Pages.FirstOrDefault(p => p.PageKind == PrismPageKind.Objects);
		if (objectsPage is not null && !objectsPage.IsSelected)
			objectsPage.IsSelected = true;
	}

	/// <summary>
	/// Switches the workspace navigation to the Objects page so the user can see a newly opened object,
	/// regardless of which page was previously active.
	/// </summary>
	void IRecipient<OpenObjectFromSolutionMessage>.Receive(OpenObjectFromSolutionMessage message)
	{
		// Page selection failures must not stop the dereference below.
		try
		{
			var objectsPage = Vm.Pages.FirstOrDefault(p => p.PageKind == PrismPageKind.Objects);
			if (objectsPage is not null && !objectsPage.IsSelected)
				objectsPage.IsSelected = true;
		}
		catch {/* Do nothing */}

		try
		{
			// Runs even when the page switch failed, so the message's object reference is always
			// released.
			message.Object.Dereference(ReloadPolicy.Load, null);
		}
		catch { /* Do nothing if object is disposed */ }
	}

	#endregion

	#region Theme

	/// <summary>
	/// WarnNotSupported only prompts the user; ChangeTheme applies the system theme in place.
	/// </summary>
	private readonly ThemeChangeHandlerKind ThemeChangeHandlerKind = ThemeChangeHandlerKind.WarnNotSupported;

	private void Window_SourceInitialized(object? sender, EventArgs e)
	{
		// Refresh theme state before hooking, so the first change is compared against current
		// values.
		ThemeHelper.update();

		NativeWindows.AddThemeChangedHook(this, HandleThemeChanged);
	}

	private void HandleThemeChanged()
	{
		void WarnNotSupported()
			=> ThemeChangePrompt.Show(this, Vm.Context.Application);

		ThemeHelper.update();

		switch (ThemeChangeHandlerKind)
		{

			case ThemeChangeHandlerKind.ChangeTheme:
				ApplySystemTheme();
				break;

			case ThemeChangeHandlerKind.WarnNotSupported:
				// Prompts only when the app reports the theme as changed.
				if (App.IsThemeChanged)
					WarnNotSupported();
				break;
		}
	}

	internal static void ApplySystemTheme()
	{
		var current = App.CurrentTheme;
		var theme = ThemeHelper.theme();
		// Avoids a full theme switch when the system theme already matches.
		if (!current.Equals(theme))
			App.ChangeTheme(theme);
	}

	#endregion
}
