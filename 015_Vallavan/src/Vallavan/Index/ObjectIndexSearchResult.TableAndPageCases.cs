/*
 * Defines twenty cases of the tagged union ObjectIndexSearchResult<c>, numbered 5 through 24 in
 * declaration order, each a nested subclass that carries exactly one index node of a matching node
 * type. A case can only be built through its internal constructor, which passes the case's fixed
 * number to the base constructor and stores the node in a readonly field, so the node cannot be
 * replaced after construction. Callers read the node through the Item property, whose
 * CompilationMapping attribute repeats the same number as its variant number with field index 0,
 * so FSharp.Core reflection and pattern matching see one case with a single field. The debugger
 * attributes route display through __DebugDisplay and a per-case proxy type, not the raw fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Microsoft.FSharp.Core;

namespace Vallavan.Index;

public abstract partial class ObjectIndexSearchResult<c> : IEquatable<ObjectIndexSearchResult<c>>, IStructuralEquatable
{
    public partial class VariableIndex : ObjectIndexSearchResult<c>
    {
        /// <summary>
        /// Tag 5 is the lowest number used here, and each following case adds one, up to 24. The
        /// value passed to base must equal the variant number in the CompilationMapping attribute
        /// on Item; if only one of them is edited, readers of FSharp.Core metadata would attach the
        /// field to a different case than the one the instance reports.
        /// </summary>
        [DebuggerNonUserCode()]
        internal VariableIndex(VariableIndexNode<c> item) : base(5)
        {
            // The node is stored as given, with no null check, so Item later returns exactly what
            // was passed in, including null.
            this.item = item;
        }

        /// <summary>
        /// Hidden in debugger variable windows so the node appears once, through Item, rather than
        /// twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VariableIndexNode<c> item;
        /// <summary>
        /// SourceConstructFlags.Field with variant 5 and sequence 0 marks Item as the first and
        /// only field of case 5.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode()]
        public VariableIndexNode<c> Item {
            // Reads the readonly field directly, with no computation, so repeated reads give the
            // same value.
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    /// <summary>
    /// The quoted DebuggerDisplay expression calls __DebugDisplay() for the one-line summary, and
    /// nq drops the surrounding quotes from that string; the proxy type supplies the expanded view.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.ParameterIndexCase))]
    public class ParameterIndex : ObjectIndexSearchResult<c>
    {
        /// <summary>
        /// Tells the trimmer to keep the public and non-public fields and properties of the generic
        /// base type whenever this constructor is kept, so reflection over the union still finds
        /// them in a trimmed build.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal ParameterIndex(ParameterIndexNode<c> item) : base(6)
        {
            // Assigned once here; the readonly modifier forbids later writes outside constructors.
            this.item = item;
        }
        /// <summary>
        /// Kept internal so code in the same assembly can read the node without going through Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ParameterIndexNode<c> item;
        /// <summary>
        /// Variant 6 must match the base(6) argument in the constructor above.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode()]
        public ParameterIndexNode<c> Item {
            // DebuggerNonUserCode on the getter makes the debugger step over it by default.
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    /// <summary>
    /// Same attribute set as the other cases; only the proxy type and the node type change.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.PropertyIndexCase))]
    public class PropertyIndex : ObjectIndexSearchResult<c>
    {
        /// <summary>
        /// The constructor is internal, so outside the assembly a PropertyIndex can only come from
        /// code that already has one.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal PropertyIndex(PropertyIndexNode<c> item) : base(7)
        {
            // Stores the property node unchanged for Item to return.
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PropertyIndexNode<c> item;
        /// <summary>
        /// Variant 7 ties Item to the case created by base(7).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode()]
        public PropertyIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    /// <summary>
    /// The proxy type named here is the ConditionIndexCase member of the open generic
    /// ObjectIndexSearchResult&lt;&gt;, which the runtime closes over the same c as the instance
    /// shown.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.ConditionIndexCase))]
    public class ConditionIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal ConditionIndex(ConditionIndexNode<c> item) : base(8)
        {
            this.item = item;
        }
        /// <summary>
        /// Holds the condition node for the life of the case object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ConditionIndexNode<c> item;
        /// <summary>
        /// Variant 8 and field index 0: the node is the case's only field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode()]
        public ConditionIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    /// <summary>
    /// Serializable marks the type for serializers that honour the attribute; the stored node is
    /// included with it.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.TableRelationIndexCase))]
    public class TableRelationIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal TableRelationIndex(TableRelationIndexNode<c> item) : base(9)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TableRelationIndexNode<c> item;
        /// <summary>
        /// Variant 9 matches base(9).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode()]
        public TableRelationIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    /// <summary>
    /// TriggerIndex uses the TriggerIndexCase proxy, so the debugger's expanded view is built by
    /// that type, not from the fields here.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.TriggerIndexCase))]
    public class TriggerIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal TriggerIndex(TriggerIndexNode<c> item) : base(10)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TriggerIndexNode<c> item;
        /// <summary>
        /// Variant 10 and sequence 0 mark Item as the sole field of case 10.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode()]
        public TriggerIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.FieldIndexCase))]
    public class FieldIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal FieldIndex(FieldIndexNode<c> item) : base(11)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FieldIndexNode<c> item;
        /// <summary>
        /// Variant 11 matches the constructor's tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        [DebuggerNonUserCode()]
        public FieldIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.FieldModificationIndexCase))]
    public class FieldModificationIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal FieldModificationIndex(FieldModificationIndexNode<c> item) : base(12)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FieldModificationIndexNode<c> item;
        /// <summary>
        /// Variant 12, field 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        [DebuggerNonUserCode()]
        public FieldModificationIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.FieldGroupIndexCase))]
    public class FieldGroupIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal FieldGroupIndex(FieldGroupIndexNode<c> item) : base(13)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FieldGroupIndexNode<c> item;
        /// <summary>
        /// Variant 13 must stay equal to base(13).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode()]
        public FieldGroupIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.FieldGroupModificationIndexCase))]
    public class FieldGroupModificationIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal FieldGroupModificationIndex(FieldGroupModificationIndexNode<c> item) : base(14)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FieldGroupModificationIndexNode<c> item;
        /// <summary>
        /// Variant 14 and sequence 0: single field of case 14.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        [DebuggerNonUserCode()]
        public FieldGroupModificationIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.KeyIndexCase))]
    public class KeyIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal KeyIndex(KeyIndexNode<c> item) : base(15)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly KeyIndexNode<c> item;
        /// <summary>
        /// Variant 15 matches base(15).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        [DebuggerNonUserCode()]
        public KeyIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.EnumValueIndexCase))]
    public class EnumValueIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal EnumValueIndex(EnumValueIndexNode<c> item) : base(16)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EnumValueIndexNode<c> item;
        /// <summary>
        /// Variant 16 and field 0 describe Item to FSharp.Core reflection.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode()]
        public EnumValueIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.DotNetAssemblyIndexCase))]
    public class DotNetAssemblyIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal DotNetAssemblyIndex(DotNetAssemblyIndexNode<c> item) : base(17)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DotNetAssemblyIndexNode<c> item;
        /// <summary>
        /// Variant 17 matches the constructor's base(17).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        [DebuggerNonUserCode()]
        public DotNetAssemblyIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.DotNetTypeIndexCase))]
    public class DotNetTypeIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal DotNetTypeIndex(DotNetTypeIndexNode<c> item) : base(18)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DotNetTypeIndexNode<c> item;
        /// <summary>
        /// Variant 18, single field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
        [DebuggerNonUserCode()]
        public DotNetTypeIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    /// <summary>
    /// From here the cases come in pairs, a node case followed by its change case: control at 19
    /// and 20, action at 21 and 22, and view at 23 and 24.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.PageControlIndexCase))]
    public class PageControlIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal PageControlIndex(PageControlIndexNode<c> item) : base(19)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PageControlIndexNode<c> item;
        /// <summary>
        /// Variant 19 must equal base(19).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
        [DebuggerNonUserCode()]
        public PageControlIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.PageControlChangeIndexCase))]
    public class PageControlChangeIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal PageControlChangeIndex(PageControlChangeIndexNode<c> item) : base(20)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PageControlChangeIndexNode<c> item;
        /// <summary>
        /// Variant 20, field index 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
        [DebuggerNonUserCode()]
        public PageControlChangeIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.PageActionIndexCase))]
    public class PageActionIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal PageActionIndex(PageActionIndexNode<c> item) : base(21)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PageActionIndexNode<c> item;
        /// <summary>
        /// Variant 21 matches the constructor tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
        [DebuggerNonUserCode()]
        public PageActionIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.PageActionChangeIndexCase))]
    public class PageActionChangeIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal PageActionChangeIndex(PageActionChangeIndexNode<c> item) : base(22)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PageActionChangeIndexNode<c> item;
        /// <summary>
        /// Variant 22 and sequence 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
        [DebuggerNonUserCode()]
        public PageActionChangeIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.PageViewIndexCase))]
    public class PageViewIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal PageViewIndex(PageViewIndexNode<c> item) : base(23)
        {
            this.item = item;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PageViewIndexNode<c> item;
        /// <summary>
        /// Variant 23 must stay in step with base(23).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
        [DebuggerNonUserCode()]
        public PageViewIndexNode<c> Item {
            [DebuggerNonUserCode()]
            get => item;
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.PageViewChangeIndexCase))]
    public partial class PageViewChangeIndex : ObjectIndexSearchResult<c>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>))]
        [DebuggerNonUserCode()]
        internal PageViewChangeIndex(PageViewChangeIndexNode<c> item) : base(24)
        {
            this.item = item;
        }
        /// <summary>
        /// Holds the page-view change node; like every other case here, it is set only by the
        /// constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PageViewChangeIndexNode<c> item;
    }
}
