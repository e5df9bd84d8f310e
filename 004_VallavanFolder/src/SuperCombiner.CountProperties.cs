/*
 * Integer-valued callbacks for Property syntax nodes, each an F# closure with a shared, stateless
 * Instance where one is declared. Leaf values (strings, string lists, ints, bools, object
 * references and identifier-equals lists) yield 0. Values that arrive as a Folded child return
 * that child's ResultValue unchanged, and the two combining cases add several ResultValues
 * together. Most callbacks take the context, the property node, its key identifier, the value and
 * a positions array in a single call. The factory classes instead bind five arguments and return a
 * second closure that produces the integer once the remaining arguments arrive, so results come
 * only from Folded children and never from the node itself.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    internal sealed partial class PropertyStringListFold : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, FSharpList<string>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        /// <summary>
        /// Takes all five arguments at once through the OptimizedClosures base, so a caller that
        /// supplies the whole argument list does not build intermediate curried closures.
        /// </summary>
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, FSharpList<string> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // A plain string list has no Folded child to forward, so this case yields 0. A
            // property whose value is ["A"; "B"] still returns 0.
            return 0;
        }
        /// <summary>
        /// The class holds no instance fields, so one shared object can serve every call.
        /// </summary>
        internal static readonly PropertyStringListFold Instance = new PropertyStringListFold();
    }

    /// <summary>
    /// Two-stage callback for a string property with optional label attributes. The first Invoke
    /// binds five arguments, and the closure it returns finishes the call once the positions array
    /// arrives. This is why the base is a five-argument closure whose result is itself an
    /// FSharpFunc rather than an int.
    /// </summary>
    [Serializable]
    internal sealed class PropertyStringLabelFactory : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, FSharpOption<Vallavan.Syntax.LabelAttributes>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>
    {
        /// <summary>
        /// Sets no state; instances are expected to come through Instance within the assembly.
        /// </summary>
        internal PropertyStringLabelFactory()
        {
        }
        /// <summary>
        /// Does no arithmetic itself; it only packages the arguments so the positions array can be
        /// applied later, matching the curried result type.
        /// </summary>
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, FSharpOption<Vallavan.Syntax.LabelAttributes> attributes)
        {
            // Passes this as the factory, so the returned closure keeps a reference back to the
            // object that created it.
            return new PropertyStringLabelInvoker(this, ctx, node, k, v, attributes);
        }
        /// <summary>
        /// Although the factory is a singleton, each Invoke still allocates a new
        /// PropertyStringLabelInvoker, because the captured arguments differ from call to call.
        /// </summary>
        internal static readonly PropertyStringLabelFactory Instance = new PropertyStringLabelFactory();
    }

    /// <summary>
    /// Closure produced by PropertyStringLabelFactory that holds the five bound arguments until the
    /// positions array is supplied.
    /// </summary>
    [Serializable]
    internal sealed class PropertyStringLabelInvoker : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        /// <summary>
        /// Hidden from debugger variable windows, so inspecting the closure shows only the captured
        /// arguments.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PropertyStringLabelFactory Factory;
        /// <summary>
        /// Unit carries no information; it is kept so that the captured fields match the factory's
        /// parameter list one for one.
        /// </summary>
        public Unit ctx;
        public Vallavan.Syntax.Property node;
        public Vallavan.Syntax.Identifier Key;
        /// <summary>
        /// Captured string value. The result is fixed at 0 whatever it holds, so an empty or null
        /// string gives the same outcome.
        /// </summary>
        public string Value;
        /// <summary>
        /// None is represented as null for F# options, so a property without label attributes
        /// stores null here.
        /// </summary>
        public FSharpOption<Vallavan.Syntax.LabelAttributes> attributes;
        /// <summary>
        /// Copies each argument into a field without checks, so null references are accepted and
        /// matter only to code that reads the fields later.
        /// </summary>
        internal PropertyStringLabelInvoker(PropertyStringLabelFactory factory, Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier key, string value, FSharpOption<Vallavan.Syntax.LabelAttributes> attributes)
        {
            Factory = factory;
            this.ctx = ctx;
            this.node = node;
            Key = key;
            Value = value;
            this.attributes = attributes;
        }
        /// <summary>
        /// Final stage of the two-stage call: receives the positions array and produces the
        /// integer.
        /// </summary>
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // A string value is a leaf, so this returns 0 for any positions array, label
            // attributes or text captured earlier.
            return 0;
        }
    }

    /// <summary>
    /// Single-stage callback for a property whose value is a folded list of optional identifiers.
    /// The list's own fold has already produced the integer, so this case only forwards it.
    /// </summary>
    [Serializable]
    internal sealed class FoldedIdentifierOptionCountSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal FoldedIdentifierOptionCountSelector()
        {
        }
        /// <summary>
        /// The result depends only on valuesacc. If folding the list yielded 3, this returns 3
        /// whatever the node, key or positions are.
        /// </summary>
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, int> valuesacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return valuesacc.ResultValue;
        }
        internal static readonly FoldedIdentifierOptionCountSelector Instance = new FoldedIdentifierOptionCountSelector();
    }

    /// <summary>
    /// Identifier-equals-string lists arrive as a plain FSharpList rather than a Folded value, so
    /// there is no child result to forward and the case yields 0.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierEqualsStringListSkipper : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.IdentifierEqualsString>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal IdentifierEqualsStringListSkipper()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, FSharpList<Vallavan.Syntax.IdentifierEqualsString> iess, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // The list is not traversed, so an empty list and a list of fifty entries both give 0.
            return 0;
        }
        internal static readonly IdentifierEqualsStringListSkipper Instance = new IdentifierEqualsStringListSkipper();
    }

    /// <summary>
    /// Lists of qualified-name pairs are also plain lists, so this case likewise yields 0 without
    /// walking them.
    /// </summary>
    [Serializable]
    internal sealed class QualifiedNameEqualsListSkipper : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal QualifiedNameEqualsListSkipper()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return 0;
        }
        internal static readonly QualifiedNameEqualsListSkipper Instance = new QualifiedNameEqualsListSkipper();
    }

    /// <summary>
    /// The int v is the property's own literal value, not a fold result, so it is not added. A
    /// property set to 42 still yields 0.
    /// </summary>
    [Serializable]
    internal sealed class IntPropertySkipper : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, int, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal IntPropertySkipper()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, int v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return 0;
        }
        internal static readonly IntPropertySkipper Instance = new IntPropertySkipper();
    }

    /// <summary>
    /// A boolean property yields 0 for both true and false.
    /// </summary>
    [Serializable]
    internal sealed class BoolPropertySkipper : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, bool, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal BoolPropertySkipper()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, bool v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return 0;
        }
        internal static readonly BoolPropertySkipper Instance = new BoolPropertySkipper();
    }

    /// <summary>
    /// A single object reference yields 0; the reference is not followed to whatever it names.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferencePropertySkipper : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal ObjectReferencePropertySkipper()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Syntax.ObjectReference v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return 0;
        }
        internal static readonly ObjectReferencePropertySkipper Instance = new ObjectReferencePropertySkipper();
    }

    /// <summary>
    /// A list of object references yields 0 regardless of its length, including when it is empty.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceListSkipper : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.ObjectReference>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal ObjectReferenceListSkipper()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, FSharpList<Vallavan.Syntax.ObjectReference> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return 0;
        }
        internal static readonly ObjectReferenceListSkipper Instance = new ObjectReferenceListSkipper();
    }

    /// <summary>
    /// The permission value arrives already folded, so its ResultValue is forwarded without adding
    /// anything for the property itself.
    /// </summary>
    [Serializable]
    internal sealed class PermissionFoldSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Permission, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal PermissionFoldSelector()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Vallavan.Syntax.Permission, int> permacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // If the permission fold produced 2, this returns 2.
            return permacc.ResultValue;
        }
        internal static readonly PermissionFoldSelector Instance = new PermissionFoldSelector();
    }

    /// <summary>
    /// Two-stage callback for an expression-valued property. The first stage binds the expression's
    /// Folded result together with its own position. The returned ExpressionFoldPositionInvoker
    /// yields the expression's ResultValue once the positions array arrives.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionFoldPositionFactory : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Expression, int>, Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>
    {
        internal ExpressionFoldPositionFactory()
        {
        }
        /// <summary>
        /// The fifth argument is a single Position (epos) rather than the positions array, which is
        /// why a second stage is needed to receive the array.
        /// </summary>
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Vallavan.Syntax.Expression, int> eacc, Vallavan.Syntax.Position epos)
        {
            // Allocates a new closure on each call that captures all five arguments, together with
            // this factory.
            return new ExpressionFoldPositionInvoker(this, ctx, node, k, eacc, epos);
        }
        internal static readonly ExpressionFoldPositionFactory Instance = new ExpressionFoldPositionFactory();
    }

    /// <summary>
    /// Holds one bound expression fold and its position; its result is always eacc.ResultValue.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionFoldPositionInvoker : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ExpressionFoldPositionFactory Factory;
        public Unit ctx;
        public Vallavan.Syntax.Property node;
        public Vallavan.Syntax.Identifier k;
        /// <summary>
        /// The captured expression fold; it is the only field the result is drawn from.
        /// </summary>
        public Folded<Vallavan.Syntax.Expression, int> eacc;
        /// <summary>
        /// Position of the expression itself, kept separately from the positions array passed to
        /// Invoke.
        /// </summary>
        public Vallavan.Syntax.Position epos;
        internal ExpressionFoldPositionInvoker(ExpressionFoldPositionFactory factory, Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Vallavan.Syntax.Expression, int> eacc, Vallavan.Syntax.Position epos)
        {
            Factory = factory;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // If the expression fold produced 5, this returns 5 for any positions array. p is
            // never accessed, so even a default ImmutableArray passed here causes no exception.
            return eacc.ResultValue;
        }
    }

    /// <summary>
    /// Same signature and the same result as ExpressionFoldPositionFactory; it differs only in the
    /// closure type it creates, so the two cases remain distinguishable by type.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionFoldPositionCachedFactory : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Expression, int>, Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>
    {
        internal ExpressionFoldPositionCachedFactory()
        {
        }
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Vallavan.Syntax.Expression, int> eacc, Vallavan.Syntax.Position epos)
        {
            // Builds an ExpressionFoldPositionCachedInvoker rather than an
            // ExpressionFoldPositionInvoker; otherwise this mirrors the other factory.
            return new ExpressionFoldPositionCachedInvoker(this, ctx, node, k, eacc, epos);
        }
        internal static readonly ExpressionFoldPositionCachedFactory Instance = new ExpressionFoldPositionCachedFactory();
    }

    /// <summary>
    /// Captures the same five values as ExpressionFoldPositionInvoker and, like it, returns
    /// eacc.ResultValue.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionFoldPositionCachedInvoker : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ExpressionFoldPositionCachedFactory Factory;
        public Unit ctx;
        public Vallavan.Syntax.Property node;
        public Vallavan.Syntax.Identifier k;
        public Folded<Vallavan.Syntax.Expression, int> eacc;
        public Vallavan.Syntax.Position epos;
        internal ExpressionFoldPositionCachedInvoker(ExpressionFoldPositionCachedFactory factory, Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Vallavan.Syntax.Expression, int> eacc, Vallavan.Syntax.Position epos)
        {
            Factory = factory;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // The positions array has no effect; the integer comes from the expression fold bound
            // in the first stage.
            return eacc.ResultValue;
        }
    }

    /// <summary>
    /// A list of table relations arrives already folded, so its ResultValue is forwarded as the
    /// property's result.
    /// </summary>
    [Serializable]
    internal sealed class TableRelationListFoldSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<Vallavan.Syntax.TableRelation>, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal TableRelationListFoldSelector()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<FSharpList<Vallavan.Syntax.TableRelation>, int> trsacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // If the list fold produced 4, the property also yields 4.
            return trsacc.ResultValue;
        }
        internal static readonly TableRelationListFoldSelector Instance = new TableRelationListFoldSelector();
    }

    /// <summary>
    /// The view expression arrives already folded, so its ResultValue is forwarded. The key
    /// parameter is named s here, but it plays the same role as k elsewhere.
    /// </summary>
    [Serializable]
    internal sealed class ViewExpressionFoldSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.ViewExpression, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal ViewExpressionFoldSelector()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<Vallavan.Syntax.ViewExpression, int> veacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return veacc.ResultValue;
        }
        internal static readonly ViewExpressionFoldSelector Instance = new ViewExpressionFoldSelector();
    }

    /// <summary>
    /// A folded list of order-by expressions is forwarded unchanged; an empty list contributes
    /// whatever its fold returned.
    /// </summary>
    [Serializable]
    internal sealed class OrderByFoldSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal OrderByFoldSelector()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, int> obesacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return obesacc.ResultValue;
        }
        internal static readonly OrderByFoldSelector Instance = new OrderByFoldSelector();
    }

    /// <summary>
    /// A folded list of conditions is forwarded unchanged, following the same pattern as the other
    /// selectors.
    /// </summary>
    [Serializable]
    internal sealed class ConditionListFoldSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<Vallavan.Syntax.Condition>, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal ConditionListFoldSelector()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<FSharpList<Vallavan.Syntax.Condition>, int> leacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return leacc.ResultValue;
        }
        internal static readonly ConditionListFoldSelector Instance = new ConditionListFoldSelector();
    }

    /// <summary>
    /// A folded calc formula is forwarded unchanged as the property's result.
    /// </summary>
    [Serializable]
    internal sealed class CalcFormulaFoldSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.CalcFormula, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal CalcFormulaFoldSelector()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Vallavan.Syntax.CalcFormula, int> cfacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return cfacc.ResultValue;
        }
        internal static readonly CalcFormulaFoldSelector Instance = new CalcFormulaFoldSelector();
    }

    /// <summary>
    /// A folded list of identifiers is forwarded unchanged as the property's result.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListFoldSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<Vallavan.Syntax.Identifier>, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal IdentifierListFoldSelector()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<FSharpList<Vallavan.Syntax.Identifier>, int> fieldsacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return fieldsacc.ResultValue;
        }
        internal static readonly IdentifierListFoldSelector Instance = new IdentifierListFoldSelector();
    }

    /// <summary>
    /// A single folded identifier is forwarded unchanged as the property's result.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierFoldSelector : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Identifier, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal IdentifierFoldSelector()
        {
        }
        public override int Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<Vallavan.Syntax.Identifier, int> idacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return idacc.ResultValue;
        }
        internal static readonly IdentifierFoldSelector Instance = new IdentifierFoldSelector();
    }

    /// <summary>
    /// Two-stage callback for a property that carries annotations, a name, a parameter declaration,
    /// an optional return type and a body. The body is a tuple of optional variable declarations, a
    /// statement and positions. The first stage binds five arguments, and the returned
    /// AnnotationParameterFoldInvoker takes the remaining three.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationParameterFoldFactory : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Folded<FSharpList<Vallavan.Syntax.Annotation>, int>, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.ParameterDeclaration, int>, FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, int>, FSharpFunc<Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, int>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>>>
    {
        internal AnnotationParameterFoldFactory()
        {
        }
        /// <summary>
        /// The nested result type reads as return-type fold, then body fold, then positions, then
        /// int: this is the curried shape of the three arguments still to come.
        /// </summary>
        public override FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, int>, FSharpFunc<Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, int>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>> Invoke(Unit ctx, Vallavan.Syntax.Property node, Folded<FSharpList<Vallavan.Syntax.Annotation>, int> annosacc, Vallavan.Syntax.Identifier n, Folded<Vallavan.Syntax.ParameterDeclaration, int> paramacc)
        {
            // Hands the bound annotations fold, name and parameter fold to the second stage, which
            // adds them up later.
            return new AnnotationParameterFoldInvoker(this, ctx, node, annosacc, n, paramacc);
        }
        internal static readonly AnnotationParameterFoldFactory Instance = new AnnotationParameterFoldFactory();
    }

    /// <summary>
    /// Derives from the three-argument OptimizedClosures base, so the remaining arguments can be
    /// applied together or one at a time.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationParameterFoldInvoker : OptimizedClosures.FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, int>, Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public AnnotationParameterFoldFactory Factory;
        public Unit ctx;
        public Vallavan.Syntax.Property node;
        public Folded<FSharpList<Vallavan.Syntax.Annotation>, int> annosacc;
        /// <summary>
        /// The identifier bound as n in the factory is stored under this field name.
        /// </summary>
        public Vallavan.Syntax.Identifier Name;
        public Folded<Vallavan.Syntax.ParameterDeclaration, int> paramacc;
        internal AnnotationParameterFoldInvoker(AnnotationParameterFoldFactory factory, Unit ctx, Vallavan.Syntax.Property node, Folded<FSharpList<Vallavan.Syntax.Annotation>, int> annosacc, Vallavan.Syntax.Identifier name, Folded<Vallavan.Syntax.ParameterDeclaration, int> paramacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.node = node;
            this.annosacc = annosacc;
            Name = name;
            this.paramacc = paramacc;
        }
        /// <summary>
        /// The result combines values bound in both stages: two from the first call and one from
        /// this call.
        /// </summary>
        public override int Invoke(Folded<FSharpOption<Vallavan.Syntax.ReturnType>, int> retOpt, Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, int> pbacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // With annotations at 1, parameters at 2 and the body at 4, this returns 7.
            return annosacc.ResultValue + paramacc.ResultValue + pbacc.ResultValue;
        }
    }

    /// <summary>
    /// Callback over a whole Property that is already folded; it takes only the context, the fold
    /// and positions, with no node or key.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFoldSelector2 : OptimizedClosures.FSharpFunc<Unit, Folded<Vallavan.Syntax.Property, int>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
    {
        internal PropertyFoldSelector2()
        {
        }
        public override int Invoke(Unit ctx, Folded<Vallavan.Syntax.Property, int> pacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // Forwards the folded property's integer unchanged.
            return pacc.ResultValue;
        }
        internal static readonly PropertyFoldSelector2 Instance = new PropertyFoldSelector2();
    }

    /// <summary>
    /// Adds the result for a single folded table relation to the result for a folded list of them.
    /// For example, 2 and 3 give 5.
    /// </summary>
    [Serializable]
    internal sealed class TableRelationFoldCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<Vallavan.Syntax.TableRelation, int>, Folded<FSharpList<Vallavan.Syntax.TableRelation>, int>, int>
    {
        internal TableRelationFoldCombiner()
        {
        }
        public override int Invoke(Unit ctx, Folded<Vallavan.Syntax.TableRelation, int> tracc, Folded<FSharpList<Vallavan.Syntax.TableRelation>, int> trsacc)
        {
            // Plain int addition, so the order of the two operands does not change the sum.
            return tracc.ResultValue + trsacc.ResultValue;
        }
        internal static readonly TableRelationFoldCombiner Instance = new TableRelationFoldCombiner();
    }
}
