/*
 * Adapts F# curried functions of sender and event arguments to WPF mouse and routed event
 * delegates, so code view elements can react to clicks on text runs and menu items. Converter
 * objects wrap a function in a small invoker whose Invoke method has the delegate signature.
 * Subscribe and unsubscribe objects add or remove a given delegate on a MenuItem's Click or a
 * Run's MouseLeftButtonUp, and removal only matches the delegate instance that was added. Invoker
 * classes capture workspace, module id, source text, positions and declaration references, and
 * hand a click to the CodeViewModels navigation helpers. InlineSequence lazily turns a CodeLine's
 * containers into Inline elements, skipping containers that produce none.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;
using Position = Vallavan.Syntax.Position;
using QualifiedObjectReference = Vallavan.Workspace.QualifiedObjectReference;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    internal sealed partial class MouseCallbackTarget
    {
        /// <summary>
        /// Curried handler: it is applied first to the event sender, then to the mouse arguments,
        /// and it returns unit, so only its side effects matter.
        /// </summary>
        internal FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        internal MouseCallbackTarget(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Has the MouseButtonEventHandler shape. InvokeFast passes sender and arguments together,
        /// taking the two-argument path when the function supports it and otherwise applying them
        /// one after the other.
        /// </summary>
        internal void Invoke(object delegateArg0, MouseButtonEventArgs delegateArg1)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
        }
    }
    
    [Serializable]
    internal sealed class MouseHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        [DebuggerNonUserCode]
        internal MouseHandlerConverter()
        {
        }

        /// <summary>
        /// A new target object is made on each call, so converting the same function twice gives
        /// two delegates that are not equal. Code that later unsubscribes must keep the delegate
        /// returned here.
        /// </summary>
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new MouseCallbackTarget(callback).Invoke);
        }

        /// <summary>
        /// Holds no state, so one shared instance serves every conversion.
        /// </summary>
        internal static readonly MouseHandlerConverter Instance = new MouseHandlerConverter();
    }

    [Serializable]
    internal sealed class MouseArgsForward : FSharpFunc<MouseButtonEventArgs, Unit>
    {
        [DebuggerNonUserCode]
        internal MouseArgsForward(FSharpFunc<RoutedEventArgs, Unit> clo1)
        {
            this.clo1 = clo1;
        }

        /// <summary>
        /// MouseButtonEventArgs derives from RoutedEventArgs, so the mouse arguments pass unchanged
        /// to a handler written for routed events.
        /// </summary>
        public override Unit Invoke(MouseButtonEventArgs arg10)
        {
            return this.clo1.Invoke(arg10);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<RoutedEventArgs, Unit> clo1;
    }

    [Serializable]
    internal sealed class FunctionMouseHandler : FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>
    {
        [DebuggerNonUserCode]
        internal FunctionMouseHandler(IAppWorkspace context, DeclarationReference functionDeclRef)
        {
            this.context = context;
            this.functionDeclRef = functionDeclRef;
        }

        /// <summary>
        /// Called with the sender first. It builds the routed handler for that sender through
        /// MakeDereferenceLinkHandler and returns it wrapped to accept mouse arguments, which forms
        /// the second stage of the curried call.
        /// </summary>
        public override FSharpFunc<MouseButtonEventArgs, Unit> Invoke(object arg00)
        {
            FSharpFunc<RoutedEventArgs, Unit> clo = CodeViewModels.MakeDereferenceLinkHandler<object>(this.context, this.functionDeclRef, arg00);
            return new MouseArgsForward(clo);
        }

        public IAppWorkspace context;
        public DeclarationReference functionDeclRef;
    }
    
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class FunctionMouseInvoker
    {
        public FunctionMouseInvoker(IAppWorkspace context, DeclarationReference functionDeclRef, FSharpTypeFunc handler)
        {
            this.context = context;
            this.functionDeclRef = functionDeclRef;
            this.handler = handler;
        }

        /// <summary>
        /// Matches MouseButtonEventHandler. Each click builds a fresh FunctionMouseHandler from the
        /// captured workspace and declaration reference and applies it to sender and arguments in
        /// one step.
        /// </summary>
        internal void Invoke(object delegateArg0, MouseButtonEventArgs delegateArg1)
        {
            FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> eventHandler = (FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>)this.handler.Specialize<object>();
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(
                new FunctionMouseHandler(this.context, this.functionDeclRef), delegateArg0, delegateArg1);
        }

        public IAppWorkspace context;
        public DeclarationReference functionDeclRef;

        public FSharpTypeFunc handler;
    }
    
    [Serializable]
    internal sealed class MenuClickSubscribe : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerNonUserCode]
        internal MenuClickSubscribe(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        /// <summary>
        /// Adds the given delegate to the item's Click event. F# represents unit as null, which is
        /// why null is returned.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.menuItem.Click += eventDelegate;
            return null;
        }

        public MenuItem menuItem;
    }

    [Serializable]
    internal sealed class MenuClickUnsubscribe : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerNonUserCode]
        internal MenuClickUnsubscribe(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Removing a delegate that was never added, or one made by a separate converter call,
            // leaves the handler list unchanged without raising an error.
            this.menuItem.Click -= eventDelegate;
            return null;
        }

        public MenuItem menuItem;
    }
    
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class RoutedCallbackInvoker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object delegateArg0, RoutedEventArgs delegateArg1)
        {
            // Applies the function to sender and arguments the same way the mouse invoker does,
            // here for routed events such as MenuItem.Click.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
        }
    }

    [Serializable]
    internal sealed class RoutedHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        [DebuggerNonUserCode]
        internal RoutedHandlerConverter()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // As with the mouse converter, each call yields a distinct delegate, so the returned
            // one must be kept for unsubscribing.
            return new RoutedEventHandler(new RoutedCallbackInvoker(callback).Invoke);
        }
        
        internal static readonly RoutedHandlerConverter Instance = new RoutedHandlerConverter();
    }
    
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class KeyMenuClickInvoker
    {
        public KeyMenuClickInvoker(
            IAppWorkspace context, Guid moduleId, string source, 
            QualifiedObjectReference origin, Position p, DeclarationReference keyDeclRef)
        {
            this.context = context;
            this.moduleId = moduleId;
            this.source = source;
            this.origin = origin;
            this.p = p;
            this.keyDeclRef = keyDeclRef;
        }

        /// <summary>
        /// Hands the captured state plus sender and arguments to NavigateToKey. Its argument order
        /// (source, module id, workspace, origin, position, key reference) differs from the
        /// constructor's, so check it when changing either.
        /// </summary>
        internal void Invoke(object delegateArg0, RoutedEventArgs delegateArg1)
        {
            CodeViewModels.NavigateToKey<object>(
                this.source, this.moduleId, this.context, this.origin, this.p, this.keyDeclRef, delegateArg0, delegateArg1);
        }

        public IAppWorkspace context;
        public Guid moduleId;
        public string source;
        public QualifiedObjectReference origin;
        public Position p;
        public DeclarationReference keyDeclRef;
    }

    [Serializable]
    internal sealed class NavigateToFunction : FSharpFunc<RoutedEventArgs, Unit>
    {
        [DebuggerNonUserCode]
        internal NavigateToFunction(IAppWorkspace context, DeclarationReference functionDeclRef)
        {
            this.context = context;
            this.functionDeclRef = functionDeclRef;
        }

        public override Unit Invoke(RoutedEventArgs args)
        {
            // Builds a link for the declaration from the workspace's SymbolIndex and asks the
            // workspace to dereference it with the Load reload policy and the Dialog error policy.
            // The event arguments are not read.
            this.context.Dereference(new NavigationOptions(this.functionDeclRef.Link(this.context.SymbolIndex), ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
            return null;
        }

        public IAppWorkspace context;
        
        public DeclarationReference functionDeclRef;
    }

    [Serializable]
    internal sealed class FunctionNavigationTypeFunc : FSharpTypeFunc
    {
        [DebuggerNonUserCode]
        internal FunctionNavigationTypeFunc(IAppWorkspace context, DeclarationReference functionDeclRef)
        {
            this.context = context;
            this.functionDeclRef = functionDeclRef;
        }

        [DebuggerNonUserCode]
        public override object Specialize<T>()
        {
            // Produces a two-argument function typed on the sender type T and passes itself as
            // owner, so the result reads its navigation target from this object.
            return new FunctionNavigationClosure<T>(this.context, this.functionDeclRef, this);
        }

        public IAppWorkspace context;
        public DeclarationReference functionDeclRef;
    }

    [Serializable]
    internal sealed class FunctionNavigationClosure<T> : OptimizedClosures.FSharpFunc<T, RoutedEventArgs, Unit>
    {
        [DebuggerNonUserCode]
        internal FunctionNavigationClosure(IAppWorkspace context, DeclarationReference functionDeclRef, FunctionNavigationTypeFunc owner)
        {
            this.context = context;
            this.functionDeclRef = functionDeclRef;
            this.owner = owner;
        }

        /// <summary>
        /// Takes the workspace and declaration from the owner rather than from its own fields. When
        /// built by Specialize both hold the same values, but an instance given a different owner
        /// navigates to the owner's target.
        /// </summary>
        public override Unit Invoke(T sender, RoutedEventArgs args)
        {
            FunctionNavigationTypeFunc typeFunc = this.owner;
            // MakeNavigateToFunction yields a routed-args function for this sender, and that
            // function is applied to args right away.
            return CodeViewModels.MakeNavigateToFunction<T>(typeFunc.context, typeFunc.functionDeclRef, sender).Invoke(args);
        }

        public IAppWorkspace context;
        public DeclarationReference functionDeclRef;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FunctionNavigationTypeFunc owner;
    }
    
    [Serializable]
    internal sealed class LinkMouseUpSubscribe : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerNonUserCode]
        internal LinkMouseUpSubscribe(Run link)
        {
            this.link = link;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            // Run.MouseLeftButtonUp fires when the left button is released over the text run. Null
            // is the unit result.
            this.link.MouseLeftButtonUp += eventDelegate;
            return null;
        }

        public Run link;
    }

    [Serializable]
    internal sealed class LinkMouseUpUnsubscribe : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerNonUserCode]
        internal LinkMouseUpUnsubscribe(Run link)
        {
            this.link = link;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            // Only the same delegate instance that was added is removed.
            this.link.MouseLeftButtonUp -= eventDelegate;
            return null;
        }

        public Run link;
    }

    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class LinkCallbackInvoker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public LinkCallbackInvoker(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object delegateArg0, MouseButtonEventArgs delegateArg1)
        {
            // Uses the same two-argument application as MouseCallbackTarget, here for link runs.
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
        }
    }
    
    [Serializable]
    internal sealed class LinkHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        [DebuggerNonUserCode]
        internal LinkHandlerConverter()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            // Each call wraps the function in a new LinkCallbackInvoker, so the delegate must be
            // kept for a later LinkMouseUpUnsubscribe.
            return new MouseButtonEventHandler(new LinkCallbackInvoker(callback).Invoke);
        }

        internal static readonly LinkHandlerConverter Instance = new LinkHandlerConverter();
    }

    [Serializable]
    internal sealed class LinkMouseArgsForward : FSharpFunc<MouseButtonEventArgs, Unit>
    {
        [DebuggerNonUserCode]
        internal LinkMouseArgsForward(FSharpFunc<RoutedEventArgs, Unit> clo1)
        {
            this.clo1 = clo1;
        }

        public override Unit Invoke(MouseButtonEventArgs arg10)
        {
            return this.clo1.Invoke(arg10);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<RoutedEventArgs, Unit> clo1;
    }

    [Serializable]
    internal sealed class LinkFunctionMouseHandler : FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>
    {
        [DebuggerNonUserCode]
        internal LinkFunctionMouseHandler(IAppWorkspace context, DeclarationReference functionDeclRef)
        {
            this.context = context;
            this.functionDeclRef = functionDeclRef;
        }

        public override FSharpFunc<MouseButtonEventArgs, Unit> Invoke(object arg00)
        {
            // Unlike FunctionMouseHandler, the sender-specific handler comes from
            // MakeNavigateToFunction, so link clicks go through function navigation rather than
            // MakeDereferenceLinkHandler.
            FSharpFunc<RoutedEventArgs, Unit> clo = CodeViewModels.MakeNavigateToFunction<object>(this.context, this.functionDeclRef, arg00);
            return new LinkMouseArgsForward(clo);
        }

        public IAppWorkspace context;
        public DeclarationReference functionDeclRef;
    }
    
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class LinkFunctionMouseInvoker
    {
        public LinkFunctionMouseInvoker(IAppWorkspace context, DeclarationReference functionDeclRef, FSharpTypeFunc handler)
        {
            this.context = context;
            this.functionDeclRef = functionDeclRef;
            this.handler = handler;
        }

        internal void Invoke(object delegateArg0, MouseButtonEventArgs delegateArg1)
        {
            FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> eventHandler = (FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>)this.handler.Specialize<object>();
            // Each mouse-up builds a LinkFunctionMouseHandler from the captured workspace and
            // declaration and applies it to sender and arguments.
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(
                new LinkFunctionMouseHandler(this.context, this.functionDeclRef), delegateArg0, delegateArg1);
        }

        public IAppWorkspace context;
        public DeclarationReference functionDeclRef;

        public FSharpTypeFunc handler;
    }
    
    [Serializable]
    internal sealed class TriggerMenuClickSubscribe : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerNonUserCode]
        internal TriggerMenuClickSubscribe(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Subscribes to the trigger menu item's Click event. Null stands for unit.
            this.menuItem.Click += eventDelegate;
            return null;
        }

        public MenuItem menuItem;
    }
    
    [Serializable]
    internal sealed class TriggerMenuClickUnsubscribe : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerNonUserCode]
        internal TriggerMenuClickUnsubscribe(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // The delegate must be the instance passed to TriggerMenuClickSubscribe, or nothing is
            // removed.
            this.menuItem.Click -= eventDelegate;
            return null;
        }

        public MenuItem menuItem;
    }
    
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class TriggerCallbackInvoker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public TriggerCallbackInvoker(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object delegateArg0, RoutedEventArgs delegateArg1)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
        }
    }
    
    [Serializable]
    internal sealed class TriggerHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        [DebuggerNonUserCode]
        internal TriggerHandlerConverter()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // A fresh TriggerCallbackInvoker is created per call, so repeated conversions of one
            // function do not compare equal.
            return new RoutedEventHandler(new TriggerCallbackInvoker(callback).Invoke);
        }

        internal static readonly TriggerHandlerConverter Instance = new TriggerHandlerConverter();
    }
    
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class TriggerMenuClickInvoker
    {
        public TriggerMenuClickInvoker(
            IAppWorkspace context, Guid moduleId, string source, 
            QualifiedObjectReference origin, DeclarationReference triggerDeclRef, Position p)
        {
            this.context = context;
            this.moduleId = moduleId;
            this.source = source;
            this.origin = origin;
            this.triggerDeclRef = triggerDeclRef;
            this.p = p;
        }

        internal void Invoke(object delegateArg0, RoutedEventArgs delegateArg1)
        {
            // NavigateToTrigger takes the trigger reference before the position, the reverse of
            // the position-then-reference order passed to NavigateToKey. Keep this order when
            // editing.
            CodeViewModels.NavigateToTrigger<object>(
                this.source, this.moduleId, this.context, this.origin, this.triggerDeclRef, this.p, delegateArg0, delegateArg1);
        }

        public IAppWorkspace context;
        public Guid moduleId;
        public string source;
        public QualifiedObjectReference origin;
        public DeclarationReference triggerDeclRef;
        public Position p;
    }

    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed partial class InlineSequence : GeneratedSequenceBase<Inline>
    {
        /// <summary>
        /// The code line whose context, module id and source are passed to each container when its
        /// inline is rendered.
        /// </summary>
        public CodeLine @this;

        /// <summary>
        /// Enumerated lazily. The enumerator is taken on the first GenerateNext call of each
        /// sequence instance.
        /// </summary>
        public IEnumerable<Container> containers;

        /// <summary>
        /// Passed through to Container.Inline unchanged.
        /// </summary>
        public bool showComments;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Container> @enum;

        /// <summary>
        /// Step state: 0 means not started, 1 means the enumerator has been obtained, 2 means an
        /// inline was just yielded and the loop resumes on the next call, and 3 means finished with
        /// the enumerator disposed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Inline current;
        
        /// <summary>
        /// Returns 1 with current set when an inline is produced, and 0 with current null when the
        /// containers run out. Example: for containers a, b and c where b gives no inline, it
        /// yields a's inline (pc 2), then c's inline (pc 2, with b skipped inside the loop), then
        /// returns 0 with pc 3.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Inline> next)
        {
            // Once finished, further calls keep returning 0 without touching the enumerator.
            if (this.pc == 3)
            {
                this.current = null;
                return 0;
            }

            if (this.pc != 1)
            {
                if (this.pc != 2)
                {
                    // On the first call only, this takes the enumerator and sets state 1 before
                    // looping, so Close knows there is an enumerator to dispose.
                    this.@enum = this.containers.GetEnumerator();
                    this.pc = 1;
                }

                while (this.@enum.MoveNext())
                {
                    Container container = this.@enum.Current;
                    FSharpOption<Inline> fsharpOption = container.Inline(this.@this.context, this.@this.moduleId, this.@this.source, this.showComments, 3);
                    // F# None is null, so a container that returns None is skipped and the loop
                    // moves on without yielding.
                    if (fsharpOption != null)
                    {
                        // State 2 makes the next call resume the while loop with the same
                        // enumerator instead of fetching a new one.
                        this.pc = 2;
                        this.current = fsharpOption.Value;
                        return 1;
                    }
                }
            }

            // End of input: the state is set to finished before disposal, so a Dispose that throws
            // still leaves the sequence closed. The enumerator reference is then dropped.
            this.pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Container>>(this.@enum);
            this.@enum = null;
            this.pc = 3;

            this.current = null;
            return 0;
        }
        
        /// <summary>
        /// Disposes the enumerator if enumeration had started and forces state 3. An exception from
        /// disposal is caught and then rethrown after the loop.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            // pc is set to 3 before Dispose runs, so even a throwing Dispose ends the loop after
            // one pass.
            while (this.pc != 3)
            {
                try
                {
                    if (this.pc != 0)
                    {
                        this.pc = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Container>>(this.@enum);
                    }
                    this.pc = 3;
                    this.current = null;
                }
                catch (Exception ex2)
                {
                    // A RuntimeWrappedException carries a thrown object that is not an Exception.
                    // In that case its wrapped object is what gets rethrown.
                    ex = ex2 is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex2;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        public override bool CheckClose
        {
            get
            {
                // Close has work to do only in states 1 and 2, where an enumerator may still be
                // live.
                switch (this.pc)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override Inline LastGenerated => this.current;

        [DebuggerNonUserCode]
        public override IEnumerator<Inline> GetFreshEnumerator()
        {
            // Each new enumerator starts at state 0 with no enumerator or current item, so
            // separate enumerations of the same sequence do not share progress.
            return new InlineSequence(this.@this, this.containers, this.showComments, null, 0, null);
        }
        internal InlineSequence(CodeLine @this, IEnumerable<Container> containers, bool showComments, IEnumerator<Container> @enum, int pc, Inline current)
        {
            this.@this = @this;
            this.containers = containers;
            this.showComments = showComments;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }
    }
}
