/*
 * Holds two settings for a business event message, a required flag and an optional flag, as an
 * immutable F# record with structural equality, ordering and hashing. The constructor stores both
 * values and the properties only read them. Equality and ordering look at includeSender first and
 * then at isolated. Hashing mixes the same two fields, isolated first. The overloads that take an
 * IEqualityComparer or IComparer pass it on to the comparison of the option field, while the
 * parameterless ones use F# generic comparers.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;

namespace Vallavan.Syntax
{
#nullable enable
    /// <summary>
    /// Represents meta-information and configuration for a business event message.
    /// </summary>
    [Serializable]
    [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class BusinessEventAnnotation : global::System.IEquatable<BusinessEventAnnotation>, global::System.Collections.IStructuralEquatable, global::System.IComparable<BusinessEventAnnotation>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Backing value for IncludeSender; it is assigned only in the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool includeSender;

        /// <summary>
        /// Backing value for Isolated. F# option semantics apply, so None, Some false and Some true
        /// are three distinct values for equality, ordering and hashing.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Core.FSharpOption<bool> isolated;

        /// <summary>
        /// Gets a value indicating whether or not the sender of an event should receive itself.
        /// </summary>
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public bool IncludeSender
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return includeSender;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not a business event message should be isolated/partitioned from the global
        /// queue/exchange.
        /// </summary>
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public FSharpOption<bool> Isolated
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return isolated;
            }
        }

        /// <summary>
        /// Stores both arguments as given, with no validation; isolated may be None when no
        /// isolation setting was supplied.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(BusinessEventAnnotation))]
        public BusinessEventAnnotation(bool includeSender, global::Microsoft.FSharp.Core.FSharpOption<bool> isolated)
        {
            this.includeSender = includeSender;
            this.isolated = isolated;
        }

        /// <summary>
        /// Uses F# structured formatting ("%+A"), which prints the record with its field names and
        /// values.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<BusinessEventAnnotation, string>, global::Microsoft.FSharp.Core.Unit, string, string, BusinessEventAnnotation>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A non-null instance sorts after null and two nulls compare equal. Otherwise
        /// includeSender decides first, and isolated breaks ties.
        /// </summary>
        public int CompareTo(BusinessEventAnnotation? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int a;
                    // Booleans map to 0 or 1, so the difference is -1, 0 or 1. Example: true
                    // against false gives 1 - 0 = 1, so the instance with includeSender set sorts
                    // later.
                    int num = (includeSender ? 1 : 0) - (obj.includeSender ? 1 : 0);
                    a = num;
                    if (num < 0)
                    {
                        return a;
                    }
                    if (a > 0)
                    {
                        return a;
                    }
                    // This is reached only when includeSender matches. F# generic comparison of
                    // options orders None before Some, and Some false before Some true.
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, isolated, obj.isolated);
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
        /// The cast throws InvalidCastException for an argument of any other type. A null argument
        /// casts successfully and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((BusinessEventAnnotation)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo, except that the supplied comparer is used for the
        /// isolated field.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            BusinessEventAnnotation businessEventAnnotation = (BusinessEventAnnotation)obj;
            if (this != null)
            {
                if ((BusinessEventAnnotation)obj != null)
                {
                    int num;
                    int num2 = (includeSender ? 1 : 0) - (businessEventAnnotation.includeSender ? 1 : 0);
                    num = num2;
                    if (num2 < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, isolated, businessEventAnnotation.isolated);
                }
                return 1;
            }
            if ((BusinessEventAnnotation)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Starts from 0 and folds in isolated and then includeSender. Each step adds a fixed
        /// constant to the field hash plus the shifted previous value: num = C + (h + (num &lt;&lt;
        /// 6) + (num &gt;&gt; 2)). In the first step num is 0, so the result is just C +
        /// hash(isolated). Equal field values therefore always give equal hashes.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, isolated) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((includeSender ? 1 : 0) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Uses the F# generic equality comparer so that the hash agrees with Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Both fields must match. includeSender is compared directly and isolated through the
        /// given comparer.
        /// </summary>
        public bool Equals(BusinessEventAnnotation? obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (includeSender == obj.includeSender)
                    {
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, isolated, obj.isolated);
                    }
                    return false;
                }
                return false;
            }
            return (object?)obj == null;
        }

        /// <summary>
        /// Arguments of another type, and null, give false without calling the typed overload.
        /// </summary>
        public bool Equals(object? obj, global::System.Collections.IEqualityComparer comp)
        => (obj is BusinessEventAnnotation other) && Equals(other, comp);

        public bool Equals(BusinessEventAnnotation? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (includeSender == obj.includeSender)
                    {
                        // Equivalence-relation equality on the option; for bool payloads it gives
                        // the same answers as comparer-based equality.
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(isolated, obj.isolated);
                    }
                    return false;
                }
                return false;
            }
            return (object?)obj == null;
        }

        /// <summary>
        /// Used by default collections and object.Equals, and routes to the typed Equals after the
        /// type test.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            if (obj is BusinessEventAnnotation)
            {
                BusinessEventAnnotation businessEventAnnotation = (BusinessEventAnnotation)obj;
                return Equals(businessEventAnnotation);
            }
            return false;
        }
    }

#nullable disable
}
