#pragma warning disable CS1591

namespace IxdaRio {
    
    
    /// <summary>
    /// BigMetric
    /// </summary>
    public partial class BigMetric : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Root
        /// </summary>
        internal IxdaRio.BigMetric Root;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "11.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/IxdaRio;component/controls/bigmetric.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Controls\BigMetric.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "11.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            if ((connectionId == 1)) {
                this.Root = ((IxdaRio.BigMetric)(target));
            }
            else {
                this._contentLoaded = true;
            }
        }
    }
}

#pragma warning restore CS1591
