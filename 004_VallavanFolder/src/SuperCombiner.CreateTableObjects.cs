/*
 * Builds the fold step for table, object and extension declarations as curried F# closures. Each
 * factory takes results that are already folded and stores them in a builder object, and the
 * builder's Invoke merges their ResultValue fields through a two-argument combine function.
 * Optional parts arrive as F# options and are skipped when None, so combine is applied only to
 * parts that are present, in a fixed left-to-right order. Factories with no captured state are
 * shared through a static Instance, while the others capture combine and pass it on to each
 * builder they create.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Immutable;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class ExtensionFoldSecondStage<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>
        {
            /// <summary>
            /// Merges an extension's parts left to right: the property result, then data set
            /// changes, request page, rendering and labels, each only when its option is Some, and
            /// the code section from cacc last. With string concatenation as combine, properties
            /// "P", changes None, request page "Q", rendering None, labels "L" and cacc "C" give
            /// "PQLC". Absent parts are dropped rather than combined with a placeholder, so combine
            /// needs no identity element.
            /// </summary>
            public override r Invoke(FSharpOption<Folded<Labels, r>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r> cacc)
            {
                // Instance fields are copied into locals once, and folder.combine is used for
                // every merge, so each step goes through the same function.
                SuperCombiner.DataSetChangesFolder<c, r> folder = DataSetChangesFolder;
                Folded<Property, r> properties = pacc;
                FSharpOption<Folded<DataSetChanges, r>> changes = dscacc;
                FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, r>> requestPage = rpeacc;
                FSharpOption<Folded<Rendering, r>> rendering = reacc;
                FSharpFunc<r, FSharpFunc<r, r>> finalCombine = folder.combine;
                // The property result seeds the chain and always ends up leftmost.
                r seed = properties.ResultValue;
                r afterChanges;
                // F# represents None for an option as null, so a missing changes section leaves
                // the seed unchanged.
                if (changes == null)
                {
                    afterChanges = seed;
                }
                else
                {
                    // InvokeFast applies the curried combine to both arguments in one call,
                    // without building an intermediate partially applied closure when combine
                    // supports that.
                    afterChanges = FSharpFunc<r, r>.InvokeFast(folder.combine, seed, changes.Value.ResultValue);
                }
                r afterRequestPage;
                if (requestPage == null)
                {
                    afterRequestPage = afterChanges;
                }
                else
                {
                    afterRequestPage = FSharpFunc<r, r>.InvokeFast(folder.combine, afterChanges, requestPage.Value.ResultValue);
                }
                r afterRendering;
                if (rendering == null)
                {
                    afterRendering = afterRequestPage;
                }
                else
                {
                    afterRendering = FSharpFunc<r, r>.InvokeFast(folder.combine, afterRequestPage, rendering.Value.ResultValue);
                }
                r afterLabels;
                // Labels are the last optional part, so when present they sit to the right of
                // rendering and to the left of the code section.
                if (lsacc == null)
                {
                    afterLabels = afterRendering;
                }
                else
                {
                    afterLabels = FSharpFunc<r, r>.InvokeFast(folder.combine, afterRendering, lsacc.Value.ResultValue);
                }
                // The code section is not optional and is always merged last, on the right of
                // every other part.
                return FSharpFunc<r, r>.InvokeFast(finalCombine, afterLabels, cacc.ResultValue);
            }
        }

        /// <summary>
        /// Factory that captures the context, id, name, object reference and folded body into an
        /// ObjectBuilder. It holds no state, so the single shared Instance serves every call.
        /// </summary>
        [System.Serializable]
        internal sealed class ObjectBuilderFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>
        {
            internal static readonly SuperCombiner.ObjectBuilderFactory<c, r> Instance = new SuperCombiner.ObjectBuilderFactory<c, r>();

            internal ObjectBuilderFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> rebacc)
            {
                // This only gathers the arguments; nothing is read or combined until the returned
                // function is applied to positions.
                return new SuperCombiner.ObjectBuilder<c, r>(this, ctx, id, name, oref, rebacc);
            }
        }

        [System.Serializable]
        internal sealed class ObjectBuilder<c, r> : FSharpFunc<ImmutableArray<Position>, r>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.ObjectBuilderFactory<c, r> Owner;

            public c ctx;

            public int id;

            public string name;

            public ObjectReference oref;

            /// <summary>
            /// Folded object body whose ResultValue becomes the builder's result.
            /// </summary>
            public Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> rebacc;

            internal ObjectBuilder(SuperCombiner.ObjectBuilderFactory<c, r> a, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> rebacc)
            {
                Owner = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.rebacc = rebacc;
            }

            /// <summary>
            /// The positions in p are not read; the returned value comes solely from rebacc.
            /// </summary>
            public override r Invoke(ImmutableArray<Position> p)
            {
                return rebacc.ResultValue;
            }
        }

        /// <summary>
        /// Curried factory that takes the context and the folded property, field, key and optional
        /// field group results. It returns a FieldsFolder that still waits for the folded code
        /// section.
        /// </summary>
        [System.Serializable]
        internal sealed class FieldsFolderFactory<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, Folded<Fields, r>, Folded<Keys, r>, FSharpOption<Folded<FieldGroups, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>
        {
            /// <summary>
            /// Merge function taking the left result first; FieldsFolder reads it back from this
            /// factory when combining.
            /// </summary>
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal FieldsFolderFactory(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r> Invoke(c ctx, Folded<Property, r> pacc, Folded<Fields, r> facc, Folded<Keys, r> kacc, FSharpOption<Folded<FieldGroups, r>> gacc)
            {
                // The factory passes its combine and itself (as OuterFactory), so the folder holds
                // the same function in two places.
                return new SuperCombiner.FieldsFolder<c, r>(combine, this, ctx, pacc, facc, kacc, gacc);
            }
        }

        [System.Serializable]
        internal sealed class FieldsFolder<c, r> : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.FieldsFolderFactory<c, r> OuterFactory;

            public c ctx;

            public Folded<Property, r> pacc;

            public Folded<Fields, r> facc;

            public Folded<Keys, r> kacc;

            public FSharpOption<Folded<FieldGroups, r>> gacc;

            internal FieldsFolder(FSharpFunc<r, FSharpFunc<r, r>> combine, SuperCombiner.FieldsFolderFactory<c, r> a, c ctx, Folded<Property, r> pacc, Folded<Fields, r> facc, Folded<Keys, r> kacc, FSharpOption<Folded<FieldGroups, r>> gacc)
            {
                this.combine = combine;
                OuterFactory = a;
                this.ctx = ctx;
                this.pacc = pacc;
                this.facc = facc;
                this.kacc = kacc;
                this.gacc = gacc;
            }

            public override r Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r> cacc)
            {
                // Holds the keys result, merged with field groups when groups are present.
                r withGroups;
                SuperCombiner.FieldsFolderFactory<c, r> factory = OuterFactory;
                Folded<Property, r> properties = pacc;
                Folded<Fields, r> fields = facc;
                Folded<Keys, r> keys = kacc;
                FSharpOption<Folded<FieldGroups, r>> groups = gacc;
                // Combine is read from OuterFactory rather than from this folder's own field; both
                // are set from the same value in FieldsFolderFactory.Invoke.
                FSharpFunc<r, FSharpFunc<r, r>> finalCombine = factory.combine;
                // The nested calls compute combine(combine(properties, fields), keys), so order
                // matters whenever combine is not commutative. With concatenation and "P", "F",
                // "K", no groups and cacc "C", the final result is "PFKC"; with groups "G" it is
                // "PFKGC".
                r withKeys = FSharpFunc<r, r>.InvokeFast(factory.combine, FSharpFunc<r, r>.InvokeFast(factory.combine, properties.ResultValue, fields.ResultValue), keys.ResultValue);
                // Field groups are optional; None (null) skips that merge instead of combining
                // with an empty value.
                if (groups == null)
                {
                    withGroups = withKeys;
                }
                else
                {
                    withGroups = FSharpFunc<r, r>.InvokeFast(factory.combine, withKeys, groups.Value.ResultValue);
                }
                // The code section is merged last, so it is always rightmost.
                return FSharpFunc<r, r>.InvokeFast(finalCombine, withGroups, cacc.ResultValue);
            }
        }

        /// <summary>
        /// Builds the fold for a table with system fields. The folded table body and the folded
        /// system field list are captured together and merged once positions are supplied.
        /// </summary>
        [System.Serializable]
        internal sealed class SystemFieldTableFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, Folded<FSharpList<SystemField>, r>, FSharpFunc<ImmutableArray<Position>, r>>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal SystemFieldTableFactory(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> tbacc, Folded<FSharpList<SystemField>, r> sfsacc)
            {
                // The factory's combine is passed to the builder, which nonetheless calls it
                // through OuterFactory.
                return new SuperCombiner.SystemFieldTableBuilder<c, r>(combine, this, ctx, id, name, tbacc, sfsacc);
            }
        }

        [System.Serializable]
        internal sealed class SystemFieldTableBuilder<c, r> : FSharpFunc<ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.SystemFieldTableFactory<c, r> OuterFactory;

            public c ctx;

            public int id;

            public string name;

            /// <summary>
            /// Folded table body; its result is the left operand of the single merge.
            /// </summary>
            public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> tbacc;

            /// <summary>
            /// Folded list of system fields; its result is merged to the right of the table result.
            /// </summary>
            public Folded<FSharpList<SystemField>, r> SystemFieldsAccumulator;

            internal SystemFieldTableBuilder(FSharpFunc<r, FSharpFunc<r, r>> combine, SuperCombiner.SystemFieldTableFactory<c, r> a, c ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> tbacc, Folded<FSharpList<SystemField>, r> sfsacc)
            {
                this.combine = combine;
                OuterFactory = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.tbacc = tbacc;
                SystemFieldsAccumulator = sfsacc;
            }

            public override r Invoke(ImmutableArray<Position> p)
            {
                SuperCombiner.SystemFieldTableFactory<c, r> factory = OuterFactory;
                Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> table = tbacc;
                Folded<FSharpList<SystemField>, r> systemFields = SystemFieldsAccumulator;
                // Exactly one merge happens here, combine(table, systemFields), and p is not read.
                return FSharpFunc<r, r>.InvokeFast(factory.combine, table.ResultValue, systemFields.ResultValue);
            }
        }

        /// <summary>
        /// Stateless factory shared through Instance that packs a table's context, id, name, object
        /// reference and folded body into an ObjectFoldThunk.
        /// </summary>
        [System.Serializable]
        internal sealed class ObjectTableFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>
        {
            internal static readonly SuperCombiner.ObjectTableFactory<c, r> Instance = new SuperCombiner.ObjectTableFactory<c, r>();

            internal ObjectTableFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> tbacc)
            {
                // The reference parameter, named bid, is stored in the thunk's BidReference field.
                return new SuperCombiner.ObjectFoldThunk<c, r>(this, ctx, id, name, bid, tbacc);
            }
        }

        [System.Serializable]
        internal sealed partial class ObjectFoldThunk<c, r> : FSharpFunc<ImmutableArray<Position>, r>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.ObjectTableFactory<c, r> Factory;

            public c ctx;

            public int id;

            public string name;

            /// <summary>
            /// Object reference given to ObjectTableFactory.Invoke as bid.
            /// </summary>
            public ObjectReference BidReference;

            /// <summary>
            /// Folded table body of properties, fields, keys, optional field groups and code,
            /// handed over unchanged by the factory.
            /// </summary>
            public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> tbacc;

            internal ObjectFoldThunk(SuperCombiner.ObjectTableFactory<c, r> a, c ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> tbacc)
            {
                Factory = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                BidReference = bid;
                this.tbacc = tbacc;
            }
        }
    }
}
