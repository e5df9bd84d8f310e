/*
 * Holds the outcome of one garbage-collection measurement as an immutable value: two memory
 * snapshots, the runtime's GCMemoryInfo and an elapsed time. All four fields are set once by the
 * constructor and read through read-only properties. Diff derives the change by subtracting the
 * first snapshot from the second. Equality and hashing cover all four fields, so two results match
 * only when both snapshots (timestamps included), the GC info and the duration all agree. The
 * overloads that take an IEqualityComparer serve structural equality, while the plain ones use
 * default generic equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Basis
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class GarbageCollectionResult : IEquatable<GarbageCollectionResult>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MemorySnapshot firstSnapshot;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MemorySnapshot secondSnapshot;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GCMemoryInfo gcInfo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TimeSpan elapsed;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public MemorySnapshot Snapshot1
        {
            [DebuggerNonUserCode]
            get => firstSnapshot;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public MemorySnapshot Snapshot2
        {
            [DebuggerNonUserCode]
            get => secondSnapshot;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public GCMemoryInfo Info
        {
            [DebuggerNonUserCode]
            get => gcInfo;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public TimeSpan Duration
        {
            [DebuggerNonUserCode]
            get => elapsed;
        }
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GarbageCollectionResult))]
        public GarbageCollectionResult(MemorySnapshot snapshot1, MemorySnapshot snapshot2, GCMemoryInfo info, TimeSpan duration)
        {
            firstSnapshot = snapshot1;
            secondSnapshot = snapshot2;
            gcInfo = info;
            elapsed = duration;
        }
        /// <summary>
        /// Formats the whole record with the F# "%+A" structured layout.
        /// </summary>
        public override string ToString() =>
            PrintFormatToString<FSharpFunc<GarbageCollectionResult, string>>(new PrintfFormat<FSharpFunc<GarbageCollectionResult, string>, Unit, string, string, GarbageCollectionResult>("%+A")).Invoke(this);
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is not null)
            {
                int num = 0;
                // The hash starts at 0 and folds the fields in reverse order: elapsed, gcInfo,
                // secondSnapshot, then firstSnapshot. Each step adds the field hash to the
                // accumulator shifted left 6 plus shifted right 2, then adds a fixed constant. The
                // order matters, so swapping the two snapshots yields a different hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TimeSpan>(comp, elapsed) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GCMemoryInfo>(comp, gcInfo) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (secondSnapshot.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return -1640531527 + (firstSnapshot.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            return 0;
        }
        /// <summary>
        /// Routes through the F# generic equality comparer so the hash agrees with the
        /// comparer-based Equals.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                // Anything that is not a GarbageCollectionResult, null included, gives false. The
                // snapshots use their own comparer-aware Equals, and the GC info and duration use
                // F# generic equality with comp. The && chain stops at the first mismatch.
                return obj is GarbageCollectionResult garbageCollectionResult && (firstSnapshot.Equals(garbageCollectionResult.firstSnapshot, comp) && (secondSnapshot.Equals(garbageCollectionResult.secondSnapshot, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GCMemoryInfo>(comp, gcInfo, garbageCollectionResult.gcInfo) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimeSpan>(comp, elapsed, garbageCollectionResult.elapsed)));
            }
            return (object)obj is null;
        }
        public MemoryDiff Diff
        {
            get
            {
                // Each component is second minus first and is negative when memory shrank. For
                // example, first (1000, 5000) and second (800, 5200) give MemoryDiff(-200, 200).
                MemoryDiff memoryDiff = new MemoryDiff(secondSnapshot.collectorTotalMemory - firstSnapshot.collectorTotalMemory, secondSnapshot.workingSetSize - firstSnapshot.workingSetSize);
                return memoryDiff;
            }
        }
        public bool Equals(GarbageCollectionResult obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    // Same field order as the comparer overload, but uses default equality for
                    // GCMemoryInfo and TimeSpan.
                    return firstSnapshot.Equals(obj.firstSnapshot) && (secondSnapshot.Equals(obj.secondSnapshot) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GCMemoryInfo>(gcInfo, obj.gcInfo) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TimeSpan>(elapsed, obj.elapsed));
                }
                return false;
            }
            return (object)obj is null;
        }
        public sealed override bool Equals(object obj)
        {
            // A null or another type is rejected by the pattern before the typed Equals runs.
            return obj is GarbageCollectionResult garbageCollectionResult && Equals(garbageCollectionResult);
        }
    }
}
