using System;
using System.Collections;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Index;

public static partial class ObjectIndexNode
{
    public abstract partial class ObjectIndexSearchResult<TData> : System.IEquatable<ObjectIndexSearchResult<TData>>, IStructuralEquatable
    {
        /// <summary>
        /// Builds a short label from the case tag. Only Procedure, Event, Variable, Property,
        /// Trigger, Field, Key, FormControl and PageControl print the declared name; the other
        /// cases print just the case name with empty parentheses.
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case 1:
                    // EventIndex reads the name from the node's id1 rather than through
                    // IDeclarationIndexNode<TData>.Identifier as the other named cases do.
                    return string.Concat("EventIndex(", SyntaxExtensions.GetName(((EventIndex)this).Item.id1), ")");
                case 2:
                    // The cast to IDeclarationIndexNode<TData> is needed because Identifier is
                    // reached through that interface, not as a member of the node type.
                    return string.Concat("VariableIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<TData>)((VariableIndex)this).Item).Identifier), ")");
                case 3:
                    return string.Concat("PropertyIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<TData>)((PropertyIndex)this).Item).Identifier), ")");
                case 4:
                    return string.Concat("TriggerIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<TData>)((TriggerIndex)this).Item).Identifier), ")");
                case 5:
                    return "MenuItemIndex()";
                case 6:
                    return string.Concat("FieldIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<TData>)((FieldIndex)this).Item).Identifier), ")");
                case 7:
                    return string.Concat("KeyIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<TData>)((KeyIndex)this).Item).Identifier), ")");
                case 8:
                    return string.Concat("FormControlIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<TData>)((FormControlIndex)this).Item).Identifier), ")");
                case 9:
                    return string.Concat("PageControlIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<TData>)((PageControlIndex)this).Item).Identifier), ")");
                case 10:
                    return "DataItemIndex()";
                case 11:
                    return "SectionIndex()";
                case 12:
                    return "SectionControlIndex()";
                case 13:
                    return "RequestFormIndex()";
                case 14:
                    return "RequestPageIndex()";
                case 15:
                    return "DataSetItemIndex()";
                case 16:
                    return "LabelItemIndex()";
                case 17:
                    return "ElementIndex()";
                case 18:
                    return "XmlPortElementIndex()";
                case 19:
                    return "XmlPortEventIndex()";
                case 20:
                    return "DataportDataItemIndex()";
                case 21:
                    return "DataportFieldIndex()";
                case 22:
                    return "ActionIndex()";
                case 23:
                    return "PermissionIndex()";
                case 24:
                    return "MenuNodeIndex()";
                case 25:
                    return "TriggerHostIndex()";
                // Tag 0 shares its branch with default, so any tag outside 1 to 25 is treated as a
                // ProcedureIndex and the cast will throw if the instance is some other case.
                case 0:
                default:
                    return string.Concat("ProcedureIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<TData>)((ProcedureIndex)this).Item).Identifier), ")");
            }
        }

        /// <summary>
        /// Two results are equal only when they hold the same case tag and EqualsSameCase then
        /// finds equal contents; a null argument is never equal.
        /// </summary>
        public bool Equals(ObjectIndexSearchResult<TData> obj)
        {
            if (obj is null)
            {
                return false;
            }

            // The tag check comes first so that EqualsSameCase is only ever given two instances of
            // the same case and can cast both to that one subclass.
            if (_tag != obj._tag)
            {
                return false;
            }

            // The null argument here is the comparer that EqualsSameCase receives.
            return EqualsSameCase(this, obj, null);
        }

        /// <summary>
        /// Sealed so that no case subclass can change equality; an object of another type, or a
        /// result with a different TData, always compares unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ObjectIndexSearchResult<TData> other)
            {
                return Equals(other);
            }

            return false;
        }

        /// <summary>
        /// Each case class passes its fixed tag to the base constructor. That number must match the
        /// case numbers used in ToString and the tag check in Equals, so changing it alters both
        /// the label and equality.
        /// </summary>
        public class ProcedureIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly ProcedureIndexNode<TData> item;

            /// <summary>
            /// The constructor is internal, so code outside the assembly cannot create a result
            /// with a tag of its own choosing.
            /// </summary>
            internal ProcedureIndex(ProcedureIndexNode<TData> item) : base(0)
            {
                this.item = item;
            }

            public ProcedureIndexNode<TData> Item => item;
        }

        public class EventIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly EventIndexNode<TData> item;

            internal EventIndex(EventIndexNode<TData> item) : base(1)
            {
                this.item = item;
            }

            public EventIndexNode<TData> Item => item;
        }

        public class VariableIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly VariableIndexNode<TData> item;

            internal VariableIndex(VariableIndexNode<TData> item) : base(2)
            {
                this.item = item;
            }

            public VariableIndexNode<TData> Item => item;
        }

        public class PropertyIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly PropertyIndexNode<TData> item;

            internal PropertyIndex(PropertyIndexNode<TData> item) : base(3)
            {
                this.item = item;
            }

            public PropertyIndexNode<TData> Item => item;
        }

        public class TriggerIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly TriggerIndexNode<TData> item;

            internal TriggerIndex(TriggerIndexNode<TData> item) : base(4)
            {
                this.item = item;
            }

            public TriggerIndexNode<TData> Item => item;
        }

        /// <summary>
        /// MenuItemIndex holds a node, but ToString never reads it, so its label is the same for
        /// every menu item.
        /// </summary>
        public class MenuItemIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly MenuItemIndexNode<TData> item;

            internal MenuItemIndex(MenuItemIndexNode<TData> item) : base(5)
            {
                this.item = item;
            }

            public MenuItemIndexNode<TData> Item => item;
        }

        public class FieldIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly FieldIndexNode<TData> item;

            internal FieldIndex(FieldIndexNode<TData> item) : base(6)
            {
                this.item = item;
            }

            public FieldIndexNode<TData> Item => item;
        }

        public class KeyIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly KeyIndexNode<TData> item;

            internal KeyIndex(KeyIndexNode<TData> item) : base(7)
            {
                this.item = item;
            }

            public KeyIndexNode<TData> Item => item;
        }

        public class FormControlIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly FormControlIndexNode<TData> item;

            internal FormControlIndex(FormControlIndexNode<TData> item) : base(8)
            {
                this.item = item;
            }

            public FormControlIndexNode<TData> Item => item;
        }

        public class PageControlIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly PageControlIndexNode<TData> item;

            internal PageControlIndex(PageControlIndexNode<TData> item) : base(9)
            {
                this.item = item;
            }

            public PageControlIndexNode<TData> Item => item;
        }

        /// <summary>
        /// From tag 10 on, ToString prints no name, so the labels of two unequal results of the
        /// same case cannot be told apart.
        /// </summary>
        public class DataItemIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly DataItemIndexNode<TData> item;

            internal DataItemIndex(DataItemIndexNode<TData> item) : base(10)
            {
                this.item = item;
            }

            public DataItemIndexNode<TData> Item => item;
        }

        public class SectionIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly SectionIndexNode<TData> item;

            internal SectionIndex(SectionIndexNode<TData> item) : base(11)
            {
                this.item = item;
            }

            public SectionIndexNode<TData> Item => item;
        }

        public class SectionControlIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly SectionControlIndexNode<TData> item;

            internal SectionControlIndex(SectionControlIndexNode<TData> item) : base(12)
            {
                this.item = item;
            }

            public SectionControlIndexNode<TData> Item => item;
        }

        public partial class RequestFormIndex : ObjectIndexSearchResult<TData>
        {
            internal readonly RequestFormIndexNode<TData> item;
        }
    }
}
