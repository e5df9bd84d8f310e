/*
 * Resolves the package cache path setting for a module path in one synchronous call returning a
 * PackagePathSettingResolution.
 */
#nullable disable
using System.Runtime.CompilerServices;
using System.Collections.Immutable;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;


using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface IPackageCachePathSettingResolver 
    { 
        PackagePathSettingResolution ResolveSetting(FilePath modulePath);
    }
}
