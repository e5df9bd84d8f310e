/*
 * Entry points and shared state for recording a workspace. Each async method wraps a body object
 * from DirectoryScanner in Delay, so no work starts until the caller runs the returned async, and
 * running it twice repeats the work. The bodies all receive this instance and write through its
 * XmlWriter into the in-memory stream. Because of that, a single recorder's asyncs share one
 * output and should not run concurrently.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using PackageCacheAsync;

namespace Vallavan.Workspace.Recorder
{
  public sealed partial class WorkspaceRecorder
  {
    internal WorkspaceRecorderOptions options;
    internal MemoryStream tempOutputStream;
    internal XmlWriter writer;
    /// <summary>
    /// Keyed by a SHA-256 string, matching the sha256 attribute that FileRef elements carry in the
    /// recording.
    /// </summary>
    internal Dictionary<string, WorkspaceRecorderFileContent> fileContentBySha256;

    public FSharpAsync<Unit> RecordDirectoryAsync(FilePath directoryPath)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DirectoryScanner.RecordDirectoryActivity(this, directoryPath));
    }

    public FSharpAsync<Unit> RecordWorkspaceAsync(FilePath codeWorkspacePath)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DirectoryScanner.RecordWorkspaceStart(this, codeWorkspacePath));
    }

    internal FSharpAsync<FSharpOption<VsCodeSettings>> getUserSettings()
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<VsCodeSettings>>(new DirectoryScanner.LoadUserSettingsBody(this));
    }

    /// <summary>
    /// The caller's action runs inside the body, so any elements it writes nest under the element
    /// named here.
    /// </summary>
    internal FSharpAsync<Unit> writeElementAsync(string name, FSharpAsync<Unit> action)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DirectoryScanner.WriteElementAsyncBody(this, name, action));
    }

    /// <summary>
    /// Unlike the async writers, this writes the FileContent element immediately, on the caller's
    /// thread.
    /// </summary>
    internal void writeContent(WorkspaceRecorderFileContent content)
    {
      this.writeElement("FileContent", new DirectoryScanner.WriteFileContentBody(this, content));
    }

    internal bool isWithinAnyWorkspaceFolder(FilePath path, WorkspaceDefinition codeWorkspace)
    {
      FSharpList<WorkspaceFolder> workspaceFolders = codeWorkspace.folderList;
      // True as soon as one folder satisfies the predicate; a workspace with an empty folder list
      // gives false.
      return SeqModule.Exists<WorkspaceFolder>(new DirectoryScanner.FolderContainsPathPredicate(path), workspaceFolders);
    }

    internal FSharpAsync<Unit> scanDirectoryContentsAsync(FilePath directoryPath, DirectoryContext context)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DirectoryScanner.ScanDirectoryContentsAsync(this, directoryPath, context));
    }

    /// <summary>
    /// Uses a different body from scanDirectoryContentsAsync and is the traced variant, though both
    /// take the same path and context.
    /// </summary>
    internal FSharpAsync<Unit> scanDirectoryAsync(FilePath directoryPath, DirectoryContext context)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DirectoryScanner.ScanDirectoryTraced(this, directoryPath, context));
    }

    internal FSharpAsync<Unit> writeUserSettingsAsync(VsCodeSettings settings)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new DirectoryScanner.WriteUserSettingsTraced(this, settings));
    }
  }
}
