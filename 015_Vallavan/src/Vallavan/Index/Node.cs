/*
 * Defines the index node classes that pair a syntax element (an identifier, annotation, expression
 * or positioning) with an optional context value of the generic type c. A chain of abstract bases
 * builds up the state. Declaration nodes hold an identifier and a context, meta-container nodes
 * add a property list, and container nodes add a trigger list. The page control and page action
 * bases add a parent link and a list of applied changes, both changeable after construction.
 * Several concrete nodes have a short constructor that chains to the full one and then overwrites
 * the lists that the field initializers left empty. Most state sits in internal fields, so code in
 * the same assembly can fill or change it after construction, while public and explicit interface
 * properties read those same fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    /// <summary>
    /// Base for nodes named by an identifier; the debugger attribute uses the Identifier property
    /// as the display text, so an inspected node shows its name rather than its type.
    /// </summary>
    [DebuggerDisplay("{Identifier}")]
    public abstract class AbstractDeclarationIndexNode<c> : IDeclarationIndexNode<c>
    {
        internal Identifier identifier;
        internal FSharpOption<c> context;

        /// <summary>
        /// Stores both values as given without checks, so a None context (null in .NET terms) is
        /// kept as is and readers of Context must handle it.
        /// </summary>
        internal AbstractDeclarationIndexNode(Identifier identifier, FSharpOption<c> context)
        {
            this.identifier = identifier;
            this.context = context;
        }

        /// <summary>
        /// The explicit interface members and the public properties read the same two fields, so a
        /// later change to either field through internal code shows up through every accessor.
        /// </summary>
        Identifier IDeclarationIndexNode<c>.Identifier => this.identifier;

        FSharpOption<c> IIndexNode<c>.Context => this.context;

        public Identifier Identifier => this.identifier;

        public FSharpOption<c> Context => this.context;
    }


    public abstract class AbstractMetaContainerIndexNode<c> : AbstractDeclarationIndexNode<c>, IMetaContainerIndexNode<c>
    {
        /// <summary>
        /// Both lists start as the shared empty F# list, so a node built without properties reports
        /// an empty list unless a constructor assigns another one.
        /// </summary>
        internal FSharpList<PropertyIndexNode<c>> properties = FSharpList<PropertyIndexNode<c>>.Empty;
        internal FSharpList<PropertyIndexNode<c>> extensionProperties = FSharpList<PropertyIndexNode<c>>.Empty;

        FSharpList<PropertyIndexNode<c>> IMetaContainerIndexNode<c>.Properties => properties;

        public FSharpList<PropertyIndexNode<c>> Properties => properties;

        internal AbstractMetaContainerIndexNode(Identifier id, FSharpOption<c> context)
            : base(id, context)
        {
        }
    }

    public abstract class AbstractContainerIndexNode<c> : AbstractMetaContainerIndexNode<c>, IContainerIndexNode<c>
    {
        /// <summary>
        /// FSharpList is immutable, so giving a node triggers means replacing this field with a new
        /// list, not adding to it in place; the empty default matches the property lists above.
        /// </summary>
        internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;
        internal FSharpList<TriggerIndexNode<c>> extensionTriggers = FSharpList<TriggerIndexNode<c>>.Empty;

        FSharpList<TriggerIndexNode<c>> IContainerIndexNode<c>.Triggers => triggers;

        public FSharpList<TriggerIndexNode<c>> Triggers => triggers;

        internal AbstractContainerIndexNode(Identifier id, FSharpOption<c> context)
            : base(id, context)
        {
        }
    }

    /// <summary>
    /// An index node associated with an annotation expression.
    /// </summary>
    /// <typeparam name="c">
    /// The context type.
    /// </typeparam>
    public sealed class AnnotationIndexNode<c> : IIndexNode<c>
    {
        /// <summary>
        /// Holds the annotation syntax and its context; unlike the declaration nodes it carries no
        /// identifier field of its own, so Name is derived from the annotation's identifier using
        /// invariant-culture upper casing.
        /// </summary>
        internal Annotation annotation;
        internal FSharpOption<c> context;

        internal AnnotationIndexNode(Annotation annotation, FSharpOption<c> context)
        {
            this.annotation = annotation;
            this.context = context;
        }

        /// <summary>
        /// Same as the first constructor with the arguments in the opposite order; it chains to it,
        /// so both orders build identical nodes.
        /// </summary>
        internal AnnotationIndexNode(FSharpOption<c> indexContext, Annotation source) : this(source, indexContext)
        {
        }

        public Annotation Annotation => annotation;

        public FSharpOption<c> Context => context;

        /// <summary>The attribute's name in upper case (EVENTSUBSCRIBER for [EventSubscriber]).</summary>
        public string Name => annotation.Identifier.Name.ToUpperInvariant();

        /// <summary>
        /// Returns the same field as the public Context property above.
        /// </summary>
        FSharpOption<c> IIndexNode<c>.Context => this.context;
    }

    /// <summary>
    /// An index node associated with a field group on a page.
    /// </summary>
    /// <typeparam name="c">
    /// The context type.
    /// </typeparam>
    public sealed class FieldGroupIndexNode<c> : AbstractMetaContainerIndexNode<c>
    {
        /// <summary>
        /// A null list passed to the constructor is stored here as null; Fields turns it into the
        /// empty list, but internal code reading this field directly sees the null.
        /// </summary>
        internal FSharpList<Identifier> fieldIdentifiers;
        /// <summary>
        /// Each node gets its own mutable list at construction, so appending identifier and context
        /// pairs to one field group leaves every other group unchanged.
        /// </summary>
        internal List<Tuple<Identifier, FSharpOption<c>>> extensionFields = new List<Tuple<Identifier, FSharpOption<c>>>();

        public FSharpList<Identifier> Fields => fieldIdentifiers ?? FSharpList<Identifier>.Empty;

        internal FieldGroupIndexNode(FSharpList<Identifier> fieldIdentifiers, Identifier id, FSharpOption<c> context)
            : base(id, context)
        {
            this.fieldIdentifiers = fieldIdentifiers;
        }
    }

    /// <summary>
    /// An index node associated with a field control on a page or request page.
    /// </summary>
    /// <typeparam name="c">
    /// The context type.
    /// </typeparam>
    public sealed partial class FieldControlIndexNode<c> : AbstractPageControlIndexNode<c>
    {
        internal Position expPosition;
        internal Expression exp;

        /// <summary>
        /// Stores the expression and the position of that expression separately, both unchanged.
        /// </summary>
        internal FieldControlIndexNode(Position expPosition, Expression exp, Identifier id, FSharpOption<c> context)
            : base(id, context)
        {
            this.expPosition = expPosition;
            this.exp = exp;
        }

        /// <summary>
        /// Chains to the shorter constructor first and only then sets properties and triggers,
        /// replacing the empty lists from the field initializers; passing null here leaves null in
        /// those fields.
        /// </summary>
        internal FieldControlIndexNode(FSharpOption<c> context, Identifier id, Expression exp, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers, Position expPosition)
            : this(expPosition, exp, id, context)
        {
            this.properties = properties;
            this.triggers = triggers;
        }
    }

    /// <summary>
    /// An index node associated with a chart part control on a page or request page.
    /// </summary>
    /// <typeparam name="c">
    /// The context type.
    /// </typeparam>
    public sealed partial class ChartPartControlIndexNode<c> : AbstractPageControlIndexNode<c>
    {
        internal Identifier chartPartType;

        /// <summary>
        /// Keeps the chart part type identifier apart from the control's own identifier, which goes
        /// to the base.
        /// </summary>
        internal ChartPartControlIndexNode(Identifier chartPartType, Identifier id, FSharpOption<c> context)
            : base(id, context)
        {
            this.chartPartType = chartPartType;
        }

        /// <summary>
        /// Same chaining as the field control: the base sets identifier and context, then the given
        /// property and trigger lists replace the empty defaults.
        /// </summary>
        internal ChartPartControlIndexNode(FSharpOption<c> context, Identifier id, Identifier chartPartType, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers)
            : this(chartPartType, id, context)
        {
            this.properties = properties;
            this.triggers = triggers;
        }
    }

    /// <summary>
    /// Base for page controls: adds a settable parent link and a per-node list of applied changes,
    /// and routes the container interface through abstract members that each concrete control
    /// implements.
    /// </summary>
    public abstract class AbstractPageControlIndexNode<c> : AbstractContainerIndexNode<c>, IPageControlContainer<c>
    {
        /// <summary>
        /// Starts as ValueNone, so a control reads as having no parent until the setter assigns
        /// one.
        /// </summary>
        internal FSharpValueOption<PageControlIndexNode<c>> parentControl = FSharpValueOption<PageControlIndexNode<c>>.ValueNone;
        internal List<PageControlChangeIndexNode<c>> appliedChanges = new List<PageControlChangeIndexNode<c>>();

        internal AbstractPageControlIndexNode(Identifier id, FSharpOption<c> context)
            : base(id, context)
        {
        }

        public FSharpValueOption<PageControlIndexNode<c>> ParentControl { get => parentControl; set => parentControl = value; }
        public List<PageControlChangeIndexNode<c>> AppliedChanges => appliedChanges;

        public abstract void RemoveControl(PageControlIndexNode<c> control);

        /// <summary>
        /// The bool result comes entirely from the subclass; this base adds no handling of its own.
        /// </summary>
        public abstract bool AddControl(ConcretePositioning<PageControlIndexNode<c>> control);

        public abstract FSharpOption<ObjectReference> TryGetContentObject { get; }

        /// <summary>
        /// These explicit members only forward to the abstract ones, so overriding an abstract
        /// member changes both the class API and the interface behavior at once.
        /// </summary>
        FSharpOption<ObjectReference> IPageControlContainer<c>.TryGetContentObject => this.TryGetContentObject;

        bool IPageControlContainer<c>.AddControl(ConcretePositioning<PageControlIndexNode<c>> positioning) => this.AddControl(positioning);

        void IPageControlContainer<c>.RemoveControl(PageControlIndexNode<c> control) => this.RemoveControl(control);

        /// <summary>
        /// A control without children has no items; areas and groups implement Items themselves.
        /// </summary>
        IEnumerable<PageControlIndexNode<c>> IPageControlContainer<c>.Items => FSharpList<PageControlIndexNode<c>>.Empty;
    }

    /// <summary>
    /// An index node associated with a condition in a control expression.
    /// </summary>
    /// <typeparam name="c">
    /// The context type.
    /// </typeparam>
    public sealed class ConditionIndexNode<c> : AbstractDeclarationIndexNode<c>
    {
        internal ConditionExpression value;
        internal Identifier field;

        /// <summary>The condition's value expression (what the field is compared with).</summary>
        public ConditionExpression Value => value;

        /// <summary>The field the condition tests.</summary>
        public Identifier Field => this.field;

        /// <summary>
        /// The identifier is optional: when it is None, OptionModule.DefaultValue substitutes
        /// Identifier.empty, so the base always receives an identifier; for example an unnamed
        /// condition still keeps its Field and Value with Identifier.empty as its name.
        /// </summary>
        internal ConditionIndexNode(
            ConditionExpression value,
            Identifier field,
            FSharpOption<Identifier> identifier,
            FSharpOption<c> context)
            : base(OptionModule.DefaultValue(Identifier.empty, identifier), context)
        {
            this.value = value;
            this.field = field;
        }
    }

    /// <summary>
    /// Base for page actions, shaped like the control base: a settable parent link and a mutable
    /// list of applied changes, with Remove and Insert left to subclasses.
    /// </summary>
    public abstract class AbstractPageActionIndexNode<c> : AbstractContainerIndexNode<c>
    {
        /// <summary>
        /// Unlike the control base, the parent link comes from the constructor instead of
        /// defaulting to ValueNone.
        /// </summary>
        internal FSharpValueOption<PageActionIndexNode<c>> parentAction;
        internal List<PageActionChangeIndexNode<c>> appliedChanges = new List<PageActionChangeIndexNode<c>>();

        internal AbstractPageActionIndexNode(Identifier id, FSharpValueOption<PageActionIndexNode<c>> p, FSharpOption<c> context)
            : base(id, context)
        {
            this.parentAction = p;
        }

        public FSharpValueOption<PageActionIndexNode<c>> ParentAction { get => parentAction; set => parentAction = value; }
        public List<PageActionChangeIndexNode<c>> AppliedChanges => appliedChanges;

        public abstract void Remove(PageActionIndexNode<c> item);

        public abstract bool Insert(ConcretePositioning<PageActionIndexNode<c>> item);
    }

    /// <summary>
    /// An index representing the action that triggers an event on a page.
    /// </summary>
    /// <typeparam name="c">
    /// The context type.
    /// </typeparam>
    public sealed class ActionRefIndexNode<c> : AbstractPageActionContainerIndexNode<c>
    {
        /// <summary>
        /// Public and writable, unlike the other fields here, so any code holding the node can
        /// replace the referenced identifier.
        /// </summary>
        public Identifier ReferenceIdentifier;
        internal int ActionRefOrdinal;

        internal ActionRefIndexNode(
            Identifier referenceIdentifier,
            int actionRefOrdinal,
            Identifier id,
            FSharpValueOption<PageActionIndexNode<c>> p,
            FSharpOption<c> context)
            : base(id, p, context)
        {
            this.ReferenceIdentifier = referenceIdentifier;
            this.ActionRefOrdinal = actionRefOrdinal;
        }

        /// <summary>An action reference as the symbol indexer meets it: its name, the action it refers to and its properties.</summary>
        internal ActionRefIndexNode(FSharpOption<c> context, Identifier id, Identifier referenceIdentifier, FSharpList<PropertyIndexNode<c>> properties)
            : this(referenceIdentifier, 0, id, FSharpValueOption<PageActionIndexNode<c>>.ValueNone, context)
        {
            // Runs after the chained constructor has set ordinal 0 and no parent, so only the
            // property list is replaced and triggers keep the empty default.
            this.properties = properties;
        }
    }

    public sealed class CustomActionIndexNode<c> : AbstractPageActionContainerIndexNode<c>
    {
        /// <summary>
        /// Stored as passed; the shorter constructor below always sets it to 0.
        /// </summary>
        internal int CustomActionOrdinal;

        internal CustomActionIndexNode(
            int customActionOrdinal,
            Identifier id,
            FSharpValueOption<PageActionIndexNode<c>> p,
            FSharpOption<c> context)
            : base(id, p, context)
        {
            this.CustomActionOrdinal = customActionOrdinal;
        }

        /// <summary>
        /// Shortcut used when only properties are known: the ordinal is 0, the parent is ValueNone
        /// and triggers stay empty.
        /// </summary>
        internal CustomActionIndexNode(FSharpOption<c> context, Identifier id, FSharpList<PropertyIndexNode<c>> properties)
            : this(0, id, FSharpValueOption<PageActionIndexNode<c>>.ValueNone, context)
        {
            this.properties = properties;
        }
    }

    public sealed class FileUploadActionIndexNode<c> : AbstractPageActionContainerIndexNode<c>
    {
        internal int FileUploadActionOrdinal;

        internal FileUploadActionIndexNode(
            int fileUploadActionOrdinal,
            Identifier id,
            FSharpValueOption<PageActionIndexNode<c>> p,
            FSharpOption<c> context)
            : base(id, p, context)
        {
            this.FileUploadActionOrdinal = fileUploadActionOrdinal;
        }

        /// <summary>
        /// Unlike the custom action shortcut this one also sets triggers, after the chained
        /// constructor has left ordinal 0 and no parent.
        /// </summary>
        internal FileUploadActionIndexNode(FSharpOption<c> context, Identifier id, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers)
            : this(0, id, FSharpValueOption<PageActionIndexNode<c>>.ValueNone, context)
        {
            this.properties = properties;
            this.triggers = triggers;
        }
    }

    public sealed class AddActionChangeIndexNode<c> : AbstractDeclarationIndexNode<c>
    {
        internal Positioning positioning;
        internal FSharpList<PageActionIndexNode<c>> actions;

        public Positioning Positioning => positioning;
        /// <summary>
        /// A null actions list reads as empty, so callers can enumerate without a null check.
        /// </summary>
        public FSharpList<PageActionIndexNode<c>> Actions => actions ?? FSharpList<PageActionIndexNode<c>>.Empty;

        /// <summary>
        /// A missing identifier becomes Identifier.empty through OptionModule.DefaultValue before
        /// reaching the base, so every add-actions change has an identifier.
        /// </summary>
        internal AddActionChangeIndexNode(
            Positioning positioning,
            FSharpList<PageActionIndexNode<c>> actions,
            FSharpOption<Identifier> id,
            FSharpOption<c> context)
            : base(OptionModule.DefaultValue(Identifier.empty, id), context)
        {
            this.positioning = positioning;
            this.actions = actions;
        }
    }

    /// <summary>
    /// Control counterpart of the add-actions change, with the same identifier defaulting and the
    /// same null-to-empty reading of its list.
    /// </summary>
    public sealed class AddControlChangeIndexNode<c> : AbstractDeclarationIndexNode<c>
    {
        internal Positioning positioning;
        internal FSharpList<PageControlIndexNode<c>> controls;

        public Positioning Positioning => positioning;
        public FSharpList<PageControlIndexNode<c>> Controls => controls ?? FSharpList<PageControlIndexNode<c>>.Empty;

        internal AddControlChangeIndexNode(
            Positioning positioning,
            FSharpList<PageControlIndexNode<c>> controls,
            FSharpOption<Identifier> id,
            FSharpOption<c> context)
            : base(OptionModule.DefaultValue(Identifier.empty, id), context)
        {
            this.positioning = positioning;
            this.controls = controls;
        }
    }

    /// <summary>
    /// Does not derive from the declaration base: its identifier stays optional instead of being
    /// defaulted, and the keyword identifier is kept separately from it.
    /// </summary>
    public sealed class AddViewChangeIndexNode<c> : IIndexNode<c>
    {
        internal Positioning positioning;
        internal Identifier keywordId;
        internal FSharpOption<Identifier> identifierOpt;
        internal FSharpList<PageViewIndexNode<c>> controls;
        internal FSharpOption<c> context;

        public Positioning Positioning => positioning;
        public Identifier KeywordId => keywordId;
        public FSharpOption<Identifier> Identifier => identifierOpt;
        /// <summary>
        /// Reads the field named controls, which holds the view nodes; a null list reads as empty.
        /// </summary>
        public FSharpList<PageViewIndexNode<c>> Views => controls ?? FSharpList<PageViewIndexNode<c>>.Empty;

        internal AddViewChangeIndexNode(
            Positioning positioning,
            Identifier keyword,
            FSharpOption<Identifier> identifierOpt,
            FSharpList<PageViewIndexNode<c>> controls,
            FSharpOption<c> context)
        {
            this.positioning = positioning;
            this.keywordId = keyword;
            this.identifierOpt = identifierOpt;
            this.controls = controls;
            this.context = context;
        }

        /// <summary>
        /// The context is reachable only through the interface, as this class has no public Context
        /// property.
        /// </summary>
        FSharpOption<c> IIndexNode<c>.Context => this.context;
    }

    /// <summary>
    /// Holds only the column list and the identifier, with no positioning; a missing identifier
    /// again becomes Identifier.empty.
    /// </summary>
    public sealed class AddReportColumnsChangeIndexNode<c> : AbstractDeclarationIndexNode<c>
    {
        internal FSharpList<ReportColumnIndexNode<c>> columns;

        public FSharpList<ReportColumnIndexNode<c>> Columns => columns ?? FSharpList<ReportColumnIndexNode<c>>.Empty;

        internal AddReportColumnsChangeIndexNode(
            FSharpList<ReportColumnIndexNode<c>> columns,
            FSharpOption<Identifier> id,
            FSharpOption<c> context)
            : base(OptionModule.DefaultValue(Identifier.empty, id), context)
        {
            this.columns = columns;
        }
    }

    /// <summary>
    /// Same defaulting as the column change, plus a positioning stored with the data item list.
    /// </summary>
    public sealed class AddReportDataItemsChangeIndexNode<c> : AbstractDeclarationIndexNode<c>
    {
        internal Positioning positioning;
        internal FSharpList<ReportDataItemIndexNode<c>> dataItems;

        public Positioning Positioning => positioning;
        public FSharpList<ReportDataItemIndexNode<c>> DataItems => dataItems ?? FSharpList<ReportDataItemIndexNode<c>>.Empty;

        internal AddReportDataItemsChangeIndexNode(
            Positioning positioning,
            FSharpList<ReportDataItemIndexNode<c>> dataItems,
            FSharpOption<Identifier> id,
            FSharpOption<c> context)
            : base(OptionModule.DefaultValue(Identifier.empty, id), context)
        {
            this.positioning = positioning;
            this.dataItems = dataItems;
        }
    }

    /// <summary>
    /// Holds the parameter nodes, the annotation nodes and a header tuple of annotations,
    /// identifier, parameter declaration and positions, all stored as passed.
    /// </summary>
    public sealed class EventIndexNode<c> : AbstractDeclarationIndexNode<c>
    {
        internal FSharpList<ParameterIndexNode<c>> parameters;
        internal Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> header;
        internal FSharpList<AnnotationIndexNode<c>> annotations;

        internal EventIndexNode(
            FSharpList<ParameterIndexNode<c>> parameters,
            Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> header,
            FSharpList<AnnotationIndexNode<c>> annotations,
            Identifier id,
            FSharpOption<c> context)
            : base(id, context)
        {
            this.parameters = parameters;
            this.header = header;
            this.annotations = annotations;
        }

        /// <summary>
        /// These getters have no null-to-empty fallback, unlike the add-change nodes, so a null
        /// passed to the constructor is returned as null.
        /// </summary>
        public Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> Header => header;
        public FSharpList<ParameterIndexNode<c>> Parameters => parameters;
        public FSharpList<AnnotationIndexNode<c>> Annotations => annotations;
    }
}
