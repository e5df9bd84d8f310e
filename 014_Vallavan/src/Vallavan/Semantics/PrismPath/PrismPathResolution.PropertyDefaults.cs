/*
 * Provides no-op and pass-through handlers for property callbacks, each a stateless F# function
 * object exposed through a static Instance singleton. Every handler takes the NodePath context,
 * the Property node, the key identifier, a value or a Folded accumulator for that value, and
 * position data. The Ignore handlers return null, which is how F# represents unit, whatever inputs
 * they get. The Pass handlers return the Result held by the Folded accumulator they are given, so
 * the child's outcome becomes the property's outcome unchanged. IgnoreLabelValue, PassExpression
 * and PassOtherExpression take five arguments and return a second function over the positions
 * array, built as a small object that stores the first five.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Folder;
using Vallavan.Semantics;
using Identifier = Vallavan.Syntax.Identifier;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace Vallavan.Semantics.PrismPath
{
    // RequireQualifiedAccess stands on the PrismPathResolution.LocalAndAsyncResolution.cs half
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class PrismPathResolution
    {
        internal sealed partial class IgnorePropertyPair : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Both property accumulators, the context and the positions are disregarded; returning
            /// null hands the caller the unit value.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Folded<Property, Unit> p1acc, Folded<Property, Unit> p2acc, ImmutableArray<Position> p)
            {
                return null;
            }

            /// <summary>
            /// The class carries no fields, so this one shared object can serve every call.
            /// </summary>
            internal static readonly IgnorePropertyPair Instance = new IgnorePropertyPair();
        }

        /// <summary>
        /// Handles a bare key with no value; like the other Ignore handlers it yields unit for any
        /// input.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreKey : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, ImmutableArray<Position>, Unit>
        {
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, ImmutableArray<Position> p)
            {
                return null;
            }

            /// <summary>
            /// Stateless singleton, shared by every caller.
            /// </summary>
            internal static readonly IgnoreKey Instance = new IgnoreKey();
        }

        [Serializable]
        internal sealed class IgnoreStringValue : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, string, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// The string value is not inspected, so an empty or null string gives the same unit
            /// result.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, string v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreStringValue Instance = new IgnoreStringValue();
        }

        [Serializable]
        internal sealed class IgnoreTextValue : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, string, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Same signature as IgnoreStringValue, but it is a separate type with its own
            /// instance.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, string v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreTextValue Instance = new IgnoreTextValue();
        }

        [Serializable]
        internal sealed class IgnoreStringListValue : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<string>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// The list may be empty or long; the result is unit either way.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreStringListValue Instance = new IgnoreStringListValue();
        }

        /// <summary>
        /// This signature has six inputs in curried form: OptimizedClosures.FSharpFunc accepts at
        /// most five arguments in one call, so the positions arrive in a second call on the
        /// function returned here.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreLabelValue : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(NodePath ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
            {
                // A new object is created per call because it stores that call's arguments for the
                // second stage.
                return new IgnoreLabelValueAtPositions(this, ctx, node, k, v, attributes);
            }

            internal static readonly IgnoreLabelValue Instance = new IgnoreLabelValue();
        }

        /// <summary>
        /// Second stage of IgnoreLabelValue: a one-argument F# function over the positions array.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreLabelValueAtPositions : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Reference back to the IgnoreLabelValue instance that created this object.
            /// </summary>
            public IgnoreLabelValue Owner;
            public NodePath ctx;
            public Property node;
            public Identifier k;
            public string v;
            public FSharpOption<LabelAttributes> attributes;

            /// <summary>
            /// Stores every first-stage argument, including the optional label attributes, so they
            /// are held until the positions call.
            /// </summary>
            internal IgnoreLabelValueAtPositions(IgnoreLabelValue owner, NodePath ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
            {
                Owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.v = v;
                this.attributes = attributes;
            }

            /// <summary>
            /// Yields unit for any positions array, empty or not.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed class IgnoreOptionalIdentifierList : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Each list entry is an optional identifier; none of them, present or absent, changes
            /// the unit result.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, FSharpList<FSharpOption<Identifier>> vs, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreOptionalIdentifierList Instance = new IgnoreOptionalIdentifierList();
        }

        [Serializable]
        internal sealed class IgnoreIdentifierEqualsStringList : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// The key/value pairs in the list are not examined.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreIdentifierEqualsStringList Instance = new IgnoreIdentifierEqualsStringList();
        }

        [Serializable]
        internal sealed class IgnoreQualifiedNameMappingList : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Qualified-name mappings are passed in as a list and not examined; the result is
            /// unit.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, FSharpList<QualifiedNameEqualsQualifiedName> v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreQualifiedNameMappingList Instance = new IgnoreQualifiedNameMappingList();
        }

        [Serializable]
        internal sealed class IgnoreIntValue : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, int, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Any integer, including zero or negative values, gives the same unit result.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, int v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreIntValue Instance = new IgnoreIntValue();
        }

        [Serializable]
        internal sealed class IgnoreBoolValue : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, bool, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// True and false are treated alike.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreBoolValue Instance = new IgnoreBoolValue();
        }

        [Serializable]
        internal sealed class IgnoreObjectReference : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, ObjectReference, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// A single object reference is accepted and not resolved here.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreObjectReference Instance = new IgnoreObjectReference();
        }

        [Serializable]
        internal sealed class IgnoreObjectReferenceList : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Counterpart of IgnoreObjectReference for a list of references; an empty list behaves
            /// the same.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IgnoreObjectReferenceList Instance = new IgnoreObjectReferenceList();
        }

        /// <summary>
        /// First of the Pass handlers: unlike the Ignore handlers it receives a Folded accumulator
        /// instead of a raw value.
        /// </summary>
        [Serializable]
        internal sealed class PassPermission : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Permission, Unit>, ImmutableArray<Position>, Unit>
        {
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, Folded<Permission, Unit> permacc, ImmutableArray<Position> p)
            {
                // The property's result is exactly the Result the permission accumulator holds;
                // nothing is added or combined.
                return permacc.Result;
            }

            internal static readonly PassPermission Instance = new PassPermission();
        }

        /// <summary>
        /// Six inputs again: the expression accumulator plus its own Position fill the
        /// five-argument limit, so the positions array comes in a second call.
        /// </summary>
        [Serializable]
        internal sealed class PassExpression : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Expression, Unit>, Position, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(NodePath ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
            {
                // Captures this call's arguments, including the accumulator whose Result the
                // second stage returns.
                return new PassExpressionAtPositions(this, ctx, node, k, eacc, epos);
            }

            internal static readonly PassExpression Instance = new PassExpression();
        }

        /// <summary>
        /// Second stage of PassExpression, holding the first-stage arguments as public fields.
        /// </summary>
        [Serializable]
        internal sealed class PassExpressionAtPositions : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            public PassExpression Owner;
            public NodePath ctx;
            public Property node;
            public Identifier k;
            /// <summary>
            /// The accumulator whose Result is returned when the positions arrive.
            /// </summary>
            public Folded<Expression, Unit> eacc;
            /// <summary>
            /// Position of the expression itself, distinct from the positions array passed to
            /// Invoke.
            /// </summary>
            public Position epos;

            /// <summary>
            /// Copies each argument into its field so the later call can reach the accumulator.
            /// </summary>
            internal PassExpressionAtPositions(PassExpression owner, NodePath ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
            {
                Owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.eacc = eacc;
                this.epos = epos;
            }

            /// <summary>
            /// Returns eacc.Result whatever the positions array holds; for example, an empty array
            /// and a two-element array give the same result.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return eacc.Result;
            }
        }

        /// <summary>
        /// Same shape and behaviour as PassExpression, but a distinct type and instance.
        /// </summary>
        [Serializable]
        internal sealed class PassOtherExpression : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Expression, Unit>, Position, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(NodePath ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
            {
                // Builds a PassOtherExpressionAtPositions, not a PassExpressionAtPositions, so the
                // two stages stay paired by type.
                return new PassOtherExpressionAtPositions(this, ctx, node, k, eacc, epos);
            }

            internal static readonly PassOtherExpression Instance = new PassOtherExpression();
        }

        /// <summary>
        /// Second stage of PassOtherExpression; stores the same six values as
        /// PassExpressionAtPositions.
        /// </summary>
        [Serializable]
        internal sealed class PassOtherExpressionAtPositions : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            public PassOtherExpression Owner;
            public NodePath ctx;
            public Property node;
            public Identifier k;
            public Folded<Expression, Unit> eacc;
            public Position epos;

            /// <summary>
            /// Stores the first-stage arguments for the positions call.
            /// </summary>
            internal PassOtherExpressionAtPositions(PassOtherExpression owner, NodePath ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
            {
                Owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.eacc = eacc;
                this.epos = epos;
            }

            /// <summary>
            /// Like PassExpressionAtPositions, the positions array does not affect the returned
            /// Result.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return eacc.Result;
            }
        }

        [Serializable]
        internal sealed class PassTableRelations : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<TableRelation>, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Passes through the Result of the folded table-relation list; an empty list is still
            /// handled by that accumulator, not here.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, Unit> trsacc, ImmutableArray<Position> p)
            {
                return trsacc.Result;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly PassTableRelations Instance = new PassTableRelations();
        }

        [Serializable]
        internal sealed class PassViewExpression : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<ViewExpression, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// The key parameter is named s here but sits in the same slot as k in the other
            /// handlers.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier s, Folded<ViewExpression, Unit> veacc, ImmutableArray<Position> p)
            {
                return veacc.Result;
            }

            internal static readonly PassViewExpression Instance = new PassViewExpression();
        }

        [Serializable]
        internal sealed class PassOrderByExpressions : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<OrderByExpression>, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Forwards the Result of the accumulator for the order-by list.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>, Unit> obesacc, ImmutableArray<Position> p)
            {
                return obesacc.Result;
            }

            internal static readonly PassOrderByExpressions Instance = new PassOrderByExpressions();
        }

        [Serializable]
        internal sealed class PassConditions : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<Condition>, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Forwards the Result of the accumulator for the condition list.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier s, Folded<FSharpList<Condition>, Unit> leacc, ImmutableArray<Position> p)
            {
                return leacc.Result;
            }

            internal static readonly PassConditions Instance = new PassConditions();
        }

        [Serializable]
        internal sealed class PassCalcFormula : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<CalcFormula, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// The calculation formula's folded Result becomes the property's result.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier k, Folded<CalcFormula, Unit> cfacc, ImmutableArray<Position> p)
            {
                return cfacc.Result;
            }

            internal static readonly PassCalcFormula Instance = new PassCalcFormula();
        }

        [Serializable]
        internal sealed class PassFieldList : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<Identifier>, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Forwards the Result folded over the field identifier list.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, Unit> fieldsacc, ImmutableArray<Position> p)
            {
                return fieldsacc.Result;
            }

            internal static readonly PassFieldList Instance = new PassFieldList();
        }

        [Serializable]
        internal sealed class PassIdentifier : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Identifier, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Forwards the Result folded from a single identifier value.
            /// </summary>
            public override Unit Invoke(NodePath ctx, Property node, Identifier s, Folded<Identifier, Unit> idacc, ImmutableArray<Position> p)
            {
                return idacc.Result;
            }

            /// <summary>
            /// Shared stateless instance, like each other handler's Instance.
            /// </summary>
            internal static readonly PassIdentifier Instance = new PassIdentifier();
        }
    }
}
