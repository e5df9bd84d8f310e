using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using AttributeFilters;

namespace IxdaRio.ViewModel;

/// <summary>
/// The navigation history of a workspace for the view: back, forward and the history list.
/// Changes of the workspace's navigator are passed on as property changes of this view model.
/// </summary>
public sealed class NavigatorViewModel : ViewModel, IDisposable
{
    internal IAppWorkspace context;

    private readonly NotifyCollectionChangedEventHandler collectionChanged;
    private readonly PropertyChangedEventHandler propertyChanged;

    public NavigatorViewModel(IAppWorkspace context)
    {
        this.context = context;
        collectionChanged = new NavigatorBindings.NavigatorCollectionChangedForwarder { @this = this }.Invoke;
        propertyChanged = new NavigatorBindings.NavigatorPropertyChangedForwarder { @this = this }.Invoke;
        context.Navigator.CollectionChanged += collectionChanged;
        context.Navigator.PropertyChanged += propertyChanged;
    }

    public IEnumerable<HistoryLinkViewModel> History => Behaviors.Navigator.History(this);

    public ICommand GoBackCommand =>
        new FuncCommand(new NavigatorBindings.CanGoBackPredicate { @this = this }, new NavigatorBindings.GoBackAction { @this = this });

    public ICommand GoForwardCommand =>
        new FuncCommand(new NavigatorBindings.CanGoForwardPredicate { @this = this }, new NavigatorBindings.GoForwardAction { @this = this });

    public ICommand GoToCurrentCommand =>
        new FuncCommand(new NavigatorBindings.HasCurrentPredicate { @this = this }, new NavigatorBindings.GoToCurrentAction { @this = this });

    /// <summary>
    /// Any change of the navigator's list is a change of <see cref="History"/>.
    /// </summary>
    internal void CollectionAction<T>(T sender, NotifyCollectionChangedEventArgs args) => OnPropertyChanged(nameof(History));

    /// <summary>
    /// The navigator's CanGoBack, CanGoForward, Index, ... are raised under the same names here.
    /// </summary>
    internal void PropertyAction<T>(T sender, PropertyChangedEventArgs args) => OnPropertyChanged(args.PropertyName);

    public void Dispose()
    {
        context.Navigator.CollectionChanged -= collectionChanged;
        context.Navigator.PropertyChanged -= propertyChanged;
    }
}

/// <summary>
/// One entry of the navigation history.
/// </summary>
public sealed class HistoryLinkViewModel : ViewModel
{
    internal IAppWorkspace context;
    internal Guid id;
    private readonly HistoryLink link;

    public HistoryLinkViewModel(IAppWorkspace context, HistoryLink link)
    {
        this.context = context;
        this.link = link;
        id = link.id;
    }

    public Vallavan.Semantics.SemanticAnalysis.Link Link => link.link;

    public DateTime Time => link.time;

    public bool IsCurrent
    {
        get
        {
            var current = context.Navigator.Current;
            return current != null && new NavigatorBindings.HistoryLinkMatcher { @this = this }.Invoke(current.Value);
        }
    }

    public ICommand NavigateCommand => FuncCommand.New(new Behaviors.Navigator.GoToHistoryLink(this));
}
