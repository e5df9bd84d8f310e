/*
 * Backs an error window with an exception and a caller message, also exposing the stack trace and
 * whether details are expanded.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace IxdaRio.Mvvm.ViewModels.Windows
{
    public sealed partial class ExceptionMessageViewModel : WindowViewModel
    {
        private readonly Exception exception;
        private readonly string message;

        public ExceptionMessageViewModel(IEscapeClosesWindow escapeClosesWindow, Exception exception, string message, string? windowTitle = null)
            : base(escapeClosesWindow, windowTitle)
        {
            this.exception = exception;
            this.message = message;
        }

        /// <summary>
        /// A null, empty or whitespace-only message, e.g. " ", falls back to the exception's own
        /// message.
        /// </summary>
        public string ExceptionMessage => String.IsNullOrWhiteSpace(message) ? exception.Message : message;

        public string? StackTrace => exception.StackTrace;

        [ObservableProperty]
        private bool isDetailsExpanded;
    }
}
