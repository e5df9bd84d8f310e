/*
 * Turns a ModuleFormats flag value into an F# list of the individual formats set in it, using the
 * two HasFlag checks below.
 */
namespace Vallavan.Workspace;

using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

using AutoOpenAttribute = Microsoft.FSharp.Core.AutoOpenAttribute;

[AutoOpen]
public static class ModuleFormatsTypeExtensions
{
    public static FSharpList<ModuleFormats> GetFormats(ModuleFormats a)
    {
        // Flags are tested in a fixed order, so AppJson comes before NavxManifestXml in the list;
        // with neither set, Close yields an empty list.
        var l = default(ListCollector<ModuleFormats>);
        if(HasAppJson(a))
        {
            l.Add(ModuleFormats.AppJson);
        }
        if(HasNavxManifestXml(a))
        {
            l.Add(ModuleFormats.NavxManifestXml);
        }
        return l.Close();
    }

    public static Boolean HasAppJson(ModuleFormats a) => a.HasFlag(ModuleFormats.AppJson);

    public static Boolean HasNavxManifestXml(ModuleFormats a) => a.HasFlag(ModuleFormats.NavxManifestXml);
}
