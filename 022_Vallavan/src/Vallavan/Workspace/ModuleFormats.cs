/*
 * Names module manifest formats as a byte-backed flags enum, so values combine with bitwise
 * operators.
 */
using System;


using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

namespace Vallavan.Workspace
{
    [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
    [Serializable]
    [Flags]
    public enum ModuleFormats : byte
    {
        AppJson = 0,
        NavxManifestXml = 2,
        All = 3
    }
}
