/*
 * Defines two immutable memory value types. MemorySnapshot records the collector's total memory,
 * the process working set and a timestamp, and MemoryDiff holds the signed change in the two
 * memory figures. MemorySnapshot.Now reads the current values, and GarbageCollectionResult.Diff
 * subtracts two snapshots to build a MemoryDiff. Both types order field by field: collector memory
 * first, then working set, and for snapshots the timestamp last. Equality compares every field
 * exactly, and hashing mixes the fields in reverse order, folding each long into an int.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace Vallavan.Basis
{
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct MemoryDiff : IEquatable<MemoryDiff>, IStructuralEquatable, IComparable<MemoryDiff>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long collectorTotalMemory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long workingSetSize;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public long CollectorTotalMemory
        {
            [DebuggerNonUserCode]
            get => collectorTotalMemory;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public long WorkingSet
        {
            [DebuggerNonUserCode]
            get => workingSetSize;
        }
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemoryDiff))]
        public MemoryDiff(long collectorTotalMemory, long workingSet)
        {
            this.collectorTotalMemory = collectorTotalMemory;
            workingSetSize = workingSet;
        }
        public override string ToString() =>
            PrintFormatToString<FSharpFunc<MemoryDiff, string>>(new PrintfFormat<FSharpFunc<MemoryDiff, string>, Unit, string, string, MemoryDiff>("%+A")).Invoke(this);
        public int CompareTo(MemoryDiff obj)
        {
            int num;
            long num2 = collectorTotalMemory;
            long num3 = obj.collectorTotalMemory;
            // Builds the sign as (a > b) minus (a < b), giving -1, 0 or 1. Subtracting two longs
            // directly could overflow, and narrowing the result to int could flip its sign.
            int num4 = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
            if (num4 < 0)
            {
                num = num4;
            }
            else
            {
                // Only a tie on collector memory reaches the working-set comparison. For example,
                // (100, 5) against (100, 9) returns -1.
                if (num4 <= 0)
                {
                    num2 = workingSetSize;
                    num3 = obj.workingSetSize;
                    return ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
                }
                num = num4;
            }
            return num;
        }
        /// <summary>
        /// Unboxes obj. A boxed value of another type throws InvalidCastException, and null throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((MemoryDiff)obj);
        /// <summary>
        /// comp is not consulted; the ordering is the same as CompareTo(MemoryDiff).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            MemoryDiff memoryDiff = (MemoryDiff)obj;
            int num;
            long num2 = collectorTotalMemory;
            long num3 = memoryDiff.collectorTotalMemory;
            int num4 = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
            if (num4 < 0)
            {
                num = num4;
            }
            else
            {
                if (num4 > 0)
                {
                    return num4;
                }
                num2 = workingSetSize;
                num3 = memoryDiff.workingSetSize;
                num = (((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0));
            }
            return num;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            long value = workingSetSize;
            // Folds each long into an int by XOR of its low and high 32 bits. For example,
            // 4294967298 gives 2 ^ 1 = 3. The working set is mixed in first and the collector
            // memory second, using the same shift-and-add step as the other record hashes.
            num = -1640531527 + (((int)value ^ (int)(value >> 32)) + ((num << 6) + (num >> 2)));
            value = collectorTotalMemory;
            return -1640531527 + (((int)value ^ (int)(value >> 32)) + ((num << 6) + (num >> 2)));
        }
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Exact field equality; comp is not used because both fields are plain longs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is MemoryDiff memoryDiff && ((collectorTotalMemory == memoryDiff.collectorTotalMemory) && (workingSetSize == memoryDiff.workingSetSize));
        public bool Equals(MemoryDiff obj) => (collectorTotalMemory == obj.collectorTotalMemory) && (workingSetSize == obj.workingSetSize);
        /// <summary>
        /// A null or a boxed value of another type returns false instead of throwing.
        /// </summary>
        public override bool Equals(object obj) => obj is MemoryDiff && Equals((MemoryDiff)obj);
    }
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct MemorySnapshot : IEquatable<MemorySnapshot>, IStructuralEquatable, IComparable<MemorySnapshot>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long collectorTotalMemory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long workingSetSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTime snapshotTime;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public long CollectorTotalMemory
        {
            [DebuggerNonUserCode]
            get => collectorTotalMemory;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public long WorkingSet
        {
            [DebuggerNonUserCode]
            get => workingSetSize;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public DateTime Timestamp
        {
            [DebuggerNonUserCode]
            get => snapshotTime;
        }
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemorySnapshot))]
        public MemorySnapshot(long collectorTotalMemory, long workingSet, DateTime timestamp)
        {
            this.collectorTotalMemory = collectorTotalMemory;
            workingSetSize = workingSet;
            snapshotTime = timestamp;
        }
        public override string ToString() =>
            PrintFormatToString<FSharpFunc<MemorySnapshot, string>>(new PrintfFormat<FSharpFunc<MemorySnapshot, string>, Unit, string, string, MemorySnapshot>("%+A")).Invoke(this);
        /// <summary>
        /// Orders by collector memory, then working set, then timestamp, and returns at the first
        /// field that differs.
        /// </summary>
        public int CompareTo(MemorySnapshot obj)
        {
            int num;
            long num2 = collectorTotalMemory;
            long num3 = obj.collectorTotalMemory;
            int num4 = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
            if (num4 < 0)
            {
                num = num4;
            }
            else
            {
                if (num4 > 0)
                {
                    return num4;
                }
                num2 = workingSetSize;
                num3 = obj.workingSetSize;
                num4 = (((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0));
                if (num4 < 0)
                {
                    num = num4;
                }
                else
                {
                    if (num4 > 0)
                    {
                        return num4;
                    }
                    // Reached only when both memory figures tie. DateTime.Compare compares ticks
                    // and ignores DateTimeKind.
                    return DateTime.Compare(snapshotTime, obj.snapshotTime);
                }
            }
            return num;
        }
        /// <summary>
        /// Unboxes obj, so a wrong type throws InvalidCastException and null throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((MemorySnapshot)obj);
        /// <summary>
        /// Ignores comp and repeats the same three-level ordering as the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            MemorySnapshot memorySnapshot = (MemorySnapshot)obj;
            int num;
            long num2 = collectorTotalMemory;
            long num3 = memorySnapshot.collectorTotalMemory;
            int num4 = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
            if (num4 < 0)
            {
                num = num4;
            }
            else
            {
                if (num4 > 0)
                {
                    return num4;
                }
                num2 = workingSetSize;
                num3 = memorySnapshot.workingSetSize;
                num4 = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
                if (num4 < 0)
                {
                    num = num4;
                }
                else
                {
                    if (num4 > 0)
                    {
                        return num4;
                    }
                    return DateTime.Compare(snapshotTime, memorySnapshot.snapshotTime);
                }
            }
            return num;
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Mixes the timestamp first, through comp, then the working set and the collector
            // memory, each long folded by XOR of its halves. num2 carries the accumulator into the
            // final step.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, snapshotTime) + ((num << 6) + (num >> 2)));
            long value = workingSetSize;
            int num2 = -1640531527 + (((int)value ^ (int)(value >> 32)) + ((num << 6) + (num >> 2)));
            value = collectorTotalMemory;
            return -1640531527 + (((int)value ^ (int)(value >> 32)) + ((num2 << 6) + (num2 >> 2)));
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Anything that is not a MemorySnapshot gives false. The memory fields compare exactly and
        /// the timestamp through DateTime.Equals, so all three must match.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is MemorySnapshot memorySnapshot && ((collectorTotalMemory == memorySnapshot.collectorTotalMemory) && ((workingSetSize == memorySnapshot.workingSetSize) && DateTime.Equals(snapshotTime, memorySnapshot.snapshotTime)));
        /// <summary>
        /// Creates a new snapshot on every access. GC.GetTotalMemory(false) returns the current
        /// allocation estimate without forcing a collection, Environment.WorkingSet gives the
        /// process's mapped physical memory in bytes, and the timestamp is local time.
        /// </summary>
        public static MemorySnapshot Now => new(GC.GetTotalMemory(false), Environment.WorkingSet, DateTime.Now);
        /// <summary>
        /// The typed overload avoids boxing and applies the same three field checks in the same
        /// order.
        /// </summary>
        public bool Equals(MemorySnapshot obj) =>
            (collectorTotalMemory == obj.collectorTotalMemory) && ((workingSetSize == obj.workingSetSize) && DateTime.Equals(snapshotTime, obj.snapshotTime));
        /// <summary>
        /// Rejects null and other types before unboxing, so it never throws.
        /// </summary>
        public override bool Equals(object obj) => obj is MemorySnapshot && Equals((MemorySnapshot)obj);
    }
}
