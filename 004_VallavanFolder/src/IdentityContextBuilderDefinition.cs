/*
 * Builds a ContextBuilder in which every callback leaves its context value unchanged, so any code
 * that threads an A through these callbacks gets back exactly the value it passed in. The single
 * generic method passes 63 curried F# functions to the ContextBuilder constructor. Each has the
 * shape node -> A -> A: it takes one syntax node, or a tuple of parts, ignores it, and returns a
 * function that hands back its A argument. The AutoOpen attribute only changes how F# callers name
 * the method, not what it builds.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    /// <summary>
    /// Marked AutoOpen so F# callers that open Vallavan.Folder can call IdentityContextBuilder
    /// without qualifying it by this class name.
    /// </summary>
    [AutoOpen]
    public static class IdentityContextBuilderDefinition
    {
        /// <summary>
        /// Generic over any A with no constraints, so reference, value and nullable types all work;
        /// a null A passed to a callback is returned as null. Each call constructs a new
        /// ContextBuilder and new closures rather than sharing one instance, and the result does
        /// not depend on any input.
        /// </summary>
        public static ContextBuilder<A> IdentityContextBuilder<A>()
        {
            // The arguments bind to the constructor by position, so a new or reordered entry must
            // sit in the slot whose parameter type it matches. Each entry uses
            // FuncConvert.FromFunc twice: the inner call turns the C# Func<A, A> into an F#
            // function, and the outer call turns the node-taking Func into an F# function that
            // returns that inner function. Together they give the curried F# form the constructor
            // takes, node first and context second. Some slots take a node type directly, such as
            // Expression or Statement. Others take a tuple of parts, such as optional variable
            // declarations with a statement and a position list, or object properties with
            // properties and a nested code tuple. In every slot the parameter is discarded. For
            // example, with A = int, the Expression entry applied to any expression and then to 5
            // yields 5.
            return new ContextBuilder<A>
            (
            FuncConvert.FromFunc((ObjectProperties _arg1) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Properties _arg2) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Expression _arg3) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Statement _arg4) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Case _arg5) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((CaseElse _arg6) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((VariableDeclaration _arg7) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((VariableDeclarations _arg8) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((ParameterDeclaration _arg9) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>> _arg10) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, FSharpList<Position>> _arg11) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((ProcedureDeclaration _arg12) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<Identifier, Identifier, ParameterDeclaration, FSharpList<Position>> _arg13) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((EventDeclaration _arg14) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>> _arg15) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Permission _arg16) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Property _arg17) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Vallavan.Syntax.Action _arg18) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((MenuItem _arg19) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>> _arg20) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((FormControl _arg21) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((FormControls _arg22) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, FormControls, Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>> _arg23) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((PageControl _arg24) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((PageControls _arg25) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, PageControls, Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>> _arg26) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Key _arg27) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Keys _arg28) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Field _arg29) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Fields _arg30) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((FieldGroup _arg31) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((FieldGroups _arg32) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>> _arg33) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<Properties, FormControls, FSharpList<Position>> _arg34) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<Properties, PageControls, FSharpList<Position>> _arg35) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((SectionControl _arg36) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((SectionControls _arg37) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Section _arg38) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Sections _arg39) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((DataItem _arg40) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((DataItems _arg41) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((DataSet _arg42) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((DataSetItem _arg43) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Labels _arg44) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((LabelItem _arg45) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, FSharpOption<DataItems>, FSharpOption<DataSet>, FSharpOption<Tuple<Properties, FormControls, FSharpList<Position>>>, FSharpOption<Tuple<Properties, PageControls, FSharpList<Position>>>, FSharpOption<Labels>, Tuple<Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, FSharpOption<RdlData>, FSharpOption<WordLayout>>> _arg46) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((MenuNode _arg47) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((MenuNodes _arg48) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, MenuNodes> _arg49) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Elements _arg50) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Element _arg51) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((XmlPortElements _arg52) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((XmlPortElement _arg53) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((XmlPortEvents _arg54) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((XmlPortEvent _arg55) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((DataportDataItems _arg56) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((DataportDataItem _arg57) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((DataportFields _arg58) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((DataportField _arg59) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, Elements, Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>> _arg60) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, XmlPortElements, XmlPortEvents, FSharpOption<Tuple<Properties, PageControls, FSharpList<Position>>>, Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>> _arg61) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((Tuple<ObjectProperties, Properties, DataportDataItems, Tuple<Properties, FormControls, FSharpList<Position>>, Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>> _arg62) => FuncConvert.FromFunc((A a) => a)),
            FuncConvert.FromFunc((NavObject _arg63) => FuncConvert.FromFunc((A a) => a))
            );
        }
    }
}
