/*
 * Supplies the per-node callbacks, written as F# closure objects, for a fold over page syntax that
 * yields an optional NodePath. Each node-level Invoke shown calls declarationReference with the
 * stored localKey, the node's identifier and the current NodePath. Only when that gives ValueNone
 * does it fall back to results already folded from the node's children, taken in a fixed order. So
 * the first ValueSome met wins, and a node's own identifier takes precedence over anything nested
 * in it. PageGroupFold splits its work over two calls: it returns a PageGroupActionsFold that
 * holds five arguments until the actions result arrives.
 */
namespace Vallavan.Semantics {
    using System;
    using System.Collections.Immutable;
    using Vallavan.Syntax;
    using Vallavan.Folder;
    using static Vallavan.Semantics.SemanticAnalysis;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;

    public static partial class DeclarationReferenceExtensions {
        internal sealed partial class PropertyIdReferenceFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier pid, Identifier typ, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                // Only the property identifier is looked up here; the second identifier argument,
                // typ, takes no part in the result.
                var a = DeclarationReferenceExtensions.declarationReference(localKey, pid, ctx);
                var c = pacc.Result;
                // A match on the property's own identifier shadows any match found among its
                // nested properties. For example, if a is ValueNone and pacc.Result is
                // ValueSome(path), the result is path.
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Same shape and precedence as the property-id fold, but it carries its own key, set once
        /// through the constructor.
        /// </summary>
        [Serializable]
        internal sealed class ChildIdReferenceFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            /// <summary>
            /// Key passed unchanged to every declarationReference call made by this fold.
            /// </summary>
            public int localKey;

            internal ChildIdReferenceFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// The child's identifier pid is checked before the folded properties; typ is ignored.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier pid, Identifier typ, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var a = DeclarationReferenceExtensions.declarationReference(localKey, pid, ctx);
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Like the id folds, except the second value is an ObjectReference, which this fold never
        /// inspects.
        /// </summary>
        [Serializable]
        internal sealed class PropertyObjectReferenceFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal PropertyObjectReferenceFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// Only pid is resolved. The referenced object poref does not reach
            /// declarationReference, so a hit can come only from the identifier or the properties.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier pid, ObjectReference poref, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var a = DeclarationReferenceExtensions.declarationReference(localKey, pid, ctx);
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Usage variant of the object-reference fold. The usage identifier uid is resolved, while
        /// the ObjectReference cid is passed over.
        /// </summary>
        [Serializable]
        internal sealed class UsageObjectReferenceFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal UsageObjectReferenceFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// Order is the usage identifier first, then the nested properties' result.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier uid, ObjectReference cid, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var a = DeclarationReferenceExtensions.declarationReference(localKey, uid, ctx);
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Curried five-then-one fold for page groups. The actions accumulator is supplied in a
        /// separate application, after the first five arguments.
        /// </summary>
        [Serializable]
        internal sealed class PageGroupFold : OptimizedClosures.FSharpFunc<NodePath, PageGroupKind, Identifier, Folded<Property, FSharpValueOption<NodePath>>, Folded<PageControl, FSharpValueOption<NodePath>>, FSharpFunc<Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>> {
            public int localKey;

            internal PageGroupFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// Nothing is resolved yet. The returned closure captures ctx, kind, id and both
            /// accumulators, and does the lookup once it receives the actions result.
            /// </summary>
            public override FSharpFunc<Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, PageGroupKind kind, Identifier id, Folded<Property, FSharpValueOption<NodePath>> pacc, Folded<PageControl, FSharpValueOption<NodePath>> pcacc) {
                return new PageGroupActionsFold(localKey, this, ctx, kind, id, pacc, pcacc);
            }
        }

        /// <summary>
        /// Second stage of PageGroupFold, built only by PageGroupFold.Invoke, which passes its own
        /// key and itself as parent.
        /// </summary>
        [Serializable]
        internal sealed class PageGroupActionsFold : FSharpFunc<Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;
            /// <summary>
            /// Back-reference to the creating fold. Its localKey is the one read during lookup, and
            /// it equals this object's localKey because both come from the same constructor call.
            /// </summary>
            public PageGroupFold parent;
            public NodePath ctx;
            public PageGroupKind kind;
            public Identifier id;
            public Folded<Property, FSharpValueOption<NodePath>> pacc;
            public Folded<PageControl, FSharpValueOption<NodePath>> pcacc;

            internal PageGroupActionsFold(int localKey, PageGroupFold parent, NodePath ctx, PageGroupKind kind, Identifier id, Folded<Property, FSharpValueOption<NodePath>> pacc, Folded<PageControl, FSharpValueOption<NodePath>> pcacc) {
                this.localKey = localKey;
                this.parent = parent;
                this.ctx = ctx;
                this.kind = kind;
                this.id = id;
                this.pacc = pacc;
                this.pcacc = pcacc;
            }

            /// <summary>
            /// Precedence is the group's own id, then properties, then controls, then actions. kind
            /// is stored but plays no part in the result.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(Folded<PageAction, FSharpValueOption<NodePath>> paacc) {
                var own = DeclarationReferenceExtensions.declarationReference(parent.localKey, id, ctx);
                var propertyResult = pacc.Result;
                // For example, own = ValueNone and propertyResult = ValueSome(p1) gives
                // withProperty = p1. The later control and action results are then ignored.
                var withProperty = own.IsSome ? own : propertyResult;
                var controlResult = pcacc.Result;
                var withControls = withProperty.IsSome ? withProperty : controlResult;
                var actionResult = paacc.Result;
                // The actions result is returned as-is when nothing earlier matched, so it may
                // itself be ValueNone.
                return withControls.IsSome ? withControls : actionResult;
            }
        }

        /// <summary>
        /// Page-level fold. Note that the controls accumulator comes before the properties
        /// accumulator in both the parameter list and the precedence.
        /// </summary>
        [Serializable]
        internal sealed class PageFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageControl, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal PageFold(int localKey) {
                this.localKey = localKey;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id, Folded<PageControl, FSharpValueOption<NodePath>> pcacc, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var own = DeclarationReferenceExtensions.declarationReference(localKey, id, ctx);
                var controlResult = pcacc.Result;
                // Controls are consulted before page properties, which is the reverse of the
                // property-first order used by the action-area and group folds.
                var a = own.IsSome ? own : controlResult;
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Plain identifier-plus-properties fold. Only the item's own id and its folded properties
        /// feed the result.
        /// </summary>
        [Serializable]
        internal sealed class ItemFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal ItemFold(int localKey) {
                this.localKey = localKey;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var a = DeclarationReferenceExtensions.declarationReference(localKey, aid, ctx);
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Leaf fold with no children, so its result depends on the identifier lookup alone.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, FSharpValueOption<NodePath>> {
            public int localKey;

            internal IdentifierFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// No fallback exists here; a ValueNone from declarationReference is the final answer
            /// for this node.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid) {
                return DeclarationReferenceExtensions.declarationReference(localKey, aid, ctx);
            }
        }

        /// <summary>
        /// Action-area fold: own identifier, then properties, then the folded page actions.
        /// </summary>
        [Serializable]
        internal sealed class ActionAreaFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal ActionAreaFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// If all three sources are ValueNone, the result is ValueNone, taken from
            /// paacc.Result.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folded<Property, FSharpValueOption<NodePath>> pacc, Folded<PageAction, FSharpValueOption<NodePath>> paacc) {
                var own = DeclarationReferenceExtensions.declarationReference(localKey, aid, ctx);
                var propertyResult = pacc.Result;
                var a = own.IsSome ? own : propertyResult;
                var c = paacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Usage fold whose child accumulator is itself over identifiers. A match among the
        /// referenced identifiers is preferred to one in the properties.
        /// </summary>
        [Serializable]
        internal sealed class UsageFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Identifier, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal UsageFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// The order is aid, then ridacc, then pacc. Swapping the two fallback lines would let
            /// a property match shadow a referenced-identifier match.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folded<Identifier, FSharpValueOption<NodePath>> ridacc, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var own = DeclarationReferenceExtensions.declarationReference(localKey, aid, ctx);
                var referenceResult = ridacc.Result;
                var a = own.IsSome ? own : referenceResult;
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Same identifier-then-properties rule as ItemFold, applied to property nodes.
        /// </summary>
        [Serializable]
        internal sealed class PropertyFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal PropertyFold(int localKey) {
                this.localKey = localKey;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var a = DeclarationReferenceExtensions.declarationReference(localKey, aid, ctx);
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Control nodes use the identifier-then-properties rule, with their own key.
        /// </summary>
        [Serializable]
        internal sealed class ControlFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal ControlFold(int localKey) {
                this.localKey = localKey;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var a = DeclarationReferenceExtensions.declarationReference(localKey, aid, ctx);
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Section nodes follow the identifier-then-properties rule.
        /// </summary>
        [Serializable]
        internal sealed class SectionFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal SectionFold(int localKey) {
                this.localKey = localKey;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var a = DeclarationReferenceExtensions.declarationReference(localKey, aid, ctx);
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Header fold: own identifier, then page actions, then properties. Actions are placed
        /// ahead of properties here.
        /// </summary>
        [Serializable]
        internal sealed class HeaderFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageAction, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal HeaderFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// With own = ValueNone, actionResult = ValueSome(a1) and pacc.Result = ValueSome(p1),
            /// the result is a1.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id, Folded<PageAction, FSharpValueOption<NodePath>> paacc, Folded<Property, FSharpValueOption<NodePath>> pacc) {
                var own = DeclarationReferenceExtensions.declarationReference(localKey, id, ctx);
                var actionResult = paacc.Result;
                var a = own.IsSome ? own : actionResult;
                var c = pacc.Result;
                return a.IsSome ? a : c;
            }
        }

        /// <summary>
        /// Layout-extension fold whose layout accumulator is optional, and whose trailing Position
        /// array is accepted but not used.
        /// </summary>
        [Serializable]
        internal sealed class LayoutExtensionFold : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>>, ImmutableArray<Position>, FSharpValueOption<NodePath>> {
            public int localKey;

            internal LayoutExtensionFold(int localKey) {
                this.localKey = localKey;
            }

            /// <summary>
            /// p does not affect the result; only id, pacc and laccOpt are consulted.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> laccOpt, ImmutableArray<Position> p) {
                var own = DeclarationReferenceExtensions.declarationReference(localKey, id, ctx);
                var propertyResult = pacc.Result;
                var a = own.IsSome ? own : propertyResult;
                // An F# None option is represented as null, so this test means no layout was
                // folded. The identifier/property result then stands on its own.
                if (laccOpt == null)
                    return a;
                // Reached only when a layout result exists; it is used only if neither the
                // identifier nor the properties matched.
                var c = laccOpt.Value.Result;
                return a.IsSome ? a : c;
            }
        }

        [Serializable]
        internal sealed partial class LayoutActionsFold : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageLayout, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageActions, FSharpValueOption<NodePath>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>> {
            /// <summary>
            /// Key handed to declarationReference by this fold's lookups.
            /// </summary>
            public int localKey;

            /// <summary>
            /// Stores the key; the fold takes its node context, properties, optional layout and
            /// actions, and a trigger accumulator in one call. It returns a function still awaiting
            /// an Identifier and then a Position array.
            /// </summary>
            internal LayoutActionsFold(int localKey) {
                this.localKey = localKey;
            }
        }
    }
}
