/*
 * Builds fixed descriptions of built-in modules (System, System Application, Application, Base
 * Application and a placeholder ModuleDefinition), two false flags and a cloud target. Each value
 * is exposed both as a Lazy and as a plain readonly field. The static constructor creates every
 * Lazy from its Create method, then reads each Value into the matching plain field. Base
 * Application's factory reads the System Application lazy, so its creation depends on the order of
 * assignments in the static constructor.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace PackageCacheAsync;

internal static class BuiltInModules
{
    /// <summary>
    /// DebuggerBrowsable Never hides every field of this class from debugger variable windows. The
    /// unmarked Lazy properties below stay visible.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Lazy<BasicModuleData> SystemModuleLazy;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Lazy<BasicModuleData> SystemApplicationModuleLazy;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Lazy<BasicModuleData> ApplicationModuleLazy;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Lazy<BasicModuleData> BaseApplicationModuleLazy;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Lazy<ModuleDefinition> ArtificialModuleLazy;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Lazy<bool> DefaultFlagLazy;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Lazy<ModuleTarget> CloudTargetLazy;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Lazy<bool> AltFlagLazy;

    /// <summary>
    /// Each plain field is set once in the static constructor from the Value of the Lazy with the
    /// same name, and nothing in this class assigns it again.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BasicModuleData SystemModule;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BasicModuleData SystemApplicationModule;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BasicModuleData ApplicationModule;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BasicModuleData BaseApplicationModule;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ModuleDefinition ArtificialModule;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly bool DefaultFlag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ModuleTarget CloudTarget;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly bool AltFlag;

    internal static BasicModuleData CreateSystemModule()
    {
        // This first instance only supplies moduleId for the self-dependency below. The returned
        // object is a second one with the same id, name and publisher.
        BasicModuleData system = new BasicModuleData(new Guid("8874ed3a-0643-4247-9ced-7a7002f7135d"), "System", "Microsoft", null);
        ModuleDependency dependency = new ModuleDependency(system.moduleId, "System", "Microsoft", null, "15.0.0.0", null, FSharpOption<DependencyMagic>.Some(DependencyMagic.System));
        return new BasicModuleData(system.moduleId, "System", "Microsoft", FSharpOption<ModuleDependency>.Some(dependency));
    }

    /// <summary>
    /// Returns the backing Lazy. Its Value was already forced by the static constructor, so reading
    /// it builds nothing new.
    /// </summary>
    internal static Lazy<BasicModuleData> SystemModuleLazyProperty => SystemModuleLazy;

    internal static BasicModuleData CreateSystemApplicationModule()
    {
        return new BasicModuleData(new Guid("63ca2fa4-4f03-4f2b-a480-172fef340d3f"), "System Application", "Microsoft", null);
    }

    internal static Lazy<BasicModuleData> SystemApplicationModuleLazyProperty => SystemApplicationModuleLazy;

    internal static BasicModuleData CreateApplicationModule()
    {
        return new BasicModuleData(new Guid("c1335042-3002-4257-bf8a-75c898ccb1b8"), "Application", "Microsoft", null);
    }

    internal static Lazy<BasicModuleData> ApplicationModuleLazyProperty => ApplicationModuleLazy;

    internal static BasicModuleData CreateBaseApplicationModule()
    {
        // This Value read needs SystemApplicationModuleLazy to be assigned first, and the static
        // constructor does that. The dependency then reuses the cached System Application
        // instance.
        BasicModuleData systemApplication = SystemApplicationModuleLazyProperty.Value;
        // The dependency copies only the id, name and publisher of System Application and leaves
        // every other dependency field null.
        return new BasicModuleData(new Guid("437dbf0e-84ff-417a-965d-ed2bb9650972"), "Base Application", "Microsoft", FSharpOption<ModuleDependency>.Some(new ModuleDependency(systemApplication.moduleId, systemApplication.moduleName, systemApplication.publisher, null, null, null, null)));
    }

    internal static Lazy<BasicModuleData> BaseApplicationModuleLazyProperty => BaseApplicationModuleLazy;

    internal static ModuleDefinition CreateArtificialModule()
    {
        ModuleDefinition clone = ModuleExtensions.CreateDefault();
        Guid guid = new Guid("054935ad-3a12-4346-9d37-4cb86a6b5c16");
        const string artificialDesc = "Artificial module used for as a placeholder for directory workspaces without any app.json files.";
        FSharpOption<string> description = FSharpOption<string>.Some(artificialDesc);
        FSharpOption<string> version = FSharpOption<string>.Some("0.0.0.0");
        FSharpOption<string> supportedVersion = FSharpOption<string>.Some("0.0.0.0");
        return new ModuleDefinition(
            null, guid, "Artificial", "Vallavan", artificialDesc, description,
            clone.moduleVersion, clone.moduleEula, clone.modulePrivacyStatement, clone.moduleHelp, clone.moduleUrl, clone.moduleLogo,
            SetModule.Empty<ModuleDependency>(), clone.moduleScreenshots, supportedVersion, clone.moduleIdRanges, FSharpOption<bool>.Some(true),
            clone.moduleResourceExposurePolicy, clone.moduleTarget, clone.moduleContextSensitiveHelpUrl, clone.moduleHelpBaseUrl, clone.moduleSupportedLocales,
            clone.moduleRuntime, clone.moduleFeatures, clone.moduleInternalsVisibleTo, clone.moduleCompatibilityId, version,
            clone.modulePropagateDependencies, clone.modulePreprocessorSymbols, clone.moduleApplicationInsightsKey, clone.moduleApplicationInsightsConnectionString,
            clone.moduleKeyVaultUrls, clone.moduleSuppressWarnings, clone.moduleTest, clone.moduleSource, clone.moduleBuild, clone.moduleAlternateIds, clone.moduleResourceFolders);
    }

    internal static Lazy<ModuleDefinition> ArtificialModuleLazyProperty => ArtificialModuleLazy;

    internal static Lazy<bool> DefaultFlagLazyProperty => DefaultFlagLazy;

    internal static Lazy<ModuleTarget> CloudTargetLazyProperty => CloudTargetLazy;

    internal static Lazy<bool> AltFlagLazyProperty => AltFlagLazy;

    /// <summary>
    /// All Lazy fields are assigned before any Value is read. Moving a read above an assignment
    /// would dereference a null field, and a failure here surfaces as TypeInitializationException
    /// on later uses of the class.
    /// </summary>
    static BuiltInModules()
    {
        SystemModuleLazy = new Lazy<BasicModuleData>(CreateSystemModule);
        SystemApplicationModuleLazy = new Lazy<BasicModuleData>(CreateSystemApplicationModule);
        ApplicationModuleLazy = new Lazy<BasicModuleData>(CreateApplicationModule);
        BaseApplicationModuleLazy = new Lazy<BasicModuleData>(CreateBaseApplicationModule);
        ArtificialModuleLazy = new Lazy<ModuleDefinition>(CreateArtificialModule);
        // These wrappers evaluate constants and depend on no other field.
        DefaultFlagLazy = new Lazy<bool>(() => false);
        CloudTargetLazy = new Lazy<ModuleTarget>(() => ModuleTarget.Cloud);
        AltFlagLazy = new Lazy<bool>(() => false);
        // Forcing each Lazy here runs its factory during type initialization, so later reads
        // return the stored result. Calling a Create method directly still builds a fresh object.
        SystemModule = SystemModuleLazyProperty.Value;
        SystemApplicationModule = SystemApplicationModuleLazyProperty.Value;
        ApplicationModule = ApplicationModuleLazyProperty.Value;
        BaseApplicationModule = BaseApplicationModuleLazyProperty.Value;
        ArtificialModule = ArtificialModuleLazyProperty.Value;
        DefaultFlag = DefaultFlagLazyProperty.Value;
        CloudTarget = CloudTargetLazyProperty.Value;
        AltFlag = AltFlagLazyProperty.Value;
    }
}
