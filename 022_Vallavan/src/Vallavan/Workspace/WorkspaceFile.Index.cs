namespace Vallavan.Workspace;

public abstract partial class WorkspaceFile
{
    /// <summary>
    /// The stamp of the file this entry stands for (its path, physical path and times).
    /// </summary>
    public FileStamp GetDocument() => FileStamp;
}
