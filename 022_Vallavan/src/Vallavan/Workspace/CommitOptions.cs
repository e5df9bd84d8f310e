/*
 * Bundles the inputs for committing a package into one immutable object: the writing program's
 * version, where the output goes (a file provider and a directory), facts about the source package
 * file (length, last write time, signature, entry count), the manifest module, an async progress
 * callback and a logger. The constructor stores each argument as given, and the read-only
 * properties return those values unchanged. An instance can therefore be passed around and read
 * without being copied. ToString prints the whole record in F# structured form.
 */
namespace Vallavan.Workspace
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using global::System;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::Serilog;
    using global::Vallavan.FileSystem;

    /// <summary>
    /// The fields are internal and assigned only in the constructor, so code outside the assembly
    /// sees the values only through the getters. Nothing here validates them, so a null reference
    /// passes straight through to whoever reads it.
    /// </summary>
    [SerializableAttribute]
    [CompilationMappingAttribute(SourceConstructFlags.RecordType)]
    public sealed class CommitOptions
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Version PrismVersionValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IFileProvider TargetProvider;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FilePath TargetPath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal long FileLength;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTimeOffset FileLastWriteValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PackageSignature FileSignatureValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Count;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ModuleDefinition ManifestModule;

        /// <summary>
        /// Calling this function with a status does not report anything by itself. It returns an
        /// FSharpAsync&lt;Unit&gt;, and that async has to be run, for example inside an async
        /// workflow, before the report happens.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> ProgressCallback;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ILogger LogSink;

        [CompilationMappingAttribute(SourceConstructFlags.Field, 0)]
        public Version PrismVersion
        {
            [DebuggerNonUserCode] get { return this.PrismVersionValue; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 1)]
        public IFileProvider TargetFileProvider
        {
            [DebuggerNonUserCode] get { return this.TargetProvider; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 2)]
        public FilePath TargetDirectory
        {
            [DebuggerNonUserCode] get { return this.TargetPath; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 3)]
        public long PackageFileLength
        {
            [DebuggerNonUserCode] get { return this.FileLength; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 4)]
        public DateTimeOffset PackageFileLastWrite
        {
            [DebuggerNonUserCode] get { return this.FileLastWriteValue; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 5)]
        public PackageSignature PackageFileSignature
        {
            [DebuggerNonUserCode] get { return this.FileSignatureValue; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 6)]
        public int EntryCount
        {
            [DebuggerNonUserCode] get { return this.Count; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 7)]
        public ModuleDefinition Manifest
        {
            [DebuggerNonUserCode] get { return this.ManifestModule; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 8)]
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> Progress
        {
            [DebuggerNonUserCode] get { return this.ProgressCallback; }
        }

        [CompilationMappingAttribute(SourceConstructFlags.Field, 9)]
        public ILogger Logger
        {
            [DebuggerNonUserCode] get { return this.LogSink; }
        }

        /// <summary>
        /// DynamicDependency keeps this type's fields and properties from being trimmed away,
        /// because %+A printing reaches them by reflection. Arguments are stored in parameter order
        /// with no checks.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Workspace.CommitOptions))]
        public CommitOptions(Version prismVersion, IFileProvider targetFileProvider, FilePath targetDirectory, long packageFileLength, DateTimeOffset packageFileLastWrite, PackageSignature packageFileSignature, int entryCount, ModuleDefinition manifest, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger)
        {
            this.PrismVersionValue = prismVersion;
            this.TargetProvider = targetFileProvider;
            this.TargetPath = targetDirectory;
            this.FileLength = packageFileLength;
            this.FileLastWriteValue = packageFileLastWrite;
            this.FileSignatureValue = packageFileSignature;
            this.Count = entryCount;
            this.ManifestModule = manifest;
            this.ProgressCallback = progress;
            this.LogSink = logger;
        }

        /// <summary>
        /// Builds the format "%+A" and applies it to this instance, so the text lists every record
        /// field by name and prints nested values structurally. Each call formats again from
        /// scratch.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CommitOptions, string>>(new 
            PrintfFormat<FSharpFunc<CommitOptions, string>, Unit, string, string, CommitOptions>("%+A"))
                .Invoke(this);
        }
    }
}
