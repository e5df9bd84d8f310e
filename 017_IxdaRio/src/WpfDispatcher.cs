/*
 * Runs F# functions on a WPF Dispatcher's thread. Execute blocks the caller until the value
 * returns, while ExecuteAsync queues the function and returns a Task that completes with its
 * result.
 */
using System;
using System.Windows.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using AttributeFilters;

namespace IxdaRio {

    [Serializable]
    public class WpfDispatcher : IDispatcher {
        internal Dispatcher disp;

        T IDispatcher.Execute<T>(FSharpFunc<Unit, T> action) {
            return this.disp.Invoke<T>(new Func<T>(new ThunkTypes.Thunk<T>(action).Invoke));
        }

        Task<T> IDispatcher.ExecuteAsync<T>(FSharpFunc<Unit, T> action) {
            var f = new Func<T>(new ThunkTypes.LazyThunk<T>(action).Invoke);
            return this.disp.InvokeAsync<T>(f).Task;
        }
    }
}
