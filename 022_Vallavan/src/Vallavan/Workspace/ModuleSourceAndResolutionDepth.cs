/*
 * Defines three small immutable value types: PackageResolutionDepth, a four-case choice ordered by
 * tag; ModuleSource, a three-case choice; and NavxManifestSource, a single-case wrapper around one
 * string. The two tag-only types build one instance per case in static fields and return those
 * instances from static properties. Equality, ordering and hashing for them therefore come down to
 * comparing an integer tag. NavxManifestSource has no tag state and compares, hashes and equates
 * by its wrapped string with ordinal rules. Each type implements the generic, non-generic and
 * structural comparison and equality interfaces, and each overload ends in the same tag or string
 * check. Text output goes through the F# core printf machinery.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using IoPath = System.IO.Path;

namespace Vallavan.Workspace
{
    /// <summary>
    /// The depth to which a full bottom-up resolution of packages
    /// should be performed.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [Microsoft.FSharp.Core.RequireQualifiedAccess()]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class PackageResolutionDepth:
            IComparable<PackageResolutionDepth>,
            IComparable,
            IEquatable<PackageResolutionDepth>,
            IStructuralComparable,
            IStructuralEquatable
    {
        
        /// <summary>
        /// Case number of this instance; the shared instances use 0 to 3 as listed in Tags. It is
        /// the only instance state, so it alone decides equality, ordering and hashing.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Integer values matching _tag of each shared instance, so callers can switch on Tag.
        /// Their numeric order is also the order CompareTo produces, from Workspace (0) up to
        /// Transitive (3).
        /// </summary>
        public static class Tags
        {
            public const int Workspace = 0;
            public const int WorkspaceToPackage = 1;
            public const int WorkspaceToPackageAndPropagated = 2;
            public const int Transitive = 3;
        }

        /// <summary>
        /// One shared instance per case; the static properties return these, so every Workspace
        /// obtained through the property is the same object.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PackageResolutionDepth _unique_Workspace = new PackageResolutionDepth(0);

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageResolutionDepth))]

        [System.Diagnostics.DebuggerNonUserCode()]
        internal PackageResolutionDepth(int _tag) {
            // The tag is stored unchecked. A value outside 0 to 3 would satisfy none of the Is*
            // properties and would fall to the default "W" branch of Symbolic.
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PackageResolutionDepth Workspace {

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _unique_Workspace; }
        }

        /// <summary>
        /// Tests the tag rather than reference identity, so it also holds for any instance built
        /// internally with tag 0, not only the shared one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsWorkspace {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag == 0; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PackageResolutionDepth _unique_WorkspaceToPackage = new PackageResolutionDepth(1);

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PackageResolutionDepth WorkspaceToPackage {

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _unique_WorkspaceToPackage; }
        }

        [System.Diagnostics.DebuggerNonUserCode()]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsWorkspaceToPackage {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag == 1; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PackageResolutionDepth _unique_WorkspaceToPackageAndPropagated = new PackageResolutionDepth(2);

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PackageResolutionDepth WorkspaceToPackageAndPropagated {

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _unique_WorkspaceToPackageAndPropagated; }
        }

        [System.Diagnostics.DebuggerNonUserCode()]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsWorkspaceToPackageAndPropagated {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag == 2; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly PackageResolutionDepth _unique_Transitive= new PackageResolutionDepth(3);

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static PackageResolutionDepth Transitive {
 
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _unique_Transitive; }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsTransitive {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag == 3; }
        }

        /// <summary>
        /// Raw case number; Symbolic switches on it, and its values line up with the Tags
        /// constants.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag; }
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute on the class; the attribute's nq specifier drops the
        /// quotes around the string this returns. It formats the value through F# structured
        /// printing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]

        [System.Diagnostics.DebuggerNonUserCode()]
        internal string __DebugDisplay() {
           return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PackageResolutionDepth, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, PackageResolutionDepth>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same F# %A structured printing as the debugger view, but without the extra
        /// flags and precision given there.
        /// </summary>
        public override string ToString() {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PackageResolutionDepth, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, PackageResolutionDepth>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders instances by case number and returns the difference of the two tags. Workspace
        /// compared with Transitive gives 0 - 3 = -3, and equal cases give 0. A null argument sorts
        /// before any instance, so the result is 1.
        /// </summary>
        public int CompareTo(PackageResolutionDepth obj) {
            if (this is null) {
                return (obj is null) ? 0 : -1;
            } else {
                if (obj is null) {
                    return 1;
                } else {
                    int tagComparison = this._tag - obj._tag;

                    // A nonzero difference is returned unchanged, not clamped to -1 or 1, so
                    // callers should test only its sign.
                    return (tagComparison != 0) ? tagComparison : 0;
                }
            }
        }

        /// <summary>
        /// The cast runs before delegating. An argument of another type throws
        /// InvalidCastException, while null becomes a typed null that the overload above handles.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((PackageResolutionDepth)obj);
        }

        /// <summary>
        /// Structural overload. The comparer is not used because a tag comparison needs no element
        /// comparer, and the body repeats the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            PackageResolutionDepth objTyped = (PackageResolutionDepth)obj;

            if (this is null) {
                return (objTyped is null) ? 0 : -1;
            } else {
                if (objTyped is null) {
                    return 1;
                } else {
                    int tagComparison = this._tag - objTyped._tag;

                    return (tagComparison != 0) ? tagComparison : 0;
                }
            }
        }

        /// <summary>
        /// The hash is the tag itself, 0 to 3, so equal cases always hash equally and the comparer
        /// is not consulted.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            return (!(this is null)) ? (this._tag): 0;
        }

        /// <summary>
        /// Routes through the structural overload with F#'s generic equality comparer, which that
        /// overload then ignores.
        /// </summary>
        public override int GetHashCode() {
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two instances are equal exactly when their tags match, and a null argument is never
        /// equal to an instance.
        /// </summary>
        public bool Equals(PackageResolutionDepth obj, IEqualityComparer comp) {
            if (this is null) {
                return obj is null;
            } else {
                if (obj is null) {
                    return false;
                } else {
                    return (this._tag == obj._tag);
                }
            }
        }

        /// <summary>
        /// The as cast turns an argument of another type into null, so it compares unequal instead
        /// of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as PackageResolutionDepth, comp);

        /// <summary>
        /// Default, VisualStudioCode mode state
        /// </summary>
        public static PackageResolutionDepth VisualStudioCodeDefault => WorkspaceToPackageAndPropagated;

        /// <summary>
        /// Tries to parse the textual qualifier of a enum case
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpValueOption<PackageResolutionDepth> TryParse(string name)
        {
            // Matching is ordinal and case-sensitive: "workspace" or " Workspace" reaches
            // ValueNone, and so does a null name, because string.Equals with one null side returns
            // false.
            if (string.Equals(name, "Workspace")) return Microsoft.FSharp.Core.FSharpValueOption<PackageResolutionDepth>.NewValueSome(PackageResolutionDepth.Workspace);
            if (string.Equals(name, "WorkspaceToPackage")) return Microsoft.FSharp.Core.FSharpValueOption<PackageResolutionDepth>.NewValueSome(PackageResolutionDepth.WorkspaceToPackage);
            if (string.Equals(name, "WorkspaceToPackageAndPropagated")) return Microsoft.FSharp.Core.FSharpValueOption<PackageResolutionDepth>.NewValueSome(PackageResolutionDepth.WorkspaceToPackageAndPropagated);
            if (string.Equals(name, "Transitive")) return Microsoft.FSharp.Core.FSharpValueOption<PackageResolutionDepth>.NewValueSome(PackageResolutionDepth.Transitive);
            // Any unmatched text ends here; returning a value option means a miss needs no
            // allocation.
            return Microsoft.FSharp.Core.FSharpValueOption<PackageResolutionDepth>.ValueNone;
        }

        /// <summary>
        /// True if the union case is PackageResolutionDepth.WorkspaceToPackageAndPropagated (the visualStudioCode default mode)
        /// </summary>
        public bool IsVisualStudioCodeDefault => this.Equals(WorkspaceToPackageAndPropagated, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Returns the current symbolic notation  of the discriminated union
        /// </summary>
        public string Symbolic{
            // Maps each tag to a short arrow notation that gets longer as the tag rises. For
            // example, WorkspaceToPackage (1) gives "W→P" and Transitive (3) gives "W→P→*".
            get{
                switch (this.Tag)
                {
                    case 3: return "W→P→*";
                    case 2: return "W→PP";
                    case 1: return "W→P";
                    // Tag 0 lands here, and so does any tag outside 1 to 3.
                    default: return "W";
                }
            }
        }

        /// <summary>
        /// Gives IEquatable callers the same tag rule as the structural overload, without a
        /// comparer argument.
        /// </summary>
        public bool Equals(PackageResolutionDepth obj) {
            if (this is null) {
                return obj is null;
            } else {
                if (obj is null) {
                    return false;
                } else {
                    return (this._tag == obj._tag);
                }
            }
        }

        /// <summary>
        /// A null argument, or one of another type, gives false before the typed Equals runs.
        /// </summary>
        public override bool Equals(object obj) {
            PackageResolutionDepth objTyped = obj as PackageResolutionDepth;
            return (objTyped is null) ? false : this.Equals(objTyped);
        }

    }

    

    /// <summary>
    /// Closed set of three module origins: Workspace (0), PackageModule (1) and PackageCacheModule
    /// (2). It follows the same pattern as PackageResolutionDepth, with one shared instance per
    /// case and equality, ordering and hashing all based on the tag.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [Microsoft.FSharp.Core.RequireQualifiedAccess()]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class ModuleSource :
            IComparable<ModuleSource>,
            IComparable,
            IEquatable<ModuleSource>,
            IStructuralComparable,
            IStructuralEquatable

    {
   
        /// <summary>
        /// Case number, 0 to 2 for the shared instances; it is the only state and decides every
        /// comparison.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared Workspace instance; this field and the other two _unique_ fields hold the
        /// instances the public properties return.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ModuleSource _unique_Workspace= new ModuleSource(0);

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleSource))]

        [System.Diagnostics.DebuggerNonUserCode()]
        internal ModuleSource(int _tag) {
            // The tag is stored unchecked; a value outside 0 to 2 would satisfy none of the Is*
            // properties.
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ModuleSource Workspace {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _unique_Workspace; }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsWorkspace {
            // Compares the tag rather than the reference, so any tag-0 instance counts as
            // Workspace.
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag == 0; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ModuleSource _unique_PackageModule = new ModuleSource(1);

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ModuleSource PackageModule {
 
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _unique_PackageModule; }
        }

        [System.Diagnostics.DebuggerNonUserCode()]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPackageModule {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag== 1; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ModuleSource _unique_PackageCacheModule= new ModuleSource(2);

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ModuleSource PackageCacheModule {

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _unique_PackageCacheModule; }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPackageCacheModule {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag == 2; }
        }

        /// <summary>
        /// Raw case number, 0 to 2 for the shared instances, for callers that switch on the case.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return _tag; }
        }

        /// <summary>
        /// Feeds the class's DebuggerDisplay attribute through F# structured printing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode()]
        internal string __DebugDisplay() {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ModuleSource, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, ModuleSource>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats with F# %A structured printing, without the debugger view's extra flags.
        /// </summary>
        public override string ToString() {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ModuleSource, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, ModuleSource>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders Workspace before PackageModule before PackageCacheModule by tag difference.
        /// PackageCacheModule against Workspace returns 2 - 0 = 2, and null sorts first.
        /// </summary>
        public int CompareTo(ModuleSource obj) {
            if (this is null) {
                return (obj is null) ? 0 : -1;
            } else {
                if (obj is null) {
                    return 1;
                } else {
                    int tagComparison = this._tag - obj._tag;

                    return (tagComparison != 0) ? tagComparison : 0;
                }
            }
        }

        public int CompareTo(object obj) {
            // Casts first: another type throws InvalidCastException, while null passes through as
            // a typed null.
            return this.CompareTo((ModuleSource)obj);
        }

        /// <summary>
        /// The comparer is ignored; the logic repeats the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            ModuleSource objTyped = (ModuleSource)obj;

            if (this is null) {
                return (objTyped is null) ? 0 : -1;
            } else {
                if (objTyped is null) {
                    return 1;
                } else {
                    int tagComparison = this._tag - objTyped._tag;

                    return (tagComparison != 0) ? tagComparison : 0;
                }
            }
        }

        /// <summary>
        /// The hash equals the tag, so the three shared cases hash to 0, 1 and 2.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            return (!(this is null)) ? (this._tag) : 0;
        }

        /// <summary>
        /// Delegates to the structural overload with F#'s generic comparer, which is not used
        /// there.
        /// </summary>
        public override int GetHashCode() {
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal exactly when tags match; a null argument never equals an instance.
        /// </summary>
        public bool Equals(ModuleSource obj, IEqualityComparer comp) {
            if (this is null) {
                return obj is null;
            } else {
                if (obj is null) {
                    return false;
                } else {
                    return (this._tag == obj._tag);
                }
            }
        }

        /// <summary>
        /// Arguments of another type become null through the as cast and so compare unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as ModuleSource, comp);

        /// <summary>
        /// Same tag rule for IEquatable callers, without a comparer.
        /// </summary>
        public bool Equals(ModuleSource obj) {
            if (this is null) {
                return obj is null;
            } else {
                if (obj is null) {
                    return false;
                } else {
                    return (this._tag == obj._tag);
                }
            }
        }

        /// <summary>
        /// Returns false for null or a foreign type before the typed check runs.
        /// </summary>
        public override bool Equals(object obj) {
            ModuleSource objTyped = obj as ModuleSource;
            return (objTyped is null) ? false : this.Equals(objTyped);
        }
    }
    /// <summary>
    /// Single-case wrapper around one string. Each NewXmlString call makes a new instance, so
    /// identity plays no part: equality, ordering and hashing all go by the wrapped string.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [Microsoft.FSharp.Core.RequireQualifiedAccess()]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class NavxManifestSource :
            IComparable<NavxManifestSource>,
            IComparable,
            IEquatable<NavxManifestSource>,
            IStructuralComparable,
            IStructuralEquatable
    {
 
        /// <summary>
        /// The wrapped text. It may be null, and the comparison, hash and equality code each handle
        /// a null item.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// The only public way to build an instance. No validation is done, so null or empty text
        /// is kept as given.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static NavxManifestSource NewXmlString(string item) {
            return new NavxManifestSource(item);
        }

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NavxManifestSource))]

        [System.Diagnostics.DebuggerNonUserCode()]
        internal NavxManifestSource(string item) {
            this.item = item;
        }

        /// <summary>
        /// Read-only access to the wrapped string, marked for F# reflection as field 0 of case 0.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string Item {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return item; }
        }
        /// <summary>
        /// Always 0, since there is only one case.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag {
            [System.Diagnostics.DebuggerNonUserCode()]
            get { return 0; }
        }

        /// <summary>
        /// Supplies the text shown by the class's DebuggerDisplay attribute via F# structured
        /// printing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]


        [System.Diagnostics.DebuggerNonUserCode()]
        internal string __DebugDisplay() {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<NavxManifestSource, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, NavxManifestSource>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the wrapper and its string through F# %A structured printing.
        /// </summary>
        public override string ToString() {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<NavxManifestSource, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, NavxManifestSource>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by the wrapped strings using ordinal UTF-16 code unit comparison, so the result
        /// does not depend on culture. "a" against "B" is positive because 'a' (97) follows 'B'
        /// (66). A null item sorts before any non-null one, and two null items compare equal.
        /// </summary>
        public int CompareTo(NavxManifestSource obj)
        {
            if (this is null)
            {
                return (obj is null) ? 0 : -1;
            }
            else
            {
                if (obj is null)
                {
                    return 1;
                }
                else
                {
                    NavxManifestSource x = this;
                    NavxManifestSource y = obj;
                    return string.CompareOrdinal(x.item, y.item);
                }
            }
        }   

        /// <summary>
        /// Casts before delegating, so an argument of another type throws while null is handled as
        /// a typed null.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((NavxManifestSource)obj);
        }

        /// <summary>
        /// Structural overload; the comparer is ignored and the wrapped strings are compared
        /// ordinally, as in the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            NavxManifestSource objTyped = (NavxManifestSource)obj;

            if (this is null) {
                return (objTyped is null) ? 0 : -1;
            } else {
                if (objTyped is null) {
                    return 1;
                } else {
                    NavxManifestSource x = this;
                    NavxManifestSource y = objTyped;
                    return string.CompareOrdinal(x.item, y.item);
                }
            }
        }

        /// <summary>
        /// Combines a fixed seed with the string's own hash; a null item contributes 0, leaving
        /// only the seed.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this is null) {
                return 0;
            } else {
                NavxManifestSource x = (NavxManifestSource)this;
                int num = 0;
                num = 0;
                int tag = -1640531527;
                string item = x.item;
                int hashCode;
                if (item == null) {
                    hashCode = 0;
                } else {
                    // string.GetHashCode is randomized per process on modern .NET, so this hash
                    // must not be stored or compared across runs.
                    hashCode = item.GetHashCode();
                }

                // num is still 0 here, so both shift terms add nothing and the result is seed plus
                // hashCode. For a null item that is -1640531527 + 0.
                num = tag + hashCode + (num << 6) + (num >> 2);
                return num;
            }
        }


        /// <summary>
        /// Delegates to the structural overload with F#'s generic comparer, which that overload
        /// does not use.
        /// </summary>
        public override int GetHashCode() {
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal when the wrapped strings match by ordinal, case-sensitive comparison. Two null
        /// items are equal, and a null argument never equals an instance.
        /// </summary>
        public bool Equals(NavxManifestSource obj, IEqualityComparer comp) {
            if (this is null) {
                return obj is null;
            } else {
                if (obj is null) {
                    return false;
                } else {
                    NavxManifestSource left = (NavxManifestSource)this;
                    NavxManifestSource right = (NavxManifestSource)obj;
                    return string.Equals(left.item, right.item);
                }
            }
        }

        /// <summary>
        /// The as cast turns a foreign-typed argument into null, which compares unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as NavxManifestSource, comp);

        /// <summary>
        /// The class defines no == operator, so == here is a reference null check. The string
        /// comparison after it is ordinal and case-sensitive.
        /// </summary>
        public bool Equals(NavxManifestSource obj) {
            if (this == null) {
                return obj == null;
            } else {
                if (obj == null) {
                    return false;
                } else {
                    return string.Equals(this.item, obj.item);
                }
            }
        }

        /// <summary>
        /// Returns false for null or a non-NavxManifestSource argument; otherwise it uses the typed
        /// string comparison.
        /// </summary>
        public override bool Equals(object obj) {
            NavxManifestSource objTyped = obj as NavxManifestSource;
            return (objTyped is null) ? false : this.Equals(objTyped);
        }


    }
}
