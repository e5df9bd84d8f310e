/*
 * Defines the generic node types of an object index, each a serializable record of internal fields
 * whose type parameter c is an optional context value attached to the node. Three interfaces layer
 * shared views: an indexed node reports its context, declarations add an identifier, and
 * containers add a list of property nodes. Nodes nest by holding F# lists of other nodes, so
 * triggers, properties, variables, parameters, actions and sub-items form trees. Because each
 * class is marked Serializable, every field type, including whatever c is bound to, must itself be
 * serializable for runtime serialization to succeed.
 */
using System;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    public static partial class ObjectIndexNode
    {
        /// <summary>
        /// Base view shared by all node classes here except the trigger host; c is left
        /// unconstrained.
        /// </summary>
        public interface IIndexNode<c>
        {
            /// <summary>
            /// F# represents None as null at runtime, so an absent context reaches C# as null; test
            /// it with the static FSharpOption members rather than calling instance members on it.
            /// </summary>
            FSharpOption<c> Context { get; }
        }

        public interface IDeclarationIndexNode<c> : IIndexNode<c>
        {
            Identifier Identifier { get; }
        }

        /// <summary>
        /// Properties are an immutable F# list, so adding one means building a new list rather than
        /// mutating this one.
        /// </summary>
        public interface IContainerIndexNode<c> : IIndexNode<c>
        {
            FSharpList<PropertyIndexNode<c>> Properties { get; }
        }

        [Serializable]
        public partial class MenuNodeIndexNode<c> : IContainerIndexNode<c>
        {
            /// <summary>
            /// Menu nodes refer to their parent, next node and owning menu through string ids,
            /// while subitems holds nested menu nodes directly.
            /// </summary>
            internal FSharpList<PropertyIndexNode<c>> properties;
            internal string parentNodeId;
            internal string nodeType;
            internal string nodeId;
            internal string nextNodeId;
            internal FSharpOption<string> name;
            internal string memberOfMenuId;
            internal string afu;
            internal FSharpOption<c> context;
            internal int key;
            internal FSharpList<MenuNodeIndexNode<c>> subitems;
        }

        [Serializable]
        public partial class TriggerIndexNode<c> : IDeclarationIndexNode<c>
        {
            /// <summary>
            /// A trigger owns its local variables, and node is optional, so a trigger can exist
            /// without a Property value.
            /// </summary>
            internal FSharpList<VariableIndexNode<c>> variables;
            internal FSharpOption<Property> node;
            internal Identifier identifier;
            internal FSharpOption<c> context;
        }

        [Serializable]
        public partial class ActionIndexNode<c> : IContainerIndexNode<c>, IDeclarationIndexNode<c>
        {
            /// <summary>
            /// Actions nest through subactions and carry their own triggers and properties; level
            /// is optional.
            /// </summary>
            internal string typeName;
            internal FSharpList<TriggerIndexNode<c>> triggers;
            internal FSharpList<PropertyIndexNode<c>> properties;
            internal FSharpOption<int> level;
            internal Identifier identifier;
            internal FSharpOption<c> context;
            internal FSharpList<ActionIndexNode<c>> subactions;
        }

        [Serializable]
        public partial class DataportFieldIndexNode<c> : IContainerIndexNode<c>
        {
            /// <summary>
            /// The field keeps its parsed expression and that expression's source position, while
            /// startPos and width are optional.
            /// </summary>
            internal FSharpOption<int> width;
            internal FSharpList<TriggerIndexNode<c>> triggers;
            internal FSharpOption<int> startPos;
            internal FSharpList<PropertyIndexNode<c>> properties;
            internal Position expressionPos;
            internal Expression expression;
            internal FSharpOption<c> context;
        }

        [Serializable]
        public partial class KeyIndexNode<c> : IContainerIndexNode<c>, IDeclarationIndexNode<c>
        {
            internal FSharpList<PropertyIndexNode<c>> properties;
            /// <summary>
            /// The fields list of identifiers is kept separate from the key's own identifier.
            /// </summary>
            internal FSharpOption<Key> node;
            internal Identifier identifier;
            internal FSharpList<Identifier> fields;
            internal bool enabled;
            internal FSharpOption<c> context;
        }

        [Serializable]
        public partial class PageControlIndexNode<c> : IContainerIndexNode<c>, IDeclarationIndexNode<c>
        {
            /// <summary>
            /// Page controls nest through subitems, may reference a subpage object, and own
            /// actions, triggers and properties.
            /// </summary>
            internal FSharpList<TriggerIndexNode<c>> triggers;
            internal FSharpOption<ObjectReference> subpage;
            internal FSharpList<PropertyIndexNode<c>> properties;
            internal FSharpOption<PageControl> node;
            internal FSharpOption<int> level;
            internal Identifier identifier;
            internal FSharpOption<c> context;
            internal FSharpList<ActionIndexNode<c>> actions;
            internal FSharpList<PageControlIndexNode<c>> subitems;
        }

        [Serializable]
        public partial class EventIndexNode<c> : IIndexNode<c>
        {
            /// <summary>
            /// Events implement only the base view, so id1 and id2 are not exposed through the
            /// declaration interface.
            /// </summary>
            internal FSharpList<VariableIndexNode<c>> variables;
            internal FSharpList<ParameterIndexNode<c>> parameters;
            internal FSharpOption<EventDeclaration> node;
            internal Identifier id2;
            internal Identifier id1;
            internal FSharpOption<c> context;
        }

        [Serializable]
        public partial class MenuItemIndexNode<c> : IContainerIndexNode<c>
        {
            internal FSharpList<TriggerIndexNode<c>> triggers;
            internal FSharpList<PropertyIndexNode<c>> properties;
            internal FSharpOption<int> level;
            internal FSharpOption<c> context;
            internal FSharpList<MenuItemIndexNode<c>> subitems;
        }

        [Serializable]
        public partial class AnnotationIndexNode<c> : IIndexNode<c>
        {
            /// <summary>
            /// Annotations carry only an Annotation value and a context, with no identifier or
            /// properties.
            /// </summary>
            internal FSharpOption<c> context;
            internal Annotation annotation;
        }

        [Serializable]
        public partial class VariableIndexNode<c> : IDeclarationIndexNode<c>
        {
            internal TypeDefinition typ;
            internal Identifier identifier;
            internal bool globl;
            internal FSharpOption<c> context;
        }

        [Serializable]
        public partial class FieldIndexNode<c> : IContainerIndexNode<c>, IDeclarationIndexNode<c>
        {
            internal TypeDefinition typ;
            internal FSharpList<TriggerIndexNode<c>> triggers;
            internal FSharpList<PropertyIndexNode<c>> properties;
            internal FSharpOption<Field> node;
            /// <summary>
            /// index is a plain int, unlike the optional level on actions, so every field node
            /// carries one.
            /// </summary>
            internal int index;
            internal Identifier identifier;
            internal bool enabled;
            internal FSharpOption<c> context;
        }

        [Serializable]
        public partial class TriggerHostIndexNode<c>
        {
            /// <summary>
            /// Unlike the other nodes, the trigger host implements no index interface and has no
            /// context.
            /// </summary>
            internal FSharpList<TriggerIndexNode<c>> triggers;
            internal FSharpList<TriggerHostStep> steps;
        }

        [Serializable]
        public partial class PermissionIndexNode<c> : IDeclarationIndexNode<c>
        {
            /// <summary>
            /// Implements the declaration view yet stores two identifiers, along with an object
            /// number, a raw permission string and subactions.
            /// </summary>
            internal Identifier propertyIdentifier;
            internal string permissionString;
            internal Identifier objectTypeIdentifier;
            internal int objectNumber;
            internal FSharpOption<c> context;
            internal FSharpList<ActionIndexNode<c>> subactions;
        }

        [Serializable]
        public partial class ParameterIndexNode<c> : IDeclarationIndexNode<c>
        {
            internal TypeDefinition typ;
            internal Identifier identifier;
            internal ParameterEvaluation eval;
            internal FSharpOption<c> context;
        }

        [Serializable]
        public partial class PropertyIndexNode<c> : IDeclarationIndexNode<c>
        {
            /// <summary>
            /// Unlike most nodes, node here is a required Property rather than an option.
            /// </summary>
            internal Property node;
            internal Identifier identifier;
            internal FSharpOption<c> context;
        }
    }
}
