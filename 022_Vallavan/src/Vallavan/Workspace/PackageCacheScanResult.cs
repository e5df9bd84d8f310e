/*
 * Records the outcome of examining one cached package: the module it belongs to, an optional
 * version, the path that was looked at, and either the PackageCommit that was read or the
 * exception that stopped the read. The record is immutable and compares by value, with equality
 * and hashing going through all four fields. One pair of methods takes an IEqualityComparer for
 * structural use, and the other pair uses default F# semantics.
 */
namespace Vallavan.Workspace
{
    using Microsoft.FSharp.Core;
    using global::System;
    using global::Vallavan.FileSystem;
    using global::System.Collections;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;

    [SerializableAttribute]
    [CompilationMappingAttribute(SourceConstructFlags.RecordType)]
    public sealed class PackageCacheScanResult : IEquatable<PackageCacheScanResult>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ModuleDefinition ModuleValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<Version> VersionOption;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FilePath PathValue;

        /// <summary>
        /// FSharpResult holds Ok with the commit or Error with the exception, so a failed read is
        /// kept as data instead of being thrown. Two Error results are equal only when the
        /// exceptions' Equals agrees, which for Exception is reference identity.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpResult<PackageCommit, Exception> CommitResult;

        [CompilationMappingAttribute(SourceConstructFlags.Field, 0)]
        public ModuleDefinition Module
        {
            [DebuggerNonUserCode] get { return this.ModuleValue; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 1)]
        public FSharpOption<Version> Version
        {
            [DebuggerNonUserCode] get { return this.VersionOption; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 2)]
        public FilePath Path
        {
            [DebuggerNonUserCode] get { return this.PathValue; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 3)]
        public FSharpResult<PackageCommit, Exception> Commit
        {
            [DebuggerNonUserCode] get { return this.CommitResult; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Workspace.PackageCacheScanResult))]
        public PackageCacheScanResult(ModuleDefinition module, FSharpOption<Version> version, FilePath path, FSharpResult<PackageCommit, Exception> commit) {
            this.ModuleValue = module;
            this.VersionOption = version;
            this.PathValue = path;
            this.CommitResult = commit;
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageCacheScanResult, string>>(new 
            PrintfFormat<FSharpFunc<PackageCacheScanResult, string>, Unit, string, string,
                PackageCacheScanResult>("%+A"))
                   .Invoke(this);
        }

        /// <summary>
        /// Mixes the field hashes in reverse field order (Commit, Path, Version, Module), each step
        /// computing x = -1640531527 + (h + (x &lt;&lt; 6) + (x &gt;&gt; 2)) with wrapping int
        /// arithmetic. Starting from x = 0, a Commit hash of 5 gives x = -1640531522. The next step
        /// shifts that value before adding the Path hash, so swapping two field values changes the
        /// result.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                var x = 0;
                x = -1640531527 + (this.CommitResult.GetHashCode(comp) + ((x << 6) + (x >> 2)));
                x = -1640531527 + (this.PathValue.GetHashCode(comp) + ((x << 6) + (x >> 2)));
                // FSharpOption None is represented as null, so the option is hashed through the F#
                // intrinsic, which copes with null, instead of by calling a method on the option.
                x = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Version>>(comp, this.VersionOption) + ((x << 6) + (x >> 2)));
                x = -1640531527 + (this.ModuleValue.GetHashCode(comp) + ((x << 6) + (x >> 2)));
                return x;
            }

            return 0;
        }

        /// <summary>
        /// Passes F#'s generic equality comparer, so the parameterless hash matches the structural
        /// one under that comparer.
        /// </summary>
        public override sealed int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Any object that is not a PackageCacheScanResult, including null, is unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            PackageCacheScanResult obj2 = obj as PackageCacheScanResult;
            if (obj2 != null) {
                return this.Equals(obj2, comp);
            }

            return false;
        }

        /// <summary>
        /// Checks fields in declaration order (Module, Version, Path, Commit) joined by
        /// short-circuit &amp;&amp;. The first mismatch ends the comparison, and later fields are
        /// not examined.
        /// </summary>
        public bool Equals(PackageCacheScanResult obj, IEqualityComparer comp) {
            return (this != null)
                       ? (obj != null)
                             ? this.ModuleValue.Equals(obj.ModuleValue, comp) &&
                               LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Version>>(comp, this.VersionOption, obj.VersionOption) &&
                               this.PathValue.Equals(obj.PathValue, comp) &&
                               this.CommitResult.Equals(obj.CommitResult, comp)
                             : false
                       : !(obj != null);
        }

        /// <summary>
        /// Without a comparer, the option and result fields use F# ER equality, under which a
        /// floating NaN equals itself. Module and Path use their own parameterless Equals.
        /// </summary>
        public bool Equals(PackageCacheScanResult obj) {
            return (this != null)
                       ? (obj != null)
                             ? this.ModuleValue.Equals(obj.ModuleValue) &&
                               LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Version>>(this.VersionOption, obj.VersionOption) &&
                               this.PathValue.Equals(obj.PathValue) &&
                               LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<PackageCommit, Exception>>(this.CommitResult, obj.CommitResult)
                             : false
                       : !(obj != null);
        }

        /// <summary>
        /// Objects of another type and null give false; otherwise the call defers to the typed
        /// Equals.
        /// </summary>
        public override sealed bool Equals(object obj) {
            PackageCacheScanResult packageCacheScanResult = obj as PackageCacheScanResult;
            if (packageCacheScanResult != null) {
                return this.Equals(packageCacheScanResult);
            }

            return false;
        }
    }
}
