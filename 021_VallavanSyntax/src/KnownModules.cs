/*
 * Exposes a fixed catalog of known modules whose values all live as static members of
 * KnownModuleCatalog. Every property here only reads, and in two cases writes, that class's state,
 * so readers and writers share the same data. OverrideModules and ExtraModules have setters, and
 * an assignment through either one replaces the list that every later reader gets. The nested
 * Microsoft and Vallavan classes group single module values under qualified names such as
 * KnownModules.Microsoft.System.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class KnownModules
{
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpList<KnownModule> All
    {
        // Returns the seed list as it stands in the catalog.
        get
        {
            return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.SeedModules;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static ReadOnlyDictionary<Guid, KnownModule> ModulesById
    {
        get
        {
            // This dictionary is read-only to callers, while ModulesByIdLookup below hands
            // internal code a mutable Dictionary from the catalog's ModuleIndex.
            return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.ModulesById;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Dictionary<Guid, KnownModule> ModulesByIdLookup
    {
        get
        {
            return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.ModuleIndex;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpList<KnownModule> OverrideModules
    {
        get
        {
            // The global:: prefix is required throughout this class, because inside KnownModules
            // the name Vallavan would resolve to the nested class Vallavan declared below, not to
            // the namespace.
            return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.AllModules;
        }
        set
        {
            // Replaces the catalog's AllModules field itself, so the new list is visible to every
            // reader of OverrideModules from then on.
            global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.AllModules = value;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpList<KnownModule> ExtraModules
    {
        get
        {
            return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.RemainingModules;
        }
        set
        {
            // Like the OverrideModules setter, this overwrites shared static state in the catalog
            // rather than a copy.
            global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.RemainingModules = value;
        }
    }
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Microsoft
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static KnownModule System
        {
            get
            {
                return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.SystemModule;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static KnownModule SystemApplication
        {
            get
            {
                return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.SystemApplicationModule;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static KnownModule BaseApplication
        {
            get
            {
                return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.BaseApplicationModule;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static KnownModule Application
        {
            get
            {
                return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.ApplicationModule;
            }
        }
    }
    /// <summary>
    /// Nested under KnownModules, this class shadows the root Vallavan namespace within this type's
    /// body.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Vallavan
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static KnownModule Artificial
        {
            get
            {
                return global::Vallavan.Syntax.StartupCode.KnownModuleCatalog.ArtificialModule;
            }
        }
    }
}
