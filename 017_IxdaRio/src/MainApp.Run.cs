using System.Windows;
using Microsoft.FSharp.Core;
using Serilog.Events;

public static partial class MainApp
{
    public partial class PrismStartup
    {
        /// Runs the WPF application; its startup (App_Startup, IxdaRio.PrismStartup.MainAsync) uses the
        /// log level read here. With exitOnWindowClose the app ends when the main window's start
        /// returns, else when its last window closes.
        public int Run(string[] args, FSharpOption<LogEventLevel> logLevel, FSharpOption<bool> exitOnWindowClose)
        {
            IxdaRio.PrismStartup.CommandLineLogLevel = logLevel;
            var app = new IxdaRio.App();
            app.InitializeComponent();
            app.ShutdownMode = exitOnWindowClose != null && exitOnWindowClose.Value ? ShutdownMode.OnExplicitShutdown : ShutdownMode.OnLastWindowClose;
            return app.Run();
        }
    }
}
