/*
 * Gives many syntax node kinds (page actions, views, data sets, keys, fields, field groups, and
 * page, page-extension and table bodies) a curried two-stage function that takes a node and
 * returns a transformation of some state of type T. In every pair here, the mapper class ignores
 * the node it receives and returns a shared identity function, and that identity returns the state
 * it is given unchanged. So mapper.Invoke(node).Invoke(state) yields state itself, and folding any
 * of these nodes into an accumulated value leaves that value exactly as it was. No class keeps
 * instance fields; each exposes one static instance per closed type T.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class ContextBuilder
    {
        /// <summary>
        /// Curried function from a PageActions node to a T-to-T step. It is the outer stage of a
        /// pair, and PageActionsIdentity below is the inner stage. Because Invoke never reads its
        /// argument, any PageActions value, null included, produces the same result.
        /// </summary>
        [Serializable]
        internal sealed class PageActionsMapper<T> : FSharpFunc<PageActions, FSharpFunc<T, T>>
        {
            internal PageActionsMapper()
            {
            }

            /// <summary>
            /// The parameter is there only to match the FSharpFunc signature. No member of it is
            /// touched, so the size or content of the node has no effect on the work done here.
            /// </summary>
            public override FSharpFunc<T, T> Invoke(PageActions pageActions)
            {
                // Returns the shared identity rather than building a new object. Two calls with
                // different nodes therefore give reference-equal functions, and a consumer
                // comparing the returned functions cannot tell which node produced them.
                return PageActionsIdentity<T>.PageActionsIdentityInstance;
            }

            /// <summary>
            /// There is one instance per closed type T. PageActionsMapper&lt;int&gt; and
            /// PageActionsMapper&lt;string&gt; each get their own, created when that closed generic
            /// type is initialized and then reused by every caller.
            /// </summary>
            internal static readonly PageActionsMapper<T> PageActionsMapperInstance = new PageActionsMapper<T>();
        }

        /// <summary>
        /// Inner stage of the PageActions pair: a T-to-T function that passes its input through
        /// untouched.
        /// </summary>
        [Serializable]
        internal sealed class PageActionsIdentity<T> : FSharpFunc<T, T>
        {
            internal PageActionsIdentity()
            {
            }

            /// <summary>
            /// Returns x as given. For a reference type T the very same object comes back, not a
            /// copy, and a null input comes back as null. For example, with T as int, Invoke(7)
            /// yields 7.
            /// </summary>
            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly PageActionsIdentity<T> PageActionsIdentityInstance = new PageActionsIdentity<T>();
        }

        /// <summary>
        /// The same two-stage shape for a single PageAction node. The mapper ignores the action and
        /// returns PageActionIdentity, so applying it to any action and then to a state s yields s.
        /// </summary>
        [Serializable]
        internal sealed class PageActionMapper<T> : FSharpFunc<PageAction, FSharpFunc<T, T>>
        {
            internal PageActionMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(PageAction pageAction)
            {
                return PageActionIdentity<T>.PageActionIdentityInstance;
            }

            internal static readonly PageActionMapper<T> PageActionMapperInstance = new PageActionMapper<T>();
        }

        /// <summary>
        /// Inner stage for PageAction. It holds no fields, so handing the one static instance out
        /// from every call cannot let one caller's use affect another's result.
        /// </summary>
        [Serializable]
        internal sealed class PageActionIdentity<T> : FSharpFunc<T, T>
        {
            internal PageActionIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly PageActionIdentity<T> PageActionIdentityInstance = new PageActionIdentity<T>();
        }

        /// <summary>
        /// Mapper for PageActionArea nodes. Traced: PageActionAreaMapperInstance.Invoke(area) gives
        /// PageActionAreaIdentityInstance, whose Invoke(state) gives state, so an area adds nothing
        /// to T.
        /// </summary>
        [Serializable]
        internal sealed class PageActionAreaMapper<T> : FSharpFunc<PageActionArea, FSharpFunc<T, T>>
        {
            internal PageActionAreaMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(PageActionArea pageActionArea)
            {
                return PageActionAreaIdentity<T>.PageActionAreaIdentityInstance;
            }

            internal static readonly PageActionAreaMapper<T> PageActionAreaMapperInstance = new PageActionAreaMapper<T>();
        }

        [Serializable]
        internal sealed class PageActionAreaIdentity<T> : FSharpFunc<T, T>
        {
            internal PageActionAreaIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly PageActionAreaIdentity<T> PageActionAreaIdentityInstance = new PageActionAreaIdentity<T>();
        }

        /// <summary>
        /// Mapper for ConcretePageAction. It returns the same identity for every action, so actions
        /// of different kinds look alike to whatever consumes the result.
        /// </summary>
        [Serializable]
        internal sealed class ConcretePageActionMapper<T> : FSharpFunc<ConcretePageAction, FSharpFunc<T, T>>
        {
            internal ConcretePageActionMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(ConcretePageAction concretePageAction)
            {
                return ConcretePageActionIdentity<T>.ConcretePageActionIdentityInstance;
            }

            internal static readonly ConcretePageActionMapper<T> ConcretePageActionMapperInstance = new ConcretePageActionMapper<T>();
        }

        /// <summary>
        /// Identity paired with ConcretePageActionMapper; only that mapper's Invoke reads its
        /// static instance in the code shown.
        /// </summary>
        [Serializable]
        internal sealed class ConcretePageActionIdentity<T> : FSharpFunc<T, T>
        {
            internal ConcretePageActionIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly ConcretePageActionIdentity<T> ConcretePageActionIdentityInstance = new ConcretePageActionIdentity<T>();
        }

        /// <summary>
        /// Mapper for ConcreteActionChange. Its result does not depend on the change passed in, so
        /// a sequence of such changes folded over a state returns the starting state.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteActionChangeMapper<T> : FSharpFunc<ConcreteActionChange, FSharpFunc<T, T>>
        {
            internal ConcreteActionChangeMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(ConcreteActionChange concreteActionChange)
            {
                return ConcreteActionChangeIdentity<T>.ConcreteActionChangeIdentityInstance;
            }

            internal static readonly ConcreteActionChangeMapper<T> ConcreteActionChangeMapperInstance = new ConcreteActionChangeMapper<T>();
        }

        [Serializable]
        internal sealed class ConcreteActionChangeIdentity<T> : FSharpFunc<T, T>
        {
            internal ConcreteActionChangeIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly ConcreteActionChangeIdentity<T> ConcreteActionChangeIdentityInstance = new ConcreteActionChangeIdentity<T>();
        }

        /// <summary>
        /// Mapper over a four-item tuple of Identifier, Property, optional PageExtensionLayout and
        /// a Position array. None of Item1 to Item4 is read. A None option, which F# represents as
        /// null, or a default ImmutableArray, whose members would throw if touched, goes through
        /// without error.
        /// </summary>
        [Serializable]
        internal sealed class PagePropertiesTupleMapper<T> : FSharpFunc<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, FSharpFunc<T, T>>
        {
            internal PagePropertiesTupleMapper()
            {
            }

            /// <summary>
            /// The tuple arrives as a single System.Tuple value, so this remains a one-argument
            /// function at its first stage even though the data has four parts.
            /// </summary>
            public override FSharpFunc<T, T> Invoke(Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>> pageProperties)
            {
                return PagePropertiesTupleIdentity<T>.PagePropertiesTupleIdentityInstance;
            }

            internal static readonly PagePropertiesTupleMapper<T> PagePropertiesTupleMapperInstance = new PagePropertiesTupleMapper<T>();
        }

        /// <summary>
        /// Inner stage for the page-properties tuple: returns its T argument unchanged.
        /// </summary>
        [Serializable]
        internal sealed class PagePropertiesTupleIdentity<T> : FSharpFunc<T, T>
        {
            internal PagePropertiesTupleIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly PagePropertiesTupleIdentity<T> PagePropertiesTupleIdentityInstance = new PagePropertiesTupleIdentity<T>();
        }

        /// <summary>
        /// Mapper for AnalysisView nodes. It returns AnalysisViewIdentity whatever view is passed
        /// in.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewMapper<T> : FSharpFunc<AnalysisView, FSharpFunc<T, T>>
        {
            internal AnalysisViewMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(AnalysisView analysisView)
            {
                return AnalysisViewIdentity<T>.AnalysisViewIdentityInstance;
            }

            internal static readonly AnalysisViewMapper<T> AnalysisViewMapperInstance = new AnalysisViewMapper<T>();
        }

        /// <summary>
        /// Identity for AnalysisView. Its Invoke is the only step that sees the state, and it hands
        /// the state back as received.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewIdentity<T> : FSharpFunc<T, T>
        {
            internal AnalysisViewIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly AnalysisViewIdentity<T> AnalysisViewIdentityInstance = new AnalysisViewIdentity<T>();
        }

        /// <summary>
        /// Mapper for ConcreteViewChange. It follows the pattern of the action-change mapper above:
        /// the change is ignored and the paired identity is returned.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteViewChangeMapper<T> : FSharpFunc<ConcreteViewChange, FSharpFunc<T, T>>
        {
            internal ConcreteViewChangeMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(ConcreteViewChange concreteViewChange)
            {
                return ConcreteViewChangeIdentity<T>.ConcreteViewChangeIdentityInstance;
            }

            internal static readonly ConcreteViewChangeMapper<T> ConcreteViewChangeMapperInstance = new ConcreteViewChangeMapper<T>();
        }

        [Serializable]
        internal sealed class ConcreteViewChangeIdentity<T> : FSharpFunc<T, T>
        {
            internal ConcreteViewChangeIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly ConcreteViewChangeIdentity<T> ConcreteViewChangeIdentityInstance = new ConcreteViewChangeIdentity<T>();
        }

        /// <summary>
        /// Mapper for ControlChange. The argument is discarded, so mapping an empty set of control
        /// changes and mapping many of them give the same state.
        /// </summary>
        [Serializable]
        internal sealed class ControlChangeMapper<T> : FSharpFunc<ControlChange, FSharpFunc<T, T>>
        {
            internal ControlChangeMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(ControlChange controlChange)
            {
                return ControlChangeIdentity<T>.ControlChangeIdentityInstance;
            }

            internal static readonly ControlChangeMapper<T> ControlChangeMapperInstance = new ControlChangeMapper<T>();
        }

        [Serializable]
        internal sealed class ControlChangeIdentity<T> : FSharpFunc<T, T>
        {
            internal ControlChangeIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly ControlChangeIdentity<T> ControlChangeIdentityInstance = new ControlChangeIdentity<T>();
        }

        /// <summary>
        /// Mapper for ActionChange, kept separate from ConcreteActionChangeMapper because it is
        /// typed on a different node class; both behave identically.
        /// </summary>
        [Serializable]
        internal sealed class ActionChangeMapper<T> : FSharpFunc<ActionChange, FSharpFunc<T, T>>
        {
            internal ActionChangeMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(ActionChange actionChange)
            {
                return ActionChangeIdentity<T>.ActionChangeIdentityInstance;
            }

            internal static readonly ActionChangeMapper<T> ActionChangeMapperInstance = new ActionChangeMapper<T>();
        }

        [Serializable]
        internal sealed class ActionChangeIdentity<T> : FSharpFunc<T, T>
        {
            internal ActionChangeIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly ActionChangeIdentity<T> ActionChangeIdentityInstance = new ActionChangeIdentity<T>();
        }

        /// <summary>
        /// Mapper for ViewChange, returning ViewChangeIdentity regardless of input.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangeMapper<T> : FSharpFunc<ViewChange, FSharpFunc<T, T>>
        {
            internal ViewChangeMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(ViewChange viewChange)
            {
                return ViewChangeIdentity<T>.ViewChangeIdentityInstance;
            }

            internal static readonly ViewChangeMapper<T> ViewChangeMapperInstance = new ViewChangeMapper<T>();
        }

        [Serializable]
        internal sealed class ViewChangeIdentity<T> : FSharpFunc<T, T>
        {
            internal ViewChangeIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly ViewChangeIdentity<T> ViewChangeIdentityInstance = new ViewChangeIdentity<T>();
        }

        /// <summary>
        /// Mapper for AnalysisViewChange. Like the others, it never inspects the change.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewChangeMapper<T> : FSharpFunc<AnalysisViewChange, FSharpFunc<T, T>>
        {
            internal AnalysisViewChangeMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(AnalysisViewChange analysisViewChange)
            {
                return AnalysisViewChangeIdentity<T>.AnalysisViewChangeIdentityInstance;
            }

            internal static readonly AnalysisViewChangeMapper<T> AnalysisViewChangeMapperInstance = new AnalysisViewChangeMapper<T>();
        }

        [Serializable]
        internal sealed class AnalysisViewChangeIdentity<T> : FSharpFunc<T, T>
        {
            internal AnalysisViewChangeIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly AnalysisViewChangeIdentity<T> AnalysisViewChangeIdentityInstance = new AnalysisViewChangeIdentity<T>();
        }

        /// <summary>
        /// Mapper over a page body of six items: Property, optional PageLayout, optional
        /// PageActions, optional PageViews, optional AnalysisViews, and a nested tuple of a
        /// variable-declaration list, a procedure, an event and positions. PageActions has its own
        /// mapper in this class, but this mapper does not call it. It returns
        /// PageLayoutsTupleIdentity directly, so nothing inside the body is visited.
        /// </summary>
        [Serializable]
        internal sealed class PageLayoutsTupleMapper<T> : FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<T, T>>
        {
            internal PageLayoutsTupleMapper()
            {
            }

            /// <summary>
            /// Item6 of pageBody is itself a four-item tuple; its positions would sit at
            /// pageBody.Item6.Item4. Neither level is read here.
            /// </summary>
            public override FSharpFunc<T, T> Invoke(Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> pageBody)
            {
                return PageLayoutsTupleIdentity<T>.PageLayoutsTupleIdentityInstance;
            }

            internal static readonly PageLayoutsTupleMapper<T> PageLayoutsTupleMapperInstance = new PageLayoutsTupleMapper<T>();
        }

        /// <summary>
        /// Identity for page bodies. With T as a list, the list object passed in is the one
        /// returned, with no items added or removed.
        /// </summary>
        [Serializable]
        internal sealed class PageLayoutsTupleIdentity<T> : FSharpFunc<T, T>
        {
            internal PageLayoutsTupleIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly PageLayoutsTupleIdentity<T> PageLayoutsTupleIdentityInstance = new PageLayoutsTupleIdentity<T>();
        }

        /// <summary>
        /// Counterpart of PageLayoutsTupleMapper for page extensions. The outer item types are the
        /// extension forms (PageExtensionLayout, PageExtensionActions, PageExtensionViews,
        /// PageExtensionAnalysisViews), the nested tuple has the same shape, and the behaviour is
        /// the same: the body is ignored.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionLayoutsTupleMapper<T> : FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<T, T>>
        {
            internal PageExtensionLayoutsTupleMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> pageExtensionBody)
            {
                return PageExtensionLayoutsTupleIdentity<T>.PageExtensionLayoutsTupleIdentityInstance;
            }

            internal static readonly PageExtensionLayoutsTupleMapper<T> PageExtensionLayoutsTupleMapperInstance = new PageExtensionLayoutsTupleMapper<T>();
        }

        [Serializable]
        internal sealed class PageExtensionLayoutsTupleIdentity<T> : FSharpFunc<T, T>
        {
            internal PageExtensionLayoutsTupleIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly PageExtensionLayoutsTupleIdentity<T> PageExtensionLayoutsTupleIdentityInstance = new PageExtensionLayoutsTupleIdentity<T>();
        }

        /// <summary>
        /// Mapper for DataSetChange. It returns DataSetChangeIdentity without reading the change.
        /// </summary>
        [Serializable]
        internal sealed class DataSetChangeMapper<T> : FSharpFunc<DataSetChange, FSharpFunc<T, T>>
        {
            internal DataSetChangeMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(DataSetChange dataSetChange)
            {
                return DataSetChangeIdentity<T>.DataSetChangeIdentityInstance;
            }

            internal static readonly DataSetChangeMapper<T> DataSetChangeMapperInstance = new DataSetChangeMapper<T>();
        }

        [Serializable]
        internal sealed class DataSetChangeIdentity<T> : FSharpFunc<T, T>
        {
            internal DataSetChangeIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly DataSetChangeIdentity<T> DataSetChangeIdentityInstance = new DataSetChangeIdentity<T>();
        }

        /// <summary>
        /// Mapper for ConcreteDataSetChange, separate from the DataSetChange mapper only by its
        /// parameter type.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteDataSetChangeMapper<T> : FSharpFunc<ConcreteDataSetChange, FSharpFunc<T, T>>
        {
            internal ConcreteDataSetChangeMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(ConcreteDataSetChange concreteDataSetChange)
            {
                return ConcreteDataSetChangeIdentity<T>.ConcreteDataSetChangeIdentityInstance;
            }

            internal static readonly ConcreteDataSetChangeMapper<T> ConcreteDataSetChangeMapperInstance = new ConcreteDataSetChangeMapper<T>();
        }

        [Serializable]
        internal sealed class ConcreteDataSetChangeIdentity<T> : FSharpFunc<T, T>
        {
            internal ConcreteDataSetChangeIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly ConcreteDataSetChangeIdentity<T> ConcreteDataSetChangeIdentityInstance = new ConcreteDataSetChangeIdentity<T>();
        }

        /// <summary>
        /// Mapper for a single Key. KeysMapper below does not delegate to it, so this one is used
        /// only where a caller maps Key nodes directly.
        /// </summary>
        [Serializable]
        internal sealed class KeyMapper<T> : FSharpFunc<Key, FSharpFunc<T, T>>
        {
            internal KeyMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(Key key)
            {
                return KeyIdentity<T>.KeyIdentityInstance;
            }

            internal static readonly KeyMapper<T> KeyMapperInstance = new KeyMapper<T>();
        }

        [Serializable]
        internal sealed class KeyIdentity<T> : FSharpFunc<T, T>
        {
            internal KeyIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly KeyIdentity<T> KeyIdentityInstance = new KeyIdentity<T>();
        }

        /// <summary>
        /// Mapper for a Keys collection. It ignores every key in it, so a table with no keys and
        /// one with many contribute the same nothing to T.
        /// </summary>
        [Serializable]
        internal sealed class KeysMapper<T> : FSharpFunc<Keys, FSharpFunc<T, T>>
        {
            internal KeysMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(Keys keys)
            {
                return KeysIdentity<T>.KeysIdentityInstance;
            }

            internal static readonly KeysMapper<T> KeysMapperInstance = new KeysMapper<T>();
        }

        [Serializable]
        internal sealed class KeysIdentity<T> : FSharpFunc<T, T>
        {
            internal KeysIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly KeysIdentity<T> KeysIdentityInstance = new KeysIdentity<T>();
        }

        /// <summary>
        /// Mapper for a Field node, returning FieldIdentity for any field.
        /// </summary>
        [Serializable]
        internal sealed class FieldMapper<T> : FSharpFunc<Field, FSharpFunc<T, T>>
        {
            internal FieldMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(Field field)
            {
                return FieldIdentity<T>.FieldIdentityInstance;
            }

            internal static readonly FieldMapper<T> FieldMapperInstance = new FieldMapper<T>();
        }

        [Serializable]
        internal sealed class FieldIdentity<T> : FSharpFunc<T, T>
        {
            internal FieldIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly FieldIdentity<T> FieldIdentityInstance = new FieldIdentity<T>();
        }

        /// <summary>
        /// Mapper for SystemField, typed apart from Field but with the same pass-through result.
        /// </summary>
        [Serializable]
        internal sealed class SystemFieldMapper<T> : FSharpFunc<SystemField, FSharpFunc<T, T>>
        {
            internal SystemFieldMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(SystemField systemField)
            {
                return SystemFieldIdentity<T>.SystemFieldIdentityInstance;
            }

            internal static readonly SystemFieldMapper<T> SystemFieldMapperInstance = new SystemFieldMapper<T>();
        }

        [Serializable]
        internal sealed class SystemFieldIdentity<T> : FSharpFunc<T, T>
        {
            internal SystemFieldIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly SystemFieldIdentity<T> SystemFieldIdentityInstance = new SystemFieldIdentity<T>();
        }

        /// <summary>
        /// Mapper for a Fields collection. FieldMapper is not called per element; the collection is
        /// discarded as a whole.
        /// </summary>
        [Serializable]
        internal sealed class FieldsMapper<T> : FSharpFunc<Fields, FSharpFunc<T, T>>
        {
            internal FieldsMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(Fields fields)
            {
                return FieldsIdentity<T>.FieldsIdentityInstance;
            }

            internal static readonly FieldsMapper<T> FieldsMapperInstance = new FieldsMapper<T>();
        }

        [Serializable]
        internal sealed class FieldsIdentity<T> : FSharpFunc<T, T>
        {
            internal FieldsIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly FieldsIdentity<T> FieldsIdentityInstance = new FieldsIdentity<T>();
        }

        /// <summary>
        /// Mapper for one FieldGroup, returning FieldGroupIdentity.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupMapper<T> : FSharpFunc<FieldGroup, FSharpFunc<T, T>>
        {
            internal FieldGroupMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(FieldGroup fieldGroup)
            {
                return FieldGroupIdentity<T>.FieldGroupIdentityInstance;
            }

            internal static readonly FieldGroupMapper<T> FieldGroupMapperInstance = new FieldGroupMapper<T>();
        }

        [Serializable]
        internal sealed class FieldGroupIdentity<T> : FSharpFunc<T, T>
        {
            internal FieldGroupIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly FieldGroupIdentity<T> FieldGroupIdentityInstance = new FieldGroupIdentity<T>();
        }

        /// <summary>
        /// Mapper for FieldGroups. A table body may carry these as an option, but this mapper is
        /// typed on FieldGroups itself, so it is only reached when a caller has a value to pass in.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupsMapper<T> : FSharpFunc<FieldGroups, FSharpFunc<T, T>>
        {
            internal FieldGroupsMapper()
            {
            }

            public override FSharpFunc<T, T> Invoke(FieldGroups fieldGroups)
            {
                return FieldGroupsIdentity<T>.FieldGroupsIdentityInstance;
            }

            internal static readonly FieldGroupsMapper<T> FieldGroupsMapperInstance = new FieldGroupsMapper<T>();
        }

        [Serializable]
        internal sealed class FieldGroupsIdentity<T> : FSharpFunc<T, T>
        {
            internal FieldGroupsIdentity()
            {
            }

            public override T Invoke(T x)
            {
                return x;
            }

            internal static readonly FieldGroupsIdentity<T> FieldGroupsIdentityInstance = new FieldGroupsIdentity<T>();
        }

        /// <summary>
        /// Mapper over a table body of five items: Property, Fields, Keys, optional FieldGroups,
        /// and the same nested declarations-and-positions tuple used by page bodies. FieldsMapper,
        /// KeysMapper and FieldGroupsMapper exist here, but this mapper calls none of them. It
        /// returns TableTupleIdentity straight away.
        /// </summary>
        [Serializable]
        internal sealed class TableTupleMapper<T> : FSharpFunc<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<T, T>>
        {
            internal TableTupleMapper()
            {
            }

            /// <summary>
            /// A table body with FieldGroups set to None (null) is handled exactly like one with
            /// groups, since Item4 is never read.
            /// </summary>
            public override FSharpFunc<T, T> Invoke(Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> tableBody)
            {
                return TableTupleIdentity<T>.TableTupleIdentityInstance;
            }

            internal static readonly TableTupleMapper<T> TableTupleMapperInstance = new TableTupleMapper<T>();
        }

        [Serializable]
        internal sealed class TableTupleIdentity<T> : FSharpFunc<T, T>
        {
            internal TableTupleIdentity()
            {
            }

            /// <summary>
            /// Worked trace: folding three table bodies into a starting int state of 10 applies
            /// this Invoke three times, each returning its input, so the fold ends at 10.
            /// </summary>
            public override T Invoke(T x)
            {
                return x;
            }

            /// <summary>
            /// Singleton read by TableTupleMapper.Invoke, and the last of the shared identity
            /// instances in this set.
            /// </summary>
            internal static readonly TableTupleIdentity<T> TableTupleIdentityInstance = new TableTupleIdentity<T>();
        }
    }
}
