using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows.Data;
using Microsoft.FSharp.Core;
using Serilog;

namespace IxdaRio.ViewModel {
    public sealed partial class ExploreOutlineViewModel {
        /// <summary>
        /// The outline as written in full; the options are applied to it to get what is shown.
        /// </summary>
        internal OutlineResult baseline;

        public ExploreOutlineViewModel(IAppWorkspace appWorkspace, string windowTitle, ObjectViewSettingsViewModel objectViewSettings, OutlineSharedStateViewModel sharedState, FSharpFunc<Unit, OutlineResult> generate) {
            this.appWorkspace = appWorkspace;
            this.windowTitle = windowTitle;
            this.sharedState = sharedState;
            this.logger = appWorkspace.Application.Logger;
            this.generator = FuncConvert.FromFunc<Tuple<ObjectViewSettingsViewModel, OutlineSharedStateViewModel, ILogger>, OutlineResult>(_ => generate.Invoke(null));
            this.objectViewSettings = new WeakReference<ObjectViewSettingsViewModel>(objectViewSettings);
            this.viewType = sharedState.ViewType;
            this.resources = new CompositeDisposable();
            this.outlines = new ObservableCollection<OutlineViewModel>();
            this.outlinesView = new ListCollectionView(this.outlines);
            this.WriteOutlines();
            this.ApplyOptions();
        }

        /// <summary>
        /// Writes the outline anew from the generator.
        /// </summary>
        internal void WriteOutlines() {
            this.baseline = this.generator.Invoke(Tuple.Create(this.ObjectViewSettings, this.sharedState, this.logger));
        }

        /// <summary>
        /// Filters the written outline with the current options and shows it as a tree or as a
        /// list, in document order.
        /// </summary>
        internal void ApplyOptions() {
            if (this.baseline == null) {
                return;
            }

            var settings = this.ObjectViewSettings;
            var result = settings == null ? this.baseline : this.baseline.Rewrite(settings, this.sharedState, this.logger);
            this.typesInTree = result.NodeTypes;
            var shown = this.viewType.Tag == 1 ? result.tree : result.list;
            this.outlines.Clear();
            foreach (var outline in shown.Reverse()) {
                this.outlines.Add(outline);
            }
            this.OnOptionsChanged();
        }

        internal void Refresh(Unit _) {
            this.outlinesView.Refresh();
        }
    }
}
