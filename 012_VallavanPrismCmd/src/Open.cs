/*
 * Exposes the command-line pieces for opening a workspace and passes the parsed values to
 * openWorkspaceAsync. Each property getter reads a CliDefinitions member on every access, and the
 * names here differ from the members they return, as with OffsetOption returning LimitOption.
 */
#pragma warning disable

namespace Vallavan.PrismCmd
{
  using System;
  using System.CommandLine;
  using System.Threading.Tasks;
  using Microsoft.FSharp.Core;

  #nullable disable
  #pragma warning disable
  [RequireQualifiedAccess, CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Open
  {
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Command Command
    {
      get => global::CommandLine.CliDefinitions.MainCommand;
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Command ExtraCommand
    {
      get => global::CommandLine.CliDefinitions.WorkspaceCommand;
    }

    /// <summary>
    /// Resolves to InputPathArgument, so renaming either side must keep this pairing.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Argument<string> WorkspaceArgument
    {
      get => global::CommandLine.CliDefinitions.InputPathArgument;
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Option<string> FileOption
    {
      get => global::CommandLine.CliDefinitions.OutputPathOption;
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Option<int> OffsetOption
    {
      get => global::CommandLine.CliDefinitions.LimitOption;
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Option<string> PrismExeOption
    {
      get => global::CommandLine.CliDefinitions.FormatOption;
    }

    [Serializable, CompilationMapping(SourceConstructFlags.Closure)]
    internal static class OpenWorkspaceHandler
    {
      /// <summary>
      /// Passes the four values on unchanged and in the same order, so callers must supply the
      /// workspace, file, offset and executable path positionally.
      /// </summary>
      internal static Task Invoke(string workspace, string @file, int offset, string prismExe) => openWorkspaceAsync(workspace, @file, offset, prismExe);
    }
  }
}
