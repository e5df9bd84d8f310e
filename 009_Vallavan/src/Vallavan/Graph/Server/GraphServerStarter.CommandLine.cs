using System.Diagnostics;
using System.Threading;
using CliWrap;
using Microsoft.FSharp.Control;
using Vallavan.Basis;

namespace Vallavan.Graph.Server
{
  public static partial class GraphServerStarter
  {
    /// <summary>
    /// The options that decide the server's command line, as tags of the start activity.
    /// </summary>
    internal static void addOptionTags(Activity activity, Options options)
    {
      OpenTelemetryExtensions.AddTag(activity, "graphserver.path", options.graphServerPath);
      OpenTelemetryExtensions.AddTag(activity, "appdata.path", options.appDataPath);
      OpenTelemetryExtensions.AddTag(activity, "java.exe", options.javaExe);
      OpenTelemetryExtensions.AddTag(activity, "dataset.name", options.datasetName);
      OpenTelemetryExtensions.AddTag(activity, "port", options.port.Item);
    }

    internal sealed partial class OptionsTokenBinder
    {
      /// <summary>
      /// Builds the command line of the server, JVM flags first, then the JAR and the server's own
      /// options (the loopback port, the dataset and the folder of its database), and starts it.
      /// </summary>
      public override FSharpAsync<ProcessToken> Invoke(CancellationToken cancellationToken)
      {
        Command cmd = Cli.Wrap(options.javaExe)
          .WithWorkingDirectory(options.graphServerPath)
          .WithArguments(builder =>
          {
            if (options.javaRuntimeSettings != null)
            {
              JavaRuntimeSettings settings = options.javaRuntimeSettings.Value;
              if (settings.MinHeapSize != null)
                builder.Add($"-Xms{settings.MinHeapSize.Value}m");
              if (settings.MaxHeapSize != null)
                builder.Add($"-Xmx{settings.MaxHeapSize.Value}m");
              // A suspended debugger waits on the loopback interface only.
              if (settings.EnableDebugging)
                builder.Add("-agentlib:jdwp=transport=dt_socket,server=y,suspend=y,address=localhost:5005");
            }

            builder
              .Add("-jar")
              .Add(GraphServerEnv.JarFilePath)
              .Add("--host=localhost")
              .Add($"--port={options.port.Item}")
              .Add($"--dataset={options.datasetName}")
              .Add($"--loc={options.appDataPath}/data");
          })
          .WithValidation(CommandResultValidation.None);

        return new CommandStartFunc(options, cancellationToken, cmd).Invoke(null);
      }
    }
  }
}
