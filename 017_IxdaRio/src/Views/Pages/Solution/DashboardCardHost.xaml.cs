namespace IxdaRio.Views.Pages.Solution;

using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

/// <summary>
/// A dashboard card: it hosts <see cref="CardContent"/> and collapses itself when its
/// <see cref="CardKey"/>'s visibility preference is off: collapsed rather than hidden, so
/// siblings reflow into the reclaimed space. In edit mode a Close button appears, unless the
/// card's <see cref="DashboardCardDefinition.IsLocked"/> flag is set, in which case the card
/// stays always-on and exposes no way to disable it.
/// </summary>
[ContentProperty(nameof(CardContent))]
public partial class DashboardCardHost : UserControl
{

  #region Dependency Properties

  /// <summary>
  /// Holds the widget shown inside the card chrome; null leaves the card body empty.
  /// </summary>
  public static readonly DependencyProperty CardContentProperty =
    DependencyProperty.Register(nameof(CardContent), typeof(object), typeof(DashboardCardHost), new PropertyMetadata(null));

  /// <summary>
  /// Links this host to one <see cref="DashboardCardCatalog"/> entry, by key rather than by widget,
  /// so a catalog pairing is edited one place only.
  /// </summary>
  public static readonly DependencyProperty CardKeyProperty =
    DependencyProperty.Register(nameof(CardKey), typeof(string), typeof(DashboardCardHost),
      new PropertyMetadata(string.Empty, OnCardKeyChanged));

  #endregion

  #region Private Fields

  private SolutionPageViewModel? _owner;

  #endregion

  #region Constructors

  /// <summary>
  /// Loaded and Unloaded pair up so the owner subscription is taken on attach and dropped on
  /// detach, which keeps a kept-alive page from holding stale handlers twice.
  /// </summary>
  public DashboardCardHost()
  {
    InitializeComponent();
    Loaded += OnLoaded;
    Unloaded += OnUnloaded;
  }

  #endregion

  #region Public Properties

  /// <summary>The card widget displayed inside the card chrome.</summary>
  public object CardContent
  {
    get { return GetValue(CardContentProperty); }
    set { SetValue(CardContentProperty, value); }
  }

  /// <summary>This host's card key in <see cref="DashboardCardCatalog"/>.</summary>
  public string CardKey
  {
    get { return (string)GetValue(CardKeyProperty); }
    set { SetValue(CardKeyProperty, value); }
  }

  #endregion

  #region Private Events

  private static void OnCardKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    => ((DashboardCardHost)d).RecomputeState();

  /// <summary>
  /// The owner is found only once the host is in the tree, since the page DataContext is not
  /// reachable from the constructor.
  /// </summary>
  private void OnLoaded(object sender, RoutedEventArgs e)
  {
    AttachToOwner(FindOwner());
    RecomputeState();
  }

  /// <summary>
  /// Passing null detaches from the current owner so an unloaded card no longer reacts to page
  /// changes.
  /// </summary>
  private void OnUnloaded(object sender, RoutedEventArgs e)
    => AttachToOwner(null);

  /// <summary>
  /// Same-owner calls return early, so repeated Loaded events never add a second handler.
  /// </summary>
  private void AttachToOwner(SolutionPageViewModel? owner)
  {
    if (ReferenceEquals(_owner, owner))
      return;

    if (_owner != null)
      _owner.PropertyChanged -= OnOwnerPropertyChanged;
    _owner = owner;
    if (_owner != null)
      _owner.PropertyChanged += OnOwnerPropertyChanged;
  }

  /// <summary>
  /// Only edit mode and the visibility version affect this card; other page properties are ignored.
  /// </summary>
  private void OnOwnerPropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName is nameof(SolutionPageViewModel.IsEditMode)
     or nameof(SolutionPageViewModel.CardVisibilityVersion))
      RecomputeState();
  }

  #endregion

  #region Private Methods

  /// <summary>
  /// Walks visual parents first and falls back to logical parents, returning the nearest ancestor
  /// whose DataContext is the page view model, or null if none is found.
  /// </summary>
  private SolutionPageViewModel? FindOwner()
  {
    // Card hosts are page-owned UserControls embedded in the page XAML, not in a Popup, so the
    // page DataContext is reachable through the ordinary visual/logical tree.
    for (DependencyObject cursor = this; cursor != null;
       cursor = VisualTreeHelper.GetParent(cursor) ?? LogicalTreeHelper.GetParent(cursor))
      if (cursor is FrameworkElement element && element.DataContext is SolutionPageViewModel owner)
        return owner;

    return null;
  }

  /// <summary>
  /// An empty key never counts as locked, and a key missing from the catalog is treated as
  /// unlocked.
  /// </summary>
  private void RecomputeState()
  {
    string key = CardKey;
    SolutionPageViewModel? owner = _owner;
    bool locked = !string.IsNullOrEmpty(key)
      && DashboardCardCatalog.TryGet(key) is DashboardCardDefinition definition
      && definition.IsLocked;

    // With no owner the card shows and offers no Close button, so a detached card is never hidden
    // by mistake.
    if (owner == null)
    {
      Visibility = Visibility.Visible;
      CloseButton.Visibility = Visibility.Collapsed;
      return;
    }

    Visibility = owner.IsCardVisible(key) ? Visibility.Visible : Visibility.Collapsed;
    CloseButton.Visibility = owner.IsEditMode && !locked ? Visibility.Visible : Visibility.Collapsed;
  }

  /// <summary>
  /// Does nothing when no owner is attached.
  /// </summary>
  private void CloseButton_Click(object sender, RoutedEventArgs e)
    => _owner?.HideCard(CardKey);

  #endregion

}
