/*
 * Shows message boxes, toast dialogs and exception dialogs centred over an owner window, and plays
 * a sound resource. The toast and exception paths queue their work on the owner window's
 * dispatcher. There they close any earlier toast held by the weak toastWindowRef, load a window
 * from xamlResources, fill it with the message and show it modally. Every window built this way
 * goes through registerWindowEventHandlers. That closes the toast again when the window moves,
 * resizes, changes state or closes, and attaches help handlers keyed by resource path and postfix.
 * Log lines carry descriptor.
 */
using String = System.String;
using System;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using IxdaRio.ViewModel;

namespace IxdaRio
{
    [Serializable]
    public partial class DialogService : IDialogService
    {
        /// <summary>
        /// Returns a new service bound to another owner window that shares the same xamlResources
        /// and logger, so its toasts centre over that window and are owned by it.
        /// </summary>
        IDialogService IDialogService.ForWindow(Window window) => new DialogService(xamlResources, window, logger);

        /// <summary>
        /// Shows a standard message box synchronously on the calling thread, unlike the
        /// ToastMessage overload, which queues its work on the owner's dispatcher.
        /// </summary>
        void IDialogService.Toast(string caption, string message, MessageBoxImage icon)
        {
            logger.Debug("{descriptor:l}.Toast(MessageBox)", descriptor);

            MessageBox.Show(message, caption, MessageBoxButton.OK, icon);
        }

        void IDialogService.Toast(string caption, ToastMessage message, ToastKind kind)
        {
            logger.Debug("{descriptor:l}.Toast(kind={kind})", descriptor, kind);

            // Runs later on the owner's dispatcher thread and closes any toast still held by
            // toastWindowRef before building the new one.
            Action callback = () =>
            {
                this.closeToastWindow();

                var owner = ownerWindow;

                // Error and Success each get their own XAML window; every other kind falls back to
                // the generic message window.
                var resourcePath =
                    kind.Equals(ToastKind.Error) ? "Windows/FailureWindow.xaml"
                    : kind.Equals(ToastKind.Success) ? "Windows/SuccessWindow.xaml"
                    : "Windows/MessageWindow.xaml";

                void showNewWindow()
                {
                    var window = xamlResources.instantiatedWindow(resourcePath);

                    window.Icon = xamlResources.icons.success;

                    // Centres the toast on the owner. With owner Left 100 and Width 800 and a
                    // window Width of 400, Left becomes 100 + (800 - 400) / 2 = 300; Top is
                    // derived the same way from the heights.
                    window.Left = owner.Left + ((owner.Width - window.Width) / 2.0);
                    window.Top = owner.Top + ((owner.Height - window.Height) / 2.0);

                    window.Owner = owner;

                    // Postfix handed to the help handlers, chosen from the kind the same way as
                    // the resource path.
                    var defaultPostfix =
                        kind.Equals(ToastKind.Error) ? "OperationFailure"
                        : kind.Equals(ToastKind.Success) ? "OperationSuccess"
                        : "MessageDialog";

                    this.registerWindowEventHandlers(window, resourcePath, FSharpOption<string>.Some(defaultPostfix));

                    var text = new TextBlock();
                    // A Text message becomes the TextBlock's text and a UI message is embedded as
                    // an inline element; any other case leaves the block empty.
                    if (message is ToastMessage.Text plain)
                        text.Text = plain.Item;
                    else if (message is ToastMessage.UI ui)
                        text.Inlines.Add(new InlineUIContainer(ui.Item));

                    text.HorizontalAlignment = HorizontalAlignment.Stretch;
                    text.VerticalAlignment = VerticalAlignment.Stretch;
                    text.TextWrapping = TextWrapping.Wrap;
                    text.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);

                    var scrollViewer = new ScrollViewer
                    {
                        CanContentScroll = true, // content UIElement scrolls rather than the logical one
                        HorizontalAlignment = HorizontalAlignment.Left,
                        VerticalAlignment = VerticalAlignment.Top,
                        HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                        VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                        Content = text
                    };

                    // put the message textblock into the grid
                    var grid = (Grid)window.Content;
                    // Requires the XAML root content to be a Grid, otherwise the cast throws.
                    // Inserting at index 0 puts the scroller first in Children, below later
                    // children that share its cell.
                    grid.Children.Insert(0, scrollViewer);

                    // set window title
                    if (caption != null)
                    {
                        window.Title = caption;
                    }
                    else
                    {
                        // Reached only for a null caption; an empty or whitespace caption is kept
                        // as the title.
                        window.Title = "Message";
                    }

                    // set owner
                    window.Owner = owner;

                    // show our view
                    window.ShowDialog();
                }
                // end of showNewWindow()

                showNewWindow();
            };

            // Skips the toast only when the caption is null or whitespace and the message also
            // reports IsEmpty. A null caption with an empty message returns early, but a caption
            // of "Saved" with an empty message still shows a window.
            var isEmpty = String.IsNullOrWhiteSpace(caption) ? message.IsEmpty : false;

            // more lenient user experience
            if (isEmpty)
            {
                logger.Debug("{descriptor:l}.Toast - nothing to see", descriptor);
                return;
            }

            // Queues the callback and returns without waiting, so Toast can be called from any
            // thread and does not block on the modal ShowDialog inside the callback.
            _ = ownerWindow.Dispatcher.InvokeAsync(callback, DispatcherPriority.Normal);
        }

        void IDialogService.RegisterEventHandlers(Window window, string resourcePath)
        {
            // Passes null for the postfix, which FSharpOption treats as None, so the help handlers
            // get no default postfix.
            this.registerWindowEventHandlers(window, resourcePath, null);
        }

        void IDialogService.PlaySound(PrismSound sound)
        {
            try
            {
                logger.Debug("{descriptor:l}.PlaySound {sound}", descriptor, sound);

                // The same wav resource is opened for every PrismSound value; the argument appears
                // only in the log messages.
                var wavStream = xamlResources.loader.OpenStream("Sounds\\582970__soundauthor__mission-successful.wav");
                var simpleSound = new SoundPlayer(wavStream);

                // SoundPlayer.Play plays on another thread; errors from opening or loading the
                // stream are caught below and logged instead of thrown.
                simpleSound.Play();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "{descriptor:l} Failed to play sound {sound}", descriptor, sound);
            }
        }

        void IDialogService.ExceptionToast(string message, Exception ex)
        {
            logger.Debug("{descriptor:l}.ExceptionToast(...)", descriptor);

            Action callback = () =>
            {
                // Shares the toast slot: any toast held by toastWindowRef is closed before the
                // exception window is built.
                this.closeToastWindow();

                var resourcePath = "Windows/ExceptionWindow.xaml";

                var window = xamlResources.instantiatedWindow(resourcePath);

                window.Icon = xamlResources.icons.success;

                window.Left = ownerWindow.Left + ((ownerWindow.Width - window.Width) / 2.0);
                window.Top = ownerWindow.Top + ((ownerWindow.Height - window.Height) / 2.0);

                window.Owner = ownerWindow;

                var defaultPostfix = "Exception";
                this.registerWindowEventHandlers(window, resourcePath, FSharpOption<string>.Some(defaultPostfix));

                var details = new TextBlock { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Top, TextWrapping = TextWrapping.Wrap };
                details.Inlines.Add(new Run("Details:"));
                details.Inlines.Add(new LineBreak());
                details.Inlines.Add(new Run(ex.ToString()));
                // Replaces the XAML window's whole content with a scrollable block holding a
                // "Details:" label and ex.ToString(), which includes the exception type, message
                // and stack trace.
                window.Content = new ScrollViewer { Content = details, VerticalAlignment = VerticalAlignment.Top };

                // set window title
                if (String.IsNullOrWhiteSpace(message))
                {
                    // A null or whitespace message falls back to this fixed title.
                    window.Title = "Exception";
                }
                else
                {
                    window.Title = message;
                }

                // set owner
                window.Owner = ownerWindow;

                // show our view
                window.ShowDialog();
            };

            // Queued on the owner's dispatcher like Toast, so the modal window is created on that
            // window's thread and the caller does not wait.
            _ = ownerWindow.Dispatcher.InvokeAsync(callback, DispatcherPriority.Normal);
        }

        bool IDialogService.ConfirmDialog(string caption, string question)
        {
            logger.Debug("{descriptor:l}.ConfirmDialog({caption})", descriptor, caption);

            var result =
                MessageBox.Show(question, caption,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

            // MessageBox.Show blocks until the user answers; only Yes yields true, and any other
            // result gives false.
            return result == MessageBoxResult.Yes;
        }

        // TOAST METHODS + MEMBERS

        internal void closeToastWindow()
        {
            // A null result means there is nothing to close; otherwise the wrapped window is
            // closed, and any exception from Close is logged rather than thrown.
            var window = MemoryManagement.tryGetTarget(toastWindowRef);
            if (window != null)
            {
                try
                {
                    window.Value.Close();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "{descriptor:l} Could not close old toast window", descriptor);
                }
            }
        }

        internal void handleToastSensitiveEvents(Window window, string resourcePath)
        {
            // Moving, resizing, changing state or closing the window each queue closeToastWindow
            // on the owner's dispatcher, so the close runs after the current event handler
            // returns. A failure while subscribing is logged, and the remaining subscriptions are
            // skipped.
            try
            {
                // set up event handlers
                window.LocationChanged += (_, _) =>
                    ownerWindow.Dispatcher.InvokeAsync(() => this.closeToastWindow());

                window.SizeChanged += (_, _) =>
                    ownerWindow.Dispatcher.InvokeAsync(() => this.closeToastWindow());

                window.StateChanged += (_, _) =>
                    ownerWindow.Dispatcher.InvokeAsync(() => this.closeToastWindow());

                window.Closed += (_, _) =>
                    ownerWindow.Dispatcher.InvokeAsync(() => this.closeToastWindow());

                logger.Verbose("{descriptor:l} registerd toast event handlers for window with resource path {resourcePath}", descriptor, resourcePath);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "{descriptor:l} failed to register toast event handlers on owner window with resource path {resourcePath}", descriptor, resourcePath);
            }
        }

        /// <summary>
        /// Applies both handler sets to every window this service builds: toast closing first, then
        /// help handlers keyed by resourcePath and docPostfix.
        /// </summary>
        internal void registerWindowEventHandlers(Window window, string resourcePath, FSharpOption<string> docPostfix)
        {
            // toast related event handlers on window
            this.handleToastSensitiveEvents(window, resourcePath);

            // help related event handlers on window
            this.handleWindowHelp(window, resourcePath, docPostfix);
        }

        // STATE

        internal XamlResources xamlResources;
        /// <summary>
        /// Window the toasts are centred on and owned by; its dispatcher runs all queued dialog
        /// work.
        /// </summary>
        internal Window ownerWindow;
        internal Serilog.ILogger logger;

        internal static int instanceCounter = 0;

        /// <summary>
        /// Label written at the start of every log message from this service.
        /// </summary>
        internal string descriptor;

        /// <summary>
        /// Held weakly, so this reference alone does not keep a toast window from being garbage
        /// collected; closeToastWindow reads it.
        /// </summary>
        internal WeakReference<Window> toastWindowRef;
    }
}
