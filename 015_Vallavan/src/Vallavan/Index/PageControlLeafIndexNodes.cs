/*
 * Fills in the child-control and content-object members of six kinds of page control node, each of
 * which is a leaf. AddControl always answers false, so a caller trying to nest a control under one
 * of them learns it was refused, and RemoveControl does nothing. TryGetContentObject yields the
 * object a control displays: the page of a page part, or the control add-in of a user control. It
 * yields None for label, field, chart part and system part controls.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    /// <summary>
    /// An index node associated with a label control on a page or request page.
    /// </summary>
    public sealed partial class LabelControlIndexNode<c> : AbstractPageControlIndexNode<c>
    {
        /// <summary>
        /// Hands identifier and context to the base in the reverse of its own parameter order;
        /// properties and triggers are kept as given.
        /// </summary>
        internal LabelControlIndexNode(FSharpOption<c> context, Identifier id, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers)
            : base(id, context)
        {
            this.properties = properties;
            this.triggers = triggers;
        }

        /// <summary>
        /// Returning null is the F# representation of None for this option type.
        /// </summary>
        public override FSharpOption<ObjectReference> TryGetContentObject => null;

        /// <summary>A label holds no child controls, so nothing is added.</summary>
        public override bool AddControl(ConcretePositioning<PageControlIndexNode<c>> control) => false;

        /// <summary>
        /// Nothing can have been added, so there is nothing to take out.
        /// </summary>
        public override void RemoveControl(PageControlIndexNode<c> control) { }
    }

    public sealed partial class FieldControlIndexNode<c>
    {
        public override FSharpOption<ObjectReference> TryGetContentObject => null;
        /// <summary>A field holds no child controls, so nothing is added.</summary>
        public override bool AddControl(ConcretePositioning<PageControlIndexNode<c>> control) => false;
        public override void RemoveControl(PageControlIndexNode<c> control) { }
    }

    public sealed partial class ChartPartControlIndexNode<c>
    {
        public override FSharpOption<ObjectReference> TryGetContentObject => null;
        public override bool AddControl(ConcretePositioning<PageControlIndexNode<c>> control) => false;
        public override void RemoveControl(PageControlIndexNode<c> control) { }
    }

    public sealed partial class SystemPartControlIndexNode<c>
    {
        public override FSharpOption<ObjectReference> TryGetContentObject => null;
        public override bool AddControl(ConcretePositioning<PageControlIndexNode<c>> control) => false;
        public override void RemoveControl(PageControlIndexNode<c> control) { }
    }

    public sealed partial class PagePartControlIndexNode<c>
    {
        /// <summary>The page shown in the part.</summary>
        public override FSharpOption<ObjectReference> TryGetContentObject => FSharpOption<ObjectReference>.Some(poref);
        /// <summary>
        /// A page part shows a page but nests no controls, so its content object is set while
        /// adding still fails.
        /// </summary>
        public override bool AddControl(ConcretePositioning<PageControlIndexNode<c>> control) => false;
        public override void RemoveControl(PageControlIndexNode<c> control) { }
    }

    public sealed partial class PageUserControlIndexNode<c>
    {
        /// <summary>The control add-in object the user control shows.</summary>
        public override FSharpOption<ObjectReference> TryGetContentObject => FSharpOption<ObjectReference>.Some(controlObjectRef);
        public override bool AddControl(ConcretePositioning<PageControlIndexNode<c>> control) => false;
        public override void RemoveControl(PageControlIndexNode<c> control) { }
    }
}
