/*
 * Turns a list of workspace discoveries into their file paths, both as an array and as one
 * newline-separated string; discoveries without a path are skipped.
 */
using System;
using Microsoft.FSharp.Collections;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public partial class DuplicateModuleIdViewModel
    {
        internal Guid originModuleId;
        internal FSharpList<Vallavan.Workspace.WorkspaceDiscovery> discoveries;

        /// <summary>The file of each discovery that carries one (package and workspace modules).</summary>
        public string[] FileNameArray =>
            System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(
                System.Linq.Enumerable.Where(discoveries, d => d.Path != null), d => d.Path.Value.ToString()));

        public string FileNames
        {
            get
            {
                var f = this;
                var b = new System.Text.StringBuilder();

                // FileNameArray is rebuilt from discoveries on every access, including each loop
                // test and each index.
                for (int i = 0; i < f.FileNameArray.Length; i++)
                {
                    var line = f.FileNameArray[i];
                    b.AppendLine(line);
                }

                // Trim drops the line ending that AppendLine left after the last path, so the
                // paths a and b give "a", a newline, then "b".
                return Vallavan.Basis.Text.ToText(b).Trim();
            }
        }
    }
}
