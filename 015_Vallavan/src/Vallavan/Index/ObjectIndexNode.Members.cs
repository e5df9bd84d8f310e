/*
 * Exposes the stored fields of each index node kind twice: once as an explicit implementation of
 * the shared node interfaces (IIndexNode, IDeclarationIndexNode, IContainerIndexNode) and once as
 * a public property of the same name, both returning the same field. Code that holds a node
 * through an interface and code that holds the concrete type therefore read identical values.
 * ProcedureIndexNode gets a constructor that copies its name and scope out of the header tuple and
 * starts its member lists empty, for the caller to assign afterwards. ObjectIndexSearchResult is a
 * tagged result type: each factory wraps one node kind in its own case, and equality and hashing
 * go through the tag and shared helpers.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class ObjectIndexNode
    {
        public partial class MenuNodeIndexNode<c>
        {
            /// <summary>
            /// Both members return the same private field, so the interface view and the public
            /// view cannot disagree. A node with no context holds None, which is null on the C#
            /// side.
            /// </summary>
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class TriggerIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            /// <summary>
            /// The declaration identifier is the node's own name field. ObjectIndexNode.Search
            /// compares its Name against the searched name, ignoring case.
            /// </summary>
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
        }

        public partial class ActionIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            /// <summary>
            /// Actions have both an identifier and a property list, so they implement the
            /// declaration and container views at once. The two views read separate fields.
            /// </summary>
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class DataportFieldIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            /// <summary>
            /// Dataport fields expose properties but no identifier, so they cannot be found through
            /// the declaration view.
            /// </summary>
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class KeyIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class PageControlIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class EventIndexNode<c>
        {
            /// <summary>
            /// Events expose only their context here. Search matches them by their id1 and id2
            /// fields instead of a single identifier.
            /// </summary>
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
        }

        public partial class MenuItemIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class AnnotationIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
        }

        public partial class VariableIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
        }

        public partial class FieldIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class PermissionIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            /// <summary>
            /// Here the declaration identifier is the name of the Permissions property the entry
            /// came from, not the object type named inside the entry. PermissionsOf gives every
            /// entry of one property the same value.
            /// </summary>
            Identifier IDeclarationIndexNode<c>.Identifier => propertyIdentifier;
            public Identifier Identifier => propertyIdentifier;
        }

        public partial class ParameterIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
        }

        public partial class PropertyIndexNode<c>
        {
            /// <summary>
            /// PropertiesOf only builds these for property leaves where TryGetIdentifier returns
            /// Some, and fills the identifier from GetIdentifier on the same leaf.
            /// </summary>
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
        }
        public partial class ProcedureIndexNode<TContext>
        {
            /// <summary>A procedure as declared: its header, the declaration it came from and the context it was indexed in.</summary>
            internal ProcedureIndexNode(
                Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, FSharpList<Position>> header,
                FSharpOption<ProcedureDeclaration> node,
                FSharpOption<TContext> context)
            {
                // The header tuple is kept whole. Item3 and Item2 are copied out as name and scope
                // because Search filters on those two fields directly.
                this.header = header;
                this.node = node;
                this.context = context;
                identifier = header.Item3;
                scope = header.Item2;
                // All three lists start empty. CollectProcedures assigns parameters and
                // annotations right after construction and does not assign variables.
                parameters = FSharpList<ParameterIndexNode<TContext>>.Empty;
                variables = FSharpList<VariableIndexNode<TContext>>.Empty;
                annotations = FSharpList<AnnotationIndexNode<TContext>>.Empty;
            }

            FSharpOption<TContext> IIndexNode<TContext>.Context => context;
            public FSharpOption<TContext> Context => context;
            Identifier IDeclarationIndexNode<TContext>.Identifier => identifier;
            public Identifier Identifier => identifier;
            /// <summary>
            /// ProcedureSearch uses this scope to drop non-global procedures unless the search asks
            /// for all of them.
            /// </summary>
            public ProcedureScope Scope => scope;
            public FSharpList<ParameterIndexNode<TContext>> Parameters => parameters;
            public FSharpList<VariableIndexNode<TContext>> Variables => variables;
            public FSharpList<AnnotationIndexNode<TContext>> Annotations => annotations;
            /// <summary>
            /// Holds Some of the whole declaration case that the header came from, as
            /// CollectProcedures passes it.
            /// </summary>
            public FSharpOption<ProcedureDeclaration> Node => node;
        }
        public abstract partial class ObjectIndexSearchResult<c>
        {
            /// <summary>
            /// The case number is fixed at construction. Equals compares it before anything else,
            /// so EqualsSameCase is only reached with two results of one case.
            /// </summary>
            internal readonly int _tag;

            internal ObjectIndexSearchResult(int tag)
            {
                _tag = tag;
            }

            /// <summary>
            /// Tells callers which case a result is without a type test.
            /// </summary>
            public int Tag => _tag;

            /// <summary>
            /// One factory per case, each wrapping a node in its matching case class.
            /// EventToSearchResult goes through NewEventIndex, while Search constructs the case
            /// classes directly.
            /// </summary>
            public static ObjectIndexSearchResult<c> NewProcedureIndex(ProcedureIndexNode<c> item) => new ProcedureIndex(item);
            public static ObjectIndexSearchResult<c> NewEventIndex(EventIndexNode<c> item) => new EventIndex(item);
            public static ObjectIndexSearchResult<c> NewVariableIndex(VariableIndexNode<c> item) => new VariableIndex(item);
            public static ObjectIndexSearchResult<c> NewPropertyIndex(PropertyIndexNode<c> item) => new PropertyIndex(item);
            public static ObjectIndexSearchResult<c> NewTriggerIndex(TriggerIndexNode<c> item) => new TriggerIndex(item);
            public static ObjectIndexSearchResult<c> NewMenuItemIndex(MenuItemIndexNode<c> item) => new MenuItemIndex(item);
            public static ObjectIndexSearchResult<c> NewFieldIndex(FieldIndexNode<c> item) => new FieldIndex(item);
            public static ObjectIndexSearchResult<c> NewKeyIndex(KeyIndexNode<c> item) => new KeyIndex(item);
            public static ObjectIndexSearchResult<c> NewFormControlIndex(FormControlIndexNode<c> item) => new FormControlIndex(item);
            public static ObjectIndexSearchResult<c> NewPageControlIndex(PageControlIndexNode<c> item) => new PageControlIndex(item);
            public static ObjectIndexSearchResult<c> NewDataItemIndex(DataItemIndexNode<c> item) => new DataItemIndex(item);
            public static ObjectIndexSearchResult<c> NewSectionIndex(SectionIndexNode<c> item) => new SectionIndex(item);
            public static ObjectIndexSearchResult<c> NewSectionControlIndex(SectionControlIndexNode<c> item) => new SectionControlIndex(item);
            public static ObjectIndexSearchResult<c> NewRequestFormIndex(RequestFormIndexNode<c> item) => new RequestFormIndex(item);
            public static ObjectIndexSearchResult<c> NewRequestPageIndex(RequestPageIndexNode<c> item) => new RequestPageIndex(item);
            public static ObjectIndexSearchResult<c> NewDataSetItemIndex(DataSetItemIndexNode<c> item) => new DataSetItemIndex(item);
            public static ObjectIndexSearchResult<c> NewLabelItemIndex(LabelItemIndexNode<c> item) => new LabelItemIndex(item);
            public static ObjectIndexSearchResult<c> NewElementIndex(ElementIndexNode<c> item) => new ElementIndex(item);
            public static ObjectIndexSearchResult<c> NewXmlPortElementIndex(XmlPortElementIndexNode<c> item) => new XmlPortElementIndex(item);
            public static ObjectIndexSearchResult<c> NewXmlPortEventIndex(XmlPortEventIndexNode<c> item) => new XmlPortEventIndex(item);
            public static ObjectIndexSearchResult<c> NewDataportDataItemIndex(DataportDataItemIndexNode<c> item) => new DataportDataItemIndex(item);
            public static ObjectIndexSearchResult<c> NewDataportFieldIndex(DataportFieldIndexNode<c> item) => new DataportFieldIndex(item);
            public static ObjectIndexSearchResult<c> NewActionIndex(ActionIndexNode<c> item) => new ActionIndex(item);
            public static ObjectIndexSearchResult<c> NewPermissionIndex(PermissionIndexNode<c> item) => new PermissionIndex(item);
            public static ObjectIndexSearchResult<c> NewMenuNodeIndex(MenuNodeIndexNode<c> item) => new MenuNodeIndex(item);
            public static ObjectIndexSearchResult<c> NewTriggerHostIndex(TriggerHostIndexNode<c> item) => new TriggerHostIndex(item);

            /// <summary>Compares two results of the same case by their nodes; a missing comparer means F# generic equality.</summary>
            internal static bool EqualsSameCase(ObjectIndexSearchResult<c> x, ObjectIndexSearchResult<c> y, System.Collections.IEqualityComparer comp) =>
                SearchResultEquals(x, y, comp ?? LanguagePrimitives.GenericEqualityComparer, null);

            /// <summary>
            /// A null obj, a non-result or a result of another case is unequal before any node
            /// comparison runs. A null comparer is replaced by F# generic equality inside
            /// EqualsSameCase.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
                obj is ObjectIndexSearchResult<c> other && _tag == other._tag && EqualsSameCase(this, other, comp);

            /// <summary>
            /// Hashes through the shared helper with the comparer as given. The parameterless
            /// overload below supplies F# generic equality, the same comparer EqualsSameCase uses
            /// by default.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) => GetSearchResultHashCode(comp, this, null);

            /// <summary>
            /// Sealed, so no case class can replace this hash with one that disagrees with the
            /// comparer-based equality above.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        internal sealed partial class EventToSearchResult<c>
        {
            /// <summary>
            /// Each call wraps the given event node in a new EventIndex case through NewEventIndex.
            /// </summary>
            public override ObjectIndexSearchResult<c> Invoke(EventIndexNode<c> Item) => ObjectIndexSearchResult<c>.NewEventIndex(Item);
        }
    }
}
