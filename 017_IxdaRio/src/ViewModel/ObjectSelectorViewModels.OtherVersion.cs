/*
 * Backs a window where the user picks workspace objects from a list. ObjectSelectorViewModel owns
 * the row collection, a collection view for binding, the title and a close callback, while each
 * SelectableObjectViewModel row carries separate selected and checked flags. SelectedObjects and
 * CheckedObjects run the rows through F# Seq filter and map steps, using stateless singleton
 * function objects, to turn flagged rows into object references. OkCommand wraps a CloseOkHandler,
 * which calls the close callback.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel
{
    using System; // Serializable
    using System.Collections.Generic; // IEnumerable
    using System.Collections.ObjectModel; // ObservableCollection
    using System.Windows.Data; // ListCollectionView
    using System.Windows.Input; // ICommand

    using Microsoft.FSharp.Core; // FSharpFunc, Unit
    using Microsoft.FSharp.Collections; // SeqModule

    /// <summary>
    /// AutoOpen lets F# code that opens this namespace use these types without naming
    /// ObjectSelectorViewModels.
    /// </summary>
    [AutoOpen]
    public static class ObjectSelectorViewModels
    {
        [Serializable]
        public class ObjectSelectorViewModel : TreeNodeViewModel
        {
            internal string windowTitle;
            internal IAppWorkspace context;
            internal FSharpFunc<Unit, Unit> closeOk;
            internal ObservableCollection<SelectableObjectViewModel> objects;
            internal ListCollectionView objectsView;
            /// <summary>
            /// While this is below 1, the getters below call FailInit, which raises an
            /// initialization error instead of returning unassigned fields.
            /// </summary>
            internal int initState;

            public ListCollectionView ObjectsView
            {
                get
                {
                    if (initState < 1)
                    {
                        LanguagePrimitives.IntrinsicFunctions.FailInit();
                    }
                    return @objectsView;
                }
            }

            public ICommand OkCommand
            {
                get
                {
                    if (initState < 1)
                    {
                        LanguagePrimitives.IntrinsicFunctions.FailInit();
                    }
                    // A new command and handler are made on each read. The handler holds this view
                    // model and reaches closeOk through it when the command executes.
                    return FuncCommand.New(new CloseOkHandler(this));
                }
            }

            public string WindowTitle
            {
                get
                {
                    if (initState < 1)
                    {
                        LanguagePrimitives.IntrinsicFunctions.FailInit();
                    }
                    return @windowTitle;
                }
            }

            public IEnumerable<Vallavan.Workspace.QualifiableObjectReference> SelectedObjects
            {
                get
                {
                    if (initState < 1)
                    {
                        LanguagePrimitives.IntrinsicFunctions.FailInit();
                    }
                    // Filter and Map are lazy, so the flags are read when the result is
                    // enumerated, not when this property is read, and each enumeration reads them
                    // again. The pipeline reads the objects collection itself, so rows hidden or
                    // reordered by ObjectsView still count.
                    var heads = SeqModule.Filter(SelectedFilter.Instance, @objects);
                    return SeqModule.Map(SelectedReferenceMapper.Instance, heads);
                }
            }

            public IEnumerable<Vallavan.Workspace.QualifiableObjectReference> CheckedObjects
            {
                get
                {
                    if (initState < 1)
                    {
                        LanguagePrimitives.IntrinsicFunctions.FailInit();
                    }
                    var checkeds = SeqModule.Filter(CheckedFilter.Instance, @objects);
                    return SeqModule.Map(CheckedReferenceMapper.Instance, checkeds);
                }
            }
        }

        [Serializable]
        public class SelectableObjectViewModel : ObjectReferenceViewModel
        {
            internal bool isSelected;
            internal bool isChecked;
            internal int initState;

            public bool IsSelected
            {
                // Reads return the field directly; only writes are guarded by initState.
                get => isSelected;
                set
                {
                    if (initState < 1)
                    {
                        LanguagePrimitives.IntrinsicFunctions.FailInit();
                    }
                    // Set receives the field by reference together with the property name.
                    // IsSelected and IsChecked are independent, so a row can be both selected and
                    // checked.
                    this.Set(ref @isSelected, value, "IsSelected");
                }
            }

            public bool IsChecked
            {
                get => isChecked;
                set
                {
                    if (initState < 1)
                    {
                        LanguagePrimitives.IntrinsicFunctions.FailInit();
                    }
                    this.Set(ref @isChecked, value, "IsChecked");
                }
            }
        }

        [Serializable]
        internal sealed partial class CloseOkHandler : FSharpFunc<object, Unit>
        {
            public ObjectSelectorViewModel viewModel;

            /// <summary>
            /// The command parameter is ignored, and closeOk receives null, which is how F#
            /// represents the unit value.
            /// </summary>
            public override Unit Invoke(object _)
            {
                return this.viewModel.closeOk.Invoke(null);
            }
        }

        /// <summary>
        /// Both mappers build the reference with ReferenceBias.Name, so selected and checked rows
        /// give the same kind of reference; only the filter step differs.
        /// </summary>
        [Serializable]
        internal sealed class SelectedReferenceMapper : FSharpFunc<SelectableObjectViewModel, Vallavan.Workspace.QualifiableObjectReference>
        {
            internal SelectedReferenceMapper()
            {
            }

            public override Vallavan.Workspace.QualifiableObjectReference Invoke(SelectableObjectViewModel x)
            {
                return x.GetObjectReference(Vallavan.Syntax.ReferenceBias.Name);
            }

            /// <summary>
            /// The function object holds no state, so the pipelines share one Instance.
            /// </summary>
            internal static readonly SelectedReferenceMapper Instance = new SelectedReferenceMapper();
        }

        [Serializable]
        internal sealed class SelectedFilter : FSharpFunc<SelectableObjectViewModel, bool>
        {
            internal SelectedFilter()
            {
            }

            public override bool Invoke(SelectableObjectViewModel x)
            {
                return x.IsSelected;
            }

            internal static readonly SelectedFilter Instance = new SelectedFilter();
        }

        [Serializable]
        internal sealed class CheckedReferenceMapper : FSharpFunc<SelectableObjectViewModel, Vallavan.Workspace.QualifiableObjectReference>
        {
            internal CheckedReferenceMapper()
            {
            }

            public override Vallavan.Workspace.QualifiableObjectReference Invoke(SelectableObjectViewModel x)
            {
                return x.GetObjectReference(Vallavan.Syntax.ReferenceBias.Name);
            }

            internal static readonly CheckedReferenceMapper Instance = new CheckedReferenceMapper();
        }

        [Serializable]
        internal sealed class CheckedFilter : FSharpFunc<SelectableObjectViewModel, bool>
        {
            internal CheckedFilter()
            {
            }

            public override bool Invoke(SelectableObjectViewModel x)
            {
                return x.IsChecked;
            }

            internal static readonly CheckedFilter Instance = new CheckedFilter();
        }
    }
}
