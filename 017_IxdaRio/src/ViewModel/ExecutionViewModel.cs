/*
 * Exposes the kind of the global execution point handler to WPF bindings. HandlerType and IsActive
 * both read Vallavan.Basis.Execution.Instance.HandlerImplementation on every get. The first
 * IsActive read subscribes to HandlerChanged, so later handler swaps raise a HandlerType change on
 * the application dispatcher. NotifyExecutionChanged lets callers raise both properties by hand.
 */
using System;
using System.Threading;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using IxdaRio;
using Vallavan.Basis;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Kind of the installed execution point handler, as HandlerType reports it.
    /// </summary>
    public enum ExecutionHandlerType
    {
        Passive = 0,
        Active = 1,
        Custom = 2,
    }

    [Serializable]
    public class ExecutionViewModel : ViewModel
    {
        internal int isSubscribed;

        public void SubscribeToHandlerChanged()
        {
            var execution = Vallavan.Basis.Execution.Instance;
            // Each call adds one more handler. The handler raises only HandlerType, and when there
            // is no current Application the update is dropped.
            execution.HandlerChanged += (_, _) =>
                // The change is raised on the UI thread, where the bindings live.
                System.Windows.Application.Current?.Dispatcher.BeginInvoke(new Action(() => this.OnPropertyChanged("HandlerType")));
        }

        /// <summary>Tells the bindings that the execution handler changed.</summary>
        public void NotifyExecutionChanged() => this.OnPropertiesChanged("HandlerType", "IsActive");

        public int HandlerType
        {
            get
            {
                var execution = Vallavan.Basis.Execution.Instance;

                var handler = execution.HandlerImplementation;

                // Type patterns also match subclasses, so a derived passive or active handler
                // keeps its base kind; null or any other type maps to Custom (2).
                return handler switch
                {
                    PassiveExecutionPointHandler => (int)ExecutionHandlerType.Passive,
                    ActiveExecutionPointHandler => (int)ExecutionHandlerType.Active,
                    _ => (int)ExecutionHandlerType.Custom
                };
            }
        }

        public bool IsActive
        {
            get
            {
                // first time usage within viewmodel
                if (Interlocked.Increment(ref isSubscribed) == 1)
                {
                    // Interlocked.Increment lets only the read that moves isSubscribed to 1
                    // subscribe, so concurrent first reads register the handler once; later reads
                    // keep incrementing the counter without subscribing.
                    this.SubscribeToHandlerChanged();
                }

                var execution = Vallavan.Basis.Execution.Instance;
                var handler = execution.HandlerImplementation;

                // Anything other than a passive handler, including null, counts as active.
                return handler is PassiveExecutionPointHandler ? false : true;
            }
        }

        /// <summary>
        /// Builds a new FuncCommand on every get from the two IxdaRio.Execution functions.
        /// </summary>
        public ICommand ShowCommand =>
            new FuncCommand(
                IxdaRio.Execution.executionIsEnabled<object>(),
                IxdaRio.Execution.executionIsDisabled<object>());
    }
}
