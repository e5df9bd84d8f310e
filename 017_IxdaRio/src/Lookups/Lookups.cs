/*
 * Groups three unrelated helpers. The first is an F# function object that reads a workspace module
 * agent's resolution order. The second is a palette that pairs MSAGL graph colours with WPF
 * brushes built from the same channels. The third is a pair of view models for an object picker,
 * which keeps its entries in an observable collection wrapped by a list view for binding, turns
 * selected or checked entries back into object references when asked, and calls a supplied close
 * callback from its OK command.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Lookups
{
    internal static class ResolutionOrdering
    {
        [Serializable]
        internal sealed class ResolutionOrderSelector : FSharpFunc<IWorkspaceModuleAgent, uint>
        {
            internal static readonly ResolutionOrderSelector Instance = new ResolutionOrderSelector();

            internal ResolutionOrderSelector()
            {
            }

            /// <summary>
            /// Takes the module's resolution option, unwraps it with Value, and returns the
            /// ResolutionOrder number stored in it.
            /// </summary>
            public override uint Invoke(IWorkspaceModuleAgent m)
            {
                var resolution = m.Module.Resolution;
                return resolution.Value.ResolutionOrder;
            }
        }
    }
}

namespace IxdaRio.ViewModel.GraphControl
{
    public static class GraphPalette
    {
        public static class Colors
        {
            /// <summary>
            /// The three-argument MSAGL constructor takes red, green and blue and leaves the colour
            /// opaque.
            /// </summary>
            public static Microsoft.Msagl.Drawing.Color DefaultNode { get; } = new Microsoft.Msagl.Drawing.Color(227, 227, 226);
            public static Microsoft.Msagl.Drawing.Color NodeUnderCursor { get; } = new Microsoft.Msagl.Drawing.Color(130, 216, 255);
            public static Microsoft.Msagl.Drawing.Color ContextNode { get; } = new Microsoft.Msagl.Drawing.Color(255, 155, 180);
            public static Microsoft.Msagl.Drawing.Color HistoricNodeFill { get; } = new Microsoft.Msagl.Drawing.Color(158, 171, 172);
            public static Microsoft.Msagl.Drawing.Color TransparentNode { get; } = new Microsoft.Msagl.Drawing.Color(200, 175, 225);
            public static Microsoft.Msagl.Drawing.Color DefaultEdge { get; } = new Microsoft.Msagl.Drawing.Color(210, 242, 204);
            public static Microsoft.Msagl.Drawing.Color EdgeUnderCursor { get; } = new Microsoft.Msagl.Drawing.Color(130, 216, 255);
            /// <summary>
            /// With four arguments, MSAGL takes alpha first, so CloseEdge and CloseNode have alpha
            /// 100 and draw partly see-through, unlike the other entries.
            /// </summary>
            public static Microsoft.Msagl.Drawing.Color CloseEdge { get; } = new Microsoft.Msagl.Drawing.Color(100, 140, 101, 171);
            public static Microsoft.Msagl.Drawing.Color CloseNode { get; } = new Microsoft.Msagl.Drawing.Color(100, 207, 226, 255);
        }

        /// <summary>
        /// Mirrors six of the nine colours as WPF brushes by copying the A, R, G and B channels, so
        /// WPF elements show the same shades as the graph; CloseEdge, CloseNode and NodeUnderCursor
        /// have no brush.
        /// </summary>
        public static class Brushes
        {
            /// <summary>
            /// For example, DefaultNode (227, 227, 226) with its implicit alpha 255 becomes a fully
            /// opaque WPF colour with the same three channels.
            /// </summary>
            public static SolidColorBrush DefaultNode { get; } =
                new SolidColorBrush(new System.Windows.Media.Color
                {
                    A = Colors.DefaultNode.A,
                    R = Colors.DefaultNode.R,
                    G = Colors.DefaultNode.G,
                    B = Colors.DefaultNode.B
                });

            public static SolidColorBrush DefaultEdge { get; } =
                new SolidColorBrush(new System.Windows.Media.Color
                {
                    A = Colors.DefaultEdge.A,
                    R = Colors.DefaultEdge.R,
                    G = Colors.DefaultEdge.G,
                    B = Colors.DefaultEdge.B
                });

            public static SolidColorBrush EdgeUnderCursor { get; } =
                new SolidColorBrush(new System.Windows.Media.Color
                {
                    A = Colors.EdgeUnderCursor.A,
                    R = Colors.EdgeUnderCursor.R,
                    G = Colors.EdgeUnderCursor.G,
                    B = Colors.EdgeUnderCursor.B
                });

            public static SolidColorBrush ContextNode { get; } =
                new SolidColorBrush(new System.Windows.Media.Color
                {
                    A = Colors.ContextNode.A,
                    R = Colors.ContextNode.R,
                    G = Colors.ContextNode.G,
                    B = Colors.ContextNode.B
                });

            public static SolidColorBrush HistoricNodeFill { get; } =
                new SolidColorBrush(new System.Windows.Media.Color
                {
                    A = Colors.HistoricNodeFill.A,
                    R = Colors.HistoricNodeFill.R,
                    G = Colors.HistoricNodeFill.G,
                    B = Colors.HistoricNodeFill.B
                });

            public static SolidColorBrush TransparentNode { get; } =
                new SolidColorBrush(new System.Windows.Media.Color
                {
                    A = Colors.TransparentNode.A,
                    R = Colors.TransparentNode.R,
                    G = Colors.TransparentNode.G,
                    B = Colors.TransparentNode.B
                });
        }
    }
}

namespace IxdaRio.ViewModel
{
    public static class ObjectSelectorViewModels
    {
        [Serializable]
        public class ObjectSelectorViewModel : TreeNodeViewModel
        {
            internal string windowTitle;
            internal IAppWorkspace context;
            /// <summary>
            /// Called with null, which is how F# passes unit, when the OK command runs.
            /// </summary>
            internal FSharpFunc<Unit, Unit> closeOk;
            internal ObservableCollection<SelectableObjectViewModel> objects;
            internal ListCollectionView objectsView;

            public ObjectSelectorViewModel(string windowTitle, IAppWorkspace context, FSharpFunc<Unit, Unit> closeOk)
            {
                this.windowTitle = windowTitle;
                this.context = context;
                this.closeOk = closeOk;
                objects = new ObservableCollection<SelectableObjectViewModel>();
                // The view wraps the collection it is given, so items added to objects appear in
                // ObjectsView without any further step.
                objectsView = new ListCollectionView(objects);
            }

            public ListCollectionView ObjectsView => objectsView;

            /// <summary>
            /// Each read of this property builds a new command; running it ignores the command
            /// parameter and just calls closeOk.
            /// </summary>
            public ICommand OkCommand => FuncCommand.New(FuncConvert.FromFunc<object, Unit>(_ => closeOk.Invoke(null)));

            public string WindowTitle => windowTitle;

            /// <summary>
            /// Lazy query: each enumeration reads the entries' current IsSelected flags and builds
            /// references with name bias, so the result follows later changes.
            /// </summary>
            public IEnumerable<QualifiableObjectReference> SelectedObjects =>
                objects
                    .Where(x => x.IsSelected)
                    .Select(x => x.GetObjectReference(ReferenceBias.Name));

            /// <summary>
            /// Same as SelectedObjects but filters on IsChecked, which is separate from selection,
            /// so an entry can be checked without being selected and the reverse.
            /// </summary>
            public IEnumerable<QualifiableObjectReference> CheckedObjects =>
                objects
                    .Where(x => x.IsChecked)
                    .Select(x => x.GetObjectReference(ReferenceBias.Name));
        }

        [Serializable]
        public class SelectableObjectViewModel : ObjectReferenceViewModel
        {
            internal bool isSelected;
            internal bool isChecked;

            public SelectableObjectViewModel(QualifiableObjectReference objRef, ModuleRessources ressources)
                : base(objRef, ressources)
            {
            }

            public bool IsSelected
            {
                get => isSelected;
                // Set raises property change notification under the given name, so the string must
                // match the property name or bindings will not update.
                set => Set<bool>(ref isSelected, value, "IsSelected");
            }

            public bool IsChecked
            {
                get => isChecked;
                set => Set<bool>(ref isChecked, value, "IsChecked");
            }
        }
    }
}
