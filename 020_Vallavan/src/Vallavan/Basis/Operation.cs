/*
 * Defines Operation<TEvent>, a three-case union whose Started, Stopped and Failed cases each wrap
 * one TEvent payload; outside the assembly, instances come from NewStarted, NewStopped and
 * NewFailed, because the base and case constructors are internal. The Tag property maps Failed to
 * 2, Stopped to 1 and anything else to 0, and equality, hashing and ordering all branch on it
 * first. Values of different cases are unequal and order by tag, while values of the same case
 * defer to FSharp.Core generic equality or comparison of their payloads. ToString and the debugger
 * display use FSharp.Core printf-style %A formatting, and the nested debug-view classes show the
 * payload as Item when a debugger inspects an instance.
 */
namespace Vallavan.Basis
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Core;

    /// <summary>
    /// Generic type representing the started, stopped or failed state of an operation.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Operation<TEvent> : IEquatable<Operation<TEvent>>, IStructuralEquatable, IComparable<Operation<TEvent>>, IComparable, IStructuralComparable
    {
        /// <exclude />
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Operation<>))]
        [DebuggerNonUserCode]
        internal Operation()
        {
        }
        /// <exclude />
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static Operation<TEvent> NewStarted(TEvent item) => new Operation<TEvent>.Started(item);

        /// <exclude />
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsStarted => this is Operation<TEvent>.Started;
        /// <exclude />
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static Operation<TEvent> NewStopped(TEvent item) => new Operation<TEvent>.Stopped(item);

        /// <exclude />
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsStopped => this is Operation<TEvent>.Stopped;
        /// <exclude />
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static Operation<TEvent> NewFailed(TEvent item) => new Operation<TEvent>.Failed(item);

        /// <exclude />
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsFailed => this is Operation<TEvent>.Failed;

        /// <exclude />
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag =>
            this is Operation<TEvent>.Failed ? 2 :
            this is Operation<TEvent>.Stopped ? 1 :
            0;

        /// <exclude />
        [SpecialName]
        [DebuggerNonUserCode]
        internal string __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Operation<TEvent>, string>>(new PrintfFormat<FSharpFunc<Operation<TEvent>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <exclude />
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Operation<TEvent>, string>>(new PrintfFormat<FSharpFunc<Operation<TEvent>, string>, Unit, string, string, Operation<TEvent>>("%+A")).Invoke(this);

        /// <exclude />
        public int CompareTo(Operation<TEvent> obj)
        {
            if (this is null)
            {
                // Two null operands compare as equal, and a null receiver sorts before any
                // non-null operand.
                var tmp = obj;
                return tmp is null ? 0 : -1;
            }
            else
            {
                // A null argument sorts before any existing value, so the receiver is reported as
                // greater.
                if (obj is null)
                {
                    return 1;
                }
                else
                {
                    // Both tags are read up front so that cases can be ordered before any payload
                    // is looked at.
                    int tag1 = this.Tag;
                    int tag2 = obj.Tag;
                    if (tag1 == tag2)
                    {
                        // Reaching this switch means the tags match, so casting obj to the same
                        // case as this cannot fail.
                        switch (this.Tag)
                        {
                            // Same-case values are ordered by their payloads through FSharp.Core's
                            // default generic comparer; for example, Started(5) against Started(3)
                            // gives a positive result because 5 is greater than 3.
                            case 0: return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TEvent>(LanguagePrimitives.GenericComparer, ((Operation<TEvent>.Started)this).item, ((Operation<TEvent>.Started)obj).item);
                            case 1: return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TEvent>(LanguagePrimitives.GenericComparer, ((Operation<TEvent>.Stopped)this).item, ((Operation<TEvent>.Stopped)obj).item);
                            default: return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TEvent>(LanguagePrimitives.GenericComparer, ((Operation<TEvent>.Failed)this).item, ((Operation<TEvent>.Failed)obj).item);
                        }
                    }
                    else
                    {
                        // Cases order as Started < Stopped < Failed by tag difference; for
                        // example, Stopped against Failed gives 1 - 2 = -1, and Started against
                        // Failed gives -2. Callers should test only the sign, because the
                        // magnitude is not always 1.
                        return tag1 - tag2;
                    }
                }
            }
        }

        /// <exclude />
        public int CompareTo(object obj) => CompareTo((Operation<TEvent>)obj);

        /// <exclude />
        public int CompareTo(object obj, IComparer comp)
        {
            // A null obj stays null through this cast and is handled below, but an object of
            // another type makes the cast throw InvalidCastException.
            var source = (Operation<TEvent>)obj;
            if (this is null)
            {
                var tmp = source;
                return tmp is null ? 0 : -1;
            }
            else
            {
                if (source is null)
                {
                    return 1;
                }
                else
                {
                    // This is the same tag-then-payload ordering as the typed CompareTo, except
                    // that payloads are compared with the caller's comparer, so nested structures
                    // can take a custom ordering.
                    int tag1 = this.Tag;
                    int tag2 = source.Tag;
                    if (tag1 == tag2)
                    {
                        switch (this.Tag)
                        {
                            case 0: return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Started)this).item, ((Operation<TEvent>.Started)source).item);
                            case 1: return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Stopped)this).item, ((Operation<TEvent>.Stopped)source).item);
                            default: return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Failed)this).item, ((Operation<TEvent>.Failed)source).item);
                        }
                    }
                    else
                    {
                        // A tag difference decides the order without consulting comp, so the
                        // comparer affects only values of the same case.
                        return tag1 - tag2;
                    }
                }
            }
        }

        /// <exclude />
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is null)
            {
                return 0;
            }
            else
            {
                // The hash is a fixed constant, plus the payload hash from comp, plus a case
                // offset of (tag << 6) + (tag >> 2). That offset is 0 for Started, 64 + 0 = 64 for
                // Stopped and 128 + 0 = 128 for Failed, so equal payloads in different cases
                // usually hash differently.
                return this.Tag switch
                {
                    0 => 
                        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Started)this).item) + ((0 << 6) + (0 >> 2))),
                    1 => 
                        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Stopped)this).item) + ((1 << 6) + (1 >> 2))),
                    _ => 
                        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Failed)this).item) + ((2 << 6) + (2 >> 2))),
                };
            }
        }

        /// <exclude />
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <exclude />
        public bool Equals(Operation<TEvent> obj, IEqualityComparer comp)
        {
            // This mirrors Equals(Operation) but routes payload equality through the supplied
            // comparer, so it stays consistent with GetHashCode(IEqualityComparer) when both get
            // the same comp.
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                // A null argument never equals an existing instance.
                if (obj is null)
                {
                    return false;
                }
                else
                {
                    int tag1 = this.Tag;
                    int tag2 = obj.Tag;
                    // A tag mismatch returns false without touching the payloads, because values
                    // of different cases are never equal, even if their payloads are.
                    if (tag1 == tag2)
                    {
                        switch (this.Tag)
                        {
                            // The cast of obj to Started is valid only because the tags matched
                            // above, and the payload check then runs through comp.
                            case 0: return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Started)this).item, ((Operation<TEvent>.Started)obj).item);
                            case 1: return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Stopped)this).item, ((Operation<TEvent>.Stopped)obj).item);
                            default: return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TEvent>(comp, ((Operation<TEvent>.Failed)this).item, ((Operation<TEvent>.Failed)obj).item);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <exclude />
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Using as makes a null or non-Operation argument fall into the null arm and return
            // false, instead of throwing as CompareTo(object, IComparer) does.
            var otherOp = obj as Operation<TEvent>;
            return otherOp switch
            {
                null => false,
                _ => Equals(otherOp, comp)
            };
        }

        /// <exclude />
        public bool Equals(Operation<TEvent> obj)
        {
            // Equality needs the same case and equal payloads, checked in that order, so
            // Started(x) and Failed(x) differ.
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                if (obj is null)
                {
                    return false;
                }
                else
                {
                    // The tags are compared before any cast, since the switch below casts obj to
                    // the receiver's case.
                    int tag1 = this.Tag;
                    int tag2 = obj.Tag;
                    if (tag1 == tag2)
                    {
                        switch (this.Tag)
                        {
                            // Payloads are compared with FSharp.Core's generic structural equality
                            // and no caller-supplied comparer; this is the path taken by the
                            // sealed Equals(object).
                            case 0: return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TEvent>(((Operation<TEvent>.Started)this).item, ((Operation<TEvent>.Started)obj).item);
                            case 1: return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TEvent>(((Operation<TEvent>.Stopped)this).item, ((Operation<TEvent>.Stopped)obj).item);
                            default: return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TEvent>(((Operation<TEvent>.Failed)this).item, ((Operation<TEvent>.Failed)obj).item);
                        }
                    }
                    else
                    {
                        // Different cases are unequal whatever their payloads hold.
                        return false;
                    }
                }
            }
        }

        /// <exclude />
        public sealed override bool Equals(object obj)
        {
            // This override is sealed alongside GetHashCode(), so the cases cannot change equality
            // without hashing following suit. A null or foreign-typed argument yields false.
            var otherOp = obj as Operation<TEvent>;
            return otherOp switch
            {
                null => false,
                _ => Equals(otherOp)
            };
        }

        /// <exclude />
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Operation<>.StartedDebugView))]
        public class Started : Operation<TEvent>
        {
            /// <exclude />
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TEvent item;
            /// <exclude />
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Operation<>))]
            [DebuggerNonUserCode]
            internal Started(TEvent item)
            {
                // The payload is stored once in a readonly field, so a Started value never changes
                // its content after NewStarted builds it.
                this.item = item;
            }
            /// <summary>
            /// Item is the public read-only view of the payload, and the mapping attribute tags it
            /// as field 0 of case 0, matching the case index on NewStarted.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public TEvent Item => this.item;
        }

        /// <exclude />
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Operation<>.StoppedDebugView))]
        public class Stopped : Operation<TEvent>
        {
            /// <exclude />
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TEvent item;
            /// <exclude />
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Operation<>))]
            [DebuggerNonUserCode]
            internal Stopped(TEvent item)
            {
                this.item = item;
            }
            /// <summary>
            /// Field 0 of case 1 matches NewStopped's case index; ordering, equality and hashing
            /// read the field behind this property directly.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public TEvent Item => this.item;
        }

        /// <exclude />
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Operation<>.FailedDebugView))]
        public class Failed : Operation<TEvent>
        {
            /// <exclude />
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TEvent item;
            /// <exclude />
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Operation<>))]
            [DebuggerNonUserCode]
            internal Failed(TEvent item)
            {
                // The payload is fixed at construction, so a Failed value keeps the TEvent it was
                // created with.
                this.item = item;
            }
            /// <summary>
            /// Field 0 of case 2 matches NewFailed's case index and the Tag value 2 that this case
            /// reports.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public TEvent Item => this.item;
        }

        /// <summary>
        /// Named by the DebuggerTypeProxy attribute on Started, so a debugger shows this view, with
        /// its single Item member, in place of the case's own fields.
        /// </summary>
        [SpecialName]
        internal class StartedDebugView
        {
            /// <summary>
            /// Hidden from the debugger so that only the Item property appears when the proxy is
            /// displayed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Operation<TEvent>.Started _obj;

            /// <summary>
            /// The DynamicDependency attribute asks the trimmer to keep Operation&lt;&gt;'s fields
            /// and properties, which this proxy reaches only through the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Operation<>))]
            [DebuggerNonUserCode]
            public StartedDebugView(Operation<TEvent>.Started obj)
            {
                // The view keeps a reference to the inspected instance and reads item on demand
                // instead of copying it.
                this._obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public TEvent Item => this._obj.item;
        }

        /// <summary>
        /// This is the debugger proxy for Stopped, built and used the same way as StartedDebugView.
        /// </summary>
        [SpecialName]
        internal class StoppedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Operation<TEvent>.Stopped _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Operation<>))]
            [DebuggerNonUserCode]
            public StoppedDebugView(Operation<TEvent>.Stopped obj)
            {
                // This holds the inspected Stopped instance, whose item is read each time Item is
                // evaluated.
                this._obj = obj;
            }
            /// <summary>
            /// The mapping marks field 0 of case 1, the same as on Stopped.Item.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public TEvent Item => this._obj.item;
        }

        /// <summary>
        /// This is the debugger proxy for Failed, built and used the same way as the other two
        /// views.
        /// </summary>
        [SpecialName]
        internal class FailedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Operation<TEvent>.Failed _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Operation<>))]
            [DebuggerNonUserCode]
            public FailedDebugView(Operation<TEvent>.Failed obj)
            {
                // This stores the Failed instance being displayed.
                this._obj = obj;
            }
            /// <summary>
            /// The mapping marks field 0 of case 2, the same as on Failed.Item, and the property
            /// reads the internal field that Failed exposes to its enclosing type.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public TEvent Item => this._obj.item;
        }
    }
}
