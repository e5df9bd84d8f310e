using IxdaRio.Mvvm.ViewModels.Tree;
using Vallavan.Workspace;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Windows;

namespace IxdaRio.ViewModel
{
    using Vallavan.Syntax;

    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        /// <summary>
        /// Gets an <see cref="ObjectReferenceViewModel"/> that represents a given
        /// <see cref="QualifiedObjectReference"/> value, or <see langword="null"/>
        /// if there is no such object.
        /// </summary>
        public FSharpOption<ObjectReferenceViewModel> FindObjectReference(
            QualifiedObjectReference oref)
        {
            // Only objectReferenceMap is searched. Ad hoc references give null (F# None).
            return this.objectReferenceMap.TryGetValue(oref, out var value) ?
                FSharpOption<ObjectReferenceViewModel>.Some(value) : null;
        }

        /// <summary>
        /// Gets an <see cref="ObjectReferenceViewModel"/> that represents a given
        /// <see cref="QualifiableObjectReference"/> value.
        /// <para/>
        /// If argument <paramref name="qoref"/> does not have a module,
        /// there is a risk of not being able to return an object that has actually
        /// been parsed in the current workspace.
        /// </summary>
        public ObjectReferenceViewModel FindOrCreateObjectReference(
            QualifiableObjectReference qoref)
        {
            // A reference with a module is resolved as qualified. Without one, it is resolved by
            // name only.
            return qoref.Module switch
            {
                { IsValueSome: true } => FindOrCreateObjectReference(
                    new QualifiedObjectReference(qoref.Module.Value, qoref.Object)),
                _ => FindOrCreateObjectReference(qoref.Object),
            };
        }
        
        /// <summary>
        /// Gets an <see cref="ObjectReferenceViewModel"/> that represents a given
        /// <see cref="ObjectReference"/> value.
        /// </summary>
        public ObjectReferenceViewModel FindOrCreateObjectReference(ObjectReference oref)
        {
            // Exactly one qualified match is delegated to the qualified overload. Zero or several
            // matches produce an unqualified view model instead.
            var singleOref = Microsoft.FSharp.Collections.SeqModule.TryExactlyOne(context.SymbolIndex.FindQualified(oref));

            if (singleOref is not null)
            {
                return FindOrCreateObjectReference(singleOref.Value);
            }

            var qoref = new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref);
            var objectName = oref.Reference.ObjectName();

            // This instance is not stored in any map, so each call returns a new one.
            return new ObjectReferenceViewModel(context, qoref, objectName ?? "",
                null, null, null);
        }

        /// <summary>
        /// Gets an <see cref="ObjectReferenceViewModel"/> that represents a given
        /// <see cref="QualifiedObjectReference"/> value.
        /// </summary>
        public ObjectReferenceViewModel FindOrCreateObjectReference(
            QualifiedObjectReference qoref)
        {
            // An exact name reference becomes the lookup key when available. Otherwise the
            // reference is used as given.
            var nameReference = context.SymbolIndex.TryExactlyOneNameReference(qoref);
            var actualOref = nameReference is not null ? nameReference.Value : qoref;

            // The workspace map takes precedence over the ad hoc map.
            if (objectReferenceMap.TryGetValue(actualOref, out var value) || adHocObjectReferenceMap
                .TryGetValue(actualOref, out value))
            {
                return value;
            }

            // The compilation unit is looked up without a module. An ambiguous or unknown object
            // gives null.
            var compilationUnitOfObject = TryExactlyOneCompilationUnit(
                new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, actualOref.Object));
            var moduleDefinition = GetOrCreateModuleDefinition(
                new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(actualOref.Module), actualOref.Object));

            string objectName = null;
            var objectNameReference = TryQualify(
                new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, qoref.Object));
            if (objectNameReference is not null)
            {
                var name = objectNameReference.Value.Object.Reference.TryGetName();
                if (name.IsValueSome)
                    objectName = name.Value;
            }

            value = new ObjectReferenceViewModel(context,
                new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qoref.Module), qoref.Object), objectName,
                compilationUnitOfObject is not null ? compilationUnitOfObject.Value : null, moduleDefinition, null);

            adHocObjectReferenceMap[actualOref] = value;

            return value;
        }

        #region ModuleDefinition (PrismItems.fs)

        /// <summary>
        /// Adds a <see cref="ModuleDefinitionViewModel"/> value that represents an
        /// agent module.
        /// </summary>
        public void AddModuleDefinition(ModuleDefinitionViewModel viewModel)
        {
            // Duplicates are not checked, so adding the same module twice lists it twice.
            moduleDefinitions.Add(viewModel);
        }

        public ObservableCollection<ModuleDefinitionViewModel> ModuleDefinitions => moduleDefinitions;

        /// <summary>
        /// Gets a <see cref="ModuleDefinitionViewModel"/> that matches the given
        /// id.
        /// </summary>
        /// <param name="id">An <see cref="Guid"/> value that represents unique
        /// module id.
        /// </param>
        public ModuleDefinitionViewModel GetModuleDefinitionOrDefault(Guid id)
        {
            // The first definition with a matching id is returned, or null when there is none.
            return this.moduleDefinitions.TryFind(x => x.Id.Equals(id), out var value) ?
                value : null;
        }

        /// <summary>
        /// Gets a <see cref="ModuleDefinitionViewModel"/> that matches the module id given
        /// by the qualified object reference provided as argument <paramref name="qoref"/>,
        /// or a default <see cref="ModuleDefinitionViewModel"/> value if there is no such
        /// module.
        /// </summary>
        /// <param name="qoref">A <see cref="QualifiableObjectReference"/> value that may represent
        /// a unique module id.
        /// </param>
        public ModuleDefinitionViewModel GetOrCreateModuleDefinition(QualifiableObjectReference qoref)
        {
            // The object must resolve to exactly one node. Otherwise a new nil placeholder is
            // returned on each call. The result is still null when the index knows the module but
            // no definition was added for it.
            var node = context.SymbolIndex.TryExactlyOneObjectNode(qoref);
            var module = node is not null ? context.SymbolIndex.TryGetModule(node.Value.ModuleId) : null;

            return module is not null ?
                GetModuleDefinitionOrDefault(module.Value.Id) :
                new ModuleDefinitionViewModel(context, ModuleExtensions.CreateDefault(), ModuleSourceType.WorkspaceSource);
        }

        /// <summary>
        /// Gets a <see cref="ModuleDefinitionViewModel"/> that matches the module id given
        /// by the qualified object reference provided as argument <paramref name="qoref"/>,
        /// or <see langword="null"/> if there is no such module.
        /// </summary>
        /// <param name="qoref">A <see cref="QualifiableObjectReference"/> value that may represent
        /// a unique module id.
        /// </param>
        public ModuleDefinitionViewModel GetOrCreateModuleDefinitionOrNull(
            QualifiableObjectReference qoref)
        {
            // The lookup is the same as GetOrCreateModuleDefinition, but gives null instead of a
            // placeholder.
            var node = context.SymbolIndex.TryExactlyOneObjectNode(qoref);
            var module = node is not null ? context.SymbolIndex.TryGetModule(node.Value.ModuleId) : null;

            return module is not null ? GetModuleDefinitionOrDefault(module.Value.Id) : null;
        }
        #endregion
        
        #region CompilationUnit (PrismItems.fs)

        /// <summary>
        /// Adds a <see cref="CompilationUnitViewModel"/> value that represents a
        /// set of declarations in a same compilation unit, such as a given application
        /// symbol file.
        /// </summary>
        public void AddCompilationUnit(CompilationUnitViewModel viewModel)
        {
            // The list keeps every unit, while the path map keeps only the last unit added for a
            // given path.
            compilationUnits.Add(viewModel);
            compilationUnitByPath[viewModel.Path] = viewModel;
        }

        /// <summary>
        /// Gets an <see cref="CompilationUnitViewModel"/> value that represents the single
        /// compilation unit of the qualified object reference passed in through
        /// the argument <paramref name="oref"/>, or <see langword="null"/> if there is
        /// no such compilation unit.
        /// </summary>
        /// <param name="oref">A <see cref="QualifiableObjectReference"/> value that may represent
        /// the object in a unique compilation unit.
        /// </param>
        public FSharpOption<CompilationUnitViewModel> TryExactlyOneCompilationUnit(
            QualifiableObjectReference oref)
        {
            // A unit is found only when the index names exactly one unit and its path name was
            // registered through AddCompilationUnit.
            var qualified = TryQualify(oref);
            var info = qualified is null ? null : context.SymbolIndex.TryExactlyOneCompilationUnit(qualified.Value);

            return info is not null && compilationUnitByPath.TryGetValue(
                info.Value.Filestamp.Path.Name, out var value) ?
                FSharpOption<CompilationUnitViewModel>.Some(value) : null;
        }

        /// <summary>
        /// Gets a <see cref="CompilationUnitViewModel"/> value that represents the single
        /// compilation unit of the object reference passed in through the argument
        /// <paramref name="oref"/>, or <see langword="null"/> if there is no
        /// such compilation unit.
        /// </summary>
        /// <param name="oref">An <see cref="ObjectReference"/> value that may represent
        /// an object in a unique compilation unit.
        /// </param>
        public FSharpOption<CompilationUnitViewModel> TryExactlyOneCompilationUnit(
            ObjectReference oref)
        {
            var qualified = TryQualify(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref));
            var info = qualified is null ? null : context.SymbolIndex.TryExactlyOneCompilationUnit(qualified.Value);

            return info is not null && compilationUnitByPath.TryGetValue(
                info.Value.Filestamp.Path.Name, out var value) ?
                FSharpOption<CompilationUnitViewModel>.Some(value) : null;
        }

        public ObservableCollection<CompilationUnitViewModel> CompilationUnits => compilationUnits;
        #endregion

        #region LookupElement (PrismItems.fs)

        public ModuleDefinitionViewModel CurrentModule => currentObjectReference?.Module;

        /// <summary>
        /// This is null when there is no current reference or no summary entry for its module.
        /// </summary>
        public WorkspaceModuleAgentViewModel CurrentModuleAgent => currentObjectReference?.Module == null ? null :
            moduleSummary.TryFind(y => y.Agent.Id.Equals(currentObjectReference.Module.Id), out var value) ? value : null;

        public bool IsCurrentModuleSymbolSource => currentObjectReference?.IsSymbolSource == true;

        public string ShowCurrentModuleTooltip => CurrentModule is { } module ?
            $"Module \"{module.Name}\" from \"{module.Publisher}\" with version \"{module.Version}\"." :
            "No object currently selected.";

        /// <summary>
        /// The command is enabled only while a current module exists.
        /// </summary>
        public System.Windows.Input.ICommand ShowCurrentModuleCommand => FuncCommand.New(x => CurrentModule is not null,
            x => SelectModule(CurrentModule.Id));

        public System.Windows.Input.ICommand CurrentObjectBaseObjectReferenceLinkCommand => FuncCommand
            .New<object>(x => CurrentObjectBaseObjectReference is not null, x => CurrentObjectBaseObjectReference.IsSelected = true);
        #endregion
    }
}
