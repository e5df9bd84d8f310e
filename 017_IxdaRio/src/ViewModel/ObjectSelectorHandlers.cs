using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

/// <summary>
/// Commands, filters and mappers of the object selector dialog.
/// </summary>
internal static class ObjectSelectorHandlers
{
    /// <summary>
    /// OK closes the selector through its close function; the opener reads the selection then.
    /// </summary>
    internal static FSharpFunc<T, Unit> OkExecute<T>(ObjectSelectorViewModel vm) => FuncConvert.FromAction<T>(_ => vm.closeOk.Invoke(null));

    /// <summary>
    /// OK is possible once at least one object is selected or checked.
    /// </summary>
    internal static FSharpFunc<T, bool> OkCanExecute<T>(ObjectSelectorViewModel vm) =>
        FuncConvert.FromFunc<T, bool>(_ => vm.SelectedObjects.Any() || vm.CheckedObjects.Any());

    internal sealed class SelectedMap : FSharpFunc<SelectableObjectViewModel, object>
    {
        internal static readonly SelectedMap Instance = new SelectedMap();

        public override object Invoke(SelectableObjectViewModel x) => x.GetObjectReference(ReferenceBias.Name);
    }

    internal sealed class SelectedFilter : FSharpFunc<SelectableObjectViewModel, bool>
    {
        internal static readonly SelectedFilter Instance = new SelectedFilter();

        public override bool Invoke(SelectableObjectViewModel x) => x.isSelected;
    }

    internal sealed class CheckedMap : FSharpFunc<SelectableObjectViewModel, object>
    {
        internal static readonly CheckedMap Instance = new CheckedMap();

        public override object Invoke(SelectableObjectViewModel x) => x.GetObjectReference(ReferenceBias.Name);
    }

    internal sealed class CheckedFilter : FSharpFunc<SelectableObjectViewModel, bool>
    {
        internal static readonly CheckedFilter Instance = new CheckedFilter();

        public override bool Invoke(SelectableObjectViewModel x) => x.isChecked;
    }
}
