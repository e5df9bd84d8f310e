/*
 * Models a change to a module's status as an immutable tagged union built on FSharp.Core's union
 * conventions, with four cases. The cases are a traceable version constraint on a target module,
 * two application-magic constraint variants (the second also carrying the application's
 * ModuleDefinition), and a resolved module. Each case is a nested subclass whose constructor
 * passes a fixed tag from 0 to 3 to the base class. The New* factories and Is* properties are the
 * public way to build and test cases. Equality and hashing use the tag locally but hand field
 * comparison to helpers in PackageCacheAsync.DiscoveryClosures, while nested debug-view classes
 * control how values appear in a debugger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace
{
    /// <summary>
    /// CompilationMapping with SumType marks this class as a union, so F# code sees it as one and
    /// can pattern-match on its cases; RequireQualifiedAccess makes F# callers write case names
    /// with the type prefix.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ChangeModuleStatus : IEquatable<ChangeModuleStatus>, IStructuralEquatable
    {
        /// <summary>
        /// Case with tag 0; its backing fields are hidden from the debugger, and
        /// AddVersionConstraintDebugView shows them instead.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(ChangeModuleStatus.AddVersionConstraintDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AddVersionConstraint : ChangeModuleStatus
        {
            /// <summary>
            /// Backing fields are internal so the debug view and equality code in this assembly can
            /// read them directly; public reads go through the properties below, and being readonly
            /// they cannot be reassigned after construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ModuleRef _targetModuleRef;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TraceableVersionConstraint _versionConstraint;

            /// <summary>
            /// The constructor is internal, so code outside this assembly creates this case through
            /// NewAddVersionConstraint.
            /// </summary>
            internal AddVersionConstraint(ModuleRef targetModuleRef, TraceableVersionConstraint versionConstraint) : base(0)
            {
                _targetModuleRef = targetModuleRef;
                _versionConstraint = versionConstraint;
            }

            /// <summary>
            /// The two numbers tie the property to union case 0 and field position 0; the next
            /// property is position 1 of the same case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public ModuleRef targetModuleRef => _targetModuleRef;
            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            public TraceableVersionConstraint versionConstraint => _versionConstraint;
        }

        /// <summary>
        /// Case with tag 1; unlike tag 0 it holds a plain VersionConstraint rather than a
        /// TraceableVersionConstraint.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(ChangeModuleStatus.AddApplicationMagicVersionConstraintDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AddApplicationMagicVersionContraint : ChangeModuleStatus
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ModuleRef _targetModuleRef;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly VersionConstraint _versionConstraint;

            internal AddApplicationMagicVersionContraint(ModuleRef targetModuleRef, VersionConstraint versionConstraint) : base(1)
            {
                _targetModuleRef = targetModuleRef;
                _versionConstraint = versionConstraint;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ModuleRef targetModuleRef => _targetModuleRef;
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public VersionConstraint versionConstraint => _versionConstraint;
        }

        /// <summary>
        /// Case with tag 2: the same data as tag 1 plus the application's ModuleDefinition, stored
        /// at field position 1 so the constraint moves to position 2.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(ChangeModuleStatus.AddApplicationMagicVersionConstraint2DebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AddApplicationMagicVersionContraint2 : ChangeModuleStatus
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ModuleRef _targetModuleRef;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ModuleDefinition _application;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly VersionConstraint _versionConstraint;

            internal AddApplicationMagicVersionContraint2(ModuleRef targetModuleRef, ModuleDefinition application, VersionConstraint versionConstraint) : base(2)
            {
                _targetModuleRef = targetModuleRef;
                _application = application;
                _versionConstraint = versionConstraint;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ModuleRef targetModuleRef => _targetModuleRef;
            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public ModuleDefinition application => _application;
            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            public VersionConstraint versionConstraint => _versionConstraint;
        }

        /// <summary>
        /// Case with tag 3, holding one unnamed field that is exposed as Item, the name union cases
        /// give to fields without a name.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(ChangeModuleStatus.AddResolutionDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AddResolution : ChangeModuleStatus
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ResolvedModule item;

            internal AddResolution(ResolvedModule item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public ResolvedModule Item => item;
        }

        /// <summary>
        /// Debugger proxy for tag 0: the debugger shows these properties in place of the case's
        /// hidden fields.
        /// </summary>
        internal class AddVersionConstraintDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ChangeModuleStatus.AddVersionConstraint _obj;

            public AddVersionConstraintDebugView(ChangeModuleStatus.AddVersionConstraint obj)
            {
                _obj = obj;
            }

            public ModuleRef targetModuleRef => _obj._targetModuleRef;
            public TraceableVersionConstraint versionConstraint => _obj._versionConstraint;
        }

        internal class AddApplicationMagicVersionConstraintDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ChangeModuleStatus.AddApplicationMagicVersionContraint _obj;

            public AddApplicationMagicVersionConstraintDebugView(ChangeModuleStatus.AddApplicationMagicVersionContraint obj)
            {
                _obj = obj;
            }

            public ModuleRef targetModuleRef => _obj._targetModuleRef;
            public VersionConstraint versionConstraint => _obj._versionConstraint;
        }

        internal class AddApplicationMagicVersionConstraint2DebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ChangeModuleStatus.AddApplicationMagicVersionContraint2 _obj;

            public AddApplicationMagicVersionConstraint2DebugView(ChangeModuleStatus.AddApplicationMagicVersionContraint2 obj)
            {
                _obj = obj;
            }

            public ModuleRef targetModuleRef => _obj._targetModuleRef;
            public ModuleDefinition application => _obj._application;
            public VersionConstraint versionConstraint => _obj._versionConstraint;
        }

        internal class AddResolutionDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ChangeModuleStatus.AddResolution _obj;

            public AddResolutionDebugView(ChangeModuleStatus.AddResolution obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Reads the internal field directly and shows it under the same Item name the case
            /// itself uses.
            /// </summary>
            public ResolvedModule Item => _obj.item;
        }

        /// <summary>
        /// Case tag, set once by the constructor; the Is* properties and the tag check in
        /// Equals(ChangeModuleStatus, IEqualityComparer) compare this value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Internal, so code outside this assembly cannot derive from the union; only the nested
        /// case classes call it, each with its own fixed tag.
        /// </summary>
        internal ChangeModuleStatus(int tag)
        {
            _tag = tag;
        }

        /// <summary>
        /// Each factory returns the base type, so callers hold a ChangeModuleStatus and tell cases
        /// apart with Tag, the Is* properties or a type test.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ChangeModuleStatus NewAddVersionConstraint(ModuleRef targetModuleRef, TraceableVersionConstraint versionConstraint)
        {
            return new ChangeModuleStatus.AddVersionConstraint(targetModuleRef, versionConstraint);
        }

        /// <summary>
        /// Tests the stored tag rather than the runtime type; AddVersionConstraint is built with
        /// base(0), so this is true only for that case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAddVersionConstraint => this.Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ChangeModuleStatus NewAddApplicationMagicVersionContraint(ModuleRef targetModuleRef, VersionConstraint versionConstraint)
        {
            return new ChangeModuleStatus.AddApplicationMagicVersionContraint(targetModuleRef, versionConstraint);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAddApplicationMagicVersionContraint => this.Tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ChangeModuleStatus NewAddApplicationMagicVersionContraint2(ModuleRef targetModuleRef, ModuleDefinition application, VersionConstraint versionConstraint)
        {
            return new ChangeModuleStatus.AddApplicationMagicVersionContraint2(targetModuleRef, application, versionConstraint);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAddApplicationMagicVersionContraint2 => this.Tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ChangeModuleStatus NewAddResolution(ResolvedModule item)
        {
            return new ChangeModuleStatus.AddResolution(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAddResolution => this.Tag == 3;

        /// <summary>
        /// Used by the DebuggerDisplay attributes; formats the value with the F# %A structured
        /// printer, using a different format string from ToString for the debugger's one-line text.
        /// </summary>
        internal string __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ChangeModuleStatus, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same %A structured printer, so a value prints with its case name and fields,
        /// for example the resolved module for AddResolution.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ChangeModuleStatus, string>, Unit, string, string, ChangeModuleStatus>("%+A")).Invoke(this);
        }

        /// <summary>
        /// The hash comes from ChangeStatusHashCode in PackageCacheAsync.DiscoveryClosures, given
        /// the supplied comparer and this value, so structural hashing of fields can follow a
        /// caller's comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return PackageCacheAsync.DiscoveryClosures.ChangeStatusHashCode(comp, this, null);
            }
            return 0;
        }

        /// <summary>
        /// Sealed so no case can override it; plain hashing goes through FSharp.Core's generic
        /// equality comparer, keeping GetHashCode and the IStructuralEquatable overload on one
        /// path.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// A null obj gives false, and differing tags give false before any field comparison; for
        /// example an AddResolution (tag 3) compared with an AddVersionConstraint (tag 0) returns
        /// false without calling ChangeStatusEquals.
        /// </summary>
        public bool Equals(ChangeModuleStatus obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return PackageCacheAsync.DiscoveryClosures.ChangeStatusEquals(this, obj, comp, null);
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Arguments that are not a ChangeModuleStatus, including null, give false instead of
        /// throwing; otherwise the typed overload decides with the same comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            ChangeModuleStatus changeModuleStatus = obj as ChangeModuleStatus;
            if (changeModuleStatus != null)
            {
                return Equals(changeModuleStatus, comp);
            }
            return false;
        }

        /// <summary>
        /// Unlike the comparer overload, this one does no tag check here and leaves the whole
        /// comparison to AreChangeStatusesEqual; a null obj gives false.
        /// </summary>
        public bool Equals(ChangeModuleStatus obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return PackageCacheAsync.DiscoveryClosures.AreChangeStatusesEqual(this, obj, null);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Sealed override behind object.Equals and hash-based collections; anything that is not a
        /// ChangeModuleStatus, including null, is unequal, otherwise the IEquatable overload
        /// decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ChangeModuleStatus changeModuleStatus = obj as ChangeModuleStatus;
            if (changeModuleStatus != null)
            {
                return Equals(changeModuleStatus);
            }
            return false;
        }
    }
}
