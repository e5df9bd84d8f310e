/*
 * Defines two closed, enum-like phase types whose cases are shared singleton instances exposed
 * through static properties. ObjectSyntaxPhase has two cases told apart by an integer tag, and all
 * of its equality, hashing and ordering go through that tag, so two instances with the same tag
 * behave as one value. NameResolutionPhase has a single case, so every non-null instance equals
 * every other and sorts level with it. Both types implement the structural equality and comparison
 * interfaces by delegating to their ordinary Equals and CompareTo, without consulting the supplied
 * comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace Vallavan.Graph
{
    [Serializable]
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ObjectSyntaxPhase : IEquatable<ObjectSyntaxPhase>, IStructuralEquatable, IComparable<ObjectSyntaxPhase>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag 0 is BuiltInFunctions and tag 1 is TableDispatch; it is the sole state of an
        /// instance.
        /// </summary>
        internal readonly int _tag;

        internal static readonly ObjectSyntaxPhase BuiltInFunctionsCase = new ObjectSyntaxPhase(0);
        internal static readonly ObjectSyntaxPhase TableDispatchCase = new ObjectSyntaxPhase(1);

        /// <summary>
        /// Internal, so only this assembly can create instances, including ones with tags other
        /// than the two cases.
        /// </summary>
        internal ObjectSyntaxPhase(int tag)
        {
            _tag = tag;
        }

        public static ObjectSyntaxPhase BuiltInFunctions => BuiltInFunctionsCase;

        public bool IsBuiltInFunctions => Tag == 0;

        public static ObjectSyntaxPhase TableDispatch => TableDispatchCase;

        public bool IsTableDispatch => Tag == 1;

        public int Tag => _tag;

        public override string ToString()
        {
            // Any tag other than 0 prints as TableDispatch.
            return IsBuiltInFunctions ? "BuiltInFunctions" : "TableDispatch";
        }

        public int CompareTo(ObjectSyntaxPhase obj)
        {
            // A null argument sorts before this instance.
            if (obj == null)
            {
                return 1;
            }
            // Orders by tag difference: TableDispatch compared with BuiltInFunctions gives 1 - 0 =
            // 1.
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for objects of another type, while null passes
            // through and yields 1.
            return CompareTo((ObjectSyntaxPhase)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((ObjectSyntaxPhase)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The tag serves as the hash, matching tag-based equality.
            return _tag;
        }

        public override int GetHashCode()
        {
            return _tag;
        }

        public bool Equals(ObjectSyntaxPhase obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ObjectSyntaxPhase other = obj as ObjectSyntaxPhase;
            return other != null && Equals(other, comp);
        }

        public bool Equals(ObjectSyntaxPhase obj)
        {
            return obj != null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            ObjectSyntaxPhase other = obj as ObjectSyntaxPhase;
            return other != null && Equals(other);
        }
    }

    [Serializable]
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class NameResolutionPhase : IEquatable<NameResolutionPhase>, IStructuralEquatable, IComparable<NameResolutionPhase>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The one shared instance behind the BuildInterfaceImplementationMethodFlow property.
        /// </summary>
        internal static readonly NameResolutionPhase BuildInterfaceImplementationMethodFlowCase = new NameResolutionPhase();

        internal NameResolutionPhase()
        {
        }

        public static NameResolutionPhase BuildInterfaceImplementationMethodFlow => BuildInterfaceImplementationMethodFlowCase;

        public int Tag => 0;

        public override string ToString()
        {
            return "BuildInterfaceImplementationMethodFlow";
        }

        public int CompareTo(NameResolutionPhase obj)
        {
            // With only one case, any non-null argument compares equal.
            return obj != null ? 0 : 1;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((NameResolutionPhase)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((NameResolutionPhase)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return 0;
        }

        public override int GetHashCode()
        {
            // Constant, because all instances are equal.
            return 0;
        }

        public bool Equals(NameResolutionPhase obj, IEqualityComparer comp)
        {
            return obj != null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            NameResolutionPhase other = obj as NameResolutionPhase;
            return other != null && Equals(other, comp);
        }

        public bool Equals(NameResolutionPhase obj)
        {
            return obj != null;
        }

        public override bool Equals(object obj)
        {
            NameResolutionPhase other = obj as NameResolutionPhase;
            return other != null && Equals(other);
        }
    }
}
