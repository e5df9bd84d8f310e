/*
 * Tree-node view models for XmlPort table, field and text elements and attributes, plus report
 * sections and their controls. Each node keeps its own lists of properties, triggers and,
 * depending on kind, sub-nodes, controls or expression code lines. The XmlPort nodes' Add methods
 * append to a list and clear a cached flag, and Snapshot runs Update to rebuild the visible
 * children only while that flag is clear, so the child tree lags the lists until Snapshot is
 * called. Outline writes the same lists between StartWriteOutline and StopWriteOutline, and
 * UIClone builds a fresh node from the constructor arguments under the same or a replacement
 * projection context.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public sealed partial class XmlPortTableElementViewModel : XmlPortNodeViewModel
    {
        /// <summary>
        /// Stores the identifier and object reference, then binds the node to the context as a
        /// table element. The child lists start empty and cached starts false, so the first
        /// Snapshot always runs Update.
        /// </summary>
        public XmlPortTableElementViewModel(ProjectionContextViewModel context, Identifier identifier, ObjectReference oref)
        {
            this.identifier = identifier;
            this.oref = oref;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.XmlPortTableElement);
            this.context = context;
        }

        internal ObjectReference oref;
        internal Identifier identifier;
        internal ProjectionContextViewModel context;
        /// <summary>
        /// True once Update has rebuilt the children from the current lists; every Add method
        /// resets it so the next Snapshot rebuilds.
        /// </summary>
        internal bool cached;
        /// <summary>
        /// Items keep insertion order, and both Update and Outline emit properties first, then
        /// sub-nodes, then triggers.
        /// </summary>
        internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
        internal List<XmlPortNodeViewModel> subNodes = new List<XmlPortNodeViewModel>();
        internal List<TriggerViewModel> triggers = new List<TriggerViewModel>();
        internal LazyCache<System.Windows.Controls.TextBlock> headerUI;

        public System.Windows.UIElement HeaderUI => headerUI.Value;

        public override string SyntaxName
            => OutlineNodeTypes.XmlPortTableElement.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        /// <summary>
        /// Clears the existing children before re-adding them from the lists, so repeated calls
        /// never duplicate entries. With all three lists empty the node ends with no children but
        /// is still marked cached.
        /// </summary>
        internal void Update()
        {
            ClearChildren();

            WriteDeclarations(properties);

            WriteDeclarations(subNodes);

            WriteDeclarations(triggers);

            cached = true;
        }

        /// <summary>
        /// Rebuilds only when stale: after AddProperty, the next Snapshot runs Update once, and a
        /// second Snapshot with no Add in between does nothing.
        /// </summary>
        public void Snapshot() { if (cached) { } else { Update(); } }

        public override DeclarationViewModel UIClone(
            [OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            // A null option is F#'s None, so the clone keeps this node's context; Some(ctx) places
            // it under ctx instead.
            var ctx = replaceContextOpt == null ? context : replaceContextOpt.Value;
            // Only the constructor arguments and Link carry over; the clone's property, sub-node
            // and trigger lists start empty and its cached flag is false.
            return new XmlPortTableElementViewModel(ctx, identifier, oref) { Link = Link };
        }

        public override void Outline(OutlineWriter writer)
        {
            // The items are written between StartWriteOutline and StopWriteOutline, in the same
            // order Update uses for the children.
            writer.StartWriteOutline(context, OutlineNodeType, this);

            WriteItemsOutline(writer, properties);

            WriteItemsOutline(writer, subNodes);

            WriteItemsOutline(writer, triggers);

            writer.StopWriteOutline();
        }

        /// <summary>
        /// SeqModule.ReadOnly wraps the list so callers can enumerate sub-nodes but cannot cast the
        /// sequence back to the list and change it; nodes added later through AddSubNode still show
        /// through the wrapper.
        /// </summary>
        public override IEnumerable<XmlPortNodeViewModel> SubNodes => SeqModule.ReadOnly(subNodes);

        /// <summary>
        /// Each Add method appends without a duplicate check and clears cached, leaving the visible
        /// children unchanged until the next Snapshot.
        /// </summary>
        public void AddProperty(PropertyViewModel item)
        {
            properties.Add(item);
            cached = false;
        }

        public void AddTrigger(TriggerViewModel item)
        {
            triggers.Add(item);
            cached = false;
        }

        public void AddSubNode(XmlPortNodeViewModel item)
        {
            subNodes.Add(item);
            cached = false;
        }
    }

    [Serializable]
    public sealed partial class XmlPortFieldAttributeViewModel : XmlPortNodeViewModel
    {
        /// <summary>
        /// The expression position is kept as given and exposed through ExpressionPosition; the
        /// expression's code lines arrive separately through AddExpressionCodeLine.
        /// </summary>
        public XmlPortFieldAttributeViewModel(ProjectionContextViewModel context, Identifier identifier, Position expressionPosition)
        {
            this.identifier = identifier;
            this.expressionPosition = expressionPosition;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.XmlPortFieldAttribute);
            this.context = context;
        }

        internal Identifier identifier;
        internal Position expressionPosition;
        internal ProjectionContextViewModel context;
        internal bool cached;
        /// <summary>
        /// Code lines of the attribute's expression; Update groups them under one child labelled
        /// Expression, and Outline does not write them.
        /// </summary>
        internal List<CodeLineViewModel> expCodeLines = new List<CodeLineViewModel>();
        internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
        internal List<TriggerViewModel> triggers = new List<TriggerViewModel>();
        internal LazyCache<System.Windows.Controls.TextBlock> headerUI;

        public System.Windows.UIElement HeaderUI => headerUI.Value;

        public override string SyntaxName
            => OutlineNodeTypes.XmlPortFieldAttribute.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        /// <summary>
        /// The name is derived from the identifier on each read rather than stored.
        /// </summary>
        public string Name => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(identifier);

        public Position ExpressionPosition => expressionPosition;

        internal void Update(bool includeSyntaxType)
        {
            ClearChildren();

            // The Expression group is added only when there is at least one code line, so an
            // attribute without lines gets no empty group. For example, two lines yield one group
            // child holding both, followed by the properties and then the triggers.
            if (expCodeLines.Count > 0)
            {
                // A new group is built on each rebuild; ClearChildren has already dropped the
                // previous one, so lines added since the last Snapshot are included exactly once.
                var super = new SuperViewModel(context, "Expression");
                foreach (var item in expCodeLines) { super.AddChild(item); }
                AddChild(super);
            }

            WriteDeclarations(properties);

            WriteDeclarations(triggers);

            cached = true;
        }

        /// <summary>
        /// Same stale-only rebuild as the table element, going through Update with false.
        /// </summary>
        public void Snapshot() { if (cached) { } else { Update(false); } }

        public override DeclarationViewModel UIClone(
            [OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var ctx = replaceContextOpt == null ? context : replaceContextOpt.Value;
            // The clone gets the same identifier and expression position, but none of the code
            // lines, properties or triggers.
            return new XmlPortFieldAttributeViewModel(ctx, identifier, expressionPosition) { Link = Link };
        }

        /// <summary>
        /// Only properties and triggers are written; this node kind holds no sub-nodes.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);

            WriteItemsOutline(writer, properties);

            WriteItemsOutline(writer, triggers);

            writer.StopWriteOutline();
        }

        /// <summary>
        /// A field attribute never has child XmlPort nodes, so SubNodes is always an empty
        /// sequence.
        /// </summary>
        public override IEnumerable<XmlPortNodeViewModel> SubNodes => SeqModule.Empty<XmlPortNodeViewModel>();

        /// <summary>
        /// Adding a line clears cached because it changes the Expression group that Update builds.
        /// </summary>
        public void AddExpressionCodeLine(CodeLineViewModel codeLineViewModel)
        {
            expCodeLines.Add(codeLineViewModel);
            cached = false;
        }

        public void AddProperty(PropertyViewModel item)
        {
            properties.Add(item);
            cached = false;
        }

        public void AddTrigger(TriggerViewModel item)
        {
            triggers.Add(item);
            cached = false;
        }
    }

    [Serializable]
    public sealed partial class XmlPortTextAttributeViewModel : XmlPortNodeViewModel
    {
        /// <summary>
        /// Text attributes carry no expression position or code lines, so only the identifier is
        /// stored besides the context.
        /// </summary>
        public XmlPortTextAttributeViewModel(ProjectionContextViewModel context, Identifier identifier)
        {
            this.identifier = identifier;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.XmlPortTextAttribute);
            this.context = context;
        }

        internal Identifier identifier;
        internal ProjectionContextViewModel context;
        internal bool cached;
        internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
        internal List<TriggerViewModel> triggers = new List<TriggerViewModel>();
        internal LazyCache<System.Windows.Controls.TextBlock> headerUI;

        public System.Windows.UIElement HeaderUI => headerUI.Value;

        public override string SyntaxName
            => OutlineNodeTypes.XmlPortTextAttribute.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(identifier);

        /// <summary>
        /// Children are rebuilt as properties followed by triggers, with no expression group for
        /// this node kind.
        /// </summary>
        internal void Update()
        {
            ClearChildren();

            WriteDeclarations(properties);

            WriteDeclarations(triggers);

            cached = true;
        }

        /// <summary>
        /// Rebuilds only when an Add call has cleared cached since the last Update.
        /// </summary>
        public void Snapshot() { if (cached) { } else { Update(); } }

        public override DeclarationViewModel UIClone(
            [OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var ctx = replaceContextOpt == null ? context : replaceContextOpt.Value;
            // Only the identifier, context and Link carry over to the clone.
            return new XmlPortTextAttributeViewModel(ctx, identifier) { Link = Link };
        }

        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);

            WriteItemsOutline(writer, properties);

            WriteItemsOutline(writer, triggers);

            writer.StopWriteOutline();
        }

        /// <summary>
        /// Text attributes have no nested nodes, so the sequence is always empty.
        /// </summary>
        public override IEnumerable<XmlPortNodeViewModel> SubNodes => SeqModule.Empty<XmlPortNodeViewModel>();

        public void AddProperty(PropertyViewModel item)
        {
            properties.Add(item);
            cached = false;
        }

        public void AddTrigger(TriggerViewModel item)
        {
            triggers.Add(item);
            cached = false;
        }
    }

    [Serializable]
    public sealed partial class XmlPortFieldElementViewModel : XmlPortNodeViewModel
    {
        /// <summary>
        /// Binds as a field element. Unlike the field attribute, this node kind can also hold
        /// nested XmlPort nodes added through AddSubNode.
        /// </summary>
        public XmlPortFieldElementViewModel(ProjectionContextViewModel context, Identifier identifier, Position expressionPosition)
        {
            this.identifier = identifier;
            this.expressionPosition = expressionPosition;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.XmlPortFieldElement);
            this.context = context;
        }

        internal Identifier identifier;
        internal Position expressionPosition;
        internal ProjectionContextViewModel context;
        internal bool cached;
        internal List<CodeLineViewModel> expCodeLines = new List<CodeLineViewModel>();
        internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
        internal List<XmlPortNodeViewModel> subNodes = new List<XmlPortNodeViewModel>();
        internal List<TriggerViewModel> triggers = new List<TriggerViewModel>();

        public string Name => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(identifier);

        public override string SyntaxName
             => OutlineNodeTypes.XmlPortFieldElement.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public Position ExpressionPosition => expressionPosition;

        /// <summary>
        /// Exposes the nested nodes read-only; the list itself stays writable only through
        /// AddSubNode.
        /// </summary>
        public override IEnumerable<XmlPortNodeViewModel> SubNodes => SeqModule.ReadOnly(subNodes);

        /// <summary>
        /// Child order after a rebuild is the Expression group (only when there are code lines),
        /// then properties, sub-nodes and triggers.
        /// </summary>
        internal void Update()
        {
            ClearChildren();

            if (expCodeLines.Count > 0)
            {
                var super = new SuperViewModel(context, "Expression");
                foreach (var item in expCodeLines) { super.AddChild(item); }
                AddChild(super);
            }

            WriteDeclarations(properties);

            WriteDeclarations(subNodes);

            WriteDeclarations(triggers);

            cached = true;
        }

        /// <summary>
        /// A node whose lists have not changed since the last Update is left untouched.
        /// </summary>
        public void Snapshot() { if (cached) { } else { Update(); } }

        public override DeclarationViewModel UIClone(
            [OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var ctx = replaceContextOpt == null ? context : replaceContextOpt.Value;
            // The clone starts with empty code-line, property, sub-node and trigger lists.
            return new XmlPortFieldElementViewModel(ctx, identifier, expressionPosition) { Link = Link };
        }

        /// <summary>
        /// Expression code lines are not part of the outline; only properties, sub-nodes and
        /// triggers are written, in that order.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);

            WriteItemsOutline(writer, properties);

            WriteItemsOutline(writer, subNodes);

            WriteItemsOutline(writer, triggers);

            writer.StopWriteOutline();
        }

        /// <summary>
        /// Adding a code line clears cached because it changes the Expression group built in
        /// Update.
        /// </summary>
        public void AddExpressionCodeLine(CodeLineViewModel codeLineViewModel)
        {
            expCodeLines.Add(codeLineViewModel);
            cached = false;
        }

        public void AddProperty(PropertyViewModel item)
        {
            properties.Add(item);
            cached = false;
        }

        public void AddTrigger(TriggerViewModel item)
        {
            triggers.Add(item);
            cached = false;
        }

        public void AddSubNode(XmlPortNodeViewModel item)
        {
            subNodes.Add(item);
            cached = false;
        }
    }

    [Serializable]
    public sealed partial class XmlPortTextElementViewModel : XmlPortNodeViewModel
    {
        /// <summary>
        /// Text elements store only an identifier and context, but unlike text attributes they may
        /// hold nested nodes.
        /// </summary>
        public XmlPortTextElementViewModel(ProjectionContextViewModel context, Identifier identifier)
        {
            this.identifier = identifier;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.XmlPortTextElement);
            this.context = context;
        }

        internal Identifier identifier;
        internal ProjectionContextViewModel context;
        internal bool cached;
        internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
        internal List<XmlPortNodeViewModel> subNodes = new List<XmlPortNodeViewModel>();
        internal List<TriggerViewModel> triggers = new List<TriggerViewModel>();
        internal LazyCache<System.Windows.Controls.TextBlock> headerUI;

        public System.Windows.UIElement HeaderUI => headerUI.Value;

        public override string SyntaxName
            => OutlineNodeTypes.XmlPortTextElement.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(identifier);

        public override IEnumerable<XmlPortNodeViewModel> SubNodes => SeqModule.ReadOnly(subNodes);

        /// <summary>
        /// Children are rebuilt as properties, then sub-nodes, then triggers, with no expression
        /// group.
        /// </summary>
        internal void Update()
        {
            ClearChildren();

            WriteDeclarations(properties);

            WriteDeclarations(subNodes);

            WriteDeclarations(triggers);

            cached = true;
        }

        public void Snapshot() { if (cached) { } else { Update(); } }

        public override DeclarationViewModel UIClone(
            [OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var ctx = replaceContextOpt == null ? context : replaceContextOpt.Value;
            // The clone carries the identifier, context and Link, with empty lists.
            return new XmlPortTextElementViewModel(ctx, identifier) { Link = Link };
        }

        /// <summary>
        /// Writes properties, sub-nodes and triggers inside this node's outline entry.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);

            WriteItemsOutline(writer, properties);

            WriteItemsOutline(writer, subNodes);

            WriteItemsOutline(writer, triggers);

            writer.StopWriteOutline();
        }

        public void AddProperty(PropertyViewModel item)
        {
            properties.Add(item);
            cached = false;
        }

        public void AddTrigger(TriggerViewModel item)
        {
            triggers.Add(item);
            cached = false;
        }

        public void AddSubNode(XmlPortNodeViewModel item)
        {
            subNodes.Add(item);
            cached = false;
        }
    }

    [Serializable]
    public sealed partial class SectionViewModel : DeclarationViewModel
    {
        /// <summary>
        /// A section is identified by a plain name string rather than a syntax identifier, and its
        /// children are kept as properties, controls and triggers.
        /// </summary>
        internal string name;
        internal ProjectionContextViewModel context;
        internal List<PropertyViewModel> properties = new List<PropertyViewModel>();
        internal List<SectionControlViewModel> controls = new List<SectionControlViewModel>();
        internal List<TriggerViewModel> triggers = new List<TriggerViewModel>();
        internal bool cached;

        /// <summary>
        /// The context is assigned to this class's own field and, through the casts, to the
        /// same-named fields of ObjectElementViewModel and DeclarationViewModel, because this
        /// class's field hides theirs and a plain assignment would reach only its own.
        /// </summary>
        public SectionViewModel(ProjectionContextViewModel context, string name)
        {
            this.context = context;
            this.name = name;
            ((ObjectElementViewModel)this).context = context;
            ((DeclarationViewModel)this).context = context;
            // Sections make no Rendering.BindDeclaration call; their node type is set directly
            // through defaultNodeType.
            this.defaultNodeType = OutlineNodeTypes.ReportSection;
        }

        public string Name => name;

        /// <summary>
        /// The label is the name exactly as passed to the constructor.
        /// </summary>
        public override string Label => name;

        /// <summary>
        /// Writes properties, then controls, then triggers inside the section's outline entry.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);
            WriteItemsOutline(writer, properties);
            WriteItemsOutline(writer, controls);
            WriteItemsOutline(writer, triggers);
            writer.StopWriteOutline();
        }

        public override DeclarationViewModel UIClone(
            [OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var ctx = replaceContextOpt == null ? context : replaceContextOpt.Value;
            // The clone is built from the name alone, so it keeps neither the lists nor Link.
            return new SectionViewModel(ctx, name);
        }
    }

    [Serializable]
    public sealed partial class SectionControlViewModel : DeclarationViewModel
    {
        /// <summary>
        /// A control under a report section, holding only a name and a property list.
        /// </summary>
        internal string name;
        internal ProjectionContextViewModel context;
        internal bool cached;
        internal List<PropertyViewModel> properties = new List<PropertyViewModel>();

        /// <summary>
        /// Sets the context on this class and both base levels in the same way as SectionViewModel,
        /// and uses the report-section-control node type.
        /// </summary>
        public SectionControlViewModel(ProjectionContextViewModel context, string name)
        {
            this.context = context;
            this.name = name;
            ((ObjectElementViewModel)this).context = context;
            ((DeclarationViewModel)this).context = context;
            this.defaultNodeType = OutlineNodeTypes.ReportSectionControl;
        }

        public string Name => name;

        public override string Label => name;

        /// <summary>
        /// A control writes only its properties inside its own outline entry.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);
            WriteItemsOutline(writer, properties);
            writer.StopWriteOutline();
        }

        public override DeclarationViewModel UIClone(
            [OptionalArgument] Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var ctx = replaceContextOpt == null ? context : replaceContextOpt.Value;
            // The clone keeps the name and context, but not the properties or Link.
            return new SectionControlViewModel(ctx, name);
        }
    }
}
