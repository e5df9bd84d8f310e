/*
 * Holds the small records the code view builds lines from, and the glue that turns a WPF Run into
 * a link to a declaration. DeclarationReferenceViewModel.Adorn hooks the Run's left-button release
 * to a handler from MakeDereferenceHandler. A handler such as DereferenceHandler calls back into
 * Dereference, which asks the workspace to navigate.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    /// <summary>One line of a code fragment: its start index in the whole text and its text.</summary>
    [Serializable]
    public sealed class SourceLine
    {
        internal readonly int startIndex;
        internal readonly string text;

        public SourceLine(int startIndex, string text)
        {
            this.startIndex = startIndex;
            this.text = text;
        }

        public int StartIndex => startIndex;

        public string Text => text;

        /// <summary>
        /// Gives just the text, so the line shows as its text wherever it is converted to a string.
        /// </summary>
        public override string ToString() => text;
    }

    /// <summary>The state the code-line pipeline steps share: the workspace, the node and the fragment.</summary>
    [Serializable]
    public sealed class PipeLine
    {
        internal readonly IAppWorkspace context;
        internal readonly NodePath nodePath;
        internal readonly CodeFragment codeFragment;

        public PipeLine(IAppWorkspace context, NodePath nodePath, CodeFragment codeFragment)
        {
            this.context = context;
            this.nodePath = nodePath;
            this.codeFragment = codeFragment;
        }
    }

    /// <summary>
    /// Makes a run of code text navigable: a click (with Ctrl unless left-click navigation is on)
    /// goes to the declaration the run refers to.
    /// </summary>
    [Serializable]
    public sealed class DeclarationReferenceViewModel
    {
        internal readonly IAppWorkspace context;
        internal readonly DeclarationReference declRef;
        internal readonly FSharpOption<Link> defaultSourceLink;

        public DeclarationReferenceViewModel(IAppWorkspace context, DeclarationReference declRef, FSharpOption<Link> defaultSourceLink)
        {
            this.context = context;
            this.declRef = declRef;
            this.defaultSourceLink = defaultSourceLink;
        }

        public DeclarationReference DeclarationReference => declRef;

        public void Dereference()
        {
            // The link is resolved against the workspace's symbol index at click time, with the
            // Load reload policy, and a navigation error is reported through a dialog.
            context.Dereference(new NavigationOptions(declRef.Link(context.SymbolIndex), ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
        }

        public void Adorn(Run run, FSharpOption<Link> sourceLinkOpt, FSharpOption<bool> leftClickToNavigate)
        {
            // An absent setting counts as true, so left-click navigation is on by default.
            bool leftClick = leftClickToNavigate == null || leftClickToNavigate.Value;
            // The run's own source link wins; without one, the default link given at construction
            // is used.
            FSharpFunc<RoutedEventArgs, Unit> navigate = MakeDereferenceHandler(this, sourceLinkOpt ?? defaultSourceLink, run);
            // The hand cursor shows only when a plain click navigates; otherwise the run's cursor
            // is cleared.
            run.Cursor = leftClick ? Cursors.Hand : null;
            run.MouseLeftButtonUp += (sender, args) =>
            {
                // With left-click navigation off, a click without Ctrl does nothing and stays
                // unhandled.
                if (leftClick || Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                {
                    navigate.Invoke(args);
                    // Marks the event handled after navigating, so it goes no further up the
                    // element tree.
                    args.Handled = true;
                }
            };
        }
    }

    [Serializable]
    internal sealed class DereferenceHandler : FSharpFunc<RoutedEventArgs, Unit>
    {
        public DeclarationReferenceViewModel @this;
        public FSharpOption<Link> sourceLinkOpt;

        internal DereferenceHandler(DeclarationReferenceViewModel @this, FSharpOption<Link> sourceLinkOpt)
        {
            this.@this = @this;
            this.sourceLinkOpt = sourceLinkOpt;
        }

        public override Unit Invoke(RoutedEventArgs args)
        {
            @this.Dereference();
            // F# represents unit as null, so this is the unit result.
            return null;
        }
    }
}
