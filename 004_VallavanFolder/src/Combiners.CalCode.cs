/*
 * Bundles seventeen caller-supplied, curried F# functions that each take a context of type c first
 * and produce a result of type r, one function per Cal construct: variable declarations, parameter
 * declarations, procedure headers and bodies, procedure declarations, event headers and
 * declarations, and the whole code unit. The constructor stores every function once in a readonly
 * field, and each public property returns its field unchanged, so an instance is immutable after
 * construction. Most members combine values of type Folded<..., r> with raw Cal syntax and a list
 * of Cal.Position. Both classes here override ToString with F# structured "%+A" printing.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core.CompilerServices;
using System.Diagnostics;
using Basis;

namespace Vallavan.Folder
{
    public static partial class Combiners
    {
        public sealed partial class ExpCombiners<c, r>
        {
            /// <summary>
            /// PrintFormatToString turns the "%+A" format into a function from ExpCombiners to
            /// string, and Invoke applies it to this instance. The text is F# structured output,
            /// not a custom layout.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExpCombiners<c, r>, string>, Unit, string, string, ExpCombiners<c, r>>("%+A")).Invoke(this);
            }
        }
        /// <summary>
        /// Every member is a curried FSharpFunc, so a call supplies one argument per Invoke,
        /// context first. For example,
        /// fVariableDeclaration.Invoke(ctx).Invoke(id).Invoke(type).Invoke(flag).Invoke(positions)
        /// yields an r. The CompilationMapping attributes mark this as an F# object type.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public sealed class CodeCombiners<c, r>
        {
            /// <summary>
            /// Takes only the context, so among the variable-declaration members it is the one that
            /// yields an r with no Folded input and no syntax.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, r> variableDeclarationEmpty;
            /// <summary>
            /// Joins two Folded values whose element is a VariableDeclaration paired with a bool,
            /// so the flag travels with each declaration. Unlike the parameter sequence it takes no
            /// position list and returns r right after the second operand.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Folded<Tuple<Cal.VariableDeclaration, bool>, r>, FSharpFunc<Folded<Tuple<Cal.VariableDeclaration, bool>, r>, r>>> variableDeclarationSequence;
            /// <summary>
            /// Takes raw syntax only (identifier, type definition, a bool, positions) and no Folded
            /// value, so it can produce a result without any other member's output.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.TypeDefinition, FSharpFunc<bool, FSharpFunc<FSharpList<Cal.Position>, r>>>>> variableDeclaration;
            /// <summary>
            /// Receives a single Folded of VariableDeclaration plus positions, which wraps the
            /// declarations' result into one r.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Folded<Cal.VariableDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> variableDeclarations;
            /// <summary>
            /// Same shape as the other three Empty members: FSharpFunc&lt;c, r&gt;, context in and
            /// result out.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, r> parameterDeclarationEmpty;
            /// <summary>
            /// Of the four sequence members this is the only one that takes a position list after
            /// its two Folded operands, so callers need one more Invoke before an r comes back.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> parameterDeclarationSequence;
            /// <summary>
            /// Argument order is evaluation mode, identifier, type definition, then positions; the
            /// evaluation mode comes before the name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Cal.ParameterEvaluation, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.TypeDefinition, FSharpFunc<FSharpList<Cal.Position>, r>>>>> parameterDeclaration;
            /// <summary>
            /// The variable block is optional. F# represents None as null at runtime, so a body
            /// without local variables passes null here, and the function must accept it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<FSharpOption<Folded<Cal.VariableDeclarations, r>>, FSharpFunc<Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> procedureBody;
            /// <summary>
            /// Six arguments follow the context: annotations, scope, identifier, a Folded of the
            /// parameters, an optional return type (null when None), and positions.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<FSharpList<Cal.Annotation>, FSharpFunc<Cal.ProcedureScope, FSharpFunc<Cal.Identifier, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpOption<Cal.ReturnType>, FSharpFunc<FSharpList<Cal.Position>, r>>>>>>> procedureHeader;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, r> procedureDeclarationEmpty;
            /// <summary>
            /// Two Folded ProcedureDeclaration operands in and one r out, with no positions,
            /// mirroring the variable and event sequences.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, r>>> procedureDeclarationSequence;
            /// <summary>
            /// Gets the raw ProcedureDeclaration as well as two Folded tuples. The header tuple
            /// lists the same components procedureHeader receives, except that parameters appear as
            /// a raw ParameterDeclaration instead of a Folded value. The body tuple matches
            /// procedureBody's inputs the same way, with the optional variable block unfolded.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Cal.ProcedureDeclaration, FSharpFunc<Folded<Tuple<FSharpList<Cal.Annotation>, Cal.ProcedureScope, Cal.Identifier, Cal.ParameterDeclaration, FSharpOption<Cal.ReturnType>, FSharpList<Cal.Position>>, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.Statement, FSharpList<Cal.Position>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> procedureDeclaration;
            /// <summary>
            /// Two identifiers precede the Folded parameters and positions. A procedure header has
            /// one identifier and no annotations, scope or return type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.Identifier, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> eventHeader;
            /// <summary>
            /// Event counterpart of the other Empty members, identical in type, so only its
            /// position in the constructor tells them apart.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, r> eventDeclarationEmpty;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Folded<Cal.EventDeclaration, r>, FSharpFunc<Folded<Cal.EventDeclaration, r>, r>>> eventDeclarationSequence;
            /// <summary>
            /// Unlike procedureDeclaration, no raw declaration argument comes first. The Folded
            /// header tuple carries the two identifiers, the raw parameters and positions, and the
            /// body tuple has the same shape as a procedure's.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Folded<Tuple<Cal.Identifier, Cal.Identifier, Cal.ParameterDeclaration, FSharpList<Cal.Position>>, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.Statement, FSharpList<Cal.Position>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> eventDeclaration;
            /// <summary>
            /// Combines the optional Folded variable block (null when None), Folded procedures and
            /// Folded events with positions into the result for the whole code unit.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<FSharpOption<Folded<Cal.VariableDeclarations, r>>, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, FSharpFunc<Folded<Cal.EventDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> code;
            /// <summary>
            /// Each property returns its field unchanged. Its CompilationMapping index, 0 to 16,
            /// equals the position of the matching constructor parameter, so reordering one side
            /// without the other breaks that correspondence.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpFunc<c, r> fVariableDeclarationEmpty
            {
                get
                {
                    return this.variableDeclarationEmpty;
                }
            }
            /// <summary>
            /// Same type as the field above, so a caller gets the stored delegate reference itself
            /// and can Invoke it directly.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpFunc<c, FSharpFunc<Folded<Tuple<Cal.VariableDeclaration, bool>, r>, FSharpFunc<Folded<Tuple<Cal.VariableDeclaration, bool>, r>, r>>> fVariableDeclarationSequence
            {
                get
                {
                    return this.variableDeclarationSequence;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpFunc<c, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.TypeDefinition, FSharpFunc<bool, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fVariableDeclaration
            {
                get
                {
                    return this.variableDeclaration;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpFunc<c, FSharpFunc<Folded<Cal.VariableDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fVariableDeclarations
            {
                get
                {
                    return this.variableDeclarations;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpFunc<c, r> fParameterDeclarationEmpty
            {
                get
                {
                    return this.parameterDeclarationEmpty;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public FSharpFunc<c, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fParameterDeclarationSequence
            {
                get
                {
                    return this.parameterDeclarationSequence;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpFunc<c, FSharpFunc<Cal.ParameterEvaluation, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.TypeDefinition, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fParameterDeclaration
            {
                get
                {
                    return this.parameterDeclaration;
                }
            }
            /// <summary>
            /// Index 7 puts the body before the header (index 8), the same order the constructor
            /// uses.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpFunc<c, FSharpFunc<FSharpOption<Folded<Cal.VariableDeclarations, r>>, FSharpFunc<Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fProcedureBody
            {
                get
                {
                    return this.procedureBody;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpFunc<c, FSharpFunc<FSharpList<Cal.Annotation>, FSharpFunc<Cal.ProcedureScope, FSharpFunc<Cal.Identifier, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpOption<Cal.ReturnType>, FSharpFunc<FSharpList<Cal.Position>, r>>>>>>> fProcedureHeader
            {
                get
                {
                    return this.procedureHeader;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpFunc<c, r> fProcedureDeclarationEmpty
            {
                get
                {
                    return this.procedureDeclarationEmpty;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpFunc<c, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, r>>> fProcedureDeclarationSequence
            {
                get
                {
                    return this.procedureDeclarationSequence;
                }
            }
            /// <summary>
            /// The widest signature in the class: context, raw declaration, two Folded tuples, then
            /// positions, so four Invoke calls reach r.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public FSharpFunc<c, FSharpFunc<Cal.ProcedureDeclaration, FSharpFunc<Folded<Tuple<FSharpList<Cal.Annotation>, Cal.ProcedureScope, Cal.Identifier, Cal.ParameterDeclaration, FSharpOption<Cal.ReturnType>, FSharpList<Cal.Position>>, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.Statement, FSharpList<Cal.Position>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fProcedureDeclaration
            {
                get
                {
                    return this.procedureDeclaration;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public FSharpFunc<c, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.Identifier, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fEventHeader
            {
                get
                {
                    return this.eventHeader;
                }
            }
            /// <summary>
            /// Index 13 separates it from the other FSharpFunc&lt;c, r&gt; getters at 0, 4 and 9;
            /// their types cannot tell them apart.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public FSharpFunc<c, r> fEventDeclarationEmpty
            {
                get
                {
                    return this.eventDeclarationEmpty;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public FSharpFunc<c, FSharpFunc<Folded<Cal.EventDeclaration, r>, FSharpFunc<Folded<Cal.EventDeclaration, r>, r>>> fEventDeclarationSequence
            {
                get
                {
                    return this.eventDeclarationSequence;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public FSharpFunc<c, FSharpFunc<Folded<Tuple<Cal.Identifier, Cal.Identifier, Cal.ParameterDeclaration, FSharpList<Cal.Position>>, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.Statement, FSharpList<Cal.Position>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fEventDeclaration
            {
                get
                {
                    return this.eventDeclaration;
                }
            }
            /// <summary>
            /// The last index, 16, matches the final constructor parameter fCode.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public FSharpFunc<c, FSharpFunc<FSharpOption<Folded<Cal.VariableDeclarations, r>>, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, FSharpFunc<Folded<Cal.EventDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fCode
            {
                get
                {
                    return this.code;
                }
            }
            /// <summary>
            /// Stores each argument reference as given, without checks and without calling any
            /// function. A null argument is kept and only surfaces when a caller invokes that
            /// member.
            /// </summary>
            public CodeCombiners(FSharpFunc<c, r> fVariableDeclarationEmpty, FSharpFunc<c, FSharpFunc<Folded<Tuple<Cal.VariableDeclaration, bool>, r>, FSharpFunc<Folded<Tuple<Cal.VariableDeclaration, bool>, r>, r>>> fVariableDeclarationSequence, FSharpFunc<c, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.TypeDefinition, FSharpFunc<bool, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fVariableDeclaration, FSharpFunc<c, FSharpFunc<Folded<Cal.VariableDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fVariableDeclarations, FSharpFunc<c, r> fParameterDeclarationEmpty, FSharpFunc<c, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fParameterDeclarationSequence, FSharpFunc<c, FSharpFunc<Cal.ParameterEvaluation, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.TypeDefinition, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fParameterDeclaration, FSharpFunc<c, FSharpFunc<FSharpOption<Folded<Cal.VariableDeclarations, r>>, FSharpFunc<Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fProcedureBody, FSharpFunc<c, FSharpFunc<FSharpList<Cal.Annotation>, FSharpFunc<Cal.ProcedureScope, FSharpFunc<Cal.Identifier, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpOption<Cal.ReturnType>, FSharpFunc<FSharpList<Cal.Position>, r>>>>>>> fProcedureHeader, FSharpFunc<c, r> fProcedureDeclarationEmpty, FSharpFunc<c, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, r>>> fProcedureDeclarationSequence, FSharpFunc<c, FSharpFunc<Cal.ProcedureDeclaration, FSharpFunc<Folded<Tuple<FSharpList<Cal.Annotation>, Cal.ProcedureScope, Cal.Identifier, Cal.ParameterDeclaration, FSharpOption<Cal.ReturnType>, FSharpList<Cal.Position>>, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.Statement, FSharpList<Cal.Position>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fProcedureDeclaration, FSharpFunc<c, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.Identifier, FSharpFunc<Folded<Cal.ParameterDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fEventHeader, FSharpFunc<c, r> fEventDeclarationEmpty, FSharpFunc<c, FSharpFunc<Folded<Cal.EventDeclaration, r>, FSharpFunc<Folded<Cal.EventDeclaration, r>, r>>> fEventDeclarationSequence, FSharpFunc<c, FSharpFunc<Folded<Tuple<Cal.Identifier, Cal.Identifier, Cal.ParameterDeclaration, FSharpList<Cal.Position>>, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.Statement, FSharpList<Cal.Position>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fEventDeclaration, FSharpFunc<c, FSharpFunc<FSharpOption<Folded<Cal.VariableDeclarations, r>>, FSharpFunc<Folded<Cal.ProcedureDeclaration, r>, FSharpFunc<Folded<Cal.EventDeclaration, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fCode)
            {
                // The mapping from parameter to field is one-to-one. Four parameters share the
                // type FSharpFunc<c, r>, so swapping two of them in a call still compiles and
                // silently attaches the wrong behaviour.
                this.variableDeclarationEmpty = fVariableDeclarationEmpty;
                this.variableDeclarationSequence = fVariableDeclarationSequence;
                this.variableDeclaration = fVariableDeclaration;
                this.variableDeclarations = fVariableDeclarations;
                this.parameterDeclarationEmpty = fParameterDeclarationEmpty;
                this.parameterDeclarationSequence = fParameterDeclarationSequence;
                this.parameterDeclaration = fParameterDeclaration;
                this.procedureBody = fProcedureBody;
                this.procedureHeader = fProcedureHeader;
                this.procedureDeclarationEmpty = fProcedureDeclarationEmpty;
                this.procedureDeclarationSequence = fProcedureDeclarationSequence;
                this.procedureDeclaration = fProcedureDeclaration;
                this.eventHeader = fEventHeader;
                this.eventDeclarationEmpty = fEventDeclarationEmpty;
                this.eventDeclarationSequence = fEventDeclarationSequence;
                this.eventDeclaration = fEventDeclaration;
                // Once this runs, every field is set and cannot change, because all of them are
                // readonly.
                this.code = fCode;
            }
            /// <summary>
            /// Same structured printing as ExpCombiners.ToString, applied to this CodeCombiners
            /// instance through a PrintfFormat typed to it.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CodeCombiners<c, r>, string>, Unit, string, string, CodeCombiners<c, r>>("%+A")).Invoke(this);
            }
        }
    }
}
