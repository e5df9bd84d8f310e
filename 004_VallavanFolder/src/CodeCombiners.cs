/*
 * Holds 29 caller-supplied functions, one for each kind of syntax construct, that each turn that
 * construct into a TResult, so the same walk over the syntax can produce different results. Every
 * function is curried and takes the TCallerData value first. It then takes the construct's own
 * pieces: nested constructs arrive as Folded<T, TResult> values, and source locations, where
 * given, as an ImmutableArray of Syntax.Position. Lists follow one of two patterns: some have an
 * Empty function that sees only the caller data, a Sequence function that joins two folded pieces,
 * and a function for one element; others have only a head-and-tail combiner. The type invokes none
 * of the functions itself. It only stores them, exposes them through read-only properties and
 * prints itself in ToString.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder;

/// <summary>
/// The CompilationMapping RecordType flag lets FSharp.Reflection functions such as
/// FSharpType.IsRecord treat this class as an F# record. They read its fields from the properties
/// tagged below with Field indices.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CodeCombiners<TCallerData, TResult>
{
    /// <summary>
    /// Takes only the caller data, so its result cannot depend on any variable declaration. It is
    /// the variable-declaration counterpart of the other three Empty combiners, which have the same
    /// type.
    /// </summary>
    internal FSharpFunc<TCallerData, TResult> VariableDeclarationEmptyFunc;

    /// <summary>
    /// Joins two folded variable-declaration items into one TResult. Each item is a tuple that
    /// pairs the declaration with its VariableScope. Like the procedure and event Sequence
    /// combiners, it gets no positions, so any location information has to come from inside the
    /// folded items.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Tuple<Syntax.VariableDeclaration, Syntax.VariableScope>, TResult>,
            FSharpFunc<Folded<Tuple<Syntax.VariableDeclaration, Syntax.VariableScope>, TResult>, TResult>
        >
    > VariableDeclarationSequenceFunc;

    /// <summary>
    /// Builds one variable declaration's result from arguments passed in this order: folded
    /// annotations, identifier, folded type definition, scope and positions. The identifier and
    /// scope arrive unfolded, so the implementation sees them as plain syntax values rather than as
    /// TResult.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpList<Syntax.Annotation>, TResult>,
            FSharpFunc<
                Syntax.Identifier,
                FSharpFunc<
                    Folded<Syntax.TypeDefinition, TResult>,
                    FSharpFunc<Syntax.VariableScope, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
                >
            >
        >
    > VariableDeclarationFunc;

    /// <summary>
    /// The access modifier is an FSharpOption, and None is null at runtime. A C# implementation
    /// must test for null or use FSharpOption.get_IsNone before reading Value. The declaration part
    /// is a single folded VariableDeclaration, not a list.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            FSharpOption<Syntax.VariableAccessModifier>,
            FSharpFunc<Folded<Syntax.VariableDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > VariableDeclarationsFunc;

    /// <summary>
    /// Combines one folded VariableDeclarations group with the folded rest of an F# list of groups,
    /// head first and tail second. No Empty combiner exists for this list, which is also true of
    /// AnnotationsFunc and OptionValuesFunc.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.VariableDeclarations, TResult>,
            FSharpFunc<Folded<FSharpList<Syntax.VariableDeclarations>, TResult>, TResult>
        >
    > VariableDeclarationsListFunc;

    /// <summary>
    /// Has the same type as the other Empty combiners. Swapping it with one of them in the
    /// constructor call still compiles.
    /// </summary>
    internal FSharpFunc<TCallerData, TResult> ParameterDeclarationEmptyFunc;

    /// <summary>
    /// This is the only Sequence combiner that also receives positions, as its last argument, after
    /// the two folded parameter declarations.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.ParameterDeclaration, TResult>,
            FSharpFunc<Folded<Syntax.ParameterDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > ParameterDeclarationSequenceFunc;

    /// <summary>
    /// One parameter's result comes from its ParameterEvaluation and identifier, both unfolded,
    /// then its folded type definition and positions. Unlike VariableDeclarationFunc it gets no
    /// annotations and no scope.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.ParameterEvaluation,
            FSharpFunc<
                Syntax.Identifier,
                FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > ParameterDeclarationFunc;

    /// <summary>
    /// The FSharpOption wraps the Folded value rather than the reverse. When it is None (null)
    /// there is no folded declarations result at all, and the implementation must produce the body
    /// result from the folded statement and positions alone.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            FSharpOption<Folded<Syntax.VariableDeclarations, TResult>>,
            FSharpFunc<Folded<Syntax.Statement, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > ProcedureBodyFunc;

    /// <summary>
    /// Gets an optional identifier, which is null when None, and a folded type definition. Unlike
    /// ProcedureHeaderFunc and ProcedureBodyFunc, it receives no positions.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<FSharpOption<Syntax.Identifier>, FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, TResult>>
    > ReturnTypeFunc;

    /// <summary>
    /// Takes, in this order, folded annotations, the unfolded ProcedureScope and identifier, the
    /// folded parameters, the folded optional return type and the positions. The parameters arrive
    /// as one folded ParameterDeclaration rather than a list, and ParameterDeclarationSequenceFunc
    /// is what combines two such folded values.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpList<Syntax.Annotation>, TResult>,
            FSharpFunc<
                Syntax.ProcedureScope,
                FSharpFunc<
                    Syntax.Identifier,
                    FSharpFunc<
                        Folded<Syntax.ParameterDeclaration, TResult>,
                        FSharpFunc<
                            Folded<FSharpOption<Syntax.ReturnType>, TResult>,
                            FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
                        >
                    >
                >
            >
        >
    > ProcedureHeaderFunc;

    /// <summary>
    /// Same type as VariableDeclarationEmptyFunc, ParameterDeclarationEmptyFunc and
    /// EventDeclarationEmptyFunc, so only argument order tells them apart.
    /// </summary>
    internal FSharpFunc<TCallerData, TResult> ProcedureDeclarationEmptyFunc;

    /// <summary>
    /// Joins two folded procedure declarations and takes no positions.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.ProcedureDeclaration, TResult>,
            FSharpFunc<Folded<Syntax.ProcedureDeclaration, TResult>, TResult>
        >
    > ProcedureDeclarationSequenceFunc;

    /// <summary>
    /// Receives the whole ProcedureDeclaration unfolded, then the header as one folded six-item
    /// tuple, then an optional folded body tuple, then the declaration's positions. The header
    /// tuple's items match ProcedureHeaderFunc's arguments in the same order. The body tuple's
    /// items match ProcedureBodyFunc's: optional declarations, statement, positions. Having the raw
    /// declaration lets an implementation inspect the source form alongside the folded results.
    /// When the body option is None (null), no body result is available.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.ProcedureDeclaration,
            FSharpFunc<
                Folded<
                    Tuple<
                        FSharpList<Syntax.Annotation>,
                        Syntax.ProcedureScope,
                        Syntax.Identifier,
                        Syntax.ParameterDeclaration,
                        FSharpOption<Syntax.ReturnType>,
                        ImmutableArray<Syntax.Position>
                    >,
                    TResult
                >,
                FSharpFunc<
                    FSharpOption<
                        Folded<
                            Tuple<FSharpOption<Syntax.VariableDeclarations>, Syntax.Statement, ImmutableArray<Syntax.Position>>,
                            TResult
                        >
                    >,
                    FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
                >
            >
        >
    > ProcedureDeclarationFunc;

    /// <summary>
    /// Shaped like ProcedureHeaderFunc without the ProcedureScope and return-type arguments. It
    /// takes folded annotations, identifier, folded parameters and positions.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpList<Syntax.Annotation>, TResult>,
            FSharpFunc<
                Syntax.Identifier,
                FSharpFunc<Folded<Syntax.ParameterDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > EventHeaderFunc;

    /// <summary>
    /// Fourth Empty combiner of type FSharpFunc&lt;TCallerData, TResult&gt;.
    /// </summary>
    internal FSharpFunc<TCallerData, TResult> EventDeclarationEmptyFunc;

    /// <summary>
    /// Joins two folded event declarations and, like the procedure version, gets no positions.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.EventDeclaration, TResult>,
            FSharpFunc<Folded<Syntax.EventDeclaration, TResult>, TResult>
        >
    > EventDeclarationSequenceFunc;

    /// <summary>
    /// Gets only one folded tuple, whose four items match EventHeaderFunc's arguments in order.
    /// Unlike ProcedureDeclarationFunc, it receives no raw declaration, no body and no separate
    /// positions argument.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<
                Tuple<
                    FSharpList<Syntax.Annotation>,
                    Syntax.Identifier,
                    Syntax.ParameterDeclaration,
                    ImmutableArray<Syntax.Position>
                >,
                TResult
            >,
            TResult
        >
    > EventDeclarationFunc;

    /// <summary>
    /// Top-level combiner. In order, it takes the folded list of variable declaration groups, a
    /// single folded procedure declaration, a single folded event declaration and the positions.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpList<Syntax.VariableDeclarations>, TResult>,
            FSharpFunc<
                Folded<Syntax.ProcedureDeclaration, TResult>,
                FSharpFunc<Folded<Syntax.EventDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > CodeFunc;

    /// <summary>
    /// Each Type combiner first receives the full unfolded TypeDefinition, so a result can be based
    /// on the whole type while still using the folded parts. This one also gets the folded
    /// QualifiedName and positions.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<Folded<Syntax.QualifiedName, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > TypeDotNetFunc;

    /// <summary>
    /// The folded list holds FSharpOption&lt;Identifier&gt; entries, so individual entries may be
    /// None (null) and implementations must allow for that.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<
                Folded<FSharpList<FSharpOption<Syntax.Identifier>>, TResult>,
                FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
            >
        >
    > TypeOptionFunc;

    /// <summary>
    /// Takes one unfolded Syntax.OptionValue and nothing else: no positions and no folded parts.
    /// </summary>
    internal FSharpFunc<TCallerData, FSharpFunc<Syntax.OptionValue, TResult>> OptionValueFunc;

    /// <summary>
    /// Head-and-tail combiner whose item types match the folded list TypeOptionFunc receives: head
    /// FSharpOption&lt;Identifier&gt;, tail an F# list of the same.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpOption<Syntax.Identifier>, TResult>,
            FSharpFunc<Folded<FSharpList<FSharpOption<Syntax.Identifier>>, TResult>, TResult>
        >
    > OptionValuesFunc;

    /// <summary>
    /// The int list arrives unfolded, before the folded element type and positions. An empty F#
    /// list is the FSharpList Empty object, not null.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<
                FSharpList<int>,
                FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > TypeArrayFunc;

    /// <summary>
    /// Receives two folded type definitions, in the order given, after the unfolded TypeDefinition
    /// and before the positions.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<
                Folded<Syntax.TypeDefinition, TResult>,
                FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > TypeDictionaryFunc;

    /// <summary>
    /// Shaped like TypeDictionaryFunc but with a single folded type definition.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > TypeListFunc;

    /// <summary>
    /// The simplest Type combiner: it sees only the caller data and the TypeDefinition, with no
    /// folded parts and no positions.
    /// </summary>
    internal FSharpFunc<TCallerData, FSharpFunc<Syntax.TypeDefinition, TResult>> TypeDefaultFunc;

    /// <summary>
    /// An annotation's result comes from its unfolded identifier, its folded expression and its
    /// positions.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.Identifier,
            FSharpFunc<Folded<Syntax.Expression, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > AnnotationFunc;

    /// <summary>
    /// Combines one folded annotation with the folded rest of an F# annotation list. No Empty
    /// annotation combiner exists.
    /// </summary>
    internal FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.Annotation, TResult>,
            FSharpFunc<Folded<FSharpList<Syntax.Annotation>, TResult>, TResult>
        >
    > AnnotationsFunc;

    /// <summary>
    /// Each f-prefixed property returns the function stored in its field. Its Field index is the
    /// order in which FSharp.Reflection reports the record's fields. Indices 0 to 28 follow the
    /// constructor's parameter order, so renumbering one without reordering the constructor makes
    /// reflection-based construction pass functions to the wrong parameters.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<TCallerData, TResult> fVariableDeclarationEmpty => VariableDeclarationEmptyFunc;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Tuple<Syntax.VariableDeclaration, Syntax.VariableScope>, TResult>,
            FSharpFunc<Folded<Tuple<Syntax.VariableDeclaration, Syntax.VariableScope>, TResult>, TResult>
        >
    > fVariableDeclarationSequence => VariableDeclarationSequenceFunc;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpList<Syntax.Annotation>, TResult>,
            FSharpFunc<
                Syntax.Identifier,
                FSharpFunc<
                    Folded<Syntax.TypeDefinition, TResult>,
                    FSharpFunc<Syntax.VariableScope, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
                >
            >
        >
    > fVariableDeclaration => VariableDeclarationFunc;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            FSharpOption<Syntax.VariableAccessModifier>,
            FSharpFunc<Folded<Syntax.VariableDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > fVariableDeclarations => VariableDeclarationsFunc;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.VariableDeclarations, TResult>,
            FSharpFunc<Folded<FSharpList<Syntax.VariableDeclarations>, TResult>, TResult>
        >
    > fVariableDeclarationsList => VariableDeclarationsListFunc;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<TCallerData, TResult> fParameterDeclarationEmpty => ParameterDeclarationEmptyFunc;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.ParameterDeclaration, TResult>,
            FSharpFunc<Folded<Syntax.ParameterDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > fParameterDeclarationSequence => ParameterDeclarationSequenceFunc;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.ParameterEvaluation,
            FSharpFunc<
                Syntax.Identifier,
                FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > fParameterDeclaration => ParameterDeclarationFunc;

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            FSharpOption<Folded<Syntax.VariableDeclarations, TResult>>,
            FSharpFunc<Folded<Syntax.Statement, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > fProcedureBody => ProcedureBodyFunc;

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<FSharpOption<Syntax.Identifier>, FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, TResult>>
    > fReturnType => ReturnTypeFunc;

    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpList<Syntax.Annotation>, TResult>,
            FSharpFunc<
                Syntax.ProcedureScope,
                FSharpFunc<
                    Syntax.Identifier,
                    FSharpFunc<
                        Folded<Syntax.ParameterDeclaration, TResult>,
                        FSharpFunc<
                            Folded<FSharpOption<Syntax.ReturnType>, TResult>,
                            FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
                        >
                    >
                >
            >
        >
    > fProcedureHeader => ProcedureHeaderFunc;

    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public FSharpFunc<TCallerData, TResult> fProcedureDeclarationEmpty => ProcedureDeclarationEmptyFunc;

    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.ProcedureDeclaration, TResult>,
            FSharpFunc<Folded<Syntax.ProcedureDeclaration, TResult>, TResult>
        >
    > fProcedureDeclarationSequence => ProcedureDeclarationSequenceFunc;

    /// <summary>
    /// The largest signature. Its header and body tuple shapes must stay in step with
    /// fProcedureHeader and fProcedureBody for an implementation to reuse their logic.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 13)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.ProcedureDeclaration,
            FSharpFunc<
                Folded<
                    Tuple<
                        FSharpList<Syntax.Annotation>,
                        Syntax.ProcedureScope,
                        Syntax.Identifier,
                        Syntax.ParameterDeclaration,
                        FSharpOption<Syntax.ReturnType>,
                        ImmutableArray<Syntax.Position>
                    >,
                    TResult
                >,
                FSharpFunc<
                    FSharpOption<
                        Folded<
                            Tuple<FSharpOption<Syntax.VariableDeclarations>, Syntax.Statement, ImmutableArray<Syntax.Position>>,
                            TResult
                        >
                    >,
                    FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
                >
            >
        >
    > fProcedureDeclaration => ProcedureDeclarationFunc;

    [CompilationMapping(SourceConstructFlags.Field, 14)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpList<Syntax.Annotation>, TResult>,
            FSharpFunc<
                Syntax.Identifier,
                FSharpFunc<Folded<Syntax.ParameterDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > fEventHeader => EventHeaderFunc;

    [CompilationMapping(SourceConstructFlags.Field, 15)]
    public FSharpFunc<TCallerData, TResult> fEventDeclarationEmpty => EventDeclarationEmptyFunc;

    [CompilationMapping(SourceConstructFlags.Field, 16)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.EventDeclaration, TResult>,
            FSharpFunc<Folded<Syntax.EventDeclaration, TResult>, TResult>
        >
    > fEventDeclarationSequence => EventDeclarationSequenceFunc;

    [CompilationMapping(SourceConstructFlags.Field, 17)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<
                Tuple<
                    FSharpList<Syntax.Annotation>,
                    Syntax.Identifier,
                    Syntax.ParameterDeclaration,
                    ImmutableArray<Syntax.Position>
                >,
                TResult
            >,
            TResult
        >
    > fEventDeclaration => EventDeclarationFunc;

    [CompilationMapping(SourceConstructFlags.Field, 18)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpList<Syntax.VariableDeclarations>, TResult>,
            FSharpFunc<
                Folded<Syntax.ProcedureDeclaration, TResult>,
                FSharpFunc<Folded<Syntax.EventDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > fCode => CodeFunc;

    [CompilationMapping(SourceConstructFlags.Field, 19)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<Folded<Syntax.QualifiedName, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > fTypeDotNet => TypeDotNetFunc;

    [CompilationMapping(SourceConstructFlags.Field, 20)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<
                Folded<FSharpList<FSharpOption<Syntax.Identifier>>, TResult>,
                FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
            >
        >
    > fTypeOption => TypeOptionFunc;

    /// <summary>
    /// Index 21 sits between the type combiners, so the indices follow declaration order rather
    /// than grouping by kind.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 21)]
    public FSharpFunc<TCallerData, FSharpFunc<Syntax.OptionValue, TResult>> fOptionValue => OptionValueFunc;

    [CompilationMapping(SourceConstructFlags.Field, 22)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<FSharpOption<Syntax.Identifier>, TResult>,
            FSharpFunc<Folded<FSharpList<FSharpOption<Syntax.Identifier>>, TResult>, TResult>
        >
    > fOptionValues => OptionValuesFunc;

    [CompilationMapping(SourceConstructFlags.Field, 23)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<
                FSharpList<int>,
                FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > fTypeArray => TypeArrayFunc;

    [CompilationMapping(SourceConstructFlags.Field, 24)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<
                Folded<Syntax.TypeDefinition, TResult>,
                FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        >
    > fTypeDictionary => TypeDictionaryFunc;

    [CompilationMapping(SourceConstructFlags.Field, 25)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.TypeDefinition,
            FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > fTypeList => TypeListFunc;

    [CompilationMapping(SourceConstructFlags.Field, 26)]
    public FSharpFunc<TCallerData, FSharpFunc<Syntax.TypeDefinition, TResult>> fTypeDefault => TypeDefaultFunc;

    [CompilationMapping(SourceConstructFlags.Field, 27)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Syntax.Identifier,
            FSharpFunc<Folded<Syntax.Expression, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
        >
    > fAnnotation => AnnotationFunc;

    /// <summary>
    /// Index 28 is the last field and the last constructor parameter.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 28)]
    public FSharpFunc<
        TCallerData,
        FSharpFunc<
            Folded<Syntax.Annotation, TResult>,
            FSharpFunc<Folded<FSharpList<Syntax.Annotation>, TResult>, TResult>
        >
    > fAnnotations => AnnotationsFunc;

    /// <summary>
    /// Parameters follow the Field index order. The four Empty functions share the type
    /// FSharpFunc&lt;TCallerData, TResult&gt;, so passing them in the wrong order still compiles
    /// and silently swaps their behaviour. No argument is checked for null: a null is stored and
    /// only fails with a NullReferenceException when that combiner is invoked.
    /// </summary>
    public CodeCombiners(
        FSharpFunc<TCallerData, TResult> fVariableDeclarationEmpty,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<Tuple<Syntax.VariableDeclaration, Syntax.VariableScope>, TResult>,
                FSharpFunc<Folded<Tuple<Syntax.VariableDeclaration, Syntax.VariableScope>, TResult>, TResult>
            >
        > fVariableDeclarationSequence,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<FSharpList<Syntax.Annotation>, TResult>,
                FSharpFunc<
                    Syntax.Identifier,
                    FSharpFunc<
                        Folded<Syntax.TypeDefinition, TResult>,
                        FSharpFunc<Syntax.VariableScope, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
                    >
                >
            >
        > fVariableDeclaration,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                FSharpOption<Syntax.VariableAccessModifier>,
                FSharpFunc<Folded<Syntax.VariableDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        > fVariableDeclarations,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<Syntax.VariableDeclarations, TResult>,
                FSharpFunc<Folded<FSharpList<Syntax.VariableDeclarations>, TResult>, TResult>
            >
        > fVariableDeclarationsList,
        FSharpFunc<TCallerData, TResult> fParameterDeclarationEmpty,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<Syntax.ParameterDeclaration, TResult>,
                FSharpFunc<Folded<Syntax.ParameterDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        > fParameterDeclarationSequence,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Syntax.ParameterEvaluation,
                FSharpFunc<
                    Syntax.Identifier,
                    FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
                >
            >
        > fParameterDeclaration,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                FSharpOption<Folded<Syntax.VariableDeclarations, TResult>>,
                FSharpFunc<Folded<Syntax.Statement, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        > fProcedureBody,
        FSharpFunc<
            TCallerData,
            FSharpFunc<FSharpOption<Syntax.Identifier>, FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, TResult>>
        > fReturnType,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<FSharpList<Syntax.Annotation>, TResult>,
                FSharpFunc<
                    Syntax.ProcedureScope,
                    FSharpFunc<
                        Syntax.Identifier,
                        FSharpFunc<
                            Folded<Syntax.ParameterDeclaration, TResult>,
                            FSharpFunc<
                                Folded<FSharpOption<Syntax.ReturnType>, TResult>,
                                FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
                            >
                        >
                    >
                >
            >
        > fProcedureHeader,
        FSharpFunc<TCallerData, TResult> fProcedureDeclarationEmpty,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<Syntax.ProcedureDeclaration, TResult>,
                FSharpFunc<Folded<Syntax.ProcedureDeclaration, TResult>, TResult>
            >
        > fProcedureDeclarationSequence,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Syntax.ProcedureDeclaration,
                FSharpFunc<
                    Folded<
                        Tuple<
                            FSharpList<Syntax.Annotation>,
                            Syntax.ProcedureScope,
                            Syntax.Identifier,
                            Syntax.ParameterDeclaration,
                            FSharpOption<Syntax.ReturnType>,
                            ImmutableArray<Syntax.Position>
                        >,
                        TResult
                    >,
                    FSharpFunc<
                        FSharpOption<
                            Folded<
                                Tuple<FSharpOption<Syntax.VariableDeclarations>, Syntax.Statement, ImmutableArray<Syntax.Position>>,
                                TResult
                            >
                        >,
                        FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
                    >
                >
            >
        > fProcedureDeclaration,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<FSharpList<Syntax.Annotation>, TResult>,
                FSharpFunc<
                    Syntax.Identifier,
                    FSharpFunc<Folded<Syntax.ParameterDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
                >
            >
        > fEventHeader,
        FSharpFunc<TCallerData, TResult> fEventDeclarationEmpty,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<Syntax.EventDeclaration, TResult>,
                FSharpFunc<Folded<Syntax.EventDeclaration, TResult>, TResult>
            >
        > fEventDeclarationSequence,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<
                    Tuple<
                        FSharpList<Syntax.Annotation>,
                        Syntax.Identifier,
                        Syntax.ParameterDeclaration,
                        ImmutableArray<Syntax.Position>
                    >,
                    TResult
                >,
                TResult
            >
        > fEventDeclaration,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<FSharpList<Syntax.VariableDeclarations>, TResult>,
                FSharpFunc<
                    Folded<Syntax.ProcedureDeclaration, TResult>,
                    FSharpFunc<Folded<Syntax.EventDeclaration, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
                >
            >
        > fCode,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Syntax.TypeDefinition,
                FSharpFunc<Folded<Syntax.QualifiedName, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        > fTypeDotNet,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Syntax.TypeDefinition,
                FSharpFunc<
                    Folded<FSharpList<FSharpOption<Syntax.Identifier>>, TResult>,
                    FSharpFunc<ImmutableArray<Syntax.Position>, TResult>
                >
            >
        > fTypeOption,
        FSharpFunc<TCallerData, FSharpFunc<Syntax.OptionValue, TResult>> fOptionValue,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<FSharpOption<Syntax.Identifier>, TResult>,
                FSharpFunc<Folded<FSharpList<FSharpOption<Syntax.Identifier>>, TResult>, TResult>
            >
        > fOptionValues,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Syntax.TypeDefinition,
                FSharpFunc<
                    FSharpList<int>,
                    FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
                >
            >
        > fTypeArray,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Syntax.TypeDefinition,
                FSharpFunc<
                    Folded<Syntax.TypeDefinition, TResult>,
                    FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
                >
            >
        > fTypeDictionary,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Syntax.TypeDefinition,
                FSharpFunc<Folded<Syntax.TypeDefinition, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        > fTypeList,
        FSharpFunc<TCallerData, FSharpFunc<Syntax.TypeDefinition, TResult>> fTypeDefault,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Syntax.Identifier,
                FSharpFunc<Folded<Syntax.Expression, TResult>, FSharpFunc<ImmutableArray<Syntax.Position>, TResult>>
            >
        > fAnnotation,
        FSharpFunc<
            TCallerData,
            FSharpFunc<
                Folded<Syntax.Annotation, TResult>,
                FSharpFunc<Folded<FSharpList<Syntax.Annotation>, TResult>, TResult>
            >
        > fAnnotations)
    {
        // Plain reference assignments store the same function objects that were passed in, so one
        // function can be shared by several CodeCombiners values. The fields are not readonly, so
        // code in the same assembly can replace them after construction, while the public
        // properties only read them.
        VariableDeclarationEmptyFunc = fVariableDeclarationEmpty;
        VariableDeclarationSequenceFunc = fVariableDeclarationSequence;
        VariableDeclarationFunc = fVariableDeclaration;
        VariableDeclarationsFunc = fVariableDeclarations;
        VariableDeclarationsListFunc = fVariableDeclarationsList;
        ParameterDeclarationEmptyFunc = fParameterDeclarationEmpty;
        ParameterDeclarationSequenceFunc = fParameterDeclarationSequence;
        ParameterDeclarationFunc = fParameterDeclaration;
        ProcedureBodyFunc = fProcedureBody;
        ReturnTypeFunc = fReturnType;
        ProcedureHeaderFunc = fProcedureHeader;
        ProcedureDeclarationEmptyFunc = fProcedureDeclarationEmpty;
        ProcedureDeclarationSequenceFunc = fProcedureDeclarationSequence;
        ProcedureDeclarationFunc = fProcedureDeclaration;
        EventHeaderFunc = fEventHeader;
        EventDeclarationEmptyFunc = fEventDeclarationEmpty;
        EventDeclarationSequenceFunc = fEventDeclarationSequence;
        EventDeclarationFunc = fEventDeclaration;
        CodeFunc = fCode;
        TypeDotNetFunc = fTypeDotNet;
        TypeOptionFunc = fTypeOption;
        OptionValueFunc = fOptionValue;
        OptionValuesFunc = fOptionValues;
        TypeArrayFunc = fTypeArray;
        TypeDictionaryFunc = fTypeDictionary;
        TypeListFunc = fTypeList;
        TypeDefaultFunc = fTypeDefault;
        AnnotationFunc = fAnnotation;
        AnnotationsFunc = fAnnotations;
    }

    /// <summary>
    /// Overrides object.ToString, which would otherwise print only the type name, with F#
    /// structured "%+A" formatting of the record.
    /// </summary>
    public override string ToString()
    {
        // PrintfFormat's first type argument is the type the format produces, here a function from
        // this record to string. PrintFormatToString returns that function, which is then invoked
        // with this to produce the text.
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<
                FSharpFunc<CodeCombiners<TCallerData, TResult>, string>,
                Unit,
                string,
                string,
                CodeCombiners<TCallerData, TResult>
            >("%+A")).Invoke(this);
    }
}
