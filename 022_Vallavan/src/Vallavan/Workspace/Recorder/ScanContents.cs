using System.Collections.Generic;
using System.Linq;

namespace Vallavan.Workspace.Recorder;

public static partial class DataTypes
{
    public abstract partial class ScanContents
    {
        /// <summary>A directory scan gives its own contents, a workspace scan those of all its folders in order.</summary>
        IEnumerable<DirectoryContent> IFileContainer.Contents =>
            this is Directory directory
                ? ((IFileContainer)directory.item).Contents
                : ((Workspace)this).item.SelectMany(folder => ((IFileContainer)folder).Contents);
    }
}
