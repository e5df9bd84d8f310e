/*
 * Adapts NavigatorViewModel and HistoryLinkViewModel behaviour to F# function objects. Predicates
 * and actions query or drive context.Navigator, add/remove objects attach and detach
 * CollectionChanged and PropertyChanged handlers on an INavigator, factories turn a curried F#
 * callback into a .NET event delegate, and a lazy sequence maps the navigator's History to
 * HistoryLinkViewModel instances. A factory builds a delegate around a callback, and that same
 * delegate instance must later be passed to the matching remove object to detach it. The CanGo and
 * HasCurrent predicates and the navigation actions ignore their argument and read the navigator
 * when they are invoked.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using IxdaRio;
using IxdaRio.ViewModel;

namespace AttributeFilters {
internal static partial class NavigatorBindings {
  /// <summary>
  /// Used to pick out the history entry that belongs to the captured view model: true when the
  /// link's id equals the model's id, with the id type's own Equals deciding.
  /// </summary>
  internal sealed class HistoryLinkMatcher : FSharpFunc<HistoryLink, bool> {
    public HistoryLinkViewModel @this;
    public override bool Invoke(HistoryLink x) {
      return x.id.Equals(this.@this.id);
    }
  }

  internal sealed class NavigateToLinkAction : FSharpFunc<object, Unit> {
    public HistoryLinkViewModel @this;
    public override Unit Invoke(object _arg1) {
      // The argument is ignored; the target is the id captured in the view model when the object
      // was set up.
      this.@this.context.Navigator.GoToId(this.@this.id);
      return null;
    }
  }

  /// <summary>
  /// Event delegate target that passes sender and args unchanged into the view model's
  /// CollectionAction.
  /// </summary>
  internal sealed class NavigatorCollectionChangedForwarder {
    public NavigatorViewModel @this;
    internal void Invoke(object sender, NotifyCollectionChangedEventArgs args) {
      this.@this.CollectionAction<object>(sender, args);
    }
  }

  /// <summary>
  /// The navigator is cast to INotifyCollectionChanged on every call, so a navigator that doesn't
  /// implement it throws InvalidCastException when a handler is added.
  /// </summary>
  internal sealed class AddCollectionChangedHandler : FSharpFunc<NotifyCollectionChangedEventHandler, Unit> {
    public INavigator eventTarget;
    internal AddCollectionChangedHandler(INavigator eventTarget) {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(NotifyCollectionChangedEventHandler eventDelegate) {
      ((INotifyCollectionChanged)eventTarget).CollectionChanged += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// To detach, pass the very delegate that was added; each factory call wraps the callback in a
  /// new target object, so rebuilding a delegate from the same callback gives one that won't match.
  /// </summary>
  internal sealed class RemoveCollectionChangedHandler : FSharpFunc<NotifyCollectionChangedEventHandler, Unit> {
    public INavigator eventTarget;
    internal RemoveCollectionChangedHandler(INavigator eventTarget) {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(NotifyCollectionChangedEventHandler eventDelegate) {
      ((INotifyCollectionChanged)eventTarget).CollectionChanged -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Holds the curried callback so that it can act as a delegate target; InvokeFast applies sender
  /// and args together, calling a two-argument callback directly instead of first building the
  /// partial application for sender.
  /// </summary>
  internal sealed class CollectionChangedCallbackInvoker {
    public FSharpFunc<object, FSharpFunc<NotifyCollectionChangedEventArgs, Unit>> callback;
    public CollectionChangedCallbackInvoker(FSharpFunc<object, FSharpFunc<NotifyCollectionChangedEventArgs, Unit>> callback) {
      this.callback = callback;
    }
    internal void Invoke(object sender, NotifyCollectionChangedEventArgs args) {
      FSharpFunc<object, NotifyCollectionChangedEventArgs>.InvokeFast<Unit>(callback, sender, args);
    }
  }

  /// <summary>
  /// Turns a callback of shape sender -&gt; args -&gt; unit into a
  /// NotifyCollectionChangedEventHandler, so F# code can subscribe through the add and remove
  /// objects above. For example, calling it twice with one callback gives two delegates with
  /// different invoker targets, and they don't compare equal.
  /// </summary>
  internal sealed class CollectionChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<NotifyCollectionChangedEventArgs, Unit>>, NotifyCollectionChangedEventHandler> {
    internal CollectionChangedHandlerFactory() { }
    public override NotifyCollectionChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<NotifyCollectionChangedEventArgs, Unit>> callback) {
      return new NotifyCollectionChangedEventHandler(new CollectionChangedCallbackInvoker(callback).Invoke);
    }
    /// <summary>
    /// The factory holds no state, so this one shared instance serves every caller.
    /// </summary>
    internal static readonly CollectionChangedHandlerFactory Instance = new CollectionChangedHandlerFactory();
  }

  /// <summary>
  /// Event delegate target that passes property change notifications unchanged into the view
  /// model's PropertyAction.
  /// </summary>
  internal sealed class NavigatorPropertyChangedForwarder {
    public NavigatorViewModel @this;
    internal void Invoke(object sender, PropertyChangedEventArgs args) {
      this.@this.PropertyAction<object>(sender, args);
    }
  }

  /// <summary>
  /// Casts to INotifyPropertyChanged on each call, with the same failure mode as the collection
  /// version if the navigator lacks the interface.
  /// </summary>
  internal sealed class AddPropertyChangedHandler : FSharpFunc<PropertyChangedEventHandler, Unit> {
    public INavigator eventTarget;
    internal AddPropertyChangedHandler(INavigator eventTarget) {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(PropertyChangedEventHandler eventDelegate) {
      ((INotifyPropertyChanged)eventTarget).PropertyChanged += eventDelegate;
      return null;
    }
  }

  internal sealed class RemovePropertyChangedHandler : FSharpFunc<PropertyChangedEventHandler, Unit> {
    public INavigator eventTarget;
    internal RemovePropertyChangedHandler(INavigator eventTarget) {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(PropertyChangedEventHandler eventDelegate) {
      ((INotifyPropertyChanged)eventTarget).PropertyChanged -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Property-change counterpart of CollectionChangedCallbackInvoker: it applies both arguments to
  /// the callback through InvokeFast.
  /// </summary>
  internal sealed class PropertyChangedCallbackInvoker {
    public FSharpFunc<object, FSharpFunc<PropertyChangedEventArgs, Unit>> callback;
    public PropertyChangedCallbackInvoker(FSharpFunc<object, FSharpFunc<PropertyChangedEventArgs, Unit>> callback) {
      this.callback = callback;
    }
    internal void Invoke(object sender, PropertyChangedEventArgs args) {
      FSharpFunc<object, PropertyChangedEventArgs>.InvokeFast<Unit>(callback, sender, args);
    }
  }

  /// <summary>
  /// Each call builds a fresh invoker, so keep the returned delegate if it must be removed later.
  /// </summary>
  internal sealed class PropertyChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<PropertyChangedEventArgs, Unit>>, PropertyChangedEventHandler> {
    internal PropertyChangedHandlerFactory() { }
    public override PropertyChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<PropertyChangedEventArgs, Unit>> callback) {
      return new PropertyChangedEventHandler(new PropertyChangedCallbackInvoker(callback).Invoke);
    }
    internal static readonly PropertyChangedHandlerFactory Instance = new PropertyChangedHandlerFactory();
  }

  /// <summary>
  /// Same behaviour as AddCollectionChangedHandler, including the cast on each call; pair it with
  /// RemoveCollectionChangedHandlerAlt.
  /// </summary>
  internal sealed class AddCollectionChangedHandlerAlt : FSharpFunc<NotifyCollectionChangedEventHandler, Unit> {
    public INavigator eventTarget;
    internal AddCollectionChangedHandlerAlt(INavigator eventTarget) {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(NotifyCollectionChangedEventHandler eventDelegate) {
      ((INotifyCollectionChanged)eventTarget).CollectionChanged += eventDelegate;
      return null;
    }
  }

  internal sealed class RemoveCollectionChangedHandlerAlt : FSharpFunc<NotifyCollectionChangedEventHandler, Unit> {
    public INavigator eventTarget;
    internal RemoveCollectionChangedHandlerAlt(INavigator eventTarget) {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(NotifyCollectionChangedEventHandler eventDelegate) {
      ((INotifyCollectionChanged)eventTarget).CollectionChanged -= eventDelegate;
      return null;
    }
  }

  internal sealed class CollectionChangedCallbackInvokerAlt {
    public FSharpFunc<object, FSharpFunc<NotifyCollectionChangedEventArgs, Unit>> callback;
    public CollectionChangedCallbackInvokerAlt(FSharpFunc<object, FSharpFunc<NotifyCollectionChangedEventArgs, Unit>> callback) {
      this.callback = callback;
    }
    internal void Invoke(object sender, NotifyCollectionChangedEventArgs args) {
      FSharpFunc<object, NotifyCollectionChangedEventArgs>.InvokeFast<Unit>(callback, sender, args);
    }
  }

  /// <summary>
  /// Same as CollectionChangedHandlerFactory, but it wraps the callback in
  /// CollectionChangedCallbackInvokerAlt.
  /// </summary>
  internal sealed class CollectionChangedHandlerFactoryAlt : FSharpFunc<FSharpFunc<object, FSharpFunc<NotifyCollectionChangedEventArgs, Unit>>, NotifyCollectionChangedEventHandler> {
    internal CollectionChangedHandlerFactoryAlt() { }
    public override NotifyCollectionChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<NotifyCollectionChangedEventArgs, Unit>> callback) {
      return new NotifyCollectionChangedEventHandler(new CollectionChangedCallbackInvokerAlt(callback).Invoke);
    }
    internal static readonly CollectionChangedHandlerFactoryAlt Instance = new CollectionChangedHandlerFactoryAlt();
  }

  internal sealed class AddPropertyChangedHandlerAlt : FSharpFunc<PropertyChangedEventHandler, Unit> {
    public INavigator eventTarget;
    internal AddPropertyChangedHandlerAlt(INavigator eventTarget) {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(PropertyChangedEventHandler eventDelegate) {
      ((INotifyPropertyChanged)eventTarget).PropertyChanged += eventDelegate;
      return null;
    }
  }

  internal sealed class RemovePropertyChangedHandlerAlt : FSharpFunc<PropertyChangedEventHandler, Unit> {
    public INavigator eventTarget;
    internal RemovePropertyChangedHandlerAlt(INavigator eventTarget) {
      this.eventTarget = eventTarget;
    }
    public override Unit Invoke(PropertyChangedEventHandler eventDelegate) {
      ((INotifyPropertyChanged)eventTarget).PropertyChanged -= eventDelegate;
      return null;
    }
  }

  internal sealed class PropertyChangedCallbackInvokerAlt {
    public FSharpFunc<object, FSharpFunc<PropertyChangedEventArgs, Unit>> callback;
    public PropertyChangedCallbackInvokerAlt(FSharpFunc<object, FSharpFunc<PropertyChangedEventArgs, Unit>> callback) {
      this.callback = callback;
    }
    internal void Invoke(object sender, PropertyChangedEventArgs args) {
      FSharpFunc<object, PropertyChangedEventArgs>.InvokeFast<Unit>(callback, sender, args);
    }
  }

  /// <summary>
  /// Same as PropertyChangedHandlerFactory, but it wraps the callback in
  /// PropertyChangedCallbackInvokerAlt.
  /// </summary>
  internal sealed class PropertyChangedHandlerFactoryAlt : FSharpFunc<FSharpFunc<object, FSharpFunc<PropertyChangedEventArgs, Unit>>, PropertyChangedEventHandler> {
    internal PropertyChangedHandlerFactoryAlt() { }
    public override PropertyChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<PropertyChangedEventArgs, Unit>> callback) {
      return new PropertyChangedEventHandler(new PropertyChangedCallbackInvokerAlt(callback).Invoke);
    }
    internal static readonly PropertyChangedHandlerFactoryAlt Instance = new PropertyChangedHandlerFactoryAlt();
  }

  /// <summary>
  /// Read at the moment it is evaluated, so the answer reflects the navigator's history position
  /// then, not when this object was built.
  /// </summary>
  internal sealed class CanGoBackPredicate : FSharpFunc<object, bool> {
    public NavigatorViewModel @this;
    public override bool Invoke(object _arg2) {
      return this.@this.context.Navigator.CanGoBack;
    }
  }

  internal sealed class GoBackAction : FSharpFunc<object, Unit> {
    public NavigatorViewModel @this;
    public override Unit Invoke(object _arg3) {
      this.@this.context.Navigator.GoBack();
      return null;
    }
  }

  internal sealed class CanGoForwardPredicate : FSharpFunc<object, bool> {
    public NavigatorViewModel @this;
    public override bool Invoke(object _arg4) {
      return this.@this.context.Navigator.CanGoForward;
    }
  }

  internal sealed class GoForwardAction : FSharpFunc<object, Unit> {
    public NavigatorViewModel @this;
    public override Unit Invoke(object _arg5) {
      this.@this.context.Navigator.GoForward();
      return null;
    }
  }

  /// <summary>
  /// False when the navigator has no current entry; GoToCurrentAction dereferences Current, so this
  /// is the condition under which that action can run.
  /// </summary>
  internal sealed class HasCurrentPredicate : FSharpFunc<object, bool> {
    public NavigatorViewModel @this;
    public override bool Invoke(object _arg6) {
      return this.@this.context.Navigator.Current != null;
    }
  }

  internal sealed class GoToCurrentAction : FSharpFunc<object, Unit> {
    public NavigatorViewModel @this;
    public override Unit Invoke(object _arg7) {
      // Navigates again to the current entry's link, using ReloadPolicy.Load and
      // NavigationErrorPolicy.Dialog with null for the second option; Current must be non-null
      // here or the dereference throws.
      this.@this.context.Navigator.GoTo(new NavigatorOptions(this.@this.context.Navigator.Current.Value.link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
      return null;
    }
  }

  internal sealed partial class HistoryLinkViewModelSequence : GeneratedSequenceBase<HistoryLinkViewModel> {
    public NavigatorViewModel @this;
    public IEnumerator<HistoryLink> @enum;
    /// <summary>
    /// Sequence state: 0 means not started, 1 means the History enumerator was just obtained, 2
    /// means an item has been yielded, and 3 means finished with the enumerator disposed.
    /// </summary>
    public int state;
    public HistoryLinkViewModel current;

    public HistoryLinkViewModelSequence(NavigatorViewModel @this, IEnumerator<HistoryLink> @enum, int state, HistoryLinkViewModel current) {
      this.@this = @this;
      this.@enum = @enum;
      this.state = state;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 with LastGenerated set when it yields an item, and 0 at the end. For a history of
    /// two links, the first two calls return 1 and the third disposes the enumerator, moves to
    /// state 3 and returns 0. Any later call finds advance false and returns 0 again.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<HistoryLinkViewModel> next) {
      bool advance = false;
      if (state == 0) {
        // History is read on the first step, not when the sequence is created, so each enumeration
        // sees the navigator's history as it is when enumeration starts.
        IEnumerable<HistoryLink> history = this.@this.context.Navigator.History;
        @enum = history.GetEnumerator();
        state = 1;
        advance = true;
      } else if (state == 2) {
        advance = true;
      }
      if (advance && @enum.MoveNext()) {
        HistoryLink link = @enum.Current;
        state = 2;
        // A new view model is built for every link on every pass, so enumerating twice produces
        // distinct instances.
        current = new HistoryLinkViewModel(this.@this.context, link);
        return 1;
      }
      // This guard keeps the end path from disposing twice when GenerateNext is called again after
      // completion.
      if (state != 3) {
        state = 3;
        @enum?.Dispose();
        @enum = null;
      }
      current = null;
      return 0;
    }

    /// <summary>
    /// Runs when enumeration stops early. It disposes a live enumerator in state 1 or 2 and ends in
    /// state 3. State is set to 3 before Dispose, so an exception from Dispose still ends the loop;
    /// that exception is kept and rethrown after cleanup.
    /// </summary>
    public override void Close() {
      Exception error = null;
      while (state != 3) {
        try {
          if (state == 1 || state == 2) {
            state = 3;
            @enum?.Dispose();
          }
          state = 3;
          current = null;
        } catch (Exception ex) {
          error = ex;
        }
      }
      if (error != null) {
        throw error;
      }
    }

    /// <summary>
    /// True only in states 1 and 2, the states in which an enumerator may still be open and Close
    /// has work to do.
    /// </summary>
    public override bool CheckClose {
      get { return state != 0 && state != 3; }
    }

    public override HistoryLinkViewModel LastGenerated {
      get { return current; }
    }

    /// <summary>
    /// A fresh enumeration shares only the view model and starts from state 0, so it reads History
    /// again.
    /// </summary>
    public override IEnumerator<HistoryLinkViewModel> GetFreshEnumerator() {
      return new HistoryLinkViewModelSequence(this.@this, null, 0, null);
    }
  }
}
}
