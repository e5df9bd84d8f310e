/*
 * Models an immediate-insight node as a closed set of three cases, UserAction, EventPublisher and
 * Rimd, each carrying one long node id. Static factory methods build the cases. Tag, NodeId and
 * Direction read them back by testing the concrete subclass. Equality, hashing and ordering use
 * only the pair of Tag and NodeId, so two separately built cases with the same id behave as the
 * same key. Nested proxy classes give the debugger a view of each case's id.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Vallavan.License;


namespace Vallavan.Graph;

/// <summary>
/// Represents a&#32;node&#32;which&#32;triggers&#32;an&#32;immediate&#32;execution&#32;that&#32;once&#32;it&#39;s&#32;completed
/// can&#32;never&#32;be&#32;reproduced&#32;even&#32;if&#32;the&#32;trigger&#32;repeats
///             </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ImmediateInsight : IEquatable<ImmediateInsight>, IStructuralEquatable, IComparable<ImmediateInsight>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Internal, so code outside this assembly cannot add cases. Tag and NodeId treat anything that
    /// is not EventPublisher or Rimd as UserAction.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImmediateInsight))]
    [DebuggerNonUserCode]
    internal ImmediateInsight()
    {

    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static ImmediateInsight NewUserAction(long item)
    {
        return new UserAction(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsUserAction
    {
        [DebuggerNonUserCode]
        get
        {
            return this is UserAction;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ImmediateInsight NewEventPublisher(long item)
    {
        return new EventPublisher(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public bool IsEventPublisher
    {
        [DebuggerNonUserCode]
        get
        {
            return this is EventPublisher;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ImmediateInsight NewRimd(long item)
    {
        return new Rimd(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public bool IsRimd
    {
        [DebuggerNonUserCode]
        get
        {
            return this is Rimd;
        }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            // Ranks the cases as UserAction 0, EventPublisher 1 and Rimd 2. CompareTo orders by
            // this number first, and GetHashCode mixes it into the hash.
            return this is Rimd ? 2 : ((this is EventPublisher) ? 1 : 0);
        }
    }

    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        // Backs the DebuggerDisplay attribute on this type and its cases by running the value
        // through the FSharp.Core structured %A formatter.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ImmediateInsight, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ImmediateInsight, string>, Unit, string, string, ImmediateInsight>("%+A")).Invoke(this);
    }

    public int CompareTo(ImmediateInsight obj)
    {
        // A null argument sorts before every instance, so this returns 1. CompareTo(object) also
        // reaches this branch when it is given null.
        if (obj == null)
        {
            return 1;
        }
        int index = this.Tag;
        int index2 = obj.Tag;
        if (index != index2)
        {
            // Different cases are ordered by Tag alone, whatever their ids. For example, a Rimd
            // compared with a UserAction gives 2 - 0 = 2.
            return index - index2;
        }
        long num = this.NodeId;
        long num2 = obj.NodeId;
        // Builds the sign of num - num2 from two comparisons instead of subtracting, so extreme
        // ids cannot overflow. For example, ids 5 and 9 give 0 - 1 = -1, and equal ids give 0.
        return ((((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0)));
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for an object that is not an ImmediateInsight. A
        // null argument passes through the cast and yields 1.
        return this.CompareTo((ImmediateInsight)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // The comparer argument is ignored, so this orders exactly as CompareTo(ImmediateInsight)
        // does.
        ImmediateInsight immediateInsight = (ImmediateInsight)obj;
        return this.CompareTo(immediateInsight);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int result = this.Tag;
        long num = this.NodeId;
        // Folds the 64-bit id into 32 bits by XORing its two halves, then adds the tag spread by
        // shifts and a fixed constant. For example, Tag 1 with NodeId 5 gives 5 + (64 + 0) = 69
        // before the constant. Only Tag and NodeId feed in, matching what Equals compares.
        result = -1640531527 + (((int)num ^ (int)(num >> 32)) + ((result << 6) + (result >> 2)));
        return result;
    }

    public sealed override int GetHashCode()
    {
        // The comparer is passed only to fit the overload's signature; the two-argument overload
        // never reads it.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(ImmediateInsight obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }
        // Both the case and the id must match, so a UserAction and an EventPublisher that share an
        // id are unequal. The comparer is not consulted.
        return this.Tag == obj.Tag && this.NodeId == obj.NodeId;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        ImmediateInsight immediateInsight = obj as ImmediateInsight;
        // Null and objects that are not an ImmediateInsight return false instead of throwing.
        return immediateInsight != null && this.Equals(immediateInsight, comp);
    }

    public long NodeId
    {
        get
        {
            ImmediateInsight immediateInsight = this;
            // Reads the item field of whichever case this is. An instance that is neither
            // EventPublisher nor Rimd is cast to UserAction.
            return (immediateInsight is EventPublisher) ? ((EventPublisher)this).item : ((immediateInsight is Rimd) ? ((Rimd)this).item : ((UserAction)this).item);
        }
    }

    public FlowDirection Direction
    {
        get
        {
            ImmediateInsight immediateInsight = this;
            // Both publisher-type cases feed data out to their users (Out); only a user action maps to
            // In.
            return (immediateInsight is EventPublisher || immediateInsight is Rimd) ? FlowDirection.Out : FlowDirection.In;
        }
    }

    public bool Equals(ImmediateInsight obj)
    {
        if (obj == null)
        {
            return false;
        }
        // Runs the same test as the comparer overload, so both equality paths agree with each
        // other and with GetHashCode.
        return this.Tag == obj.Tag && this.NodeId == obj.NodeId;
    }

    public sealed override bool Equals(object obj)
    {
        ImmediateInsight immediateInsight = obj as ImmediateInsight;
        // The as-cast turns a foreign type into null, so mismatched types compare unequal rather
        // than throwing.
        return immediateInsight != null && Equals(immediateInsight);
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(UserActionProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class UserAction : ImmediateInsight
    {
        /// <summary>
        /// Readonly and set once in the constructor, so NodeId and the hash cannot change after an
        /// instance is put into a set or dictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImmediateInsight))]
        [DebuggerNonUserCode]
        internal UserAction(long item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public long Item
        {
            [DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(EventPublisherProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class EventPublisher : ImmediateInsight
    {
        /// <summary>
        /// Readonly like the other cases' fields. NodeId and EventPublisherProxy read it directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImmediateInsight))]
        [DebuggerNonUserCode]
        internal EventPublisher(long item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public long Item
        {
            [DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(RelayMessageProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Rimd : ImmediateInsight
    {
        /// <summary>
        /// Holds the Rimd case's id. NodeId and RelayMessageProxy read it directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImmediateInsight))]
        [DebuggerNonUserCode]
        internal Rimd(long item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public long Item
        {
            [DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }
    }

    /// <summary>
    /// Named by UserAction's DebuggerTypeProxy attribute, so the debugger shows only the carried id
    /// in place of the raw field.
    /// </summary>
    internal class UserActionProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ImmediateInsight.UserAction _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImmediateInsight))]
        [DebuggerNonUserCode]
        public UserActionProxy(UserAction obj)
        {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public long Item
        {
            [DebuggerNonUserCode]
            get
            {
                return this._obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for EventPublisher. It holds the instance it is given and exposes its id as
    /// Item.
    /// </summary>
    internal class EventPublisherProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ImmediateInsight.EventPublisher _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImmediateInsight))]
        [DebuggerNonUserCode]
        public EventPublisherProxy(EventPublisher obj)
        {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public long Item
        {
            [DebuggerNonUserCode]
            get
            {
                return this._obj.item;
            }
        }
    }

    /// <summary>
    /// Serves the Rimd case, which names it in its DebuggerTypeProxy attribute. It exposes the same
    /// single Item as the other proxies.
    /// </summary>
    internal class RelayMessageProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ImmediateInsight.Rimd _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImmediateInsight))]
        [DebuggerNonUserCode]
        public RelayMessageProxy(Rimd obj)
        {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public long Item
        {
            [DebuggerNonUserCode]
            get
            {
                // Reads the internal field directly rather than the public Item property of Rimd.
                // Both return the same value.
                return this._obj.item;
            }
        }
    }
}
