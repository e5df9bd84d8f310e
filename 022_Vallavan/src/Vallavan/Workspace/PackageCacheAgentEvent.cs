/*
 * Defines the events a package-cache agent reports, as a closed set of five cases, plus an
 * immutable options record for setting up an initial package directory. The cases are: a package
 * found, a package created, a package path wiped clean, a wipe that failed with an exception, and
 * a data-free WipedClean case. Cases that carry data are nested subclasses, and each passes a
 * fixed integer tag (0 to 3) to the base constructor. The data-free case is one shared base
 * instance with tag 4. The Is* properties and the typed Equals switch on that tag and then
 * downcast to the matching subclass, so tags and subclasses must stay paired. Hashing and
 * comparer-based equality are delegated to PackageCacheHelpers.PackageCacheAgents.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Union-shaped event type: the integer tag alone tells which case an instance is, with 0
    /// FoundPackage, 1 CreatedPackage, 2 WipedCleanPackage, 3 WipeCleanPackageFailed and 4
    /// WipedClean. Only the first four have subclasses; WipedClean is a plain base instance.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class PackageCacheAgentEvent : IEquatable<PackageCacheAgentEvent>, IStructuralEquatable
    {
        /// <summary>
        /// Case with tag 0, reporting that a package already present in the cache was located; it
        /// carries the agent for that package module.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(FoundPackageDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class FoundPackage : PackageCacheAgentEvent
        {
            /// <summary>
            /// Hidden from the debugger's field list; the FoundPackageDebugView proxy shows it as
            /// Item instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IPackageCacheModuleAgent item;

            /// <summary>
            /// Internal, so code outside the assembly must build this case through NewFoundPackage.
            /// Tag 0 here must match IsFoundPackage and case 0 of Equals, or the downcast there
            /// would fail.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
            internal FoundPackage(IPackageCacheModuleAgent item)
                : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// Read-only access to the agent; the field is readonly, so the value set at
            /// construction never changes.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public IPackageCacheModuleAgent Item
            {
                [CompilerGenerated]
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case with tag 1, reporting a newly created package; it carries the same agent type as
        /// FoundPackage, but the two never compare equal because their tags differ.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(CreatedPackageDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CreatedPackage : PackageCacheAgentEvent
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly IPackageCacheModuleAgent item;

            /// <summary>
            /// Passes tag 1, which IsCreatedPackage and case 1 of Equals rely on.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
            internal CreatedPackage(IPackageCacheModuleAgent item)
                : base(1)
            {
                this.item = item;
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public IPackageCacheModuleAgent Item
            {
                [CompilerGenerated]
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case with tag 2, naming the path of a package that was wiped clean; it holds a FilePath
        /// rather than an agent.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(WipedCleanPackageDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WipedCleanPackage : PackageCacheAgentEvent
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FilePath item;

            /// <summary>
            /// Passes tag 2; Equals compares the stored path with FilePath.Equals.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
            internal WipedCleanPackage(FilePath item)
                : base(2)
            {
                this.item = item;
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public FilePath Item
            {
                [CompilerGenerated]
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case with tag 3, recording a wipe that failed: the path in Item1 and the exception
        /// raised in Item2.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(WipeCleanPackageFailedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WipeCleanPackageFailed : PackageCacheAgentEvent
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FilePath item1;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly Exception item2;

            /// <summary>
            /// Stores both values unchecked, so a null exception is kept as given.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
            internal WipeCleanPackageFailed(FilePath item1, Exception item2)
                : base(3)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public FilePath Item1
            {
                [CompilerGenerated]
                [DebuggerNonUserCode]
                get
                {
                    return item1;
                }
            }

            /// <summary>
            /// The failure's exception; in Equals it is compared only after the two paths have
            /// matched.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public Exception Item2
            {
                [CompilerGenerated]
                [DebuggerNonUserCode]
                get
                {
                    return item2;
                }
            }
        }

        /// <summary>
        /// Debugger proxy named by FoundPackage's DebuggerTypeProxy; it reads the internal field
        /// directly so the debugger shows one Item row.
        /// </summary>
        [SpecialName]
        internal class FoundPackageDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FoundPackage _obj;

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
            public FoundPackageDebugView(FoundPackage obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public IPackageCacheModuleAgent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for CreatedPackage; it mirrors FoundPackageDebugView, but its mapping
        /// uses case index 1.
        /// </summary>
        [SpecialName]
        internal class CreatedPackageDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CreatedPackage _obj;

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
            public CreatedPackageDebugView(CreatedPackage obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public IPackageCacheModuleAgent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for WipedCleanPackage, exposing the stored path as Item.
        /// </summary>
        [SpecialName]
        internal class WipedCleanPackageDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WipedCleanPackage _obj;

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
            public WipedCleanPackageDebugView(WipedCleanPackage obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public FilePath Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for WipeCleanPackageFailed, exposing both the path and the exception as
        /// separate rows.
        /// </summary>
        [SpecialName]
        internal class WipeCleanPackageFailedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WipeCleanPackageFailed _obj;

            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
            public WipeCleanPackageFailedDebugView(WipeCleanPackageFailed obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public FilePath Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item1;
                }
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public Exception Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item2;
                }
            }
        }

        /// <summary>
        /// Case discriminant, fixed at construction; it is always one of 0 to 4 for instances made
        /// by this type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Single shared instance for the WipedClean case. Because the case carries no data, one
        /// object serves every use, and it is built with tag 4 directly on the base class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PackageCacheAgentEvent _unique_WipedClean = new PackageCacheAgentEvent(4);

        /// <summary>
        /// Target of the DebuggerDisplay attributes on the type and its cases; it formats the whole
        /// value through FSharp.Core's structured %A printing.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PackageCacheAgentEvent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same structured formatting as the debugger display, so the output names the
        /// case and its fields.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PackageCacheAgentEvent, string>, Unit, string, string, PackageCacheAgentEvent>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Internal base constructor, so only the nested cases and the WipedClean singleton can
        /// create instances, which keeps the set of tags closed.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentEvent))]
        internal PackageCacheAgentEvent(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Factory for tag 0, returned as the base type so callers test the case with
        /// IsFoundPackage or Tag.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static PackageCacheAgentEvent NewFoundPackage(IPackageCacheModuleAgent item)
        {
            return new FoundPackage(item);
        }

        /// <summary>
        /// Tests the integer tag instead of the runtime type; this agrees with a type test only
        /// while tags and subclasses stay paired.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFoundPackage
        {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        /// <summary>
        /// Factory for tag 1; the agent is stored as given, and a null one is not rejected.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static PackageCacheAgentEvent NewCreatedPackage(IPackageCacheModuleAgent item)
        {
            return new CreatedPackage(item);
        }

        [CompilerGenerated]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCreatedPackage
        {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        /// <summary>
        /// Factory for tag 2.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static PackageCacheAgentEvent NewWipedCleanPackage(FilePath item)
        {
            return new WipedCleanPackage(item);
        }

        [CompilerGenerated]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWipedCleanPackage
        {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// Factory for tag 3; path and exception are stored in the order given.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static PackageCacheAgentEvent NewWipeCleanPackageFailed(FilePath item1, Exception item2)
        {
            return new WipeCleanPackageFailed(item1, item2);
        }

        [CompilerGenerated]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWipeCleanPackageFailed
        {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Returns the same singleton on every call, so two WipedClean values are also the same
        /// reference.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PackageCacheAgentEvent WipedClean
        {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_WipedClean;
            }
        }

        /// <summary>
        /// True only for the singleton case; no subclass uses tag 4.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWipedClean
        {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        /// <summary>
        /// Exposes the discriminant; every Is* property and the typed Equals go through it or
        /// through _tag.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Comparer-based hash. A null receiver gives 0; otherwise the work is left to the shared
        /// helper, with a null final argument.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return this switch
            {
                null => 0,
                _ => PackageCacheHelpers.PackageCacheAgents.GetPackageEventHashCode(comp, this, null),
            };
        }

        /// <summary>
        /// Routes through the comparer overload using FSharp.Core's generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-based equality: a null receiver equals only null; otherwise the shared helper
        /// decides.
        /// </summary>
        public bool Equals(PackageCacheAgentEvent obj, IEqualityComparer comp)
        {
            return this switch
            {
                null => obj == null,
                _ => PackageCacheHelpers.PackageCacheAgents.PackageCacheAgentEventsEqual(this, obj, comp, null),
            };
        }

        /// <summary>
        /// Any object that is not an event of this type, null included, is unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is PackageCacheAgentEvent obj2)
            {
                return Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Structural equality without a comparer. Tags are compared first, so instances of
        /// different cases are never equal even when their payloads match: FoundPackage(a) against
        /// CreatedPackage(a) gives tags 0 and 1 and returns false.
        /// </summary>
        public bool Equals(PackageCacheAgentEvent obj)
        {
            if (this != null)
            {
                // A null argument against a live instance is unequal.
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        // Both tags are equal here, so casting both sides to the same subclass
                        // cannot fail.
                        switch (Tag)
                        {
                            case 0:
                                {
                                    FoundPackage foundPackage = (FoundPackage)this;
                                    FoundPackage foundPackage2 = (FoundPackage)obj;
                                    // Agents are compared with F# generic equality, which falls
                                    // back to the agents' own Equals.
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(foundPackage.item, foundPackage2.item);
                                }
                            case 1:
                                {
                                    CreatedPackage createdPackage = (CreatedPackage)this;
                                    CreatedPackage createdPackage2 = (CreatedPackage)obj;
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(createdPackage.item, createdPackage2.item);
                                }
                            case 2:
                                {
                                    WipedCleanPackage wipedCleanPackage = (WipedCleanPackage)this;
                                    WipedCleanPackage wipedCleanPackage2 = (WipedCleanPackage)obj;
                                    // Paths are compared with FilePath's own Equals.
                                    return wipedCleanPackage.item.Equals(wipedCleanPackage2.item);
                                }
                            case 3:
                                {
                                    WipeCleanPackageFailed wipeCleanPackageFailed = (WipeCleanPackageFailed)this;
                                    WipeCleanPackageFailed wipeCleanPackageFailed2 = (WipeCleanPackageFailed)obj;
                                    // The path is checked first; the exception is compared only
                                    // when the paths match, so differing paths return false
                                    // without touching Item2.
                                    if (wipeCleanPackageFailed.item1.Equals(wipeCleanPackageFailed2.item1))
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(wipeCleanPackageFailed.item2, wipeCleanPackageFailed2.item2);
                                    }
                                    return false;
                                }
                            // The WipedClean case has no payload, so matching tag 4 alone makes
                            // two values equal.
                            case 4:
                                return true;
                        }
                        // Reached only for a tag outside 0 to 4; equal tags are then treated as
                        // equal.
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Object overload: non-events are unequal, and events go to the typed overload above.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is PackageCacheAgentEvent obj2)
            {
                return Equals(obj2);
            }
            return false;
        }
    }

    /// <summary>
    /// Immutable record of the inputs used to set up an initial package directory: where the cache
    /// lives, the subpath within it, the module definition, a logger and a reactor callback.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class InitialPackageDirectoryOptions
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly IFileProvider cacheProvider;

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly FilePath subpath;

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly ModuleDefinition moduleDefinition;

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly ILogger logger;

        /// <summary>
        /// Callback that takes an Operation over PrismEvent and returns an F# async computation
        /// producing unit. Nothing runs until that computation is started.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor;

        /// <summary>
        /// Stores all five values with no checks, so null arguments are kept as given.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InitialPackageDirectoryOptions))]
        public InitialPackageDirectoryOptions(IFileProvider cacheProvider, FilePath subpath, ModuleDefinition moduleDefinition, ILogger logger, FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor)
        {
            this.cacheProvider = cacheProvider;
            this.subpath = subpath;
            this.moduleDefinition = moduleDefinition;
            this.logger = logger;
            this.reactor = reactor;
        }

        /// <summary>
        /// Formats the record with F# structured %A printing, listing each field by name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InitialPackageDirectoryOptions, string>, Unit, string, string, InitialPackageDirectoryOptions>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Record field 0; the indices 0 to 4 on these properties follow the constructor's
        /// parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IFileProvider CacheProvider
        {
            [DebuggerNonUserCode]
            get
            {
                return cacheProvider;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FilePath Subpath
        {
            [DebuggerNonUserCode]
            get
            {
                return subpath;
            }
        }

        /// <summary>
        /// Record field 2, the module definition given to the constructor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ModuleDefinition ModuleDefinition
        {
            [DebuggerNonUserCode]
            get
            {
                return moduleDefinition;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public ILogger Logger
        {
            [DebuggerNonUserCode]
            get
            {
                return logger;
            }
        }

        /// <summary>
        /// Record field 4; returns the same function instance that was passed in.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor
        {
            [DebuggerNonUserCode]
            get
            {
                return reactor;
            }
        }
    }
}
