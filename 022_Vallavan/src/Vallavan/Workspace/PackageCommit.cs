/*
 * Describes one package commit: the version of the program that wrote it, facts about the package
 * file (length, last write time, signature), when the commit was made, its destination, its entry
 * count, and the module's id and version text. Equality, ordering and hashing are done by
 * PackageCommitOperations helpers; the methods here only handle null before delegating. Saving and
 * loading are exposed as F# async values built with Delay, so no stream is read or written until
 * the returned async is run, and running it again repeats the work. CommitVersion is derived from
 * the stored program version on each access.
 */
namespace Vallavan.Workspace
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using Vallavan.FileSystem;
    using global::System;
    using global::System.IO;
    using global::System.Collections;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::Serilog;
    using global::PackageCacheAsync;

    [SerializableAttribute]
    [CompilationMappingAttribute(SourceConstructFlags.RecordType)]
    public sealed class PackageCommit :
    IEquatable<PackageCommit>,
    IStructuralEquatable,
    IComparable<PackageCommit>,
    IComparable,
    IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Version PrismVersionValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal long FileLength;

        /// <summary>
        /// This field is separate from FileLastWriteValue. It backs Timestamp, while the other
        /// backs PackageFileLastWrite, so the two times can differ.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTimeOffset CreatedStamp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTimeOffset FileLastWriteValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PackageSignature FileSignatureValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string DestinationPath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int EntryTotal;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid ModuleGuid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ModuleVersionText;

        /// <summary>
        /// A null version short-circuits to AtOrBefore_2_1 without any comparison. Any version
        /// greater than PrismCommitVersions.AtOrBefore_2_1 is wrapped unchanged by NewAt. An equal
        /// version still maps to AtOrBefore_2_1 because the test is &lt;=.
        /// </summary>
        [CompilationMappingAttribute(SourceConstructFlags.Field, 0)]
        /// <summary>
        /// The commit format: At the writing program's version, or AtOrBefore_2_1 for commits without a
        /// version or not newer than the older format.
        /// </summary>
        public PackageCommitVersion CommitVersion =>
            PrismVersionValue is null || PrismVersionValue <= PrismCommitVersions.AtOrBefore_2_1
                ? PackageCommitVersion.AtOrBefore_2_1
                : PackageCommitVersion.NewAt(PrismVersionValue);

        public Version PrismVersion
        {
            [DebuggerNonUserCode] get { return this.PrismVersionValue; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 1)]
        public long PackageFileLength
        {
            [DebuggerNonUserCode] get { return this.FileLength; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 2)]
        public DateTimeOffset Timestamp
        {
            [DebuggerNonUserCode] get { return this.CreatedStamp; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 3)]
        public DateTimeOffset PackageFileLastWrite
        {
            [DebuggerNonUserCode] get { return this.FileLastWriteValue; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 4)]
        public PackageSignature PackageFileSignature
        {
            [DebuggerNonUserCode] get { return this.FileSignatureValue; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 5)]
        public string Destination
        {
            [DebuggerNonUserCode] get { return this.DestinationPath; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 6)]
        public int EntryCount
        {
            [DebuggerNonUserCode] get { return this.EntryTotal; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 7)]
        public Guid ModuleId
        {
            [DebuggerNonUserCode] get { return this.ModuleGuid; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 8)]
        public string ModuleVersion
        {
            [DebuggerNonUserCode] get { return this.ModuleVersionText; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Workspace.PackageCommit))]
        public PackageCommit(Version prismVersion, long packageFileLength, DateTimeOffset timestamp, DateTimeOffset packageFileLastWrite, PackageSignature packageFileSignature, string destination, int entryCount, Guid moduleId, string moduleVersion)
        {
            this.PrismVersionValue = prismVersion;
            this.FileLength = packageFileLength;
            this.CreatedStamp = timestamp;
            this.FileLastWriteValue = packageFileLastWrite;
            this.FileSignatureValue = packageFileSignature;
            this.DestinationPath = destination;
            this.EntryTotal = entryCount;
            this.ModuleGuid = moduleId;
            this.ModuleVersionText = moduleVersion;
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageCommit, string>>(new 
            PrintfFormat<FSharpFunc<PackageCommit, string>, Unit, string, string, PackageCommit>("%+A"))
                .Invoke(this);
        }

        /// <summary>
        /// Null ordering works like this: a non-null commit sorts after null, and two nulls compare
        /// as 0. Only when both are present is the comparison handed to ComparePackageCommits, with
        /// null as its third argument.
        /// </summary>
        public int CompareTo(PackageCommit obj) {
            return ((this != null) ? (obj != null)
                                     ? PackageCommitOperations.ComparePackageCommits(this, obj, null)
                                     : 1 : (obj != null) ? -1 : 0);
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for an argument that is not a PackageCommit.
        /// A null argument casts to null, so a non-null instance compares as greater and returns 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((PackageCommit) obj);
        }

        /// <summary>
        /// Follows the same null rules as CompareTo(PackageCommit), but the caller's IComparer is
        /// passed on to ComparePackageCommitsWith.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            PackageCommit packageCommit = (PackageCommit) obj;
            return ((this != null) ? (packageCommit != null)
                                     ? PackageCommitOperations.ComparePackageCommitsWith(comp, this,
                                         packageCommit, null)
                                     : 1 : (packageCommit != null) ? -1 : 0);
        }

        /// <summary>
        /// Delegates to HashCommit with the given comparer. The parameterless override passes F#'s
        /// generic equality comparer, so both paths agree for that comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            return (this != null)
                       ? PackageCommitOperations.HashCommit(comp, this, null)
                       : 0;
        }

        public override sealed int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Objects of another type and null give false; otherwise the call goes to the typed
        /// overload with the same comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            PackageCommit packageCommit = this;
            PackageCommit obj2 = obj as PackageCommit;
            if (obj2 != null) {
                return packageCommit.Equals(obj2, comp);
            }

            return false;
        }

        /// <summary>
        /// Two nulls are equal, and null never equals a non-null commit. The field comparison
        /// itself happens in CommitEqualsWith.
        /// </summary>
        public bool Equals(PackageCommit obj, IEqualityComparer comp) {
            return (this != null) ? (obj != null)
                 ? PackageCommitOperations.CommitEqualsWith(this, obj, comp, null) : false : !(obj != null);
        }

        /// <summary>
        /// Builds a new value on every read. The DateTime has Kind Unspecified, so the
        /// DateTimeOffset constructor gives it the local time zone's offset. As a result, the
        /// instant it represents depends on the machine's time zone.
        /// </summary>
        public static DateTimeOffset DefaultPackageFileLastWrite
        {
            get { return new DateTimeOffset(new DateTime(2000, 1, 1)); }
        }

        /// <summary>
        /// Only wraps SaveToStreamScope in Delay. The commit is written to the stream when the
        /// returned async runs, not when this method is called.
        /// </summary>
        public FSharpAsync<Unit> SaveAsync(Stream stream) {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new 
            PackageCommitOperations.SaveToStreamScope(this, stream));
        }

        /// <summary>
        /// Returns a delayed load. Because the result type is a bare PackageCommit, any read
        /// failure can only surface as an exception when the async runs.
        /// </summary>
        public static FSharpAsync<PackageCommit> LoadAsync(Stream stream, [OptionalArgument] FSharpOption<ILogger> logger) {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<PackageCommit>(new 
            PackageCommitOperations.LoadCommitScope(stream));
        }

        /// <summary>
        /// The Result return type lets a failed load come back as Error carrying the exception.
        /// This is the same shape that PackageCacheScanResult keeps in its Commit field.
        /// </summary>
        public static FSharpAsync<FSharpResult<PackageCommit, Exception>> TryLoadAsync(Stream stream, [OptionalArgument] FSharpOption<ILogger> logger) {
            return ExtraTopLevelOperators.DefaultAsyncBuilder
                .Delay<FSharpResult<PackageCommit, Exception>>(new 
            PackageCommitOperations.TryLoadScope(stream, logger));
        }

        /// <summary>
        /// This overload starts from an IFileAccessor instead of an open stream. It also yields Ok
        /// or Error, and it does nothing until run.
        /// </summary>
        public static FSharpAsync<FSharpResult<PackageCommit, Exception>> TryLoadAsync(IFileAccessor accessor, [OptionalArgument] FSharpOption<ILogger> logger) {
            return ExtraTopLevelOperators.DefaultAsyncBuilder
                .Delay<FSharpResult<PackageCommit, Exception>>(new 
            PackageCommitOperations.TryLoadFromAccessor(accessor, logger));
        }

        /// <summary>
        /// Follows the same null rules as the comparer overload, with the field checks done by
        /// CommitEquals.
        /// </summary>
        public bool Equals(PackageCommit obj) {
            return (this != null)
                       ? (obj != null) ? PackageCommitOperations.CommitEquals(this, obj, null) : false
                       : !(obj != null);
        }

        /// <summary>
        /// Objects of another type and null give false; otherwise the call defers to the typed
        /// Equals.
        /// </summary>
        public override sealed bool Equals(object obj) {
            PackageCommit packageCommit = obj as PackageCommit;
            if (packageCommit != null) {
                return this.Equals(packageCommit);
            }

            return false;
        }
    }
}
