/*
 * Presents one version-control commit in the UI. The constructor stores the id, both messages, and
 * the author and committer signatures, then sets initState to 1; every getter checks that flag
 * before reading any field. Label gives a one-line name for the commit, and ToolTipUI builds a
 * formatted WPF text block showing all of its details.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public class CommitVersionViewModel : VersionInfoViewModel
    {
        internal string messageShort;
        internal string message;
        internal string id;
        internal Vallavan.FileSystem.VersionSignature committer;
        internal Vallavan.FileSystem.VersionSignature author;
        /// <summary>
        /// Stays 0 until the constructor's last step, and getters call FailInit while it is below
        /// 1.
        /// </summary>
        internal int initState;

        public CommitVersionViewModel(string id, string message, string messageShort, Vallavan.FileSystem.VersionSignature author, Vallavan.FileSystem.VersionSignature committer)
        {
            this.id = id;
            this.message = message;
            this.messageShort = messageShort;
            this.author = author;
            this.committer = committer;
            // Set last, after every field, so a getter reached during construction raises an
            // initialization error instead of reading unassigned fields.
            this.initState = 1;
        }

        /// <summary>
        /// The trimmed short message; a commit without one is labelled by its id.
        /// </summary>
        public override string Label
        {
            get
            {
                if (initState < 1)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }

                // Example: a short message of "  Fix parser\n" gives "Fix parser", and a null one
                // gives the id, which may itself be null. An empty or whitespace-only short
                // message is not null, so it yields an empty label rather than the id.
                return messageShort != null ? messageShort.Trim() : id;
            }
        }

        public override TextBlock ToolTipUI
        {
            get
            {
                if (initState < 1)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }

                // A new element is built on every read, so each caller gets its own TextBlock.
                // Labels are gray Runs, and values are default-coloured Runs that follow a ": "
                // separator.
                var ttui = new TextBlock();
                {
                    var x = new Run("Version control commit.");
                    x.Foreground = Brushes.Gray;
                    // head is the same Run as x, and only this header gets the DemiBold weight.
                    // The two line breaks after it leave a blank line under the header.
                    var head = x;
                    head.FontWeight = FontWeights.DemiBold;
                    ttui.Inlines.Add(head);
                    ttui.Inlines.Add(new LineBreak());
                    ttui.Inlines.Add(new LineBreak());
                }

                // The id and the two messages each add a line only when they are non-null; an
                // empty string still adds a line with an empty value.
                if (this.id != null)
                {
                    {
                        var x = new Run("Id");
                        x.Foreground = Brushes.Gray;
                        ttui.Inlines.Add(x);
                    }
                    ttui.Inlines.Add(new Run(": "));
                    ttui.Inlines.Add(new Run(id));
                    ttui.Inlines.Add(new LineBreak());
                }

                if (this.messageShort != null)
                {
                    {
                        var x = new Run("Short message");
                        x.Foreground = Brushes.Gray;
                        ttui.Inlines.Add(x);
                    }
                    ttui.Inlines.Add(new Run(": "));
                    // Trimming through a span gives the same text as string.Trim, so "  msg "
                    // becomes "msg".
                    ttui.Inlines.Add(new Run(messageShort.AsSpan().Trim().ToString()));
                    ttui.Inlines.Add(new LineBreak());
                }

                if (message != null)
                {
                    {
                        var x = new Run("Message");
                        x.Foreground = Brushes.Gray;
                        ttui.Inlines.Add(x);
                    }
                    ttui.Inlines.Add(new Run(": "));
                    ttui.Inlines.Add(new Run(message.AsSpan().Trim().ToString()));
                    ttui.Inlines.Add(new LineBreak());
                }

                // Unlike the lines above, the author and committer sections are always written. A
                // null Name or Email shows as an empty value, because AsSpan on a null string
                // gives an empty span.
                ttui.Inlines.Add(new LineBreak());
                {
                    var x = new Run("Author");
                    x.Foreground = Brushes.Gray;
                    ttui.Inlines.Add(x);
                }
                ttui.Inlines.Add(new LineBreak());
                {
                    var x = new Run("- Name");
                    x.Foreground = Brushes.Gray;
                    ttui.Inlines.Add(x);
                }
                ttui.Inlines.Add(new Run(": "));
                ttui.Inlines.Add(new Run(author.Name.AsSpan().Trim().ToString()));
                ttui.Inlines.Add(new LineBreak());
                {
                    var x = new Run("- E-mail");
                    x.Foreground = Brushes.Gray;
                    ttui.Inlines.Add(x);
                }
                ttui.Inlines.Add(new Run(": "));
                ttui.Inlines.Add(new Run(author.Email.AsSpan().Trim().ToString()));
                ttui.Inlines.Add(new LineBreak());
                {
                    var x = new Run("- When");
                    x.Foreground = Brushes.Gray;
                    ttui.Inlines.Add(x);
                }
                ttui.Inlines.Add(new Run(": "));
                // The timestamp is formatted by Vallavan.Basis.Text.ToText and is not trimmed.
                ttui.Inlines.Add(new Run(Vallavan.Basis.Text.ToText(author.When)));
                ttui.Inlines.Add(new LineBreak());
                // The second break leaves a blank line between the author and committer sections;
                // the tooltip ends after the committer's When line.
                ttui.Inlines.Add(new LineBreak());
                {
                    var x = new Run("Committer");
                    x.Foreground = Brushes.Gray;
                    ttui.Inlines.Add(x);
                }
                ttui.Inlines.Add(new LineBreak());
                {
                    var x = new Run("- Name");
                    x.Foreground = Brushes.Gray;
                    ttui.Inlines.Add(x);
                }
                ttui.Inlines.Add(new Run(": "));
                ttui.Inlines.Add(new Run(committer.Name.AsSpan().Trim().ToString()));
                ttui.Inlines.Add(new LineBreak());
                {
                    var x = new Run("- E-mail");
                    x.Foreground = Brushes.Gray;
                    ttui.Inlines.Add(x);
                }
                ttui.Inlines.Add(new Run(": "));
                ttui.Inlines.Add(new Run(committer.Email.AsSpan().Trim().ToString()));
                ttui.Inlines.Add(new LineBreak());
                {
                    var x = new Run("- When");
                    x.Foreground = Brushes.Gray;
                    ttui.Inlines.Add(x);
                }
                ttui.Inlines.Add(new Run(": "));
                ttui.Inlines.Add(new Run(Vallavan.Basis.Text.ToText(committer.When)));
                ttui.Inlines.Add(new LineBreak());

                return ttui;
            }
        }
    }
}
