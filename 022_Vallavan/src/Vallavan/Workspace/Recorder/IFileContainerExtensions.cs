/*
 * Flattens a file container's nested contents into one sequence and picks out its file references.
 * GetAllContents walks the tree depth-first through EnumerateContents, which recurses back into
 * GetAllContents for each child. Names are filtered through a case-insensitive comparer, so
 * "a.txt" and "A.TXT" count as one. GetFileRefs keeps only the FileRef entries.
 */
using System;
using System.Collections.Generic;

namespace Vallavan.Workspace.Recorder;

[Microsoft.FSharp.Core.AutoOpen]
public static class IFileContainerExtensions {
    public static IEnumerable<Vallavan.Workspace.Recorder.DataTypes.DirectoryContent> GetAllContents(Vallavan.Workspace.Recorder.DataTypes.IFileContainer @this) {
      // The name filter runs at every recursion level, since EnumerateContents calls back into
      // this method for each child.
      return Vallavan.Basis.Seq.distinctByWithComparer<string,Vallavan.Workspace.Recorder.DataTypes.DirectoryContent>(System.StringComparer.InvariantCultureIgnoreCase, Microsoft.FSharp.Core.FuncConvert.FromFunc<Vallavan.Workspace.Recorder.DataTypes.DirectoryContent,string>((x) =>  {
                            var name = x.Name;
            return name;
                          }), EnumerateContents(@this))!;
    }

    private static IEnumerable<DataTypes.DirectoryContent> EnumerateContents(DataTypes.IFileContainer @this) {
      // Each entry is yielded before its own children, giving pre-order; recursion needs each
      // content to act as a container.
      foreach (var content in @this.Contents) {
        yield return content;
        foreach (var item in GetAllContents(content)) {
          yield return item;
        }
      }
    }

    public static IEnumerable<Vallavan.Workspace.Recorder.DataTypes.FileRef> GetFileRefs(Vallavan.Workspace.Recorder.DataTypes.IFileContainer @this) {
      return Microsoft.FSharp.Collections.SeqModule.Choose<Vallavan.Workspace.Recorder.DataTypes.DirectoryContent,Vallavan.Workspace.Recorder.DataTypes.FileRef>(Microsoft.FSharp.Core.FuncConvert.FromFunc<Vallavan.Workspace.Recorder.DataTypes.DirectoryContent,Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.Recorder.DataTypes.FileRef>>((item) =>  {
                    DataTypes.DirectoryContent d0 = item;
                    if (d0 is DataTypes.DirectoryContent.FileRef) {
                      DataTypes.DirectoryContent.FileRef d1 = (DataTypes.DirectoryContent.FileRef)d0;
                      return Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.Recorder.DataTypes.FileRef>.Some(d1.item);
                    } else {
                      // In F#, null is the None option, so Choose drops every non-FileRef entry.
                      return null; 
                    };
                  }), Vallavan.Workspace.Recorder.IFileContainerExtensions.GetAllContents(@this));
    }
}
