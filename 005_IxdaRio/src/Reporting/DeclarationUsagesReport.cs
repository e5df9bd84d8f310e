/*
 * Walks one object's syntax tree and yields a reference for each declaration the overrides pick
 * up. Variables and parameters are resolved through the workspace symbol index, while procedures,
 * keys and fields become declaration references directly. FindObjectDeclarationReferences starts
 * from a node path rooted at the object's symbol. It takes the stock context-sequence combiners
 * and swaps in five of them, passing every other one through unchanged. The small iterator helpers
 * build the swapped-in results. The async builder and AsyncStep are shared with the save methods
 * in the other parts of this partial class, and the three option records carry those methods'
 * inputs.
 */
using Syntax = Vallavan.Syntax;
namespace IxdaRio.Reporting {
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Vallavan.Basis;
using Vallavan.Folder;
using Vallavan.Index;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Workspace;
using Vallavan.Syntax;
using Refs = System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.DeclarationReference>;
using Positions = System.Collections.Immutable.ImmutableArray<Syntax.Position>;
using FieldHeaderTuple = System.Tuple<int, Syntax.Identifier, Syntax.TypeDefinition>;
using ProcedureHeaderTuple = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Syntax.Annotation>, Syntax.ProcedureScope, Syntax.Identifier, Syntax.ParameterDeclaration, Microsoft.FSharp.Core.FSharpOption<Syntax.ReturnType>, System.Collections.Immutable.ImmutableArray<Syntax.Position>>;
using ProcedureBodyTuple = System.Tuple<Microsoft.FSharp.Core.FSharpOption<Syntax.VariableDeclarations>, Syntax.Statement, System.Collections.Immutable.ImmutableArray<Syntax.Position>>;

public static partial class DeclarationUsagesReport {
    /// <summary>
    /// F#'s default async builder; every workflow in this partial class is composed through its
    /// Delay, Bind, Combine, For, Using and Zero.
    /// </summary>
    private static readonly FSharpAsyncBuilder async = ExtraTopLevelOperators.DefaultAsyncBuilder;

    /// <summary>
    /// Wraps a C# lambda as the FSharpFunc the builder's continuation parameters expect; T is what
    /// the step receives, such as Unit after a Bind or the current item inside a For.
    /// </summary>
    private static FSharpFunc<T, FSharpAsync<Unit>> AsyncStep<T>(Func<T, FSharpAsync<Unit>> body) => FuncConvert.FromFunc(body);

    /// <summary>
    /// As an iterator, ctx.Resolve runs only when the sequence is enumerated, and again on each
    /// enumeration. The variable-declaration combiner that calls it is curried: it takes the path,
    /// annotations, identifier, type and scope, then returns a function of the positions. It drops
    /// the folded annotation and type results.
    /// </summary>
    private static IEnumerable<DeclarationReference> ResolveSequence(NodePath ctx, Identifier id, WorkspaceSymbolIndex symbols) {
        yield return ctx.Resolve(id, symbols);
    }

    /// <summary>
    /// Same single deferred resolution, for the parameter-declaration combiner, which ignores the
    /// ParameterEvaluation value, the folded type and the positions.
    /// </summary>
    private static IEnumerable<DeclarationReference> ResolveIdSequence(NodePath ctx, Identifier id, WorkspaceSymbolIndex symbols) {
        yield return ctx.Resolve(id, symbols);
    }

    /// <summary>
    /// Used by the procedure-declaration combiner: the procedure's own reference, built from the
    /// header tuple's identifier (Item3), comes first, then the header fold's results. That
    /// combiner discards the folded body, so nothing from the body, including its optional variable
    /// declarations, reaches the result.
    /// </summary>
    private static IEnumerable<DeclarationReference> ProcedureReferenceSequence(Folded<ProcedureHeaderTuple, Refs> phacc) {
        yield return DeclarationReference.NewProcedureDeclarationReference(phacc.Source.Item3);
        foreach (var reference in phacc.Result) {
            yield return reference;
        }
    }

    /// <summary>
    /// Used by the key combiner, curried like the variable one and ignoring the flag, field list
    /// and properties, so a key contributes only its name.
    /// </summary>
    private static IEnumerable<DeclarationReference> KeyReferenceSequence(Identifier id) {
        yield return DeclarationReference.NewKeyDeclarationReference(id);
    }

    /// <summary>
    /// Only the identifier and type definition are kept; the field number plays no part in the
    /// reference.
    /// </summary>
    private static IEnumerable<DeclarationReference> FieldReferenceSequence(FieldHeaderTuple fh) {
        var (_, id, tydef) = fh;
        // The field combiner drops the folded type and properties; the type still travels with the
        // identifier here.
        yield return DeclarationReference.NewFieldDeclarationReference(new TypedIdentifier(id, tydef));
    }

    /// <summary>
    /// The starting node path is a top metadata step whose symbol is found in the index by module
    /// id and the object's name reference, so resolutions during the fold are made relative to this
    /// object.
    /// </summary>
    internal static IEnumerable<DeclarationReference> FindObjectDeclarationReferences(Guid moduleId, AlObject no, WorkspaceSymbolIndex symbols) {
        var nodePath = NodePath.NewTop(new ObjectMetadataStep(moduleId, symbols.Symbol(new QualifiedObjectReference(moduleId, no.NameReference)).Symbol));
        // Pulls the statement, expression, code and table groups out of the full default set so
        // single members can be replaced while the rest pass through as given.
        var combinators = SuperCombiner.ContextSeqCombiners<NodePath, DeclarationReference>(nodePath);
        var stmt = combinators.StmtCombiners;
        var exp = combinators.ExpCombiners;
        var code = combinators.CodeCombiners;
        var table = combinators.TableCombiners;

        // Arguments are positional, so each replacement must sit in the slot it stands in for: the
        // variable, parameter and procedure declaration slots of the code group and the key and
        // field slots of the table group.
        var combiners = new Combiners<NodePath, IEnumerable<DeclarationReference>>(
            stmt,
            exp,
            new CodeCombiners<NodePath, IEnumerable<DeclarationReference>>(
                code.fVariableDeclarationEmpty,
                code.fVariableDeclarationSequence,
                FuncConvert.FromFunc((NodePath ctx, Folded<FSharpList<Annotation>, Refs> _, Identifier id, Folded<TypeDefinition, Refs> _, VariableScope _) =>
                    FuncConvert.FromFunc((Positions _) => ResolveSequence(ctx, id, symbols))),
                code.fVariableDeclarations,
                code.fVariableDeclarationsList,
                code.fParameterDeclarationEmpty,
                code.fParameterDeclarationSequence,
                FuncConvert.FromFunc((NodePath ctx, ParameterEvaluation _, Identifier id, Folded<TypeDefinition, Refs> _, Positions _) =>
                    ResolveIdSequence(ctx, id, symbols)),
                code.fProcedureBody,
                code.fReturnType,
                code.fProcedureHeader,
                code.fProcedureDeclarationEmpty,
                code.fProcedureDeclarationSequence,
                FuncConvert.FromFunc((NodePath _, ProcedureDeclaration _, Folded<ProcedureHeaderTuple, Refs> phacc, FSharpOption<Folded<ProcedureBodyTuple, Refs>> _, Positions _) =>
                    ProcedureReferenceSequence(phacc)),
                code.fEventHeader,
                code.fEventDeclarationEmpty,
                code.fEventDeclarationSequence,
                code.fEventDeclaration,
                code.fCode,
                code.fTypeDotNet,
                code.fTypeOption,
                code.fOptionValue,
                code.fOptionValues,
                code.fTypeArray,
                code.fTypeDictionary,
                code.fTypeList,
                code.fTypeDefault,
                code.fAnnotation,
                code.fAnnotations),
            combinators.PropertyCombiners,
            combinators.PageCombiners,
            combinators.ReportCombiners,
            new TableCombiners<NodePath, IEnumerable<DeclarationReference>>(
                table.fKeyEmpty,
                table.fKeySequence,
                FuncConvert.FromFunc((NodePath _, bool _, Identifier id, Folded<FSharpList<Identifier>, Refs> _, Folded<Property, Refs> _) =>
                    FuncConvert.FromFunc((Positions _) => KeyReferenceSequence(id))),
                table.fKeys,
                table.fFieldSequence,
                FuncConvert.FromFunc((NodePath _, FieldHeaderTuple fh, Folded<TypeDefinition, Refs> _, Folded<Property, Refs> _, Positions _) =>
                    FieldReferenceSequence(fh)),
                table.fSystemField,
                table.fSystemFields,
                table.fFieldModification,
                table.fFields,
                table.fFieldGroupEmpty,
                table.fFieldGroupSequence,
                table.fFieldGroup,
                table.fFieldGroupModification,
                table.fFieldGroups),
            combinators.QueryCombiners,
            combinators.XmlPortCombiners,
            combinators.EnumCombiners,
            combinators.DotNetCombiners,
            combinators.ObjectCombiners
        );

        // Folds the whole object from the top path with an empty sequence as seed; the context
        // builder gets the symbol index wrapped in Some alongside its fixed flags.
        var global = Folder.FoldObject(no, nodePath, NodePathContextBuilder.Build(new NodePathContextBuilder.NodePathContextBuilderOptions(
            true,
            false,
            false,
            true,
            FSharpOption<WorkspaceSymbolIndex>.Some(symbols),
            null)), RecursionControl.NoCal<NodePath>(), Enumerable.Empty<DeclarationReference>(), combiners);
        // The helper iterators have not run yet; their resolutions happen when the caller
        // enumerates this sequence.
        return global;
    }

    /// <summary>
    /// Inputs for SaveAsync, fixed at construction and exposed read-only; SaveAsync reads
    /// suspendResume through the field and the rest through properties. The attributes present the
    /// class to F# as a record with fields in the numbered order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Options {
        internal WorkspaceSymbolIndex symbolIndex;
        internal IUsageWriter usageWriter;
        internal PrismReportHeader reportHeader;
        /// <summary>
        /// Awaited afresh by SaveAsync before it starts, before each object and before each
        /// declaration.
        /// </summary>
        internal FSharpAsync<Unit> suspendResume;
        internal IProgress<ProgressInfo> progressReporter;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WorkspaceSymbolIndex Symbols => symbolIndex;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public IUsageWriter Writer => usageWriter;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public PrismReportHeader Header => reportHeader;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpAsync<Unit> SuspendResume => suspendResume;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public IProgress<ProgressInfo> Progress => progressReporter;

        public Options(WorkspaceSymbolIndex symbols, IUsageWriter writer, PrismReportHeader header, FSharpAsync<Unit> suspendResume, IProgress<ProgressInfo> progress) {
            symbolIndex = symbols;
            usageWriter = writer;
            reportHeader = header;
            this.suspendResume = suspendResume;
            progressReporter = progress;
        }

        /// <summary>
        /// Prints all five fields through F#'s %+A structured formatting.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Options, string>>(
                new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Inputs for SaveCsvFileAsync: the output path and workspace source, plus values forwarded
    /// unchanged into Options.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CsvOptions {
        internal string fileName;
        internal WorkspaceSourceRef workspaceSource;
        internal WorkspaceSymbolIndex symbolIndex;
        internal FSharpAsync<Unit> suspendResume;
        internal IProgress<ProgressInfo> progressReporter;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string FileName => fileName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WorkspaceSourceRef WorkspaceSource => workspaceSource;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public WorkspaceSymbolIndex Symbols => symbolIndex;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpAsync<Unit> SuspendResume => suspendResume;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public IProgress<ProgressInfo> Progress => progressReporter;

        public CsvOptions(string fileName, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols, FSharpAsync<Unit> suspendResume, IProgress<ProgressInfo> progress) {
            this.fileName = fileName;
            this.workspaceSource = workspaceSource;
            symbolIndex = symbols;
            this.suspendResume = suspendResume;
            progressReporter = progress;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CsvOptions, string>>(
                new PrintfFormat<FSharpFunc<CsvOptions, string>, Unit, string, string, CsvOptions>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Same shape as CsvOptions, consumed by SaveXmlFileAsync.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class XmlOptions {
        internal string fileName;
        internal WorkspaceSourceRef workspaceSource;
        internal WorkspaceSymbolIndex symbolIndex;
        internal FSharpAsync<Unit> suspendResume;
        internal IProgress<ProgressInfo> progressReporter;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string FileName => fileName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WorkspaceSourceRef WorkspaceSource => workspaceSource;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public WorkspaceSymbolIndex Symbols => symbolIndex;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpAsync<Unit> SuspendResume => suspendResume;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public IProgress<ProgressInfo> Progress => progressReporter;

        public XmlOptions(string fileName, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols, FSharpAsync<Unit> suspendResume, IProgress<ProgressInfo> progress) {
            this.fileName = fileName;
            this.workspaceSource = workspaceSource;
            symbolIndex = symbols;
            this.suspendResume = suspendResume;
            progressReporter = progress;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XmlOptions, string>>(
                new PrintfFormat<FSharpFunc<XmlOptions, string>, Unit, string, string, XmlOptions>("%+A")).Invoke(this);
    }
}
}
