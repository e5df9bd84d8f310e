using System.Windows;
using System.Windows.Controls.Primitives;
using CommunityToolkit.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging.Messages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages.Solution;

/// <summary>
/// Attached helper that resets a <see cref="ToggleButton"/> to <c>IsChecked = false</c>
/// whenever an <see cref="OpenObjectFromSolutionMessage"/> is received.
/// Used to visually "close" the compact search panel after the user has made a
/// selection, without touching the panel's view-model or host logic.
///
/// Only active when <c>CloseOnOpenObject.IsEnabled="True"</c> is set in XAML.
/// </summary>
public static class CloseOnOpenObject
{
   public static readonly DependencyProperty IsEnabledProperty =
    DependencyProperty.RegisterAttached(
     "IsEnabled",
     typeof(bool),
     typeof(CloseOnOpenObject),
     new PropertyMetadata(false, OnIsEnabledChanged));

  private static readonly DependencyProperty ReceiverProperty =
    DependencyProperty.RegisterAttached(
      "Receiver",
      typeof(Receiver),
      typeof(CloseOnOpenObject));

  public static bool GetIsEnabled(ToggleButton toggle) =>
    (bool)toggle.GetValue(IsEnabledProperty);

  public static void SetIsEnabled(ToggleButton toggle, bool value) =>
    toggle.SetValue(IsEnabledProperty, value);

  private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    if (d is not ToggleButton toggle) return;

    // Any existing receiver is detached before a new one is made, so toggling IsEnabled never
    // leaves two subscriptions or event handlers on one button.
    if (toggle.GetValue(ReceiverProperty) is Receiver existing)
    {
      existing.Detach();
      toggle.ClearValue(ReceiverProperty);
    }

    if ((bool)e.NewValue)
      toggle.SetValue(ReceiverProperty, new Receiver(toggle));
  }

  internal sealed class Receiver : IRecipient<OpenObjectFromSolutionMessage>
  {
    private readonly ToggleButton toggle;
    private PrismMessenger? messenger;

    public Receiver(ToggleButton toggle)
    {
      this.toggle = toggle;
      toggle.Loaded += OnLoaded;
      toggle.Unloaded += OnUnloaded;
      // If the button is already loaded, Loaded will not fire again, so registration happens at
      // once.
      if (toggle.IsLoaded) Register();
    }

    public void Detach()
    {
      toggle.Loaded -= OnLoaded;
      toggle.Unloaded -= OnUnloaded;
      Unregister();
    }

    public void Receive(OpenObjectFromSolutionMessage message)
    {
      // Uncheck when an object is opened.
      if (toggle.IsChecked == true)
        toggle.IsChecked = false;
    }

    private void OnLoaded(object sender, RoutedEventArgs e) => Register();

    /// <summary>
    /// Unregistering on Unload keeps the messenger from holding an unloaded button; Loaded
    /// registers it again.
    /// </summary>
    private void OnUnloaded(object sender, RoutedEventArgs e) => Unregister();

    private void Register()
    {
      // The guard makes a second Loaded harmless.
      if (messenger != null) return;
      // Without a window whose DataContext is AppWorkspaceViewModel, nothing is registered and
      // messages are never received until the next Loaded.
      if (Window.GetWindow(toggle)?.DataContext is not AppWorkspaceViewModel app) return;
      messenger = PrismMessenger.Workspace(app.Context.WorkspaceId);
      messenger.Register(this);
    }

    private void Unregister()
    {
      messenger?.Unregister(this);
      messenger = null;
    }
  }
}
