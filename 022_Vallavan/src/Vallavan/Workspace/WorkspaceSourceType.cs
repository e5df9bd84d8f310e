/*
 * Names six kinds of workspace source as a byte enum whose implicit values run 0 to 5 in declared
 * order.
 */
using System;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

namespace Vallavan.Workspace
{
    [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
    [System.Serializable]
    public enum WorkspaceSourceType : byte 
    { 
        Directory, CodeWorkspaceFile, PackageFile,
        CompilationUnitFile, FileProvider, Service
    };
}
