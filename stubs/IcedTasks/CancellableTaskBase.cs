// Stand-in for the outside library IcedTasks, which NuGet does not serve here: only the members this program calls.
// The program's cancellable tasks are FSharp.Core resumable state machines (ResumableStateMachine, ResumptionDynamicInfo,
// ResumableCode) that it drives itself; from this library they need only the data each machine carries.
using System.Threading;

namespace IcedTasks {

  public static class CancellableTaskBase {

    /// <summary>
    /// The data of a cancellable task's state machine: the token the task observes, the result it sets before it
    /// completes, and the method builder (e.g. AsyncTaskMethodBuilder) that starts it, awaits for it and completes
    /// its task. A mutable struct held in the machine, so callers write its fields in place.
    /// </summary>
    public struct CancellableTaskBaseStateMachineData<T, TBuilder> {
      public CancellationToken CancellationToken;
      public T Result;
      public TBuilder MethodBuilder;
    }
  }
}
