/*
 * Fold callbacks over the syntax tree's tables, field groups, queries and XML ports, written as F#
 * function objects whose accumulated result type is Unit, so each step carries no data and returns
 * null, which is how F# represents the unit value in .NET. The merger and combiner classes ignore
 * their inputs and return unit. The value selectors forward the child's ResultValue unchanged.
 * Each builder takes five arguments and returns a closure that still waits for the position array.
 * Most classes expose a shared Instance, so the folding code can pass these functions around
 * without allocating one per call.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Vallavan.Syntax;

namespace Vallavan.Folder {
    public static partial class SuperCombiner {
        internal sealed partial class KeyPositionsFunc : OptimizedClosures.FSharpFunc<Unit, Folded<Key, Unit>, ImmutableArray<Position>, Unit> {
            /// <summary>
            /// Shared singleton, so callers reuse one function object instead of constructing a new
            /// one for each fold.
            /// </summary>
            internal static readonly SuperCombiner.KeyPositionsFunc Instance = new SuperCombiner.KeyPositionsFunc();
        }

        /// <summary>
        /// F# function objects are marked serializable so that values which hold them can be
        /// serialized along with them.
        /// </summary>
        [Serializable()]
        internal sealed class FieldMerger : OptimizedClosures.FSharpFunc<Unit, Folded<Field, Unit>, Folded<Field, Unit>, Unit> {
            internal static readonly SuperCombiner.FieldMerger Instance = new SuperCombiner.FieldMerger();

            internal FieldMerger() {
            }

            /// <summary>
            /// Merging two folded fields reads neither argument and yields unit, so the order and
            /// number of merges have no effect on the result.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Field, Unit> f1acc, Folded<Field, Unit> f2acc) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class TypeDefinitionCombiner3 : OptimizedClosures.FSharpFunc<Unit, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.TypeDefinitionCombiner3 Instance = new SuperCombiner.TypeDefinitionCombiner3();

            internal TypeDefinitionCombiner3() {
            }

            /// <summary>
            /// Takes five arguments, the most that an OptimizedClosures function type accepts
            /// directly, so it needs no extra closure; the tuple, both folded children and the
            /// positions are all ignored.
            /// </summary>
            public override Unit Invoke(Unit ctx, Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, Unit> tdacc, Folded<Property, Unit> pacc, ImmutableArray<Position> p) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class SystemFieldHandler : OptimizedClosures.FSharpFunc<Unit, SystemField, Unit> {
            internal static readonly SuperCombiner.SystemFieldHandler Instance = new SuperCombiner.SystemFieldHandler();

            internal SystemFieldHandler() {
            }

            /// <summary>
            /// Handles a single system field with no folded children and returns unit whatever
            /// field it is given.
            /// </summary>
            public override Unit Invoke(Unit ctx, SystemField sf) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class SystemFieldListCombiner2 : OptimizedClosures.FSharpFunc<Unit, Folded<SystemField, Unit>, Folded<FSharpList<SystemField>, Unit>, Unit> {
            internal static readonly SuperCombiner.SystemFieldListCombiner2 Instance = new SuperCombiner.SystemFieldListCombiner2();

            internal SystemFieldListCombiner2() {
            }

            /// <summary>
            /// Joins one folded system field with the folded rest of the list; because both carry
            /// Unit, the combined result is unit for lists of any length, including empty ones.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<SystemField, Unit> sfacc, Folded<FSharpList<SystemField>, Unit> sfsacc) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class IdentifierPropertyCombiner5 : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.IdentifierPropertyCombiner5 Instance = new SuperCombiner.IdentifierPropertyCombiner5();

            internal IdentifierPropertyCombiner5() {
            }

            /// <summary>
            /// Combines a folded identifier and a folded property at the given positions,
            /// discarding all three and returning unit.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> idacc, Folded<Property, Unit> pacc, ImmutableArray<Position> p) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class FieldValueSelector : OptimizedClosures.FSharpFunc<Unit, Folded<Field, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.FieldValueSelector Instance = new SuperCombiner.FieldValueSelector();

            internal FieldValueSelector() {
            }

            /// <summary>
            /// Forwards the already-folded field's ResultValue and ignores the positions, so a
            /// field node adds nothing beyond what its child produced.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Field, Unit> facc, ImmutableArray<Position> p) {
                return facc.ResultValue;
            }
        }

        [Serializable()]
        internal sealed class UnitCallback : FSharpFunc<Unit, Unit> {
            internal static readonly SuperCombiner.UnitCallback Instance = new SuperCombiner.UnitCallback();

            internal UnitCallback() {
            }

            /// <summary>
            /// Unit-to-unit function, usable wherever the fold needs a default or empty-case value;
            /// it returns unit without side effects.
            /// </summary>
            public override Unit Invoke(Unit ctx) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class FieldGroupMerger : OptimizedClosures.FSharpFunc<Unit, Folded<FieldGroup, Unit>, Folded<FieldGroup, Unit>, Unit> {
            internal static readonly SuperCombiner.FieldGroupMerger Instance = new SuperCombiner.FieldGroupMerger();

            internal FieldGroupMerger() {
            }

            /// <summary>
            /// Same pattern as the field merger: both folded field groups are ignored and the merge
            /// yields unit.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<FieldGroup, Unit> fg1acc, Folded<FieldGroup, Unit> fg2acc) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class IdentifiedFieldsBuilder : OptimizedClosures.FSharpFunc<Unit, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, Unit>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
            internal static readonly SuperCombiner.IdentifiedFieldsBuilder Instance = new SuperCombiner.IdentifiedFieldsBuilder();

            internal IdentifiedFieldsBuilder() {
            }

            /// <summary>
            /// The complete function takes six arguments, one more than OptimizedClosures supports,
            /// so the first five are captured here and the returned closure takes the position
            /// array as the sixth.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc) {
                return new SuperCombiner.IdentifiedFieldsClosure(this, ctx, no, id, fieldsacc, pacc);
            }
        }

        [Serializable()]
        internal sealed class IdentifiedFieldsClosure : FSharpFunc<ImmutableArray<Position>, Unit> {
            /// <summary>
            /// Hides the back-reference to the builder from debugger views, leaving only the
            /// captured arguments visible.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SuperCombiner.IdentifiedFieldsBuilder Owner;
            /// <summary>
            /// Captured arguments are kept in public fields that are written once, in the
            /// constructor, and are never reassigned in the code shown.
            /// </summary>
            public Unit ctx;
            public FSharpOption<int> no;
            public Identifier id;
            public Folded<FSharpList<Identifier>, Unit> fieldsacc;
            public Folded<Property, Unit> pacc;

            /// <summary>
            /// Stores the owning builder and the five arguments it received, so the later call with
            /// positions can reach all of them.
            /// </summary>
            internal IdentifiedFieldsClosure(SuperCombiner.IdentifiedFieldsBuilder owner, Unit ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc) {
                Owner = owner;
                this.ctx = ctx;
                this.no = no;
                this.id = id;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Final step of the six-argument call: it receives the positions, reads none of the
            /// captured fields and returns unit.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class FieldGroupModificationBuilder : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, FieldGroupModification, Folded<FSharpList<Identifier>, Unit>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
            internal static readonly SuperCombiner.FieldGroupModificationBuilder Instance = new SuperCombiner.FieldGroupModificationBuilder();

            internal FieldGroupModificationBuilder() {
            }

            /// <summary>
            /// Same split as IdentifiedFieldsBuilder: five arguments are captured, including the
            /// modification value itself rather than a folded form of it, and the returned closure
            /// takes the positions.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, Folded<Identifier, Unit> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc) {
                return new SuperCombiner.ModificationClosure(this, ctx, aidacc, fgm, fieldsacc, pacc);
            }
        }

        [Serializable()]
        internal sealed class ModificationClosure : FSharpFunc<ImmutableArray<Position>, Unit> {
            /// <summary>
            /// Hides the builder back-reference in the debugger, as in the other closures.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SuperCombiner.FieldGroupModificationBuilder Owner;
            public Unit ctx;
            public Folded<Identifier, Unit> aidacc;
            public FieldGroupModification fgm;
            public Folded<FSharpList<Identifier>, Unit> fieldsacc;
            public Folded<Property, Unit> pacc;

            /// <summary>
            /// Copies the builder and its five arguments into fields for use when the positions
            /// arrive.
            /// </summary>
            internal ModificationClosure(SuperCombiner.FieldGroupModificationBuilder owner, Unit ctx, Folded<Identifier, Unit> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc) {
                Owner = owner;
                this.ctx = ctx;
                this.aidacc = aidacc;
                this.fgm = fgm;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Receives the positions and returns unit; the captured modification and folded values
            /// are left unread.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class FieldGroupValueSelector : OptimizedClosures.FSharpFunc<Unit, Folded<FieldGroup, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.FieldGroupValueSelector Instance = new SuperCombiner.FieldGroupValueSelector();

            internal FieldGroupValueSelector() {
            }

            /// <summary>
            /// Passes the folded field group's ResultValue straight through, ignoring the
            /// positions.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<FieldGroup, Unit> fgacc, ImmutableArray<Position> p) {
                return fgacc.ResultValue;
            }
        }

        [Serializable()]
        internal sealed class QueryElementValueSelector : OptimizedClosures.FSharpFunc<Unit, Folded<QueryElement, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.QueryElementValueSelector Instance = new SuperCombiner.QueryElementValueSelector();

            internal QueryElementValueSelector() {
            }

            /// <summary>
            /// Passes the folded query element's ResultValue straight through, ignoring the
            /// positions.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<QueryElement, Unit> eacc, ImmutableArray<Position> p) {
                return eacc.ResultValue;
            }
        }

        [Serializable()]
        internal sealed class UnitThunk3 : FSharpFunc<Unit, Unit> {
            internal static readonly SuperCombiner.UnitThunk3 Instance = new SuperCombiner.UnitThunk3();

            internal UnitThunk3() {
            }

            /// <summary>
            /// Another unit-to-unit function with the same behaviour as UnitCallback, kept as its
            /// own singleton type.
            /// </summary>
            public override Unit Invoke(Unit ctx) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class QueryElementMerger : OptimizedClosures.FSharpFunc<Unit, Folded<QueryElement, Unit>, Folded<QueryElement, Unit>, Unit> {
            internal static readonly SuperCombiner.QueryElementMerger Instance = new SuperCombiner.QueryElementMerger();

            internal QueryElementMerger() {
            }

            /// <summary>
            /// Merges two folded query elements by ignoring both and returning unit.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<QueryElement, Unit> e1acc, Folded<QueryElement, Unit> e2acc) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class AbstractQueryElementSelector2 : OptimizedClosures.FSharpFunc<Unit, Folded<AbstractQueryElement, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.AbstractQueryElementSelector2 Instance = new SuperCombiner.AbstractQueryElementSelector2();

            internal AbstractQueryElementSelector2() {
            }

            /// <summary>
            /// Forwards the abstract query element's folded result unchanged, ignoring the
            /// positions.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<AbstractQueryElement, Unit> aqeacc, ImmutableArray<Position> p) {
                return aqeacc.ResultValue;
            }
        }

        [Serializable()]
        internal sealed class QueryBuilder : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<QueryElement, Unit>, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
            internal static readonly SuperCombiner.QueryBuilder Instance = new SuperCombiner.QueryBuilder();

            internal QueryBuilder() {
            }

            /// <summary>
            /// Six-argument query step split into five captured arguments plus a closure for the
            /// positions; the object reference is captured as given, not folded.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, Identifier id, ObjectReference tref, Folded<QueryElement, Unit> qeacc, Folded<Property, Unit> pracc) {
                return new SuperCombiner.QueryClosure(this, ctx, id, tref, qeacc, pracc);
            }
        }

        [Serializable()]
        internal sealed class QueryClosure : FSharpFunc<ImmutableArray<Position>, Unit> {
            /// <summary>
            /// Hides the QueryBuilder back-reference from debugger displays.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SuperCombiner.QueryBuilder Owner;
            public Unit ctx;
            public Identifier id;
            public ObjectReference tref;
            public Folded<QueryElement, Unit> qeacc;
            public Folded<Property, Unit> pracc;

            /// <summary>
            /// Records the builder, identifier, object reference and both folded accumulators for
            /// the later call with positions.
            /// </summary>
            internal QueryClosure(SuperCombiner.QueryBuilder owner, Unit ctx, Identifier id, ObjectReference tref, Folded<QueryElement, Unit> qeacc, Folded<Property, Unit> pracc) {
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.tref = tref;
                this.qeacc = qeacc;
                this.pracc = pracc;
            }

            /// <summary>
            /// Receives the positions and returns unit without using any captured value.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> positions) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class IdentifierOptionCombiner : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<FSharpOption<Identifier>, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.IdentifierOptionCombiner Instance = new SuperCombiner.IdentifierOptionCombiner();

            internal IdentifierOptionCombiner() {
            }

            /// <summary>
            /// Fits in five arguments, so no closure is needed; the optional folded identifier,
            /// folded property and positions are ignored and unit is returned.
            /// </summary>
            public override Unit Invoke(Unit ctx, Identifier id, Folded<FSharpOption<Identifier>, Unit> fieldacc, Folded<Property, Unit> pracc, ImmutableArray<Position> positions) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class NamedIdentifierCombiner : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Identifier, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.NamedIdentifierCombiner Instance = new SuperCombiner.NamedIdentifierCombiner();

            internal NamedIdentifierCombiner() {
            }

            /// <summary>
            /// Same shape as IdentifierOptionCombiner, but the folded identifier is not optional;
            /// every input is ignored and unit is returned.
            /// </summary>
            public override Unit Invoke(Unit ctx, Identifier name, Folded<Identifier, Unit> fieldacc, Folded<Property, Unit> pracc, ImmutableArray<Position> positions) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class XmlPortNodeSelector2 : OptimizedClosures.FSharpFunc<Unit, Folded<XmlPortNode, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.XmlPortNodeSelector2 Instance = new SuperCombiner.XmlPortNodeSelector2();

            internal XmlPortNodeSelector2() {
            }

            /// <summary>
            /// Forwards the folded XML port node's ResultValue and ignores the positions.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<XmlPortNode, Unit> nacc, ImmutableArray<Position> p) {
                return nacc.ResultValue;
            }
        }

        [Serializable()]
        internal sealed class UnitAction : FSharpFunc<Unit, Unit> {
            internal static readonly SuperCombiner.UnitAction Instance = new SuperCombiner.UnitAction();

            internal UnitAction() {
            }

            /// <summary>
            /// Unit-to-unit function for the XML port part of the fold, returning unit with no side
            /// effects.
            /// </summary>
            public override Unit Invoke(Unit ctx) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class XmlPortNodeMerger : OptimizedClosures.FSharpFunc<Unit, Folded<XmlPortNode, Unit>, Folded<XmlPortNode, Unit>, Unit> {
            internal static readonly SuperCombiner.XmlPortNodeMerger Instance = new SuperCombiner.XmlPortNodeMerger();

            internal XmlPortNodeMerger() {
            }

            /// <summary>
            /// Merges two folded XML port nodes into unit and reads neither of them.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<XmlPortNode, Unit> e1acc, Folded<XmlPortNode, Unit> e2acc) {
                return null;
            }
        }

        [Serializable()]
        internal sealed class AbstractXmlPortNodeSelector2 : OptimizedClosures.FSharpFunc<Unit, Folded<AbstractXmlPortNode, Unit>, ImmutableArray<Position>, Unit> {
            internal static readonly SuperCombiner.AbstractXmlPortNodeSelector2 Instance = new SuperCombiner.AbstractXmlPortNodeSelector2();

            internal AbstractXmlPortNodeSelector2() {
            }

            /// <summary>
            /// Forwards the abstract XML port node's folded result unchanged, ignoring the
            /// positions.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<AbstractXmlPortNode, Unit> nacc, ImmutableArray<Position> p) {
                return nacc.ResultValue;
            }
        }

        [Serializable()]
        internal sealed partial class NameTableBinder : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<XmlPortNode, Unit>, Folded<Property, Unit>, Unit> {
            /// <summary>
            /// Parameterless constructor for a five-argument function that takes an identifier, an
            /// object reference, a folded XML port node and a folded property, and returns unit.
            /// </summary>
            internal NameTableBinder() {
            }
        }
    }
}
