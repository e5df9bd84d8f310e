using System;
using System.Collections.Concurrent;

namespace Vallavan.Basis
{
  [Serializable]
  public sealed partial class AsyncCompositeDisposable : IAsyncDisposable
  {
    /// <summary>
    /// Enqueue on ConcurrentQueue is thread-safe, so Add may be called from several threads at
    /// once. Items keep their insertion order.
    /// </summary>
    internal ConcurrentQueue<DisposableObject> disposables;

    public void Add(IDisposable disposable)
    {
      // An object implementing both interfaces is stored as Async, so its asynchronous release
      // path is the one recorded.
      if (disposable is IAsyncDisposable asyncDisposable)
        disposables.Enqueue(DisposableObject.NewAsync(asyncDisposable));
      else
        disposables.Enqueue(DisposableObject.NewSync(disposable));
    }
  }
}
