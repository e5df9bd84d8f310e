/*
 * Wraps one workspace module agent and its module definition as a bindable view model, exposing
 * read-only properties, commands and derived flags for the UI. Every member first checks the
 * initialization counter and throws if the object is used before construction has finished. After
 * construction, SetModuleMap must be called with the map of resolved modules keyed by module id.
 * It fills the inbound and outbound dependency collections, which the unresolved-dependency flags,
 * IsUsedByVisible and ShowModuleRelationsCommand later read. CalculateObjectMetrics walks the
 * agent's files and tallies compilation errors and object kinds into a fresh ObjectMetrics value,
 * which a caller can store through the ObjectMetrics property. The source-type flags come from the
 * module's resolution source and the optional repository, and the repository setter re-announces
 * those flags when it changes.
 */
namespace IxdaRio.ViewModel {
    using System;
    using System.Collections.Immutable;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Reactive.Linq;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Vallavan.Basis;
    using Vallavan.FileSystem;
    using Vallavan.Syntax;
    using Vallavan.Workspace;

    [SerializableAttribute()]
    [SealedAttribute()]
    [AllowNullLiteralAttribute()]
    [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
    public sealed partial class WorkspaceModuleAgentViewModel : IxdaRio.ViewModel.ViewModel {
        internal SharedModuleStateViewModel sharedState;
        internal WorkspaceDiscoveryViewModel2 discovery;
        /// <summary>
        /// Gives access to the symbol index, discovery results, application services and module
        /// selection; most lookups in SetModuleMap go through it.
        /// </summary>
        internal IAppWorkspace context;
        internal AppWorkspaceViewModel appWorkspace;
        internal Vallavan.Workspace.IWorkspaceModuleAgent agent;
        internal int selectedTabIndex;
        /// <summary>
        /// Its Source decides IsWorkspaceSource and everything derived from it, and it is also the
        /// source attached to declared outbound dependencies in SetModuleMap.
        /// </summary>
        internal Vallavan.Workspace.ResolvedModule resolution;
        internal IxdaRio.ViewModel.ResolvedModuleViewModel resolutionViewModel;
        /// <summary>
        /// None, held as null, means the module has no physical file; PhysicalPath, PhysicalPathUri
        /// and DiscoverRepositoryPath then return null, while OpenPathCommand needs it to be Some
        /// when it runs.
        /// </summary>
        internal FSharpOption<Vallavan.FileSystem.FileName> physicalFileNameOpt;
        internal string path;
        internal Vallavan.Workspace.ModuleDefinition moduleDef;
        /// <summary>
        /// Built on first use; both ModuleView and UpdateAgent read its Value, so whichever runs
        /// first creates the definition view model.
        /// </summary>
        internal Lazy<IxdaRio.ViewModel.ModuleDefinitionViewModel> moduleDefViewModel;
        internal int topologicalSortOrder;
        internal int reverseTopologicalSortOrder;
        internal System.Version sortableVersion;
        /// <summary>
        /// Besides being exposed through VersionConstraint, this is reused as the constraint of
        /// outbound dependencies that discovery does not know.
        /// </summary>
        internal IxdaRio.ViewModel.VersionConstraintViewModel versionConstraint;
        internal ObservableCollection<ApplicableTranslationFileViewModel> applicableTranslationFiles;
        /// <summary>
        /// May be null; RepositoryPath and the git source flags treat null as having no repository.
        /// </summary>
        internal IxdaRio.ViewModel.RepositoryViewModel repository;
        /// <summary>
        /// Last stored metrics, replaced only through the ObjectMetrics setter and only when the
        /// new value differs.
        /// </summary>
        internal IxdaRio.ViewModel.ObjectMetrics objectMetrics;
        /// <summary>
        /// Set by SetModuleMap; ShowModuleRelationsCommand uses it to turn dependency ids back into
        /// view models, so it has to be set before that command runs.
        /// </summary>
        internal FSharpMap<Guid,WorkspaceModuleAgentViewModel> resolvedModuleMap;
        /// <summary>
        /// Modules that depend on this one, appended by SetModuleMap.
        /// </summary>
        internal ObservableCollection<InboundModuleDependencyViewModel> usedByModules;
        /// <summary>
        /// Modules this one depends on, appended by SetModuleMap and read by the
        /// unresolved-dependency flags and the relations walk.
        /// </summary>
        internal ObservableCollection<OutboundModuleDependencyViewModel> usingModules;
        /// <summary>
        /// Values below 1 mean construction has not finished; every member checks it and calls
        /// FailInit, which throws, so no member reads fields before they are assigned.
        /// </summary>
        internal int initCount;

        public SharedModuleStateViewModel SharedState { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.sharedState;
        }
        }

        public WorkspaceDiscoveryViewModel2 Discovery { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.discovery;
        }
        }

        /// <summary>
        /// Reads the agent's current module status on each call; nothing is cached here.
        /// </summary>
        public RequiredModuleStatus GetStatus() {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.agent.Module;
        }

        /// <summary>
        /// Stores the resolved map and builds both dependency lists from the symbol index:
        /// dependents become inbound entries and dependencies become outbound entries. Entries are
        /// appended to the existing collections without clearing them, so each call adds one entry
        /// per id the index returns.
        /// </summary>
        public void SetModuleMap(FSharpMap<Guid,WorkspaceModuleAgentViewModel> resolvedMap) {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            this.resolvedModuleMap = resolvedMap;
            // The symbol index, not the map, decides which ids appear; the map only supplies the
            // display text for each one.
            ImmutableHashSet<Guid> dependents = this.context.SymbolIndex.ModuleDependents(this.moduleDef.Id);
            foreach (Guid dependent in dependents) {
                string pub;
                string name;
                string ver;
                // A dependent missing from the resolved map still gets an entry, with "?" for
                // publisher, name and version, so an id the index knows but the map lacks shows as
                // three question marks.
                FSharpOption<WorkspaceModuleAgentViewModel> found = resolvedMap.TryFind(dependent);
                if (found != null) {
                    WorkspaceModuleAgentViewModel other = found.Value;
                    pub = other.Module.Publisher;
                    name = other.Module.Name;
                    // SafeOut turns the module's version object into the display string for the
                    // entry.
                    ver = StringTypeExtensions.SafeOut<object>((object)other.Module.Version);
                } else {
                    pub = "?";
                    name = "?";
                    ver = "?";
                }
                // Each dependent id gets exactly one inbound entry, in the order the set
                // enumerates.
                InboundModuleDependencyViewModel v = new InboundModuleDependencyViewModel(this.context, this.appWorkspace, dependent, pub, name, ver);
                this.usedByModules.Add(v);
            }
            // Outbound entries combine three sources: discovery for the resolved version, this
            // module's own definition for publisher, name, magic and constraint, and this module's
            // resolution for the source.
            ImmutableHashSet<Guid> dependencies = this.context.SymbolIndex.ModuleDependencies(this.moduleDef.Id);
            foreach (Guid dependency in dependencies) {
                // Defaults used when discovery or the declared dependency supplies nothing: empty
                // text, no source and no magic.
                string pub = "";
                string name = "";
                string ver = "";
                FSharpOption<ModuleSource> source = null;
                FSharpOption<DependencyMagic> magic = null;
                OutboundModuleDependencyViewModel v;
                // Discovery is looked up by module id; a known status takes the first branch, and
                // an unknown one falls back to the entry built in the else branch.
                FSharpOption<RequiredModuleStatus> status = this.context.Workspace.Discovery.Modules.TryFind(ModuleRef.NewModuleId(dependency));
                if (status != null) {
                    FSharpValueOption<ResolvedModule> resolved = status.Value.Resolution;
                    // The version comes from the dependency's resolution only when it has
                    // resolved; an unresolved dependency keeps the empty version text.
                    if (resolved.IsSome) {
                        ver = resolved.Value.Module.Version;
                    }
                    // Starts from a constraint view model created with no constraint; it is
                    // replaced only when the declared dependency's constraint parses.
                    VersionConstraintViewModel constraint = VersionConstraintViewModel.Create((FSharpOption<Vallavan.Workspace.VersionConstraint>)null);
                    // Takes the first dependency in this module's definition whose id matches; if
                    // the definition lists none, publisher and name stay empty and no source or
                    // magic is set.
                    FSharpOption<ModuleDependency> declared = SeqModule.TryHead<ModuleDependency>(SeqModule.Filter<ModuleDependency>(FSharpFunc<ModuleDependency,bool>.FromConverter(d => d.Id == dependency), this.moduleDef.Dependencies));
                    if (declared != null) {
                        ModuleDependency declaredDependency = declared.Value;
                        pub = declaredDependency.Publisher;
                        name = declaredDependency.Name;
                        magic = declaredDependency.Magic;
                        // Parsing may yield None, in which case the constraint-less view model
                        // from above is kept.
                        FSharpOption<Vallavan.Workspace.VersionConstraint> declaredConstraint = ModuleExtensions.ParseDependencyVersionConstraint(declaredDependency);
                        if (declaredConstraint != null) {
                            constraint = VersionConstraintViewModel.Create(declaredConstraint.Value);
                        }
                        // The source attached is this module's own resolution source, and only
                        // when a declared dependency matched; otherwise source stays None.
                        source = FSharpOption<ModuleSource>.Some(this.resolution.Source);
                    }
                    v = new OutboundModuleDependencyViewModel(this.context, this.appWorkspace, dependency, pub, name, ver, constraint, source, magic);
                } else {
                    // For ids discovery does not know, the entry reuses this module's own version
                    // constraint view model, with empty texts, no source and no magic.
                    v = new OutboundModuleDependencyViewModel(this.context, this.appWorkspace, dependency, pub, name, ver, this.versionConstraint, source, null);
                }
                // Each dependency id gets exactly one outbound entry, whichever branch built it.
                this.usingModules.Add(v);
            }
        }

        /// <summary>
        /// Runs repository discovery from the physical file's path on every read; without a
        /// physical file it returns None.
        /// </summary>
        public FSharpOption<Vallavan.FileSystem.FilePath> DiscoverRepositoryPath { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            FSharpOption<Vallavan.FileSystem.FileName> fileNameOpt = this.physicalFileNameOpt;
            if (fileNameOpt != null) {
                FileName fileName = fileNameOpt.Value;
                return RepositoryViewModel.Discover(fileName.Path);
            } else {
                return null;
            }
        }
        }

        /// <summary>
        /// Counts over all files of the agent: each compilation-unit file whose parse result is an
        /// error adds one to CompilationUnitFileError, and each object of a successfully parsed
        /// unit adds one to the counter chosen by its reference type. Other workspace file kinds
        /// are skipped. The result is a new value; the stored ObjectMetrics is left unchanged.
        /// </summary>
        public ObjectMetrics CalculateObjectMetrics() {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            // Starts from the Empty metrics; with no files the loop body never runs and Empty is
            // returned.
            ObjectMetrics counts = IxdaRio.ViewModel.ObjectMetrics.Empty;
            FSharpList<WorkspaceFile> files = ((IWorkspaceFileScope)this.agent).Files;
            // The loop keeps files as the current cell and t as its tail. An F# list ends in an
            // empty cell whose TailOrNull is null, so the body runs once per element: for two
            // files, t is non-null at the first and second cells and null once files reaches the
            // empty cell.
            FSharpList<WorkspaceFile> t = files.TailOrNull;
            while (t != null) {
                // Only compilation-unit files are inspected; any other file kind just moves the
                // loop on.
                if (files.HeadOrDefault is WorkspaceFile.CompilationUnitFile unitFile) {
                    CompilationUnitFile file = unitFile.Item;
                    FSharpResult<CompilationUnitInfo, Exception> result = file.CompilationUnit;
                    if (result.IsError) {
                        ObjectMetrics current = counts;
                        // Every update rebuilds the whole metrics value with one counter raised by
                        // one and all the others copied, because the value is not changed in
                        // place.
                        counts = new ObjectMetrics(counts.CompilationUnitFileError + 1, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                    } else {
                        CompilationUnitInfo info = result.ResultValue;
                        FSharpList<AlObjectInfo> objects = info.ALObjects;
                        // Same head-and-tail walk as the file loop, visiting each object of the
                        // compilation unit once.
                        FSharpList<AlObjectInfo> q = objects.TailOrNull;
                        while (q != null) {
                            AlObjectInfo objectInfo = objects.HeadOrDefault;
                            ObjectReference reference = objectInfo.NameReference;
                            // The reference type's numeric value picks the counter; each case
                            // copies all fields and raises exactly one, so a value of 8 raises
                            // CodeunitObjectCount and leaves every other count as it was.
                            switch ((int)reference.Type) {
                            case 1: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, counts.TableObjectCount + 1, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 2: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, counts.TableExtensionObjectCount + 1, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 3: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, counts.PageObjectCount + 1, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 4: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, counts.PageExtensionObjectCount + 1, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 5: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, counts.PageCustomizationObjectCount + 1, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 6: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, counts.ReportObjectCount + 1, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 7: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, counts.ReportExtensionObjectCount + 1, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 8: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, counts.CodeunitObjectCount + 1, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 9: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, counts.XmlPortObjectCount + 1, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 10: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, counts.EnumTypeObjectCount + 1, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 11: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, counts.EnumExtensionTypeObjectCount + 1, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 12: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, counts.QueryObjectCount + 1, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 13: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, counts.ControlAddInObjectCount + 1, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 14: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, counts.InterfaceObjectCount + 1, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            // Cases 15 to 19 do not follow the constructor's field order: 15 and
                            // 16 raise the two profile counters, 17 and 18 the two permission set
                            // counters, and 19 the report layout counter.
                            case 15: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, counts.ProfileObjectCount + 1, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 16: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, counts.ProfileExtensionObjectCount + 1);
                                break;
                            }
                            case 17: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, counts.PermissionSetObjectCount + 1, current.PermissionSetExtensionObjectCount, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 18: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, counts.PermissionSetExtensionObjectCount + 1, current.ReportLayoutObjectCount, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            case 19: {
                                ObjectMetrics current = counts;
                                counts = new ObjectMetrics(current.CompilationUnitFileError, current.TableObjectCount, current.TableExtensionObjectCount, current.PageObjectCount, current.PageExtensionObjectCount, current.PageCustomizationObjectCount, current.ReportObjectCount, current.ReportExtensionObjectCount, current.CodeunitObjectCount, current.XmlPortObjectCount, current.EnumTypeObjectCount, current.EnumExtensionTypeObjectCount, current.QueryObjectCount, current.ControlAddInObjectCount, current.InterfaceObjectCount, current.PermissionSetObjectCount, current.PermissionSetExtensionObjectCount, counts.ReportLayoutObjectCount + 1, current.ProfileObjectCount, current.ProfileExtensionObjectCount);
                                break;
                            }
                            // A type value outside 1 to 19 throws a match failure, which ends the
                            // whole count with an exception instead of skipping that object.
                            default:
                                throw new MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Prism\\Vm.Container.fs", 6268, 30);
                            }
                            // Advances to the next object cell.
                            objects = q;
                            q = objects.TailOrNull;
                        }
                    }
                }
                // Advances to the next file cell; this runs for every file, whether or not it was
                // inspected.
                files = t;
                t = files.TailOrNull;
            }
            return counts;
        }

        public bool HasDeveloperFeature { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.context.Application.HasDeveloperFeature;
        }
        }

        public IWorkspaceModuleAgent Agent { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.agent;
        }
        }

        /// <summary>
        /// Name of the agent's file scope path, read fresh on each access; it is separate from the
        /// stored path field that Path returns.
        /// </summary>
        public string AgentPath { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return ((IWorkspaceFileScope)this.agent).Path.Name;
        }
        }

        public string Path { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.path;
        }
        }

        /// <summary>
        /// Null when no repository is set, otherwise the repository's own path.
        /// </summary>
        public string RepositoryPath { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            if (this.repository != null) {
                return this.repository.Path;
            } else {
                return null;
            }
        }
        }

        /// <summary>
        /// Maps the optional file name to its Name, or to null when there is no physical file.
        /// </summary>
        public string PhysicalPath { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            FSharpOption<string> nameOpt;
            FSharpOption<Vallavan.FileSystem.FileName> fileNameOpt = this.physicalFileNameOpt;
            if (fileNameOpt != null) {
                FileName fileName = fileNameOpt.Value;
                nameOpt = FSharpOption<string>.Some(fileName.Name);
            } else {
                nameOpt = null;
            }
            if (nameOpt != null) {
                return nameOpt.Value;
            } else {
                return null;
            }
        }
        }

        /// <summary>
        /// Same pattern as PhysicalPath, yielding the file URI of the physical file's path, or
        /// null.
        /// </summary>
        public Uri PhysicalPathUri { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            FSharpOption<Uri> uriOpt;
            FSharpOption<Vallavan.FileSystem.FileName> fileNameOpt = this.physicalFileNameOpt;
            if (fileNameOpt != null) {
                FileName fileName = fileNameOpt.Value;
                FilePath filePath = fileName.Path;
                uriOpt = FSharpOption<Uri>.Some(filePath.FileUri);
            } else {
                uriOpt = null;
            }
            if (uriOpt != null) {
                return uriOpt.Value;
            } else {
                return null;
            }
        }
        }

        public int SelectedTabIndex { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.selectedTabIndex;
        }
        // Writes of the current index do nothing; on a real change the busy cursor is cycled with
        // no explicit dispatcher priority, then Set stores the value and raises the change
        // notification.
        set {
            WorkspaceModuleAgentViewModel self = this;
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            if (value != this.selectedTabIndex) {
                // Cycling the busy cursor before the tab switch gives the UI a busy indication
                // while the newly selected tab loads.
                BusyCursorHandler busyCursor = this.context.Application.BusyCursor;
                DispatcherPriority? priority = null;
                busyCursor.Cycle(priority);
                self.Set<int>(ref this.selectedTabIndex, value, "SelectedTabIndex");
            }
        }
        }

        /// <summary>
        /// Builds a new command on every read. When executed it reads the physical file name's
        /// Value, so it needs a physical file, and it returns the asynchronous open of that file's
        /// path.
        /// </summary>
        public ICommand OpenPathCommand { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            // The lambda reads physicalFileNameOpt through this instance when it runs, not when
            // the command is built.
            WorkspaceModuleAgentViewModel self = this;
            FSharpFunc<object,FSharpAsync<Unit>> func = FSharpFunc<object,FSharpAsync<Unit>>.FromConverter(x => {
                FSharpOption<FileName> compilation = self.physicalFileNameOpt;
                FileName fileName = compilation.Value;
                return OpenCommand.Open(fileName.Path);
            });
            return FuncCommand.New(func);
        }
        }

        /// <summary>
        /// Walks the module's dependency nodes out to the deepest level (its using modules, theirs,
        /// and so on, each module once, at most as many levels as there are modules) and shows the
        /// module with every module it reaches in the module summary.
        /// </summary>
        public ICommand ShowModuleRelationsCommand { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            WorkspaceModuleAgentViewModel self = this;
            FSharpFunc<object,Unit> func = FSharpFunc<object,Unit>.FromConverter(x => {
                // The starting module's id is marked reached first, so a dependency cycle back to
                // it is never queued again.
                var reached = new System.Collections.Generic.HashSet<Guid> { self.moduleDef.Id };
                var level = new System.Collections.Generic.List<WorkspaceModuleAgentViewModel> { self };
                // Breadth-first by levels: each pass collects the unreached neighbours of the
                // current level into next and stops when a level adds nothing. Example: A uses B
                // and C, and B uses C; the first pass yields {B, C}, the second finds C already
                // reached and yields nothing, so the loop ends.
                while (level.Count > 0) {
                    var next = new System.Collections.Generic.List<WorkspaceModuleAgentViewModel>();
                    foreach (WorkspaceModuleAgentViewModel module in level) {
                        // Walks each module's own outbound list, which is filled only once
                        // SetModuleMap has run on that module; a module with an empty list adds
                        // nothing.
                        foreach (OutboundModuleDependencyViewModel node in module.usingModules) {
                            FSharpOption<WorkspaceModuleAgentViewModel> found = self.resolvedModuleMap.TryFind(node.Id);
                            // reached.Add runs before the map check, so an id missing from the map
                            // still counts as reached, but only ids that are both new and present
                            // in the map are expanded on the next level.
                            if (reached.Add(node.Id) && found != null) {
                                next.Add(found.Value);
                            }
                        }
                    }
                    level = next;
                }
                // Every module in the map is flagged: those reached, including this one, go into
                // the search criteria and all others are taken out, so results of an earlier walk
                // do not remain.
                foreach (var pair in self.resolvedModuleMap) {
                    pair.Value.IsInSearchCriteria = reached.Contains(pair.Key);
                }
                // The summary is refreshed after the flags change, and only then is this module
                // selected.
                self.appWorkspace.ModuleSummary.Refresh();
                self.appWorkspace.SelectModule(self.moduleDef.Id);
                return null;
            });
            return FuncCommand.New(func);
        }
        }

        /// <summary>
        /// Delegates selection to the workspace context, unlike ShowModuleRelationsCommand, which
        /// selects through the app workspace view model.
        /// </summary>
        public ICommand SelectModuleCommand { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            WorkspaceModuleAgentViewModel self = this;
            FSharpFunc<object,Unit> func = FSharpFunc<object,Unit>.FromConverter(x => {
                self.context.SelectModule(self.moduleDef.Id);
                return null;
            });
            return FuncCommand.New(func);
        }
        }

        public ObservableCollection<InboundModuleDependencyViewModel> UsedByModules { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.usedByModules;
        }
        }

        public ObservableCollection<OutboundModuleDependencyViewModel> UsingModules { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.usingModules;
        }
        }

        /// <summary>
        /// True when any outbound dependency whose Source is an error comes from the workspace; the
        /// next property covers the non-workspace ones. Both read the list SetModuleMap builds, so
        /// they are false before it runs.
        /// </summary>
        public bool UsingUnresolvedWorkspaceDependency { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            ObservableCollection<OutboundModuleDependencyViewModel> modules = this.usingModules;
            return SeqModule.Exists<OutboundModuleDependencyViewModel>(FSharpFunc<OutboundModuleDependencyViewModel,bool>.FromConverter(x => {
                return x.Source.IsError && x.IsWorkspaceSource;
            }), modules);
        }
        }

        public bool UsingUnresolvedNonWorkspaceDependency { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            ObservableCollection<OutboundModuleDependencyViewModel> modules = this.usingModules;
            return SeqModule.Exists<OutboundModuleDependencyViewModel>(FSharpFunc<OutboundModuleDependencyViewModel,bool>.FromConverter(x => {
                return x.Source.IsError && !x.IsWorkspaceSource;
            }), modules);
        }
        }

        /// <summary>
        /// Compares the module id with the system module's id by structural equality.
        /// </summary>
        public bool IsSystemModule { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(this.moduleDef.Id, Modules.System.Id);
        }
        }

        /// <summary>
        /// The system module never shows its used-by list; any other module shows it once it has at
        /// least one dependent.
        /// </summary>
        public bool IsUsedByVisible { get {
            WorkspaceModuleAgentViewModel self = this;
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            if (self.IsSystemModule) {
                return false;
            } else {
                return this.usedByModules.Count > 0;
            }
        }
        }

        /// <summary>
        /// Wraps the agent's file tally in a new task view model on every read, so each binding
        /// gets its own instance.
        /// </summary>
        public TaskViewModel<uint> FileTallyTask { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return new TaskViewModel<uint>(((IWorkspaceFileScope)this.agent).FileTally);
        }
        }

        /// <summary>
        /// Same as FileTallyTask, wrapping the agent's completion task instead.
        /// </summary>
        public TaskViewModel<Unit> CompletionTask { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return new TaskViewModel<Unit>(((IProcessAgent<Unit>)this.agent).Completion);
        }
        }

        public ModuleDefinition Module { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.moduleDef;
        }
        }

        /// <summary>
        /// Forces the lazy definition view model on first read.
        /// </summary>
        public ModuleDefinitionViewModel ModuleView { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.moduleDefViewModel.Value;
        }
        }

        public int TopologicalSortOrder { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.topologicalSortOrder;
        }
        }

        public int ReverseTopologicalSortOrder { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.reverseTopologicalSortOrder;
        }
        }

        /// <summary>
        /// Computed from the definition on every read through ModuleExtensions; nothing is stored.
        /// </summary>
        public bool PropagateDependencies { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return ModuleExtensions.PropagateDependencies(this.moduleDef);
        }
        }

        public bool ShowMyCode { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return ModuleExtensions.ShowMyCode(this.moduleDef);
        }
        }

        public System.Version Version { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.sortableVersion;
        }
        }

        public VersionConstraintViewModel VersionConstraint { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.versionConstraint;
        }
        }

        public ObjectMetrics ObjectMetrics { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.objectMetrics;
        }
        // Stores the new metrics only when they differ from the current value under F# generic
        // structural equality; an equal value leaves the field as it is.
        set {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            ObjectMetrics previous = this.objectMetrics;
            if (!value.Equals(previous, LanguagePrimitives.GenericEqualityComparer)) {
                this.objectMetrics = value;
            }
        }
        }

        public ResolvedModuleViewModel Resolution { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.resolutionViewModel;
        }
        }

        /// <summary>
        /// False whenever ModuleExtensions.IsSymbolSource reports the definition as a symbol
        /// source; otherwise it equals IsPackageSource, so it is true for any non-workspace source.
        /// </summary>
        public bool IsSymbolSource { get {
            WorkspaceModuleAgentViewModel self = this;
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            if (ModuleExtensions.IsSymbolSource(self.moduleDef)) {
                return false;
            } else {
                return self.IsPackageSource;
            }
        }
        }

        /// <summary>
        /// Compares the resolution's source with ModuleSource.Workspace by structural equality; the
        /// package, git and source-type properties all build on this.
        /// </summary>
        public bool IsWorkspaceSource { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.resolution.Source.Equals(ModuleSource.Workspace, LanguagePrimitives.GenericEqualityComparer);
        }
        }

        /// <summary>
        /// Only a workspace module with a repository can be untracked; without a repository, or for
        /// a package, the result is false.
        /// </summary>
        public bool IsUntrackedGitWorkspaceSource { get {
            WorkspaceModuleAgentViewModel self = this;
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            if (self.IsWorkspaceSource) {
                if (this.repository != null) {
                    return !this.repository.IsTracked;
                }
            }
            return false;
        }
        }

        /// <summary>
        /// Mirror of IsUntrackedGitWorkspaceSource; both are false for a workspace module with no
        /// repository.
        /// </summary>
        public bool IsTrackedGitWorkspaceSource { get {
            WorkspaceModuleAgentViewModel self = this;
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            if (self.IsWorkspaceSource) {
                if (this.repository != null) {
                    return this.repository.IsTracked;
                }
            }
            return false;
        }
        }

        public bool IsPackageSource { get {
            WorkspaceModuleAgentViewModel self = this;
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return !self.IsWorkspaceSource;
        }
        }

        /// <summary>
        /// Precedence is a workspace module with an untracked repository, then one with a tracked
        /// repository, then a workspace module with no repository; every non-workspace module is a
        /// package. Example: a workspace source whose repository has IsTracked true yields
        /// WorkspaceSourceTrackedGit.
        /// </summary>
        public ModuleSourceType SourceType { get {
            WorkspaceModuleAgentViewModel self = this;
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            if (self.IsWorkspaceSource) {
                if (self.IsUntrackedGitWorkspaceSource) {
                    return ModuleSourceType.WorkspaceSourceUntrackedGit;
                } else {
                    if (self.IsTrackedGitWorkspaceSource) {
                        return ModuleSourceType.WorkspaceSourceTrackedGit;
                    } else {
                        return ModuleSourceType.WorkspaceSource;
                    }
                }
            } else {
                return ModuleSourceType.Package;
            }
        }
        }

        public RepositoryViewModel Repository { get {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return this.repository;
        }
        set {
            WorkspaceModuleAgentViewModel self = this;
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            // When SetAndThen reports a change, the four properties derived from the repository
            // are announced as well.
            if (self.SetAndThen<RepositoryViewModel>(ref this.repository, value, "Repository")) {
                self.OnPropertiesChanged(new string[] {"IsUntrackedGitWorkspaceSource", "IsTrackedGitWorkspaceSource", "SourceType", "RepositoryPath"});
            }
            // Runs on every write, whether or not the repository changed.
            self.UpdateAgent();
        }
        }

        /// <summary>
        /// Points the definition view model back at this instance. Reading Value forces the lazy,
        /// so the definition view model is created here if it did not exist yet, and the null check
        /// skips the assignment when the lazy produced null.
        /// </summary>
        public void UpdateAgent() {
            if (this.initCount < 1) {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            if (this.moduleDefViewModel.Value != null) {
                this.moduleDefViewModel.Value.Agent = this;
            }
        }
    }
}
