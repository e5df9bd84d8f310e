/*
 * Describes a workspace object-dependency query. It defines a two-case direction value (Outbound
 * or Inbound), an options record that holds the query's inputs, and a result record that carries
 * its outputs. The direction compares, orders and hashes only by its integer tag. The Outbound and
 * Inbound properties hand out the same two cached instances on every call. Both records are
 * immutable: their constructors set every field once and properties only read them. The records do
 * not override Equals, so they compare by reference.
 */
namespace Vallavan.Services.WorkspaceQuery
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using System.Threading;

    /// <summary>
    /// Direction value with two cases, tag 0 for Outbound and tag 1 for Inbound. Equality, ordering
    /// and hashing all reduce to that tag, so Outbound sorts before Inbound, and a separately built
    /// instance with the same tag still equals the cached one.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ObjectDependencyDirection : IEquatable<ObjectDependencyDirection>, IStructuralEquatable, IComparable<ObjectDependencyDirection>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only state an instance has, and every method below works from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// Instance that every call to Outbound returns, so callers share one object per case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ObjectDependencyDirection _unique_Outbound = new ObjectDependencyDirection(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ObjectDependencyDirection _unique_Inbound = new ObjectDependencyDirection(1);
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependencyDirection))]
        [DebuggerNonUserCode]
        internal ObjectDependencyDirection(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ObjectDependencyDirection Outbound
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get
            {
                return _unique_Outbound;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOutbound
        {
            [DebuggerNonUserCode]
            get
            {
                // Goes through Tag rather than the field, which gives the same value.
                return this.Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ObjectDependencyDirection Inbound
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get
            {
                return _unique_Inbound;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInbound
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Debugger text comes from F# structured printf formatting, so the debugger shows the
            // case name instead of the raw tag.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectDependencyDirection, string>>(new PrintfFormat<FSharpFunc<ObjectDependencyDirection, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Prints the case through the same F# structured formatting as the debugger display.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectDependencyDirection, string>>(new PrintfFormat<FSharpFunc<ObjectDependencyDirection, string>, Unit, string, string, ObjectDependencyDirection>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by subtracting tags, so Outbound.CompareTo(Inbound) gives 0 - 1 = -1 and the
        /// reverse gives 1. With tags 0 and 1 the subtraction cannot overflow.
        /// </summary>
        public int CompareTo(ObjectDependencyDirection obj)
        {
            if ((object)this != null)
            {
                // A non-null value ranks above a null argument, which returns 1.
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }
                    return tag - tag2;
                }
                return 1;
            }

            // Null receiver path: a null ranks below any instance (-1), and two nulls compare
            // equal (0).
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The direct cast throws InvalidCastException for an argument of another type. A null
            // argument casts to null and so compares as 1.
            return this.CompareTo((ObjectDependencyDirection)obj);
        }

        /// <summary>
        /// The comparer is ignored, so this gives exactly the same ordering as the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ObjectDependencyDirection objectDependencyDirection = (ObjectDependencyDirection)obj;
            if ((object)this != null)
            {
                if (objectDependencyDirection != null)
                {
                    int tag = _tag;
                    int tag2 = objectDependencyDirection._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }
                    return tag - tag2;
                }
                return 1;
            }

            if (objectDependencyDirection != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag itself: Outbound hashes to 0 and Inbound to 1. The comparer argument
        /// is not used.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Routes through F#'s generic equality comparer, but the result is still just the tag.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two directions are equal exactly when their tags match. The comparer plays no part.
        /// </summary>
        public bool Equals(ObjectDependencyDirection obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }

            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ObjectDependencyDirection objectDependencyDirection = this;
            // The as-cast turns an argument of another type, or null, into a false result instead
            // of an exception, unlike CompareTo(object).
            ObjectDependencyDirection objectDependencyDirection2 = obj as ObjectDependencyDirection;
            if (objectDependencyDirection2 != null)
            {
                return objectDependencyDirection.Equals(objectDependencyDirection2, comp);
            }
            return false;
        }

        public bool Equals(ObjectDependencyDirection obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }

            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            // Same rule as the comparer overload: anything that is not a direction is unequal.
            ObjectDependencyDirection objectDependencyDirection = obj as ObjectDependencyDirection;
            if (objectDependencyDirection != null)
            {
                return this.Equals(objectDependencyDirection);
            }
            return false;
        }
    }

    /// <summary>
    /// Inputs for one dependency query. Equals is not overridden, so two options built with
    /// identical fields are still unequal under Equals.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectDependencyQueryOptions
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Index.WorkspaceSymbolIndex symbolIndex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Syntax.PrismPath targetPrismPath;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ObjectDependencyDirection direction;
        /// <summary>
        /// In FSharpOption, None is null at runtime. That makes "no filter" distinct from Some
        /// holding an empty set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<FSharpSet<global::Vallavan.Index.ObjectDependencyType>> dependencyTypeFilter;
        /// <summary>
        /// Stored exactly as passed. Zero and negative depths are not rejected here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int maxDepth;
        /// <summary>
        /// CancellationToken is a struct, so the copy held here observes the same cancellation
        /// source as the caller's token.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CancellationToken cancellationToken;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public global::Vallavan.Index.WorkspaceSymbolIndex Symbols
        {
            [DebuggerNonUserCode]
            get
            {
                return symbolIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public global::Vallavan.Syntax.PrismPath TargetPrismPath
        {
            [DebuggerNonUserCode]
            get
            {
                return targetPrismPath;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ObjectDependencyDirection Direction
        {
            [DebuggerNonUserCode]
            get
            {
                return direction;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<FSharpSet<global::Vallavan.Index.ObjectDependencyType>> DependencyTypeFilter
        {
            [DebuggerNonUserCode]
            get
            {
                return dependencyTypeFilter;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int MaxDepth
        {
            [DebuggerNonUserCode]
            get
            {
                return maxDepth;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public CancellationToken CancellationToken
        {
            [DebuggerNonUserCode]
            get
            {
                return cancellationToken;
            }
        }

        /// <summary>
        /// Accepts every argument as given, with no null or range checks. Later code sees exactly
        /// these values for the life of the instance.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependencyQueryOptions))]
        public ObjectDependencyQueryOptions(global::Vallavan.Index.WorkspaceSymbolIndex symbols, global::Vallavan.Syntax.PrismPath targetPrismPath, ObjectDependencyDirection direction, FSharpOption<FSharpSet<global::Vallavan.Index.ObjectDependencyType>> dependencyTypeFilter, int maxDepth, CancellationToken cancellationToken)
        {
            symbolIndex = symbols;
            this.targetPrismPath = targetPrismPath;
            this.direction = direction;
            this.dependencyTypeFilter = dependencyTypeFilter;
            this.maxDepth = maxDepth;
            this.cancellationToken = cancellationToken;
        }

        public override string ToString()
        {
            // Prints every field, including the whole symbol index, with F# structured formatting.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectDependencyQueryOptions, string>>(new PrintfFormat<FSharpFunc<ObjectDependencyQueryOptions, string>, Unit, string, string, ObjectDependencyQueryOptions>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Output of one dependency query. Like the options record, it compares only by reference.
    /// </summary>
    [Serializable]
    [NoEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectDependencyQueryResult
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Tuple<global::Vallavan.Syntax.ObjectReference, FSharpSet<global::Vallavan.Index.ObjectDependencyType>>> dependencies;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int cycleCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int maxDepthReached;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<Tuple<global::Vallavan.Syntax.ObjectReference, FSharpSet<global::Vallavan.Index.ObjectDependencyType>>> Dependencies
        {
            [DebuggerNonUserCode]
            get
            {
                return dependencies;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int CycleCount
        {
            [DebuggerNonUserCode]
            get
            {
                return cycleCount;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int MaxDepthReached
        {
            [DebuggerNonUserCode]
            get
            {
                return maxDepthReached;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDependencyQueryResult))]
        public ObjectDependencyQueryResult(FSharpList<Tuple<global::Vallavan.Syntax.ObjectReference, FSharpSet<global::Vallavan.Index.ObjectDependencyType>>> dependencies, int cycleCount, int maxDepthReached)
        {
            this.dependencies = dependencies;
            this.cycleCount = cycleCount;
            this.maxDepthReached = maxDepthReached;
        }

        public override string ToString()
        {
            // Prints the list and both counts through F# structured formatting.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectDependencyQueryResult, string>>(new PrintfFormat<FSharpFunc<ObjectDependencyQueryResult, string>, Unit, string, string, ObjectDependencyQueryResult>("%+A")).Invoke(this);
        }
    }
}
