/*
 * Models a closed two-case union of graph requirements, GraphService and SpecializedGraphService,
 * where each case holds one FlowDetail payload. Callers build values only through the static New*
 * factories, because every constructor is internal. Each case maps to a tag (0 or 1) taken from
 * its runtime type. Comparison, equality and hashing all check that tag first and then defer to
 * the payload, so values of different cases are never equal, and GraphService sorts before
 * SpecializedGraphService.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxdaRio.Reporting;

/// <summary>Specifies additional capability requirements for a report output.</summary>
[Serializable()]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess()]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class GraphKind : IEquatable<GraphKind>, IStructuralEquatable, IComparable<GraphKind>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The internal constructor stops code outside the assembly from deriving new cases. Tag,
    /// CompareTo and Equals all assume that any instance which is not SpecializedGraphService is a
    /// GraphService.
    /// </summary>
    [DebuggerNonUserCode()]
    internal GraphKind()
    {
    }

    /// <summary>
    /// Wraps the given detail in the tag-0 case. No null check is made on the payload.
    /// </summary>
    [DebuggerNonUserCode()]
    public static GraphKind NewGraphService(Vallavan.Graph.FlowDetail _requiresDetail) => new GraphService(_requiresDetail);

    /// <summary>Indicates whether the union class's tag is `GraphService` at runtime.</summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGraphService => this is GraphService;

    [DebuggerNonUserCode()]
    public static GraphKind NewSpecializedGraphService(Vallavan.Graph.FlowDetail _requiresDetail) => new SpecializedGraphService(_requiresDetail);

    /// <summary>Indicates whether the union class's tag is `SpecializedGraphService` at runtime.</summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSpecializedGraphService => this is SpecializedGraphService;

    /// <summary>
    /// The tag is derived from the runtime type rather than stored, so anything that is not
    /// SpecializedGraphService reads as 0.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this is SpecializedGraphService ? 1 : 0;

    /// <summary>
    /// Supplies the debugger display string by formatting this value with the "%+0.8A" printf
    /// pattern.
    /// </summary>
    [SpecialName()]
    [DebuggerNonUserCode()]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GraphKind, string>>(new PrintfFormat<FSharpFunc<GraphKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>Formats the value using a basic \"sprintf %%+A\" format.</summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GraphKind, string>>(new PrintfFormat<FSharpFunc<GraphKind, string>, Unit, string, string, GraphKind>("%+A")).Invoke(this);

    /// <summary>
    /// Orders first by case, then by payload using the generic comparer. A null operand sorts below
    /// any non-null one, and two nulls compare equal.
    /// </summary>
    public int CompareTo(GraphKind obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = this is SpecializedGraphService ? 1 : 0;
                int num2 = obj is SpecializedGraphService ? 1 : 0;
                if (num == num2)
                {
                    // Casting obj to this instance's case is valid only because the tags were just
                    // found equal.
                    return this is GraphService ? ((GraphService)this)._requiresDetail.CompareTo(((GraphService)obj)._requiresDetail, LanguagePrimitives.GenericComparer) : ((SpecializedGraphService)this)._requiresDetail.CompareTo(((SpecializedGraphService)obj)._requiresDetail, LanguagePrimitives.GenericComparer);
                }
                // Gives the difference of the tags. For example, GraphService compared with
                // SpecializedGraphService gives 0 − 1 = −1.
                return num - num2;
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException for a non-GraphKind argument. A null argument casts to
    /// null, so this returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((GraphKind)obj);

    /// <summary>
    /// Follows the same case-then-payload order as CompareTo(GraphKind), but passes the caller's
    /// comparer through to the payload comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        GraphKind graphKind = (GraphKind)obj;
        if (this != null)
        {
            if (graphKind != null)
            {
                int num = this is SpecializedGraphService ? 1 : 0;
                int num2 = graphKind is SpecializedGraphService ? 1 : 0;
                if (num == num2)
                {
                    return this is GraphService ? ((GraphService)this)._requiresDetail.CompareTo(((GraphService)graphKind)._requiresDetail, comp) : ((SpecializedGraphService)this)._requiresDetail.CompareTo(((SpecializedGraphService)graphKind)._requiresDetail, comp);
                }
                return num - num2;
            }
            return 1;
        }
        if (graphKind != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Mixes the payload hash with a per-case term so that equal details in different cases usually
    /// hash apart. For GraphService, num is 0 and the shift term adds 0. For
    /// SpecializedGraphService, (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0 adds 64.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            if (this is GraphService)
            {
                return -1640531527 + (((GraphService)this)._requiresDetail.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            return -1640531527 + (((SpecializedGraphService)this)._requiresDetail.GetHashCode(comp) + ((1 << 6) + (1 >> 2)));
        }
        return 0;
    }

    /// <summary>
    /// Uses the same generic comparer that the structural Equals path uses, which keeps hashing
    /// consistent with equality.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Returns false for null or for any object that is not a GraphKind.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        GraphKind graphKind = obj as GraphKind;
        if (graphKind != null)
        {
            return Equals(graphKind, comp);
        }
        return false;
    }

    /// <summary>
    /// Two values are equal only when their tags match and their payloads are equal under the
    /// supplied comparer.
    /// </summary>
    public bool Equals(GraphKind obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = this is SpecializedGraphService ? 1 : 0;
                int num2 = obj is SpecializedGraphService ? 1 : 0;
                if (num == num2)
                {
                    return this is GraphService ? ((GraphService)this)._requiresDetail.Equals(((GraphService)obj)._requiresDetail, comp) : ((SpecializedGraphService)this)._requiresDetail.Equals(((SpecializedGraphService)obj)._requiresDetail, comp);
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Sealed so that neither case can change the equality that GetHashCode is paired with.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        GraphKind graphKind = obj as GraphKind;
        if (graphKind != null)
        {
            return Equals(graphKind);
        }
        return false;
    }

    /// <summary>
    /// Uses the payload's own Equals overload with no comparer, and otherwise follows the same
    /// rules as the comparer-taking overload.
    /// </summary>
    public bool Equals(GraphKind obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = this is SpecializedGraphService ? 1 : 0;
                int num2 = obj is SpecializedGraphService ? 1 : 0;
                if (num == num2)
                {
                    return this is GraphService ? ((GraphService)this)._requiresDetail.Equals(((GraphService)obj)._requiresDetail) : ((SpecializedGraphService)this)._requiresDetail.Equals(((SpecializedGraphService)obj)._requiresDetail);
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// This is the tag-0 case. Its payload is fixed at construction.
    /// </summary>
    [SpecialName()]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable()]
    [DebuggerTypeProxy(typeof(GraphServiceDebugView))]
    public class GraphService : GraphKind
    {
        /// <summary>
        /// Readonly, and the only state the case holds, so an instance's equality and hash never
        /// change.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Vallavan.Graph.FlowDetail _requiresDetail;

        [DebuggerNonUserCode()]
        internal GraphService(Vallavan.Graph.FlowDetail _requiresDetail)
        {
            this._requiresDetail = _requiresDetail;
        }

        /// <summary>GraphService instance property. You should treat instances of this
        /// class as immutable.</summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode()]
        public Vallavan.Graph.FlowDetail requiresDetail
        {
            [DebuggerNonUserCode()]
            get => _requiresDetail;
        }
    }

    /// <summary>
    /// This is the tag-1 case, structured the same way as GraphService.
    /// </summary>
    [SpecialName()]
    [DebuggerTypeProxy(typeof(SpecializedGraphServiceDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable()]
    public class SpecializedGraphService : GraphKind
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Vallavan.Graph.FlowDetail _requiresDetail;

        [DebuggerNonUserCode()]
        internal SpecializedGraphService(Vallavan.Graph.FlowDetail _requiresDetail)
        {
            this._requiresDetail = _requiresDetail;
        }

        /// <summary>SpecializedGraphService instance property. You should treat instances of
        /// this class as immutable.</summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode()]
        public Vallavan.Graph.FlowDetail requiresDetail
        {
            [DebuggerNonUserCode()]
            get => _requiresDetail;
        }
    }

    /// <summary>
    /// Used as the debugger proxy for GraphService, showing requiresDetail in place of the hidden
    /// backing field.
    /// </summary>
    [SpecialName()]
    internal class GraphServiceDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal GraphService _obj;

        [DebuggerNonUserCode()]
        public GraphServiceDebugView(GraphService obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode()]
        public Vallavan.Graph.FlowDetail requiresDetail => _obj._requiresDetail;
    }

    /// <summary>
    /// Used as the debugger proxy for SpecializedGraphService, in the same way as
    /// GraphServiceDebugView.
    /// </summary>
    [SpecialName()]
    internal class SpecializedGraphServiceDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpecializedGraphService _obj;

        [DebuggerNonUserCode()]
        public SpecializedGraphServiceDebugView(SpecializedGraphService obj)
        {
            _obj = obj;
        }

        [DebuggerNonUserCode()]
        public Vallavan.Graph.FlowDetail requiresDetail => _obj._requiresDetail;
    }
}
