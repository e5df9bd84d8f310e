/*
 * Models a piece of document text as one of two cases: a WPF flow-document Inline or an arbitrary
 * UIElement, each kept in a read-only field and exposed through Item. Static factories build the
 * cases, and IsInline, IsUI and Tag let callers branch on the case by runtime type check.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public abstract class TextContent
    {
        /// <summary>
        /// The internal constructor stops code outside this assembly from deriving new cases.
        /// </summary>
        internal TextContent()
        {
        }

        public static TextContent NewInline(System.Windows.Documents.Inline item)
        {
            return new TextContent.Inline(item);
        }

        public bool IsInline
        {
            get { return this is TextContent.Inline; }
        }

        public static TextContent NewUI(UIElement item)
        {
            return new TextContent.UI(item);
        }

        public bool IsUI
        {
            get { return this is TextContent.UI; }
        }

        public int Tag
        {
            // Anything that is not a UI case gets 0, so an Inline reports 0 and a UI reports 1.
            get { return this is TextContent.UI ? 1 : 0; }
        }

        public override string ToString()
        {
            // Uses F# "%+A" structured printing instead of hand-written text.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<TextContent, string>, Unit, string, string, TextContent>("%+A"))
                .Invoke(this);
        }

        public static TextContent Run(string text)
        {
            // Wraps plain text in a WPF Run, so Run("hi") gives an Inline case whose Item is a Run
            // holding "hi".
            return NewInline(new System.Windows.Documents.Run(text));
        }

        [Serializable]
        public class Inline : TextContent
        {
            internal readonly System.Windows.Documents.Inline item;

            internal Inline(System.Windows.Documents.Inline item)
            {
                this.item = item;
            }

            public System.Windows.Documents.Inline Item
            {
                get { return item; }
            }
        }

        [Serializable]
        public class UI : TextContent
        {
            internal readonly UIElement item;

            internal UI(UIElement item)
            {
                this.item = item;
            }

            public UIElement Item
            {
                get { return item; }
            }
        }
    }
}
