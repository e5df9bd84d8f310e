/*
 * Mutable node classes for nested parts of AL objects: elements, XMLport elements and events, data
 * items, form and label controls, label items, and request forms and pages. Each class keeps
 * internal fields that are set from inside the assembly and starts its list fields at Empty rather
 * than null. Each field is exposed both through a public property and, where an interface is
 * implemented, through an explicit interface member that returns the same field. The tree-shaped
 * kinds also hold an optional level and a list of children that grows by appending one node at a
 * time.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class ObjectIndexNode
    {
        [Serializable]
        public partial class ElementIndexNode<c> : IContainerIndexNode<c>, IDeclarationIndexNode<c>
        {
            /// <summary>
            /// No initializer is given, so the context is null, which is F#'s None, until it is
            /// assigned.
            /// </summary>
            internal FSharpOption<c> context;
            internal Identifier identifier;
            /// <summary>
            /// Starting at Empty lets the lists be enumerated without a null check, as long as
            /// nothing assigns null later.
            /// </summary>
            internal FSharpList<PropertyIndexNode<c>> properties = FSharpList<PropertyIndexNode<c>>.Empty;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;

            /// <summary>
            /// The explicit member and the public one return the same field, so the node reads the
            /// same whether it is seen as itself or through the interface.
            /// </summary>
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
            /// <summary>
            /// Optional level; a null option is read as 0 by Level.
            /// </summary>
            internal FSharpOption<int> level;
            /// <summary>
            /// Direct children; AddElement neither sets nor checks their level field.
            /// </summary>
            internal FSharpList<ElementIndexNode<c>> subitems = FSharpList<ElementIndexNode<c>>.Empty;
            /// <summary>A missing level counts as 0.</summary>
            public int Level => level == null ? 0 : level.Value;
            /// <summary>
            /// Children in AddElement order. Each append copies the current list, so adding 4
            /// children in turn copies 0, 1, 2 and 3 cells, and a long child list grows in
            /// quadratic time.
            /// </summary>
            public FSharpList<ElementIndexNode<c>> Elements => subitems;
            /// <summary>Hangs a node one level deeper under this one, keeping source order.</summary>
            public void AddElement(ElementIndexNode<c> child) => subitems = ListModule.Append(subitems, FSharpList<ElementIndexNode<c>>.Cons(child, FSharpList<ElementIndexNode<c>>.Empty));
        }

        [Serializable]
        public partial class XmlPortElementIndexNode<c> : IContainerIndexNode<c>, IDeclarationIndexNode<c>
        {
            /// <summary>
            /// Fields and members mirror ElementIndexNode, with children typed as
            /// XmlPortElementIndexNode.
            /// </summary>
            internal FSharpOption<c> context;
            internal Identifier identifier;
            internal FSharpList<PropertyIndexNode<c>> properties = FSharpList<PropertyIndexNode<c>>.Empty;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;

            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
            internal FSharpOption<int> level;
            internal FSharpList<XmlPortElementIndexNode<c>> subitems = FSharpList<XmlPortElementIndexNode<c>>.Empty;
            /// <summary>A missing level counts as 0.</summary>
            public int Level => level == null ? 0 : level.Value;
            /// <summary>
            /// AddElement here copies the list on each append in the same way as ElementIndexNode.
            /// </summary>
            public FSharpList<XmlPortElementIndexNode<c>> Elements => subitems;
            /// <summary>Hangs a node one level deeper under this one, keeping source order.</summary>
            public void AddElement(XmlPortElementIndexNode<c> child) => subitems = ListModule.Append(subitems, FSharpList<XmlPortElementIndexNode<c>>.Cons(child, FSharpList<XmlPortElementIndexNode<c>>.Empty));
        }

        [Serializable]
        public partial class DataportDataItemIndexNode<c> : IContainerIndexNode<c>
        {
            /// <summary>
            /// A data item has context, properties and triggers but no identifier, so it implements
            /// only IContainerIndexNode.
            /// </summary>
            internal FSharpOption<c> context;
            internal FSharpList<PropertyIndexNode<c>> properties = FSharpList<PropertyIndexNode<c>>.Empty;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;
            /// <summary>
            /// Fields are a separate flat list that sits next to the nested data items held in
            /// subitems.
            /// </summary>
            internal FSharpList<DataportFieldIndexNode<c>> fields = FSharpList<DataportFieldIndexNode<c>>.Empty;

            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
            internal FSharpOption<int> level;
            internal FSharpList<DataportDataItemIndexNode<c>> subitems = FSharpList<DataportDataItemIndexNode<c>>.Empty;
            /// <summary>A missing level counts as 0.</summary>
            public int Level => level == null ? 0 : level.Value;
            /// <summary>
            /// Child data items in AddDataItem order; each append copies the existing list.
            /// </summary>
            public FSharpList<DataportDataItemIndexNode<c>> DataItems => subitems;
            /// <summary>Hangs a node one level deeper under this one, keeping source order.</summary>
            public void AddDataItem(DataportDataItemIndexNode<c> child) => subitems = ListModule.Append(subitems, FSharpList<DataportDataItemIndexNode<c>>.Cons(child, FSharpList<DataportDataItemIndexNode<c>>.Empty));
            public FSharpList<DataportFieldIndexNode<c>> Fields => fields;
        }

        [Serializable]
        public partial class XmlPortEventIndexNode<c> : IDeclarationIndexNode<c>
        {
            /// <summary>
            /// An XMLport event holds triggers and variables but no properties, so it implements
            /// only IDeclarationIndexNode.
            /// </summary>
            internal FSharpOption<c> context;
            internal Identifier identifier;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;
            /// <summary>
            /// Variables start empty, like the trigger list.
            /// </summary>
            internal FSharpList<VariableIndexNode<c>> variables = FSharpList<VariableIndexNode<c>>.Empty;

            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
            public FSharpList<VariableIndexNode<c>> Variables => variables;
        }

        [Serializable]
        public partial class FormControlIndexNode<c> : IContainerIndexNode<c>, IDeclarationIndexNode<c>
        {
            /// <summary>
            /// Form controls nest through subitems in the same way as the element nodes, but the
            /// child list is read as SubControls.
            /// </summary>
            internal FSharpOption<c> context;
            internal Identifier identifier;
            internal FSharpList<PropertyIndexNode<c>> properties = FSharpList<PropertyIndexNode<c>>.Empty;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;

            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
            internal FSharpOption<int> level;
            internal FSharpList<FormControlIndexNode<c>> subitems = FSharpList<FormControlIndexNode<c>>.Empty;
            /// <summary>A missing level counts as 0.</summary>
            public int Level => level == null ? 0 : level.Value;
            /// <summary>
            /// Child controls in AddSubControl order; each append copies the current list, as in
            /// ElementIndexNode.
            /// </summary>
            public FSharpList<FormControlIndexNode<c>> SubControls => subitems;
            /// <summary>Hangs a node one level deeper under this one, keeping source order.</summary>
            public void AddSubControl(FormControlIndexNode<c> child) => subitems = ListModule.Append(subitems, FSharpList<FormControlIndexNode<c>>.Cons(child, FSharpList<FormControlIndexNode<c>>.Empty));
        }

        [Serializable]
        public partial class LabelControlIndexNode<c> : IContainerIndexNode<c>, IDeclarationIndexNode<c>
        {
            /// <summary>
            /// A label control has properties and triggers but no level and no children, so it does
            /// not nest.
            /// </summary>
            internal FSharpOption<c> context;
            internal Identifier identifier;
            internal FSharpList<PropertyIndexNode<c>> properties = FSharpList<PropertyIndexNode<c>>.Empty;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;

            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
        }

        [Serializable]
        public partial class LabelItemIndexNode<c> : IDeclarationIndexNode<c>
        {
            /// <summary>
            /// A label item keeps only a name, a context and triggers; with no properties it is not
            /// an IContainerIndexNode.
            /// </summary>
            internal FSharpOption<c> context;
            internal Identifier identifier;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;

            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
        }

        [Serializable]
        public partial class RequestFormIndexNode<c> : IContainerIndexNode<c>
        {
            /// <summary>
            /// The request form keeps its top-level controls in one list; controls below them hang
            /// in each control's SubControls.
            /// </summary>
            internal FSharpOption<c> context;
            internal FSharpList<PropertyIndexNode<c>> properties = FSharpList<PropertyIndexNode<c>>.Empty;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;
            internal FSharpList<FormControlIndexNode<c>> formControls = FSharpList<FormControlIndexNode<c>>.Empty;

            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
            public FSharpList<FormControlIndexNode<c>> FormControls => formControls;
        }

        [Serializable]
        public partial class RequestPageIndexNode<c> : IContainerIndexNode<c>
        {
            /// <summary>
            /// Like the request form, but its controls are PageControlIndexNode values and it has
            /// no nesting of its own.
            /// </summary>
            internal FSharpOption<c> context;
            internal FSharpList<PropertyIndexNode<c>> properties = FSharpList<PropertyIndexNode<c>>.Empty;
            internal FSharpList<TriggerIndexNode<c>> triggers = FSharpList<TriggerIndexNode<c>>.Empty;
            internal FSharpList<PageControlIndexNode<c>> pageControls = FSharpList<PageControlIndexNode<c>>.Empty;

            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
            public FSharpList<TriggerIndexNode<c>> Triggers => triggers;
            public FSharpList<PageControlIndexNode<c>> PageControls => pageControls;
        }
    }
}
