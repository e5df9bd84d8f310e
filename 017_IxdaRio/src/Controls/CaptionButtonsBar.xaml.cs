/*
 * Title-bar control whose buttons minimize the window that hosts it, toggle it between maximized
 * and normal, or close it, looking the window up through Window.GetWindow on each click. Closing
 * follows a fixed precedence: a set CloseCommand makes the click handler do nothing, otherwise a
 * CloseClick delegate is called, otherwise the window is closed. On load, ShowCaptionButtons is
 * copied from the host window's WindowViewModel when that is the window's data context.
 */
using IxdaRio.Mvvm.ViewModels.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdaRio.Controls
{
    /// <summary>
    /// Custom title bar buttons.
    /// </summary>
    public partial class CaptionButtonsBar : UserControl
    {
        /// <summary>
        /// Stored as a dependency property that holds a plain delegate, so it can be set from XAML
        /// or bindings; the click handler calls it directly, not as a routed event.
        /// </summary>
        public static readonly DependencyProperty CloseClickProperty = DependencyProperty.Register(nameof(CloseClick), typeof(RoutedEventHandler), typeof(CaptionButtonsBar));
        public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register(nameof(CloseCommand), typeof(ICommand), typeof(CaptionButtonsBar));

        /// <summary>
        /// Occurs when the close button is pressed. If you provide a command, it will be invoked instead of this event.
        /// </summary>
        public RoutedEventHandler CloseClick
        {
            get
            {
                return (RoutedEventHandler)this.GetValue(CloseClickProperty);
            }
            set
            {
                this.SetValue(CloseClickProperty, value);
            }
        }

        /// <summary>
        /// Command to execute when the close button is pressed.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return (ICommand)this.GetValue(CloseCommandProperty);
            }
            set
            {
                this.SetValue(CloseCommandProperty, value);
            }
        }

        /// <summary>
        /// Plain auto-property; OnLoaded overwrites it once from the window's view model, and the
        /// change raises no notification.
        /// </summary>
        public bool ShowCaptionButtons { get; set; }

        public bool RoundingEnabled { get; set; } = true;

        public CaptionButtonsBar()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (Window.GetWindow(this)?.DataContext is WindowViewModel viewModel)
            {
                ShowCaptionButtons = viewModel.ShowCaptionButtons;
            }
        }

        private void MinimizeButton_OnClick(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window is not null)
            {
                window.WindowState = WindowState.Minimized;
            }
        }

        /// <summary>
        /// Maximized goes to Normal; any other state, including Minimized, goes to Maximized.
        /// </summary>
        private void ResizeButton_OnClick(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window is not null)
            {
                window.WindowState = window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A non-null CloseCommand short-circuits both the CloseClick delegate and the default
            // window close.
            if (this.CloseCommand != null)
            {
                return;
            }
            if (CloseClick != null)
            {
                this.CloseClick(sender, e);
                return;
            }
            // With no handler supplied, close the host window, or do nothing when the control is
            // not inside a window.
            Window.GetWindow(this)?.Close();
        }
    }
}
