/*
 * Holds the closure objects behind several view models: command predicates and actions, a lazily
 * built title sequence for usage groups, and a small async pipeline. The predicate and action
 * pairs read state through the captured @this, such as item counts, a developer-feature flag or an
 * optional path, and the actions forward to the projection, the navigation, the context or the
 * shell. UsageGroupTitleRuns yields a type run and a name run. When the reference points at a
 * declaration, the name run gets a Find Usages context menu, and a click goes FindUsagesDelegate
 * to FindUsagesCallback to RoutedEventAdapter. The async closures bind a computation that may
 * yield text to OpenTextFileIfSome, which opens the text in a temporary file or does nothing.
 * Stateless closures are shared through a static Instance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.License;
using Vallavan.Semantics;
using Vallavan.Workspace;
using IxdaRio.ViewModel;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        /// <summary>
        /// Predicate over TopViewModel that returns true when the top view model's OutlineType
        /// contains the outline type captured at construction.
        /// </summary>
        [global::System.Serializable]
        internal sealed class HasOutlineType : global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.TopViewModel, bool>
        {
            public global::IxdaRio.ViewModel.OutlineNodeTypes outlineType;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HasOutlineType(global::IxdaRio.ViewModel.OutlineNodeTypes outlineType)
            {
                this.outlineType = outlineType;
            }
            public override bool Invoke(global::IxdaRio.ViewModel.TopViewModel top)
            {
                global::IxdaRio.ViewModel.OutlineNodeTypes outlineTypes = top.OutlineType;
                return outlineTypes.Contains(this.outlineType);
            }
        }
        /// <summary>
        /// Enables the dependencies command only when objectUsages and objectUsings hold at least
        /// one item between them. With 0 and 0 the sum is 0 and the command stays disabled; the
        /// parameter is ignored.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CanOpenDependencies : global::Microsoft.FSharp.Core.FSharpFunc<object, bool>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.ObjectViewModel @this;
            public override bool Invoke(object parameter)
            {
                return this.@this.objectUsages.Items.Count + this.@this.objectUsings.Items.Count > 0;
            }
        }
        /// <summary>
        /// Opens the dependency window of the captured object's projection. It ignores the
        /// parameter and returns the default Unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class OpenDependencies : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.ObjectViewModel @this;
            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.projection.OpenDependencyWindow();
                return  default;
            }
        }
        /// <summary>
        /// Enables showing link registration errors only when the application has the developer
        /// feature. Without that feature the result is false even if the projection has errors.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CanShowLinkRegistrationErrors : global::Microsoft.FSharp.Core.FSharpFunc<object, bool>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.ObjectViewModel @this;
            public override bool Invoke(object parameter)
            {
                global::IxdaRio.ViewModel.ProjectionContextViewModel context = this.@this.context;
                if (context.projection.Application.HasDeveloperFeature)
                {
                    return this.@this.context.projection.HasLinkRegistrationErrors;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Action half of the pair above: asks the projection to show its link registration errors,
        /// ignoring the parameter.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ShowLinkRegistrationErrors : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.ObjectViewModel @this;
            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.projection.ShowLinkRegistrationErrors();
                return  default;
            }
        }
        /// <summary>
        /// Filter that accepts every QualifiedObjectReference. It keeps no state, so one shared
        /// Instance is reused rather than a new object per search.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AnyObject : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.QualifiedObjectReference, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AnyObject()
            {
            }
            public override bool Invoke(global::Vallavan.Workspace.QualifiedObjectReference reference)
            {
                return true;
            }
            internal static readonly global::IxdaRio.ViewModel.Internal.Container.AnyObject Instance = new global::IxdaRio.ViewModel.Internal.Container.AnyObject();
        }
        /// <summary>
        /// Filter that accepts every link, shared through Instance in the same way as AnyObject.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AnyLink : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.Link, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AnyLink()
            {
            }
            public override bool Invoke(global::Vallavan.Semantics.SemanticAnalysis.Link link)
            {
                return true;
            }
            internal static readonly global::IxdaRio.ViewModel.Internal.Container.AnyLink Instance = new global::IxdaRio.ViewModel.Internal.Container.AnyLink();
        }
        /// <summary>
        /// Opens the usages window for one declaration. The search options carry the group's
        /// usageObject as Some and accept every object and every link through the shared filters.
        /// They search a single declaration, made by globalizing declRef against usageObject, and
        /// leave the optional boolean as ValueNone.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FindUsagesClick : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.UsageGroupViewModel @this;
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.EventArgs args)
            {
                this.@this.context.UsagesWindow(new global::Vallavan.Semantics.DeclarationReferenceSearchOptions(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.QualifiedObjectReference>.Some(this.@this.usageObject), global::IxdaRio.ViewModel.Internal.Container.AnyObject.Instance, global::Vallavan.Semantics.DeclarationSearch.NewSingle(this.declRef.Globalize(this.@this.usageObject)), global::Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone, global::IxdaRio.ViewModel.Internal.Container.AnyLink.Instance));
                return  default;
            }
        }
        [global::System.Serializable]
        internal sealed class FindUsagesTypeFunc : global::Microsoft.FSharp.Core.FSharpTypeFunc
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.UsageGroupViewModel @this;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override object Specialize<T>()
            {
                return (object)new global::IxdaRio.ViewModel.Internal.Container.FindUsagesHandler<T> { declRef = this.declRef, @this = this.@this, owner = this };
            }
        }
        /// <summary>
        /// Two-argument closure over a sender and EventArgs.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FindUsagesHandler<T> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<T, global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.UsageGroupViewModel @this;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.Internal.Container.FindUsagesTypeFunc owner;
            public override global::Microsoft.FSharp.Core.Unit Invoke(T sender, global::System.EventArgs args)
            {
                global::IxdaRio.ViewModel.Internal.Container.FindUsagesTypeFunc typeFunc = this.owner;
                return global::IxdaRio.ViewModel.Internal.Container.CreateFindUsagesHandler<T>(typeFunc.@this, typeFunc.declRef, sender).Invoke(args);
            }
        }
        /// <summary>
        /// Lets an EventArgs handler be used where RoutedEventArgs are passed. The upcast always
        /// succeeds because RoutedEventArgs derives from EventArgs.
        /// </summary>
        [global::System.Serializable]
        internal sealed class RoutedEventAdapter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventArgs, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> handler;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RoutedEventAdapter(global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> handler)
            {
                this.handler = handler;
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Windows.RoutedEventArgs args)
            {
                return this.handler.Invoke((global::System.EventArgs)args);
            }
        }
        /// <summary>
        /// Curried click callback. Applied to a sender, it builds the find-usages handler for that
        /// sender and returns it wrapped for RoutedEventArgs, so the second application runs the
        /// search.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FindUsagesCallback : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventArgs, global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.UsageGroupViewModel @this;
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventArgs, global::Microsoft.FSharp.Core.Unit> Invoke(object sender)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit> handler = global::IxdaRio.ViewModel.Internal.Container.CreateFindUsagesHandler<object>(this.@this, this.declRef, sender);
                return new global::IxdaRio.ViewModel.Internal.Container.RoutedEventAdapter(handler);
            }
        }
        /// <summary>
        /// Method target for the RoutedEventHandler attached to the Find Usages menu item. It
        /// captures the declaration reference, the usage group and the type function built beside
        /// it.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class FindUsagesDelegate
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.UsageGroupViewModel @this;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpTypeFunc handle;
            internal void Invoke(object sender, global::System.Windows.RoutedEventArgs args)
            {
                // The cast holds because FindUsagesHandler<object> derives from the optimized
                // two-argument closure, which is itself a curried FSharpFunc from object to a
                // function of EventArgs. A new handler object is created on each click.
                global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>> specialized = (global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventArgs, global::Microsoft.FSharp.Core.Unit>>)this.handle.Specialize<object>();
                // InvokeFast applies the curried callback to sender and then to args in one call,
                // so each click builds a fresh handler for that sender and runs it.
                global::Microsoft.FSharp.Core.FSharpFunc<object, global::System.Windows.RoutedEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(new global::IxdaRio.ViewModel.Internal.Container.FindUsagesCallback { declRef = this.declRef, @this = this.@this }, sender, args);
            }
        }
        /// <summary>
        /// Add half of the event wiring: subscribes a RoutedEventHandler to the captured menu
        /// item's Click.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AddClickHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Windows.Controls.MenuItem item;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AddClickHandler(global::System.Windows.Controls.MenuItem item)
            {
                this.item = item;
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Windows.RoutedEventHandler eventDelegate)
            {
                this.item.Click += eventDelegate;
                return  default;
            }
        }
        /// <summary>
        /// Remove half of the event wiring: unsubscribes a handler from Click. Removal matches by
        /// delegate equality, so only a delegate equal to the one added takes it off; any other has
        /// no effect.
        /// </summary>
        [global::System.Serializable]
        internal sealed class RemoveClickHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Windows.Controls.MenuItem item;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RemoveClickHandler(global::System.Windows.Controls.MenuItem item)
            {
                this.item = item;
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Windows.RoutedEventHandler eventDelegate)
            {
                this.item.Click -= eventDelegate;
                return  default;
            }
        }
        /// <summary>
        /// Adapts a curried F# callback to the sender-and-args shape that a RoutedEventHandler
        /// needs.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class RoutedCallbackDelegate
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
            public RoutedCallbackDelegate(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object sender, global::System.Windows.RoutedEventArgs args)
            {
                // Applies the callback to sender, then applies the returned function to args.
                global::Microsoft.FSharp.Core.FSharpFunc<object, global::System.Windows.RoutedEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, sender, args);
            }
        }
        /// <summary>
        /// Conversion function for the event wiring. It turns a curried callback into a
        /// RoutedEventHandler through RoutedCallbackDelegate, and keeps no state, so one Instance
        /// is shared.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CreateRoutedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.Windows.RoutedEventHandler>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CreateRoutedHandler()
            {
            }
            public override global::System.Windows.RoutedEventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.RoutedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                return new global::System.Windows.RoutedEventHandler(new global::IxdaRio.ViewModel.Internal.Container.RoutedCallbackDelegate(callback).Invoke);
            }
            internal static readonly global::IxdaRio.ViewModel.Internal.Container.CreateRoutedHandler Instance = new global::IxdaRio.ViewModel.Internal.Container.CreateRoutedHandler();
        }
        /// <summary>
        /// Lazy sequence of the two Runs that title a usage group, driven by pc. At 0 it yields the
        /// syntax type followed by a space and moves to 1. At 1 it builds and yields the name run
        /// and moves to 2. At 2 it moves to 3 and ends, and 3 stays ended. Returning 1 hands
        /// current to the caller; returning 0 ends the sequence.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class UsageGroupTitleRuns : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::System.Windows.Documents.Run>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.UsageGroupViewModel @this;
            /// <summary>
            /// Resume point of the state machine: 0 means not started and 3 means finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
            /// <summary>
            /// Run yielded most recently; it is cleared to null once the sequence ends.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Windows.Documents.Run current;
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::System.Windows.Documents.Run> next)
            {
                switch (this.pc)
                {
                    case 1:
                        break;
                    case 2:
                        this.pc = 3;
                        this.current = null;
                        return 0;
                    case 3:
                        this.current = null;
                        return 0;
                    default:
                        this.pc = 1;
                        // The trailing space separates the syntax type from the name run that
                        // follows it.
                        this.current = new global::System.Windows.Documents.Run(string.Concat(this.declRef.SyntaxType, " "));
                        return 1;
                }
                // Resolves the name through the context's SymbolIndex. The run stays plain text
                // unless the reference points at a declaration.
                global::System.Windows.Documents.Run nameRun = new global::System.Windows.Documents.Run(this.declRef.DisplayName(this.@this.context.SymbolIndex));
                if (this.declRef.ReferencesDeclaration())
                {
                    // Only names that point at a declaration get the code style's declaration
                    // colour, the menu and the hand cursor.
                    nameRun.Foreground = this.@this.context.Application.CodeStyle.usageGroupDeclarationIdForeground;
                    ContextMenu menu = new ContextMenu();
                    MenuItem findUsagesItem = new MenuItem { Header = "Find Usages" };
                    // Inside this branch ReferencesDeclaration is already true, so the active
                    // profile's FindObjectUsages feature decides whether the item is enabled. A
                    // disabled item still shows in the menu.
                    findUsagesItem.IsEnabled = this.declRef.ReferencesDeclaration() && this.@this.context.Application.ActiveProfile.Features.Contains(PrismFeature.FindObjectUsages);
                    var item = findUsagesItem;
                    var handlerFunc = new global::IxdaRio.ViewModel.Internal.Container.FindUsagesTypeFunc { declRef = this.declRef, @this = this.@this };
                    // The handler keeps declRef and @this, so a later click searches for this
                    // exact reference in this group.
                    var handler = new RoutedEventHandler(new global::IxdaRio.ViewModel.Internal.Container.FindUsagesDelegate { declRef = this.declRef, @this = this.@this, handle = handlerFunc }.Invoke);
                    // CreateEvent builds an event from the add, remove and conversion closures.
                    // AddHandler goes through AddClickHandler, so the net effect is
                    // findUsagesItem.Click += handler.
                    global::Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new global::IxdaRio.ViewModel.Internal.Container.AddClickHandler(findUsagesItem), new global::IxdaRio.ViewModel.Internal.Container.RemoveClickHandler(findUsagesItem), global::IxdaRio.ViewModel.Internal.Container.CreateRoutedHandler.Instance).AddHandler(handler);
                    menu.Items.Add(item);
                    nameRun.ContextMenu = menu;
                    nameRun.Cursor = global::System.Windows.Input.Cursors.Hand;
                }
                // Moves to state 2 so that the next call ends the sequence.
                this.pc = 2;
                this.current = nameRun;
                return 1;
            }
            /// <summary>
            /// Jumps straight to the finished state, so a later GenerateNext returns 0 without
            /// building any more runs.
            /// </summary>
            public override void Close()
            {
                this.pc = 3;
            }
            /// <summary>
            /// Every branch returns false, so no state has cleanup left to run on close.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 0:
                        case 3:
                            return false;
                        case 1:
                            return false;
                        case 2:
                            break;
                        default:
                            return false;
                    }
                    return false;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::System.Windows.Documents.Run LastGenerated
            {
                get
                {
                    return this.current;
                }
            }
            /// <summary>
            /// Each enumeration starts from a new instance at pc 0. Every enumeration therefore
            /// builds new Run objects and a new menu rather than reusing earlier ones.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::System.Collections.Generic.IEnumerator<global::System.Windows.Documents.Run> GetFreshEnumerator()
            {
                return new global::IxdaRio.ViewModel.Internal.Container.UsageGroupTitleRuns { declRef = this.declRef, @this = this.@this, pc = 0, current = null };
            }
        }
        /// <summary>
        /// Moves the current object's view to the declaration title for this shortcut's nodeType,
        /// ignoring the parameter.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GoToDeclarationGroup : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.DeclarationGroupShortcutViewModel @this;
            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.navigation.CurrentObject.GoToDeclarationTitle(this.@this.nodeType);
                return  default;
            }
        }
        /// <summary>
        /// Follows the captured link by calling Dereference with null; the command argument e is
        /// not passed on.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DereferenceLink : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.DeclarationLinkViewModel @this;
            public override global::Microsoft.FSharp.Core.Unit Invoke(object e)
            {
                this.@this.Dereference(null);
                return  default;
            }
        }
        /// <summary>
        /// Returns true when physicalPathOpt holds a path. F# represents None as null, so this is
        /// the Some test.
        /// </summary>
        [global::System.Serializable]
        internal sealed class HasPhysicalPath<T> : global::Microsoft.FSharp.Core.FSharpFunc<T, bool>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 @this;
            public override bool Invoke(T parameter)
            {
                return this.@this.physicalPathOpt != null;
            }
        }
        /// <summary>
        /// Reveals the stored path in the file explorer. Reading .Value needs physicalPathOpt to be
        /// Some, so the action works only when HasPhysicalPath returns true; with None (null) the
        /// access throws.
        /// </summary>
        [global::System.Serializable]
        internal sealed class RevealPhysicalPath<T> : global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 @this;
            public override global::Microsoft.FSharp.Core.Unit Invoke(T parameter)
            {
                global::Vallavan.FileSystem.FileName path = this.@this.physicalPathOpt.Value;
                global::Vallavan.Basis.Shell.RevealInFileExplorer(path.Name);
                return  default;
            }
        }
        /// <summary>
        /// Predicate that is true for every input. The static Instance gives one shared object per
        /// type argument T.
        /// </summary>
        [global::System.Serializable]
        internal sealed class Always<T> : global::Microsoft.FSharp.Core.FSharpFunc<T, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal Always()
            {
            }
            public override bool Invoke(T parameter)
            {
                return true;
            }
            internal static readonly global::IxdaRio.ViewModel.Internal.Container.Always<T> Instance = new global::IxdaRio.ViewModel.Internal.Container.Always<T>();
        }
        /// <summary>
        /// Reveals the package cache setting's physicalPath in the file explorer, ignoring the
        /// parameter.
        /// </summary>
        [global::System.Serializable]
        internal sealed class RevealPackageCachePath<T> : global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.PackageCachePathSettingViewModel @this;
            public override global::Microsoft.FSharp.Core.Unit Invoke(T parameter)
            {
                global::Vallavan.Basis.Shell.RevealInFileExplorer(this.@this.physicalPath);
                return  default;
            }
        }
        /// <summary>
        /// Projection from an IdRange to its From value, shared through Instance.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdRangeFrom : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.IdRange, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IdRangeFrom()
            {
            }
            public override int Invoke(global::Vallavan.Workspace.IdRange x)
            {
                return x.From;
            }
            internal static readonly global::IxdaRio.ViewModel.Internal.Container.IdRangeFrom Instance = new global::IxdaRio.ViewModel.Internal.Container.IdRangeFrom();
        }
        /// <summary>
        /// Asks the context to select the module whose id is the captured moduleDefinition's Id.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SelectModuleDefinition : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.ModuleDefinitionViewModel @this;
            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.SelectModule(this.@this.moduleDefinition.Id);
                return  default;
            }
        }
        /// <summary>
        /// Each call with unit looks up the module definition for moduleDef.Id in appWorkspace
        /// afresh. When no definition matches, the result is whatever GetModuleDefinitionOrDefault
        /// returns.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ModuleDefinitionLookup : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::IxdaRio.ViewModel.ModuleDefinitionViewModel>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.WorkspaceModuleAgentViewModel @this;
            public override global::IxdaRio.ViewModel.ModuleDefinitionViewModel Invoke(global::Microsoft.FSharp.Core.Unit unit)
            {
                return this.@this.appWorkspace.GetModuleDefinitionOrDefault(this.@this.moduleDef.Id);
            }
        }
        /// <summary>
        /// Matches a ModuleDependency whose Id equals the outboundId captured at construction.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IsOutboundDependency : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.ModuleDependency, bool>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Guid outboundId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IsOutboundDependency(global::System.Guid outboundId)
            {
                this.outboundId = outboundId;
            }
            public override bool Invoke(global::Vallavan.Workspace.ModuleDependency dep)
            {
                // F# generic equality on Guid compares by value, so two separately built Guids
                // with the same bits match.
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<global::System.Guid>(dep.Id, this.outboundId);
            }
        }
        /// <summary>
        /// Async body that completes at once with unit by reporting success to the activation
        /// context.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AsyncUnitReturn : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AsyncUnitReturn()
            {
            }
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt,  default);
            }
            internal static readonly global::IxdaRio.ViewModel.Internal.Container.AsyncUnitReturn Instance = new global::IxdaRio.ViewModel.Internal.Container.AsyncUnitReturn();
        }
        /// <summary>
        /// Continuation for a unit result that returns an async built on AsyncUnitReturn. After the
        /// bound step finishes, the chain ends with unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AsyncUnitBinder : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AsyncUnitBinder()
            {
            }
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unit)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(global::IxdaRio.ViewModel.Internal.Container.AsyncUnitReturn.Instance);
            }
            internal static readonly global::IxdaRio.ViewModel.Internal.Container.AsyncUnitBinder Instance = new global::IxdaRio.ViewModel.Internal.Container.AsyncUnitBinder();
        }
        /// <summary>
        /// Runs computation, passes its unit result to binder, and continues with the async that
        /// binder returns.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindUnitAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Continuation that runs after optional text is produced. Some text opens that text in a
        /// temporary text file, then completes through AsyncUnitBinder. None yields the builder's
        /// Zero, an async that does nothing.
        /// </summary>
        [global::System.Serializable]
        internal sealed class OpenTextFileIfSome : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<string>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OpenTextFileIfSome()
            {
            }
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.FSharpOption<string> textOpt)
            {
                global::Microsoft.FSharp.Core.FSharpOption<string> some = null;
                // F# represents None as null, so this branch handles the Some case.
                if (textOpt != null)
                {
                    some = textOpt;
                    string text = some.Value;
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> openFile = global::Vallavan.Basis.Shell.OpenTemporaryTextFileAsync(text);
                    global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> doBinder = global::IxdaRio.ViewModel.Internal.Container.AsyncUnitBinder.Instance;
                    return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new global::IxdaRio.ViewModel.Internal.Container.BindUnitAsync(openFile, doBinder));
                }
                else
                {
                    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
            }
            internal static readonly global::IxdaRio.ViewModel.Internal.Container.OpenTextFileIfSome Instance = new global::IxdaRio.ViewModel.Internal.Container.OpenTextFileIfSome();
        }
        /// <summary>
        /// Runs computation, whose result is an optional string, and hands that option to binder.
        /// The async that binder returns decides the rest, so with OpenTextFileIfSome as binder, a
        /// None result ends without opening anything.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindOptionalTextAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<string>> computation;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<string>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BindOptionalTextAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<string>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<string>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpOption<string>>(ctxt, this.computation, this.binder);
            }
        }
    }
}
