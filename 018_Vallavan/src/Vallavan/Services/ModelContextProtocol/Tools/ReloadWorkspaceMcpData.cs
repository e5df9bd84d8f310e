/*
 * Defines the input and output records of a workspace-reload tool and the helpers that fill them:
 * a request with an optional reason, per-kind object counts, a count delta between two snapshots,
 * and the overall result. builtInObjectCount runs the snapshot's parsed objects through
 * SnapshotObjectFilter, which gets each object's type from objectTypeOfRef and keeps it only when
 * isBuiltInVirtualTable accepts it. toObjectKindCounts turns a map of counts into a list of
 * ObjectKindCount through ObjectKindCountMapper. Each record implements F#-style structural
 * equality, ordering and hashing by hand, and all of their hashes are chained through the shared
 * CombineHash.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Semantics;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Syntax;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;
namespace Vallavan.Services.ModelContextProtocol.Tools;
/// <summary>
/// F# callers must qualify the members with the class name, as in
/// ReloadWorkspaceMcpData.toObjectKindCounts.
/// </summary>
[RequireQualifiedAccess]
public static class ReloadWorkspaceMcpData
{
    /// <summary>
    /// Each read of this property builds a new F# function object that returns oref.Type, so
    /// callers that invoke it in a loop allocate once per read.
    /// </summary>
    internal static FSharpFunc<ObjectReference, ObjectType> objectTypeOfRef
        => FuncConvert.FromFunc<ObjectReference, ObjectType>(oref => oref.Type);

    /// <summary>The first id of the system (virtual) table range, such as Date, Integer, Field and Object.</summary>
    internal const int FirstVirtualTableId = 2000000000;

    /// <summary>
    /// A built-in object is a virtual system table: a table numbered in the system range. A name reference is
    /// first resolved to its id through the symbol index; an unresolvable one is not built in.
    /// </summary>
    public static bool isBuiltInVirtualTable(WorkspaceSymbolIndex symbols, ObjectType otype, ObjectReference oref)
    {
        if (otype != ObjectType.Table) return false;
        // An id reference is used as it is; a name reference is looked up in the index, and when
        // the lookup gives None (null at runtime) the pattern fails and idRef becomes null, so the
        // next line returns false.
        var idRef = oref.Reference is Reference.IdReference ? oref : (symbols.IdReference(oref) is { } found ? found.Value : null);
        // The bound is inclusive: a table with id 2000000026 or 2000000000 passes, while id
        // 1999999999 or id 18 does not.
        return idRef?.Reference is Reference.IdReference id && id.Item >= FirstVirtualTableId;
    }

    /// <summary>
    /// Counts only the tables in the system id range among the index's parsed objects. It
    /// enumerates the whole sequence on every call and creates a new filter each time, bound to
    /// this snapshot's symbols.
    /// </summary>
    public static int builtInObjectCount(WorkspaceSnapshot snapshot)
    {
        return SeqModule.Length<ObjectReference>(
            SeqModule.Filter<ObjectReference>(new SnapshotObjectFilter(snapshot), snapshot.symbols.ParsedObjects));
    }

    /// <summary>
    /// MapModule.ToList yields the pairs in ascending key order, so the list follows ObjectType's
    /// ordering. Every entry is mapped one to one, and this step drops none of them.
    /// </summary>
    public static FSharpList<ObjectKindCount> toObjectKindCounts(FSharpMap<ObjectType, int> counts)
    {
        return ListModule.Map<Tuple<ObjectType, int>, ObjectKindCount>(
            ObjectKindCountMapper.Instance,
            MapModule.ToList<ObjectType, int>(counts));
    }

    /// <summary>
    /// Mixes one value into a running hash by adding the value, the hash shifted left by 6 and the
    /// hash shifted right by 2 (an arithmetic shift, so the sign is kept) to a fixed constant. For
    /// example, CombineHash(0, 5) is -1640531527 + 5 = -1640531522. Feeding the same values in a
    /// different order gives a different result, so each GetHashCode below depends on its field
    /// order.
    /// </summary>
    private static int CombineHash(int hash, int value)
    {
        return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }

    /// <summary>
    /// The record's equality, ordering and hash all depend on its one field, reason.
    /// </summary>
    [Serializable]
    [Description("Request to reload the workspace. All fields are optional; pass an empty object ({}) to reload with no extra metadata.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Request : IEquatable<Request>, IStructuralEquatable, IComparable<Request>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// An F# option field: None is null at runtime, so it is handled only through the
        /// LanguagePrimitives helpers and never dereferenced directly.
        /// </summary>
        internal FSharpOption<string> reason;

        [Description("Optional: free-form reason for the reload (e.g. 'user edited Customer.txt'). Logged locally for diagnostics; has no effect on behaviour.")]
        [JsonPropertyName("reason")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<string> Reason => reason;

        /// <summary>
        /// Stores the option as given; passing null is the same as passing None.
        /// </summary>
        public Request(FSharpOption<string> reason)
        {
            this.reason = reason;
        }

        /// <summary>
        /// The %+A format prints the record with its field names. A new format object is built on
        /// each call.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<Request, string>, Microsoft.FSharp.Core.Unit, string, string, Request>("%+A")).Invoke(this);
        }

        public int CompareTo(Request obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// A null argument reaches the next overload and yields 1, so any instance sorts after
        /// null. A non-null argument of another type throws InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Request)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (Request)obj;
            if (other == null)
            {
                return 1;
            }
            // F# generic comparison puts None before any Some and compares two Some values by
            // their strings.
            return LanguagePrimitives.GenericComparisonWithComparer(comp, reason, other.reason);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Seeds the chain with 0 and mixes in the generic hash of reason, which works on None
            // as well.
            return CombineHash(0, LanguagePrimitives.GenericHashWithComparer(comp, reason));
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(Request obj, IEqualityComparer comp)
        {
            // Null is never equal to an instance, which matches CompareTo giving 1 against null.
            if (obj == null)
            {
                return false;
            }
            return LanguagePrimitives.GenericEqualityWithComparer(comp, reason, obj.reason);
        }

        /// <summary>
        /// Uses the comparer the caller supplies. The Equals overloads with no comparer use the ER
        /// comparer, so the two paths can differ only for floating-point contents.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is Request other && Equals(other, comp);

        public bool Equals(Request obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        public override bool Equals(object obj) => obj is Request other && Equals(other);
    }

    [Serializable]
    [Description("Object count for a single C/AL object kind.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectKindCount : IEquatable<ObjectKindCount>, IStructuralEquatable, IComparable<ObjectKindCount>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Both fields are set only by the constructor, so an instance never changes after
        /// creation.
        /// </summary>
        internal McpObjectKind objectKind;
        internal int count;

        [Description("C/AL object kind (e.g. Table, Page, Codeunit).")]
        [JsonPropertyName("objectKind")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public McpObjectKind ObjectKind => objectKind;

        [Description("Number of objects of this kind.")]
        [JsonPropertyName("count")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Count => count;

        public ObjectKindCount(McpObjectKind objectKind, int count)
        {
            this.objectKind = objectKind;
            this.count = count;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ObjectKindCount, string>, Microsoft.FSharp.Core.Unit, string, string, ObjectKindCount>("%+A")).Invoke(this);
        }

        public int CompareTo(ObjectKindCount obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((ObjectKindCount)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ObjectKindCount)obj;
            if (other == null)
            {
                return 1;
            }
            // Kinds are ordered by their underlying enum integer, not by name. Only when the kinds
            // match is count compared, so (Table, 3) sorts before (Table, 5).
            int result = ((int)objectKind).CompareTo((int)other.objectKind);
            if (result != 0)
            {
                return result;
            }
            return count.CompareTo(other.count);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The comparer argument is not used. Count is mixed in first and the kind second, so
            // swapping these two calls changes every hash.
            int hash = CombineHash(0, count);
            return CombineHash(hash, (int)objectKind);
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(ObjectKindCount obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // Plain field equality that ignores the comparer; it agrees with the hash above
            // because both use only these two fields.
            return objectKind == obj.objectKind && count == obj.count;
        }

        public bool Equals(object obj, IEqualityComparer comp) => obj is ObjectKindCount other && Equals(other, comp);

        public bool Equals(ObjectKindCount obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        public override bool Equals(object obj) => obj is ObjectKindCount other && Equals(other);
    }

    [Serializable]
    [Description("Metrics diff between the previous and current workspace snapshots.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DiffMetrics : IEquatable<DiffMetrics>, IStructuralEquatable, IComparable<DiffMetrics>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The value can be negative when the current snapshot has fewer objects than the previous
        /// one.
        /// </summary>
        internal int objectsDelta;
        /// <summary>
        /// Each ObjectKindCount here holds a delta rather than a total, so its count can be
        /// negative.
        /// </summary>
        internal FSharpList<ObjectKindCount> objectsDeltaByKind;

        [Description("Change in total object count (current - previous).")]
        [JsonPropertyName("objectsDelta")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int ObjectsDelta => objectsDelta;

        [Description("Per-kind object count deltas (current - previous). Only kinds with a non-zero delta are included.")]
        [JsonPropertyName("objectsDeltaByKind")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<ObjectKindCount> ObjectsDeltaByKind => objectsDeltaByKind;

        public DiffMetrics(int objectsDelta, FSharpList<ObjectKindCount> objectsDeltaByKind)
        {
            this.objectsDelta = objectsDelta;
            this.objectsDeltaByKind = objectsDeltaByKind;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<DiffMetrics, string>, Microsoft.FSharp.Core.Unit, string, string, DiffMetrics>("%+A")).Invoke(this);
        }

        public int CompareTo(DiffMetrics obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((DiffMetrics)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (DiffMetrics)obj;
            if (other == null)
            {
                return 1;
            }
            // Orders by the total delta first; only equal totals fall through to the list
            // comparison.
            int result = objectsDelta.CompareTo(other.objectsDelta);
            if (result != 0)
            {
                return result;
            }
            // F# lists compare element by element using ObjectKindCount's own ordering; when one
            // list is a prefix of the other, the shorter one sorts first.
            return LanguagePrimitives.GenericComparisonWithComparer(comp, objectsDeltaByKind, other.objectsDeltaByKind);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Hashes the list before the delta, which is the reverse of the order used in the
            // comparison; this makes no difference to the result, since equality still checks both
            // fields.
            int hash = CombineHash(0, LanguagePrimitives.GenericHashWithComparer(comp, objectsDeltaByKind));
            return CombineHash(hash, objectsDelta);
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(DiffMetrics obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            return objectsDelta == obj.objectsDelta
                && LanguagePrimitives.GenericEqualityWithComparer(comp, objectsDeltaByKind, obj.objectsDeltaByKind);
        }

        public bool Equals(object obj, IEqualityComparer comp) => obj is DiffMetrics other && Equals(other, comp);

        public bool Equals(DiffMetrics obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        public override bool Equals(object obj) => obj is DiffMetrics other && Equals(other);
    }

    [Serializable]
    [Description("Result of a workspace reload operation.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ReloadResult : IEquatable<ReloadResult>, IStructuralEquatable, IComparable<ReloadResult>, IComparable, IStructuralComparable
    {
        internal int objectCount;
        /// <summary>
        /// The field name differs from the BuiltInObjectCount property and the constructor
        /// parameter that feed it, so searches for builtInObjectCount find only the property, the
        /// parameter and the static helper.
        /// </summary>
        internal int builtInObjectCount2;
        internal FSharpList<ObjectKindCount> objectCountByKind;
        /// <summary>
        /// None stands for the missing previous snapshot, and the generic helpers below treat it as
        /// null safely.
        /// </summary>
        internal FSharpOption<DiffMetrics> diff;

        [Description("Number of parsed C/AL objects in the reloaded workspace, including the built-in tables counted in builtInObjectCount.")]
        [JsonPropertyName("objectCount")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int ObjectCount => objectCount;

        [Description("Number of objectCount's objects that are Prism's built-in system and virtual tables, such as 2000000026 Integer: no object file declares them, and they are indexed so references to them resolve. objectCount minus this is the number of objects the workspace declares.")]
        [JsonPropertyName("builtInObjectCount")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int BuiltInObjectCount => builtInObjectCount2;

        [Description("Per-kind object counts in the reloaded workspace. Only kinds with count > 0 are included. The table count includes the built-in tables.")]
        [JsonPropertyName("objectCountByKind")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<ObjectKindCount> ObjectCountByKind => objectCountByKind;

        [Description("Metrics diff between the previous and current workspace snapshots. Null when no previous snapshot exists (first load).")]
        [JsonPropertyName("diff")]
        [JsonPropertyOrder(3)]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<DiffMetrics> Diff => diff;

        /// <summary>
        /// The second argument is stored in builtInObjectCount2. Nothing checks that it is no
        /// larger than objectCount.
        /// </summary>
        public ReloadResult(int objectCount, int builtInObjectCount, FSharpList<ObjectKindCount> objectCountByKind, FSharpOption<DiffMetrics> diff)
        {
            this.objectCount = objectCount;
            this.builtInObjectCount2 = builtInObjectCount;
            this.objectCountByKind = objectCountByKind;
            this.diff = diff;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<ReloadResult, string>, Microsoft.FSharp.Core.Unit, string, string, ReloadResult>("%+A")).Invoke(this);
        }

        public int CompareTo(ReloadResult obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((ReloadResult)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ReloadResult)obj;
            if (other == null)
            {
                return 1;
            }
            // Compares the fields in declaration order: the total, the built-in count, the
            // per-kind list, then the diff, where None sorts before Some.
            int result = objectCount.CompareTo(other.objectCount);
            if (result != 0)
            {
                return result;
            }
            result = builtInObjectCount2.CompareTo(other.builtInObjectCount2);
            if (result != 0)
            {
                return result;
            }
            result = LanguagePrimitives.GenericComparisonWithComparer(comp, objectCountByKind, other.objectCountByKind);
            if (result != 0)
            {
                return result;
            }
            return LanguagePrimitives.GenericComparisonWithComparer(comp, diff, other.diff);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Mixes the fields in reverse declaration order, starting with diff; equal records
            // still hash alike, since every field is included.
            int hash = CombineHash(0, LanguagePrimitives.GenericHashWithComparer(comp, diff));
            hash = CombineHash(hash, LanguagePrimitives.GenericHashWithComparer(comp, objectCountByKind));
            hash = CombineHash(hash, builtInObjectCount2);
            return CombineHash(hash, objectCount);
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(ReloadResult obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // Checks the cheap integer fields first, so a mismatch there skips the list and option
            // comparisons.
            return objectCount == obj.objectCount
                && builtInObjectCount2 == obj.builtInObjectCount2
                && LanguagePrimitives.GenericEqualityWithComparer(comp, objectCountByKind, obj.objectCountByKind)
                && LanguagePrimitives.GenericEqualityWithComparer(comp, diff, obj.diff);
        }

        public bool Equals(object obj, IEqualityComparer comp) => obj is ReloadResult other && Equals(other, comp);

        public bool Equals(ReloadResult obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        public override bool Equals(object obj) => obj is ReloadResult other && Equals(other);
    }

    /// <summary>
    /// An F# function object that gets an object's type by delegating to
    /// PrismToolServiceHelper.objectTypeOfRef, as opposed to the objectTypeOfRef property above,
    /// which reads oref.Type directly.
    /// </summary>
    [Serializable]
    internal sealed class ObjectTypeOfRefFunction : FSharpFunc<ObjectReference, ObjectType>
    {
        /// <summary>
        /// The function holds no state, so one shared instance serves every caller.
        /// </summary>
        internal static readonly ObjectTypeOfRefFunction Instance = new ObjectTypeOfRefFunction();

        internal ObjectTypeOfRefFunction()
        {
        }

        public override ObjectType Invoke(ObjectReference oref)
        {
            return PrismToolServiceHelper.objectTypeOfRef(oref);
        }
    }

    [Serializable]
    internal sealed class IncrementOptionFunction : FSharpFunc<FSharpOption<int>, FSharpOption<int>>
    {
        internal static readonly IncrementOptionFunction Instance = new IncrementOptionFunction();

        internal IncrementOptionFunction()
        {
        }

        /// <summary>
        /// Turns a missing count into 1 and an existing count n into n + 1, which suits building
        /// per-key counts in an F# map: None becomes Some 1, and Some 3 becomes Some 4.
        /// </summary>
        public override FSharpOption<int> Invoke(FSharpOption<int> current)
        {
            // None arrives as null, so a key that is not yet in the map starts counting at 1.
            if (current == null)
            {
                return FSharpOption<int>.Some(1);
            }
            // It never returns None, so this update never removes a key from the map.
            return FSharpOption<int>.Some(current.Value + 1);
        }
    }

    /// <summary>
    /// The predicate that builtInObjectCount uses; it keeps only the references that are built-in
    /// virtual tables in one snapshot.
    /// </summary>
    [Serializable]
    internal sealed class SnapshotObjectFilter : FSharpFunc<ObjectReference, bool>
    {
        /// <summary>
        /// Each filter instance captures one snapshot, and every object it tests is resolved against
        /// that snapshot's symbol index.
        /// </summary>
        public WorkspaceSnapshot snapshot;

        /// <summary>
        /// The snapshot is captured once; every later Invoke resolves names against its symbols.
        /// </summary>
        internal SnapshotObjectFilter(WorkspaceSnapshot snapshot)
        {
            this.snapshot = snapshot;
        }

        public override bool Invoke(ObjectReference oref)
        {
            // Reads the type through the objectTypeOfRef property, that is from oref.Type, and
            // creates a new wrapper on each call.
            var otype = objectTypeOfRef.Invoke(oref);
            // Returns false at once for non-table types, before any symbol lookup.
            return isBuiltInVirtualTable(snapshot.symbols, otype, oref);
        }
    }

    /// <summary>
    /// Turns one (ObjectType, count) pair from an F# map into a serializable ObjectKindCount; it is
    /// stateless, so a single instance is shared.
    /// </summary>
    [Serializable]
    internal sealed class ObjectKindCountMapper : FSharpFunc<Tuple<ObjectType, int>, ObjectKindCount>
    {
        internal static readonly ObjectKindCountMapper Instance = new ObjectKindCountMapper();

        internal ObjectKindCountMapper()
        {
        }

        public override ObjectKindCount Invoke(Tuple<ObjectType, int> tupledArg)
        {
            ObjectType objectType = tupledArg.Item1;
            int count = tupledArg.Item2;
            // The count is copied unchanged, and only the kind goes through
            // McpObjectKindModule.toData.
            return new ObjectKindCount(McpObjectKindModule.toData(objectType), count);
        }
    }
}
