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
    internal ConcurrentQueue<DisposableObject> disposables = new ConcurrentQueue<DisposableObject>();

    /// <summary>
    /// Releases every item once, in the order they were added; items added meanwhile are released too.
    /// </summary>
    public async System.Threading.Tasks.ValueTask DisposeAsync()
    {
      while (disposables.TryDequeue(out var item))
        await item.DisposeAsync();
    }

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
