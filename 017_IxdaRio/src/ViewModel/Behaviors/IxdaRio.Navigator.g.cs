namespace IxdaRio.ViewModel.Behaviors
{
    internal static class Navigator
    {
        /// <summary>
        /// Extracts the items and provides a projection mechanism.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.HistoryLinkViewModel> History(global::IxdaRio.ViewModel.NavigatorViewModel @this)
        {
            foreach (var item in (global::System.Collections.Generic.IEnumerable<global::IxdaRio.HistoryLink>)@this.context.Navigator.History)
            {
                yield return new global::IxdaRio.ViewModel.HistoryLinkViewModel(@this.context, item);
            }
        }

        internal sealed class GoToHistoryLink : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.ViewModel.HistoryLinkViewModel @this;

            internal GoToHistoryLink(global::IxdaRio.ViewModel.HistoryLinkViewModel @this)
            {
                this.@this = @this;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.Navigator.GoToId(this.@this.id);
                return null;
            }
        }

        internal sealed class ForwardCollectionChanged
        {
            public global::IxdaRio.ViewModel.NavigatorViewModel @this;

            internal ForwardCollectionChanged(global::IxdaRio.ViewModel.NavigatorViewModel @this)
            {
                this.@this = @this;
            }

            internal void Invoke(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                this.@this.CollectionAction<object>(sender, e);
            }
        }

        internal sealed class AddCollectionChangedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.INavigator eventTarget;

            internal AddCollectionChangedHandler(global::IxdaRio.INavigator eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Specialized.NotifyCollectionChangedEventHandler eventDelegate)
            {
                ((global::System.Collections.Specialized.INotifyCollectionChanged)eventTarget).CollectionChanged += eventDelegate;
                return null;
            }
        }

        internal sealed class RemoveCollectionChangedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.INavigator eventTarget;

            internal RemoveCollectionChangedHandler(global::IxdaRio.INavigator eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Specialized.NotifyCollectionChangedEventHandler eventDelegate)
            {
                ((global::System.Collections.Specialized.INotifyCollectionChanged)eventTarget).CollectionChanged -= eventDelegate;
                return null;
            }
        }

        internal sealed class CollectionChangedCallback
        {
            public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public CollectionChangedCallback(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<object, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(callback, sender, e);
            }
        }

        internal sealed class CollectionChangedHandlerConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler>
        {
            internal static readonly CollectionChangedHandlerConverter Instance = new CollectionChangedHandlerConverter();

            internal CollectionChangedHandlerConverter()
            {
            }

            public override global::System.Collections.Specialized.NotifyCollectionChangedEventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                return new global::System.Collections.Specialized.NotifyCollectionChangedEventHandler(new CollectionChangedCallback(callback).Invoke);
            }
        }

        internal sealed class ForwardPropertyChanged
        {
            public global::IxdaRio.ViewModel.NavigatorViewModel @this;

            internal ForwardPropertyChanged(global::IxdaRio.ViewModel.NavigatorViewModel @this)
            {
                this.@this = @this;
            }

            internal void Invoke(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
            {
                this.@this.PropertyAction<object>(sender, e);
            }
        }

        internal sealed class AddPropertyChangedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.INavigator eventTarget;

            internal AddPropertyChangedHandler(global::IxdaRio.INavigator eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.ComponentModel.PropertyChangedEventHandler eventDelegate)
            {
                ((global::System.ComponentModel.INotifyPropertyChanged)eventTarget).PropertyChanged += eventDelegate;
                return null;
            }
        }

        internal sealed class RemovePropertyChangedHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.INavigator eventTarget;

            internal RemovePropertyChangedHandler(global::IxdaRio.INavigator eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.ComponentModel.PropertyChangedEventHandler eventDelegate)
            {
                ((global::System.ComponentModel.INotifyPropertyChanged)eventTarget).PropertyChanged -= eventDelegate;
                return null;
            }
        }

        internal sealed class PropertyChangedCallback
        {
            public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public PropertyChangedCallback(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<object, global::System.ComponentModel.PropertyChangedEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(callback, sender, e);
            }
        }

        internal sealed class PropertyChangedHandlerConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.ComponentModel.PropertyChangedEventHandler>
        {
            internal static readonly PropertyChangedHandlerConverter Instance = new PropertyChangedHandlerConverter();

            internal PropertyChangedHandlerConverter()
            {
            }

            public override global::System.ComponentModel.PropertyChangedEventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                return new global::System.ComponentModel.PropertyChangedEventHandler(new PropertyChangedCallback(callback).Invoke);
            }
        }

        internal sealed class AttachCollectionObserver : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.INavigator eventTarget;

            internal AttachCollectionObserver(global::IxdaRio.INavigator eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Specialized.NotifyCollectionChangedEventHandler eventDelegate)
            {
                ((global::System.Collections.Specialized.INotifyCollectionChanged)eventTarget).CollectionChanged += eventDelegate;
                return null;
            }
        }

        internal sealed class DetachCollectionObserver : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.INavigator eventTarget;

            internal DetachCollectionObserver(global::IxdaRio.INavigator eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Specialized.NotifyCollectionChangedEventHandler eventDelegate)
            {
                ((global::System.Collections.Specialized.INotifyCollectionChanged)eventTarget).CollectionChanged -= eventDelegate;
                return null;
            }
        }

        internal sealed class CollectionObserverCallback
        {
            public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public CollectionObserverCallback(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<object, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(callback, sender, e);
            }
        }

        internal sealed class CollectionObserverConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.Collections.Specialized.NotifyCollectionChangedEventHandler>
        {
            internal static readonly CollectionObserverConverter Instance = new CollectionObserverConverter();

            internal CollectionObserverConverter()
            {
            }

            public override global::System.Collections.Specialized.NotifyCollectionChangedEventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Specialized.NotifyCollectionChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                return new global::System.Collections.Specialized.NotifyCollectionChangedEventHandler(new CollectionObserverCallback(callback).Invoke);
            }
        }

        internal sealed class AttachPropertyObserver : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.INavigator eventTarget;

            internal AttachPropertyObserver(global::IxdaRio.INavigator eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.ComponentModel.PropertyChangedEventHandler eventDelegate)
            {
                ((global::System.ComponentModel.INotifyPropertyChanged)eventTarget).PropertyChanged += eventDelegate;
                return null;
            }
        }

        internal sealed class DetachPropertyObserver : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventHandler, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.INavigator eventTarget;

            internal DetachPropertyObserver(global::IxdaRio.INavigator eventTarget)
            {
                this.eventTarget = eventTarget;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.ComponentModel.PropertyChangedEventHandler eventDelegate)
            {
                ((global::System.ComponentModel.INotifyPropertyChanged)eventTarget).PropertyChanged -= eventDelegate;
                return null;
            }
        }

        internal sealed class PropertyObserverCallback
        {
            public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;

            public PropertyObserverCallback(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<object, global::System.ComponentModel.PropertyChangedEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(callback, sender, e);
            }
        }

        internal sealed class PropertyObserverConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.ComponentModel.PropertyChangedEventHandler>
        {
            internal static readonly PropertyObserverConverter Instance = new PropertyObserverConverter();

            internal PropertyObserverConverter()
            {
            }

            public override global::System.ComponentModel.PropertyChangedEventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.ComponentModel.PropertyChangedEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
            {
                return new global::System.ComponentModel.PropertyChangedEventHandler(new PropertyObserverCallback(callback).Invoke);
            }
        }

        internal sealed class CanGoBackCheck : global::Microsoft.FSharp.Core.FSharpFunc<object, bool>
        {
            public global::IxdaRio.ViewModel.NavigatorViewModel @this;

            internal CanGoBackCheck(global::IxdaRio.ViewModel.NavigatorViewModel @this)
            {
                this.@this = @this;
            }

            public override bool Invoke(object parameter)
            {
                return this.@this.context.Navigator.CanGoBack;
            }
        }

        internal sealed class GoBackAction : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.ViewModel.NavigatorViewModel @this;

            internal GoBackAction(global::IxdaRio.ViewModel.NavigatorViewModel @this)
            {
                this.@this = @this;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.Navigator.GoBack();
                return null;
            }
        }

        internal sealed class CanGoForwardCheck : global::Microsoft.FSharp.Core.FSharpFunc<object, bool>
        {
            public global::IxdaRio.ViewModel.NavigatorViewModel @this;

            internal CanGoForwardCheck(global::IxdaRio.ViewModel.NavigatorViewModel @this)
            {
                this.@this = @this;
            }

            public override bool Invoke(object parameter)
            {
                return this.@this.context.Navigator.CanGoForward;
            }
        }

        internal sealed class GoForwardAction : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.ViewModel.NavigatorViewModel @this;

            internal GoForwardAction(global::IxdaRio.ViewModel.NavigatorViewModel @this)
            {
                this.@this = @this;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.Navigator.GoForward();
                return null;
            }
        }

        internal sealed class CanGoCurrentCheck : global::Microsoft.FSharp.Core.FSharpFunc<object, bool>
        {
            public global::IxdaRio.ViewModel.NavigatorViewModel @this;

            internal CanGoCurrentCheck(global::IxdaRio.ViewModel.NavigatorViewModel @this)
            {
                this.@this = @this;
            }

            public override bool Invoke(object parameter)
            {
                return this.@this.context.Navigator.CanGoCurrent;
            }
        }

        internal sealed class GoToCurrentAction : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.ViewModel.NavigatorViewModel @this;

            internal GoToCurrentAction(global::IxdaRio.ViewModel.NavigatorViewModel @this)
            {
                this.@this = @this;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.Navigator.GoToCurrent(global::IxdaRio.ReloadPolicy.Load);
                return null;
            }
        }
    }
}
