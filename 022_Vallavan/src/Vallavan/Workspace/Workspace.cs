/*
 * Defines two value types for mapping module directories to package caches. ContextualFilePath is
 * a two-case union that tags a FilePath as either virtual or physical. PackageCachePathMapping is
 * a record that joins a module directory, a cache location and the setting resolution behind it.
 * Both types implement structural equality, hashing and ordering by hand, and delegate field by
 * field to FilePath and PackagePathSettingResolution. They pass along either a caller-supplied
 * comparer or the F# generic comparer, so values compare by content rather than by reference.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Base of the union. Instances come from NewVirtual and NewPhysical, and every member below
    /// tells the case apart with type tests on Physical and Virtual.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ContextualFilePath : IEquatable<ContextualFilePath>, IStructuralEquatable, IComparable<ContextualFilePath>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Internal so that code outside this assembly cannot derive further cases, and the factory
        /// methods stay the public way to build values.
        /// </summary>
        internal ContextualFilePath()
        {
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ContextualFilePath NewVirtual(FilePath item) => new Virtual(item);

        public bool IsVirtual => this is Virtual;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ContextualFilePath NewPhysical(FilePath item) => new Physical(item);

        public bool IsPhysical => this is Physical;

        /// <summary>
        /// Numeric case tag: 1 for Physical, otherwise 0. Comparison and equality check the tag
        /// first, so the casts that follow always target the same case as this.
        /// </summary>
        public int Tag => this is Physical ? 1 : 0;

        public override string ToString()
        {
            // Formats through F# "%+A" structured printing, so the output shows the case name and
            // the wrapped path.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ContextualFilePath, string>>(
                new PrintfFormat<FSharpFunc<ContextualFilePath, string>, Microsoft.FSharp.Core.Unit, string, string, ContextualFilePath>("%+A")).Invoke(this);
        }

        public int CompareTo(ContextualFilePath obj)
        {
            if (obj is null)
                return 1;
            // Ordering is by case first. For Virtual against Physical, 0 - 1 = -1, so every
            // virtual path sorts before every physical path regardless of the wrapped paths.
            int thisTag = Tag;
            int objTag = obj.Tag;
            if (thisTag != objTag)
                return thisTag - objTag;
            IComparer comparer = LanguagePrimitives.GenericComparer;
            // Tags are equal here, so casting obj to this instance's case cannot fail.
            if (this is Virtual thisVirtual)
                return thisVirtual.item.CompareTo(((Virtual)obj).item, comparer);
            return ((Physical)this).item.CompareTo(((Physical)obj).item, comparer);
        }

        public int CompareTo(object obj)
        {
            // Casts without a type test, so a non-ContextualFilePath argument throws
            // InvalidCastException. A null argument reaches the null check and yields 1.
            return CompareTo((ContextualFilePath)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, but the caller's comparer, not the generic one, is
        /// passed down to FilePath.CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ContextualFilePath other = (ContextualFilePath)obj;
            if (other is null)
                return 1;
            int thisTag = Tag;
            int otherTag = other.Tag;
            if (thisTag != otherTag)
                return thisTag - otherTag;
            if (this is Virtual thisVirtual)
                return thisVirtual.item.CompareTo(((Virtual)other).item, comp);
            return ((Physical)this).item.CompareTo(((Physical)other).item, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Collects the case tag and the wrapped path so that one hash formula serves both
            // cases.
            int tag;
            FilePath item;
            if (this is Virtual thisVirtual)
            {
                tag = 0;
                item = thisVirtual.item;
            }
            else
            {
                tag = 1;
                item = ((Physical)this).item;
            }
            // Mixes the tag into the path hash. Physical adds (1 << 6) + (1 >> 2) = 64 and Virtual
            // adds 0, so the same path wrapped in different cases usually hashes differently.
            return -1640531527 + (item.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
        }

        public sealed override int GetHashCode()
        {
            // Routes to the structural overload with the generic equality comparer, keeping
            // GetHashCode consistent with Equals(object).
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ContextualFilePath obj, IEqualityComparer comp)
        {
            if (obj is null)
                return false;
            // The tag check must come first; without it the cast to the other case below would
            // throw for mixed cases.
            if (Tag != obj.Tag)
                return false;
            if (this is Virtual thisVirtual)
                return thisVirtual.item.Equals(((Virtual)obj).item, comp);
            return ((Physical)this).item.Equals(((Physical)obj).item, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is ContextualFilePath other && Equals(other, comp);
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute and shows only the case and the path's Name, so two
        /// distinct paths with the same Name display alike.
        /// </summary>
        public string DebuggerDisplay
        {
            get
            {
                if (this is Physical physical)
                    return "Physical at " + physical.item.Name;
                return "Virtual at " + ((Virtual)this).item.Name;
            }
        }

        /// <summary>
        /// Same shape as the comparer overload, but uses FilePath's own Equals rather than a
        /// supplied IEqualityComparer.
        /// </summary>
        public bool Equals(ContextualFilePath obj)
        {
            if (obj is null)
                return false;
            if (Tag != obj.Tag)
                return false;
            if (this is Virtual thisVirtual)
                return thisVirtual.item.Equals(((Virtual)obj).item);
            return ((Physical)this).item.Equals(((Physical)obj).item);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is ContextualFilePath other && Equals(other);
        }

        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class Virtual : ContextualFilePath
        {
            /// <summary>
            /// Wrapped path, assigned once in the constructor. The base class reads this field
            /// directly instead of through Item.
            /// </summary>
            internal readonly FilePath item;

            internal Virtual(FilePath item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public FilePath Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class Physical : ContextualFilePath
        {
            /// <summary>
            /// Wrapped path for the physical case, read by the base class the same way as in
            /// Virtual.
            /// </summary>
            internal readonly FilePath item;

            internal Physical(FilePath item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FilePath Item => item;
        }
    }

    /// <summary>
    /// Record of one mapping. Equality, hashing and ordering cover all three fields, so two
    /// mappings that differ only in Setting are distinct keys.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{ModuleDirectoryPath} into {PackageCachePath} as {Setting}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PackageCachePathMapping : IEquatable<PackageCachePathMapping>, IStructuralEquatable, IComparable<PackageCachePathMapping>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields for the three public properties. They are internal and not readonly, so
        /// code in this assembly can change them after construction.
        /// </summary>
        internal FilePath moduleDirectory;
        internal ContextualFilePath cachePath;
        internal PackagePathSettingResolution settingResolution;

        public PackageCachePathMapping(FilePath moduleDirectoryPath, ContextualFilePath packageCachePath, PackagePathSettingResolution setting)
        {
            moduleDirectory = moduleDirectoryPath;
            cachePath = packageCachePath;
            settingResolution = setting;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FilePath ModuleDirectoryPath => moduleDirectory;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ContextualFilePath PackageCachePath => cachePath;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public PackagePathSettingResolution Setting => settingResolution;

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageCachePathMapping, string>>(
                new PrintfFormat<FSharpFunc<PackageCachePathMapping, string>, Microsoft.FSharp.Core.Unit, string, string, PackageCachePathMapping>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic ordering: module directory first, then cache path, whose
        /// virtual-before-physical rule applies, then setting, each under the generic comparer.
        /// </summary>
        public int CompareTo(PackageCachePathMapping obj)
        {
            if (obj is null)
                return 1;
            int result = moduleDirectory.CompareTo(obj.moduleDirectory, LanguagePrimitives.GenericComparer);
            if (result != 0)
                return result;
            result = cachePath.CompareTo(obj.cachePath, LanguagePrimitives.GenericComparer);
            if (result != 0)
                return result;
            return settingResolution.CompareTo(obj.settingResolution, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Casts without a type test, so a wrong type throws and null yields 1 through the
            // typed overload.
            return CompareTo((PackageCachePathMapping)obj);
        }

        /// <summary>
        /// Same field order as the typed overload, with the caller's comparer passed to every
        /// field.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            PackageCachePathMapping other = (PackageCachePathMapping)obj;
            if (other is null)
                return 1;
            int result = moduleDirectory.CompareTo(other.moduleDirectory, comp);
            if (result != 0)
                return result;
            result = cachePath.CompareTo(other.cachePath, comp);
            if (result != 0)
                return result;
            return settingResolution.CompareTo(other.settingResolution, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Folds the fields in the reverse of the comparison order, starting from 0. Each step
            // adds the field hash to the constant plus the previous hash shifted left 6 and right
            // 2, so swapping field values changes the result.
            int hash = 0;
            hash = -1640531527 + (settingResolution.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (cachePath.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (moduleDirectory.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(PackageCachePathMapping obj, IEqualityComparer comp)
        {
            if (obj is null)
                return false;
            // Short-circuits on the first unequal field, in the same order as CompareTo.
            return moduleDirectory.Equals(obj.moduleDirectory, comp)
                && cachePath.Equals(obj.cachePath, comp)
                && settingResolution.Equals(obj.settingResolution, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is PackageCachePathMapping other && Equals(other, comp);
        }

        public bool Equals(PackageCachePathMapping obj)
        {
            if (obj is null)
                return false;
            // Plain equality uses each field's own Equals, so ContextualFilePath's tag-then-path
            // rule decides the cache path part.
            return moduleDirectory.Equals(obj.moduleDirectory)
                && cachePath.Equals(obj.cachePath)
                && settingResolution.Equals(obj.settingResolution);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is PackageCachePathMapping other && Equals(other);
        }
    }
}
