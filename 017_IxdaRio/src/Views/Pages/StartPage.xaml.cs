using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;

using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging.Messages;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;


namespace IxdaRio.Views.Pages;

/// <summary>One tool: what it is called and what it does, the one line shown under it.</summary>
public sealed class ToolItemViewModel : ObservableObject
{
  /// <summary>
  /// Name and Description are set only here, so the item never changes after it is built and raises
  /// no change notifications.
  /// </summary>
  public ToolItemViewModel(string name, string description)
  {
    Name = name;
    Description = description;
  }

  public string Name { get; }
  public string Description { get; }
}

/// <summary>A titled group of tools.</summary>
public sealed class ToolCategoryViewModel : ObservableObject
{
  /// <summary>
  /// The list of tools is kept as given, so the category holds whatever the caller passed, in that
  /// order.
  /// </summary>
  public ToolCategoryViewModel(string name, IReadOnlyList<ToolItemViewModel> tools)
  {
    Name = name;
    Tools = tools;
  }

  public string Name { get; }
  public IReadOnlyList<ToolItemViewModel> Tools { get; }
}
