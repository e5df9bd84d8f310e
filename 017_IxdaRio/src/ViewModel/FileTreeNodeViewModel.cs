/*
 * Base for file tree nodes shown in a view: each node has a child collection, a search-result flag
 * and an expanded flag. Subclasses supply GenerateChildren. Children starts empty, and nothing in
 * this class fills it from GenerateChildren.
 */
namespace IxdaRio.ViewModel
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using Microsoft.FSharp.Core;
  using IxdaRio;
  using IxdaRio.ViewModel;

  [Serializable, AbstractClass, CompilationMapping(SourceConstructFlags.ObjectType)]
  public abstract class FileTreeNodeViewModel : ViewModel
  {
    /// <summary>
    /// No setter is declared for IsExpanded, so this stays false unless code with internal access
    /// writes it.
    /// </summary>
    internal bool isExpanded;

    internal bool isSearchResult;

    internal ObservableCollection<FileTreeNodeViewModel> children;

    internal int initState;

    /// <summary>
    /// children is created before initState reaches 1, so Children never returns null after
    /// construction unless a caller sets it to null.
    /// </summary>
    protected FileTreeNodeViewModel()
    {
      this.children = new ObservableCollection<FileTreeNodeViewModel>();
      this.initState = 1;
    }

    /// <summary>
    /// Subclasses return this node's child nodes here; this class never calls it.
    /// </summary>
    public abstract IEnumerable<FileTreeNodeViewModel> GenerateChildren();

    public ObservableCollection<FileTreeNodeViewModel> Children
    {
      get
      {
        if (this.initState < 1)
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        return this.children;
      }
      set
      {
        var index = this;
        if (this.initState < 1)
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Replaces the whole collection rather than its contents, passing Children as the property
        // name to the base Set.
        index.Set<ObservableCollection<FileTreeNodeViewModel>>(ref this.children, value, nameof (Children));
      }
    }

    public bool IsSearchResult
    {
      get
      {
        if (this.initState < 1)
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        return this.isSearchResult;
      }
      set
      {
        var index = this;
        if (this.initState < 1)
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Passes the flag by reference to the base Set under the name IsSearchResult.
        index.Set<bool>(ref this.isSearchResult, value, nameof (IsSearchResult));
      }
    }

    public bool IsExpanded
    {
      get
      {
        if (this.initState < 1)
          LanguagePrimitives.IntrinsicFunctions.FailInit();
        return this.isExpanded;
      }
    }
  }
}
