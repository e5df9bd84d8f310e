/*
 * Decides when two WorkspaceSourceRef values count as the same source, so they can be used as keys
 * in dictionaries and sets. Equals first requires both values to be the same case and then
 * compares their paths with the injected pathComparer. A Service also needs matching application
 * URLs. GetHashCode mixes the ref's Type with the same comparer's hash of its workspace path.
 * pathComparer must be assigned before either method runs.
 */
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using System;
using System.Collections.Generic;
namespace Vallavan.Workspace
{
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class WorkspaceSourceRefEqualityComparer : EqualityComparer<WorkspaceSourceRef>
    {
        /// <summary>
        /// Supplies both path equality and path hashing, so Equals and GetHashCode agree on which
        /// paths match.
        /// </summary>
        internal IEqualityComparer<FilePath> pathComparer;

        public override bool Equals(WorkspaceSourceRef ws1,WorkspaceSourceRef ws2)
        {
            FilePath path1;
            FilePath path2;
            // Tags map to cases as follows: 0 Directory, 1 Service, 2 WorkspaceFile, 3
            // SinglePackage, 4 SingleCompilationUnit, 5 FileProvider. Any other tag gives false,
            // and so does a mismatch of case, such as a Directory against a Service.
            switch (ws1.Tag)
            {
                case 0:
                    WorkspaceSourceRef.Directory item11 = (WorkspaceSourceRef.Directory)(object)ws1;
                    if (ws2.Tag != 0)
                    {
                        return false;
                    }
                    WorkspaceSourceRef.Directory item12 = ((WorkspaceSourceRef.Directory)(object)ws2);
                    // path1 comes from ws2 and path2 from ws1. The final call then passes ws1's
                    // path first.
                    path1 = item12.item;
                    path2 = item11.item;
                    break;
                case 2:
                    WorkspaceSourceRef.WorkspaceFile item21 = ((WorkspaceSourceRef.WorkspaceFile)(object)ws1);
                    if (ws2.Tag != 2)
                    {
                        return false;
                    }
                    WorkspaceSourceRef.WorkspaceFile item22 = (WorkspaceSourceRef.WorkspaceFile)(object)ws2;
                    path1 = item22.item1;
                    path2 = item21.item1;
                    break;
                case 3:
                    WorkspaceSourceRef.SinglePackage item31 = (WorkspaceSourceRef.SinglePackage)(object)ws1;
                    if (ws2.Tag != 3)
                    {
                        return false;
                    }
                    WorkspaceSourceRef.SinglePackage item32 = (WorkspaceSourceRef.SinglePackage)(object)ws2;
                    path1 = item32.item;
                    path2 = item31.item;
                    break;
                case 4:
                    WorkspaceSourceRef.SingleCompilationUnit item41 = ((WorkspaceSourceRef.SingleCompilationUnit)(object)ws1);
                    if (ws2.Tag != 4)
                    {
                        return false;
                    }
                    WorkspaceSourceRef.SingleCompilationUnit item42 = ((WorkspaceSourceRef.SingleCompilationUnit)(object)ws2);
                    path1 = item42._modulePath;
                    path2 = item41._modulePath;
                    break;
                case 1:
                    WorkspaceSourceRef.Service item1 = ((WorkspaceSourceRef.Service)(object)ws1);
                    if (ws2.Tag != 1)
                    {
                        return false;
                    }
                    WorkspaceSourceRef.Service item2 = ((WorkspaceSourceRef.Service)(object)ws2);
                    var a1 = item2._serviceInfo;
                    var a2 = item1._serviceInfo;
                    path1 = item2.item1;
                    path2 = item1.item1;
                    // Two Service refs are equal only if their paths match and their
                    // ApplicationUrl values are equal under F# generic equality.
                    if (pathComparer.Equals(path2, path1))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Uri>(a2.ApplicationUrl,a1.ApplicationUrl);
                    }
                    return false;
                case 5:
                    var item = (WorkspaceSourceRef.FileProvider)(object)ws1;
                    if (ws2.Tag != 5)
                    {
                        return false;
                    }
                    WorkspaceSourceRef.FileProvider item3 = (WorkspaceSourceRef.FileProvider)(object)ws2;
                    var fsOptPath1 = item3.item2;
                    var fsOptPath2 = item.item2;
                    // FileProvider keeps its path as an option in item2. Both sides are converted
                    // with FilePath.FromOption before comparison.
                    return pathComparer.Equals(FilePath.FromOption(fsOptPath2),FilePath.FromOption(fsOptPath1));
                default:
                    return false;
            }
            // Shared by the four single-path cases, which differ only in which field holds the
            // path.
            return pathComparer.Equals(path2, path1);

        }
        public override int GetHashCode(WorkspaceSourceRef sourceRef)
        {
            // A null WorkspacePath falls back to FilePath.Empty, so such refs hash by Type
            // together with the hash of the empty path.
            var path1 = (sourceRef.WorkspacePath)?.Value ?? FilePath.Empty;

            // Hashing through pathComparer keeps hashes consistent with Equals. For example, if
            // the comparer treats two spellings of a path as equal, two Directory refs with those
            // paths get the same hash.
            return HashCode.Combine(sourceRef.Type, pathComparer.GetHashCode(path1));
        }
    }
}
