/*
 * Supplies the callbacks that a fold over property syntax nodes calls to turn each property into a
 * sequence of PositionalNode values. The five-argument callbacks derive from the FSharp.Core
 * OptimizedClosures function type, so the fold can pass all arguments at once: the node path, the
 * property, its key identifier, the value (or a Folded accumulator), and the positions. The
 * Initial callbacks keep a sequence given at construction and return it whatever they are passed,
 * so a property with a plain value contributes only that starting sequence. The Result callbacks
 * store nothing and return the Result of the Folded accumulator they receive, so permissions,
 * expressions, table relations, views and order-by lists pass up what was already folded from
 * their contents. The label and expression callbacks take the positions in a second step, through
 * an Applied object that keeps the first five arguments, and the stateless callbacks are exposed
 * as static shared instances.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using Microsoft.FSharp.Core;

#nullable enable

namespace Vallavan.Semantics.PositionalTree {
    internal static partial class PositionalNodeFolders {
        internal sealed partial class StringPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// The sequence Invoke hands back as is. It is readonly here, so unlike the public
            /// fields of the sibling Initial classes it cannot be swapped after construction.
            /// </summary>
            internal readonly System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            /// <summary>
            /// Only stores the reference and never enumerates it, so a lazily built sequence stays
            /// unevaluated until whoever consumes the fold's output walks it.
            /// </summary>
            internal StringPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            /// <summary>
            /// The node path, property, key, string value and positions play no part in the result.
            /// Two different string properties folded with the same instance therefore yield the
            /// very same sequence object.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                // Returns the stored reference itself rather than a new sequence, so every string
                // property handled by this instance shares one object.
                return initial;
            }
        }
        /// <summary>
        /// TextPropertyInitial keeps its starting sequence in a public mutable field that Invoke
        /// reads at call time. Reassigning the field before the fold reaches a property changes
        /// what that property contributes.
        /// </summary>
        [Serializable]
        internal sealed class TextPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal TextPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                // Same pass-through as StringPropertyInitial for a second text-valued property shape; the value, key
                // and positions are ignored.
                return initial;
            }
        }
        /// <summary>
        /// Callback for properties whose value is an F# list of strings. The list, whether it is
        /// empty or not, is never walked or checked, and the stored sequence comes back unchanged.
        /// </summary>
        [Serializable]
        internal sealed class StringListPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<string>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal StringListPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            /// <summary>
            /// All five arguments are ignored, so the list length has no effect: a property with no
            /// strings and one with ten both yield initial.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Microsoft.FSharp.Collections.FSharpList<string> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return initial;
            }
        }
        /// <summary>
        /// Unlike the other Initial callbacks, this one takes the label text and an optional
        /// LabelAttributes value as its fifth argument. It returns a function of the positions
        /// instead of the final sequence, which is the curried shape its base type declares.
        /// </summary>
        [Serializable]
        internal sealed class LabelPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> {
            /// <summary>
            /// Copied into every LabelPropertyInitialApplied at creation, but read back through
            /// that object's parent reference once the positions arrive.
            /// </summary>
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            /// <summary>
            /// The stored sequence is handed to every LabelPropertyInitialApplied this instance creates, and LabelPropertyInitialApplied.Invoke
            /// returns the value read from this instance at call time.
            /// </summary>
            internal LabelPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            /// <summary>
            /// The fold applies this callback in two stages: these five arguments first, then the
            /// positions through the returned LabelPropertyInitialApplied, so a caller that passes all six at once still
            /// ends up calling LabelPropertyInitialApplied.Invoke.
            /// </summary>
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes> attributes) {
                // Allocates a new object for each label property. ctx, node, k, v and attributes
                // are only stored, and passing this as parent is what lets the second stage read
                // initial from here.
                return new LabelPropertyInitialApplied(initial, this, ctx, node, k, v, attributes);
            }
        }
        /// <summary>
        /// Second stage of the label callback. It holds the five first-stage arguments plus the
        /// parent and waits for the ImmutableArray of positions.
        /// </summary>
        [Serializable]
        internal sealed class LabelPropertyInitialApplied : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Copy of the parent's sequence taken at creation; Invoke does not read this field.
            /// </summary>
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            /// <summary>
            /// Invoke reads initial through this reference, so it must be non-null by the time the
            /// positions are applied.
            /// </summary>
            public LabelPropertyInitial parent;
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            /// <summary>
            /// This field and the stored key, text and attributes below are never read by Invoke.
            /// They only keep those values reachable for as long as this object lives.
            /// </summary>
            public Vallavan.Syntax.Property node;
            public Vallavan.Syntax.Identifier k;
            public string v;
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes> attributes;
            /// <summary>
            /// Plain assignment in argument order. attributes is stored as given and never
            /// inspected, so None passes through the same way Some does.
            /// </summary>
            internal LabelPropertyInitialApplied(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial, LabelPropertyInitial parent, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes> attributes) {
                this.initial = initial;
                this.parent = parent;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.v = v;
                this.attributes = attributes;
            }
            /// <summary>
            /// None of the captured arguments or the positions are used, so every invocation
            /// returns the same sequence that LabelPropertyInitial was built with.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                // Copies the parent reference into a local before the read. With a null parent,
                // the field access that follows throws a NullReferenceException.
                var owner = parent;
                // Reads initial through the parent LabelPropertyInitial rather than through the copy captured in
                // this object; the two only differ if one of the public fields is reassigned after
                // construction.
                return owner.initial;
            }
        }
        /// <summary>
        /// Callback for properties holding a list of optional identifiers. Some and None entries
        /// are treated alike, because the list is never opened.
        /// </summary>
        [Serializable]
        internal sealed class OptionalIdentifierListPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal OptionalIdentifierListPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            /// <summary>
            /// vs is typed as an F# list but not enumerated, so neither its length nor the mix of
            /// present and absent identifiers changes the result.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>> vs, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return initial;
            }
        }
        /// <summary>
        /// Callback for properties whose value is a list of IdentifierEqualsString entries. Like
        /// the other Initial callbacks it returns its stored sequence and drops the entries.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierEqualsStringListPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal IdentifierEqualsStringListPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            /// <summary>
            /// iess is not enumerated, so no identifier or string inside it ever reaches the output
            /// sequence.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString> iess, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return initial;
            }
        }
        /// <summary>
        /// Callback for lists of QualifiedNameEqualsQualifiedName pairs. Neither side of any pair
        /// is read, and the stored sequence is returned.
        /// </summary>
        [Serializable]
        internal sealed class QualifiedNameMappingListPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal QualifiedNameMappingListPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return initial;
            }
        }
        /// <summary>
        /// Callback for int-valued properties. v arrives by value and is ignored, so 0, -1 and
        /// Int32.MaxValue all produce the same initial sequence.
        /// </summary>
        [Serializable]
        internal sealed class IntegerPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, int, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal IntegerPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, int v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return initial;
            }
        }
        /// <summary>
        /// Callback for bool-valued properties; true and false lead to the same stored sequence.
        /// </summary>
        [Serializable]
        internal sealed class BooleanPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, bool, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal BooleanPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, bool v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return initial;
            }
        }
        /// <summary>
        /// Callback for a single ObjectReference value. The reference is neither resolved nor
        /// inspected, so nothing derived from it is added to the output.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferencePropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal ObjectReferencePropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Syntax.ObjectReference v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return initial;
            }
        }
        /// <summary>
        /// List counterpart of ObjectReferencePropertyInitial. The list is not walked, so an empty
        /// list and a long one give the same result.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceListPropertyInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial;
            internal ObjectReferenceListPropertyInitial(System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
                this.initial = initial;
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return initial;
            }
        }
        /// <summary>
        /// Result callback for permission properties. Instead of a stored sequence, it passes on
        /// what the fold already produced for the Permission value, carried in the Folded
        /// accumulator.
        /// </summary>
        [Serializable]
        internal sealed class PermissionPropertyResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            internal PermissionPropertyResult() {
            }
            /// <summary>
            /// ctx, node, k and p are unused, and nothing for the property itself is added before
            /// or after the accumulator's Result.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> permacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                return permacc.Result;
            }

            /// <summary>
            /// PermissionPropertyResult holds no state, so this one shared instance can serve every call instead of
            /// allocating per property.
            /// </summary>
            internal static readonly PermissionPropertyResult cya = new PermissionPropertyResult();
        }
        /// <summary>
        /// Result callback for expression-valued properties. Its fifth argument is the expression's
        /// own single Position, not the positions array; the array is taken in a second step by the
        /// ExpressionPropertyResultApplied it returns.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> {
            internal ExpressionPropertyResult() {
            }
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Syntax.Position epos) {
                // Allocates one Applied object per expression property and stores eacc without
                // touching its Result, so Result is first read only when the positions are
                // applied.
                return new ExpressionPropertyResultApplied(this, ctx, node, k, eacc, epos);
            }

            /// <summary>
            /// ExpressionPropertyResult captures nothing at construction, so one shared instance is reused; per-call
            /// state lives in the ExpressionPropertyResultApplied it returns.
            /// </summary>
            internal static readonly ExpressionPropertyResult cyb = new ExpressionPropertyResult();
        }
        /// <summary>
        /// Second stage of ExpressionPropertyResult. It keeps the shared parent and the five
        /// first-stage arguments until the positions array is supplied.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyResultApplied : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public ExpressionPropertyResult parent;
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            public Vallavan.Syntax.Property node;
            public Vallavan.Syntax.Identifier k;
            /// <summary>
            /// The only stored field Invoke reads; its Result is the whole of what this property
            /// contributes.
            /// </summary>
            public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc;
            /// <summary>
            /// The expression's position is kept alongside the other arguments but is not consulted
            /// by Invoke.
            /// </summary>
            public Vallavan.Syntax.Position epos;
            internal ExpressionPropertyResultApplied(ExpressionPropertyResult parent, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Syntax.Position epos) {
                this.parent = parent;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.eacc = eacc;
                this.epos = epos;
            }
            /// <summary>
            /// The positions p are ignored. For example, a property reported at two positions and
            /// one reported at none give the same output if their expression folds agree.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                var folded = eacc;
                return folded.Result;
            }
        }
        /// <summary>
        /// A second expression callback with the same signature and behaviour as
        /// ExpressionPropertyResult, defined as its own type with its own shared instance.
        /// </summary>
        [Serializable]
        internal sealed class AlternateExpressionPropertyResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>> {
            internal AlternateExpressionPropertyResult() {
            }
            /// <summary>
            /// Builds a fresh second-stage object on every call, so the shared instance never holds
            /// per-property state.
            /// </summary>
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Syntax.Position epos) {
                // Same shape as ExpressionPropertyResult: the expression accumulator and its position are captured here
                // and read back when the returned AlternateExpressionPropertyResultApplied is given the positions.
                return new AlternateExpressionPropertyResultApplied(this, ctx, node, k, eacc, epos);
            }

            /// <summary>
            /// Stateless, so a single shared instance is enough; each call's state is held by the
            /// AlternateExpressionPropertyResultApplied it creates.
            /// </summary>
            internal static readonly AlternateExpressionPropertyResult cyd = new AlternateExpressionPropertyResult();
        }
        /// <summary>
        /// Second stage for AlternateExpressionPropertyResult; its fields mirror
        /// ExpressionPropertyResultApplied field for field.
        /// </summary>
        [Serializable]
        internal sealed class AlternateExpressionPropertyResultApplied : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            public AlternateExpressionPropertyResult parent;
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            public Vallavan.Syntax.Property node;
            public Vallavan.Syntax.Identifier k;
            /// <summary>
            /// Holds the folded expression whose Result Invoke returns; the other fields are stored
            /// but unused.
            /// </summary>
            public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc;
            public Vallavan.Syntax.Position epos;
            internal AlternateExpressionPropertyResultApplied(AlternateExpressionPropertyResult parent, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Syntax.Position epos) {
                this.parent = parent;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.eacc = eacc;
                this.epos = epos;
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                // As in ExpressionPropertyResultApplied, only the expression accumulator's Result is returned; the other
                // captured values and p are left unused.
                var folded = eacc;
                return folded.Result;
            }
        }
        /// <summary>
        /// Result callback for properties holding a list of TableRelation values. The Folded
        /// accumulator already carries the nodes built from the whole list, so this callback
        /// returns in a single call with the positions as its fifth argument.
        /// </summary>
        [Serializable]
        internal sealed class TableRelationsPropertyResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.TableRelation>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            internal TableRelationsPropertyResult() {
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.TableRelation>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> trsacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                // Returns trsacc.Result unchanged. If folding the relations produced an empty
                // sequence, the property contributes nothing.
                return trsacc.Result;
            }

            /// <summary>
            /// TableRelationsPropertyResult has no fields, so this shared instance is reused for every table-relation
            /// property.
            /// </summary>
            internal static readonly TableRelationsPropertyResult cyf = new TableRelationsPropertyResult();
        }
        /// <summary>
        /// Result callback for a ViewExpression property. The key parameter is named s here but,
        /// like k in the other callbacks, it is unused.
        /// </summary>
        [Serializable]
        internal sealed class ViewPropertyResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.ViewExpression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            internal ViewPropertyResult() {
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Vallavan.Folder.Folded<Vallavan.Syntax.ViewExpression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> veacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                // Only the folded view expression's Result is returned; ctx, node, s and p do not
                // affect it.
                return veacc.Result;
            }

            /// <summary>
            /// ViewPropertyResult has no fields, so this shared instance is reused for every view-expression
            /// property.
            /// </summary>
            internal static readonly ViewPropertyResult cyg = new ViewPropertyResult();
        }
        /// <summary>
        /// Result callback for an F# list of OrderByExpression values. The folded Result for the
        /// whole list is returned with no nodes added for the property itself.
        /// </summary>
        [Serializable]
        internal sealed class OrderByPropertyResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.OrderByExpression>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            internal OrderByPropertyResult() {
            }
            public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.OrderByExpression>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> obesacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
                // The positions of the order-by property are ignored; the output comes entirely
                // from obesacc.
                return obesacc.Result;
            }

            /// <summary>
            /// OrderByPropertyResult has no fields, so this shared instance is reused for every order-by property.
            /// </summary>
            internal static readonly OrderByPropertyResult cyh = new OrderByPropertyResult();
        }
        [Serializable]
        internal sealed partial class PassConditionListPropertyResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Condition>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Parameterless and assigns nothing, like the other Result callbacks. Its type
            /// arguments take a Folded accumulator over an F# list of Condition values together
            /// with the positions array.
            /// </summary>
            internal PassConditionListPropertyResult() {
            }
        }
    }
}
