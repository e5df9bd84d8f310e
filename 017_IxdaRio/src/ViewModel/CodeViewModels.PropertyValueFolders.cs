/*
 * Supplies the callbacks that a fold over property syntax calls to build a sequence of Container
 * values, with one class for each kind of property value. Each callback is an F# function object
 * with five parameters: node path, property, key identifier, value and positions. A few callbacks
 * instead return a further one-argument function that takes the positions separately. Callbacks
 * for plain values (integers, booleans, strings, identifier lists, object references) return the
 * sequence they were built with, so those properties leave the accumulated result unchanged.
 * Callbacks for composite values receive a Folded accumulator and return its Result, passing on
 * what the fold already produced for the nested syntax.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.ViewModel {
public static partial class CodeViewModels {
    internal sealed partial class LabelPropertyFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>> {
      /// <summary>
      /// Sequence returned by every closure this folder creates. LabelPropertyClosure reads it
      /// through its parent link when it runs, so assigning a new value here changes what closures
      /// created earlier return.
      /// </summary>
      public System.Collections.Generic.IEnumerable<CodeViewModels.Container> initial;

      /// <summary>
      /// Stores the given sequence without checking or enumerating it. A null argument is kept and
      /// later returned as null.
      /// </summary>
      internal LabelPropertyFolder(System.Collections.Generic.IEnumerable<CodeViewModels.Container> initial)
      {
        this.initial = initial;
      }

        /// <summary>
        /// Takes the first five arguments and returns a closure that captures them and waits for
        /// the positions array. The label text v and its optional attributes are captured but do
        /// not affect the result. Example: Invoke(ctx, node, k, "Caption", None) yields a function
        /// that returns the parent's initial sequence for any positions.
        /// </summary>
        [DebuggerNonUserCode]
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> Invoke(NodePath ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) { return new LabelPropertyClosure(initial, this, ctx, node, k, v, attributes); }
    }
    /// <summary>
    /// One-argument function made by LabelPropertyFolder.Invoke. It holds the five earlier
    /// arguments plus its creating folder, and applying it to a positions array completes the call.
    /// </summary>
    [Serializable]
    internal sealed class LabelPropertyClosure : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        /// <summary>
        /// Hidden from debugger variable views. It holds the sequence passed in when the closure
        /// was made, but Invoke reads the parent's field instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;
        /// <summary>
        /// Link back to the creating folder. Invoke reads the sequence from here, so the result
        /// follows the folder's current initial value, not the value it had at creation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public LabelPropertyFolder parent;
        public NodePath ctx;
        public Property node;
        public Identifier k;
        public string v;
        public FSharpOption<LabelAttributes> attributes;
        /// <summary>
        /// Only assigns fields. No argument is checked, so nulls are stored as given.
        /// </summary>
        [DebuggerNonUserCode]
        internal LabelPropertyClosure(IEnumerable<Container> initial, LabelPropertyFolder parent, NodePath ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) {
            this.initial = initial;
            this.parent = parent;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.v = v;
            this.attributes = attributes;
        }
        /// <summary>
        /// Ignores the positions p and every captured argument, and returns parent.initial as it
        /// stands when this call runs.
        /// </summary>
        public override IEnumerable<Container> Invoke(ImmutableArray<Position> p) { return this.parent.initial; }
    }
    /// <summary>
    /// Callback for a property whose value is a list of optional identifiers. The list and the
    /// positions are not read, so the result is always the sequence given to the constructor.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierOptionListFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        /// <summary>
        /// Set once by the constructor and returned unchanged by every Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;
        [DebuggerNonUserCode]
        internal IdentifierOptionListFolder(IEnumerable<Container> initial) { this.initial = initial; }
        /// <summary>
        /// Returns initial whether vs is empty, holds None entries, or repeats an identifier.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, FSharpList<FSharpOption<Identifier>> vs, ImmutableArray<Position> p) { return initial; }
    }
    /// <summary>
    /// Callback for a property whose value is a list of identifier-equals-string pairs. The result
    /// is the stored sequence, whatever the pairs are.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierEqualsStringListFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;
        [DebuggerNonUserCode]
        internal IdentifierEqualsStringListFolder(IEnumerable<Container> initial) { this.initial = initial; }
        /// <summary>
        /// The pair list iess is not inspected, so adding, removing or duplicating pairs leaves the
        /// result unchanged.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p) { return initial; }
    }
    /// <summary>
    /// Callback for a property whose value is a list of identifier-equals-identifier pairs. It
    /// follows the same rule as the string-pair folder above.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierEqualsIdentifierListFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsIdentifier>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;
        [DebuggerNonUserCode]
        internal IdentifierEqualsIdentifierListFolder(IEnumerable<Container> initial) { this.initial = initial; }
        /// <summary>
        /// Returns the stored sequence reference itself and does not wrap or copy it.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, FSharpList<IdentifierEqualsIdentifier> v, ImmutableArray<Position> p) { return initial; }
    }
    /// <summary>
    /// Callback for an integer-valued property. The number is not read.
    /// </summary>
    [Serializable]
    internal sealed class IntegerPropertyFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, int, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;
        [DebuggerNonUserCode]
        internal IntegerPropertyFolder(IEnumerable<Container> initial) { this.initial = initial; }
        /// <summary>
        /// Example: v = 0, v = -1 and v = int.MaxValue all return the same initial reference. No
        /// arithmetic is done on v, so overflow cannot occur here.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, int v, ImmutableArray<Position> p) { return initial; }
    }
    /// <summary>
    /// Callback for a boolean-valued property. Both true and false give the same result.
    /// </summary>
    [Serializable]
    internal sealed class BooleanPropertyFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, bool, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;
        [DebuggerNonUserCode]
        internal BooleanPropertyFolder(IEnumerable<Container> initial) { this.initial = initial; }
        /// <summary>
        /// Returns initial without looking at v, ctx, node, k or p.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p) { return initial; }
    }
    /// <summary>
    /// Callback for a property that holds one object reference. The reference is not resolved or
    /// read.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferencePropertyFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;
        [DebuggerNonUserCode]
        internal ObjectReferencePropertyFolder(IEnumerable<Container> initial) { this.initial = initial; }
        /// <summary>
        /// Returns the sequence supplied at construction, even when v is null.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p) { return initial; }
    }
    /// <summary>
    /// Callback for a property that holds a list of object references. The list is not walked.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceListFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;
        [DebuggerNonUserCode]
        internal ObjectReferenceListFolder(IEnumerable<Container> initial) { this.initial = initial; }
        /// <summary>
        /// An empty list and a long list produce the same result: the stored initial sequence.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p) { return initial; }
    }
    /// <summary>
    /// Callback for a permission property whose value has already been folded. It holds no state,
    /// so a single shared instance serves all calls.
    /// </summary>
    [Serializable]
    internal sealed class PermissionFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerNonUserCode]
        internal PermissionFolder() { }
        /// <summary>
        /// Returns permacc.Result, the sequence the fold already computed for the permission value.
        /// No initial sequence is combined with it, and ctx, node, k and p are not read.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, Vallavan.Folder.Folded<Permission, IEnumerable<Container>> permacc, ImmutableArray<Position> p) { return permacc.Result; }
        /// <summary>
        /// Shared instance. Since the class has no fields, one object can safely be reused for
        /// every property.
        /// </summary>
        internal static readonly PermissionFolder Instance = new PermissionFolder();
    }
    /// <summary>
    /// Callback for an expression-valued property. It takes the expression's own position epos as
    /// its fifth argument, and the positions array arrives later as a separate one-argument call.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, Vallavan.Syntax.Position, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>> {
        [DebuggerNonUserCode]
        internal ExpressionFolder() { }
        /// <summary>
        /// Builds an ExpressionClosure that captures all five arguments. Nothing from eacc is read
        /// until the closure is applied to a positions array.
        /// </summary>
        [DebuggerNonUserCode]
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> Invoke(NodePath ctx, Property node, Identifier k, Vallavan.Folder.Folded<Expression, IEnumerable<Container>> eacc, Position epos) { return new ExpressionClosure(this, ctx, node, k, eacc, epos); }
        /// <summary>
        /// Stateless shared instance, reused for every expression property.
        /// </summary>
        internal static readonly ExpressionFolder Instance = new ExpressionFolder();
    }
    /// <summary>
    /// Function returned by ExpressionFolder.Invoke. Applying it to positions yields the folded
    /// expression's result.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionClosure : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ExpressionFolder parent;
        public NodePath ctx;
        public Property node;
        public Identifier k;
        /// <summary>
        /// Accumulator whose Result the closure returns. Invoke reads only this captured field.
        /// </summary>
        public Vallavan.Folder.Folded<Expression, IEnumerable<Container>> eacc;
        public Position epos;
        [DebuggerNonUserCode]
        internal ExpressionClosure(ExpressionFolder parent, NodePath ctx, Property node, Identifier k, Vallavan.Folder.Folded<Expression, IEnumerable<Container>> eacc, Position epos) {
            this.parent = parent;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }
        /// <summary>
        /// The result comes from eacc, so the positions array p has no effect: two calls with
        /// different arrays return the same reference.
        /// </summary>
        public override IEnumerable<Container> Invoke(ImmutableArray<Position> p) { return this.eacc.Result; }
    }
    /// <summary>
    /// Separate type with the same signature and behavior as ExpressionFolder. It is paired with
    /// SecondExpressionClosure rather than ExpressionClosure.
    /// </summary>
    [Serializable]
    internal sealed class SecondExpressionFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, Vallavan.Syntax.Position, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>> {
        [DebuggerNonUserCode]
        internal SecondExpressionFolder() { }
        /// <summary>
        /// Captures the five arguments in a SecondExpressionClosure and defers reading eacc until
        /// positions are supplied.
        /// </summary>
        [DebuggerNonUserCode]
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> Invoke(NodePath ctx, Property node, Identifier k, Vallavan.Folder.Folded<Expression, IEnumerable<Container>> eacc, Position epos) { return new SecondExpressionClosure(this, ctx, node, k, eacc, epos); }
        /// <summary>
        /// Stateless shared instance of this second expression callback.
        /// </summary>
        internal static readonly SecondExpressionFolder Instance = new SecondExpressionFolder();
    }
    /// <summary>
    /// Function returned by SecondExpressionFolder.Invoke. Like ExpressionClosure, it yields the
    /// captured accumulator's result once it is given positions.
    /// </summary>
    [Serializable]
    internal sealed class SecondExpressionClosure : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SecondExpressionFolder parent;
        public NodePath ctx;
        public Property node;
        public Identifier k;
        /// <summary>
        /// Accumulator whose Result is returned. The other captured fields do not affect the
        /// outcome.
        /// </summary>
        public Vallavan.Folder.Folded<Expression, IEnumerable<Container>> eacc;
        public Position epos;
        [DebuggerNonUserCode]
        internal SecondExpressionClosure(SecondExpressionFolder parent, NodePath ctx, Property node, Identifier k, Vallavan.Folder.Folded<Expression, IEnumerable<Container>> eacc, Position epos) {
            this.parent = parent;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }
        /// <summary>
        /// Ignores p and returns eacc.Result.
        /// </summary>
        public override IEnumerable<Container> Invoke(ImmutableArray<Position> p) { return this.eacc.Result; }
    }
    /// <summary>
    /// Callback for a property holding a list of table relations that the fold has already
    /// processed. It passes that fold's result on unchanged.
    /// </summary>
    [Serializable]
    internal sealed class TableRelationsFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.TableRelation>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerNonUserCode]
        internal TableRelationsFolder() { }
        /// <summary>
        /// Returns trsacc.Result, so any containers found inside the relations reach the caller. If
        /// the relation list was empty, the result is whatever the fold produced for it.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, Vallavan.Folder.Folded<FSharpList<TableRelation>, IEnumerable<Container>> trsacc, ImmutableArray<Position> p) { return trsacc.Result; }
        /// <summary>
        /// Shared instance; the folder keeps no state between calls.
        /// </summary>
        internal static readonly TableRelationsFolder Instance = new TableRelationsFolder();
    }
    /// <summary>
    /// Callback for a property holding a view expression that has already been folded.
    /// </summary>
    [Serializable]
    internal sealed class ViewExpressionFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.ViewExpression, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerNonUserCode]
        internal ViewExpressionFolder() { }
        /// <summary>
        /// The key parameter is named s here but is treated like k elsewhere and not read. Only
        /// veacc.Result decides the output.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier s, Vallavan.Folder.Folded<ViewExpression, IEnumerable<Container>> veacc, ImmutableArray<Position> p) { return veacc.Result; }
        internal static readonly ViewExpressionFolder Instance = new ViewExpressionFolder();
    }
    /// <summary>
    /// Callback for a property holding a list of order-by expressions that has already been folded.
    /// </summary>
    [Serializable]
    internal sealed class OrderByExpressionsFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.OrderByExpression>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerNonUserCode]
        internal OrderByExpressionsFolder() { }
        /// <summary>
        /// Passes on obesacc.Result unchanged. The order of the expressions matters only as far as
        /// it shaped that result.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier s, Vallavan.Folder.Folded<FSharpList<OrderByExpression>, IEnumerable<Container>> obesacc, ImmutableArray<Position> p) { return obesacc.Result; }
        internal static readonly OrderByExpressionsFolder Instance = new OrderByExpressionsFolder();
    }
    /// <summary>
    /// Callback for a property holding a list of conditions that has already been folded.
    /// </summary>
    [Serializable]
    internal sealed class ConditionsFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Condition>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerNonUserCode]
        internal ConditionsFolder() { }
        /// <summary>
        /// Returns leacc.Result. No filtering or merging with another sequence happens here.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier s, Vallavan.Folder.Folded<FSharpList<Condition>, IEnumerable<Container>> leacc, ImmutableArray<Position> p) { return leacc.Result; }
        internal static readonly ConditionsFolder Instance = new ConditionsFolder();
    }
    /// <summary>
    /// Callback for a calc-formula property whose formula has already been folded.
    /// </summary>
    [Serializable]
    internal sealed class CalcFormulaPropertyFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.CalcFormula, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerNonUserCode]
        internal CalcFormulaPropertyFolder() { }
        /// <summary>
        /// Returns cfacc.Result, the containers gathered from the formula. Path, property, key and
        /// positions are not used.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier k, Vallavan.Folder.Folded<CalcFormula, IEnumerable<Container>> cfacc, ImmutableArray<Position> p) { return cfacc.Result; }
        internal static readonly CalcFormulaPropertyFolder Instance = new CalcFormulaPropertyFolder();
    }
    /// <summary>
    /// Callback for a property holding a list of field identifiers that has already been folded.
    /// </summary>
    [Serializable]
    internal sealed class FieldListFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        [DebuggerNonUserCode]
        internal FieldListFolder() { }
        /// <summary>
        /// Returns fieldsacc.Result, so the output reflects only what the fold produced for the
        /// field list.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Property node, Identifier s, Vallavan.Folder.Folded<FSharpList<Identifier>, IEnumerable<Container>> fieldsacc, ImmutableArray<Position> p) { return fieldsacc.Result; }
        internal static readonly FieldListFolder Instance = new FieldListFolder();
    }
    [Serializable]
    internal sealed partial class IdentifierPropertyFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<CodeViewModels.Container>> {
        /// <summary>
        /// Parameterless constructor that sets no state. This folder's signature takes a Folded
        /// accumulator over a single identifier.
        /// </summary>
        [DebuggerNonUserCode]
        internal IdentifierPropertyFolder() { }
    }
}
}
