/*
 * Defines three F# record types for insight data: a single initial insight tagged by an integer
 * id, a kind string and a node id; a propagated insight that pairs a node id with an array of
 * insight ids; and a container holding arrays of both. Each type supplies value equality, hashing
 * and ordering through FSharp.Core generic helpers, so nested arrays are compared element by
 * element rather than by reference. Equality and ordering check fields in declaration order and
 * stop at the first difference, while hashing folds the same fields in reverse order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph.Server
{
    /// <summary>
    /// One initial insight; two instances are equal only when id, kind and node id all match.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RawInitialInsight : IEquatable<RawInitialInsight>, IStructuralEquatable, IComparable<RawInitialInsight>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing value for Id; the first key in ordering, so it decides order whenever two ids
        /// differ.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int insightId;
        /// <summary>
        /// Backing value for Kind; it may be null, which equality treats as equal to another null
        /// and hashing maps to 0.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string insightKind;
        /// <summary>
        /// Backing value for NodeId; the last ordering key, yet the first value folded into the
        /// hash.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal long sourceNodeId;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Id { [System.Diagnostics.DebuggerNonUserCode] get { return insightId; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Kind { [System.Diagnostics.DebuggerNonUserCode] get { return insightKind; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public long NodeId { [System.Diagnostics.DebuggerNonUserCode] get { return sourceNodeId; } }
        /// <summary>
        /// Stores the arguments unchanged with no validation, so a null or empty kind is accepted.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RawInitialInsight))]
        public RawInitialInsight(int id, string kind, long nodeId)
        {
            this.insightId = id;
            this.insightKind = kind;
            this.sourceNodeId = nodeId;
        }
        /// <summary>
        /// The F# "%+A" format prints the record structurally, including its field names.
        /// </summary>
        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RawInitialInsight, string>>(new PrintfFormat<FSharpFunc<RawInitialInsight, string>, Unit, string, string, RawInitialInsight>("%+A")).Invoke(this); }
        /// <summary>
        /// Orders by id, then kind with ordinal character comparison, then node id; each step
        /// yields -1, 0 or 1 except the kind step, which passes CompareOrdinal's sign through.
        /// </summary>
        public int CompareTo(RawInitialInsight obj)
        {
            // Example: (1, "a", 9) against (1, "b", 2) has equal ids, so CompareOrdinal("a", "b")
            // is negative and returned at once; the node ids are never read.
            if (this == null) { if (obj == null) { return 0; } else { return -1; } } else { if (obj == null) { return 1; } else { int num; var this1 = this.insightId; var that = obj.insightId; num = (this1 > that ? 1 : 0) - (this1 < that ? 1 : 0); if (num < 0) { return num; } else { if (num > 0) { return num; } else { int num2; var this1_1 = this.insightKind; var that1 = obj.insightKind; num2 = string.CompareOrdinal(this1_1, that1); if (num2 < 0) { return num2; } else { if (num2 > 0) { return num2; } else { int num3; var this1_2 = this.sourceNodeId; var that2 = obj.sourceNodeId; num3 = (this1_2 > that2 ? 1 : 0) - (this1_2 < that2 ? 1 : 0); return num3; } } } } } }
        }
        /// <summary>
        /// Casts and delegates, so a null argument lands in the obj == null branch and returns 1.
        /// </summary>
        public int CompareTo(object obj) { return CompareTo((RawInitialInsight)obj); }
        /// <summary>
        /// Gives the same ordering as the typed overload; the comparer argument is not consulted,
        /// since each field is compared directly.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) { var that = ((RawInitialInsight)obj); if (this == null) { if ((RawInitialInsight)obj == null) { return 0; } else { return -1; } } else { if ((RawInitialInsight)obj == null) { return 1; } else { int num; var this1 = this.insightId; var that1 = that.insightId; num = (this1 > that1 ? 1 : 0) - (this1 < that1 ? 1 : 0); if (num < 0) { return num; } else { if (num > 0) { return num; } else { int num2; var this1_1 = this.insightKind; var that2 = that.insightKind; num2 = string.CompareOrdinal(this1_1, that2); if (num2 < 0) { return num2; } else { if (num2 > 0) { return num2; } else { int num3; var this1_2 = this.sourceNodeId; var that3 = that.sourceNodeId; num3 = (this1_2 > that3 ? 1 : 0) - (this1_2 < that3 ? 1 : 0); return num3; } } } } } }
        }
        /// <summary>
        /// Folds node id, kind, then id with num = -1640531527 + (item + (num &lt;&lt; 6) + (num
        /// &gt;&gt; 2)); the long is first reduced by XOR-ing its low and high 32-bit halves.
        /// Example: node id 5 gives item 5 ^ 0 = 5 and num = -1640531527 + 5 = -1640531522 before
        /// kind is mixed in.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) { if (this != null) { int num = 0; var tupledArg = this.sourceNodeId; int item = (int)tupledArg ^ (int)(tupledArg >> 32); var x = num; num = -1640531527 + (item + ((x << 6) + (x >> 2))); int item_1; var this1 = this.insightKind; if (this1 == null) { item_1 = 0; } else { item_1 = this1.GetHashCode(); } var x_1 = num; num = -1640531527 + (item_1 + ((x_1 << 6) + (x_1 >> 2))); int item_2 = this.insightId; var x_2 = num; num = -1640531527 + (item_2 + ((x_2 << 6) + (x_2 >> 2))); return num; } else { return 0; } }
        /// <summary>
        /// Routes through the structural overload with F#'s generic comparer so both hash entry
        /// points give one value.
        /// </summary>
        public sealed override int GetHashCode() { return ((System.Collections.IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// Any object that is not a RawInitialInsight, including null, compares unequal.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) { bool res; var this1 = this; var that = (obj as RawInitialInsight); if (that != null) { res = this1.Equals(that, comp); } else { res = false; } return res; }
        /// <summary>
        /// Compares fields in order and stops at the first mismatch; the static string.Equals makes
        /// two null kinds equal.
        /// </summary>
        public bool Equals(RawInitialInsight obj, System.Collections.IEqualityComparer comp) { if (this == null) { return obj == null; } else { if (obj == null) { return false; } else { if (this.insightId == obj.insightId) { if (string.Equals(this.insightKind, obj.insightKind)) { return this.sourceNodeId == obj.sourceNodeId; } else { return false; } } else { return false; } } } }
        /// <summary>
        /// Same field checks as the comparer overload, so the two equality paths agree.
        /// </summary>
        public bool Equals(RawInitialInsight obj) { if (this == null) { return obj == null; } else { if (obj == null) { return false; } else { if (this.insightId == obj.insightId) { if (string.Equals(this.insightKind, obj.insightKind)) { return this.sourceNodeId == obj.sourceNodeId; } else { return false; } } else { return false; } } } }
        public sealed override bool Equals(object obj) { bool res; var that = obj as RawInitialInsight; if (that != null) { res = this.Equals(that); } else { res = false; } return res; }
    }

    /// <summary>
    /// An insight propagated to one node, carrying the ids of the insights that reached it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RawPropagatedInsight : IEquatable<RawPropagatedInsight>, IStructuralEquatable, IComparable<RawPropagatedInsight>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing value for NodeId; compared before the array and hashed after it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal long propagationNodeId;
        /// <summary>
        /// Backing array for Insights; the reference is kept, so equality and hashing follow
        /// whatever the array holds when they run.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int[] insightIds;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public long NodeId { [System.Diagnostics.DebuggerNonUserCode] get { return propagationNodeId; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int[] Insights { [System.Diagnostics.DebuggerNonUserCode] get { return insightIds; } }
        /// <summary>
        /// Stores the array reference as given, without a copy; a caller who later edits that array
        /// changes this record's equality and hash.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RawPropagatedInsight))]
        public RawPropagatedInsight(long nodeId, int[] insights)
        {
            this.propagationNodeId = nodeId;
            this.insightIds = insights;
        }
        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RawPropagatedInsight, string>>(new PrintfFormat<FSharpFunc<RawPropagatedInsight, string>, Unit, string, string, RawPropagatedInsight>("%+A")).Invoke(this); }
        public int CompareTo(RawPropagatedInsight obj)
        {
            // Orders by node id first; only when node ids tie does it fall back to F#'s generic
            // array comparison of the insight ids.
            if (this == null) { if (obj == null) { return 0; } else { return -1; } } else { if (obj == null) { return 1; } else { int num; var this1 = this.propagationNodeId; var that = obj.propagationNodeId; num = (this1 > that ? 1 : 0) - (this1 < that ? 1 : 0); if (num < 0) { return num; } else { if (num > 0) { return num; } else { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int[]>(LanguagePrimitives.GenericComparer, this.insightIds, obj.insightIds); } } } }
        }
        public int CompareTo(object obj) { return CompareTo((RawPropagatedInsight)obj); }
        /// <summary>
        /// Like the typed overload, but hands the supplied comparer to the array comparison instead
        /// of the default one.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) { var that = ((RawPropagatedInsight)obj); if (this == null) { if ((RawPropagatedInsight)obj == null) { return 0; } else { return -1; } } else { if ((RawPropagatedInsight)obj == null) { return 1; } else { int num; var this1 = this.propagationNodeId; var that1 = that.propagationNodeId; num = (this1 > that1 ? 1 : 0) - (this1 < that1 ? 1 : 0); if (num < 0) { return num; } else { if (num > 0) { return num; } else { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int[]>(comp, this.insightIds, that.insightIds); } } } }
        }
        /// <summary>
        /// Hashes the insight array element-wise through the comparer first, then folds in the node
        /// id reduced by XOR of its 32-bit halves, using the same mixing step as RawInitialInsight.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) { if (this != null) { int num = 0; int item = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int[]>(comp, this.insightIds); var x = num; num = -1640531527 + (item + ((x << 6) + (x >> 2))); var tupledArg = this.propagationNodeId; int item_1 = (int)tupledArg ^ (int)(tupledArg >> 32); var x_1 = num; num = -1640531527 + (item_1 + ((x_1 << 6) + (x_1 >> 2))); return num; } else { return 0; } }
        public sealed override int GetHashCode() { return ((System.Collections.IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) { bool res; var this1 = this; var that = (obj as RawPropagatedInsight); if (that != null) { res = this1.Equals(that, comp); } else { res = false; } return res; }
        /// <summary>
        /// Node ids must match before the arrays are compared element by element with the supplied
        /// comparer.
        /// </summary>
        public bool Equals(RawPropagatedInsight obj, System.Collections.IEqualityComparer comp) { if (this == null) { return obj == null; } else { if (obj == null) { return false; } else { if (this.propagationNodeId == obj.propagationNodeId) { return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<int[]>(comp, this.insightIds, obj.insightIds); } else { return false; } } } }
        /// <summary>
        /// Uses F#'s ER equality on the arrays, which compares contents, so two distinct arrays
        /// holding the same ids count as equal.
        /// </summary>
        public bool Equals(RawPropagatedInsight obj) { if (this == null) { return obj == null; } else { if (obj == null) { return false; } else { if (this.propagationNodeId == obj.propagationNodeId) { return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<int[]>(this.insightIds, obj.insightIds); } else { return false; } } } }
        public sealed override bool Equals(object obj) { bool res; var that = obj as RawPropagatedInsight; if (that != null) { res = this.Equals(that); } else { res = false; } return res; }

    }

    /// <summary>
    /// Groups a batch of initial insights with the insights propagated from them; equality, hashing
    /// and ordering reach down into every contained record.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RawInitialInsights : IEquatable<RawInitialInsights>, IStructuralEquatable, IComparable<RawInitialInsights>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Array of initial records; compared before the propagated array.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal RawInitialInsight[] initialItems;
        /// <summary>
        /// Array of propagated records; compared only when the initial arrays tie, yet hashed
        /// first.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal RawPropagatedInsight[] propagatedItems;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public RawInitialInsight[] InitialInsights { [System.Diagnostics.DebuggerNonUserCode] get { return initialItems; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public RawPropagatedInsight[] PropagatedInsights { [System.Diagnostics.DebuggerNonUserCode] get { return propagatedItems; } }
        /// <summary>
        /// Keeps both array references as given, so later edits to either array show through this
        /// container.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RawInitialInsights))]
        public RawInitialInsights(RawInitialInsight[] initialInsights, RawPropagatedInsight[] propagatedInsights)
        {
            this.initialItems = initialInsights;
            this.propagatedItems = propagatedInsights;
        }
        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RawInitialInsights, string>>(new PrintfFormat<FSharpFunc<RawInitialInsights, string>, Unit, string, string, RawInitialInsights>("%+A")).Invoke(this); }
        /// <summary>
        /// Compares the initial arrays with F#'s generic comparer, which calls each
        /// RawInitialInsight's own ordering; only a tie there brings the propagated arrays into
        /// play.
        /// </summary>
        public int CompareTo(RawInitialInsights obj) { if (this == null) { if (obj == null) { return 0; } else { return -1; } } else { if (obj == null) { return 1; } else { int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RawInitialInsight[]>(LanguagePrimitives.GenericComparer, this.initialItems, obj.initialItems); if (num < 0) { return num; } else { if (num > 0) { return num; } else { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RawPropagatedInsight[]>(LanguagePrimitives.GenericComparer, this.propagatedItems, obj.propagatedItems); } } } }
        }
        public int CompareTo(object obj) { return CompareTo((RawInitialInsights)obj); }
        /// <summary>
        /// Same two-step ordering, threading the supplied comparer through both array comparisons.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) { var that = ((RawInitialInsights)obj); if (this == null) { if ((RawInitialInsights)obj == null) { return 0; } else { return -1; } } else { if ((RawInitialInsights)obj == null) { return 1; } else { int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RawInitialInsight[]>(comp, this.initialItems, that.initialItems); if (num < 0) { return num; } else { if (num > 0) { return num; } else { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RawPropagatedInsight[]>(comp, this.propagatedItems, that.propagatedItems); } } } }
        }
        /// <summary>
        /// Folds the propagated array's hash first, then the initial array's, each computed
        /// element-wise from the contained records' structural hashes.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) { if (this != null) { int num = 0; int item = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RawPropagatedInsight[]>(comp, this.propagatedItems); var x = num; num = -1640531527 + (item + ((x << 6) + (x >> 2))); int item_1 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RawInitialInsight[]>(comp, this.initialItems); var x_1 = num; num = -1640531527 + (item_1 + ((x_1 << 6) + (x_1 >> 2))); return num; } else { return 0; } }
        public sealed override int GetHashCode() { return ((System.Collections.IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) { bool res; var this1 = this; var that = (obj as RawInitialInsights); if (that != null) { res = this1.Equals(that, comp); } else { res = false; } return res; }
        /// <summary>
        /// The propagated arrays are examined only when the initial arrays already match under the
        /// supplied comparer.
        /// </summary>
        public bool Equals(RawInitialInsights obj, System.Collections.IEqualityComparer comp) { if (this == null) { return obj == null; } else { if (obj == null) { return false; } else { if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RawInitialInsight[]>(comp, this.initialItems, obj.initialItems)) { return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RawPropagatedInsight[]>(comp, this.propagatedItems, obj.propagatedItems); } else { return false; } } } }
        /// <summary>
        /// Uses ER equality on both arrays, so equality falls to each contained record's Equals and
        /// two containers built from separate but equal records are equal.
        /// </summary>
        public bool Equals(RawInitialInsights obj) { if (this == null) { return obj == null; } else { if (obj == null) { return false; } else { if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<RawInitialInsight[]>(this.initialItems, obj.initialItems)) { return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<RawPropagatedInsight[]>(this.propagatedItems, obj.propagatedItems); } else { return false; } } } }
        /// <summary>
        /// A null argument or one of another type yields false without any array being touched.
        /// </summary>
        public sealed override bool Equals(object obj) { bool res; var that = obj as RawInitialInsights; if (that != null) { res = this.Equals(that); } else { res = false; } return res; }

    }
}
