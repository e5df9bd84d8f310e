/*
 * Gives debugger views for the code containers, a view model for one source line, and small
 * function objects that wire WPF event handlers and code links. Each view wraps one container and
 * shows only the Position held in its item field. CodeLine cuts its text from a shared source
 * string by offset, and builds a WPF TextBlock once, caching it for later reads. The event helpers
 * attach or detach a handler on a MenuItem or a Run, and turn curried F# callbacks into WPF
 * RoutedEventHandler delegates. The link handlers act through the IAppWorkspace: one navigates to
 * a declaration, the other opens a transfer-fields dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        // ** Containers

        public abstract partial class Container
        {
            internal partial class DotOperatorContainerProxy
            {
                /// <summary>
                /// Reads the wrapped container's item field on every access, so the debugger sees
                /// the value the container holds at that moment rather than one captured when the
                /// view was built.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Wraps a SymbolOperatorContainer and shows only its item Position, so the debugger
            /// shows one value instead of the container's full member list.
            /// </summary>
            [SpecialName]
            internal class SymbolOperatorContainerDebugView
            {
                /// <summary>
                /// Hidden from the debugger's member list so the raw container does not show beside
                /// Item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SymbolOperatorContainer _obj;

                /// <summary>
                /// DynamicDependency keeps Container's public and non-public fields and properties
                /// from being trimmed, since Item reads a field the trimmer may not otherwise see
                /// used. The argument is stored as given; a null obj makes Item throw
                /// NullReferenceException when it is read.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public SymbolOperatorContainerDebugView(SymbolOperatorContainer obj) { _obj = obj; }

                /// <summary>
                /// The getter dereferences _obj each time, with no caching or null check.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Same shape as the symbol operator view, applied to a TextOperatorContainer.
            /// </summary>
            [SpecialName]
            internal class TextOperatorContainerDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TextOperatorContainer _obj;

                /// <summary>
                /// Stores the container without checks; trimming protection for Container is the
                /// same as in the other views.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public TextOperatorContainerDebugView(TextOperatorContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a SemicolonContainer; exposes only the stored item Position.
            /// </summary>
            [SpecialName]
            internal class SemicolonContainerDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SemicolonContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public SemicolonContainerDebugView(SemicolonContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a ColonContainer; exposes only the stored item Position.
            /// </summary>
            [SpecialName]
            internal class ColonContainerDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ColonContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public ColonContainerDebugView(ColonContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a CommaContainer; exposes only the stored item Position.
            /// </summary>
            [SpecialName]
            internal class CommaContainerDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CommaContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public CommaContainerDebugView(CommaContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a BracketContainer; exposes only the stored item Position.
            /// </summary>
            [SpecialName]
            internal class BracketContainerDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal BracketContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public BracketContainerDebugView(BracketContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a NumericLiteralContainer; the literal's value is not shown here,
            /// only its item Position.
            /// </summary>
            [SpecialName]
            internal class NumericLiteralContainerProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal NumericLiteralContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public NumericLiteralContainerProxy(NumericLiteralContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a DateTimeLiteralContainer, limited to the item Position.
            /// </summary>
            [SpecialName]
            internal class DateTimeLiteralContainerProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DateTimeLiteralContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public DateTimeLiteralContainerProxy(DateTimeLiteralContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a BooleanLiteralContainer, limited to the item Position.
            /// </summary>
            [SpecialName]
            internal class BooleanLiteralContainerProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal BooleanLiteralContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public BooleanLiteralContainerProxy(BooleanLiteralContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a TextLiteralContainer, limited to the item Position.
            /// </summary>
            [SpecialName]
            internal class TextLiteralContainerProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TextLiteralContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public TextLiteralContainerProxy(TextLiteralContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a BlanksContainer, limited to the item Position.
            /// </summary>
            [SpecialName]
            internal class BlanksContainerProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal BlanksContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public BlanksContainerProxy(BlanksContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a CommentContainer, limited to the item Position.
            /// </summary>
            [SpecialName]
            internal class CommentContainerProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CommentContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public CommentContainerProxy(CommentContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }

            /// <summary>
            /// Debugger view for a NewlineContainer, limited to the item Position.
            /// </summary>
            [SpecialName]
            internal class NewlineContainerProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal NewlineContainer _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Container))]
                [DebuggerNonUserCode]
                public NewlineContainerProxy(NewlineContainer obj) { _obj = obj; }

                [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
                [DebuggerNonUserCode]
                public Position Item { [DebuggerNonUserCode] get { return _obj.item; } }
            }
        }

        // ** View models

        // *** Code lines

        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public partial class CodeLine
        {
            /// <summary>
            /// The whole source text the line is cut from, not just this line; absoluteStartIndex
            /// is an offset into it, and Debug, StopPos and Text all take substrings of it.
            /// </summary>
            internal string source;
            /// <summary>
            /// Passed to CodeLineInlines when the UI is built; changing it after UI has been read
            /// does not affect the element already cached.
            /// </summary>
            internal bool showComments;
            internal System.Guid moduleId;
            internal IAppWorkspace context;
            /// <summary>
            /// Tokens of the line, enumerated again by every CreateUI call and every enumeration of
            /// Identifiers, so a lazy sequence is re-evaluated each time.
            /// </summary>
            internal IEnumerable<Container> containers;
            /// <summary>
            /// Offset of the line's first character in source; it must lie within source or the
            /// Substring calls throw ArgumentOutOfRangeException.
            /// </summary>
            internal int absoluteStartIndex;
            /// <summary>
            /// Empty (null) until UI is first read, then holds that element for the rest of the
            /// line's life; nothing here clears it.
            /// </summary>
            internal FSharpOption<UIElement> uiCache;
            internal int objectLineNo;
            internal int procedureLineNo;


            /// <summary>
            /// This builds a new TextBlock on every call and bypasses the cache used by UI. Each
            /// call also re-runs CodeLineInlines over every container.
            /// </summary>
            public UIElement CreateUI()
            {
                var textBlock = new System.Windows.Controls.TextBlock();
                // The inlines come from CodeLineInlines over this line, its containers and the
                // comment flag, and are appended in the order the sequence yields them.
                textBlock.Inlines.AddRange(CodeLineInlines(this, containers, showComments));
                return textBlock;
            }

            public UIElement UI { get {
                var this2 = this;

                // F# represents None as null, so a null check is how an empty cache is detected.
                if (this.uiCache != null) {
                    return this.uiCache.Value;
                }

                // The first read builds the element through CreateUI and stores it as Some; every
                // later read returns that same instance, unlike calling CreateUI directly.
                this.uiCache = FSharpOption<UIElement>.Some(this2.CreateUI());
                return this.uiCache.Value;
            } }

            /// <summary>
            /// Returns the raw line text up to the first carriage return, without calling
            /// StringTokenization.
            /// </summary>
            public string Debug()
            {
                // Searches from the line start, so carriage returns on earlier lines are not
                // found; a lone line feed does not end the line here.
                int stopPos = source.IndexOf('\r', absoluteStartIndex);

                // No carriage return after the start means the line runs to the end of source.
                if (stopPos == -1)
                {
                    return source.Substring(absoluteStartIndex);
                }

                // Length is stopPos minus the start. Example: source "ab\r\ncd" with start 0 finds
                // '\r' at 2 and returns "ab"; with start 4 no '\r' is found and "cd" is returned.
                return source.Substring(absoluteStartIndex, stopPos - absoluteStartIndex);
            }

            /// <summary>
            /// Plain stored value with no range check; it is set from outside this class.
            /// </summary>
            public int ObjectLineNo
            {
                get
                {
                    return objectLineNo;
                }

                set
                {
                    this.objectLineNo = value;
                }
            }

            /// <summary>
            /// Plain stored value with no range check, like ObjectLineNo.
            /// </summary>
            public int ProcedureLineNo
            {
                get
                {
                    return procedureLineNo;
                }

                set
                {
                    this.procedureLineNo = value;
                }
            }

            public int StartPos { get { return this.absoluteStartIndex; } }

            /// <summary>
            /// Computed on every read by StringTokenization.EndOfLine from the line start; it is
            /// not stored.
            /// </summary>
            public int StopPos { get { return StringTokenization.EndOfLine(this.source, this.absoluteStartIndex); } }

            /// <summary>
            /// Uses the same end as StopPos, so Text always equals the source between StartPos and
            /// StopPos; the end is recomputed here instead of reading StopPos.
            /// </summary>
            public string Text { get { return source.Substring(absoluteStartIndex, StringTokenization.EndOfLine(this.source, this.absoluteStartIndex) - absoluteStartIndex); } }


/// An enumeration of the identifiers appearing in the code line.
public IEnumerable<Identifier> Identifiers { get {
    // The identifiers of the line's identifier containers, in line order.
    return System.Linq.Enumerable.Select(System.Linq.Enumerable.OfType<Container.IdentifierContainer>(this.containers), container => container.item2);
} } }

        /// <summary>
        /// Adds a handler to a MenuItem's Click event; it is a one-argument F# function so it can
        /// be passed where F# code expects an add step.
        /// </summary>
        [Serializable]
        internal sealed class AddMenuItemClick : FSharpFunc<RoutedEventHandler, Unit>
        {
            public MenuItem menuItem;

            [DebuggerNonUserCode]
            internal AddMenuItemClick(MenuItem menuItem)
            {
                this.menuItem = menuItem;
            }

            /// <summary>
            /// Returns null, which is how the F# unit value appears in .NET.
            /// </summary>
            public override Unit Invoke(RoutedEventHandler eventDelegate)
            {
                menuItem.Click += eventDelegate; return null;
            }
        }

        /// <summary>
        /// Removes a handler from a MenuItem's Click event; removal only detaches a delegate equal
        /// to one that was added, meaning the same target and method.
        /// </summary>
        [Serializable]
        internal sealed class RemoveMenuItemClick : FSharpFunc<RoutedEventHandler, Unit>
        {
            public MenuItem menuItem;

            [DebuggerNonUserCode]
            internal RemoveMenuItemClick(MenuItem menuItem)
            {
                this.menuItem = menuItem;
            }

            public override Unit Invoke(RoutedEventHandler eventDelegate)
            {
                // Removing a handler that was never added leaves the event unchanged and does not
                // throw.
                menuItem.Click -= eventDelegate; return null;
            }
        }

        /// <summary>
        /// Holds a curried F# callback so a method with the two-argument RoutedEventHandler
        /// signature can call it.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class RoutedEventCallback
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

            public RoutedEventCallback(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object delegateArg0, RoutedEventArgs delegateArg1)
            {
                // InvokeFast applies sender and event args in one call; when the callback is a
                // two-argument optimized closure this avoids building the intermediate partial
                // function.
                FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Stateless converter from a curried F# callback to a WPF RoutedEventHandler, shared
        /// through Instance.
        /// </summary>
        [Serializable]
        internal sealed class RoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
        {
            [DebuggerNonUserCode]
            internal RoutedEventHandlerFactory()
            {
            }

            public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
            {
                // Every call creates a new RoutedEventCallback and a new delegate, so two calls
                // with the same callback give unequal handlers; detaching needs the exact delegate
                // that was attached.
                return new RoutedEventHandler(new RoutedEventCallback(callback).Invoke);
            }

            /// <summary>
            /// A single shared instance is enough because the factory holds no state.
            /// </summary>
            internal static readonly RoutedEventHandlerFactory Instance = new RoutedEventHandlerFactory();
        }

        /// <summary>
        /// Click handler that asks the workspace to open the transfer-fields dialog for a pair of
        /// object references.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class TransferFieldsLinkHandler
        {
            public IAppWorkspace context;

            public Vallavan.Workspace.QualifiedObjectReference lhs;

            public Vallavan.Workspace.QualifiedObjectReference rhs;

            public TransferFieldsLinkHandler(IAppWorkspace context, QualifiedObjectReference lhs, QualifiedObjectReference rhs)
            {
                this.context = context;
                this.lhs = lhs;
                this.rhs = rhs;
            }

            internal void Invoke(object delegateArg0, RoutedEventArgs delegateArg1)
            {
                // Sender and event args are ignored. The stored references are passed as rhs first
                // and then lhs, so swapping the field order would change which object the dialog
                // treats as which.
                context.OpenTransferFieldsDialog(rhs, lhs);
            }
        }

        /// <summary>The click handler of a declaration link: each click navigates to the declaration.</summary>
        internal static FSharpFunc<RoutedEventArgs, Unit> createLink<T>(IAppWorkspace context, DeclarationReference functionDeclRef, T sender)
        {
            // The sender is not used; each call returns a new DereferenceLinkHandler holding the
            // workspace and declaration reference.
            return new DereferenceLinkHandler(context, functionDeclRef);
        }

        /// <summary>
        /// Click action that navigates the workspace to a declaration.
        /// </summary>
        [Serializable]
        internal sealed class DereferenceLinkHandler : FSharpFunc<RoutedEventArgs, Unit>
        {
            public IAppWorkspace context;

            public DeclarationReference functionDeclRef;

            [DebuggerNonUserCode]
            internal DereferenceLinkHandler(IAppWorkspace context, DeclarationReference functionDeclRef)
            {
                this.context = context;
                this.functionDeclRef = functionDeclRef;
            }

            public override Unit Invoke(RoutedEventArgs args)
            {
                // The declaration is resolved against context.SymbolIndex at click time, not when
                // the handler is made, so it uses the index as it stands then. ReloadPolicy.Load
                // and NavigationErrorPolicy.Dialog are passed with the resolved link.
                context.Dereference(new NavigationOptions(functionDeclRef.Link(context.SymbolIndex), ReloadPolicy.Load, NavigationErrorPolicy.Dialog)); return null;
            }
        }

        /// <summary>
        /// Generic F# value that captures the workspace and declaration reference and makes a
        /// CreateUriLink for whatever sender type it is specialized to.
        /// </summary>
        [Serializable]
        internal sealed class CreateUriLinkTypeFunc : FSharpTypeFunc
        {
            public IAppWorkspace context;

            public DeclarationReference functionDeclRef;

            [DebuggerNonUserCode]
            internal CreateUriLinkTypeFunc(IAppWorkspace context, DeclarationReference functionDeclRef)
            {
                this.context = context;
                this.functionDeclRef = functionDeclRef;
            }

            [DebuggerNonUserCode]
            public override object Specialize<T>()
            {
                // Passes itself along so the resulting closure reads the captured values through
                // this object.
                return new CreateUriLink<T>(this.context, this.functionDeclRef, this);
            }
        }

        /// <summary>
        /// Two-argument click function, taking sender and event args, that performs declaration
        /// navigation for a sender of type T.
        /// </summary>
        [Serializable]
        internal sealed class CreateUriLink<T> : OptimizedClosures.FSharpFunc<T, RoutedEventArgs, Unit>
        {
            public IAppWorkspace context;

            public DeclarationReference functionDeclRef;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CreateUriLinkTypeFunc typeFunc;

            [DebuggerNonUserCode]
            internal CreateUriLink(IAppWorkspace context, DeclarationReference functionDeclRef, CreateUriLinkTypeFunc typeFunc)
            {
                this.context = context;
                this.functionDeclRef = functionDeclRef;
                this.typeFunc = typeFunc;
            }

            public override Unit Invoke(T sender, RoutedEventArgs args)
            {
                // Reads context and functionDeclRef from the type function rather than from its
                // own fields; Specialize passes the same values to both, so they agree.
                CreateUriLinkTypeFunc closure = this.typeFunc;
                // A new DereferenceLinkHandler is built on each click and invoked right away; its
                // result is the unit that Invoke returns.
                return CodeViewModels.createLink<T>(closure.context, closure.functionDeclRef, sender).Invoke(args);
            }
        }

        /// <summary>
        /// Adds a MouseButtonEventHandler to a Run's MouseLeftButtonUp event, so a text run in a
        /// code line can act as a clickable link.
        /// </summary>
        [Serializable]
        internal sealed class AddLinkMouseUp : FSharpFunc<MouseButtonEventHandler, Unit>
        {
            public Run link;

            [DebuggerNonUserCode]
            internal AddLinkMouseUp(Run link)
            {
                this.link = link;
            }

            public override Unit Invoke(MouseButtonEventHandler eventDelegate)
            {
                // Returns null as the F# unit value after subscribing.
                link.MouseLeftButtonUp += eventDelegate; return null;
            }
        }

        /// <summary>
        /// Removes a handler from a Run's MouseLeftButtonUp event; only a delegate equal to one
        /// that was added is detached.
        /// </summary>
        [Serializable]
        internal sealed class RemoveLinkMouseUp : FSharpFunc<MouseButtonEventHandler, Unit>
        {
            public Run link;

            [DebuggerNonUserCode]
            internal RemoveLinkMouseUp(Run link)
            {
                this.link = link;
            }

            public override Unit Invoke(MouseButtonEventHandler eventDelegate)
            {
                // Returns null as the F# unit value after unsubscribing.
                link.MouseLeftButtonUp -= eventDelegate; return null;
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class MouseButtonCallback
        {
            /// <summary>
            /// Curried F# callback taking the sender and then the MouseButtonEventArgs, in the same
            /// shape RoutedEventCallback holds for routed events.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

            /// <summary>
            /// Stores the callback as given, with no null check.
            /// </summary>
            public MouseButtonCallback(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
        }
    }
}
