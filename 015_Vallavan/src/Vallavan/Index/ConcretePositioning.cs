/*
 * Defines a closed four-case value, marked as an F# union through CompilationMapping: First and
 * Last each hold one node, while Before and After each hold an anchor and a node. Each case is a
 * nested subclass that passes a fixed tag from 0 to 3 to the base constructor. The New* factories
 * build the cases and the Is* properties read that tag back. Equality, hashing and ordering check
 * for null, then compare tags, and hand any same-case work to IndexNodeOperations in
 * GraphTraversal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GraphTraversal;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Void = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Index;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class ConcretePositioning<T> : IEquatable<ConcretePositioning<T>>, IStructuralEquatable, IComparable<ConcretePositioning<T>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case discriminator set once by the constructor: 0 First, 1 Last, 2 Before, 3 After. Tag, the
    /// Is* properties and every comparison read this field instead of doing type tests.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so code outside the assembly cannot add cases and must build
    /// values through the New* factories.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
    [DebuggerNonUserCode]
    internal ConcretePositioning(int _tag)
    {
        this._tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static ConcretePositioning<T> NewFirst(T _node)
    {
        // The factory returns the base type, so callers reach the stored node through a type test
        // on First or through the comparison helpers.
        return new First(_node);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsFirst
    {
        [DebuggerNonUserCode]
        get
        {
            // Uses Tag rather than a type check. This is correct only while First's constructor
            // keeps passing 0.
            return Tag == 0;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ConcretePositioning<T> NewLast(T _node)
    {
        return new Last(_node);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsLast
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 1;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ConcretePositioning<T> NewBefore(T _anchor, T _node)
    {
        // Argument order is anchor first, then node. Swapping them compiles without error because
        // both have type T.
        return new Before(_anchor, _node);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsBefore
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 2;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static ConcretePositioning<T> NewAfter(T _anchor, T _node)
    {
        // The result is the same shape as Before but carries tag 3, so an After never compares
        // equal to a Before holding the same pair.
        return new After(_anchor, _node);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAfter
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 3;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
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
        // The debugger shows this string through the DebuggerDisplay attributes on the base and
        // each case. Its format string differs from the one used by ToString.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConcretePositioning<T>, string>, Void, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        // Uses F# structured printing, so the output shows the case name and its fields, not the
        // CLR type name.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConcretePositioning<T>, string>, Void, string, string, ConcretePositioning<T>>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders null before any value, then orders by case tag, and only compares contents when both
    /// values are the same case.
    /// </summary>
    public int CompareTo(ConcretePositioning<T> obj)
    {
        if (this is null)
        {
            if (obj is null)
            {
                return 0;
            }

            return -1;
        }

        if (obj is null)
        {
            return 1;
        }

        // Tags are read straight from the fields so that mixed-case comparisons never reach the
        // helper.
        var num = _tag;
        var num2 = obj._tag;
        if (num == num2)
        {
            // Same case, so the contents decide. The helper gets no IComparer, unlike the
            // three-argument overload.
            return global::GraphTraversal.IndexNodeOperations.CompareConcretePositioning(this, obj, null);
        }

        // The tag difference fixes the case order First < Last < Before < After. For example,
        // First against After gives 0 - 3 = -3, and After against Last gives 3 - 1 = 2. Callers
        // should test only the sign.
        return num - num2;
    }

    public int CompareTo(object obj)
    {
        // A null argument casts to null and yields 1. A non-null object of another type makes the
        // cast throw InvalidCastException.
        return CompareTo((ConcretePositioning<T>)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // Same cast rules as the one-argument object overload: null is allowed, and any other type
        // throws.
        var obj2 = (ConcretePositioning<T>)obj;
        if (this is null)
        {
            if (obj2 is null)
            {
                return 0;
            }

            return -1;
        }

        if (obj2 is null)
        {
            return 1;
        }

        var num = _tag;
        var num2 = obj2._tag;
        if (num == num2)
        {
            // The caller's comparer is forwarded so that structural comparison of the contents can
            // use it. Cross-case ordering still ignores the comparer.
            return global::GraphTraversal.IndexNodeOperations.CompareConcretePositioningWithComparer(comp, this, obj2, null);
        }

        // Same tag arithmetic as the typed CompareTo, so the two overloads agree on cross-case
        // order.
        return num - num2;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        if (this is null)
        {
            return 0;
        }

        // The whole hash, tag and contents alike, comes from the helper. Any change to what Equals
        // compares has to be matched there.
        return global::GraphTraversal.IndexNodeOperations.HashConcretePositioning(comp, this, null);
    }

    public sealed override int GetHashCode()
    {
        // Sealed, and routed through F#'s generic equality comparer, so subclasses cannot change
        // hashing.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Null equals only null. Otherwise the helper decides using the supplied comparer for the
    /// contents.
    /// </summary>
    public bool Equals(ConcretePositioning<T> obj, IEqualityComparer comp)
    {
        if (this is null)
        {
            return obj is null;
        }

        if (obj is null)
        {
            return false;
        }

        return global::GraphTraversal.IndexNodeOperations.ConcretePositioningEquals(this, obj, comp, null);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Any non-null object of another type, and null itself, fails the pattern and gives false
        // rather than throwing.
        if (obj is ConcretePositioning<T> obj2)
        {
            return Equals(obj2, comp);
        }

        return false;
    }

    public bool Equals(ConcretePositioning<T> obj)
    {
        if (this is null)
        {
            return obj is null;
        }

        if (obj is null)
        {
            return false;
        }

        // Unlike the comparer overload, this path calls a separate helper with no comparer.
        // Changes to equality rules may need to touch both helpers.
        return global::GraphTraversal.IndexNodeOperations.ConcretePositioningEqualsEr(this, obj, null);
    }

    public sealed override bool Equals(object obj)
    {
        // The pattern rejects null, so Equals(null) on a live instance is false.
        if (obj is ConcretePositioning<T> obj2)
        {
            return Equals(obj2);
        }

        return false;
    }

    /// <summary>
    /// Case with tag 0 holding a single node. The DebuggerTypeProxy makes the debugger show
    /// FirstDebugView in place of the raw fields.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ConcretePositioning<>.FirstDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class First : ConcretePositioning<T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T _node;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
        [DebuggerNonUserCode]
        internal First(T _node) : base(0)
        {
            this._node = _node;
        }

        /// <summary>
        /// The CompilationMapping indices (case 0, field 0) tie this property to the union field's
        /// position for F# reflection and printing.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public T node
        {
            [DebuggerNonUserCode]
            get
            {
                return _node;
            }
        }
    }

    /// <summary>
    /// Case with tag 1, laid out like First: one node field exposed through the node property.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ConcretePositioning<>.LastDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Last : ConcretePositioning<T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T _node;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
        [DebuggerNonUserCode]
        internal Last(T _node) : base(1)
        {
            this._node = _node;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public T node
        {
            [DebuggerNonUserCode]
            get
            {
                return _node;
            }
        }
    }

    /// <summary>
    /// Case with tag 2. Construction stores both the anchor and the node, and neither is checked
    /// for null or for being equal to the other.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ConcretePositioning<>.BeforeDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Before : ConcretePositioning<T>
    {
        /// <summary>
        /// Field 0 of case 2, matching the CompilationMapping on the anchor property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T _anchor;

        /// <summary>
        /// Field 1 of case 2. Moving it ahead of the anchor would change the field order seen by F#
        /// printing and reflection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T _node;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
        [DebuggerNonUserCode]
        internal Before(T _anchor, T _node) : base(2)
        {
            this._anchor = _anchor;
            this._node = _node;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public T anchor
        {
            [DebuggerNonUserCode]
            get
            {
                return _anchor;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public T node
        {
            [DebuggerNonUserCode]
            get
            {
                return _node;
            }
        }
    }

    /// <summary>
    /// Case with tag 3, laid out like Before: field 0 is the anchor and field 1 is the node.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ConcretePositioning<>.AfterDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class After : ConcretePositioning<T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T _anchor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T _node;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
        [DebuggerNonUserCode]
        internal After(T _anchor, T _node) : base(3)
        {
            this._anchor = _anchor;
            this._node = _node;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public T anchor
        {
            [DebuggerNonUserCode]
            get
            {
                return _anchor;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        [DebuggerNonUserCode]
        public T node
        {
            [DebuggerNonUserCode]
            get
            {
                return _node;
            }
        }
    }

    /// <summary>
    /// The debugger builds this proxy for First and shows only its node property. It reads the
    /// internal field directly, so it needs no public accessor.
    /// </summary>
    [SpecialName]
    internal class FirstDebugView
    {
        /// <summary>
        /// The wrapped case instance, hidden from the debugger so only the proxy's properties
        /// appear.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal First _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
        [DebuggerNonUserCode]
        public FirstDebugView(First obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public T node
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._node;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for Last that exposes the single node.
    /// </summary>
    [SpecialName]
    internal class LastDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Last _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
        [DebuggerNonUserCode]
        public LastDebugView(Last obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public T node
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._node;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for Before that shows the anchor and the node under the same field indices as
    /// the case itself.
    /// </summary>
    [SpecialName]
    internal class BeforeDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Before _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
        [DebuggerNonUserCode]
        public BeforeDebugView(Before obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public T anchor
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._anchor;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public T node
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._node;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for After that mirrors BeforeDebugView but wraps the tag-3 case.
    /// </summary>
    [SpecialName]
    internal class AfterDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal After _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcretePositioning<>))]
        [DebuggerNonUserCode]
        public AfterDebugView(After obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public T anchor
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._anchor;
            }
        }

        /// <summary>
        /// Index (3, 1) matches After.node, so the proxy and the case list their fields in the same
        /// order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        [DebuggerNonUserCode]
        public T node
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._node;
            }
        }
    }
}
