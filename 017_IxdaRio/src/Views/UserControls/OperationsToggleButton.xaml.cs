using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using IxdaRio.Mvvm.ViewModels.Operation;

namespace IxdaRio.Views.UserControls;

/// <summary>
/// Interaction logic for OperationsToggleButton.xaml
/// </summary>
public partial class OperationsToggleButton : UserControl
{
  /// <summary>
  /// Bound by the XAML to the toggle action; a null default leaves the button without a command
  /// until one is set.
  /// </summary>
  public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
    nameof(Command), typeof(ICommand), typeof(OperationsToggleButton), new PropertyMetadata(default(ICommand))
  );

  [Category("Operations")]
  public ICommand Command
  {
    get => (ICommand)GetValue(CommandProperty);
    set => SetValue(CommandProperty, value);
  }

  /// <summary>
  /// Identifies the <see cref="ItemsSource"/> dependency property.
  /// </summary>
  public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
    nameof(ItemsSource), typeof(IEnumerable<OperationViewModel>), typeof(OperationsToggleButton),
    // Default to an empty array reference, not <c>null</c>.
    new PropertyMetadata(System.Array.Empty<OperationViewModel>())
  );

  /// <summary>
  /// The completable operations surfaced by this button's accordion.
  /// </summary>
  [Category("Operations")]
  public IEnumerable<OperationViewModel> ItemsSource
  {
    // The default is one shared empty array rather than null, so readers can enumerate without a
    // null check unless a binding assigns null.
    get => (IEnumerable<OperationViewModel>)GetValue(ItemsSourceProperty);
    set => SetValue(ItemsSourceProperty, value);
  }

  /// <summary>
  /// Identifies the <see cref="ProcessingCount"/> dependency property.
  /// </summary>
  public static readonly DependencyProperty ProcessingCountProperty = DependencyProperty.Register(
    nameof(ProcessingCount), typeof(int), typeof(OperationsToggleButton),
    new PropertyMetadata(0)
  );

  /// <summary>
  /// Number of operations currently being processed.
  /// </summary>
  [Category("Operations")]
  public int ProcessingCount
  {
    // Zero means nothing is processing; no range is enforced, so negative values pass through
    // unchanged.
    get => (int)GetValue(ProcessingCountProperty);
    set => SetValue(ProcessingCountProperty, value);
  }

  /// <summary>
  /// Pending-operations toggle; all layout and bindings live in the XAML.
  /// </summary>
  public OperationsToggleButton()
  {
    InitializeComponent();
  }
}
