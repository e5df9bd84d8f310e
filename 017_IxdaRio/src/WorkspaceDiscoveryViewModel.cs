/*
 * Presents a WorkspaceDiscovery for display: Path gives the Name of the case's first item, and
 * Kind labels it "Workspace" or "Package". Both throw for any other case, including a null
 * discovery field.
 */
using System;
using Vallavan.FileSystem;
using IxdaRio;
using Vallavan.Workspace;

namespace IxdaRio {
    [Serializable]
    public class WorkspaceDiscoveryViewModel {
        internal WorkspaceDiscovery discovery;

        public string Path =>
            discovery switch {
                WorkspaceDiscovery.WorkspaceModule p => p.Item1.Name,
                WorkspaceDiscovery.PackageModule p => p.Item1.Name,
                _ => throw new Exception("Unexpected discrmininator"),
            };

        public string Kind =>
            discovery switch {
                WorkspaceDiscovery.WorkspaceModule => "Workspace",
                WorkspaceDiscovery.PackageModule => "Package",
                _ => throw new Exception("Unexpected discrmininator"),
            };
    }
}
