/*
 * Represents a closed set of five package-cache agent failures, each wrapping one Exception and
 * tagged with a fixed number from 0 (Unknown) to 4 (PackageCommitError). The New* factories build
 * a case, and the Is* properties test its tag. Descriptor and Exception switch on the concrete
 * case to reach the wrapped exception. Equality and hashing combine the tag with that exception,
 * so two failures match only when both the case and the exception agree.
 */
using System;
using System.Collections;

namespace Vallavan.Workspace;

[Serializable]
public abstract class PackageCacheModuleAgentFailure : IEquatable<PackageCacheModuleAgentFailure>, IStructuralEquatable
{
    /// <summary>
    /// Set once by each nested case's constructor. Equality, hashing and every Is* property read
    /// only this number and never the runtime type.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only this assembly can derive. Each case passes its own constant tag.
    /// </summary>
    internal PackageCacheModuleAgentFailure(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// Each factory is typed as the base class, so callers test the case through the Is* properties
    /// or type patterns.
    /// </summary>
    public static PackageCacheModuleAgentFailure NewUnknown(Exception item) => new Unknown(item);
    public static PackageCacheModuleAgentFailure NewOpenPackageError(Exception item) => new OpenPackageError(item);
    public static PackageCacheModuleAgentFailure NewParsePackageManifestError(Exception item) => new ParsePackageManifestError(item);
    public static PackageCacheModuleAgentFailure NewCachePollutionError(Exception item) => new CachePollutionError(item);
    public static PackageCacheModuleAgentFailure NewPackageCommitError(Exception item) => new PackageCommitError(item);

    public bool IsUnknown => Tag == 0;
    public bool IsOpenPackageError => Tag == 1;
    public bool IsParsePackageManifestError => Tag == 2;
    public bool IsCachePollutionError => Tag == 3;
    public bool IsPackageCommitError => Tag == 4;

    public int Tag => _tag;

    public string Descriptor
    {
        get
        {
            switch (this)
            {
                // The four named cases prefix the exception message with a label.
                case OpenPackageError exn:          return "Open package error: " + exn.Item.Message;
                case ParsePackageManifestError exn: return "Parse package manifest error: " + exn.Item.Message;
                case CachePollutionError exn:       return "Cache pollution error: " + exn.Item.Message;
                case PackageCommitError exn:        return "Package commit error: " + exn.Item.Message;
                // Anything not matched above is cast to Unknown, which gets the bare message with
                // no prefix. This relies on the five nested classes being the only subclasses; any
                // other would throw on the cast.
                default:                            return ((Unknown)this).Item.Message;
            }
        }
    }

    public Exception Exception
    {
        get
        {
            switch (this)
            {
                case OpenPackageError exn:          return exn.Item;
                case ParsePackageManifestError exn: return exn.Item;
                case CachePollutionError exn:       return exn.Item;
                case PackageCommitError exn:        return exn.Item;
                default:                            return ((Unknown)this).Item;
            }
        }
    }

    /// <summary>
    /// Multiplies the tag by 31 and adds the exception's hash from comp. For example, tag 2 with a
    /// comparer hash of 10 gives 72, and a null exception contributes 0. The unchecked block lets
    /// large hashes wrap instead of throwing.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var exn = Exception;
        unchecked
        {
            return Tag * 31 + (exn == null ? 0 : comp.GetHashCode(exn));
        }
    }

    /// <summary>
    /// Sealed, so the nested cases cannot change hashing away from the tag-plus-exception rule that
    /// Equals matches.
    /// </summary>
    public sealed override int GetHashCode()
    {
        var exn = Exception;
        unchecked
        {
            return Tag * 31 + (exn == null ? 0 : exn.GetHashCode());
        }
    }

    public bool Equals(PackageCacheModuleAgentFailure obj, IEqualityComparer comp)
    {
        // Different tags are never equal, so the exceptions are only compared within one case.
        if (obj == null || _tag != obj._tag)
            return false;
        var a = Exception;
        var b = obj.Exception;
        // Two null exceptions count as equal, while one null and one non-null do not, and comp is
        // never called with null.
        if (a == null || b == null)
            return a == null && b == null;
        return comp.Equals(a, b);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        var failure = obj as PackageCacheModuleAgentFailure;
        if (failure != null)
            return Equals(failure, comp);
        return false;
    }

    public bool Equals(PackageCacheModuleAgentFailure obj)
    {
        if (obj == null || _tag != obj._tag)
            return false;
        // object.Equals also treats two nulls as equal, matching the null rule of the comparer
        // overload.
        return object.Equals(Exception, obj.Exception);
    }

    public sealed override bool Equals(object obj)
    {
        var failure = obj as PackageCacheModuleAgentFailure;
        if (failure != null)
            return Equals(failure);
        return false;
    }

    [Serializable]
    public class Unknown : PackageCacheModuleAgentFailure
    {
        /// <summary>
        /// The wrapped exception; Item exposes it read-only.
        /// </summary>
        internal readonly Exception item;

        internal Unknown(Exception item) : base(0)
        {
            this.item = item;
        }

        public Exception Item => item;
    }

    [Serializable]
    public class OpenPackageError : PackageCacheModuleAgentFailure
    {
        internal readonly Exception item;

        internal OpenPackageError(Exception item) : base(1)
        {
            this.item = item;
        }

        public Exception Item => item;
    }

    [Serializable]
    public class ParsePackageManifestError : PackageCacheModuleAgentFailure
    {
        internal readonly Exception item;

        internal ParsePackageManifestError(Exception item) : base(2)
        {
            this.item = item;
        }

        public Exception Item => item;
    }

    [Serializable]
    public class CachePollutionError : PackageCacheModuleAgentFailure
    {
        internal readonly Exception item;

        internal CachePollutionError(Exception item) : base(3)
        {
            this.item = item;
        }

        public Exception Item => item;
    }

    [Serializable]
    public class PackageCommitError : PackageCacheModuleAgentFailure
    {
        internal readonly Exception item;

        internal PackageCommitError(Exception item) : base(4)
        {
            this.item = item;
        }

        public Exception Item => item;
    }
}
