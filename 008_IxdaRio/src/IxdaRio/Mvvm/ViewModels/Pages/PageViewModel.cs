using IxdaRio.Mvvm.ViewModels;

namespace IxdaRio.Mvvm.ViewModels.Pages;

/// <summary>Base class for pages displayed in the master-detail navigation shell.</summary>
public class PageViewModel : ValidatingViewModel;
