/*
 * Helpers for replaying a recording: one formats a package resolution depth for display, and two
 * closures re-root recorded absolute paths under the workspace directory. Each closure captures
 * the directory once and passes relative paths through unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace Vallavan.Workspace.Recorder 
{
  public static partial class WorkspacePlayer
  {
    internal static string FormatResolutionDepth(PackageResolutionDepth depth) {
      // Prints the value followed by its Symbolic form in parentheses; only
      // WorkspaceToPackageAndPropagated gets the extra note.
      var result = $"{depth} ({depth.Symbolic})";
      if (depth.Equals(PackageResolutionDepth.WorkspaceToPackageAndPropagated)) {
        return $"{result} - the default setting and what VSCode does";
      } else return result;
    }

    /// <summary>
    /// A recorded absolute path, re-rooted inside the played workspace: "C:\\a\\b" becomes "&lt;workspaceDir&gt;/C/a/b".
    /// </summary>
    internal static string mapUri(string workspaceDir, string path) =>
      System.IO.Path.Combine(workspaceDir, PathTools.AsVirtualPath(path));

    [Serializable]
    internal sealed class WorkspacePathQualifier : FSharpFunc<string, string>
    {
      public string workspaceDir;

      [DebuggerNonUserCode]
      internal WorkspacePathQualifier(string workspaceDir)
      {
        this.workspaceDir = workspaceDir;
      }

      public override string Invoke(string path)
      {
        // Drive-relative paths like "C:a" and rooted-only paths like "\a" are not fully qualified
        // on Windows, so they are returned as recorded.
        if (System.IO.Path.IsPathFullyQualified(path)) {
          return WorkspacePlayer.mapUri(workspaceDir, path);
        } else return path;
      }
    }

    /// <summary>
    /// Holds the same field and runs the same Invoke as WorkspacePathQualifier, so the two map any
    /// path identically.
    /// </summary>
    [Serializable]
    internal sealed class WorkspacePathQualifierCopy : FSharpFunc<string, string>
    {
      public string workspaceDir;

      [DebuggerNonUserCode]
      internal WorkspacePathQualifierCopy(string workspaceDir)
      {
        this.workspaceDir = workspaceDir;
      }

      public override string Invoke(string path)
      {
        if (System.IO.Path.IsPathFullyQualified(path)) {
          return WorkspacePlayer.mapUri(workspaceDir, path);
        } else return path;
      }
    }
  }
}
