#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

using System;
using System.Collections.Generic;

namespace Vallavan.Syntax
{
    /// <summary>
    /// A comparer for references.
    /// </summary>
    public sealed class ReferenceComparer : Comparer<Reference>
    {

        // The holder's static constructor assigns instance.
        static
        ReferenceComparer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Vallavan.Syntax.StartupCode.ObjectReferenceComparerHolder).TypeHandle);
        }

        internal static int InitGuard;

        /// <summary>
        /// Identifiers sort before qualified names. Two identifiers compare by their id values, and
        /// two qualified names compare first by the spelling of their last part, using the current
        /// culture, then by their number of parts and the spelling of each part ignoring case, as equality does.
        /// </summary>
        public override int Compare(Reference ref1, Reference ref2)
        {
            if (ref1.IsId && ref2.IsQname)
            {
                return -1;
            }
            else if (ref1.IsQname && ref2.IsId)
            {
                return +1;
            }
            else if (ref1.IsId && ref2.IsId)
            {
                return ref1._id.CompareTo(ref2._id);
            }
            else if (ref1.IsQname && ref2.IsQname)
            {
                // Qualified names that share the last part are ordered by their qualification, so
                // names the equality comparer below treats as different do not compare as 0.
                var c = ref1._qname.parts[ref1._qname.parts.Length - 1].spelling
                    .CompareTo(ref2._qname.parts[ref2._qname.parts.Length - 1].spelling);
                if (c != 0)
                {
                    return c;
                }
                c = ref1._qname.parts.Length.CompareTo(ref2._qname.parts.Length);
                for (var i = 0; c == 0 && i < ref1._qname.parts.Length; i++)
                {
                    c = string.Compare(ref1._qname.parts[i].spelling, ref2._qname.parts[i].spelling, StringComparison.OrdinalIgnoreCase);
                }
                return c;
            }
            // This is reached only when a reference is neither an identifier nor a qualified name.
            return 0;
        }

        /// <summary>
        /// The static constructor is empty and the field has no initializer, so this stays null
        /// unless it is assigned from elsewhere.
        /// </summary>
        internal static IComparer<Reference> instance;
        public static IComparer<Reference> Instance
        {
            get
            {
                return instance;
            }
        }
    }

    /// <summary>
    /// A comparer for object references.
    /// </summary>
    public sealed class ObjectReferenceComparer : Comparer<ObjectReference>
    {
        // The holder's static constructor assigns instance.
        static
        ObjectReferenceComparer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Vallavan.Syntax.StartupCode.ObjectReferenceComparerHolder).TypeHandle);
        }

        internal static int abs;

        public override int Compare(ObjectReference oref1, ObjectReference oref2)
        {
            // The type is compared as a byte before the reference itself, so object references are
            // grouped by kind first.
            var c1 = ((byte)(oref1.Type)).CompareTo((byte)(oref2.Type));
            if (c1 != 0)
            {
                return c1;
            }

            return ReferenceComparer.Instance.Compare(oref1.Value, oref2.Value);
        }

        /// <summary>
        /// Instance dereferences this Lazy, so it must be assigned before first use or the getter
        /// throws.
        /// </summary>
        internal static Lazy<IComparer<ObjectReference>> instance;
        public static IComparer<ObjectReference> Instance
        {
            get
            {
                return instance.Value;
            }
        }
    }

    /// <summary>
    /// An equality comparer for references.
    /// </summary>
    public sealed class ReferenceEqualityComparer : EqualityComparer<Reference>
    {
        // The holder's static constructor assigns instance.
        static
        ReferenceEqualityComparer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Vallavan.Syntax.StartupCode.ReferenceComparerHolder).TypeHandle);
        }

        internal static int InitGuard;

        public override bool Equals(Reference ref1, Reference ref2)
        {
            if (ref1.IsId && ref2.IsQname)
            {
                return false;
            }
            else if (ref1.IsQname && ref2.IsId)
            {
                return false;
            }
            else if (ref1.IsId && ref2.IsId)
            {
                return ref1._id == ref2._id;
            }
            else if (ref1.IsQname && ref2.IsQname)
            {
                // Qualified names are equal when their qualified-name values are equal, so
                // qualification takes part in the result, unlike in the comparer above.
                return ref1._qname.Equals(ref2._qname);
            }
            return false;
        }

        public override int GetHashCode(Reference @ref)
        {
            // The two seeds differ, so an identifier and a qualified name with the same inner hash
            // still land in different buckets.
            return (@ref.IsId) 
                ? HashCode.Combine(33438561, @ref._id)
                : HashCode.Combine(48264782, @ref._qname);
        }

        internal static Lazy<IEqualityComparer<Reference>> instance;
        public static IEqualityComparer<Reference> Instance
        {
            get
            {
                return instance.Value;
            }
        }
    }

    /// <summary>
    /// An equality comparer for object references.
    /// </summary>
    public sealed class ObjectReferenceEqualityComparer : EqualityComparer<ObjectReference>
    {
        // The holder's static constructor assigns instance.
        static
        ObjectReferenceEqualityComparer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Vallavan.Syntax.StartupCode.ReferenceComparerHolder).TypeHandle);
        }

        internal static int InitGuard;

        public override bool Equals(ObjectReference oref1, ObjectReference oref2)
        {
            if (oref1.Type != oref2.Type)
            {
                return false;
            }

            return ReferenceEqualityComparer.Instance.Equals(oref1.Value, oref2.Value);
        }

        /// <summary>
        /// The hash combines the type with the reference hash, which agrees with Equals because
        /// both check the type first.
        /// </summary>
        public override int GetHashCode(ObjectReference oref) => HashCode.Combine(oref.Type, ReferenceEqualityComparer.Instance.GetHashCode(oref.Value));

        internal static Lazy<IEqualityComparer<ObjectReference>> instance;
        public static IEqualityComparer<ObjectReference> Instance
        {
            get
            {
                return instance.Value;
            }
        }
    }

    /// <summary>
    /// An equality comparer for references that only looks at the last part of a qualified name, ignoring case.
    /// </summary>
    public sealed class UnqualifiedNameReferenceEqualityComparer : EqualityComparer<Reference>
    {
        // The holder's static constructor assigns instance.
        static
        UnqualifiedNameReferenceEqualityComparer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Vallavan.Syntax.StartupCode.UnqualifiedNameComparerHolder).TypeHandle);
        }

        internal static int InitGuard;

        /// <summary>
        /// Only the last part of a qualified name counts, ignoring case, so "A.Foo" equals "b.FOO".
        /// Identifiers still compare exactly.
        /// </summary>
        public override bool Equals(Reference ref1, Reference ref2)
        {
            if (ref1.IsId && ref2.IsQname)
            {
                return false;
            }
            else if (ref1.IsQname && ref2.IsId)
            {
                return false;
            }
            else if (ref1.IsId && ref2.IsId)
            {
                return ref1._id == ref2._id;
            }
            else if (ref1.IsQname && ref2.IsQname)
            {
                // An empty parts array makes this indexing throw, so every qualified name is
                // assumed to have at least one part.
                return string.Equals(
                    ref1._qname.parts[ref1._qname.parts.Length - 1].spelling,
                    ref2._qname.parts[ref2._qname.parts.Length - 1].spelling,
                    StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// The hash uses the same case-insensitive last part as Equals, so names that are equal
        /// also hash equal. Both branches share one seed, which is fine because Equals never
        /// matches an identifier with a qualified name.
        /// </summary>
        public override int GetHashCode(Reference @ref) =>
            (@ref.IsId) ?
                HashCode.Combine(37271553, @ref._id) :
                    HashCode.Combine(
                        37271553,
                        StringComparer.OrdinalIgnoreCase.GetHashCode(
                            @ref._qname.parts[@ref._qname.parts.Length - 1].spelling ?? string.Empty));

        internal static Lazy<IEqualityComparer<Reference>> instance;
        public static IEqualityComparer<Reference> Instance
        {
            get
            {
                return instance.Value;
            }
        }
    }

    /// <summary>
    /// An equality comparer for object references that only looks at the last part of a qualified name, ignoring case.
    /// </summary>
    public sealed class UnqualifiedNameObjectReferenceEqualityComparer : EqualityComparer<ObjectReference>
    {
        // The holder's static constructor assigns instance.
        static
        UnqualifiedNameObjectReferenceEqualityComparer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Vallavan.Syntax.StartupCode.UnqualifiedNameComparerHolder).TypeHandle);
        }

        internal static int InitGuard;

        public override bool Equals(ObjectReference oref1, ObjectReference oref2)
        {
            if (oref1.Type != oref2.Type)
            {
                return false;
            }

            return UnqualifiedNameReferenceEqualityComparer.Instance.Equals(oref1.Value, oref2.Value);
        }

        /// <summary>
        /// This hash is built on the unqualified comparer so it stays consistent with Equals above.
        /// </summary>
        public override int GetHashCode(ObjectReference oref) => HashCode.Combine(oref.Type, UnqualifiedNameReferenceEqualityComparer.Instance.GetHashCode(oref.Value));

        internal static Lazy<IEqualityComparer<ObjectReference>> instance;
        public static IEqualityComparer<ObjectReference> Instance
        {
            get
            {
                return instance.Value;
            }
        }
    }
}
