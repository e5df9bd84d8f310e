/*
 * Exposes, as read-only properties, the curried F# functions held by a CodeCombiners<c, r>
 * instance for variables, parameters, procedures, events, types and annotations. Each property
 * reads its backing member on every access and adds no logic of its own. Every function takes the
 * context c first and ends in r. The arguments in between are either raw syntax values or
 * Combiners.Folded wrappers over child nodes, so a caller passes children that are already folded
 * and gets one combined result. The Sequence functions join two folded pieces, and the Empty
 * functions need only the context.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder
{
    public static partial class Combiners
    {
        public sealed partial class CodeCombiners<c, r>
        {
            /// <summary>
            /// Takes the left and right folded (declaration, scope) pairs and returns r directly,
            /// with no position array.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, r>, FSharpFunc<Combiners.Folded<Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, r>, r>>> fVariableDeclarationSequence => gkl;
            /// <summary>
            /// Argument order after the context is annotations, name, type, scope, positions, so a
            /// full call is five Invoke steps after Invoke(ctx).
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Combiners.Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<Vallavan.Syntax.VariableScope, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fVariableDeclaration => gkm;
            /// <summary>
            /// The access modifier is an FSharpOption, so the function must also handle None.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<FSharpOption<Vallavan.Syntax.VariableAccessModifier>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.VariableDeclaration, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fVariableDeclarations => gkn;
            /// <summary>
            /// Splits a declarations list into a folded first group and the folded remaining list.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Vallavan.Syntax.VariableDeclarations, r>, FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.VariableDeclarations>, r>, r>>> fVariableDeclarationsList => gko;
            public FSharpFunc<c, r> fParameterDeclarationEmpty => gkp;
            /// <summary>
            /// Unlike the other Sequence functions, this one also takes the positions of the joined
            /// span.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fParameterDeclarationSequence => gkq;
            /// <summary>
            /// The evaluation mode and the name arrive raw; only the parameter type is folded.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.ParameterEvaluation, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Combiners.Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fParameterDeclaration => gkr;
            /// <summary>
            /// The variable section is optional and arrives as None when absent, while the folded
            /// statement is always supplied.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<FSharpOption<Combiners.Folded<Vallavan.Syntax.VariableDeclarations, r>>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.Statement, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fProcedureBody => gks;
            /// <summary>
            /// The name is optional, but the type definition is always folded.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<FSharpOption<Vallavan.Syntax.Identifier>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.TypeDefinition, r>, r>>> fReturnType => gkt;
            /// <summary>
            /// The return type is folded as a whole option, so a missing return type still reaches
            /// the function as a folded value.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.ProcedureScope, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Combiners.Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<Combiners.Folded<FSharpOption<Vallavan.Syntax.ReturnType>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>>> fProcedureHeader => gku;
            public FSharpFunc<c, r> fProcedureDeclarationEmpty => gkv;
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Vallavan.Syntax.ProcedureDeclaration, r>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.ProcedureDeclaration, r>, r>>> fProcedureDeclarationSequence => gkw;
            /// <summary>
            /// Receives the raw ProcedureDeclaration alongside a folded header tuple and an
            /// optional folded body tuple; the body argument is None when the declaration has no
            /// body.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.ProcedureDeclaration, FSharpFunc<Combiners.Folded<Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, FSharpOption<Vallavan.Syntax.ReturnType>, ImmutableArray<Vallavan.Syntax.Position>>, r>, FSharpFunc<FSharpOption<Combiners.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fProcedureDeclaration => gkx;
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Combiners.Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fEventHeader => gky;
            public FSharpFunc<c, r> fEventDeclarationEmpty => gkz;
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Vallavan.Syntax.EventDeclaration, r>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.EventDeclaration, r>, r>>> fEventDeclarationSequence => gla;
            /// <summary>
            /// Annotations, name, parameters and positions come bundled in one folded tuple, so the
            /// function takes a single argument after the context.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Tuple<FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>> fEventDeclaration => glb;
            /// <summary>
            /// Combines the folded variable declaration lists, procedures and events of one code
            /// unit with its positions.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.VariableDeclarations>, r>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.ProcedureDeclaration, r>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.EventDeclaration, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fCode => glc;
            public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, FSharpFunc<Combiners.Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fTypeDotNet => gld;
            /// <summary>
            /// The list of ints is passed unfolded; only the element type is folded.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, FSharpFunc<FSharpList<int>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fTypeArray => gle;
            /// <summary>
            /// Takes two folded type definitions after the raw definition.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, FSharpFunc<Combiners.Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<Combiners.Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fTypeDictionary => glf;
            public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, FSharpFunc<Combiners.Folded<Vallavan.Syntax.TypeDefinition, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fTypeList => glg;
            /// <summary>
            /// Needs only the raw TypeDefinition and folds no children.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.TypeDefinition, r>> fTypeDefault => glh;
            public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Combiners.Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fAnnotation => gli;
            /// <summary>
            /// Joins a folded first annotation with the folded rest of the list.
            /// </summary>
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Vallavan.Syntax.Annotation, r>, FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, r>>> fAnnotations => glj;
        }
    }
}
