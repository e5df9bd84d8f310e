/*
 * Defines two immutable index records. TriggerHostPath holds a list of TriggerHostStep values, an
 * optional item level and an optional link to an enclosing path, so paths chain upward through Up.
 * IndexControl holds two flags with structural equality, hashing and ordering. Both types are
 * built only through their constructors or static factories and expose read-only properties.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Microsoft.FSharp.Reflection;

namespace Vallavan.Index
{
    /// <summary>
    /// Equality for this type is reference identity, so two paths with equal contents are still
    /// different keys in a dictionary or set.
    /// </summary>
    [Serializable]
    [ReferenceEquality]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TriggerHostPath
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<TriggerHostStep> steps;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<TriggerHostStep> Steps
        {
            [DebuggerNonUserCode]
            get
            {
                return steps;
            }
        }

        /// <summary>
        /// There are three states: ValueNone, ValueSome holding None, and ValueSome holding Some
        /// with an integer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpValueOption<FSharpOption<int>> reportDataItemLevel;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpValueOption<FSharpOption<int>> ReportDataItemLevel
        {
            [DebuggerNonUserCode]
            get
            {
                return reportDataItemLevel;
            }
        }

        /// <summary>
        /// This points to the enclosing path, giving a parent chain that ends where Up is None,
        /// which is represented as null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<TriggerHostPath> up;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<TriggerHostPath> Up
        {
            [DebuggerNonUserCode]
            get
            {
                return up;
            }
        }

        /// <summary>
        /// Arguments are stored as given without validation, so a null list or a cycle through up
        /// is not rejected here.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TriggerHostPath))]
        public TriggerHostPath(FSharpList<TriggerHostStep> steps, FSharpValueOption<FSharpOption<int>> reportDataItemLevel, FSharpOption<TriggerHostPath> up)
        {
            this.steps = steps;
            this.reportDataItemLevel = reportDataItemLevel;
            this.up = up;
        }

        /// <summary>
        /// The "%+A" format prints the record with its field names and recurses into Up, so a long
        /// parent chain produces long output.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TriggerHostPath, string>>(new PrintfFormat<FSharpFunc<TriggerHostPath, string>, Unit, string, string, TriggerHostPath>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Builds the root path: no steps, ValueNone for the level and null for Up, which is the
        /// None case, so the chain stops here. Each call returns a new instance, and under
        /// reference equality two calls never compare equal.
        /// </summary>
        public static TriggerHostPath Object()
        {
            return new TriggerHostPath(FSharpList<TriggerHostStep>.Empty, FSharpValueOption<FSharpOption<int>>.ValueNone, null);
        }
    }

    /// <summary>
    /// Two flags compared field by field, with usages taking precedence over snapshots in ordering.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class IndexControl : IEquatable<IndexControl>, IStructuralEquatable, IComparable<IndexControl>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool usages;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool Usages
        {
            [DebuggerNonUserCode]
            get
            {
                return usages;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool snapshots;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool Snapshots
        {
            [DebuggerNonUserCode]
            get
            {
                return snapshots;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IndexControl))]
        public IndexControl(bool usages, bool snapshots)
        {
            this.usages = usages;
            this.snapshots = snapshots;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IndexControl, string>>(new PrintfFormat<FSharpFunc<IndexControl, string>, Unit, string, string, IndexControl>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders instances lexicographically with false before true, usages first. For example,
        /// (usages false, snapshots true) sorts before (usages true, snapshots false) because
        /// usages already differ. A null argument sorts before any instance, so this returns 1.
        /// </summary>
        public int CompareTo(IndexControl obj)
        {
            if (this == null)
            {
                return (obj == null) ? 0 : (-1);
            }
            if (obj == null)
            {
                return 1;
            }

            int num = 0;
            num = (usages ? 1 : 0).CompareTo(obj.usages ? 1 : 0);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            // This point is reached only when usages are equal, so snapshots decide the result.
            return (snapshots ? 1 : 0).CompareTo(obj.snapshots ? 1 : 0);
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for a non-IndexControl argument, while null
            // passes through and yields 1.
            return CompareTo((IndexControl)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // This repeats the ordering of the typed overload, so both must change together to
            // keep sorting consistent.
            IndexControl indexControl = (IndexControl)obj;
            if (this == null)
            {
                return (obj == null) ? 0 : (-1);
            }
            if ((IndexControl)obj == null)
            {
                return 1;
            }

            int num = 0;
            num = (usages ? 1 : 0).CompareTo(indexControl.usages ? 1 : 0);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            return (snapshots ? 1 : 0).CompareTo(indexControl.snapshots ? 1 : 0);
        }

        /// <summary>
        /// Mixes snapshots first and then usages, each time adding the flag to shifted copies of
        /// the running value. With snapshots true, the first step gives -1640531527 + 1 + 0 =
        /// -1640531526. Integer overflow wraps in the unchecked default.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int num = 0;
            num = -1640531527 + ((snapshots ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((usages ? 1 : 0) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            // Equal instances hash the same because both Equals overloads compare the same two
            // fields that feed the hash.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(IndexControl obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            if (obj == null)
            {
                return false;
            }
            if (usages != obj.usages)
            {
                return false;
            }
            if (snapshots != obj.snapshots)
            {
                return false;
            }
            return true;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            IndexControl indexControl = this;
            // An argument of any other type, including null, yields false rather than throwing.
            if (obj is IndexControl indexControl2)
            {
                return indexControl.Equals(indexControl2, comp);
            }
            return false;
        }

        /// <summary>
        /// Both flags are false. A fresh instance is made on every read, but structural equality
        /// makes these instances equal to each other.
        /// </summary>
        public static IndexControl Declarations
        {
            get
            {
                return new IndexControl(usages: false, snapshots: false);
            }
        }

        public bool Equals(IndexControl obj)
        {
            if (this == null)
            {
                return obj == null;
            }
            if (obj == null)
            {
                return false;
            }
            if (usages != obj.usages)
            {
                return false;
            }
            if (snapshots != obj.snapshots)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This override must agree with GetHashCode; a new field has to be added to equality,
        /// hashing and comparison together.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is IndexControl obj2)
            {
                return Equals(obj2);
            }
            return false;
        }
    }
}
