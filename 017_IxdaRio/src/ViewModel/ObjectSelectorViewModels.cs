/*
 * Backs a window for picking workspace objects. ObjectSelectorViewModel holds a title, a
 * workspace, a collection of SelectableObjectViewModel rows, a list view and a close callback.
 * Each row keeps two independent flags, and SelectedObjects and CheckedObjects turn the rows with
 * the matching flag into QualifiableObjectReference values through small singleton function
 * objects. OkCommand only runs the close callback. Both classes guard their properties with an
 * init counter and fail through FailInit while it is below 1.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;
using Vallavan.Syntax;
using Vallavan.Workspace;
using IxdaRio;
using Unit = Microsoft.FSharp.Core.Unit;

namespace IxdaRio.ViewModel;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class ObjectSelectorViewModels {
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ObjectSelectorViewModel : TreeNodeViewModel {
    internal string windowTitle;
    internal IAppWorkspace context;
    /// <summary>
    /// Invoked with the F# unit value by OkCommandHandler; the command does nothing beyond
    /// forwarding to it.
    /// </summary>
    internal FSharpFunc<Unit, Unit> closeOk;
    internal ObservableCollection<ObjectSelectorViewModels.SelectableObjectViewModel> objects;
    internal ListCollectionView objectsView;
    /// <summary>
    /// While this is below 1, each getter calls FailInit, which throws InvalidOperationException.
    /// </summary>
    internal int init;

    public System.Windows.Data.ListCollectionView ObjectsView {
      get {
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        return this.objectsView;
      }
    }

    /// <summary>
    /// Builds a new FuncCommand on each read, so two reads give two distinct command objects with
    /// the same behavior.
    /// </summary>
    public System.Windows.Input.ICommand OkCommand {
      get {
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        return FuncCommand.New(new ObjectSelectorViewModels.OkCommandHandler(this));
      }
    }

    public string WindowTitle {
      get {
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        return this.windowTitle;
      }
    }

    /// <summary>
    /// SeqModule.Filter and Map are lazy, so the IsSelected flags are read when the result is
    /// enumerated, not when this property is read. For rows A (selected), B (not), C (selected), it
    /// yields references for A and C in collection order.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Vallavan.Workspace.QualifiableObjectReference> SelectedObjects {
      get {
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        ObjectSelectorViewModels.SelectedObjectReference mapper = ObjectSelectorViewModels.SelectedObjectReference.Instance;
        ObjectSelectorViewModels.IsSelectedFilter filter = ObjectSelectorViewModels.IsSelectedFilter.Instance;
        ObservableCollection<ObjectSelectorViewModels.SelectableObjectViewModel> source = this.objects;
        return Microsoft.FSharp.Collections.SeqModule.Map<ObjectSelectorViewModels.SelectableObjectViewModel, Vallavan.Workspace.QualifiableObjectReference>(mapper, Microsoft.FSharp.Collections.SeqModule.Filter<ObjectSelectorViewModels.SelectableObjectViewModel>(filter, source));
      }
    }

    /// <summary>
    /// Same lazy pipeline as SelectedObjects but filtered on IsChecked, so a row can appear in one
    /// result, in both or in neither.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Vallavan.Workspace.QualifiableObjectReference> CheckedObjects {
      get {
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        ObjectSelectorViewModels.CheckedObjectReference mapper = ObjectSelectorViewModels.CheckedObjectReference.Instance;
        ObjectSelectorViewModels.IsCheckedFilter filter = ObjectSelectorViewModels.IsCheckedFilter.Instance;
        ObservableCollection<ObjectSelectorViewModels.SelectableObjectViewModel> source = this.objects;
        return Microsoft.FSharp.Collections.SeqModule.Map<ObjectSelectorViewModels.SelectableObjectViewModel, Vallavan.Workspace.QualifiableObjectReference>(mapper, Microsoft.FSharp.Collections.SeqModule.Filter<ObjectSelectorViewModels.SelectableObjectViewModel>(filter, source));
      }
    }
  }

  /// <summary>
  /// A row that adds two flags to ObjectReferenceViewModel; the three trailing base arguments are
  /// passed as null.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class SelectableObjectViewModel : ObjectReferenceViewModel {
    internal bool isSelected;
    internal bool isChecked;
    internal int init;

    /// <summary>
    /// init is set to 1 only after the base constructor returns, so the flag properties fail if
    /// they are touched during base construction.
    /// </summary>
    public SelectableObjectViewModel(IAppWorkspace context, Vallavan.Workspace.QualifiableObjectReference qualifiableObjectRef, string name)
      : base(context, qualifiableObjectRef, name, null, null, null) {
      this.init = 1;
    }

    public bool IsSelected {
      get {
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        return this.isSelected;
      }
      // Writes through the inherited Set, which gets the field by reference together with the
      // property name and does the store itself.
      set {
        ObjectSelectorViewModels.SelectableObjectViewModel self = this;
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        self.Set<bool>(ref this.isSelected, value, "IsSelected");
      }
    }

    public bool IsChecked {
      get {
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        return this.isChecked;
      }
      set {
        ObjectSelectorViewModels.SelectableObjectViewModel self = this;
        if (this.init < 1) { global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit(); }
        self.Set<bool>(ref this.isChecked, value, "IsChecked");
      }
    }
  }

  /// <summary>
  /// Keeps a reference to the owning view model and ignores the command parameter.
  /// </summary>
  [Serializable]
  internal sealed class OkCommandHandler : FSharpFunc<object, Unit> {
    public ObjectSelectorViewModels.ObjectSelectorViewModel @this;

    internal OkCommandHandler(ObjectSelectorViewModels.ObjectSelectorViewModel @this) {
      this.@this = @this;
    }

    /// <summary>
    /// Passes null because F# represents the unit value as null.
    /// </summary>
    public override Unit Invoke(object _arg1) =>
        this.@this.closeOk.Invoke(null);
  }

  /// <summary>
  /// Maps a row to its reference using ReferenceBias.Name; CheckedObjectReference does the same, so
  /// the two result properties differ only in their filter.
  /// </summary>
  [Serializable]
  internal sealed class SelectedObjectReference : FSharpFunc<ObjectSelectorViewModels.SelectableObjectViewModel, Vallavan.Workspace.QualifiableObjectReference> {
    /// <summary>
    /// One stateless instance is reused by every read of SelectedObjects.
    /// </summary>
    internal static readonly ObjectSelectorViewModels.SelectedObjectReference Instance = new ObjectSelectorViewModels.SelectedObjectReference();

    [System.Diagnostics.DebuggerNonUserCode]
    internal SelectedObjectReference() {
    }

    public override Vallavan.Workspace.QualifiableObjectReference Invoke(ObjectSelectorViewModels.SelectableObjectViewModel x) =>
        x.GetObjectReference(ReferenceBias.Name);
  }

  /// <summary>
  /// Keeps rows whose IsSelected is true; on a row with init below 1 the read throws through
  /// FailInit.
  /// </summary>
  [Serializable]
  internal sealed class IsSelectedFilter : FSharpFunc<ObjectSelectorViewModels.SelectableObjectViewModel, bool> {
    internal static readonly ObjectSelectorViewModels.IsSelectedFilter Instance = new ObjectSelectorViewModels.IsSelectedFilter();

    [System.Diagnostics.DebuggerNonUserCode]
    internal IsSelectedFilter() {
    }

    public override bool Invoke(ObjectSelectorViewModels.SelectableObjectViewModel x) =>
        x.IsSelected;
  }

  [Serializable]
  internal sealed class CheckedObjectReference : FSharpFunc<ObjectSelectorViewModels.SelectableObjectViewModel, Vallavan.Workspace.QualifiableObjectReference> {
    internal static readonly ObjectSelectorViewModels.CheckedObjectReference Instance = new ObjectSelectorViewModels.CheckedObjectReference();

    [System.Diagnostics.DebuggerNonUserCode]
    internal CheckedObjectReference() {
    }

    public override Vallavan.Workspace.QualifiableObjectReference Invoke(ObjectSelectorViewModels.SelectableObjectViewModel x) =>
        x.GetObjectReference(ReferenceBias.Name);
  }

  /// <summary>
  /// IsChecked counterpart of IsSelectedFilter, used by CheckedObjects.
  /// </summary>
  [Serializable]
  internal sealed class IsCheckedFilter : FSharpFunc<ObjectSelectorViewModels.SelectableObjectViewModel, bool> {
    internal static readonly ObjectSelectorViewModels.IsCheckedFilter Instance = new ObjectSelectorViewModels.IsCheckedFilter();

    [System.Diagnostics.DebuggerNonUserCode]
    internal IsCheckedFilter() {
    }

    public override bool Invoke(ObjectSelectorViewModels.SelectableObjectViewModel x) =>
        x.IsChecked;
  }
}
