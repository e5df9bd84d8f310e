/*
 * Presents an exception's text for display. ExceptionMessage uses the stored message when it is
 * not blank and otherwise falls back to the exception's own Message.
 */
using System;
using Serilog;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    [Serializable()]
    public class ExceptionMessageViewModel
    {
        public string ExceptionMessage
        {
            get { return string.IsNullOrWhiteSpace(this.message) ? this.ex.Message : this.message; }
        }

        string title;
        string message;
        Exception ex;
        bool isExpanded;
    }
}
