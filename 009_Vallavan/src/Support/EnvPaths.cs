using global::System.IO;
using global::Vallavan.Basis;

namespace Support
{
    internal static class EnvPaths
    {
        internal static readonly string GraphServerDir;

        /// <summary>
        /// Base path of the temp files that are to be emitted as part of this analytical process.
        ///
        /// Location example for Windows:
        ///
        /// C:\Users\{username}\AppData\Local\CodeGraph-Temp
        /// </summary>
        internal static readonly string TempDataDir;

        internal static readonly string JarFile;

        internal static int Counter;

        /// <summary>
        /// The static initializer runs once on first use, so all paths are fixed for the process
        /// lifetime.
        /// </summary>
        static EnvPaths()
        {
            string graphServerDir;
            // A Debug build resolves to the dev solution tree; release builds use the installed folder.
            if (!PrismEnv.TargetEnvironment.IsDebug)
            {
                graphServerDir = Path.Join(PrismEnv.CommonApplicationDataPath, "GraphServer");
            }
            else
            {
                var devEnvBasePath =
                    Path.Join(Path.Join(PrismEnv.DevSolutionRoot, "Graph.Server"), "target");
                graphServerDir = devEnvBasePath;
            }
            GraphServerDir = graphServerDir;

            var userPath = PrismEnv.LocalApplicationDataPath;
            TempDataDir = Path.Join(userPath, "CodeGraph-Temp");

            // This reads back through GraphServerEnv.GraphServerPath, which returns
            // GraphServerDir. GraphServerDir must be assigned before this line, or the JAR path
            // would be built from null.
            JarFile = Path.Combine(global::Vallavan.Graph.Server.GraphServerEnv.GraphServerPath, "graph-server-main.jar");
        }
    }
}
