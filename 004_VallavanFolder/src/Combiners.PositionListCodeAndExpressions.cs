/*
 * Combiner Signatures
 *
 * The combiners apply an analysis function to a construct after its subconstructs have already been analysed
 * beforehand. Thus, the combiners take another function as input: one that has the job of analysing those
 * subconstructs.
 *
 * In addition to these functions, combiners take input from parent constructs via an object of type 'c' -
 * this often being an accumulator object that is updated by the sub-analyses.
 *
 */

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Tuple_FSharpList_Annotation_ProcedureScope_Identifier_ParameterDeclaration_FSharpOption_ReturnType_FSharpList_Position = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Position>>;

namespace Vallavan.Folder
{
    using Syntax;
    public static partial class Combiners
    {
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        [System.Serializable]
        public sealed partial class CodeCombiners<c, r> {

            /// <summary>
            /// Each combiner is curried and takes the parent's context value c first, then the
            /// parts of the construct, and returns a result r. This one takes only c, so it gives
            /// the result for an empty variable declaration, where there are no subconstructs to
            /// fold.
            /// </summary>
            internal FSharpFunc<c, r> variableDeclarationEmpty;
            /// <summary>
            /// Joins two already-folded variable declarations, each paired with its VariableScope,
            /// into one result. Both halves arrive as Folded values, so the sub-analyses have run
            /// before this is applied.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<System.Tuple<VariableDeclaration, VariableScope>, r>, FSharpFunc<Folded<System.Tuple<VariableDeclaration, VariableScope>, r>, r>>> variableDeclarationSequence;
            /// <summary>
            /// Builds the result for one variable declaration. Annotations and the type are passed
            /// as Folded results, while the identifier, scope and position list are passed
            /// unanalysed.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<VariableScope, FSharpFunc<FSharpList<Position>, r>>>>>> variableDeclaration;
            /// <summary>
            /// The optional access modifier arrives as an FSharpOption, so a declaration group
            /// without a modifier still reaches this combiner, as None.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<FSharpOption<VariableAccessModifier>, FSharpFunc<Folded<VariableDeclaration, r>, FSharpFunc<FSharpList<Position>, r>>>> variableDeclarations;
            /// <summary>
            /// Sequences work like a list: the folded head group and the folded remainder list are
            /// combined into one result.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<VariableDeclarations, r>, FSharpFunc<Folded<FSharpList<VariableDeclarations>, r>, r>>> variableDeclarationsSequence;
            /// <summary>
            /// Result for an empty parameter list, built from the context alone.
            /// </summary>
            internal FSharpFunc<c, r> parameterDeclarationEmpty;
            /// <summary>
            /// Unlike the other sequence combiners, the parameter sequence also receives a position
            /// list after its two folded parameter declarations.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<FSharpList<Position>, r>>>> parameterDeclarationSequence;
            /// <summary>
            /// Evaluation mode and name stay raw, and only the parameter's type has been folded.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<ParameterEvaluation, FSharpFunc<Identifier, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<FSharpList<Position>, r>>>>> parameterDeclaration;
            /// <summary>
            /// Local variable declarations are optional and wrapped in FSharpOption, so a body
            /// without them still gets a result from its folded statement.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<FSharpOption<Folded<VariableDeclarations, r>>, FSharpFunc<Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>> procedureBody;
            /// <summary>
            /// The identifier is optional, and the result depends on the folded TypeDefinition.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<FSharpOption<Identifier>, FSharpFunc<Folded<TypeDefinition, r>, r>>> returnType;
            /// <summary>
            /// Every part of a signature that has its own structure is passed folded, including the
            /// optional return type as a whole. Scope, name and positions are passed as they stand.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<ProcedureScope, FSharpFunc<Identifier, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<ReturnType>, r>, FSharpFunc<FSharpList<Position>, r>>>>>>> procedureSignature;
            /// <summary>
            /// Empty case for a list of procedure declarations, used as the base when procedure
            /// sequences are folded.
            /// </summary>
            internal FSharpFunc<c, r> procedureDeclarationEmpty;
            internal FSharpFunc<c, FSharpFunc<Folded<ProcedureDeclaration, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, r>>> procedureDeclarationSequence;
            /// <summary>
            /// Receives the raw ProcedureDeclaration together with the folded signature tuple and
            /// an optional folded body tuple. The body is an FSharpOption, so a declaration without
            /// a body still produces a result.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<ProcedureDeclaration, FSharpFunc<Folded<Tuple_FSharpList_Annotation_ProcedureScope_Identifier_ParameterDeclaration_FSharpOption_ReturnType_FSharpList_Position, r>, FSharpFunc<FSharpOption<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>, r>>, FSharpFunc<FSharpList<Position>, r>>>>> procedureDeclaration;
            /// <summary>
            /// Same argument layout as procedureSignature, but without scope or return type.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<FSharpList<Position>, r>>>>> eventSignature;
            internal FSharpFunc<c, r> eventDeclarationEmpty;
            internal FSharpFunc<c, FSharpFunc<Folded<EventDeclaration, r>, FSharpFunc<Folded<EventDeclaration, r>, r>>> eventDeclarationSequence;
            /// <summary>
            /// Takes a single folded signature tuple of annotations, name, parameters and
            /// positions, and turns it into the declaration's result.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<System.Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, FSharpList<Position>>, r>, r>> eventDeclaration;
            /// <summary>
            /// Top-level combiner for a code section. Its variable declaration lists, procedures
            /// and events are all folded before it runs.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<VariableDeclarations>, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, FSharpFunc<Folded<EventDeclaration, r>, FSharpFunc<FSharpList<Position>, r>>>>> codeDeclaration;
            /// <summary>
            /// The type combiners each receive the whole TypeDefinition first, then the folded
            /// parts that the type contains.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<TypeDefinition, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FSharpList<Position>, r>>>> namedType;
            /// <summary>
            /// For arrays, the list of integers is passed raw beside the folded element type.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<TypeDefinition, FSharpFunc<FSharpList<int>, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<FSharpList<Position>, r>>>>> arrayType;
            /// <summary>
            /// Two folded TypeDefinition arguments are passed, one for each of the map's component
            /// types.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<TypeDefinition, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<FSharpList<Position>, r>>>>> mapType;
            internal FSharpFunc<c, FSharpFunc<TypeDefinition, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<FSharpList<Position>, r>>>> collectionType;
            /// <summary>
            /// Simple types have no parts, so this combiner sees only the context and the
            /// TypeDefinition itself.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<TypeDefinition, r>> simpleType;
            /// <summary>
            /// An annotation pairs a raw name with a folded Expression. This is where the code
            /// combiners rely on expression results.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> annotation;
            /// <summary>
            /// Joins the folded head annotation with the folded remaining list, like the other list
            /// sequences.
            /// </summary>
            internal FSharpFunc<c, FSharpFunc<Folded<Annotation, r>, FSharpFunc<Folded<FSharpList<Annotation>, r>, r>>> annotationSequence;

            /// <summary>
            /// The attribute marks this accessor as field 0 for F# reflection and printing. The
            /// property exposes variableDeclarationEmpty without copying or wrapping it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpFunc<c, r> fVariableDeclarationEmpty => variableDeclarationEmpty;

        }
        public sealed partial class ExpCombiners<c, r> {

            /// <summary>
            /// Takes one curried combiner per expression form, from the empty case through
            /// literals, calls and operators to true. Each parameter is kept as given; none is
            /// checked for null here.
            /// </summary>
            public ExpCombiners(FSharpFunc<c, r> fExpressionEmpty, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>> fIdentifierSequence, FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fExpressionSequence, FSharpFunc<c, FSharpFunc<Identifier, r>> fIdentifier, FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fBigInt, FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>> fBracketedExp, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fCall, FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fDate, FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fDateTime, FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fFalse, FSharpFunc<c, FSharpFunc<int, FSharpFunc<FSharpList<Position>, r>>> fInt, FSharpFunc<c, FSharpFunc<UnaryOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fUnaryOp, FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<BinaryOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>>> fBinaryOp, FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fArrayRef, FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fIn, FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fReal, FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fString, FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fTime, FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fTrue) { 
            // The assignments keep the parameter order, so field order matches the
            // CompilationMapping indices used by the accessors below. For example, fInt is
            // parameter 10, counting from 0, and is read back as field 10.
            this.gjr = fExpressionEmpty;
            this.gjs = fIdentifierSequence;
            this.gjt = fExpressionSequence;
            this.gju = fIdentifier;
            this.gjv = fBigInt;
            this.gjw = fBracketedExp;
            this.gjx = fCall;
            this.gjy = fDate;
            this.gjz = fDateTime;
            this.gka = fFalse;
            this.gkb = fInt;
            this.gkc = fUnaryOp;
            this.gkd = fBinaryOp;
            this.gke = fArrayRef;
            this.gkf = fIn;
            this.gkg = fReal;
            this.gkh = fString;
            this.gki = fTime;
            this.gkj = fTrue; 
            }

            /// <summary>
            /// Integer literals arrive already converted to int. The big-integer, real, date, time
            /// and string literals arrive as string.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<FSharpList<Position>, r>>> fInt => gkb;

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public FSharpFunc<c, FSharpFunc<UnaryOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fUnaryOp => gkc;

            /// <summary>
            /// The operator sits between its two folded operands, in source order, so a combiner
            /// can apply them left to right.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<BinaryOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>>> fBinaryOp => gkd;

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fArrayRef => gke;

            /// <summary>
            /// Both operands are passed folded, the same shape as fArrayRef but as a separate
            /// combiner.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fIn => gkf;

            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fReal => gkg;

            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fString => gkh;

            [CompilationMapping(SourceConstructFlags.Field, 17)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fTime => gki;

            /// <summary>
            /// Boolean literals carry no value, only the context and positions, which is why fTrue
            /// and fFalse are separate combiners.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 18)]
            public FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fTrue => gkj;

            public override string ToString() {
            // Builds a one-argument format function from the F# "%+A" structured format and
            // applies it to this instance. The string returned lists the record's contents.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExpCombiners<c, r>, string>>(new PrintfFormat<FSharpFunc<ExpCombiners<c, r>, string>,Unit,string,string,ExpCombiners<c, r>>("%+A")).Invoke(this); 
            }

        }
    }
}
