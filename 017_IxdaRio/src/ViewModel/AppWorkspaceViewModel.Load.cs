using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    public sealed partial class AppWorkspaceViewModel
    {
        /// <summary>
        /// Fills the modules, compilation units and object references from the loaded workspace:
        /// one module definition per module manifest (a manifest read from an app.json is workspace
        /// source, any other a package), the discoveries, the module summary (one agent per workspace
        /// module) and its unresolved dependencies, one compilation unit per parsed file and one
        /// reference per object the files declare.
        /// </summary>
        internal void LoadWorkspace()
        {
            var workspace = context.Workspace;
            foreach (var module in workspace.ModuleDefinitionMap.Values)
            {
                if (module.Module.IsOk)
                {
                    var sourceType = module.Filestamp.Path.Name.EndsWith("app.json", StringComparison.OrdinalIgnoreCase)
                        ? ModuleSourceType.WorkspaceSource
                        : ModuleSourceType.Package;
                    AddModuleDefinition(new ModuleDefinitionViewModel(context, module.Module.ResultValue, sourceType));
                }
            }
            // What discovery found (the workspace's app.json files and packages), each with its file on disk and its
            // module's definition; the module agents below take theirs from this list by path.
            var discovery = workspace.Discovery;
            foreach (var found in discovery.Discoveries)
            {
                if (found.Path is { } path)
                    discoveries.Add(new WorkspaceDiscoveryViewModel2(context, found, path.Value,
                        Vallavan.FileSystem.IFileProviderExtensions.TryGetPhysicalPath(discovery.FileProvider, Vallavan.FileSystem.FileName.NewFile(path.Value)),
                        found.TryGetModule is { } definition ? GetModuleDefinitionOrDefault(definition.Value.Id) : null));
            }
            // The module summary: an agent view model per workspace module, each given the others by id
            // (its used-by and using lists).
            moduleSummaryArray = new IxdaRio.ViewModel.Internal.Container.ModuleAgentViewModelSequence(this, new SharedModuleStateViewModel { workspace = context }, null, 0, null).ToArray();
            var moduleMap = Microsoft.FSharp.Collections.MapModule.OfSeq(moduleSummaryArray.Select(m => Tuple.Create(m.Module.Id, m)));
            foreach (var module in moduleSummaryArray)
            {
                module.SetModuleMap(moduleMap);
                moduleSummary.Add(module);
                // A dependency that discovery left without a resolution is unresolved; each listed once, with the
                // first module that states it.
                foreach (var dependency in module.Module.Dependencies)
                {
                    if (!(discovery.Modules.TryFind(ModuleRef.NewModuleId(dependency.Id)) is { } status && status.Value.Resolution.IsSome)
                        && !Microsoft.FSharp.Collections.SeqModule.Exists(new IxdaRio.Internal.Container.UnresolvedDependencyIdMatch(dependency.Id), unresolvedModuleSummary))
                        unresolvedModuleSummary.Add(new UnresolvedModuleDependencyViewModel(context, dependency, module.Module));
                }
            }
            foreach (var unit in workspace.ObjectCompilationUnitMap.Values.Distinct())
            {
                AddCompilationUnit(new CompilationUnitViewModel(context, unit));
            }
            foreach (var pair in workspace.ObjectCompilationUnitMap.OrderBy(p => p.Key.FormatQuoted, StringComparer.OrdinalIgnoreCase))
            {
                var oref = pair.Key;
                if (objectReferenceMap.ContainsKey(oref))
                    continue;
                var qoref = new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(oref.Module), oref.Object);
                compilationUnitByPath.TryGetValue(pair.Value.Filestamp.Path.Name, out var unit);
                var viewModel = new ObjectReferenceViewModel(context, qoref, oref.Object.Reference.ObjectName(), unit,
                    GetModuleDefinitionOrDefault(oref.Module), null);
                objectReferenceMap[oref] = viewModel;
                objectReferences.Add(viewModel);
            }
            OnPropertiesChanged(nameof(ObjectReferences), nameof(ObjectReferencesView), nameof(ModuleDefinitions), nameof(CompilationUnits));
        }

        /// The one object of the workspace the reference names; None when it names none or several.
        internal FSharpOption<QualifiedObjectReference> TryQualify(QualifiableObjectReference oref) =>
            Microsoft.FSharp.Collections.SeqModule.TryExactlyOne(context.SymbolIndex.FindQualified(oref));

        /// The symbol of the object in the symbol index; -1 when the index does not know it.
        internal int ObjectSymbol(QualifiedObjectReference oref) =>
            context.SymbolIndex.TryExactlyOneObjectNode(new QualifiableObjectReference(
                FSharpValueOption<Guid>.NewValueSome(oref.Module), oref.Object)) is { } node ? node.Value.Symbol : -1;

        /// The translation choices depend on the shown object; their bound views are refreshed.
        internal void UpdateTranslationLanguages() =>
            OnPropertiesChanged(nameof(TranslationTargetLanguages), nameof(HasTranslationsReady), nameof(SelectedTranslationLanguage));

        /// Builds the translation index of the object for the language pair, then shows the object
        /// again with its translations.
        internal Microsoft.FSharp.Control.FSharpAsync<Unit> PrepareObjectTranslations(
            IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel operation, QualifiedObjectReference oref, Vallavan.Basis.LanguageToLanguage languages)
        {
            operation.Title = "Indexing translations";
            return Microsoft.FSharp.Control.FSharpAsync.AwaitTask(PrepareObjectTranslationsTask(oref, languages));
        }

        private async System.Threading.Tasks.Task PrepareObjectTranslationsTask(QualifiedObjectReference oref, Vallavan.Basis.LanguageToLanguage languages)
        {
            var index = context.LanguageTranslationIndex ?? throw new InvalidOperationException("No translation index is available for this workspace.");
            await Microsoft.FSharp.Control.FSharpAsync.StartAsTask(index.CreateAsync(ObjectSymbol(oref), languages, IsExtendedObjectViewShown), null, null);
            context.Window.Dispatcher.Invoke(() => context.Navigator.GoToCurrent(ReloadPolicy.Reload));
        }

        /// True when the symbol index holds files that did not parse.
        public bool HasParseErrors => context.SymbolIndex.CompilationUnitErrorCount > 0;

        /// The objects the workspace loaded; an object known only by its id has no name.
        public System.Collections.Generic.IReadOnlyList<StorageObject> StorageObjects =>
            context.Workspace.ObjectCompilationUnitMap.Keys
                .Select(r => new StorageObject(r, !string.IsNullOrEmpty(r.Object.Reference.ObjectName())))
                .ToList();

        /// One loaded object and whether it carries a name.
        public sealed record StorageObject(QualifiedObjectReference Reference, bool HasName);

        /// The folder, file or address the workspace was opened from.
        public string StoragePath => RawWorkspacePath;

        /// True for a workspace read from a service rather than from files.
        public bool IsMirror => context.WorkspaceSource is WorkspaceSourceRef.Service;

        internal Vallavan.Services.ModelContextProtocol.IMcpHostService mcpHostService;

        /// The MCP host of this workspace, serving its symbol index; made on first use, tools gated by
        /// the active licence profile.
        public Vallavan.Services.ModelContextProtocol.IMcpHostService McpHostService
        {
            get
            {
                if (mcpHostService == null)
                {
                    var provider = new Vallavan.Services.ModelContextProtocol.Tools.McpWorkspaceProvider();
                    // The index is loaded: the initial load puts it in place and makes the workspace Available.
                    _ = provider.RunInitialLoadAsync(FuncConvert.FromFunc<Unit, System.Threading.Tasks.Task<Unit>>(_ =>
                    {
                        provider.UpdateSnapshot(new Vallavan.Services.ModelContextProtocol.Tools.WorkspaceSnapshot(context.SymbolIndex, null));
                        return System.Threading.Tasks.Task.FromResult<Unit>(null);
                    }));
                    mcpHostService = Vallavan.Services.ModelContextProtocol.McpHostService.New(provider,
                        Vallavan.Services.ModelContextProtocol.Tools.McpLicenseProvider.Live(
                            FuncConvert.FromFunc<Unit, Vallavan.License.PrismApplicationProfile>(_ => context.Application.ActiveProfile)),
                        logger);
                }
                return mcpHostService;
            }
        }

        internal void DisposeMcpHostService()
        {
            if (mcpHostService is IAsyncDisposable disposable)
                _ = disposable.DisposeAsync().AsTask();
            mcpHostService = null;
        }

        /// The UI context the view model was made on; background work returns to it.
        internal System.Threading.SynchronizationContext syncCtx = System.Threading.SynchronizationContext.Current;

        /// The module summary view shows the modules that match the search expression.
        internal bool moduleSummaryFilterLambda(object item) =>
            item is not WorkspaceModuleAgentViewModel module || module.IsInSearchCriteria;

        /// The unresolved dependencies whose name, publisher or version contain the search expression.
        internal bool unresolvedModuleSummaryFilterLambda(object item) =>
            item is not UnresolvedModuleDependencyViewModel dependency
            || string.IsNullOrEmpty(moduleSummarySearchExpression)
            || new[] { dependency.Name, dependency.Publisher, dependency.Version }
                .Any(t => t?.Contains(moduleSummarySearchExpression, StringComparison.OrdinalIgnoreCase) == true);

        /// Selects the translation language marked as the default one, or no translation.
        internal void updateDefaultTranslationLanguage() =>
            SelectedTranslationLanguage = translationTargetLanguages.FirstOrDefault(l => l.isDefaultTranslationLanguage) ?? blankTranslationLanguage;

        internal bool isHelpPanelVisible;

        /// Whether the workspace window shows its help panel.
        public bool IsHelpPanelVisible
        {
            get => isHelpPanelVisible;
            set => Set(ref isHelpPanelVisible, value);
        }

        /// <summary>
        /// The path the workspace was opened from (the folder, workspace file, package or service
        /// address). As a title it is the last part of the path followed by the full path; when the
        /// existence is checked and nothing is found there, a note says so instead.
        /// </summary>
        internal string getWorkspacePath(bool asTitle, bool checkExists)
        {
            var path = context.WorkspaceSource switch
            {
                WorkspaceSourceRef.Directory d => d.Item.Name,
                WorkspaceSourceRef.WorkspaceFile f => f.Item1.Name,
                WorkspaceSourceRef.SinglePackage p => p.Item.Name,
                WorkspaceSourceRef.Service v => v.Item1.Name,
                WorkspaceSourceRef.SingleCompilationUnit c => c.modulePath.Name,
                _ => null,
            };
            if (path == null || checkExists && !System.IO.File.Exists(path) && !System.IO.Directory.Exists(path)
                && !(context.WorkspaceSource is WorkspaceSourceRef.Service))
            {
                return "(workspace location not found)";
            }
            return asTitle ? $"{System.IO.Path.GetFileName(System.IO.Path.TrimEndingDirectorySeparator(path))} - {path}" : path;
        }
    }

    internal static class CollectionSearch
    {
        /// The first item that matches, as in F#'s Seq.tryFind; false when none does.
        internal static bool TryFind<T>(this System.Collections.Generic.IEnumerable<T> items, Func<T, bool> predicate, out T found)
        {
            foreach (var item in items)
            {
                if (predicate(item))
                {
                    found = item;
                    return true;
                }
            }
            found = default;
            return false;
        }
    }
}
