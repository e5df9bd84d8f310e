/*
 * Describes why a dependency path query failed, as one of two cases, ObjectNotFound or
 * InvalidRequest, each carrying one string. Callers build values through NewObjectNotFound and
 * NewInvalidRequest, because the base and case constructors are internal. They test the case with
 * IsObjectNotFound, IsInvalidRequest or Tag. Equality, hashing and ordering all separate the cases
 * first, with ObjectNotFound ranking 0 and InvalidRequest 1, and only then look at the string,
 * compared ordinally. The nested debug proxies and __DebugDisplay only shape what a debugger
 * shows.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
namespace Vallavan.Services.WorkspaceQuery;
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class DependencyPathQueryError :
    IEquatable<DependencyPathQueryError>,
    System.Collections.IStructuralEquatable,
    IComparable<DependencyPathQueryError>, IComparable,
    System.Collections.IStructuralComparable
{
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DependencyPathQueryError))]
    [DebuggerNonUserCode]
    internal DependencyPathQueryError()
    {
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static DependencyPathQueryError NewObjectNotFound(string item)
    {
        return new DependencyPathQueryError.ObjectNotFound(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsObjectNotFound
    {
        [DebuggerNonUserCode]
        get => this is DependencyPathQueryError.ObjectNotFound;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static DependencyPathQueryError NewInvalidRequest(string item)
    {
        return new DependencyPathQueryError.InvalidRequest(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInvalidRequest
    {
        [DebuggerNonUserCode]
        get => this is DependencyPathQueryError.InvalidRequest;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get => this is DependencyPathQueryError.ObjectNotFound ? 0 : 1;
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ObjectNotFoundDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ObjectNotFound : DependencyPathQueryError
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties |
            DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DependencyPathQueryError))]
        [DebuggerNonUserCode]
        internal ObjectNotFound(string item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(InvalidRequestDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class InvalidRequest : DependencyPathQueryError
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties |
            DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DependencyPathQueryError))]
        [DebuggerNonUserCode]
        internal InvalidRequest(string item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [SpecialName]
    internal class ObjectNotFoundDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ObjectNotFound _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties |
            DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DependencyPathQueryError))]
        [DebuggerNonUserCode]
        public ObjectNotFoundDebugProxy(ObjectNotFound obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
            [DebuggerNonUserCode] get => _obj.item;
        }
    }

    [SpecialName]
    internal class InvalidRequestDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InvalidRequest _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties |
            DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DependencyPathQueryError))]
        [DebuggerNonUserCode]
        public InvalidRequestDebugProxy(InvalidRequest obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
            [DebuggerNonUserCode] get => _obj.item;
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<DependencyPathQueryError, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<DependencyPathQueryError, string>, Unit, string, string,
                    DependencyPathQueryError>("%+A"))
            .Invoke(this);
    }

    /// <summary>
    /// Orders first by case rank and then by ordinal comparison of the items. For example,
    /// ObjectNotFound "a" against ObjectNotFound "b" returns the negative string.CompareOrdinal
    /// result. A null argument sorts before any value, so it yields 1.
    /// </summary>
    public int CompareTo(DependencyPathQueryError obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                DependencyPathQueryError left = this;
                // Every value that is not InvalidRequest is ranked 0 and treated as ObjectNotFound
                // below.
                var num = !(left is InvalidRequest) ? 0 : 1;
                DependencyPathQueryError right = obj;
                var num2 = !(right is InvalidRequest) ? 0 : 1;
                if (num == num2)
                    if (this is ObjectNotFound)
                    {
                        // These casts succeed because equal ranks mean both values are the same
                        // case.
                        var objectNotFound = (ObjectNotFound)this;
                        var objectNotFound2 = (ObjectNotFound)obj;
                        return string.CompareOrdinal(objectNotFound.item, objectNotFound2.item);
                    }
                    else
                    {
                        var invalidRequest = (InvalidRequest)this;
                        var invalidRequest2 = (InvalidRequest)obj;
                        return string.CompareOrdinal(invalidRequest.item, invalidRequest2.item);
                    }

                // Different cases: ObjectNotFound against InvalidRequest gives 0 - 1 = -1, and the
                // reverse gives 1 - 0 = 1.
                return num - num2;
            }

            return 1;
        }

        if (obj != null)
            return -1;

        return 0;
    }

    public int CompareTo(object obj)
    {
        // Casts without a type test, so an argument of another type throws InvalidCastException. A
        // null argument passes through and sorts first.
        return CompareTo((DependencyPathQueryError)obj);
    }

    /// <summary>
    /// Ignores comp and repeats the logic of CompareTo(DependencyPathQueryError), so both overloads
    /// order values identically.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        var x = (DependencyPathQueryError)obj;
        if (this != null)
        {
            if ((DependencyPathQueryError)obj != null)
            {
                DependencyPathQueryError left = this;
                var num = !(left is InvalidRequest) ? 0 : 1;
                var right = x;
                var num2 = !(right is InvalidRequest) ? 0 : 1;
                if (num == num2)
                    if (this is ObjectNotFound)
                    {
                        var objectNotFound = (ObjectNotFound)this;
                        var objectNotFound2 = (ObjectNotFound)obj;
                        return string.CompareOrdinal(objectNotFound.item, objectNotFound2.item);
                    }
                    else
                    {
                        var invalidRequest = (InvalidRequest)this;
                        var invalidRequest2 = (InvalidRequest)obj;
                        return string.CompareOrdinal(invalidRequest.item, invalidRequest2.item);
                    }

                return num - num2;
            }

            return 1;
        }

        if ((DependencyPathQueryError)obj != null)
            return -1;

        return 0;
    }

    /// <summary>
    /// Seeds the accumulator with the case rank and adds the item's own string hash, without
    /// consulting comp. ObjectNotFound starts from 0 and gives -1640531527 plus the item hash.
    /// InvalidRequest starts from 1, so the shift term is (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64,
    /// giving -1640531527 plus the item hash plus 64. A null item contributes 0.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            var num = 0;
            if (this is ObjectNotFound)
            {
                var objectNotFound = (ObjectNotFound)this;
                num = 0;
                var num2 = -1640531527;
                var y = objectNotFound.item;
                num = num2 + ((y != null ? y.GetHashCode() : 0) + ((num << 6) + (num >> 2)));

                return num;
            }

            var invalidRequest = (InvalidRequest)this;
            num = 1;
            var num3 = -1640531527;
            var y2 = invalidRequest.item;
            num = num3 + ((y2 != null ? y2.GetHashCode() : 0) + ((num << 6) + (num >> 2)));

            return num;
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Values of different cases are never equal. Same-case values are equal when their items match
    /// under string.Equals, which is ordinal and treats two nulls as equal; comp is not consulted.
    /// </summary>
    public bool Equals(DependencyPathQueryError obj, System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                DependencyPathQueryError left = this;
                var num = !(left is InvalidRequest) ? 0 : 1;
                var right = obj;
                var num2 = !(right is InvalidRequest) ? 0 : 1;
                if (num == num2)
                    if (this is ObjectNotFound)
                    {
                        var objectNotFound = (ObjectNotFound)this;
                        var objectNotFound2 = (ObjectNotFound)obj;
                        return string.Equals(objectNotFound.item, objectNotFound2.item);
                    }
                    else
                    {
                        var invalidRequest = (InvalidRequest)this;
                        var invalidRequest2 = (InvalidRequest)obj;
                        return string.Equals(invalidRequest.item, invalidRequest2.item);
                    }

                return false;
            }

            return false;
        }

        return !(obj != null);
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        var loc = (DependencyPathQueryError)this;
        // An argument that is not a DependencyPathQueryError, including null, yields false instead
        // of throwing.
        if (obj is DependencyPathQueryError other) return loc.Equals(other, comp);
        return false;
    }

    /// <summary>
    /// Applies the same rules as the comparer overload. Equals and GetHashCode stay consistent
    /// because both derive only from the case rank and the item.
    /// </summary>
    public bool Equals(DependencyPathQueryError obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                DependencyPathQueryError left = this;
                var num = !(left is InvalidRequest) ? 0 : 1;
                var right = obj;
                var num2 = !(right is InvalidRequest) ? 0 : 1;
                if (num == num2)
                    if (this is ObjectNotFound)
                    {
                        var objectNotFound = (ObjectNotFound)this;
                        var objectNotFound2 = (ObjectNotFound)obj;
                        return string.Equals(objectNotFound.item, objectNotFound2.item);
                    }
                    else
                    {
                        var invalidRequest = (InvalidRequest)this;
                        var invalidRequest2 = (InvalidRequest)obj;
                        return string.Equals(invalidRequest.item, invalidRequest2.item);
                    }

                return false;
            }

            return false;
        }

        return !(obj != null);
    }

    public sealed override bool Equals(object obj)
    {
        // Anything that is not a DependencyPathQueryError, including null, is unequal.
        if (obj is DependencyPathQueryError tag) return Equals(tag);

        return false;
    }
}
