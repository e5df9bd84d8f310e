/*
 * Builds view models for declarations inside an object: variables, text constants, table fields,
 * field modifications, field groups and field group modifications. Each constructor stores its
 * inputs and creates any child lists. It then registers the instance with
 * Rendering.BindDeclaration under its own outline node type, and only after that saves the
 * context. Outline writes a start node, each child list in a fixed order, then a stop node. The
 * field and field group types keep a cached flag: every Add method clears it, and Snapshot
 * rebuilds the children through Update only while it is clear. UIClone builds a fresh instance,
 * optionally in another projection context, and copies Link.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Remoting;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

[Serializable]
public sealed partial class VariableViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// Type of the variable as a view model; UIClone clones it into the new context rather than
    /// sharing this instance.
    /// </summary>
    internal TypeDefinitionViewModel varType;
    /// <summary>
    /// Scope taken from the syntax tree; the three access-modifier properties below all test
    /// whether it is the Global case with a non-null Item.
    /// </summary>
    internal Vallavan.Syntax.VariableScope scope;
    internal Identifier identifier;
    internal ProjectionContextViewModel context;
    /// <summary>
    /// Cleared by AddAnnotation whenever the annotation list grows.
    /// </summary>
    internal bool cached;
    /// <summary>
    /// Child annotations, written beneath the variable by Outline in the order they were added.
    /// </summary>
    internal List<AnnotationViewModel> annotations;

    public bool IsGlobal
    {
        get
        {
            // A Global scope whose Item is null counts as not global, exactly like any other scope
            // case.
            return scope is Vallavan.Syntax.VariableScope.Global x && x.Item != null;
        }
    }

    public Visibility AccessModifierVisibility
    {
        get
        {
            // Uses the same Global test as IsGlobal, so the modifier is visible exactly when
            // IsGlobal is true.
            return this.scope is Vallavan.Syntax.VariableScope.Global x && x.Item != null
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }
    }

    public string AccessModifierText
    {
        get
        {
            // Global variables show "protected"; every other variable gets a one-space string.
            return this.scope is Vallavan.Syntax.VariableScope.Global x && x.Item != null
                    ? "protected"
                    : " ";
        }
    }

    /// <summary>
    /// Identifier and scope are shared with the clone, while the type view model is cloned with the
    /// same option so it follows the new context. Annotations are not carried over, so the clone
    /// starts with an empty list.
    /// </summary>
    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var _this = this;
        var context = _this.context;
        // F# represents None as null, so a null option keeps the existing context.
        var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
        var variableViewModel = new VariableViewModel(newContext, _this.identifier, _this.varType.UIClone(replaceContextOpt), _this.scope);
        variableViewModel.Link = _this.Link;
        return variableViewModel;
    }

    /// <summary>
    /// BindDeclaration receives the context as an argument and runs before the context field is
    /// assigned. The field holds the context only once binding has returned.
    /// </summary>
    public VariableViewModel(ProjectionContextViewModel context, Identifier identifier, TypeDefinitionViewModel varType, Vallavan.Syntax.VariableScope scope)
    {
        this.identifier = identifier;
        this.varType = varType;
        this.scope = scope;
        this.annotations = new List<AnnotationViewModel>();
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.Variable);
        this.context = context;
    }

    public string Name => identifier.Name;

    public TypeDefinitionViewModel Type => varType;

    /// <summary>
    /// A variable is written with its annotations as children.
    /// </summary>
    public override void Outline(OutlineWriter writer)
    {
        writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
        // Annotations are written between the start and stop calls, so they nest under the
        // variable node.
        this.WriteItemsOutline<AnnotationViewModel>(writer, this.annotations);
        writer.StopWriteOutline();
    }

    public void AddAnnotation(AnnotationViewModel item)
    {
        // Appending marks the instance stale by clearing cached.
        this.annotations.Add(item);
        this.cached = false;
    }
}

[Serializable]
public sealed partial class TextConstViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// The type here is a plain TypeDefinition rather than a view model. The displayed name comes
    /// from constName, not from the identifier. constValueTooltip defaults to null when not
    /// supplied.
    /// </summary>
    public TextConstViewModel(ProjectionContextViewModel context, Identifier identifier, TypeDefinition varType, Vallavan.Syntax.VariableScope scope, string constName, string constValue, string constValueTooltip = null)
    {
        this.identifier = identifier;
        this.varType = varType;
        this.scope = scope;
        this.constName = constName;
        this.constValue = constValue;
        this.constValueTooltip = constValueTooltip;
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.TextConstant);
        this.context = context;
    }

    /// <summary>
    /// Plain type definition with no context of its own, so UIClone passes it along unchanged.
    /// </summary>
    internal TypeDefinition varType;
    internal Vallavan.Syntax.VariableScope scope;
    internal Identifier identifier;
    internal ProjectionContextViewModel context;
    internal string constValueTooltip;
    internal string constValue;
    internal string constName;

    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var _this = this;
        var context = _this.context;
        var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
        // Every stored value, including the tooltip, is passed through; only the context can
        // differ from the source.
        var textConstViewModel = new TextConstViewModel(newContext, _this.identifier, _this.varType, _this.scope, _this.constName, _this.constValue, _this.constValueTooltip);
        textConstViewModel.Link = _this.Link;
        return textConstViewModel;
    }

    public override void Outline(OutlineWriter writer)
    {
        ProjectionContextViewModel context1 = this.context;
        OutlineNodeTypes outlineNodeType = this.OutlineNodeType;
        object obj = this;
        // A text constant has no children, so its outline is just a start/stop pair.
        writer.StartWriteOutline(context1, outlineNodeType, obj);
        writer.StopWriteOutline();
    }

    public string Name
    {
        get
        {
            // Returns constName, which can differ from identifier.Name; the declaration reference
            // below is built from the identifier instead.
            return this.constName;
        }
    }

    public string Value
    {
        get
        {
            return this.constValue;
        }
    }

    public string TooltipLabel
    {
        get
        {
            return this.constValueTooltip;
        }
    }

    public override FSharpOption<SemanticAnalysis.DeclarationReference> DeclarationReference
    {
        get
        {
            // A variable reference is built from the identifier, typed with varType, and the
            // scope. It is then wrapped in an external reference to the object this context is
            // defined in. A new option is created on every read.
            return FSharpOption<SemanticAnalysis.DeclarationReference>.Some(SemanticAnalysis.DeclarationReference.NewExternalReference(context.DefinedInObject, SemanticAnalysis.DeclarationReference.NewVariableDeclarationReference(new TypedIdentifier(identifier, varType), scope)));
        }
    }

    public FeatureCommand CreateSearchCommand(PrismFeature feature)
    {
        var _this = this;
        // Passes null (None) for both the defining object and the availability check, so no
        // enabled condition is attached to the command.
        return _this.DefaultSearchCommand(feature, ((ObjectElementViewModel)_this).DeclarationReference, null, null);
    }

    public override FeatureCommand FindUsagesCommand
    {
        get
        {
            var _this = this;
            // Both command properties go through CreateSearchCommand and differ only in the
            // feature, so each read builds a new command.
            return _this.CreateSearchCommand(PrismFeature.FindTextConstantUsages);
        }
    }

    public FeatureCommand FindFlowsToCommand
    {
        get
        {
            var _this = this;
            return _this.CreateSearchCommand(PrismFeature.FindFlowsToTextConstant);
        }
    }
}

[Serializable]
public sealed partial class FieldViewModel : DeclarationLinkableViewModel
{
    internal ObsoleteState obsoleteState;
    internal bool isFlowField;
    internal TypeDefinitionViewModel fieldType;
    internal int fieldNo;
    internal Identifier fieldIdentifier;
    /// <summary>
    /// Drives the foreground brush, IsDeclarationEnabled and the availability check of search
    /// commands.
    /// </summary>
    internal bool enabled;
    internal ProjectionContextViewModel context;
    internal List<PropertyViewModel> properties;
    internal List<TableRelationViewModel> tableRelations;
    internal List<TriggerViewModel> triggers;
    internal List<DatabaseTriggerEventViewModel> databaseTriggerEvents;
    /// <summary>
    /// Set to false by every Add call; Snapshot calls Update only while this is false.
    /// </summary>
    internal bool cached;

    public string Name
    {
        get
        {
            return this.fieldIdentifier.Name;
        }
    }

    public Brush FieldForeground
    {
        get
        {
            // Enabled fields use the declaration colour from the context's code style; disabled
            // fields are drawn gray.
            return this.enabled
                ? context.fgo.CodeStyle.declarationIdForeground
                : Brushes.Gray;
        }
    }

    public FeatureCommand CreateSearchCommand(PrismFeature feature)
    {
        var _this = this;
        // The defining object is supplied as an option. The check function ignores its argument
        // and reads this instance's enabled field each time it is invoked. A false value yields a
        // condition failure carrying the message shown.
        FeatureCommand variable = DefaultSearchCommand(feature, DeclarationReference,
            FSharpOption<Vallavan.Workspace.QualifiedObjectReference>.Some(context.DefinedInObject),
            FSharpOption<FSharpFunc<object, CommandArgumentStatus>>.Some(FSharpFunc<object, CommandArgumentStatus>.FromConverter(_ =>
                _this.enabled ? CommandArgumentStatus.Enabled : CommandArgumentStatus.NewConditionFailure("The field is disabled."))));
        return variable;
    }

    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var _this = this;
        var context = _this.context;
        var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
        // Copies number, enabled state, obsolete state and flow-field flag, and clones the type
        // into the new context. The property, relation, trigger and trigger event lists start
        // empty in the clone.
        var fieldViewModel = new FieldViewModel(newContext, _this.fieldIdentifier, _this.fieldNo, _this.fieldType.UIClone(replaceContextOpt), _this.enabled, _this.obsoleteState, _this.isFlowField);
        fieldViewModel.Link = _this.Link;
        return fieldViewModel;
    }

    public FieldViewModel(ProjectionContextViewModel context, Identifier fieldIdentifier, int fieldNo, TypeDefinitionViewModel fieldType, bool enabled, ObsoleteState obsoleteState, bool isFlowField)
    {
        this.fieldIdentifier = fieldIdentifier;
        this.fieldNo = fieldNo;
        this.fieldType = fieldType;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        this.isFlowField = isFlowField;
        this.properties = new List<PropertyViewModel>();
        this.tableRelations = new List<TableRelationViewModel>();
        this.triggers = new List<TriggerViewModel>();
        this.databaseTriggerEvents = new List<DatabaseTriggerEventViewModel>();
        // Same order as the other constructors: bind with the context argument first, then store
        // it.
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.TableField);
        this.context = context;
    }

    public override bool IsDeclarationEnabled => enabled;

    public override ObsoleteState ObsoleteState => obsoleteState;

    /// <summary>
    /// Children are written in the order properties, table relations, triggers, trigger events.
    /// </summary>
    public override void Outline(OutlineWriter writer)
    {
        writer.StartWriteOutline(this.context, this.OutlineNodeType, this);
        this.WriteItemsOutline<PropertyViewModel>(writer, this.properties);
        this.WriteItemsOutline<TableRelationViewModel>(writer, this.tableRelations);
        this.WriteItemsOutline<TriggerViewModel>(writer, this.triggers);
        this.WriteItemsOutline<DatabaseTriggerEventViewModel>(writer, this.databaseTriggerEvents);
        writer.StopWriteOutline();
    }

    internal void Update()
    {
        // ClearChildren runs before the four lists are written in the same order Outline uses.
        // Setting cached afterwards makes the next Snapshot a no-op until another Add.
        this.ClearChildren();
        this.WriteDeclarations<PropertyViewModel>(this.properties);
        this.WriteDeclarations<TableRelationViewModel>(this.tableRelations);
        this.WriteDeclarations<TriggerViewModel>(this.triggers);
        this.WriteDeclarations<DatabaseTriggerEventViewModel>(this.databaseTriggerEvents);
        this.cached = true;
    }

    public void Snapshot()
    {
        // Rebuilds when an Add has happened since the last Update, or when Update has never run,
        // since a bool field starts false.
        if (!this.cached)
            this.Update();
    }

    public void AddProperty(PropertyViewModel item)
    {
        // The children are only rewritten by a later Update, which Snapshot triggers once cached
        // is false.
        this.properties.Add(item);
        this.cached = false;
    }

    public void AddTableRelation(TableRelationViewModel item)
    {
        this.tableRelations.Add(item);
        this.cached = false;
    }

    public void AddTrigger(TriggerViewModel item)
    {
        this.triggers.Add(item);
        this.cached = false;
    }

    public void AddDatabaseTriggerEvent(DatabaseTriggerEventViewModel item)
    {
        this.databaseTriggerEvents.Add(item);
        this.cached = false;
    }
}

[Serializable]
public sealed partial class FieldModificationViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// Stores no type, number or enabled state, only the identifier of the modified field. It
    /// collects properties, table relations and triggers, but no database trigger events.
    /// </summary>
    public FieldModificationViewModel(ProjectionContextViewModel context, Identifier fieldIdentifier)
    {
        this.fieldIdentifier = fieldIdentifier;
        this.properties = new List<PropertyViewModel>();
        this.tableRelations = new List<TableRelationViewModel>();
        this.triggers = new List<TriggerViewModel>();
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.TableFieldModification);
        this.context = context;
    }

    internal Identifier fieldIdentifier;
    internal ProjectionContextViewModel context;
    internal bool cached;
    internal List<PropertyViewModel> properties;
    internal List<TableRelationViewModel> tableRelations;
    internal List<TriggerViewModel> triggers;
    internal LazyCache<TextBlock> fieldUI;

    public TextBlock FieldUI
    {
        get
        {
            // Reads the lazy cache's Value.
            return this.fieldUI.Value;
        }
    }

    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var _this = this;
        var context = _this.context;
        var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
        // Only the identifier and context carry over; the three child lists and the fieldUI cache
        // are not copied.
        var fieldModificationViewModel = new FieldModificationViewModel(newContext, _this.fieldIdentifier);
        fieldModificationViewModel.Link = _this.Link;
        return fieldModificationViewModel;
    }

    public override void Outline(OutlineWriter writer)
    {
        FieldModificationViewModel _this = this;
        writer.StartWriteOutline(_this.context, _this.OutlineNodeType, (object)_this);
        _this.WriteItemsOutline<PropertyViewModel>(writer, _this.properties);
        _this.WriteItemsOutline<TableRelationViewModel>(writer, _this.tableRelations);
        _this.WriteItemsOutline<TriggerViewModel>(writer, _this.triggers);
        writer.StopWriteOutline();
    }

    internal void Update()
    {
        FieldModificationViewModel _this = this;
        // Mirrors FieldViewModel.Update without database trigger events, keeping the order used by
        // Outline.
        _this.ClearChildren();
        _this.WriteDeclarations<PropertyViewModel>((IEnumerable<PropertyViewModel>)_this.properties);
        _this.WriteDeclarations<TableRelationViewModel>((IEnumerable<TableRelationViewModel>)_this.tableRelations);
        _this.WriteDeclarations<TriggerViewModel>((IEnumerable<TriggerViewModel>)_this.triggers);
        _this.cached = true;
    }

    public void Snapshot()
    {
        FieldModificationViewModel modificationViewModel = this;
        // Same guard as the field: the rebuild is skipped while cached is true.
        if (modificationViewModel.cached)
            return;
        modificationViewModel.Update();
    }

    public string Name
    {
        get
        {
            return this.fieldIdentifier.Name;
        }
    }

    public void AddProperty(PropertyViewModel property)
    {
        this.properties.Add(property);
        this.cached = false;
    }

    public void AddTableRelation(TableRelationViewModel tableRelation)
    {
        this.tableRelations.Add(tableRelation);
        this.cached = false;
    }

    public void AddTrigger(TriggerViewModel trigger)
    {
        this.triggers.Add(trigger);
        this.cached = false;
    }
}

[Serializable]
public sealed partial class FieldGroupViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// The index node is stored as given, and UIClone hands the same node to the clone.
    /// </summary>
    public FieldGroupViewModel(ProjectionContextViewModel context, Identifier groupIdentifier, FieldGroupIndexNode<SemanticAnalysis.NodePath> node)
    {
        this.groupIdentifier = groupIdentifier;
        this.node = node;
        this.properties = new List<PropertyViewModel>();
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.TableFieldGroup);
        this.context = context;
    }

    internal FieldGroupIndexNode<SemanticAnalysis.NodePath> node;
    internal Identifier groupIdentifier;
    internal ProjectionContextViewModel context;
    internal bool cached;
    internal List<PropertyViewModel> properties;
    /// <summary>
    /// Backing caches for HeaderUI and FieldsUI, which expose their values typed as UIElement.
    /// </summary>
    internal LazyCache<TextBlock> headerUI;
    internal LazyCache<TextBlock> fieldsUI;

    public Identifier Identifier
    {
        get
        {
            return this.groupIdentifier;
        }
    }

    public string Name
    {
        get
        {
            return this.groupIdentifier.Name;
        }
    }

    public UIElement HeaderUI
    {
        get
        {
            return this.headerUI.Value;
        }
    }

    public UIElement FieldsUI
    {
        get
        {
            return this.fieldsUI.Value;
        }
    }

    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var _this = this;
        var context = _this.context;
        var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
        // Keeps identifier and index node, but the property list and both UI caches start fresh in
        // the clone.
        var fieldGroupViewModel = new FieldGroupViewModel(newContext, _this.groupIdentifier, _this.node);
        fieldGroupViewModel.Link = _this.Link;
        return fieldGroupViewModel;
    }

    public override void Outline(OutlineWriter writer)
    {
        FieldGroupViewModel _this = this;
        writer.StartWriteOutline(_this.context, _this.OutlineNodeType, (object)_this);
        _this.WriteItemsOutline<PropertyViewModel>(writer, _this.properties);
        writer.StopWriteOutline();
    }

    internal void Update()
    {
        FieldGroupViewModel _this = this;
        _this.ClearChildren();
        // Only the property list is written; there are no relations or triggers at group level.
        _this.WriteDeclarations<PropertyViewModel>((IEnumerable<PropertyViewModel>)_this.properties);
        _this.cached = true;
    }

    public void Snapshot()
    {
        FieldGroupViewModel _this = this;
        if (_this.cached)
            return;
        _this.Update();
    }

    public void AddProperty(PropertyViewModel property)
    {
        this.properties.Add(property);
        this.cached = false;
    }

    public override FSharpOption<SemanticAnalysis.DeclarationReference> DeclarationReference
    {
        get
        {
            var _this = this;
            // The group is referenced by its identifier alone, then qualified with the object this
            // context is defined in.
            SemanticAnalysis.DeclarationReference reference = SemanticAnalysis.DeclarationReference.NewFieldGroupDeclarationReference(_this.Identifier);
            return FSharpOption<SemanticAnalysis.DeclarationReference>.Some(SemanticAnalysis.DeclarationReference.NewExternalReference(context.DefinedInObject, reference));
        }
    }

    public FeatureCommand CreateSearchCommand(PrismFeature feature)
    {
        var _this = this;
        // Supplies the defining object but passes null for the availability check, so unlike a
        // field the command carries no enabled condition.
        FeatureCommand variable = DefaultSearchCommand(feature, DeclarationReference,
            FSharpOption<Vallavan.Workspace.QualifiedObjectReference>.Some(context.DefinedInObject), null);
        return variable;
    }

    public override FeatureCommand FindUsagesCommand
    {
        get
        {
            var _this = this;
            // Usages of a field group are searched through the FindKeyUsages feature.
            return _this.CreateSearchCommand(PrismFeature.FindKeyUsages);
        }
    }
}

[Serializable]
public sealed partial class FieldGroupModificationViewModel : DeclarationLinkableViewModel
{
    /// <summary>
    /// fieldsToAddIds is an F# list, which is immutable, so UIClone can give the clone the same
    /// instance.
    /// </summary>
    public FieldGroupModificationViewModel(ProjectionContextViewModel context, Identifier fieldGroupIdentifier, FSharpList<Identifier> fieldsToAddIds)
    {
        this.fieldGroupIdentifier = fieldGroupIdentifier;
        this.fieldsToAddIds = fieldsToAddIds;
        this.properties = new List<PropertyViewModel>();
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.TableFieldGroupModification);
        this.context = context;
    }

    internal FSharpList<Identifier> fieldsToAddIds;
    internal Identifier fieldGroupIdentifier;
    internal ProjectionContextViewModel context;
    internal bool cached;
    internal List<PropertyViewModel> properties;
    /// <summary>
    /// Backing cache for HeaderUI; the clone made by UIClone starts without it.
    /// </summary>
    internal LazyCache<TextBlock> headerUI;

    public string Name
    {
        get
        {
            return this.fieldGroupIdentifier.Name;
        }
    }

    public UIElement HeaderUI
    {
        get
        {
            return this.headerUI.Value;
        }
    }

    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var _this = this;
        var context = _this.context;
        var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
        var groupModificationViewModel = new FieldGroupModificationViewModel(newContext, _this.fieldGroupIdentifier, _this.fieldsToAddIds);
        groupModificationViewModel.Link = _this.Link;
        return groupModificationViewModel;
    }

    public override void Outline(OutlineWriter writer)
    {
        FieldGroupModificationViewModel _this = this;
        writer.StartWriteOutline(_this.context, _this.OutlineNodeType, (object)_this);
        _this.WriteItemsOutline<PropertyViewModel>(writer, _this.properties);
        writer.StopWriteOutline();
    }

    internal void Update()
    {
        FieldGroupModificationViewModel viewModel = this;
        // Same rebuild pattern as the field group, with only the property list.
        viewModel.ClearChildren();
        viewModel.WriteDeclarations<PropertyViewModel>((IEnumerable<PropertyViewModel>)viewModel.properties);
        viewModel.cached = true;
    }

    public void Snapshot()
    {
        FieldGroupModificationViewModel _this = this;
        if (_this.cached)
            return;
        _this.Update();
    }

    public void AddProperty(PropertyViewModel property)
    {
        // Appending clears cached so the next Snapshot rewrites the children.
        this.properties.Add(property);
        this.cached = false;
    }
}
