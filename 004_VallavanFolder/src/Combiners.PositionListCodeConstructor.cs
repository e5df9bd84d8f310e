/*
 * Holds twenty-six curried F# functions, one for each kind of syntax node, so that turning a node
 * into a result of type r is a lookup of the matching function. Every function takes the context c
 * first. The remaining arguments are the node's plain fields and its children, already wrapped as
 * Folded values with result type r, and most functions also take a trailing FSharpList of
 * Position. The Empty functions take only the context and give the result for an empty sequence,
 * while the Sequence functions combine two folded operands. The constructor only assigns fields,
 * and ToString formats the instance with F# structured printing.
 */
using System;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Folder
{
    public static partial class Combiners
    {
		/// <summary>
		/// A CodeCombiner consists of one combiner function for each laminated type, containing
		/// the logic required to combine a specific node of that type with its children. Essentially
		/// a record of lambda functions.
		/// </summary>
		/// <typeparam name="c">Context type, e.g. indentation for laminated printing</typeparam>
		/// <typeparam name="r">Result type, e.g. string to write, or type data for symbol table</typeparam>
        public sealed partial class CodeCombiners<c, r>
		{
            /// <summary>
            /// Arguments are positional and several share a type, so callers must keep the declared
            /// order. For example, all three Empty functions are FSharpFunc&lt;c, r&gt;, so passing
            /// fVariableDeclarationEmpty where fParameterDeclarationEmpty belongs would compile and
            /// silently swap their results.
            /// </summary>
            public CodeCombiners(
                FSharpFunc<c, r> fVariableDeclarationEmpty,
                FSharpFunc<c, FSharpFunc<Folded<Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, r>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, r>, r>>> fVariableDeclarationSequence,
                FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<Vallavan.Syntax.VariableScope, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>>>> fVariableDeclaration,
                FSharpFunc<c, FSharpFunc<FSharpOption<Vallavan.Syntax.VariableAccessModifier>, FSharpFunc<Folded<Vallavan.Syntax.VariableDeclaration, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>> fVariableDeclarations,
                FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.VariableDeclarations, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.VariableDeclarations>, r>, r>>> fVariableDeclarationsList,
                FSharpFunc<c, r> fParameterDeclarationEmpty,
                FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>> fParameterDeclarationSequence,
                FSharpFunc<c, FSharpFunc<Vallavan.Syntax.ParameterEvaluation, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>>> fParameterDeclaration,
                FSharpFunc<c, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.VariableDeclarations, r>>, FSharpFunc<Folded<Vallavan.Syntax.Statement, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>> fProcedureBody,
                FSharpFunc<c, FSharpFunc<FSharpOption<Vallavan.Syntax.Identifier>, FSharpFunc<Folded<Vallavan.Syntax.TypeDefinition, r>, r>>> fReturnType,
                FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.ProcedureScope, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>>>>> fProcedureHeader,
                FSharpFunc<c, r> fProcedureDeclarationEmpty,
                FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, r>>> fProcedureDeclarationSequence,
                FSharpFunc<c, FSharpFunc<Vallavan.Syntax.ProcedureDeclaration, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpOption<Vallavan.Syntax.ReturnType>, FSharpList<Vallavan.Syntax.Position>>, r>, FSharpFunc<FSharpOption<Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Vallavan.Syntax.Position>>, r>>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>>> fProcedureDeclaration,
                FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>>> fEventHeader,
                FSharpFunc<c, r> fEventDeclarationEmpty,
                FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.EventDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.EventDeclaration, r>, r>>> fEventDeclarationSequence,
                FSharpFunc<c, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpList<Vallavan.Syntax.Position>>, r>, r>> fEventDeclaration,
                FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.VariableDeclarations>, r>, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.EventDeclaration, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>>> fCode,
                FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>> fTypeDotNet,
                FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, FSharpFunc<FSharpList<int>, FSharpFunc<Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>>> fTypeArray,
                FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, FSharpFunc<Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>>> fTypeDictionary,
                FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, FSharpFunc<Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>> fTypeList,
                FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, r>> fTypeDefault,
                FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<FSharpList<Vallavan.Syntax.Position>, r>>>> fAnnotation,
                FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Annotation, r>, FSharpFunc<Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, r>, r>>> fAnnotations
            )
			{
				// Each argument is stored exactly as given, with no null check, so a null function
				// is accepted here and only fails when it is later invoked.
				this.fVariableDeclarationEmpty = fVariableDeclarationEmpty;
				this.fVariableDeclarationSequence = fVariableDeclarationSequence;
				this.fVariableDeclaration = fVariableDeclaration;
				this.fVariableDeclarations = fVariableDeclarations;
				this.fVariableDeclarationsList = fVariableDeclarationsList;
				this.fParameterDeclarationEmpty = fParameterDeclarationEmpty;
				// Unlike the variable, procedure and event sequence combiners, this one also
				// receives the sequence's positions as its last argument.
				this.fParameterDeclarationSequence = fParameterDeclarationSequence;
				this.fParameterDeclaration = fParameterDeclaration;
				this.fProcedureBody = fProcedureBody;
				this.fReturnType = fReturnType;
				this.fProcedureHeader = fProcedureHeader;
				this.fProcedureDeclarationEmpty = fProcedureDeclarationEmpty;
				this.fProcedureDeclarationSequence = fProcedureDeclarationSequence;
				// Receives the raw ProcedureDeclaration along with its header, folded as a
				// six-element tuple, and its body as an optional folded three-element tuple. An
				// absent body therefore reaches the combiner as None rather than as a folded
				// value.
				this.fProcedureDeclaration = fProcedureDeclaration;
				this.fEventHeader = fEventHeader;
				this.fEventDeclarationEmpty = fEventDeclarationEmpty;
				this.fEventDeclarationSequence = fEventDeclarationSequence;
				// The event arrives only as one folded tuple of annotations, name, parameters and
				// positions, with no separate position argument after it.
				this.fEventDeclaration = fEventDeclaration;
				this.fCode = fCode;
				this.fTypeDotNet = fTypeDotNet;
				// Besides the folded element type, the array combiner gets an FSharpList<int> of
				// plain integers that are passed through unfolded.
				this.fTypeArray = fTypeArray;
				this.fTypeDictionary = fTypeDictionary;
				this.fTypeList = fTypeList;
				// Gets only the context and the TypeDefinition, with no folded children or
				// positions, which makes it the leaf case among the type combiners.
				this.fTypeDefault = fTypeDefault;
				this.fAnnotation = fAnnotation;
				// Combines one folded Annotation with a folded FSharpList of annotations, matching
				// the two-operand shape of the other list and sequence combiners.
				this.fAnnotations = fAnnotations;
			} // <- CodeCombiners constructor

			public override string ToString()
			{
				// Builds a printer from the "%+A" format, whose PrintfFormat type arguments make
				// it a function from CodeCombiners<c, r> to string, and then applies that printer
				// to this instance.
				return ExtraTopLevelOperators.PrintFormatToString(
					new PrintfFormat<FSharpFunc<CodeCombiners<c, r>, string>, Unit, string, string, CodeCombiners<c, r>>("%+A")).Invoke(this);
			}
		} // <- CodeCombiners class
	} // <- Combiners module
} // <- Vallavan.Folder namespace
