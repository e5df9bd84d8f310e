/*
 * Gathers the positional nodes of property values, table relations, conditions and filter
 * expressions during a fold over the syntax tree. Each nested class is an F# function object whose
 * Invoke receives the fold context, sometimes raw syntax pieces, and Folded wrappers whose Result
 * holds the nodes already collected for each child. Invoke either passes one child's Result
 * through or joins several with SeqModule.Append, so the order of the Append calls fixes the order
 * of nodes in the output. Most classes keep one shared instance in a static readonly field.
 * ProcedurePropertyBinder instead builds a new ProcedurePropertyContinuation for each call, which
 * finishes the result once the last three arguments arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;
namespace Vallavan.Semantics.PositionalTree;
internal static partial class PositionalNodeFolders                                                          {
  internal sealed partial class PassConditionListPropertyResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<FSharpList<Condition>,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>> {public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier s, Folded<FSharpList<Condition>,IEnumerable<PositionalNode>> leacc, ImmutableArray<Position> p) => leacc.Result; internal static readonly PassConditionListPropertyResult cyi=new();}
  /// <summary>
  /// Calc formula property callback: the result is the formula's own folded nodes, cfacc.Result.
  /// The context, property, identifier and positions are accepted only to match the fold's
  /// signature and add no nodes. No state is kept, so the one static instance can be shared by
  /// every call.
  /// </summary>
  [Serializable]
  internal sealed class PassCalcFormulaResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<CalcFormula,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassCalcFormulaResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier k, Folded<CalcFormula,IEnumerable<PositionalNode>> cfacc, ImmutableArray<Position> p) => cfacc.Result; internal static readonly PassCalcFormulaResult cyj=new ();}
  /// <summary>
  /// Field list property callback: it returns the nodes gathered from the identifier list,
  /// fieldsacc.Result. The property's own identifier and positions are dropped, so the property
  /// name adds no node here; any such node has to come from somewhere else in the fold.
  /// </summary>
  [Serializable]
  internal sealed class PassFieldListResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<FSharpList<Identifier>,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassFieldListResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier s, Folded<FSharpList<Identifier>,IEnumerable<PositionalNode>> fieldsacc, ImmutableArray<Position> p) => fieldsacc.Result; internal static readonly PassFieldListResult cyk=new ();}
  /// <summary>
  /// Single identifier property value: it passes idacc.Result through unchanged. Like the other
  /// Pass classes here it keeps no fields, so sharing the static instance between calls is
  /// harmless.
  /// </summary>
  [Serializable]
  internal sealed class PassIdentifierResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Identifier,Folded<Identifier,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassIdentifierResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier s, Folded<Identifier,IEnumerable<PositionalNode>> idacc, ImmutableArray<Position> p) => idacc.Result; internal static readonly PassIdentifierResult cyl=new ();}
  /// <summary>
  /// Procedure-property callback, taken in two stages. It accepts the first five arguments and
  /// returns a ProcedurePropertyContinuation that keeps them until the remaining three arrive. This method itself gathers no
  /// nodes.
  /// </summary>
  [Serializable]
  internal sealed class ProcedurePropertyBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Property,Folded<FSharpList<Annotation>,IEnumerable<PositionalNode>>,Identifier,Folded<ParameterDeclaration,IEnumerable<PositionalNode>>,FSharpFunc<Folded<FSharpOption<ReturnType>,IEnumerable<PositionalNode>>,FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>>,FSharpFunc<ImmutableArray<Position>,IEnumerable<PositionalNode>>>>> {[DebuggerNonUserCode] internal ProcedurePropertyBinder() {} [DebuggerNonUserCode] public override FSharpFunc<Folded<FSharpOption<ReturnType>,IEnumerable<PositionalNode>>,FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>>,FSharpFunc<ImmutableArray<Position>,IEnumerable<PositionalNode>>>> Invoke(SemanticAnalysis.NodePath ctx, Property node, Folded<FSharpList<Annotation>,IEnumerable<PositionalNode>> annosacc, Identifier n, Folded<ParameterDeclaration,IEnumerable<PositionalNode>> paramacc)   => new ProcedurePropertyContinuation(this,ctx,node,annosacc,n,paramacc); internal static readonly ProcedurePropertyBinder cym=new ();}
    /// <summary>
    /// Second stage of the procedure-property callback. It holds the first five arguments given to
    /// ProcedurePropertyBinder and waits for the last three, so a partly applied call can be kept and finished later.
    /// </summary>
    [Serializable]
    internal sealed class ProcedurePropertyContinuation : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>,IEnumerable<PositionalNode>>,Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>> {
      /// <summary>
      /// Captured arguments from ProcedurePropertyBinder. cyn refers back to the ProcedurePropertyBinder that built this instance and is not
      /// read by Invoke.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]       public ProcedurePropertyBinder cyn;      public SemanticAnalysis.NodePath ctx; public Property node; public Folded<FSharpList<Annotation>,IEnumerable<PositionalNode>> annosacc; public Identifier n; public Folded<ParameterDeclaration,IEnumerable<PositionalNode>> paramacc;
        /// <summary>
        /// Copies every captured argument into a public field. A fresh continuation is made on each
        /// ProcedurePropertyBinder call, so two partly applied procedure properties never share
        /// captured state, unlike the stateless singletons around it.
        /// </summary>
        [DebuggerNonUserCode] internal ProcedurePropertyContinuation(ProcedurePropertyBinder owner, SemanticAnalysis.NodePath ctx, Property node, Folded<FSharpList<Annotation>,IEnumerable<PositionalNode>> annosacc, Identifier n, Folded<ParameterDeclaration,IEnumerable<PositionalNode>> paramacc) { cyn=owner; this.ctx=ctx; this.node=node; this.annosacc=annosacc; this.n=n; this.paramacc=paramacc; }
        /// <summary>
        /// Returns the annotation nodes first, then the parameter nodes, then the return type
        /// nodes, then the procedure body nodes. Swapping the Append calls changes the order in
        /// which later checks meet the
        /// nodes.
        /// </summary>
        public override IEnumerable<PositionalNode> Invoke(Folded<FSharpOption<ReturnType>,IEnumerable<PositionalNode>> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>,Statement,ImmutableArray<Position>>,IEnumerable<PositionalNode>> pbacc, ImmutableArray<Position> p)         => SeqModule.Append(SeqModule.Append(SeqModule.Append(annosacc.Result, paramacc.Result), retOpt.Result), pbacc.Result);
    }
  /// <summary>
  /// Property-level callback, one step above the value callbacks: the property node has already
  /// been folded into pacc, so its Result becomes this level's result unchanged. The positions
  /// argument p is ignored, so this level adds no node of its own.
  /// </summary>
  [Serializable]
  internal sealed class PassSinglePropertyResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Property,IEnumerable<PositionalNode>>,ImmutableArray<Position>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassSinglePropertyResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property,IEnumerable<PositionalNode>> pacc, ImmutableArray<Position> p) => pacc.Result; internal static readonly PassSinglePropertyResult cyo=new ();}
  /// <summary>
  /// Joins one table relation's nodes with those of the rest of the list, head first. When the fold
  /// recurses down the list, this keeps source order: with tracc giving [a] and trsacc giving [b,
  /// c], the result is a, b, c. SeqModule.Append builds a lazy concatenation, so neither part is
  /// enumerated here.
  /// </summary>
  [Serializable]
  internal sealed class AppendTableRelationSequence : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<TableRelation,IEnumerable<PositionalNode>>,Folded<FSharpList<TableRelation>,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal AppendTableRelationSequence() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<TableRelation,IEnumerable<PositionalNode>> tracc, Folded<FSharpList<TableRelation>,IEnumerable<PositionalNode>> trsacc) => SeqModule.Append(tracc.Result, trsacc.Result); internal static readonly AppendTableRelationSequence cyp=new ();}
  /// <summary>
  /// Table relation callback with three parts. The result is the nodes of the first condition list
  /// (cacc), then the table or field name (tablefieldacc), then the second condition list (facc).
  /// With cacc giving [c1], tablefieldacc giving [t] and facc giving [f1, f2], the result is c1, t,
  /// f1, f2. Changing the nesting of the Append calls changes this order for every consumer.
  /// </summary>
  [Serializable]
  internal sealed class AppendTableRelationResults : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<FSharpList<Condition>,IEnumerable<PositionalNode>>,Folded<QualifiedName,IEnumerable<PositionalNode>>,Folded<FSharpList<Condition>,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal AppendTableRelationResults() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<FSharpList<Condition>,IEnumerable<PositionalNode>> cacc, Folded<QualifiedName,IEnumerable<PositionalNode>> tablefieldacc, Folded<FSharpList<Condition>,IEnumerable<PositionalNode>> facc) => SeqModule.Append(SeqModule.Append(cacc.Result, tablefieldacc.Result), facc.Result); internal static readonly AppendTableRelationResults cyq=new ();}
  /// <summary>
  /// Same pattern as AppendTableRelationSequence, but for conditions: the head condition's nodes come first, then those of
  /// the rest of the list.
  /// </summary>
  [Serializable]
  internal sealed class AppendConditionSequence : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Condition,IEnumerable<PositionalNode>>,Folded<FSharpList<Condition>,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal AppendConditionSequence() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Condition,IEnumerable<PositionalNode>> cacc, Folded<FSharpList<Condition>,IEnumerable<PositionalNode>> csacc) => SeqModule.Append(cacc.Result, csacc.Result); internal static readonly AppendConditionSequence cyr=new ();}
  /// <summary>
  /// One condition: the field identifier's nodes come before the value expression's nodes. If facc
  /// gives [x] and vacc gives [y, z], the result is x, y, z.
  /// </summary>
  [Serializable]
  internal sealed class AppendConditionResults : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Identifier,IEnumerable<PositionalNode>>,Folded<ConditionExpression,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal AppendConditionResults() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Identifier,IEnumerable<PositionalNode>> facc, Folded<ConditionExpression,IEnumerable<PositionalNode>> vacc) => SeqModule.Append(facc.Result, vacc.Result); internal static readonly AppendConditionResults cys=new ();}
  /// <summary>
  /// Condition whose value is a constant expression. The expression's folded nodes are the whole
  /// result, and the context is unused.
  /// </summary>
  [Serializable]
  internal sealed class PassConditionConstResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Expression,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassConditionConstResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression,IEnumerable<PositionalNode>> eacc) => eacc.Result; internal static readonly PassConditionConstResult cyt=new ();}
  /// <summary>
  /// Condition whose value is a filter expression: it passes feacc.Result through, so every node
  /// from the filter's subtree reaches the caller unchanged.
  /// </summary>
  [Serializable]
  internal sealed class PassConditionFilterResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<FilterExpression,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassConditionFilterResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<FilterExpression,IEnumerable<PositionalNode>> feacc) => feacc.Result; internal static readonly PassConditionFilterResult cyu=new ();}
  /// <summary>
  /// Leaf of the filter expression fold: an atomic filter holds a single expression, and that
  /// expression's nodes are returned as they are.
  /// </summary>
  [Serializable]
  internal sealed class PassAtomicFilterResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Expression,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassAtomicFilterResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath _ctx, Folded<Expression,IEnumerable<PositionalNode>> eacc) => eacc.Result; internal static readonly PassAtomicFilterResult cyv=new ();}
  /// <summary>
  /// Unary filter: the operator arrives as a plain string rather than a Folded value, so it has no
  /// positional node and only the operand's nodes, eacc.Result, are returned.
  /// </summary>
  [Serializable]
  internal sealed class PassUnaryFilterResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,string,Folded<Expression,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassUnaryFilterResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath _ctx, string _op, Folded<Expression,IEnumerable<PositionalNode>> eacc) => eacc.Result; internal static readonly PassUnaryFilterResult cyw=new ();}
  /// <summary>
  /// Range filter with only a lower bound: the single bound expression supplies all of the nodes.
  /// </summary>
  [Serializable]
  internal sealed class PassRangeFromFilterResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Expression,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassRangeFromFilterResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath _ctx, Folded<Expression,IEnumerable<PositionalNode>> eacc) => eacc.Result; internal static readonly PassRangeFromFilterResult cyx=new ();}
  /// <summary>
  /// Binary filter over two simple expressions: the left operand's nodes come first, then the
  /// right's. The operator string is dropped, so for a filter with left [a] and right [b], the
  /// result is a, b with nothing in between.
  /// </summary>
  [Serializable]
  internal sealed class AppendSimpleBinaryFilterResults : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Expression,IEnumerable<PositionalNode>>,string,Folded<Expression,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal AppendSimpleBinaryFilterResults() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath _ctx, Folded<Expression,IEnumerable<PositionalNode>> fe1acc, string _op, Folded<Expression,IEnumerable<PositionalNode>> fe2acc) => SeqModule.Append(fe1acc.Result, fe2acc.Result); internal static readonly AppendSimpleBinaryFilterResults cyy=new ();}
  /// <summary>
  /// Same as AppendSimpleBinaryFilterResults, but for binary filter expressions.
  /// </summary>
  [Serializable]
  internal sealed class AppendCompositeBinaryFilterResults : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<FilterExpression,IEnumerable<PositionalNode>>,string,Folded<FilterExpression,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal AppendCompositeBinaryFilterResults() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath _ctx, Folded<FilterExpression,IEnumerable<PositionalNode>> fe1acc, string _op, Folded<FilterExpression,IEnumerable<PositionalNode>> fe2acc) => SeqModule.Append(fe1acc.Result, fe2acc.Result); internal static readonly AppendCompositeBinaryFilterResults cyz=new ();}
  /// <summary>
  /// Field filter: only the field identifier's nodes are returned. extraOpt is a raw FSharpOption,
  /// not a Folded value, so whatever it holds adds no nodes here, whether it is None or Some.
  /// </summary>
  [Serializable]
  internal sealed class PassFieldFilterResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Identifier,IEnumerable<PositionalNode>>,FSharpOption<FieldFilterExpressionExtra>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal PassFieldFilterResult() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Identifier,IEnumerable<PositionalNode>> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt) => fieldacc.Result; internal static readonly PassFieldFilterResult cza=new ();}
  /// <summary>
  /// Data item and field pair: the data item's nodes come before the field's. If diacc gives [d]
  /// and fieldacc gives [f], the result is d, f.
  /// </summary>
  [Serializable]
  internal sealed class AppendDataItemFieldResults : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,Folded<Identifier,IEnumerable<PositionalNode>>,Folded<Identifier,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerNonUserCode] internal AppendDataItemFieldResults() {} public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folded<Identifier,IEnumerable<PositionalNode>> diacc, Folded<Identifier,IEnumerable<PositionalNode>> fieldacc) => SeqModule.Append(diacc.Result, fieldacc.Result); internal static readonly AppendDataItemFieldResults czb=new ();}
  [Serializable]
  internal sealed partial class AppendCalcFormulaResults : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath,CalcMethod,bool,Folded<QualifiedName,IEnumerable<PositionalNode>>,Folded<FSharpList<Condition>,IEnumerable<PositionalNode>>,IEnumerable<PositionalNode>> {[DebuggerBrowsable(DebuggerBrowsableState.Never)] public IEnumerable<PositionalNode> initial;}
}
