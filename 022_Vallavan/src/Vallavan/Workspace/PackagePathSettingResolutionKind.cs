/*
 * Lists five kinds of package path setting resolution; implicit values run 0 to 4 in declared
 * order.
 */
using System;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

namespace Vallavan.Workspace;
[CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
[Serializable]
public enum PackagePathSettingResolutionKind 
{
    PrismSpecial,
    ModuleVSCodeSettings,
    WorkspaceFile,
    VSCodeUserSettings,
    Default
}
