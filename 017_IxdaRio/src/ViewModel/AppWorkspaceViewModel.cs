using IxdaRio.Mvvm.ViewModels.Tree;
using Microsoft.FSharp.Core;
using Vallavan.License;
using Vallavan.Workspace;
using System;
using System.Reactive.Disposables;
using System.Windows;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Maintains all symbol files in a single workspace as a synchronized dataset.
    /// </summary>
    [Serializable, AllowNullLiteral, Sealed]
    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        /// <summary>
        /// Gets a value that indiciates whether at least one license restriction has
        /// been raised in the current application environment.
        /// </summary>
        public bool IsEndUserFeatureLimited => context.Application.ActiveProfile.IsEndUserFeatureLimited;
    }
}
