#pragma warning disable CS1591

namespace IxdaRio {
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
        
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
            this.Exit += new System.Windows.ExitEventHandler(this.App_Exit);
            this.Startup += new System.Windows.StartupEventHandler(this.App_Startup);
            System.Uri resourceLocater = new System.Uri("/IxdaRio;component/app.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\app.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "11.0.0.0")]
        [System.STAThreadAttribute()]
        public static void Main() {
            IxdaRio.App app = new IxdaRio.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}

#pragma warning restore CS1591
