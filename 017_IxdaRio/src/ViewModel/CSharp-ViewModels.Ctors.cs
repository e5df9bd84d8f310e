using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    public sealed partial class TaskViewModel<TResult>
    {
        /// <summary>
        /// Wraps the task; when it ends, the status properties are raised again on the context the
        /// view model was made on.
        /// </summary>
        public TaskViewModel(Task<TResult> task)
        {
            this.task = task;
            var context = SynchronizationContext.Current;
            task.ContinueWith(_ =>
            {
                void raise(object state) => OnPropertiesChanged(nameof(Result), nameof(Status), nameof(IsCompleted), nameof(IsNotCompleted),
                    nameof(IsSuccessfullyCompleted), nameof(IsCanceled), nameof(IsFaulted), nameof(Exception));
                if (context == null)
                    raise(null);
                else
                    context.Post(raise, null);
            }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }
    }

    public partial class PackageCacheModuleAgentViewModel
    {
        /// <summary>
        /// A package of the cache; its size on disk (file or extracted folder) is measured in the
        /// background when first shown, and kept as the cached size for the cache total.
        /// </summary>
        public PackageCacheModuleAgentViewModel(PackageCacheAgentViewModel cache, IPackageCacheModuleAgent agent)
        {
            this.cache = cache;
            this.agent = agent;
            this.cts = new CancellationTokenSource();
            this.cachedSize = new DataLengthViewModel(0L);
            this.sizeTaskViewModel = new LazyCache<TaskViewModel<DataLengthViewModel>>(FuncConvert.FromFunc(() =>
                new TaskViewModel<DataLengthViewModel>(MeasureSizeAsync())));
        }

        Task<DataLengthViewModel> MeasureSizeAsync()
        {
            var path = this.agent.LocalPath.Name;
            var token = this.cts.Token;
            var context = SynchronizationContext.Current;
            return Task.Run(() =>
            {
                long bytes = 0L;
                if (File.Exists(path))
                    bytes = new FileInfo(path).Length;
                else if (Directory.Exists(path))
                    bytes = new DirectoryInfo(path).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => { token.ThrowIfCancellationRequested(); return f.Length; });
                var size = new DataLengthViewModel(bytes);
                void store(object state)
                {
                    this.cachedSize = size;
                    OnPropertyChanged(nameof(CachedSize));
                    this.cache.CalculateTotalSize();
                }
                if (context == null)
                    store(null);
                else
                    context.Post(store, null);
                return size;
            }, token);
        }
    }

    public partial class PackageCacheAgentViewModel
    {
        /// <summary>Lists the packages the cache agent holds now.</summary>
        internal void populatePackages()
        {
            foreach (var package in this.agent.Packages)
                this.packages.Add(new PackageCacheModuleAgentViewModel(this, package));
            CalculateTotalSize();
        }
    }
}
