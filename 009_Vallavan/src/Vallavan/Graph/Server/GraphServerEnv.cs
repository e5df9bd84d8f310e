using global::System;
using global::System.IO;
using global::Vallavan;
namespace Vallavan.Graph.Server;
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags.Module))]
public static class GraphServerEnv
{
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags.Value))]
    public static string GraphServerPath
    {
        get
        {
            return global::Support.EnvPaths.GraphServerDir;
        }
    }
    /// <summary>
    /// Base path of the temp files that are to be emitted as part of this analytical process.
    /// 
    /// Location example for Windows:
    /// 
    /// C:\Users\{username}\AppData\Local\CodeGraph-Temp
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags.Value))]
    public static string TempDataPath
    {
        get
        {
            return global::Support.EnvPaths.TempDataDir;
        }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags.Value))]
    public static string JarFilePath
    {
        get
        {
            return global::Support.EnvPaths.JarFile;
        }
    }
    /// <summary>
    /// Checks only that the server directory and the JAR exist, directory first, and throws
    /// GraphServerEnvException naming the missing path. It does not check readability or contents.
    /// </summary>
    /// <summary>The data folder of one service: its id under the temporary data path.</summary>
    public static string ResolveServiceDataPath(global::System.Ulid serviceId)
    {
        return Path.Combine(TempDataPath, serviceId.ToString());
    }
    public static void Validate()
    {
        if (Directory.Exists(GraphServerPath))
        {
            {
            }
        }
        else
        {
            throw new GraphServerEnvException("Path not found " + GraphServerPath);
        }
        if (File.Exists(JarFilePath))
        {
            {
            }
        }
        else
        {
            throw new GraphServerEnvException("JAR file not found " + JarFilePath);
        }
    }
}
