/*
 * Lets a search over an object index return one of several kinds of index node as a single value,
 * in the style of a tagged union. Each nested case class wraps exactly one node and passes a fixed
 * integer tag to the base constructor. ToString branches on that tag to print the case name,
 * adding the declared name for cases that have one. Equality first compares tags and only then
 * compares the wrapped contents through EqualsSameCase.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Index;

public static partial class ObjectIndexNode
{
    public abstract partial class ObjectIndexSearchResult<c> : System.IEquatable<ObjectIndexSearchResult<c>>, IStructuralEquatable
    {
        /// <summary>
        /// Gives "CaseName(name)" for tags 0 to 4 and 6 to 9, and "CaseName()" for the rest. For
        /// example, a FieldIndex whose identifier GetName turns into Amount prints
        /// "FieldIndex(Amount)".
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case 1:
                    // EventIndex reads the name from the node's id1 rather than through
                    // IDeclarationIndexNode<c>.Identifier as the other named cases do.
                    return string.Concat("EventIndex(", SyntaxExtensions.GetName(((EventIndex)this).Item.id1), ")");
                case 2:
                    // The cast to IDeclarationIndexNode<c> is needed because Identifier is
                    // reached through that interface, not as a member of the node type.
                    return string.Concat("VariableIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<c>)((VariableIndex)this).Item).Identifier), ")");
                case 3:
                    return string.Concat("PropertyIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<c>)((PropertyIndex)this).Item).Identifier), ")");
                case 4:
                    return string.Concat("TriggerIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<c>)((TriggerIndex)this).Item).Identifier), ")");
                // MenuItemIndex holds a node, but its text carries no name.
                case 5:
                    return "MenuItemIndex()";
                case 6:
                    return string.Concat("FieldIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<c>)((FieldIndex)this).Item).Identifier), ")");
                case 7:
                    return string.Concat("KeyIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<c>)((KeyIndex)this).Item).Identifier), ")");
                case 8:
                    return string.Concat("FormControlIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<c>)((FormControlIndex)this).Item).Identifier), ")");
                case 9:
                    return string.Concat("PageControlIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<c>)((PageControlIndex)this).Item).Identifier), ")");
                // From tag 10 onward, every case prints only its case name followed by empty
                // parentheses.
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
                // Tag 0 and any tag with no case of its own both land here. The cast to
                // ProcedureIndex then throws InvalidCastException unless the object really is a
                // ProcedureIndex.
                case 0:
                default:
                    return string.Concat("ProcedureIndex(", SyntaxExtensions.GetName(((IDeclarationIndexNode<c>)((ProcedureIndex)this).Item).Identifier), ")");
            }
        }

        /// <summary>
        /// Null gives false. Different tags give false without looking at the wrapped nodes. So
        /// EqualsSameCase only ever sees two results of the same case.
        /// </summary>
        public bool Equals(ObjectIndexSearchResult<c> obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (_tag != obj._tag)
            {
                return false;
            }

            // The third argument is passed as null. The comparison of the wrapped nodes is left
            // entirely to EqualsSameCase.
            return EqualsSameCase(this, obj, null);
        }

        /// <summary>
        /// Sealed so that no case subclass can change equality; an object of another type, or a
        /// result with a different c, always compares unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            // The type pattern fails for null as well as for other types, so both fall through to
            // false.
            if (obj is ObjectIndexSearchResult<c> other)
            {
                return Equals(other);
            }

            return false;
        }

        /// <summary>
        /// Case for tag 0. The constructor is internal, so only code in this assembly can create a
        /// ProcedureIndex.
        /// </summary>
        public class ProcedureIndex : ObjectIndexSearchResult<c>
        {
            /// <summary>
            /// The field is assigned once by the constructor. Item returns this same reference, and
            /// code in the assembly may also read the field directly.
            /// </summary>
            internal readonly ProcedureIndexNode<c> item;

            /// <summary>
            /// The 0 passed to base must match the case 0 branch of ToString. If the two drift
            /// apart, the wrong cast runs and results of different cases may compare as equal.
            /// </summary>
            internal ProcedureIndex(ProcedureIndexNode<c> item) : base(0)
            {
                this.item = item;
            }

            public ProcedureIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 1. ToString reads this node's id1 field, not an Identifier.
        /// </summary>
        public class EventIndex : ObjectIndexSearchResult<c>
        {
            internal readonly EventIndexNode<c> item;

            /// <summary>
            /// Tag 1 must stay in step with case 1 of ToString.
            /// </summary>
            internal EventIndex(EventIndexNode<c> item) : base(1)
            {
                this.item = item;
            }

            public EventIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 2. Its node must be an IDeclarationIndexNode&lt;c&gt;, because ToString
        /// casts it to that interface to read Identifier.
        /// </summary>
        public class VariableIndex : ObjectIndexSearchResult<c>
        {
            internal readonly VariableIndexNode<c> item;

            internal VariableIndex(VariableIndexNode<c> item) : base(2)
            {
                this.item = item;
            }

            public VariableIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 3, printed with the property's identifier name.
        /// </summary>
        public class PropertyIndex : ObjectIndexSearchResult<c>
        {
            internal readonly PropertyIndexNode<c> item;

            internal PropertyIndex(PropertyIndexNode<c> item) : base(3)
            {
                this.item = item;
            }

            public PropertyIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 4, printed with the trigger's identifier name.
        /// </summary>
        public class TriggerIndex : ObjectIndexSearchResult<c>
        {
            internal readonly TriggerIndexNode<c> item;

            internal TriggerIndex(TriggerIndexNode<c> item) : base(4)
            {
                this.item = item;
            }

            public TriggerIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 5. Its node is stored but never used by ToString.
        /// </summary>
        public class MenuItemIndex : ObjectIndexSearchResult<c>
        {
            internal readonly MenuItemIndexNode<c> item;

            internal MenuItemIndex(MenuItemIndexNode<c> item) : base(5)
            {
                this.item = item;
            }

            public MenuItemIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 6, printed with the field's identifier name through the same interface cast
        /// as the other named cases.
        /// </summary>
        public class FieldIndex : ObjectIndexSearchResult<c>
        {
            internal readonly FieldIndexNode<c> item;

            internal FieldIndex(FieldIndexNode<c> item) : base(6)
            {
                this.item = item;
            }

            public FieldIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 7, printed with the key's identifier name.
        /// </summary>
        public class KeyIndex : ObjectIndexSearchResult<c>
        {
            internal readonly KeyIndexNode<c> item;

            internal KeyIndex(KeyIndexNode<c> item) : base(7)
            {
                this.item = item;
            }

            public KeyIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 8, printed with the form control's identifier name.
        /// </summary>
        public class FormControlIndex : ObjectIndexSearchResult<c>
        {
            internal readonly FormControlIndexNode<c> item;

            internal FormControlIndex(FormControlIndexNode<c> item) : base(8)
            {
                this.item = item;
            }

            public FormControlIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 9. It is the last case whose text includes a name.
        /// </summary>
        public class PageControlIndex : ObjectIndexSearchResult<c>
        {
            internal readonly PageControlIndexNode<c> item;

            internal PageControlIndex(PageControlIndexNode<c> item) : base(9)
            {
                this.item = item;
            }

            public PageControlIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 10. It is the first case that prints as a bare "DataItemIndex()".
        /// </summary>
        public class DataItemIndex : ObjectIndexSearchResult<c>
        {
            internal readonly DataItemIndexNode<c> item;

            internal DataItemIndex(DataItemIndexNode<c> item) : base(10)
            {
                this.item = item;
            }

            public DataItemIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 11, printed as "SectionIndex()".
        /// </summary>
        public class SectionIndex : ObjectIndexSearchResult<c>
        {
            internal readonly SectionIndexNode<c> item;

            internal SectionIndex(SectionIndexNode<c> item) : base(11)
            {
                this.item = item;
            }

            public SectionIndexNode<c> Item => item;
        }

        /// <summary>
        /// Case for tag 12, printed as "SectionControlIndex()". A new case needs both its own tag
        /// number and a matching branch in ToString, or it will fall into the ProcedureIndex
        /// default.
        /// </summary>
        public class SectionControlIndex : ObjectIndexSearchResult<c>
        {
            internal readonly SectionControlIndexNode<c> item;

            internal SectionControlIndex(SectionControlIndexNode<c> item) : base(12)
            {
                this.item = item;
            }

            public SectionControlIndexNode<c> Item => item;
        }

    }
}
