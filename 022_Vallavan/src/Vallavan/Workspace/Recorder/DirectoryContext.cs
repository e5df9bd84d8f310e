/*
 * Models a directory context as a tagged union of four cases: a plain directory item, a workspace
 * scan, a package cache that may wrap another context, and a Prism package cache with no payload.
 * Each case is a nested subclass whose constructor passes a fixed tag to the base. Every
 * comparison, equality test, hash and Settings lookup first switches on that tag, then casts to
 * the matching subclass to reach its item. The New* factories and the shared PrismPackageCache
 * instance produce the four cases. The debugger proxies and the format-based ToString read the
 * same item fields for display.
 */
using Microsoft.FSharp.Core;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections;
using System.Collections.Generic;
using Vallavan.FileSystem;

namespace Vallavan.Workspace.Recorder
{
    /// <summary>
    /// Ordering and equality are structural: two contexts are equal when they share a tag and their
    /// items are equal under F# generic equality, so two separately built Directory values with
    /// equal items test equal. PackageCache items can hold another DirectoryContext, so these
    /// operations recurse through nested contexts.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class DirectoryContext : IEquatable<DirectoryContext>, IComparable<DirectoryContext>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Case number from 0 to 3, fixed at construction; the matching constants are in Tags.
        /// Comparison subtracts tags, so the case order Directory &lt; Workspace &lt; PackageCache
        /// &lt; PrismPackageCache decides sort order before any payload is looked at.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Single shared instance for the case with no payload, built straight from the base class
        /// with tag 3. It carries no item, so every instance with tag 3 compares and tests equal to
        /// every other.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DirectoryContext _unique_PrismPackageCache = new DirectoryContext(3);

        /// <summary>
        /// Wraps a directory item in the tag-0 case; the item is stored as given, with no null
        /// check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        internal static DirectoryContext NewDirectory(DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>> item)
        {
            return new Directory(item);
        }

        /// <summary>
        /// Case tests compare Tag with the case number; they agree with a type test against the
        /// nested subclass as long as each tag is paired with its subclass.
        /// </summary>
        internal bool IsDirectory
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        /// <summary>
        /// Wraps workspace scan options in the tag-1 case, stored as given.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        internal static DirectoryContext NewWorkspace(ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition> item)
        {
            return new Workspace(item);
        }

        internal bool IsWorkspace
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        /// <summary>
        /// Wraps a settings pair in the tag-2 case; its type arguments include an optional
        /// DirectoryContext, so package caches can nest other contexts.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        internal static DirectoryContext NewPackageCache(ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>> item)
        {
            return new PackageCache(item);
        }

        internal bool IsPackageCache
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// Returns the same instance on every call, so reference equality also holds for this case.
        /// </summary>
        internal static DirectoryContext PrismPackageCache { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] [DebuggerNonUserCode] get { return _unique_PrismPackageCache; } }

        internal bool IsPrismPackageCache
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal int Tag { get { return _tag; } }

        /// <summary>
        /// Named case numbers matching the tags the subclasses pass to the base constructor, for
        /// code that switches on Tag.
        /// </summary>
        internal static class Tags
        {
            internal const int Directory = 0;
            internal const int Workspace = 1;
            internal const int PackageCache = 2;
            internal const int PrismPackageCache = 3;
        }

        /// <summary>
        /// Stores the case number only; subclasses pass 0, 1 or 2 and the shared instance passes 3.
        /// The switches below cast by tag, so a base instance built here with 0, 1 or 2 would make
        /// those casts throw InvalidCastException. DynamicDependency keeps this type's fields,
        /// nested types and properties from being trimmed, since %A formatting reaches them by
        /// reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContext))]
        [DebuggerNonUserCode]
        internal DirectoryContext(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attribute by formatting this value with F# structured
        /// printing, the same route ToString takes but with a different format string.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<DirectoryContext, string>>(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DirectoryContext, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Renders the case name and its item through F# structured printing with "%+A", so the
        /// output follows the shape of nested items, including contexts nested inside a
        /// PackageCache.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<DirectoryContext, string>>(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DirectoryContext, string>, Unit, string, string, DirectoryContext>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by tag, then by item. For example, a Directory against a PackageCache gives
        /// 0 - 2 = -2, so the Directory sorts first whatever the items hold. Two Workspace values
        /// give a tag difference of 0 and fall through to comparing their scan options with F#
        /// generic comparison. A null argument sorts before any instance, giving 1.
        /// </summary>
        public int CompareTo(DirectoryContext obj)
        {
            // Tag 3 holds no item, so the default arm returns 0. The casts in the other arms are
            // valid only because equal tags mean both sides are the same subclass.
            return (this == null) ? ((obj == null) ? 0 : (-1)) : ((obj == null) ? 1 : ((_tag - obj._tag) switch
            {
                var x when x != 0 => x,
                _ => Tag switch
                {
                    0 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>>>(LanguagePrimitives.GenericComparer, ((Directory)((object)this)).item, ((Directory)((object)obj)).item),
                    1 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition>>(LanguagePrimitives.GenericComparer, ((Workspace)((object)this)).item, ((Workspace)((object)obj)).item),
                    2 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>>>(LanguagePrimitives.GenericComparer, ((PackageCache)((object)this)).item, ((PackageCache)((object)obj)).item),
                    _ => 0,
                }
            }));
        }

        /// <summary>
        /// Casts, then delegates to the typed overload. An argument that is not a DirectoryContext
        /// throws InvalidCastException, while null passes the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((DirectoryContext)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(DirectoryContext), except that items are compared with the
        /// supplied comparer, so a caller's comparer is carried down into nested items. The cast at
        /// the start throws InvalidCastException for an argument that is not a DirectoryContext.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DirectoryContext obj2 = (DirectoryContext)obj;
            return (this == null) ? (((DirectoryContext)obj == null) ? 0 : (-1)) : (((DirectoryContext)obj == null) ? 1 : ((_tag - obj2._tag) switch
            {
                var x when x != 0 => x,
                _ => Tag switch
                {
                    0 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>>>(comp, ((Directory)((object)this)).item, ((Directory)((object)obj2)).item),
                    1 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition>>(comp, ((Workspace)((object)this)).item, ((Workspace)((object)obj2)).item),
                    2 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>>>(comp, ((PackageCache)((object)this)).item, ((PackageCache)((object)obj2)).item),
                    _ => 0,
                }
            }));
        }

        /// <summary>
        /// Mixes the tag into the item hash: -1640531527 plus the item hash plus (tag &lt;&lt; 6)
        /// plus (tag &gt;&gt; 2). For a Workspace the tag terms are 64 and 0, giving -1640531527 +
        /// h + 64; for a PackageCache they are 128 and 0; for a Directory both are 0. The case with
        /// no payload skips all of this and returns its tag, 3.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            // The switch uses type patterns rather than Tag; it agrees with the tag-based Equals
            // and CompareTo as long as each tag is paired with its subclass, which keeps equal
            // values hashing alike.
            return this switch
            {
                Directory directory => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>>>(comp, directory.item) + (0 << 6) + (0 >> 2),
                Workspace workspace => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition>>(comp, workspace.item) + (1 << 6) + (1 >> 2),
                PackageCache packageCache => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>>>(comp, packageCache.item) + (2 << 6) + (2 >> 2),
                _ => _tag,
            };
        }

        /// <summary>
        /// Hashes items with F#'s generic equality comparer. The override is sealed, so no case
        /// subclass can change hashing separately from Equals(object).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal only when both tags match and, for the cases that hold an item, the items are
        /// equal under the supplied comparer. Two PrismPackageCache values are always equal, and a
        /// null argument gives false.
        /// </summary>
        internal bool Equals(DirectoryContext obj, IEqualityComparer comp)
        {
            return this != null ? obj != null && _tag.Equals(obj._tag) switch
            {
                var x when !x => x,
                _ => Tag switch
                {
                    0 => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>>>(comp, ((Directory)((object)this)).item, ((Directory)((object)obj)).item),
                    1 => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition>>(comp, ((Workspace)((object)this)).item, ((Workspace)((object)obj)).item),
                    2 => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>>>(comp, ((PackageCache)((object)this)).item, ((PackageCache)((object)obj)).item),
                    _ => true,
                }
            } : obj == null;
        }

        /// <summary>
        /// Entry point for IStructuralEquatable callers: any argument that is not a
        /// DirectoryContext, null included, yields false rather than an error.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            DirectoryContext obj2;
            return (obj2 = obj as DirectoryContext) != null && Equals(obj2, comp);
        }

        /// <summary>
        /// Reads the optional settings held in the item of each case that has one. The case with no
        /// payload returns null, which is how an F# option represents None, so callers see no
        /// settings for it.
        /// </summary>
        internal FSharpOption<VsCodeSettings> Settings
        {
            get
            {
                return Tag switch
                {
                    0 => ((Directory)this).item.Settings,
                    1 => ((Workspace)this).item.Settings,
                    2 => ((PackageCache)this).item.Settings,
                    _ => null,
                };
            }
        }

        /// <summary>
        /// Same tag-then-item test as the comparer overload, but items use the equivalence-relation
        /// form of F# equality, under which a value always equals itself, NaN floats included.
        /// </summary>
        public bool Equals(DirectoryContext obj)
        {
            return this != null ? obj != null && _tag.Equals(obj._tag) switch
            {
                var x when !x => x,
                _ => Tag switch
                {
                    0 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>>>(((Directory)this).item, ((Directory)(obj)).item),
                    1 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition>>(((Workspace)this).item, ((Workspace)(obj)).item),
                    2 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>>>(((PackageCache)this).item, ((PackageCache)(obj)).item),
                    _ => true,
                }
            } : obj == null;
        }

        /// <summary>
        /// Sealed like GetHashCode, so equality and hashing stay paired; an argument that is not a
        /// DirectoryContext, or null, yields false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            DirectoryContext obj2;
            return (obj2 = obj as DirectoryContext) != null && Equals(obj2);
        }

        /// <summary>
        /// Tag-0 case holding a directory item; the debugger shows it through DirectoryProxy.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DirectoryProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Directory : DirectoryContext
        {
            /// <summary>
            /// Readonly, so a case keeps its item for its lifetime. Equality, ordering, hashing and
            /// Settings all read this field directly rather than the Item property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContext))]
            [DebuggerNonUserCode]
            internal Directory(DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>> item) : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            internal DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Tag-1 case holding workspace scan options; the debugger shows it through WorkspaceProxy.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WorkspaceProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Workspace : DirectoryContext
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContext))]
            [DebuggerNonUserCode]
            internal Workspace(ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition> item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            internal ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Tag-2 case holding a settings pair whose type arguments include an optional
        /// DirectoryContext, which lets package caches nest; the debugger shows it through
        /// PackageCacheProxy.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(PackageCacheProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class PackageCache : DirectoryContext
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContext))]
            [DebuggerNonUserCode]
            internal PackageCache(ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>> item) : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            internal ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger view for a Directory that exposes only its item, as Item; the _obj field is
        /// hidden, so the wrapped case itself stays out of the display.
        /// </summary>
        internal class DirectoryProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Directory _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContext))]
            [DebuggerNonUserCode]
            public DirectoryProxy(Directory obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public DirectoryItem<bool, FilePath, FSharpOption<VsCodeSettings>> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for a Workspace, exposing its scan options as Item with the wrapped case
        /// hidden.
        /// </summary>
        internal class WorkspaceProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Workspace _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContext))]
            [DebuggerNonUserCode]
            public WorkspaceProxy(Workspace obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ScanOptions<bool, FSharpOption<VsCodeSettings>, WorkspaceDefinition> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for a PackageCache, exposing its settings pair as Item, from which nested
        /// contexts can be expanded.
        /// </summary>
        internal class PackageCacheProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PackageCache _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectoryContext))]
            [DebuggerNonUserCode]
            public PackageCacheProxy(PackageCache obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ContextSettingsPair<FSharpOption<DirectoryContext>, FSharpOption<VsCodeSettings>> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }
}
