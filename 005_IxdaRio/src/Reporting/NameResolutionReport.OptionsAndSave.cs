/*
 * Defines the option records for saving a name-resolution report, one per target: a writer with a
 * header, a CSV file, an XML file, or a SQL connection. Each record holds the same symbol index,
 * acceptance predicate, suspend/resume async and progress sink, plus its own destination fields.
 * The four Save methods each wrap their options in a workflow object and return a delayed async,
 * so nothing runs until the caller starts it. ResolveObjectNames folds one object's syntax tree
 * with a combiner set in which identifier and call resolution look names up in the symbol index,
 * filtered by the acceptance predicate.
 */
namespace IxdaRio.Reporting
{
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Folder;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Vallavan.Index;

public static partial class NameResolutionReport
{
    /// <summary>
    /// Immutable record of inputs for SaveAsync. It pairs the shared analysis inputs with an
    /// INameResolutionWriter and a PrismReportHeader instead of a file name or connection string.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class Options {
        /// <summary>
        /// Index used to look up the declarations that names resolve to; the same index is handed
        /// to the identifier and call resolvers in ResolveObjectNames.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkspaceSymbolIndex symbolIndex;

        /// <summary>
        /// Predicate over DeclarationReference; ResolveObjectNames passes it to the identifier and
        /// call resolvers, so it decides which resolved declarations they may use.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpFunc<DeclarationReference, bool> acceptFilter;

        /// <summary>
        /// Destination that receives the report output for SaveAsync; the file- and SQL-based
        /// records have no writer and carry a destination string instead.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly INameResolutionWriter reportWriter;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PrismReportHeader reportHeader;

        /// <summary>
        /// Async value of unit kept with the other inputs; an F# async does nothing until it is
        /// run, so holding it here has no side effect.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpAsync<Unit> resumeSignal;

        /// <summary>
        /// Sink for ProgressInfo updates; stored as given, with no null check.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IProgress<ProgressInfo> progressSink;

        /// <summary>
        /// Field ordinals 0 to 5 on these properties follow the constructor's parameter order,
        /// which is also the order in which "%+A" prints the fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WorkspaceSymbolIndex Symbols {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.symbolIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<DeclarationReference, bool> Accept {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.acceptFilter;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public INameResolutionWriter Writer {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.reportWriter;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public PrismReportHeader Header {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.reportHeader;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpAsync<Unit> SuspendResume {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.resumeSignal;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public IProgress<ProgressInfo> Progress {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.progressSink;
            }
        }

        /// <summary>
        /// Stores each argument unchanged, with no validation, so null arguments are kept as they
        /// are. The DynamicDependency attribute keeps all fields and properties of Options when
        /// trimming, since the "%+A" format in ToString reads them by reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Options))]
        public Options(WorkspaceSymbolIndex symbols, FSharpFunc<DeclarationReference, bool> accept, INameResolutionWriter writer, PrismReportHeader header, FSharpAsync<Unit> suspendResume, IProgress<ProgressInfo> progress) {
            this.symbolIndex = symbols;
            this.acceptFilter = accept;
            this.reportWriter = writer;
            this.reportHeader = header;
            this.resumeSignal = suspendResume;
            this.progressSink = progress;
        }

        /// <summary>
        /// Builds a "%+A" format on every call and applies it to this record, producing a
        /// structured dump that lists each named field with its value.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Options, string>>(new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Inputs for SaveCsvFileAsync. It replaces the writer and header of Options with a target file
    /// name and a workspace source reference; the other four fields mean the same as in Options.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class CsvFileOptions {
        /// <summary>
        /// Path of the CSV file to produce, stored as given with no check for null or empty text.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string csvFilePath;

        /// <summary>
        /// Reference to the workspace source the report is built from, placed in the second
        /// position of the record.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkspaceSourceRef csvSourceRef;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkspaceSymbolIndex csvSymbolIndex;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpFunc<DeclarationReference, bool> csvAcceptFilter;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpAsync<Unit> csvResumeSignal;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IProgress<ProgressInfo> csvProgressSink;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string FileName {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.csvFilePath;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WorkspaceSourceRef WorkspaceSource {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.csvSourceRef;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public WorkspaceSymbolIndex Symbols {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.csvSymbolIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<DeclarationReference, bool> Accept {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.csvAcceptFilter;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpAsync<Unit> SuspendResume {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.csvResumeSignal;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public IProgress<ProgressInfo> Progress {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.csvProgressSink;
            }
        }

        /// <summary>
        /// Takes the arguments in field order and assigns each one unchanged; DynamicDependency
        /// keeps the members that ToString's "%+A" reflection needs.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CsvFileOptions))]
        public CsvFileOptions(string fileName, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols, FSharpFunc<DeclarationReference, bool> accept, FSharpAsync<Unit> suspendResume, IProgress<ProgressInfo> progress) {
            this.csvFilePath = fileName;
            this.csvSourceRef = workspaceSource;
            this.csvSymbolIndex = symbols;
            this.csvAcceptFilter = accept;
            this.csvResumeSignal = suspendResume;
            this.csvProgressSink = progress;
        }

        /// <summary>
        /// Same "%+A" structured formatting as Options.ToString, applied to this record type.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CsvFileOptions, string>>(new PrintfFormat<FSharpFunc<CsvFileOptions, string>, Unit, string, string, CsvFileOptions>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Inputs for SaveXmlFileAsync, with the same six fields in the same order as CsvFileOptions.
    /// Being a separate type, it cannot be passed to the CSV save by mistake.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class XmlFileOptions {
        /// <summary>
        /// Path of the XML file to produce, stored without validation.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string xmlFilePath;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkspaceSourceRef xmlSourceRef;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkspaceSymbolIndex xmlSymbolIndex;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpFunc<DeclarationReference, bool> xmlAcceptFilter;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpAsync<Unit> xmlResumeSignal;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IProgress<ProgressInfo> xmlProgressSink;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string FileName {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.xmlFilePath;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WorkspaceSourceRef WorkspaceSource {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.xmlSourceRef;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public WorkspaceSymbolIndex Symbols {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.xmlSymbolIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<DeclarationReference, bool> Accept {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.xmlAcceptFilter;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpAsync<Unit> SuspendResume {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.xmlResumeSignal;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public IProgress<ProgressInfo> Progress {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.xmlProgressSink;
            }
        }

        /// <summary>
        /// Assigns the six arguments to their fields in declared order, with no checks.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlFileOptions))]
        public XmlFileOptions(string fileName, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols, FSharpFunc<DeclarationReference, bool> accept, FSharpAsync<Unit> suspendResume, IProgress<ProgressInfo> progress) {
            this.xmlFilePath = fileName;
            this.xmlSourceRef = workspaceSource;
            this.xmlSymbolIndex = symbols;
            this.xmlAcceptFilter = accept;
            this.xmlResumeSignal = suspendResume;
            this.xmlProgressSink = progress;
        }

        /// <summary>
        /// Same "%+A" formatting as the other records; the file name is printed as part of the
        /// output.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XmlFileOptions, string>>(new PrintfFormat<FSharpFunc<XmlFileOptions, string>, Unit, string, string, XmlFileOptions>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Inputs for SaveSqlAsync. The first field is a connection string rather than a file path; the
    /// remaining five match CsvFileOptions and XmlFileOptions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class SqlOptions {
        /// <summary>
        /// Connection text for the SQL destination, held exactly as passed in.
        /// </summary>
        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string sqlConnectionText;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkspaceSourceRef sqlSourceRef;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkspaceSymbolIndex sqlSymbolIndex;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpFunc<DeclarationReference, bool> sqlAcceptFilter;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpAsync<Unit> sqlResumeSignal;

        [CompilerGenerated]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IProgress<ProgressInfo> sqlProgressSink;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ConnectionString {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.sqlConnectionText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WorkspaceSourceRef WorkspaceSource {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.sqlSourceRef;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public WorkspaceSymbolIndex Symbols {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.sqlSymbolIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<DeclarationReference, bool> Accept {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.sqlAcceptFilter;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpAsync<Unit> SuspendResume {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.sqlResumeSignal;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public IProgress<ProgressInfo> Progress {
            [CompilerGenerated]
            [DebuggerNonUserCode]
            get{
                return this.sqlProgressSink;
            }
        }

        /// <summary>
        /// Assigns each argument to its field unchanged; DynamicDependency preserves the members
        /// read by ToString.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SqlOptions))]
        public SqlOptions(string connectionString, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols, FSharpFunc<DeclarationReference, bool> accept, FSharpAsync<Unit> suspendResume, IProgress<ProgressInfo> progress) {
            this.sqlConnectionText = connectionString;
            this.sqlSourceRef = workspaceSource;
            this.sqlSymbolIndex = symbols;
            this.sqlAcceptFilter = accept;
            this.sqlResumeSignal = suspendResume;
            this.sqlProgressSink = progress;
        }

        /// <summary>
        /// Same "%+A" formatting; the output includes every field of the record, the connection
        /// string among them.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SqlOptions, string>>(new PrintfFormat<FSharpFunc<SqlOptions, string>, Unit, string, string, SqlOptions>("%+A")).Invoke(this);
        }
    }

    [Serializable]
    internal sealed partial class StatementBlockFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<NameResolutionResult>>, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        /// <summary>
        /// Parameterless and stores nothing here. Its invocation signature takes a node path, two
        /// folded statements and an array of positions, and returns a sequence of name-resolution
        /// results.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal StatementBlockFolder() {
        }
    }

    /// <summary>
    /// Resolves the names used inside one object. It looks the object up in the index, builds a
    /// combiner set whose identifier and call handlers consult the index, and folds the object's
    /// tree, starting from empty, into a lazy sequence of NameResolutionResult.
    /// </summary>
    internal static IEnumerable<NameResolutionResult> ResolveObjectNames(Guid moduleId, AlObject no, WorkspaceSymbolIndex index, FSharpFunc<DeclarationReference, bool> accept) {
        // Qualifies the object's own name reference with moduleId, so that the same name in two
        // modules resolves separately.
        var qualifiedObjectReference = new QualifiedObjectReference(moduleId, no.NameReference);
        // Takes only the Symbol from the lookup result; that symbol becomes the context for the
        // combiners, the resolvers and the starting path.
        var symbol = WorkspaceSymbolIndexExtensions.ResolveObject(index, qualifiedObjectReference).Symbol;
        var baseCombiners = NameResolutionCombiners(moduleId, symbol);
        // Copies every base combiner group and expression combiner in its original slot, except
        // two. The identifier slot (fourth) gets an IdentifierResolver and the call slot (eighth)
        // gets a CallResolutionFactory, both built from index, accept and symbol. Keeping the
        // constructor argument order exact matters, because a swapped slot would attach a handler
        // to the wrong expression kind.
        var combiners = new Combiners<NodePath, IEnumerable<NameResolutionResult>>(baseCombiners.StmtCombiners, new ExpCombiners<NodePath, IEnumerable<NameResolutionResult>>(baseCombiners.ExpCombiners.fExpressionEmpty, baseCombiners.ExpCombiners.fIdentifierSequence, baseCombiners.ExpCombiners.fExpressionSequence, new IdentifierResolver(index, accept, symbol), baseCombiners.ExpCombiners.fQualifiedName, baseCombiners.ExpCombiners.fBigInt, baseCombiners.ExpCombiners.fBracketedExp, new CallResolutionFactory(index, accept, symbol), baseCombiners.ExpCombiners.fDate, baseCombiners.ExpCombiners.fDateTime, baseCombiners.ExpCombiners.fFalse, baseCombiners.ExpCombiners.fInt, baseCombiners.ExpCombiners.fUnaryOp, baseCombiners.ExpCombiners.fBinaryOp, baseCombiners.ExpCombiners.fConditional, baseCombiners.ExpCombiners.fArrayRef, baseCombiners.ExpCombiners.fIn, baseCombiners.ExpCombiners.fReal, baseCombiners.ExpCombiners.fString, baseCombiners.ExpCombiners.fTime, baseCombiners.ExpCombiners.fTrue), baseCombiners.CodeCombiners, baseCombiners.PropertyCombiners, baseCombiners.PageCombiners, baseCombiners.ReportCombiners, baseCombiners.TableCombiners, baseCombiners.QueryCombiners, baseCombiners.XmlPortCombiners, baseCombiners.EnumCombiners, baseCombiners.DotNetCombiners, baseCombiners.ObjectCombiners);
        // Root of every node path in the fold: a top step holding moduleId and the resolved
        // symbol, so each result can be traced back to this object.
        var startPath = NodePath.NewTop(new ObjectMetadataStep(moduleId, symbol));
        // Seed of the fold; if no combiner adds anything, the method returns this empty sequence.
        var blank = Microsoft.FSharp.Collections.SeqModule.Empty<NameResolutionResult>();
        // Builds the path context with the four flags true, false, false, true, the index passed
        // as Some, and a null last argument; the index is given to both the context and the
        // resolvers.
        var context = NodePathContextBuilder.Build(new NodePathContextBuilder.NodePathContextBuilderOptions(true, false, false, true, FSharpOption<WorkspaceSymbolIndex>.Some(index), null));
        // Fully recursive control makes the fold descend into every child node rather than
        // stopping at any level.
        var control = RecursionControl.FullyRecursive<NodePath>();
        // Left fold over the object from startPath. Each combiner receives the current path and
        // accumulator, and the combined sequence is what the caller gets.
        return Vallavan.Folder.Folder.foldlFrom<NodePath, IEnumerable<NameResolutionResult>>(no, startPath, context, control, blank, combiners);
    }

    /// <summary>
    /// Delay wraps a LicensedReportStep built from options, so the work runs only when the returned
    /// async is started. Starting it again runs the step again.
    /// </summary>
    public static FSharpAsync<Unit> SaveAsync(Options options) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new LicensedReportStep(options));
    }

    /// <summary>
    /// Same deferred pattern as SaveAsync, driven by a CsvSaveWorkflow; creating this async does
    /// not touch the file.
    /// </summary>
    public static FSharpAsync<Unit> SaveCsvFileAsync(CsvFileOptions options) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CsvSaveWorkflow(options));
    }

    /// <summary>
    /// Deferred like the other saves; the XmlFileWriterFunc runs only when the async is started.
    /// </summary>
    public static FSharpAsync<Unit> SaveXmlFileAsync(XmlFileOptions options) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new XmlFileWriterFunc(options));
    }

    /// <summary>
    /// Deferred like the other saves: nothing connects to the database until the returned async is
    /// started, and each start runs SqlReportFunc anew.
    /// </summary>
    public static FSharpAsync<Unit> SaveSqlAsync(SqlOptions options) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SqlReportFunc(options));
    }
}
}
