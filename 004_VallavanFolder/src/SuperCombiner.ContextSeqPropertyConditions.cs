/*
 * Supplies fold callbacks that turn a property and its parts into a sequence of results of type r.
 * Each callback is an F# multi-argument closure whose first argument is a context of type c.
 * Callbacks for number, boolean, reference and reference-list leaves ignore the value and return a
 * sequence fixed when they are built. Callbacks with one folded child return that child's
 * ResultValue unchanged. Combining callbacks join their children's results in a fixed order with
 * lazy Seq.append. Callbacks with more inputs than one optimized closure takes are split: a first
 * closure captures some arguments and returns an instance closure that takes the rest.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;
using System.Collections.Immutable;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    internal sealed partial class ConstantNumberFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, int, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Stores the sequence that every later call of Invoke hands back; no copy is made and
        /// there is no null check.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConstantNumberFolder(global::System.Collections.Generic.IEnumerable<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Ignores ctx, node, the key k, the integer v and the positions p. For example, with
        /// initial holding one element x, a property valued 42 and one valued 0 both fold to that
        /// same sequence containing x.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier k, int v, ImmutableArray<Position> p)
        {
            // Returns the stored reference itself, so every integer leaf folded by this instance
            // shares one sequence object.
            return initial;
        }
    }

    /// <summary>
    /// Boolean counterpart of ConstantNumberFolder: the same constant-result rule, with a bool
    /// value in place of an int.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConstantBoolFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, bool, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Public and not readonly, so code holding the instance can replace the constant result
        /// between calls. The attribute hides it in debugger variable views.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerable<r> initial;

        /// <summary>
        /// Keeps the given sequence as the answer for every boolean leaf this instance folds.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConstantBoolFolder(global::System.Collections.Generic.IEnumerable<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// True and false fold to the same initial sequence, so the boolean has no effect on the
        /// result.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Constant folder for a property whose value is a single ObjectReference.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConstantReferenceFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, ObjectReference, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerable<r> initial;

        /// <summary>
        /// Keeps the sequence returned for every reference leaf.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConstantReferenceFolder(global::System.Collections.Generic.IEnumerable<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The reference v is not inspected, so no results are derived from its target; initial
        /// comes back as is.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Constant folder for a property whose value is a list of ObjectReference; the length of the
    /// list plays no part.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConstantReferenceListFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerable<r> initial;

        /// <summary>
        /// Keeps the sequence returned for every reference-list leaf.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConstantReferenceListFolder(global::System.Collections.Generic.IEnumerable<r> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// An empty FSharpList and a list of three references give the identical result, the stored
        /// initial sequence.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Pass-through for a property whose permission value has already been folded before this
    /// callback runs.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PermissionFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Permission, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Holds no state, so callers use the shared Instance and need not construct new ones.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PermissionFolder()
        {
        }

        /// <summary>
        /// The permission's own folding happens before this call. The key, node and positions do
        /// not change the outcome.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier k, Folded<Permission, global::System.Collections.Generic.IEnumerable<r>> permacc, ImmutableArray<Position> p)
        {
            // The property contributes exactly the permission's results, with nothing added before
            // or after them.
            return permacc.ResultValue;
        }

        /// <summary>
        /// A static field of a generic class exists once per closed c and r pair, so each pair of
        /// type arguments gets its own single shared folder.
        /// </summary>
        internal static readonly PermissionFolder<c, r> Instance = new PermissionFolder<c, r>();
    }

    /// <summary>
    /// First stage of a two-stage callback for an expression-valued property. Context, node, key,
    /// folded expression and expression position arrive here, and the positions array arrives in a
    /// second application.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFolder3<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>>, Position, FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExpressionFolder3()
        {
        }

        /// <summary>
        /// Computes nothing yet. It captures all five arguments in a new closure, and ResultValue
        /// is not read until that closure receives the positions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>> Invoke(c ctx, Property node, Identifier k, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc, Position epos)
        {
            // Allocates a fresh instance on each call, because the instance holds values specific
            // to this call.
            return new ExpressionFolderInstance<c, r>(this, ctx, node, k, eacc, epos);
        }

        /// <summary>
        /// One shared first stage per c and r pair; the state for each call lives in the instances
        /// it creates.
        /// </summary>
        internal static readonly ExpressionFolder3<c, r> Instance = new ExpressionFolder3<c, r>();
    }

    /// <summary>
    /// Second stage of ExpressionFolder3: holds the captured arguments and finishes the fold when
    /// it is given the positions array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFolderInstance<c, r> : FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Back-reference to the first-stage folder that created this closure.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ExpressionFolder3<c, r> OuterFolder;

        /// <summary>
        /// Context captured from the first stage.
        /// </summary>
        public c ctx;

        public Property node;

        /// <summary>
        /// Holds the property key that was passed as k.
        /// </summary>
        public Identifier Name;

        /// <summary>
        /// The folded expression; its ResultValue becomes the final answer.
        /// </summary>
        public Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc;

        /// <summary>
        /// Position of the expression, as passed to the first stage.
        /// </summary>
        public Position epos;

        /// <summary>
        /// Copies each argument into its matching field, with the key going into Name. No checks
        /// are made.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExpressionFolderInstance(ExpressionFolder3<c, r> outer, c ctx, Property node, Identifier k, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc, Position epos)
        {
            OuterFolder = outer;
            this.ctx = ctx;
            this.node = node;
            Name = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// The positions do not affect the result. An empty array and a two-element array both
        /// return eacc.ResultValue.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(ImmutableArray<Position> p)
        {
            return eacc.ResultValue;
        }
    }

    /// <summary>
    /// Has the same two-stage shape and behaviour as ExpressionFolder3, but is a distinct type with
    /// its own shared Instance.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyExpressionFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>>, Position, FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyExpressionFolder()
        {
        }

        /// <summary>
        /// Captures the five arguments in a PropertyExpressionFolderInstance that then waits for
        /// the positions array.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>> Invoke(c ctx, Property node, Identifier k, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc, Position epos)
        {
            return new PropertyExpressionFolderInstance<c, r>(this, ctx, node, k, eacc, epos);
        }

        /// <summary>
        /// Shared first stage for each c and r pair.
        /// </summary>
        internal static readonly PropertyExpressionFolder<c, r> Instance = new PropertyExpressionFolder<c, r>();
    }

    /// <summary>
    /// Second stage paired with PropertyExpressionFolder; it finishes the fold once the positions
    /// arrive.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyExpressionFolderInstance<c, r> : FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Back-reference to the creating PropertyExpressionFolder.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PropertyExpressionFolder<c, r> OuterFolder;

        public c ctx;

        public Property node;

        public Identifier Name;

        /// <summary>
        /// The folded expression whose result is returned when the fold completes.
        /// </summary>
        public Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc;

        public Position epos;

        /// <summary>
        /// Stores each captured argument, with k going into Name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyExpressionFolderInstance(PropertyExpressionFolder<c, r> outer, c ctx, Property node, Identifier k, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc, Position epos)
        {
            OuterFolder = outer;
            this.ctx = ctx;
            this.node = node;
            Name = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// Ignores the positions and returns the captured expression's ResultValue.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(ImmutableArray<Position> p)
        {
            return eacc.ResultValue;
        }
    }

    /// <summary>
    /// Pass-through for a property whose value is a list of table relations that was folded before
    /// this callback runs.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableRelationsFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<TableRelation>, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TableRelationsFolder2()
        {
        }

        /// <summary>
        /// The result does not depend on ctx, node, k or p.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, global::System.Collections.Generic.IEnumerable<r>> trsacc, ImmutableArray<Position> p)
        {
            // Hands back the list's combined results as they are.
            return trsacc.ResultValue;
        }

        internal static readonly TableRelationsFolder2<c, r> Instance = new TableRelationsFolder2<c, r>();
    }

    /// <summary>
    /// Pass-through for a view-expression property. The key is named s here but fills the same slot
    /// as k in the other folders.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewExpressionFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<ViewExpression, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ViewExpressionFolder()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier s, Folded<ViewExpression, global::System.Collections.Generic.IEnumerable<r>> veacc, ImmutableArray<Position> p)
        {
            // The folded view expression's results become the property's results.
            return veacc.ResultValue;
        }

        internal static readonly ViewExpressionFolder<c, r> Instance = new ViewExpressionFolder<c, r>();
    }

    /// <summary>
    /// Pass-through for a property holding a list of order-by expressions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OrderByFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<OrderByExpression>, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal OrderByFolder2()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>, global::System.Collections.Generic.IEnumerable<r>> obesacc, ImmutableArray<Position> p)
        {
            // This step adds no elements, so an empty order-by list yields whatever its fold
            // produced.
            return obesacc.ResultValue;
        }

        internal static readonly OrderByFolder2<c, r> Instance = new OrderByFolder2<c, r>();
    }

    /// <summary>
    /// Pass-through for a property holding a list of conditions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConditionListFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConditionListFolder2()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>> leacc, ImmutableArray<Position> p)
        {
            // Returns the condition list's folded results unchanged.
            return leacc.ResultValue;
        }

        internal static readonly ConditionListFolder2<c, r> Instance = new ConditionListFolder2<c, r>();
    }

    /// <summary>
    /// Pass-through for a property whose value is a calculation formula.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CalcFormulaFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<CalcFormula, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CalcFormulaFolder()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier k, Folded<CalcFormula, global::System.Collections.Generic.IEnumerable<r>> cfacc, ImmutableArray<Position> p)
        {
            // The formula's folded results become the property's results.
            return cfacc.ResultValue;
        }

        internal static readonly CalcFormulaFolder<c, r> Instance = new CalcFormulaFolder<c, r>();
    }

    /// <summary>
    /// Pass-through for a property holding a list of identifiers.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierListFolder6<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<Identifier>, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierListFolder6()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, global::System.Collections.Generic.IEnumerable<r>> fieldsacc, ImmutableArray<Position> p)
        {
            // Returns the identifier list's folded results unchanged.
            return fieldsacc.ResultValue;
        }

        internal static readonly IdentifierListFolder6<c, r> Instance = new IdentifierListFolder6<c, r>();
    }

    /// <summary>
    /// Pass-through for a property holding one identifier.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Identifier, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierFolder2()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Property node, Identifier s, Folded<Identifier, global::System.Collections.Generic.IEnumerable<r>> idacc, ImmutableArray<Position> p)
        {
            // The single identifier's folded results are the property's results.
            return idacc.ResultValue;
        }

        internal static readonly IdentifierFolder2<c, r> Instance = new IdentifierFolder2<c, r>();
    }

    /// <summary>
    /// First stage of the method-declaration callback. It takes the context, node, folded
    /// annotations, method name and folded parameters.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MethodDeclarationFolder<c, r> : OptimizedClosures.FSharpFunc<c, Property, Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>>, Identifier, Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<Folded<FSharpOption<ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<Folded<global::System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MethodDeclarationFolder()
        {
        }

        /// <summary>
        /// Returns a closure curried over the folded return type, the folded body and the
        /// positions. Nothing is appended at this stage.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Folded<FSharpOption<ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<Folded<global::System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>>> Invoke(c ctx, Property node, Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc, Identifier n, Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> paramacc)
        {
            // A new instance is created for each call, since it holds this call's annotations,
            // name and parameters.
            return new MethodDeclarationFolderInstance<c, r>(this, ctx, node, annosacc, n, paramacc);
        }

        /// <summary>
        /// Shared first stage for each c and r pair.
        /// </summary>
        internal static readonly MethodDeclarationFolder<c, r> Instance = new MethodDeclarationFolder<c, r>();
    }

    /// <summary>
    /// Derives from the three-argument optimized closure, so it can be returned where a chain from
    /// return type to body to positions is expected, and it can also be called with all three at
    /// once.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MethodDeclarationFolderInstance<c, r> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, Folded<global::System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public MethodDeclarationFolder<c, r> OuterFolder;

        public c ctx;

        public Property node;

        /// <summary>
        /// Folded annotation results; these are emitted first.
        /// </summary>
        public Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc;

        public Identifier Name;

        /// <summary>
        /// Folded parameter results; these are emitted after the annotations.
        /// </summary>
        public Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> paramacc;

        /// <summary>
        /// Stores the captured arguments, with the method name going into Name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MethodDeclarationFolderInstance(MethodDeclarationFolder<c, r> outer, c ctx, Property node, Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc, Identifier n, Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> paramacc)
        {
            OuterFolder = outer;
            this.ctx = ctx;
            this.node = node;
            this.annosacc = annosacc;
            Name = n;
            this.paramacc = paramacc;
        }

        /// <summary>
        /// Example: annotations [a1], parameters [p1, p2], return type [] and body [s1] enumerate
        /// as a1, p1, p2, s1. Append is lazy, so no child sequence is enumerated until the result
        /// itself is.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Folded<FSharpOption<ReturnType>, global::System.Collections.Generic.IEnumerable<r>> retOpt, Folded<global::System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, global::System.Collections.Generic.IEnumerable<r>> pbacc, ImmutableArray<Position> p)
        {
            // Order matters for consumers that read results positionally: annotation results come
            // first, then parameter results, then return-type results, then body results.
            return Microsoft.FSharp.Collections.SeqModule.Append<r>(Microsoft.FSharp.Collections.SeqModule.Append<r>(Microsoft.FSharp.Collections.SeqModule.Append<r>(annosacc.ResultValue, paramacc.ResultValue), retOpt.ResultValue), pbacc.ResultValue);
        }
    }

    /// <summary>
    /// Turns an already folded Property into its result sequence.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyFolder6<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, global::System.Collections.Generic.IEnumerable<r>>, ImmutableArray<Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyFolder6()
        {
        }

        /// <summary>
        /// Neither ctx nor the positions change the outcome.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Property, global::System.Collections.Generic.IEnumerable<r>> pacc, ImmutableArray<Position> p)
        {
            // Returns the property's folded results as they are.
            return pacc.ResultValue;
        }

        internal static readonly PropertyFolder6<c, r> Instance = new PropertyFolder6<c, r>();
    }

    /// <summary>
    /// Combines one folded table relation with the folded rest of a relation list, putting the head
    /// first.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableRelationAppendFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<TableRelation, global::System.Collections.Generic.IEnumerable<r>>, Folded<FSharpList<TableRelation>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TableRelationAppendFolder()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<TableRelation, global::System.Collections.Generic.IEnumerable<r>> tracc, Folded<FSharpList<TableRelation>, global::System.Collections.Generic.IEnumerable<r>> trsacc)
        {
            // Example: tracc [a] and trsacc [b, c] give a, b, c. An empty head leaves the tail's
            // results alone.
            return Microsoft.FSharp.Collections.SeqModule.Append<r>(tracc.ResultValue, trsacc.ResultValue);
        }

        internal static readonly TableRelationAppendFolder<c, r> Instance = new TableRelationAppendFolder<c, r>();
    }

    /// <summary>
    /// Joins three folded parts in order: the first condition list, the qualified table field name,
    /// then the second condition list.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConditionTableFieldFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>>, Folded<QualifiedName, global::System.Collections.Generic.IEnumerable<r>>, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConditionTableFieldFolder()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>> cacc, Folded<QualifiedName, global::System.Collections.Generic.IEnumerable<r>> tablefieldacc, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>> facc)
        {
            // Example: cacc [c1], tablefieldacc [t] and facc [] yield c1 then t. The inner Append
            // runs first, so the table field's results always sit between the two lists.
            return Microsoft.FSharp.Collections.SeqModule.Append<r>(Microsoft.FSharp.Collections.SeqModule.Append<r>(cacc.ResultValue, tablefieldacc.ResultValue), facc.ResultValue);
        }

        internal static readonly ConditionTableFieldFolder<c, r> Instance = new ConditionTableFieldFolder<c, r>();
    }

    /// <summary>
    /// Combines one folded condition with the folded rest of a condition list, putting the head
    /// first.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConditionAppendFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Condition, global::System.Collections.Generic.IEnumerable<r>>, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConditionAppendFolder()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(c ctx, Folded<Condition, global::System.Collections.Generic.IEnumerable<r>> cacc, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>> csacc)
        {
            // Example: cacc [c] and csacc [d, e] give c, d, e. The combination is lazy, like the
            // other appends.
            return Microsoft.FSharp.Collections.SeqModule.Append<r>(cacc.ResultValue, csacc.ResultValue);
        }

        /// <summary>
        /// Shared combiner for each c and r pair.
        /// </summary>
        internal static readonly ConditionAppendFolder<c, r> Instance = new ConditionAppendFolder<c, r>();
    }

    [global::System.Serializable]
    internal sealed partial class ConditionExpressionFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, global::System.Collections.Generic.IEnumerable<r>>, Folded<ConditionExpression, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// The constructor captures nothing, so instances carry no state of their own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConditionExpressionFolder()
        {
        }
    }
}
