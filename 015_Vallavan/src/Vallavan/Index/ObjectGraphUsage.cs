/*
 * Describes an incoming use of some node: which source id uses it and with what dependency type.
 * It is an immutable value struct. Equality, hashing and ordering are all written by hand over
 * exactly these two fields. The comparison looks at SourceId first and at UsageType second, so
 * sorted usages are grouped by source.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    [Serializable]
    [DebuggerDisplay("{Source}<=={Type}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct ObjectGraphUsage : IEquatable<ObjectGraphUsage>, IStructuralEquatable, IComparable<ObjectGraphUsage>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int SourceId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ObjectDependencyType UsageType;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Source { [DebuggerNonUserCode] get => SourceId; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ObjectDependencyType Type { [DebuggerNonUserCode] get => UsageType; }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectGraphUsage))]
        public ObjectGraphUsage(int source, ObjectDependencyType type)
        {
            SourceId = source;
            UsageType = type;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectGraphUsage, string>, Unit, string, string, ObjectGraphUsage>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by SourceId and only breaks ties with UsageType. For example, (3, A) is below (5,
        /// anything) and gives -1. A tie such as (3, A) against (3, A) gives 0.
        /// </summary>
        public int CompareTo(ObjectGraphUsage obj)
        {
            int num = 0;
            num = this.SourceId > obj.SourceId ? 1 : (this.SourceId < obj.SourceId ? -1 : 0);
            return num != 0 ? num : ((this.UsageType > obj.UsageType) ? 1 : ((this.UsageType < obj.UsageType) ? -1 : 0));
        }

        /// <summary>
        /// Unboxes without a type test, so a boxed value of another type throws
        /// InvalidCastException and null throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ObjectGraphUsage)obj);

        /// <summary>
        /// The comparer argument is never used, so the result is the same as the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var x = (ObjectGraphUsage)obj;
            int num = 0;
            num = this.SourceId > x.SourceId ? 1 : (this.SourceId < x.SourceId ? -1 : 0);
            return num != 0 ? num : ((this.UsageType > x.UsageType) ? 1 : ((this.UsageType < x.UsageType) ? -1 : 0));
        }

        /// <summary>
        /// The comparer argument is ignored. The hash mixes UsageType first and then SourceId.
        /// Starting from 0, the first step leaves the constant plus (int)UsageType, because both
        /// shifts of 0 are 0. The second step adds SourceId and the shifted previous value to the
        /// constant once more.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = -1640531527 + ((int)this.UsageType + ((num << 6) + (num >> 2)));
            num = -1640531527 + (SourceId + ((num << 6) + (num >> 2)));
            return num;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Compares the same two fields as CompareTo. This keeps equality consistent with ordering,
        /// so equal values compare as 0.
        /// </summary>
        public bool Equals(ObjectGraphUsage obj, IEqualityComparer comp)
        {
            return SourceId == obj.SourceId && UsageType == obj.UsageType;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ObjectGraphUsage x)
            {
                return Equals(x, comp);
            }
            return false;
        }

        public bool Equals(ObjectGraphUsage obj)
        {
            return SourceId == obj.SourceId && UsageType == obj.UsageType;
        }

        public override bool Equals(object obj)
        {
            if (obj is ObjectGraphUsage x)
            {
                return Equals(x);
            }
            return false;
        }
    }
}
