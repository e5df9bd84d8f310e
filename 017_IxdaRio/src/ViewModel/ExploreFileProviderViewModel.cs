/*
 * Holds the top-level file list for browsing a file provider, together with a window title and a
 * group of resources that are released together. The constructor fills Files from the provider
 * once. Manage collects disposables, and disposing the view model releases all of them.
 */
namespace IxdaRio.ViewModel
{
  using System;
  using System.Collections.ObjectModel;
  using System.Reactive.Disposables;
  using Microsoft.FSharp.Core;
  using IxdaRio;
  using IxdaRio.ViewModel;
  using Vallavan.FileSystem;

  [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ExploreFileProviderViewModel : ViewModel, IDisposable
  {
    internal ObservableCollection<FileViewModel> files;

    internal CompositeDisposable disposable;

    internal string windowTitle;

    /// <summary>
    /// Set to 1 in the constructor. Every accessor calls FailInit while it is below 1.
    /// </summary>
    internal int initState;

    /// <summary>
    /// Lists the entries directly under the root name as the top level of the tree.
    /// </summary>
    public ExploreFileProviderViewModel(ExploreFileProviderContext context, IFileProvider provider, FileName root)
    {
      // disposable and initState are set before files is built. Any call back into Manage or the
      // properties from a FileViewModel constructor therefore passes the init guard.
      this.disposable = new CompositeDisposable();
      this.windowTitle = "";
      this.initState = 1;
      // The ObservableCollection constructor enumerates the Select at once, so every FileViewModel
      // is created here with the same context, provider and this view model.
      this.files = new ObservableCollection<FileViewModel>(
        System.Linq.Enumerable.Select(provider.List(root.Path, PathRecursionDepth.NewDownTo(0u)), name => new FileViewModel(context, this, provider, name, 0)));
    }

    public string WindowTitle
    {
      get
      {
        if (this.initState < 1)
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        return this.windowTitle;
      }
      set
      {
        var index = this;
        if (this.initState < 1)
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Passes the field by reference to the base Set together with the property name
        // WindowTitle.
        index.Set<string>(ref this.windowTitle, value, nameof (WindowTitle));
      }
    }

    public ObservableCollection<FileViewModel> Files
    {
      get
      {
        if (this.initState < 1)
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        return this.files;
      }
    }

    /// <summary>
    /// Resources added here are disposed when this view model is disposed; CompositeDisposable
    /// disposes one added after that point straight away.
    /// </summary>
    public void Manage(IDisposable resource)
    {
      if (this.initState < 1)
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      this.disposable.Add(resource);
    }

    /// <summary>
    /// Explicit implementation, so callers must cast to IDisposable to call it.
    /// </summary>
    void IDisposable.Dispose()
    {
      if (this.initState < 1)
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      this.disposable.Dispose();
    }
  }
}
