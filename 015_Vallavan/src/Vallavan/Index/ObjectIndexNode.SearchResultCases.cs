/*
 * Defines thirteen concrete cases of the abstract ObjectIndexSearchResult<c>, each wrapping
 * exactly one index node of a matching kind. Each case hands its own fixed integer to the base
 * constructor, rising by one per case from 13 for RequestFormIndex to 25 for TriggerHostIndex.
 * Cases can only be built inside this assembly, because every constructor is internal. The node is
 * stored once in a readonly field and read back through a getter-only Item property that returns
 * it unchanged, so a case's payload is fixed for its lifetime. The outer type parameter c flows
 * into every wrapped node type, so a result for one c only carries nodes of that same c.
 */
using System;
using System.Diagnostics;

namespace Vallavan.Index;

public static partial class ObjectIndexNode
{
    public abstract partial class ObjectIndexSearchResult<c>
    {
        /// <summary>
        /// Case carrying a RequestFormIndexNode&lt;c&gt;. Marking it serializable makes the
        /// runtime's field serializer write the item field too, so serializing an instance succeeds
        /// only if the referenced node type is serializable as well.
        /// </summary>
        [Serializable]
        public class RequestFormIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            /// <summary>
            /// Hidden from debugger variable windows, so the node appears once, through Item,
            /// rather than twice.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.RequestFormIndexNode<c> item;

            /// <summary>
            /// Passes 13 to the base constructor. Every case in this file passes a different value,
            /// so no two of them share one. The argument is stored without a null check, so a null
            /// node gives a case whose Item is null.
            /// </summary>
            [DebuggerNonUserCode]
            internal RequestFormIndex(ObjectIndexNode.RequestFormIndexNode<c> item)
                : base(13)
            {
                this.item = item;
            }

            /// <summary>
            /// Only way to read the wrapped node. It has no setter, matching the readonly field.
            /// </summary>
            [DebuggerNonUserCode]
            public ObjectIndexNode.RequestFormIndexNode<c> Item
            {
                // Marked as non-user code, so the debugger steps over this getter instead of into
                // it.
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying a RequestPageIndexNode&lt;c&gt;. It has the same shape as RequestFormIndex
        /// and differs only in node type and base value.
        /// </summary>
        [Serializable]
        public class RequestPageIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.RequestPageIndexNode<c> item;

            /// <summary>
            /// Passes 14, one above RequestFormIndex.
            /// </summary>
            [DebuggerNonUserCode]
            internal RequestPageIndex(ObjectIndexNode.RequestPageIndexNode<c> item)
                : base(14)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.RequestPageIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying a DataSetItemIndexNode&lt;c&gt;, built with base value 15.
        /// </summary>
        [Serializable]
        public class DataSetItemIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.DataSetItemIndexNode<c> item;

            /// <summary>
            /// The stored node is taken as given. Any checks on it must happen before this internal
            /// constructor is called.
            /// </summary>
            [DebuggerNonUserCode]
            internal DataSetItemIndex(ObjectIndexNode.DataSetItemIndexNode<c> item)
                : base(15)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.DataSetItemIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying a LabelItemIndexNode&lt;c&gt;, built with base value 16.
        /// </summary>
        [Serializable]
        public class LabelItemIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.LabelItemIndexNode<c> item;

            [DebuggerNonUserCode]
            internal LabelItemIndex(ObjectIndexNode.LabelItemIndexNode<c> item)
                : base(16)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.LabelItemIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying an ElementIndexNode&lt;c&gt;, built with base value 17.
        /// </summary>
        [Serializable]
        public class ElementIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.ElementIndexNode<c> item;

            [DebuggerNonUserCode]
            internal ElementIndex(ObjectIndexNode.ElementIndexNode<c> item)
                : base(17)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.ElementIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying an XmlPortElementIndexNode&lt;c&gt;, built with base value 18.
        /// </summary>
        [Serializable]
        public class XmlPortElementIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.XmlPortElementIndexNode<c> item;

            [DebuggerNonUserCode]
            internal XmlPortElementIndex(ObjectIndexNode.XmlPortElementIndexNode<c> item)
                : base(18)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.XmlPortElementIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying an XmlPortEventIndexNode&lt;c&gt;, built with base value 19. Its node type
        /// differs from XmlPortElementIndex, so the two are not interchangeable even though the
        /// names are close.
        /// </summary>
        [Serializable]
        public class XmlPortEventIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.XmlPortEventIndexNode<c> item;

            [DebuggerNonUserCode]
            internal XmlPortEventIndex(ObjectIndexNode.XmlPortEventIndexNode<c> item)
                : base(19)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.XmlPortEventIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying a DataportDataItemIndexNode&lt;c&gt;, built with base value 20.
        /// </summary>
        [Serializable]
        public class DataportDataItemIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.DataportDataItemIndexNode<c> item;

            [DebuggerNonUserCode]
            internal DataportDataItemIndex(ObjectIndexNode.DataportDataItemIndexNode<c> item)
                : base(20)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.DataportDataItemIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying a DataportFieldIndexNode&lt;c&gt;, built with base value 21, one above
        /// DataportDataItemIndex.
        /// </summary>
        [Serializable]
        public class DataportFieldIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.DataportFieldIndexNode<c> item;

            [DebuggerNonUserCode]
            internal DataportFieldIndex(ObjectIndexNode.DataportFieldIndexNode<c> item)
                : base(21)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.DataportFieldIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying an ActionIndexNode&lt;c&gt;, built with base value 22.
        /// </summary>
        [Serializable]
        public class ActionIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.ActionIndexNode<c> item;

            [DebuggerNonUserCode]
            internal ActionIndex(ObjectIndexNode.ActionIndexNode<c> item)
                : base(22)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.ActionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying a PermissionIndexNode&lt;c&gt;, built with base value 23.
        /// </summary>
        [Serializable]
        public class PermissionIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.PermissionIndexNode<c> item;

            [DebuggerNonUserCode]
            internal PermissionIndex(ObjectIndexNode.PermissionIndexNode<c> item)
                : base(23)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.PermissionIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case carrying a MenuNodeIndexNode&lt;c&gt;, built with base value 24.
        /// </summary>
        [Serializable]
        public class MenuNodeIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.MenuNodeIndexNode<c> item;

            [DebuggerNonUserCode]
            internal MenuNodeIndex(ObjectIndexNode.MenuNodeIndexNode<c> item)
                : base(24)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            public ObjectIndexNode.MenuNodeIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Last case in this file, carrying a TriggerHostIndexNode&lt;c&gt; with base value 25. A
        /// case added after it and numbered in the same way would take 26.
        /// </summary>
        [Serializable]
        public class TriggerHostIndex : ObjectIndexNode.ObjectIndexSearchResult<c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectIndexNode.TriggerHostIndexNode<c> item;

            /// <summary>
            /// Passes 25, the highest value used in this file. Each of the thirteen cases, from 13
            /// to 25, is used exactly once.
            /// </summary>
            [DebuggerNonUserCode]
            internal TriggerHostIndex(ObjectIndexNode.TriggerHostIndexNode<c> item)
                : base(25)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the same node reference given to the constructor. A caller reading Item
            /// twice gets the same object both times.
            /// </summary>
            [DebuggerNonUserCode]
            public ObjectIndexNode.TriggerHostIndexNode<c> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
    }
}
