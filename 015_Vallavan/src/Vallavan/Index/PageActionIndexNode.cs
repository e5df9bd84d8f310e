/*
 * Represents a page's action-tree entries as a closed set of eight node kinds. Each kind is a
 * nested case class that wraps one concrete index node and stores a fixed integer tag in the
 * shared base. Every case constructor is internal, so the static New* factories are how callers
 * build a case, and Tag and the Is* properties read the tag back. Identifier, Context, Node,
 * Actions and TryCastAs match on the runtime case and forward to the wrapped item, so callers can
 * handle any kind the same way. Parent links, applied changes, Detach, Remove and Insert all cast
 * the wrapped item to AbstractPageActionIndexNode, and that cast must succeed. Equality checks
 * tags before calling IndexNodeOperations, hashing calls it directly, and text output uses F#
 * structured %A formatting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GraphTraversal;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    /// <summary>
    /// Abstract base of the union. Its constructor is internal, so only types in this assembly can
    /// derive from it. Implementing IStructuralEquatable lets F# structural equality and hashing
    /// reach the comparer-taking overloads below.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class PageActionIndexNode<c> : IEquatable<PageActionIndexNode<c>>, IStructuralEquatable, IDeclarationIndexNode<c>
    {
        /// <summary>
        /// Case discriminator, set once at construction: 0 Area, 1 Group, 2 Action, 3 ActionRef, 4
        /// CustomAction, 5 SystemAction, 6 FileUploadAction, 7 Separator. Tag, the Is* properties
        /// and both Equals overloads read it. The values match the UnionCase numbers on the
        /// factories, so reordering cases means updating both places together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Called by each nested case constructor with that case's fixed tag. The DynamicDependency
        /// attribute keeps the union's fields, properties and nested types from being trimmed away.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
        internal PageActionIndexNode(int _tag)
        {
            // Readonly, so a node never changes case after it is built.
            this._tag = _tag;
        }

        /// <summary>
        /// Factory for case 0. None of the New* factories check for null: a null item is stored as
        /// given and fails later, when a forwarding property such as Identifier dereferences it.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static PageActionIndexNode<c> NewArea(PageActionAreaIndexNode<c> item)
        {
            // Each call returns a fresh Area object. Whether two wrappers of the same item are
            // equal is decided by Equals, not by reference.
            return new PageActionIndexNode<c>.Area(item);
        }

        /// <summary>
        /// True when the tag is 0. Only Area's constructor passes 0, so this matches a type test
        /// for Area.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsArea
        {
            [DebuggerNonUserCode]
            get { return this._tag == 0; }
        }

        /// <summary>
        /// Factory for case 1. Groups, like areas, expose child actions through Actions.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static PageActionIndexNode<c> NewGroup(PageActionGroupIndexNode<c> item)
        {
            return new PageActionIndexNode<c>.Group(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsGroup
        {
            [DebuggerNonUserCode]
            get { return this._tag == 1; }
        }

        /// <summary>
        /// Factory for case 2. Inside this type the name Action means the nested case class, not
        /// the System.Action delegate.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static PageActionIndexNode<c> NewAction(PageRealActionIndexNode<c> item)
        {
            return new PageActionIndexNode<c>.Action(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsAction
        {
            [DebuggerNonUserCode]
            get { return this._tag == 2; }
        }

        /// <summary>
        /// Factory for case 3, which wraps a reference to an action rather than an action node.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static PageActionIndexNode<c> NewActionRef(ActionRefIndexNode<c> item)
        {
            return new PageActionIndexNode<c>.ActionRef(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsActionRef
        {
            [DebuggerNonUserCode]
            get { return this._tag == 3; }
        }

        /// <summary>
        /// Factory for case 4, which wraps a custom action node.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static PageActionIndexNode<c> NewCustomAction(CustomActionIndexNode<c> item)
        {
            return new PageActionIndexNode<c>.CustomAction(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsCustomAction
        {
            [DebuggerNonUserCode]
            get { return this._tag == 4; }
        }

        /// <summary>
        /// Factory for case 5, which wraps a system action node.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static PageActionIndexNode<c> NewSystemAction(SystemActionIndexNode<c> item)
        {
            return new PageActionIndexNode<c>.SystemAction(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSystemAction
        {
            [DebuggerNonUserCode]
            get { return this._tag == 5; }
        }

        /// <summary>
        /// Factory for case 6, which wraps a file upload action node.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static PageActionIndexNode<c> NewFileUploadAction(FileUploadActionIndexNode<c> item)
        {
            return new PageActionIndexNode<c>.FileUploadAction(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsFileUploadAction
        {
            [DebuggerNonUserCode]
            get { return this._tag == 6; }
        }

        /// <summary>
        /// Factory for case 7, the highest tag. A new case would take tag 8 and need an arm in
        /// every switch below.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static PageActionIndexNode<c> NewSeparator(PageActionSeparatorIndexNode<c> item)
        {
            return new PageActionIndexNode<c>.Separator(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSeparator
        {
            [DebuggerNonUserCode]
            get { return this._tag == 7; }
        }

        /// <summary>
        /// Raw tag from 0 to 7. It allows an int switch in place of a chain of type tests.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return this._tag; }
        }

        /// <summary>
        /// Supplies the text for DebuggerDisplay on this type and on every case class. It formats
        /// the node through PrintFormatToString with a different %A format string than ToString
        /// uses.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageActionIndexNode<c>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Returns the node's F# structured %+A text.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageActionIndexNode<c>, string>, Unit, string, string, PageActionIndexNode<c>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Hash for F# structural hashing. The whole computation is handed to
        /// IndexNodeOperations.HashPageActionNode with the caller's comparer; the tag is not mixed
        /// in here.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return IndexNodeOperations.HashPageActionNode<c>(comp, this, null);
        }

        /// <summary>
        /// Sealed, so no case class can drift from Equals. It routes through the comparer overload
        /// using F#'s generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with an explicit comparer. A null argument returns false.
        /// </summary>
        public bool Equals(PageActionIndexNode<c> obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // The tag check runs first and short-circuits. Nodes of different cases are never
            // equal, even when their items share an identifier, for example an Action and an
            // ActionRef; only same-case pairs reach PageActionNodesEqual.
            return this._tag == obj._tag && IndexNodeOperations.PageActionNodesEqual<c>(this, obj, comp, null);
        }

        /// <summary>
        /// A null argument or any non-union object fails the type pattern and returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is PageActionIndexNode<c> other && Equals(other, comp);
        }

        /// <summary>
        /// Public route to the explicit IIndexNode&lt;c&gt;.Context implementation below. The cast
        /// to the interface sends the call there rather than back into this property.
        /// </summary>
        public FSharpOption<c> Context
        {
            get { return ((IIndexNode<c>)this).Context; }
        }

        /// <summary>
        /// Reads the identifier field of whichever item the case wraps. The switch has no discard
        /// arm, so a runtime type outside the eight arms makes the switch expression throw.
        /// </summary>
        public Identifier Identifier
        {
            get
            {
                return this switch
                {
                    Area area => area.item.identifier,
                    Group group => group.item.identifier,
                    Action action => action.item.identifier,
                    ActionRef actionRef => actionRef.item.identifier,
                    CustomAction customAction => customAction.item.identifier,
                    SystemAction systemAction => systemAction.item.identifier,
                    FileUploadAction fileUploadAction => fileUploadAction.item.identifier,
                    Separator separator => separator.item.identifier,
                };
            }
        }

        /// <summary>
        /// Display name for the node's kind. Area has no arm of its own and falls to the discard,
        /// so it reads "Action Area". A newly added case without an arm would get the same label.
        /// </summary>
        public string Kind
        {
            get
            {
                return this switch
                {
                    Group => "Action Group",
                    Action => "Action",
                    ActionRef => "Action Reference",
                    CustomAction => "Custom Action",
                    SystemAction => "System Action",
                    FileUploadAction => "File Upload Action",
                    Separator => "Action Separator",
                    _ => "Action Area",
                };
            }
        }

        /// <summary>
        /// Returns the wrapped item typed as IIndexNode&lt;c&gt;, for code that handles index nodes
        /// without knowing the case.
        /// </summary>
        public IIndexNode<c> Node
        {
            get
            {
                return this switch
                {
                    Area area => area.item,
                    Group group => group.item,
                    Action action => action.item,
                    ActionRef actionRef => actionRef.item,
                    CustomAction customAction => customAction.item,
                    SystemAction systemAction => systemAction.item,
                    FileUploadAction fileUploadAction => fileUploadAction.item,
                    Separator separator => separator.item,
                };
            }
        }

        /// <summary>
        /// Child actions: only Area and Group forward to their wrapped item's Actions. Every other
        /// case returns an empty sequence, so callers can recurse over any node without checking
        /// its case first.
        /// </summary>
        public IEnumerable<PageActionIndexNode<c>> Actions
        {
            get
            {
                return this switch
                {
                    Area area => area.item.Actions,
                    Group group => group.item.Actions,
                    _ => SeqModule.Empty<PageActionIndexNode<c>>(),
                };
            }
        }

        /// <summary>
        /// Calls TypeOperations.tryCastAs on the wrapped item. The arms differ only in the item's
        /// static type, so T is tested against the item, never against this wrapper.
        /// </summary>
        public FSharpValueOption<T> TryCastAs<T>()
        {
            return this switch
            {
                Area area => TypeOperations.tryCastAs<T>(area.item),
                Group group => TypeOperations.tryCastAs<T>(group.item),
                Action action => TypeOperations.tryCastAs<T>(action.item),
                ActionRef actionRef => TypeOperations.tryCastAs<T>(actionRef.item),
                CustomAction customAction => TypeOperations.tryCastAs<T>(customAction.item),
                SystemAction systemAction => TypeOperations.tryCastAs<T>(systemAction.item),
                FileUploadAction fileUploadAction => TypeOperations.tryCastAs<T>(fileUploadAction.item),
                Separator separator => TypeOperations.tryCastAs<T>(separator.item),
            };
        }

        /// <summary>
        /// Precondition: the wrapped item must cast to AbstractPageActionIndexNode&lt;c&gt;,
        /// because Value is read without checking for a value. ParentAction, AppliedChanges,
        /// Detach, Remove and Insert rely on the same cast.
        /// </summary>
        public AbstractPageActionIndexNode<c> AbstractAction
        {
            get { return TryCastAs<AbstractPageActionIndexNode<c>>().Value; }
        }

        /// <summary>
        /// The parent link lives on the wrapped abstract node, not on this wrapper. Two wrappers
        /// around the same item therefore see the same parent.
        /// </summary>
        public FSharpValueOption<PageActionIndexNode<c>> ParentAction
        {
            get { return TryCastAs<AbstractPageActionIndexNode<c>>().Value.ParentAction; }
            // Writes through to the wrapped node. Detach later reads this link to find the parent
            // it must leave.
            set { TryCastAs<AbstractPageActionIndexNode<c>>().Value.ParentAction = value; }
        }

        /// <summary>
        /// Forwards to the wrapped abstract node's AppliedChanges, using the same cast as
        /// ParentAction.
        /// </summary>
        public List<PageActionChangeIndexNode<c>> AppliedChanges
        {
            get { return TryCastAs<AbstractPageActionIndexNode<c>>().Value.AppliedChanges; }
        }

        /// <summary>
        /// Unlinks this node by asking its parent wrapper to remove it. A node with no parent is
        /// left unchanged. Whether ParentAction is cleared afterwards depends on the parent node's
        /// Remove.
        /// </summary>
        public void Detach()
        {
            FSharpValueOption<PageActionIndexNode<c>> parent = TryCastAs<AbstractPageActionIndexNode<c>>().Value.ParentAction;
            // The parent is read once into a local, so the check and the call below act on the
            // same value.
            if (parent.IsSome)
            {
                // The call goes through the parent's own cast, so the parent must also meet the
                // AbstractPageActionIndexNode precondition.
                parent.Item.Remove(this);
            }
        }

        /// <summary>
        /// Removes a child by forwarding to the wrapped abstract node. Detach makes this call on
        /// the parent.
        /// </summary>
        public void Remove(PageActionIndexNode<c> control)
        {
            TryCastAs<AbstractPageActionIndexNode<c>>().Value.Remove(control);
        }

        /// <summary>
        /// Places a node according to the given positioning through the wrapped abstract node and
        /// returns its boolean result unchanged.
        /// </summary>
        public bool Insert(ConcretePositioning<PageActionIndexNode<c>> positioning)
        {
            return TryCastAs<AbstractPageActionIndexNode<c>>().Value.Insert(positioning);
        }

        /// <summary>
        /// IEquatable equality without a comparer. Null and tag handling match the comparer
        /// overload, but content comparison goes to PageActionNodesEqualEr instead.
        /// </summary>
        public bool Equals(PageActionIndexNode<c> obj)
        {
            if (obj == null)
            {
                return false;
            }
            return this._tag == obj._tag && IndexNodeOperations.PageActionNodesEqualEr<c>(this, obj, null);
        }

        /// <summary>
        /// Sealed like GetHashCode, so every case shares this definition. Non-union arguments
        /// return false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return obj is PageActionIndexNode<c> other && Equals(other);
        }

        /// <summary>
        /// Case 0, which wraps an area node. Area is one of the two cases whose Actions can be
        /// non-empty.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PageActionIndexNode<>.AreaDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Area : PageActionIndexNode<c>
        {
            /// <summary>
            /// Backing field for Item. It is internal so the base class switches can read it
            /// directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PageActionAreaIndexNode<c> item;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public PageActionAreaIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }

            /// <summary>
            /// Internal, so areas are created only through NewArea. base(0) sets the tag that
            /// IsArea tests.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            internal Area(PageActionAreaIndexNode<c> item)
                : base(0)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Debugger proxy named in Area's DebuggerTypeProxy. The debugger shows its Item property
        /// instead of the case's raw fields.
        /// </summary>
        [SpecialName]
        internal class AreaDebugView
        {
            /// <summary>
            /// Hidden from the debugger so that only Item is listed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionIndexNode<c>.Area _obj;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public PageActionAreaIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this._obj.item; }
            }

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            public AreaDebugView(PageActionIndexNode<c>.Area obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Case 1, which wraps a group node. Together with Area, it is the only case whose Actions
        /// forwards to the item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PageActionIndexNode<>.GroupDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Group : PageActionIndexNode<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PageActionGroupIndexNode<c> item;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public PageActionGroupIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }

            /// <summary>
            /// Internal, so groups are created only through NewGroup. base(1) sets the tag that
            /// IsGroup tests.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            internal Group(PageActionGroupIndexNode<c> item)
                : base(1)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Debugger proxy for Group; it exposes only the wrapped item.
        /// </summary>
        [SpecialName]
        internal class GroupDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionIndexNode<c>.Group _obj;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public PageActionGroupIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this._obj.item; }
            }

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            public GroupDebugView(PageActionIndexNode<c>.Group obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Case 2, which wraps a real action node. Within this type its name hides System.Action.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PageActionIndexNode<>.ActionDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Action : PageActionIndexNode<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PageRealActionIndexNode<c> item;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public PageRealActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }

            /// <summary>
            /// Internal, so this case is created only through NewAction. base(2) sets the tag that
            /// IsAction tests.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            internal Action(PageRealActionIndexNode<c> item)
                : base(2)
            {
                this.item = item;
            }
        }

        [SpecialName]
        internal class ActionDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionIndexNode<c>.Action _obj;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public PageRealActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this._obj.item; }
            }

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            public ActionDebugView(PageActionIndexNode<c>.Action obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Case 3, which wraps an action reference node.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PageActionIndexNode<>.ActionRefDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ActionRef : PageActionIndexNode<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ActionRefIndexNode<c> item;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public ActionRefIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }

            /// <summary>
            /// Internal, so this case is created only through NewActionRef. base(3) sets the tag
            /// that IsActionRef tests.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            internal ActionRef(ActionRefIndexNode<c> item)
                : base(3)
            {
                this.item = item;
            }
        }

        [SpecialName]
        internal class ActionRefDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionIndexNode<c>.ActionRef _obj;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public ActionRefIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this._obj.item; }
            }

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            public ActionRefDebugView(PageActionIndexNode<c>.ActionRef obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Case 4, which wraps a custom action node.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PageActionIndexNode<>.CustomActionDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CustomAction : PageActionIndexNode<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CustomActionIndexNode<c> item;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public CustomActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }

            /// <summary>
            /// Internal, so this case is created only through NewCustomAction. base(4) sets its
            /// tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            internal CustomAction(CustomActionIndexNode<c> item)
                : base(4)
            {
                this.item = item;
            }
        }

        [SpecialName]
        internal class CustomActionDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionIndexNode<c>.CustomAction _obj;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public CustomActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this._obj.item; }
            }

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            public CustomActionDebugView(PageActionIndexNode<c>.CustomAction obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Case 5, which wraps a system action node.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PageActionIndexNode<>.SystemActionDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SystemAction : PageActionIndexNode<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SystemActionIndexNode<c> item;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public SystemActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }

            /// <summary>
            /// Internal, so this case is created only through NewSystemAction. base(5) sets its
            /// tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            internal SystemAction(SystemActionIndexNode<c> item)
                : base(5)
            {
                this.item = item;
            }
        }

        [SpecialName]
        internal class SystemActionDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionIndexNode<c>.SystemAction _obj;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public SystemActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this._obj.item; }
            }

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            public SystemActionDebugView(PageActionIndexNode<c>.SystemAction obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Case 6, which wraps a file upload action node.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PageActionIndexNode<>.FileUploadActionDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class FileUploadAction : PageActionIndexNode<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FileUploadActionIndexNode<c> item;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public FileUploadActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }

            /// <summary>
            /// Internal, so this case is created only through NewFileUploadAction. base(6) sets its
            /// tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            internal FileUploadAction(FileUploadActionIndexNode<c> item)
                : base(6)
            {
                this.item = item;
            }
        }

        [SpecialName]
        internal class FileUploadActionDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionIndexNode<c>.FileUploadAction _obj;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public FileUploadActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this._obj.item; }
            }

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            public FileUploadActionDebugView(PageActionIndexNode<c>.FileUploadAction obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Case 7, which wraps a separator node. Like every case except Area and Group, its Actions
        /// is always empty.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PageActionIndexNode<>.SeparatorDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Separator : PageActionIndexNode<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PageActionSeparatorIndexNode<c> item;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public PageActionSeparatorIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }

            /// <summary>
            /// Internal, so this case is created only through NewSeparator. base(7) sets its tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            internal Separator(PageActionSeparatorIndexNode<c> item)
                : base(7)
            {
                this.item = item;
            }
        }

        [SpecialName]
        internal class SeparatorDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionIndexNode<c>.Separator _obj;
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public PageActionSeparatorIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get { return this._obj.item; }
            }

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageActionIndexNode<>))]
            public SeparatorDebugView(PageActionIndexNode<c>.Separator obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Explicit interface implementation that reads the context field of whichever item the
        /// case wraps. It has no discard arm, so an unmatched runtime type makes the switch
        /// expression throw, as in Identifier.
        /// </summary>
        FSharpOption<c> IIndexNode<c>.Context
        {
            get
            {
                return this switch
                {
                    Area area => area.item.context,
                    Group group => group.item.context,
                    Action action => action.item.context,
                    ActionRef actionRef => actionRef.item.context,
                    CustomAction customAction => customAction.item.context,
                    SystemAction systemAction => systemAction.item.context,
                    FileUploadAction fileUploadAction => fileUploadAction.item.context,
                    Separator separator => separator.item.context,
                };
            }
        }

        /// <summary>
        /// Satisfies IDeclarationIndexNode by returning the public Identifier property, so both
        /// routes give the same value.
        /// </summary>
        Identifier IDeclarationIndexNode<c>.Identifier => Identifier;
    }
}
