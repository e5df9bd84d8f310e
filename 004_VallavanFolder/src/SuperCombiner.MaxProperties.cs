/*
 * Supplies stateless callbacks for a fold over a Property syntax node, where each callback turns a
 * node and its already folded parts into an int. Every callback receives a unit context, the node
 * or its pieces, children already folded into Folded values, and an ImmutableArray of positions.
 * Two permission or property results merge by keeping the larger one. Parts passed as plain
 * values, such as strings, ints, bools, lists of names or object references, yield 0, while parts
 * passed as one Folded child return that child's ResultValue unchanged. Callbacks that need six
 * arguments return a closure that holds the first five and takes the positions last.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    internal sealed partial class PermissionMaxCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Permission, int>, Folded<Permission, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        /// <summary>
        /// Merges the already folded results of two Permission children into one int, ignoring the
        /// context and the positions.
        /// </summary>
        public override int Invoke(Unit ctx, Folded<Permission, int> p1acc, Folded<Permission, int> p2acc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            // ResultValue is the int the fold already produced for the first child, so nothing is
            // recomputed here.
            int a = p1acc.ResultValue;
            int b = p2acc.ResultValue;
            // Keeps the larger value. For a=3 and b=5 the test is false and 5 is returned; for a=5
            // and b=5 it is also false and b is returned, which is the same value. Negative inputs
            // work the same way, and no arithmetic takes place, so nothing can overflow.
            return (a > b) ? a : b;
        }

        /// <summary>
        /// A single shared instance is enough because the class has no instance fields and the
        /// result depends only on the arguments.
        /// </summary>
        internal static readonly PermissionMaxCombiner Instance = new PermissionMaxCombiner();
    }

    /// <summary>
    /// Callback for a Property that carries a PermissionInfo value; that value arrives as a plain
    /// value rather than a folded child.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyPermissionInfoZeroCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, PermissionInfo, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyPermissionInfoZeroCombiner()
        {
        }

        /// <summary>
        /// Returns 0 whatever node, PermissionInfo or positions are passed, so this part never
        /// raises the result.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, PermissionInfo pi, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Shared singleton; there is no per-call state to keep apart.
        /// </summary>
        internal static readonly PropertyPermissionInfoZeroCombiner Instance = new PropertyPermissionInfoZeroCombiner();
    }

    /// <summary>
    /// Takes only the unit context and yields the int that stands for "nothing", the zero value the
    /// fold starts from.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ZeroCombiner : FSharpFunc<Unit, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ZeroCombiner()
        {
        }

        /// <summary>
        /// Always returns 0. Combined with the max callbacks, this means an empty set of children
        /// folds to 0, and any non-negative child result wins over it.
        /// </summary>
        public override int Invoke(Unit ctx)
        {
            return 0;
        }

        /// <summary>
        /// Reusable instance, since Invoke reads no fields.
        /// </summary>
        internal static readonly ZeroCombiner Instance = new ZeroCombiner();
    }

    /// <summary>
    /// Same merge rule as the permission version, applied to two folded Property results.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyMaxCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, Folded<Property, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyMaxCombiner()
        {
        }

        /// <summary>
        /// Result is max(first, second). For example 2 and 7 give 7, and 4 and 4 give 4. The two
        /// Folded wrappers are only read, never changed.
        /// </summary>
        public override int Invoke(Unit ctx, Folded<Property, int> p1acc, Folded<Property, int> p2acc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            int a = p1acc.ResultValue;
            int b = p2acc.ResultValue;
            return (a > b) ? a : b;
        }

        /// <summary>
        /// Shared singleton for the Property merge.
        /// </summary>
        internal static readonly PropertyMaxCombiner Instance = new PropertyMaxCombiner();
    }

    /// <summary>
    /// Callback for a Property that consists of a key Identifier alone, with no value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierZeroCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierZeroCombiner()
        {
        }

        /// <summary>
        /// Returns 0, so a property made only of a key adds nothing beyond the zero base.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Singleton; the class keeps no state between calls.
        /// </summary>
        internal static readonly PropertyIdentifierZeroCombiner Instance = new PropertyIdentifierZeroCombiner();
    }

    /// <summary>
    /// Callback for a key Identifier paired with a plain string value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierStringZeroCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, string, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierStringZeroCombiner()
        {
        }

        /// <summary>
        /// The string is not folded, so no child result exists to pass on; the result is 0 for any
        /// string, including null or empty.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, string v, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Shared instance of the key-and-string callback.
        /// </summary>
        internal static readonly PropertyIdentifierStringZeroCombiner Instance = new PropertyIdentifierStringZeroCombiner();
    }

    /// <summary>
    /// A second key-and-string callback with the same signature, so it can fill a separate slot of
    /// the same shape.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierStringAltCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, string, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierStringAltCombiner()
        {
        }

        /// <summary>
        /// Behaves exactly like the other string callback: the result is 0 whatever the key, value
        /// and positions.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, string v, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Shared instance of the second string callback.
        /// </summary>
        internal static readonly PropertyIdentifierStringAltCombiner Instance = new PropertyIdentifierStringAltCombiner();
    }

    /// <summary>
    /// Callback for a key paired with an F# list of strings.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierStringListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, FSharpList<string>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierStringListCombiner()
        {
        }

        /// <summary>
        /// Returns 0 for any list, empty or not, because the strings are not folded and no element
        /// is inspected.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, FSharpList<string> v, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Singleton for the string-list case.
        /// </summary>
        internal static readonly PropertyIdentifierStringListCombiner Instance = new PropertyIdentifierStringListCombiner();
    }

    /// <summary>
    /// Callback for a label property: key, string value and optional LabelAttributes, plus
    /// positions. The optimized FSharpFunc base classes accept at most five arguments, so the sixth
    /// one (the positions) has to come from a separate call on the returned closure.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyLabelCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyLabelCombiner()
        {
        }

        /// <summary>
        /// Does no work itself. It captures the five arguments in a PropertyLabelClosure2 and
        /// defers the result until the positions are applied.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int> Invoke(Unit ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) => new PropertyLabelClosure2(this, ctx, node, k, v, attributes);

        /// <summary>
        /// Shared instance; each call still allocates a fresh closure to hold its own arguments.
        /// </summary>
        internal static readonly PropertyLabelCombiner Instance = new PropertyLabelCombiner();
    }

    /// <summary>
    /// Holds the five arguments of one label-property call until the positions arrive.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyLabelClosure2 : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        /// <summary>
        /// Public fields written once in the constructor. Parent is hidden from the debugger view;
        /// the other fields stay visible when the closure is inspected.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PropertyLabelCombiner Parent; public Unit ctx; public Property node; public Identifier Key; public string Value; public FSharpOption<LabelAttributes> attributes;

        /// <summary>
        /// Copies each argument into its field in order, so Invoke sees exactly the values given to
        /// PropertyLabelCombiner.Invoke.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyLabelClosure2(PropertyLabelCombiner _, Unit ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
        {
            this.Parent = _;
            this.ctx = ctx;
            this.node = node;
            this.Key = k;
            this.Value = v;
            this.attributes = attributes;
        }

        /// <summary>
        /// Finishes the curried call once the positions are applied.
        /// </summary>
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
        {
            // Reads every captured value back into a local; none of them affects the result.
            PropertyLabelCombiner __ = this.Parent;
            Unit ctx = this.ctx;
            Property node = this.node;
            Identifier k = this.Key;
            string v = this.Value;
            FSharpOption<LabelAttributes> attributes = this.attributes;
            // Returns 0 for any positions and any captured label, matching the other callbacks
            // that receive plain values.
            return 0;
        }
    }

    /// <summary>
    /// Callback for a key paired with a list of optional identifiers that has already been folded
    /// into one int.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierOptionListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<FSharpOption<Identifier>>, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierOptionListCombiner()
        {
        }

        /// <summary>
        /// The list was folded before this call, so the work here is only to pass the list's result
        /// on.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, Folded<FSharpList<FSharpOption<Identifier>>, int> valuesacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            // Returns the folded list's ResultValue unchanged. If the list folded to 4, this
            // property also yields 4.
            return valuesacc.ResultValue;
        }

        /// <summary>
        /// Shared singleton for the optional-identifier list.
        /// </summary>
        internal static readonly PropertyIdentifierOptionListCombiner Instance = new PropertyIdentifierOptionListCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a list of identifier-equals-string pairs.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierEqualsListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, FSharpList<IdentifierEqualsString>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierEqualsListCombiner()
        {
        }

        /// <summary>
        /// The pairs arrive unfolded, so the result is 0 whatever the list holds, including an
        /// empty list.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Singleton for the identifier-equals list.
        /// </summary>
        internal static readonly PropertyIdentifierEqualsListCombiner Instance = new PropertyIdentifierEqualsListCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a list of qualified-name-equals-qualified-name pairs.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyQualifiedNameEqualsListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyQualifiedNameEqualsListCombiner()
        {
        }

        /// <summary>
        /// Returns 0 for any list, because none of its items is inspected.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, FSharpList<QualifiedNameEqualsQualifiedName> v, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Shared instance for the qualified-name list.
        /// </summary>
        internal static readonly PropertyQualifiedNameEqualsListCombiner Instance = new PropertyQualifiedNameEqualsListCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a plain int value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierIntCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, int, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierIntCombiner()
        {
        }

        /// <summary>
        /// The int value v is not the fold result: 0 is returned even when v is large or negative.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, int v, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Singleton for the int-valued property.
        /// </summary>
        internal static readonly PropertyIdentifierIntCombiner Instance = new PropertyIdentifierIntCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a bool value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierBoolCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, bool, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierBoolCombiner()
        {
        }

        /// <summary>
        /// Returns 0 for both true and false.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, bool v, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Shared instance for the bool-valued property.
        /// </summary>
        internal static readonly PropertyIdentifierBoolCombiner Instance = new PropertyIdentifierBoolCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a single ObjectReference.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyObjectReferenceCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, ObjectReference, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyObjectReferenceCombiner()
        {
        }

        /// <summary>
        /// The reference is a plain value, not a folded child, so the result is 0.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, ObjectReference v, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Singleton for the object-reference property.
        /// </summary>
        internal static readonly PropertyObjectReferenceCombiner Instance = new PropertyObjectReferenceCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a list of ObjectReference values.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyObjectReferenceListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, FSharpList<ObjectReference>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyObjectReferenceListCombiner()
        {
        }

        /// <summary>
        /// Returns 0 regardless of the length of the list, so empty and long lists fold the same
        /// way.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, FSharpList<ObjectReference> v, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return 0;
        }

        /// <summary>
        /// Shared instance for the reference-list property.
        /// </summary>
        internal static readonly PropertyObjectReferenceListCombiner Instance = new PropertyObjectReferenceListCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a Permission that was already folded, which can come from
    /// PermissionMaxCombiner.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyPermissionCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<Permission, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyPermissionCombiner()
        {
        }

        /// <summary>
        /// Passes the permission's folded int through, so a permission that folded to 3 makes this
        /// property yield 3.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, Folded<Permission, int> permacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return permacc.ResultValue;
        }

        /// <summary>
        /// Singleton for the permission property.
        /// </summary>
        internal static readonly PropertyPermissionCombiner Instance = new PropertyPermissionCombiner();
    }

    /// <summary>
    /// Callback for a key, a folded Expression and that expression's own Position. With the
    /// positions array this makes six arguments, beyond the five-argument limit of the optimized
    /// base, so the positions come last through a returned closure.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyExpressionCombiner2 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<Expression, int>, Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyExpressionCombiner2()
        {
        }

        /// <summary>
        /// Only captures its arguments in a PropertyExpressionClosure; the fold applies the
        /// positions to that closure afterwards.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int> Invoke(Unit ctx, Property node, Identifier k, Folded<Expression, int> eacc, Position epos) => new PropertyExpressionClosure(this, ctx, node, k, eacc, epos);

        /// <summary>
        /// Shared instance; each call still allocates a new closure.
        /// </summary>
        internal static readonly PropertyExpressionCombiner2 Instance = new PropertyExpressionCombiner2();
    }

    /// <summary>
    /// Holds one expression-property call until the positions are supplied.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyExpressionClosure : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        /// <summary>
        /// Fields are set once by the constructor and then only read by Invoke.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PropertyExpressionCombiner2 Parent; public Unit ctx; public Property node; public Identifier k; public Folded<Expression, int> eacc; public Position epos;

        /// <summary>
        /// Stores each argument under its own field; Position epos is kept even though the result
        /// does not depend on it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyExpressionClosure(PropertyExpressionCombiner2 _, Unit ctx, Property node, Identifier k, Folded<Expression, int> eacc, Position epos)
        {
            this.Parent = _;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// Completes the call for any positions array.
        /// </summary>
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
        {
            // Loads every captured value into a local; only eacc affects the result.
            PropertyExpressionCombiner2 __ = this.Parent;
            Unit ctx = this.ctx;
            Property node = this.node;
            Identifier k = this.k;
            Folded<Expression, int> eacc = this.eacc;
            Position epos = this.epos;
            // Returns the expression's folded int. If eacc folded to 6, the property yields 6 for
            // any positions passed.
            return eacc.ResultValue;
        }
    }

    /// <summary>
    /// Same signature and behaviour as PropertyExpressionCombiner2, so a second slot of this shape
    /// gets its own callback and closure type.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyExpressionAltCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<Expression, int>, Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyExpressionAltCombiner()
        {
        }

        /// <summary>
        /// Captures the five arguments in a PropertyExpressionAltClosure and leaves the positions
        /// for a later call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int> Invoke(Unit ctx, Property node, Identifier k, Folded<Expression, int> eacc, Position epos) => new PropertyExpressionAltClosure(this, ctx, node, k, eacc, epos);

        /// <summary>
        /// Shared singleton for the second expression callback.
        /// </summary>
        internal static readonly PropertyExpressionAltCombiner Instance = new PropertyExpressionAltCombiner();
    }

    /// <summary>
    /// Closure for the second expression callback; it mirrors PropertyExpressionClosure field for
    /// field.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyExpressionAltClosure : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        /// <summary>
        /// Public fields filled once by the constructor below.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PropertyExpressionAltCombiner Parent; public Unit ctx; public Property node; public Identifier k; public Folded<Expression, int> eacc; public Position epos;

        /// <summary>
        /// Records each argument in order so that Invoke sees the values of the original call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyExpressionAltClosure(PropertyExpressionAltCombiner _, Unit ctx, Property node, Identifier k, Folded<Expression, int> eacc, Position epos)
        {
            this.Parent = _;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// Finishes the curried call; the result does not depend on the positions passed here.
        /// </summary>
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
        {
            // Reads every captured field; only eacc affects the result.
            PropertyExpressionAltCombiner __ = this.Parent;
            Unit ctx = this.ctx;
            Property node = this.node;
            Identifier k = this.k;
            Folded<Expression, int> eacc = this.eacc;
            Position epos = this.epos;
            // Passes the folded expression result through unchanged.
            return eacc.ResultValue;
        }
    }

    /// <summary>
    /// Callback for a key paired with a list of table relations, already folded into one int.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyTableRelationListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<TableRelation>, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyTableRelationListCombiner()
        {
        }

        /// <summary>
        /// The whole list was folded before this call, so its single result is the answer here.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, int> trsacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            // For a list that folded to 0, for instance an empty one under the zero base, the
            // property also yields 0.
            return trsacc.ResultValue;
        }

        /// <summary>
        /// Singleton for the table-relation list.
        /// </summary>
        internal static readonly PropertyTableRelationListCombiner Instance = new PropertyTableRelationListCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a folded view expression.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyViewExpressionCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<ViewExpression, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyViewExpressionCombiner()
        {
        }

        /// <summary>
        /// Returns the view expression's folded int, ignoring the key s and the positions.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier s, Folded<ViewExpression, int> veacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return veacc.ResultValue;
        }

        /// <summary>
        /// Shared instance for the view-expression property.
        /// </summary>
        internal static readonly PropertyViewExpressionCombiner Instance = new PropertyViewExpressionCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a folded list of order-by expressions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyOrderByListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<OrderByExpression>, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyOrderByListCombiner()
        {
        }

        /// <summary>
        /// Passes the list's single folded result through unchanged.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>, int> obesacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return obesacc.ResultValue;
        }

        /// <summary>
        /// Singleton for the order-by list.
        /// </summary>
        internal static readonly PropertyOrderByListCombiner Instance = new PropertyOrderByListCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a folded list of conditions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyConditionListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<Condition>, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyConditionListCombiner()
        {
        }

        /// <summary>
        /// The conditions were merged into one int earlier; this step only forwards that int.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier s, Folded<FSharpList<Condition>, int> leacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return leacc.ResultValue;
        }

        /// <summary>
        /// Shared instance for the condition list.
        /// </summary>
        internal static readonly PropertyConditionListCombiner Instance = new PropertyConditionListCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a folded CalcFormula.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyCalcFormulaCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<CalcFormula, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyCalcFormulaCombiner()
        {
        }

        /// <summary>
        /// The formula's folded int becomes the property's result; the key and the positions play
        /// no part.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier k, Folded<CalcFormula, int> cfacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return cfacc.ResultValue;
        }

        /// <summary>
        /// Singleton for the calc-formula property.
        /// </summary>
        internal static readonly PropertyCalcFormulaCombiner Instance = new PropertyCalcFormulaCombiner();
    }

    /// <summary>
    /// Callback for a key paired with a folded list of identifiers.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierListCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<Identifier>, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierListCombiner()
        {
        }

        /// <summary>
        /// Forwards the folded list result, so a list that folded to 2 makes this property yield 2.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, int> fieldsacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return fieldsacc.ResultValue;
        }

        /// <summary>
        /// Shared instance for the identifier list.
        /// </summary>
        internal static readonly PropertyIdentifierListCombiner Instance = new PropertyIdentifierListCombiner();
    }

    /// <summary>
    /// Callback for a key paired with one folded Identifier rather than a list.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierCombiner2 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<Identifier, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierCombiner2()
        {
        }

        /// <summary>
        /// Returns the folded identifier's ResultValue unchanged.
        /// </summary>
        public override int Invoke(Unit ctx, Property node, Identifier s, Folded<Identifier, int> idacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return idacc.ResultValue;
        }

        /// <summary>
        /// Singleton for the single-identifier property.
        /// </summary>
        internal static readonly PropertyIdentifierCombiner2 Instance = new PropertyIdentifierCombiner2();
    }

    [global::System.Serializable]
    internal sealed partial class PropertyDeclarationCombiner : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Folded<FSharpList<Annotation>, int>, Identifier, Folded<ParameterDeclaration, int>, FSharpFunc<Folded<FSharpOption<ReturnType>, int>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, System.Collections.Immutable.ImmutableArray<Position>>, int>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>>>>
    {
        /// <summary>
        /// The declaration callback takes context, property, folded annotations, an identifier and
        /// a folded parameter declaration, then returns a chain of one-argument functions. That
        /// chain takes the folded optional return type, then the folded tuple of optional variable
        /// declarations, statement and positions, then the positions array, and finally yields the
        /// int.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyDeclarationCombiner()
        {
        }
    }
}
