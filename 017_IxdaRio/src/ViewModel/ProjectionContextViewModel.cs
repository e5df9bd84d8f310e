/*
 * Carries the state needed while projecting an object into tree node view models: the workspace,
 * the selected object with its extension and customization references, the current node path, view
 * flags, a projection cache and a line-number padding cell. All fields are readonly, so the With,
 * TryWith and StopInherit members return copies with one part replaced. Those copies keep the same
 * cache dictionary, and all but the reference-bias copy keep the same padding cell. The node
 * path's object is compared with the selection to decide whether the current node was imported
 * from an extension. DefinedInObject then drives the symbol-index lookups, globalization and
 * translation lookup.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Serilog;
using Vallavan;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Index.Xliff;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;
using LinkView = Vallavan.Semantics.SemanticAnalysis.LinkView;

namespace IxdaRio.ViewModel;

/// <summary>
/// A context for projecting an entire object including an export-context model.
/// </summary>
[Serializable]
public sealed partial class ProjectionContextViewModel
{
    internal readonly IAppWorkspace appWorkspace;
    internal readonly AppWorkspaceViewModel appWorkspaceVM;
    internal readonly QualifiedObjectReference selectionObjectRef;
    /// <summary>
    /// Rewritten by WithObjectReferenceBias, which maps each entry through ChangeReferenceBias, the
    /// same as the customization list below.
    /// </summary>
    internal readonly FSharpList<QualifiedObjectReference> extensionObjectRefs;
    internal readonly FSharpList<QualifiedObjectReference> customizationObjectRefs;
    /// <summary>
    /// Identifies the node being projected; its module and object name are what
    /// ImportedFromExtensionObjectRef compares against the selection.
    /// </summary>
    internal readonly NodePath nodePath;
    internal readonly FSharpList<ExtensionObjectMetadata> extensionMetadata;
    /// <summary>
    /// Combined with an extension import in IsVisualExtensionImport, and cleared for descendants by
    /// StopInheritVisualizeExtensionImport.
    /// </summary>
    internal readonly bool visualizeExtensionImport;
    internal readonly bool isExtendedObjectView;
    /// <summary>
    /// Keyed by index node and shared by reference with every context derived through the copy
    /// members, so entries added from any derived context are visible to all of them.
    /// </summary>
    internal readonly IDictionary<IIndexNode<NodePath>, TreeNodeViewModel> projectionCache;
    internal readonly ObjectViewSettingsViewModel objectViewSettings;
    /// <summary>
    /// A mutable cell rather than an int so that contexts copied from this one can raise one common
    /// maximum through UpdateLineNoPadding.
    /// </summary>
    internal readonly FSharpRef<int> lineNoPadding;

    /// <param name="appWorkspace">The application workspace.</param>
    /// <param name="appWorkspaceVM">A application workspace view-model.</param>
    /// <param name="selectionObjectRef">A reference to the currently selected object.</param>
    /// <param name="extensionObjectRefs">References to the extension objects under the selected object in the custom export-views. (The objects that constribute to the current view.)</param>
    /// <param name="customizationObjectRefs">References to the customization objects under the selected object in the custom export-views.</param>
    public ProjectionContextViewModel(IAppWorkspace appWorkspace, AppWorkspaceViewModel appWorkspaceVM, QualifiedObjectReference selectionObjectRef, FSharpList<QualifiedObjectReference> extensionObjectRefs, FSharpList<QualifiedObjectReference> customizationObjectRefs, NodePath nodePath, FSharpList<ExtensionObjectMetadata> extensionMetadata, bool visualizeExtensionImport, bool isExtendedObjectView, IDictionary<IIndexNode<NodePath>, TreeNodeViewModel> projectionCache, ObjectViewSettingsViewModel objectViewSettings, FSharpRef<int> lineNoPadding)
    {
        this.appWorkspace = appWorkspace;
        this.appWorkspaceVM = appWorkspaceVM;
        this.selectionObjectRef = selectionObjectRef;
        this.extensionObjectRefs = extensionObjectRefs;
        this.customizationObjectRefs = customizationObjectRefs;
        this.nodePath = nodePath;
        this.extensionMetadata = extensionMetadata;
        this.visualizeExtensionImport = visualizeExtensionImport;
        this.isExtendedObjectView = isExtendedObjectView;
        this.projectionCache = projectionCache;
        this.objectViewSettings = objectViewSettings;
        this.lineNoPadding = lineNoPadding;
    }

    public IAppWorkspace AppWorkspace => this.appWorkspace;
    public AppWorkspaceViewModel AppWorkspaceVM => this.appWorkspaceVM;
    public QualifiedObjectReference SelectionObjectRef => this.selectionObjectRef;
    public FSharpList<QualifiedObjectReference> ExtensionObjectRefs => this.extensionObjectRefs;
    public FSharpList<QualifiedObjectReference> CustomizationObjectRefs => this.customizationObjectRefs;
    public NodePath NodePath => this.nodePath;
    public FSharpList<ExtensionObjectMetadata> ExtensionMetadata => this.extensionMetadata;
    public bool VisualizeExtensionImport => this.visualizeExtensionImport;
    public bool IsExtendedObjectView => this.isExtendedObjectView;
    public IDictionary<IIndexNode<NodePath>, TreeNodeViewModel> ProjectionCache => this.projectionCache;
    public ObjectViewSettingsViewModel ObjectViewSettings => this.objectViewSettings;
    public FSharpRef<int> LineNoPadding => this.lineNoPadding;

    /// <summary>
    /// Uses the F# "%+A" structured format, which prints the context with its fields.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ProjectionContextViewModel, string>, Unit, string, string, ProjectionContextViewModel>("%+A")).Invoke(this);

    public ILogger Logger => this.appWorkspace.Application.Logger;

    public FSharpOption<ObjectLanguageTranslationIndexAgent> DefinitionObjectLanguageTranslationIndex
    {
        get
        {
            ProjectionContextViewModel pctx = this;
            
            // None when the workspace has no language pair for object translation, and the getter
            // then returns None without touching the symbol index.
            FSharpOption<LanguageToLanguage> languageToLanguage_opt = IAppWorkspaceExtensions.ObjectLanguageTranslation(appWorkspace);

            if (languageToLanguage_opt is { Value: var languageToLanguage })
            {
                // The key is built for the object that defines the current node, which is the
                // extension object for imported nodes rather than the selection.
                QualifiedObjectReference   definedInObject = pctx.DefinedInObject;

                // Returns None when the defining object does not resolve to exactly one symbol,
                // since a key needs that symbol.
                var symbol = pctx.SymbolIndex.TryExactlyOneObjectSymbol(definedInObject);
                if (symbol.IsNone)
                {
                    return null;
                }
                // The key combines the object's symbol with the language pair; the result is
                // whatever the workspace translation index holds for it, or None.
                ObjectLanguageTranslationKey key = ObjectLanguageTranslationKey.Create(symbol.Value, languageToLanguage, pctx.SymbolIndex);

                return this.appWorkspace.LanguageTranslationIndex.TryFind(key);
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Raises the shared padding only when the new value is larger, so the cell keeps the widest
    /// value seen; for example, contents 3 then padding 5 gives 5, and a later padding 2 leaves 5.
    /// </summary>
    public void UpdateLineNoPadding(int padding)
    {
        if (padding > this.LineNoPadding.contents)
        {
            this.LineNoPadding.contents = padding;
        }
    }

    /// <summary>
    /// Copies every field except the view settings, so the copy still shares this context's cache
    /// and padding cell.
    /// </summary>
    public ProjectionContextViewModel WithObjectViewSettings(ObjectViewSettingsViewModel newSettings)
    {
        return new ProjectionContextViewModel(this.appWorkspace, this.appWorkspaceVM, this.selectionObjectRef, this.extensionObjectRefs, this.customizationObjectRefs, this.nodePath, this.extensionMetadata, this.visualizeExtensionImport, this.isExtendedObjectView, this.projectionCache, newSettings, this.LineNoPadding);
    }

    /// <summary>
    /// Produces a copy in which the selection, extension and customization references are rewritten
    /// to name-biased forms where the symbol index can resolve them.
    /// </summary>
    public ProjectionContextViewModel WithObjectReferenceBias
    {
        get
        {
            ProjectionContextViewModel pctx = this;

            var extensionBias = FuncConvert.FromFunc<QualifiedObjectReference, QualifiedObjectReference>(pctx.ChangeReferenceBias);
            var customizationBias = FuncConvert.FromFunc<QualifiedObjectReference, QualifiedObjectReference>(pctx.ChangeReferenceBias);
            
            // The selection goes through ConvertExactlyOneOrInput with the name bias; the module
            // is wrapped as a value option because the call takes a qualifiable reference.
            var converted = this.SymbolIndex.ConvertExactlyOneOrInput(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(this.selectionObjectRef.Module), this.selectionObjectRef.Object), ReferenceBias.Name);
            FSharpValueOption<Guid> moduleId = converted.Module;

            // The converted module is unwrapped again because the selection field must be fully
            // qualified.
            var selection = new QualifiedObjectReference(moduleId.Value, converted.Object);

            var extensions = ListModule.Map<QualifiedObjectReference, QualifiedObjectReference>(extensionBias, this.extensionObjectRefs);
            var customizations = ListModule.Map<QualifiedObjectReference, QualifiedObjectReference>(customizationBias, this.customizationObjectRefs);
            // Unlike the other copy members, this one starts a fresh padding cell at 0, so padding
            // measured under the rebiased context does not raise the original's maximum.
            return new ProjectionContextViewModel(pctx.appWorkspace, pctx.appWorkspaceVM, selection, extensions, customizations, pctx.nodePath, pctx.extensionMetadata, pctx.visualizeExtensionImport, pctx.isExtendedObjectView, pctx.projectionCache, pctx.objectViewSettings, new FSharpRef<int>(0));
        }
    }

    /// <summary>
    /// Keeps the selection, flags, cache and padding cell, and replaces only the node path.
    /// </summary>
    public ProjectionContextViewModel WithNodePath(Guid moduleId, AlObject no)
    {
        // The node path is rebuilt as an object step directly under the top of the given object.
        return new ProjectionContextViewModel(this.appWorkspace, this.appWorkspaceVM, this.selectionObjectRef, this.extensionObjectRefs, this.customizationObjectRefs, NodePath.NewObjectStep(new Vallavan.Semantics.SemanticAnalysis.Step<AlObject>(no, this.TopOf(moduleId, no))), this.extensionMetadata, this.visualizeExtensionImport, this.isExtendedObjectView, this.projectionCache, this.objectViewSettings, this.LineNoPadding);
    }

    public ProjectionContextViewModel WithNodePath(NodePath nodePath)
    {
        return new ProjectionContextViewModel(this.appWorkspace, this.appWorkspaceVM, this.selectionObjectRef, this.extensionObjectRefs, this.customizationObjectRefs, nodePath, this.extensionMetadata, this.visualizeExtensionImport, this.isExtendedObjectView, this.projectionCache, this.objectViewSettings, this.LineNoPadding);
    }

    /// <summary>
    /// None leaves the context unchanged and returns the same instance; Some replaces the node path
    /// through WithNodePath.
    /// </summary>
    public ProjectionContextViewModel TryWithNodePath(FSharpOption<NodePath> nodePathOption)
    {
        ProjectionContextViewModel pctx = this;
        if (nodePathOption is { Value: var nodePath })
            return pctx.WithNodePath(nodePath);
        return this;
    }

    /// <summary>
    /// Some holds the node path's own module and object name when they are not equivalent to the
    /// selection in the symbol index, which marks the node as imported from another object;
    /// equivalent references give None.
    /// </summary>
    public FSharpOption<QualifiedObjectReference> ImportedFromExtensionObjectRef
    {
        get
        {
            var definedInOpt = this;
            // Uses the object's name reference, so the comparison below is by name within the node
            // path's module.
            var definedInOvv = new QualifiedObjectReference(this.nodePath.ModuleId, this.nodePath.Object.NameReference);

            if (definedInOpt.SymbolIndex.AreEquivalent(definedInOvv, this.selectionObjectRef))
                return null;
            else
                return FSharpOption<QualifiedObjectReference>.Some(definedInOvv);
        }
    }

    /// <summary>
    /// Indexes the given object as a snapshot whose root is TopOf for that module and object, with
    /// a node-path context built over this workspace's symbol index.
    /// </summary>
    public ObjectSnapshotIndexNode<NodePath> CreateSnapshotIndex(Guid moduleId, AlObject no)
    {
        var pctx = this;
        
        WorkspaceSnapshotContextIndexOptions<NodePath> snapshotContext =
            new WorkspaceSnapshotContextIndexOptions<NodePath>
            (
                pctx.Workspace,
                this.TopOf(moduleId, no),
                NodePathContextBuilder.BuildContext(new NodePathContextBuilder.NodePathContextBuilderOptions(true, true, true, true, FSharpOption<WorkspaceSymbolIndex>.Some(pctx.SymbolIndex), null))
            );

        // The object is indexed with an empty file path, so the snapshot carries no source file
        // location.
        var rootNodePathSnapshot = ObjectSnapshotIndexing.IndexSnapshot(moduleId, no, FilePath.Empty, snapshotContext);

        return rootNodePathSnapshot;
    }

    public IApp Application => this.appWorkspace.Application;
    public WorkspaceSymbolIndex SymbolIndex => this.appWorkspace.SymbolIndex;
    public IWorkspaceAgent Workspace => this.appWorkspace.Workspace;
    /// <summary>
    /// F# None is represented as null, so this is true exactly when ImportedFromExtensionObjectRef
    /// is Some.
    /// </summary>
    public bool IsExtensionImport => this.ImportedFromExtensionObjectRef is not null;

    /// <summary>
    /// The name of the module the imported node comes from; empty when the node is not imported or
    /// the symbol index has no module for that id.
    /// </summary>
    public string ExtensionModuleName
    {
        get
        {
            ProjectionContextViewModel pctx = this;
            
            if (pctx.ImportedFromExtensionObjectRef is { Value: var importedFromExtensionObjectRef })
            {
                if (this.appWorkspace.SymbolIndex.TryGetModule(importedFromExtensionObjectRef.Module) is { Value: var extensionModule })
                {
                    return extensionModule.Name;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// The extension reference for imported nodes and the selection otherwise; lookups of base,
    /// basis, translation and globalization use this object.
    /// </summary>
    public QualifiedObjectReference DefinedInObject
    {
        get
        {
            ProjectionContextViewModel pctx = this;
            return pctx.ImportedFromExtensionObjectRef is { Value: var importedFromExtensionObjectRef } ? importedFromExtensionObjectRef : this.selectionObjectRef;
        }
    }

    public FSharpOption<QualifiedObjectReference> BaseObject
    {
        get
        {
            ProjectionContextViewModel pctx = this;
            // Passes the index's single-base-object lookup to RelatedObject, so the result is None
            // when either the defining object or its base is not resolved to exactly one symbol.
            return pctx.RelatedObject(pctx.SymbolIndex.TryExactlyOneBaseObject);
        }
    }

    /// <summary>
    /// Either base table or object itself.
    /// </summary>
    public FSharpOption<QualifiedObjectReference> BasisObject
    {
        get
        {
            ProjectionContextViewModel pctx = this;

            var definedInObjectRef = pctx.DefinedInObject;
            var definedInObjectType = definedInObjectRef.Object.Type;
            // Only XmlPort and Report defining objects are resolved through the index's basis
            // lookup; every other type returns the defining object itself.
            var incompleteObject = definedInObjectType == ObjectType.XmlPort || definedInObjectType == ObjectType.Report;
            if (incompleteObject)
            {
                var basisObject = this.RelatedObject(this.appWorkspace.SymbolIndex.TryExactlyOneBasisObject);
                return basisObject;
            }
            else
            {
                return FSharpOption<QualifiedObjectReference>.Some(definedInObjectRef);
            }
        }
    }

    public Guid DefinedInModule => this.DefinedInObject.Module;

    /// <summary>
    /// True only in the extended object view and only when the selection, not the defining object,
    /// is neither an XmlPort nor a Report.
    /// </summary>
    public bool MergeExtensionDeclarations
    {
        get
        {
            if (!this.isExtendedObjectView)
                return false;

            var selectionType = this.selectionObjectRef.Object.Type;
            return !(selectionType == Vallavan.Syntax.ObjectType.XmlPort || selectionType == Vallavan.Syntax.ObjectType.Report);
        }
    }

    public bool IsVisualExtensionImport => this.ImportedFromExtensionObjectRef is not null && this.visualizeExtensionImport;

    /// <summary>
    /// Returns a copy with the visualize flag cleared when the node is a visualized extension
    /// import, so contexts derived from the result report IsVisualExtensionImport as false;
    /// otherwise returns this instance.
    /// </summary>
    public ProjectionContextViewModel StopInheritVisualizeExtensionImport
    {
        get
        {
            var pctx = this;
            if (pctx.ImportedFromExtensionObjectRef is not null && this.visualizeExtensionImport)
                return new ProjectionContextViewModel(this.appWorkspace, this.appWorkspaceVM, this.selectionObjectRef, this.extensionObjectRefs, this.customizationObjectRefs, this.nodePath, this.extensionMetadata, false, this.isExtendedObjectView, this.projectionCache, this.objectViewSettings, this.LineNoPadding);
            else
                return this;
        }
    }

    /// <summary>
    /// For an imported node, gives text of the form "Defined in module '&lt;module name&gt;' :
    /// &lt;long object reference&gt;"; otherwise an empty string.
    /// </summary>
    public string ExtensionDescriptor
    {
        get
        {
            var pctx = this;

            if (pctx.ImportedFromExtensionObjectRef is { Value: var importedFromExtensionObjectRef })
            {
                var qualifiableObjectRef = new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(importedFromExtensionObjectRef.Module), importedFromExtensionObjectRef.Object);
                return string.Format("Defined in module '{0}' : {1}", pctx.ExtensionModuleName, pctx.Format(qualifiableObjectRef));
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Resolves a local declaration reference against the defining object's module and object, so
    /// references inside imported nodes point into the extension object.
    /// </summary>
    public DeclarationReference Globalize(DeclarationReference localDeclRef) => localDeclRef.Globalize(DefinedInObject.Module, DefinedInObject.Object);

    /// <summary>
    /// Globalizes against the defining object with an empty declaration-reference array and no link
    /// view.
    /// </summary>
    public Link Globalize(Link localLink) => localLink.Globalize(DefinedInObject, Microsoft.FSharp.Core.FSharpOption<ImmutableArray<DeclarationReference>>.Some(ImmutableArray.Create<DeclarationReference>()), (FSharpOption<LinkView>)null);

    /// <summary>
    /// Same as the overload above but with the caller's declaration references in place of the
    /// empty array.
    /// </summary>
    public Link Globalize(Link localLink, ImmutableArray<DeclarationReference> declRefs) => localLink.Globalize(DefinedInObject, Microsoft.FSharp.Core.FSharpOption<ImmutableArray<DeclarationReference>>.Some(declRefs), (FSharpOption<LinkView>)null);

    /// <summary>
    /// Delegates to the workspace view model, which returns an existing view model for the
    /// reference or creates one.
    /// </summary>
    public ObjectReferenceViewModel FindViewModel(QualifiableObjectReference objectRef)
    {
        return this.appWorkspaceVM.FindOrCreateObjectReference(objectRef);
    }
    public FSharpOption<QualifiedObjectReference> CurrentObject => this.appWorkspace.CurrentObjectReference;
    /// <summary>
    /// Long and short forms differ only in the ObjectReferenceFormat passed to the symbol index.
    /// </summary>
    public string Format(QualifiableObjectReference objectRef)
    {
        return this.appWorkspace.SymbolIndex.FormatObjectReference(objectRef, ObjectReferenceFormat.Long);
    }
    public string FormatShort(QualifiableObjectReference objectRef)
    {
        return this.appWorkspace.SymbolIndex.FormatObjectReference(objectRef, ObjectReferenceFormat.Short);
    }

    /// <summary>
    /// Gives None when the key is missing, Some when the cached node is of type Target, and None
    /// after logging an error when the key holds a node of another type.
    /// </summary>
    public FSharpOption<Target> GetFromProjectionCache<Target>(IIndexNode<NodePath> key)
    {
        if (!this.projectionCache.TryGetValue(key, out var cachedValue))
            return null;

        FSharpValueOption<Target> target = TypeCasting.tryCastAs<Target>((object)cachedValue);
        if (target.IsValueSome)
            return FSharpOption<Target>.Some(target.Item);

        Type targetType = typeof(Target);
        // For a generic Target the log records the generic type definition rather than the closed
        // type.
        Type targetTypeDefinition = targetType.IsGenericType ? targetType.GetGenericTypeDefinition() : targetType;
        this.appWorkspace.Application.Logger.Error("Unexpected type mismatch in projection cache. {info}", new { Type = targetTypeDefinition.FullName, Key = key, Value = cachedValue });
        return null;
    }

    /// <summary>
    /// Returns the cached node when it has the right type; otherwise the generator is run once with
    /// unit and its result is stored under the key before it is returned.
    /// </summary>
    public Target GetOrAddProjectionCache<Target>(IIndexNode<NodePath> key, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Target> generator) where Target : TreeNodeViewModel
    {
        if (this.GetFromProjectionCache<Target>(key) is { Value: var cached })
            return cached;

        Target target = generator.Invoke(null);
        // The indexer replaces any entry of a different type already stored under the key.
        this.projectionCache[key] = target;
        return target;
    }

    /// <summary>
    /// The reference as the symbol index names it when exactly one object matches by name;
    /// otherwise the reference itself.
    /// </summary>
    public QualifiedObjectReference ChangeReferenceBias(QualifiedObjectReference qoref)
    {
        // Name-biased form when the symbol index finds exactly one name reference for the input;
        // otherwise the input unchanged.
        var found = this.SymbolIndex.TryExactlyOneNameReference(qoref);
        return found != null ? found.Value : qoref;
    }

    /// <summary>
    /// The object the symbol index relates to the defining object by the given lookup over symbols;
    /// None when either symbol is not found.
    /// </summary>
    internal FSharpOption<QualifiedObjectReference> RelatedObject(Func<int, FSharpValueOption<int>> lookup)
    {
        // Both steps must succeed: the defining object must resolve to exactly one symbol, and the
        // lookup must yield a related symbol, which the index turns back into a reference.
        var symbol = this.SymbolIndex.TryExactlyOneObjectSymbol(this.DefinedInObject);
        if (symbol.IsNone)
        {
            return null;
        }
        var related = lookup(symbol.Value);
        return related.IsNone ? null : FSharpOption<QualifiedObjectReference>.Some(this.SymbolIndex.QualifiedObjectReference(related.Value));
    }

    /// <summary>
    /// The top of a node path: the object's metadata, with its symbol when the index knows the
    /// object by name in that module (0 otherwise).
    /// </summary>
    internal NodePath TopOf(Guid moduleId, AlObject no)
    {
        // Looks the object up by its name reference in the given module; when no single symbol is
        // found, the metadata step gets 0 as its symbol.
        var symbol = this.SymbolIndex.TryExactlyOneObjectSymbol(new QualifiedObjectReference(moduleId, no.NameReference));
        return NodePath.NewTop(new Vallavan.Semantics.SemanticAnalysis.ObjectMetadataStep(moduleId, symbol.IsSome ? symbol.Value : 0));
    }
}
