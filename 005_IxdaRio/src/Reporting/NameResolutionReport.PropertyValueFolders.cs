/*
 * Supplies callbacks, one per kind of property value, that map a node path, the property, an
 * identifier, the value or its folded accumulator, and positions to a sequence of name resolution
 * results. The constant callbacks ignore all their arguments and return the sequence they were
 * built with. The fold callbacks return the Result already held by the Folded accumulator they
 * receive, so the real work happens wherever those accumulators are built. The expression and
 * procedure callbacks are curried: a first call captures its arguments in a thunk, and a later
 * call with the remaining arguments produces the result. Callbacks without fields are shared
 * through a static Instance.
 */
using Folder = Vallavan.Folder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
namespace IxdaRio.Reporting {
    public static partial class NameResolutionReport{
    /// <summary>
    /// Callback for a property whose value is a list of qualified-name equalities; it carries a
    /// prebuilt result sequence instead of looking at the value. Its five-argument base lets F#
    /// callers passing all arguments at once through FSharpFunc.InvokeFast reach Invoke without
    /// building intermediate closures.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantFromQualifiedNames : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,FSharpList<QualifiedNameEqualsQualifiedName>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerable<NameResolutionResult> initial;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantFromQualifiedNames(IEnumerable<NameResolutionResult> initial){
        this.initial=initial;
    }
    /// <summary>
    /// Ignores ctx, node, k, the list v and the positions, and returns the stored reference itself
    /// on every call. If initial is a lazy sequence, each enumeration by a caller runs it again.
    /// </summary>
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier k,FSharpList<QualifiedNameEqualsQualifiedName> v,ImmutableArray<Position> p){
        return initial;
    }
}
/// <summary>
/// Same constant behaviour as ConstantFromQualifiedNames, for a property with an integer value; v
/// is ignored, so 0 and 42 give the same result.
/// </summary>
[System.Serializable]
internal sealed class ConstantFromInt : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,int,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerable<NameResolutionResult> initial;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantFromInt(IEnumerable<NameResolutionResult> initial){
        this.initial=initial;
    }
    /// <summary>
    /// The integer is never inspected, so no range or overflow case arises here.
    /// </summary>
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier k,int v,ImmutableArray<Position> p){
        return initial;
    }
}
/// <summary>
/// Constant callback for a boolean property value; true and false both return initial.
/// </summary>
[System.Serializable]
internal sealed class ConstantFromBool : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,bool,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerable<NameResolutionResult> initial;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantFromBool(IEnumerable<NameResolutionResult> initial){
        this.initial=initial;
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier k,bool v,ImmutableArray<Position> p){
        return initial;
    }
}
/// <summary>
/// Constant callback for a property holding one object reference; the reference is not resolved
/// here, and initial is returned whatever it names.
/// </summary>
[System.Serializable]
internal sealed class ConstantFromObjectReference : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,ObjectReference,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerable<NameResolutionResult> initial;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantFromObjectReference(IEnumerable<NameResolutionResult> initial){
        this.initial=initial;
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier k,ObjectReference v,ImmutableArray<Position> p){
        return initial;
    }
}
/// <summary>
/// Constant callback for a property holding a list of object references; an empty list and a long
/// list give the same initial sequence.
/// </summary>
[System.Serializable]
internal sealed class ConstantFromObjectReferences : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,FSharpList<ObjectReference>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public IEnumerable<NameResolutionResult> initial;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantFromObjectReferences(IEnumerable<NameResolutionResult> initial){
        this.initial=initial;
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier k,FSharpList<ObjectReference> v,ImmutableArray<Position> p){
        return initial;
    }
}
/// <summary>
/// Callback for a permission-valued property that hands back whatever results were gathered into
/// the permission's accumulator. It has no fields, so the one shared Instance serves every call.
/// </summary>
[System.Serializable]
internal sealed class PermissionFoldResult : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<Permission,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PermissionFoldResult(){
    }
    /// <summary>
    /// Only permacc.Result is read; the Permission part of the Folded value and the other four
    /// arguments do not affect the outcome.
    /// </summary>
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier k,Folder.Folded<Permission,IEnumerable<NameResolutionResult>> permacc,ImmutableArray<Position> p){
        return permacc.Result;
    }
    /// <summary>
    /// Shared because the class holds no state; creating more instances would behave identically.
    /// </summary>
    internal static readonly PermissionFoldResult Instance=new PermissionFoldResult();
}
/// <summary>
/// First stage of a six-argument curried callback for expression-valued properties. It takes five
/// arguments, the fifth being a single Position rather than an array, and returns an
/// ExpressionFoldThunk that accepts the sixth argument, the position array.
/// </summary>
[System.Serializable]
internal sealed class ExpressionFoldFactory : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<Expression,IEnumerable<NameResolutionResult>>,Position,FSharpFunc<ImmutableArray<Position>,IEnumerable<NameResolutionResult>>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ExpressionFoldFactory(){
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override FSharpFunc<ImmutableArray<Position>,IEnumerable<NameResolutionResult>> Invoke(NodePath ctx,Property node,Identifier k,Folder.Folded<Expression,IEnumerable<NameResolutionResult>> eacc,Position epos){
        // A new thunk is allocated on every call, carrying this factory and all five arguments, so
        // supplying the positions later still sees the same eacc.
        return new ExpressionFoldThunk(this,ctx,node,k,eacc,epos);
    }
    /// <summary>
    /// One shared instance; per-call data lives in the thunks it creates, not in the factory.
    /// </summary>
    internal static readonly ExpressionFoldFactory Instance=new ExpressionFoldFactory();
}
/// <summary>
/// Second stage of the expression callback: holds the five first-stage arguments until the position
/// array arrives.
/// </summary>
[System.Serializable]
internal sealed class ExpressionFoldThunk : FSharpFunc<ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public ExpressionFoldFactory Factory;
    public NodePath ctx;
    public Property node;
    public Identifier k;
    public Folder.Folded<Expression,IEnumerable<NameResolutionResult>> eacc;
    public Position epos;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ExpressionFoldThunk(ExpressionFoldFactory factory,NodePath ctx,Property node,Identifier k,Folder.Folded<Expression,IEnumerable<NameResolutionResult>> eacc,Position epos){
        Factory=factory;
        this.ctx=ctx;
        this.node=node;
        this.k=k;
        this.eacc=eacc;
        this.epos=epos;
    }
    /// <summary>
    /// Returns the captured accumulator's Result; the array p passed at this stage does not change
    /// it, so the outcome is fixed once the factory call returns.
    /// </summary>
    public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p){
        return eacc.Result;
    }
}
/// <summary>
/// Same shape and behaviour as ExpressionFoldFactory, paired with its own thunk type. Both thunks
/// return eacc.Result, so using one in place of the other changes the runtime type of the returned
/// function but not the results.
/// </summary>
[System.Serializable]
internal sealed class ExpressionFoldFactoryAlt : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<Expression,IEnumerable<NameResolutionResult>>,Position,FSharpFunc<ImmutableArray<Position>,IEnumerable<NameResolutionResult>>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ExpressionFoldFactoryAlt(){
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override FSharpFunc<ImmutableArray<Position>,IEnumerable<NameResolutionResult>> Invoke(NodePath ctx,Property node,Identifier k,Folder.Folded<Expression,IEnumerable<NameResolutionResult>> eacc,Position epos){
        // Allocates a fresh ExpressionFoldThunkAlt per call, capturing the five arguments exactly
        // as the other factory does.
        return new ExpressionFoldThunkAlt(this,ctx,node,k,eacc,epos);
    }
    internal static readonly ExpressionFoldFactoryAlt Instance=new ExpressionFoldFactoryAlt();
}
/// <summary>
/// Holds the first-stage arguments of ExpressionFoldFactoryAlt until the position array is
/// supplied.
/// </summary>
[System.Serializable]
internal sealed class ExpressionFoldThunkAlt : FSharpFunc<ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public ExpressionFoldFactoryAlt Factory;
    public NodePath ctx;
    public Property node;
    public Identifier k;
    public Folder.Folded<Expression,IEnumerable<NameResolutionResult>> eacc;
    public Position epos;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ExpressionFoldThunkAlt(ExpressionFoldFactoryAlt factory,NodePath ctx,Property node,Identifier k,Folder.Folded<Expression,IEnumerable<NameResolutionResult>> eacc,Position epos){
        Factory=factory;
        this.ctx=ctx;
        this.node=node;
        this.k=k;
        this.eacc=eacc;
        this.epos=epos;
    }
    /// <summary>
    /// Like ExpressionFoldThunk.Invoke, yields eacc.Result regardless of p.
    /// </summary>
    public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p){
        return eacc.Result;
    }
}
/// <summary>
/// Callback for a property holding a list of table relations; the relations are not examined here,
/// only the accumulated results.
/// </summary>
[System.Serializable]
internal sealed class PropertyTableRelationFolder : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<FSharpList<TableRelation>,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyTableRelationFolder(){
    }
    /// <summary>
    /// Returns trsacc.Result as is, so an empty relation list yields whatever sequence the
    /// accumulator was given for it.
    /// </summary>
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier k,Folder.Folded<FSharpList<TableRelation>,IEnumerable<NameResolutionResult>> trsacc,ImmutableArray<Position> p){
        return trsacc.Result;
    }
    internal static readonly PropertyTableRelationFolder Instance=new PropertyTableRelationFolder();
}
/// <summary>
/// Callback for a view-expression property value; returns the results already folded from the view
/// expression.
/// </summary>
[System.Serializable]
internal sealed class PropertyViewFolder : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<ViewExpression,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyViewFolder(){
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier s,Folder.Folded<ViewExpression,IEnumerable<NameResolutionResult>> veacc,ImmutableArray<Position> p){
        return veacc.Result;
    }
    internal static readonly PropertyViewFolder Instance=new PropertyViewFolder();
}
/// <summary>
/// Callback for an order-by list; the per-expression results have already been merged into obesacc,
/// and this returns that merged sequence.
/// </summary>
[System.Serializable]
internal sealed class OrderByFoldResult : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<FSharpList<OrderByExpression>,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OrderByFoldResult(){
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier s,Folder.Folded<FSharpList<OrderByExpression>,IEnumerable<NameResolutionResult>> obesacc,ImmutableArray<Position> p){
        return obesacc.Result;
    }
    internal static readonly OrderByFoldResult Instance=new OrderByFoldResult();
}
/// <summary>
/// Callback for a list of conditions; returns leacc.Result without reading the conditions
/// themselves.
/// </summary>
[System.Serializable]
internal sealed class ConditionFoldResult : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<FSharpList<Condition>,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConditionFoldResult(){
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier s,Folder.Folded<FSharpList<Condition>,IEnumerable<NameResolutionResult>> leacc,ImmutableArray<Position> p){
        return leacc.Result;
    }
    internal static readonly ConditionFoldResult Instance=new ConditionFoldResult();
}
/// <summary>
/// Callback for a calculation-formula property; returns cfacc.Result and does not inspect the
/// CalcFormula.
/// </summary>
[System.Serializable]
internal sealed class CalcFormulaFoldResult : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<CalcFormula,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal CalcFormulaFoldResult(){
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier k,Folder.Folded<CalcFormula,IEnumerable<NameResolutionResult>> cfacc,ImmutableArray<Position> p){
        return cfacc.Result;
    }
    internal static readonly CalcFormulaFoldResult Instance=new CalcFormulaFoldResult();
}
/// <summary>
/// Callback for a property holding a list of identifiers, such as field names; returns the
/// accumulated results for the whole list.
/// </summary>
[System.Serializable]
internal sealed class IdentifierListFoldResult : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<FSharpList<Identifier>,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal IdentifierListFoldResult(){
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier s,Folder.Folded<FSharpList<Identifier>,IEnumerable<NameResolutionResult>> fieldsacc,ImmutableArray<Position> p){
        return fieldsacc.Result;
    }
    internal static readonly IdentifierListFoldResult Instance=new IdentifierListFoldResult();
}
/// <summary>
/// Callback for a property holding a single identifier; returns idacc.Result, ignoring the key
/// identifier s.
/// </summary>
[System.Serializable]
internal sealed class IdentifierFoldResult : OptimizedClosures.FSharpFunc<NodePath,Property,Identifier,Folder.Folded<Identifier,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal IdentifierFoldResult(){
    }
    public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx,Property node,Identifier s,Folder.Folded<Identifier,IEnumerable<NameResolutionResult>> idacc,ImmutableArray<Position> p){
        return idacc.Result;
    }
    internal static readonly IdentifierFoldResult Instance=new IdentifierFoldResult();
}
/// <summary>
/// First stage of an eight-argument curried callback for procedure members, split five plus three.
/// It takes the path, the property, the folded annotations, the name n and the folded parameter
/// declaration, then returns a MethodBodyFoldThunk that waits for the folded return type, the
/// folded body tuple and a position array.
/// </summary>
[System.Serializable]
internal sealed class ProcedureMemberFolder : OptimizedClosures.FSharpFunc<NodePath,Property,Folder.Folded<FSharpList<Annotation>,IEnumerable<NameResolutionResult>>,Identifier,Folder.Folded<ParameterDeclaration,IEnumerable<NameResolutionResult>>,FSharpFunc<Folder.Folded<FSharpOption<ReturnType>,IEnumerable<NameResolutionResult>>,FSharpFunc<Folder.Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<NameResolutionResult>>,FSharpFunc<ImmutableArray<Position>,IEnumerable<NameResolutionResult>>>>>{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ProcedureMemberFolder(){
    }
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override FSharpFunc<Folder.Folded<FSharpOption<ReturnType>,IEnumerable<NameResolutionResult>>,FSharpFunc<Folder.Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<NameResolutionResult>>,FSharpFunc<ImmutableArray<Position>,IEnumerable<NameResolutionResult>>>> Invoke(NodePath ctx,Property node,Folder.Folded<FSharpList<Annotation>,IEnumerable<NameResolutionResult>> annosacc,Identifier n,Folder.Folded<ParameterDeclaration,IEnumerable<NameResolutionResult>> paramacc){
        // The argument order here puts the annotations accumulator before the identifier, unlike
        // the property-value callbacks above, which take the identifier first; callers must keep
        // this order.
        return new MethodBodyFoldThunk(this,ctx,node,annosacc,n,paramacc);
    }
    /// <summary>
    /// Stateless, so a single shared instance is enough; every call's data goes into the thunk it
    /// returns.
    /// </summary>
    internal static readonly ProcedureMemberFolder Instance=new ProcedureMemberFolder();
}
/// <summary>
/// Three-argument second stage of the procedure callback, so callers can pass the remaining
/// arguments in one step.
/// </summary>
[System.Serializable]
internal sealed class MethodBodyFoldThunk : OptimizedClosures.FSharpFunc<Folder.Folded<FSharpOption<ReturnType>,IEnumerable<NameResolutionResult>>,Folder.Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<NameResolutionResult>>,ImmutableArray<Position>,IEnumerable<NameResolutionResult>>{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public ProcedureMemberFolder Builder;
    public NodePath ctx;
    public Property node;
    /// <summary>
    /// Kept from the first stage until Invoke runs, together with paramacc, so both accumulators
    /// stay alive as long as this thunk does.
    /// </summary>
    public Folder.Folded<FSharpList<Annotation>,IEnumerable<NameResolutionResult>> annosacc;
    public Identifier n;
    public Folder.Folded<ParameterDeclaration,IEnumerable<NameResolutionResult>> paramacc;
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal MethodBodyFoldThunk(ProcedureMemberFolder builder,NodePath ctx,Property node,Folder.Folded<FSharpList<Annotation>,IEnumerable<NameResolutionResult>> annosacc,Identifier n,Folder.Folded<ParameterDeclaration,IEnumerable<NameResolutionResult>> paramacc){
        Builder=builder;
        this.ctx=ctx;
        this.node=node;
        this.annosacc=annosacc;
        this.n=n;
        this.paramacc=paramacc;
    }
    /// <summary>
    /// Example: annotations yielding [a], parameters yielding nothing, a return type yielding [r]
    /// and a body yielding [b1, b2] produce a, r, b1, b2. The return-type accumulator is
    /// concatenated even when its option is None, so its contents are whatever the fold stored
    /// there.
    /// </summary>
    public override IEnumerable<NameResolutionResult> Invoke(Folder.Folded<FSharpOption<ReturnType>,IEnumerable<NameResolutionResult>> retOpt,Folder.Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<NameResolutionResult>> pbacc,ImmutableArray<Position> p){
        // The annotation, parameter, return-type and body results are joined, in that order; the
        // name n and the positions are dropped. Concat is lazy, so the four sequences are enumerated
        // only when the caller walks the result, and each walk enumerates them again.
        return annosacc.Result.Concat(paramacc.Result).Concat(retOpt.Result).Concat(pbacc.Result);
    }
}
}
}
