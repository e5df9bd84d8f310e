/*
 * Joins the already-folded result sequences of a report's parts, or a report extension's parts,
 * into one sequence, and supplies the F# closure objects a fold calls to do this.
 * AccumulatorBinder takes the context and the first four accumulators and returns an
 * ExtensionSequenceAppender that captures them. Calling that appender with the labels and code
 * accumulators appends everything in a fixed order. DataSetCombinerPartial does the same for a
 * report, reading its first four accumulators from instance fields. ReferenceSelector passes a
 * report body's result through unchanged, and ReferenceBinder captures a referenced extension's
 * arguments in an ObjectReferenceFolder2 that then waits for a position array. The field-less
 * classes are shared through static Instance singletons, while the appenders hold only the values
 * bound when they were created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Appends the folded results of a report's properties, data set, request page, rendering, labels and code into one sequence.
        /// </summary>
        /// <typeparam name="c">The type of the context.</typeparam>
        /// <typeparam name="r">The type of the result.</typeparam>
        internal sealed partial class DataSetCombinerPartial<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
        {
            /// <summary>
            /// Builds the report's result as properties, then data set, request page, rendering,
            /// labels and code, in that order. Absent parts add nothing. For example, pacc yielding
            /// [a], dsacc None, rpacc Some [b], reacc None, lsacc Some [c] and cacc [d] gives a, b,
            /// c, d.
            /// </summary>
            public override IEnumerable<r> Invoke(FSharpOption<Folded<Labels, IEnumerable<r>>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                // The properties result is the only required part among the captured values, so it
                // always starts the sequence.
                IEnumerable<r> part1 = pacc.ResultValue;
                // An F# None option is represented as null, so this null test skips a report that
                // has no data set rather than dereferencing Value.
                if (dsacc != null)
                {
                    var df = dsacc.Value.ResultValue;
                    // Seq.append is lazy, so no element of either side is read here; enumeration
                    // happens only when the caller walks the final sequence.
                    part1 = Microsoft.FSharp.Collections.SeqModule.Append(part1, df);
                }
                // Each stage starts from the previous one, so a skipped part leaves the sequence
                // exactly as it was.
                IEnumerable<r> part2 = part1;
                if (rpacc != null)
                {
                    var df = rpacc.Value.ResultValue;
                    part2 = Microsoft.FSharp.Collections.SeqModule.Append(part2, df);
                }
                IEnumerable<r> part3 = part2;
                if (reacc != null)
                {
                    var df = reacc.Value.ResultValue;
                    part3 = Microsoft.FSharp.Collections.SeqModule.Append(part3, df);
                }
                IEnumerable<r> part4 = part3;
                // Labels arrive as an argument rather than a field, because they are supplied in
                // the second stage of application together with the code.
                if (lsacc != null)
                {
                    var df = lsacc.Value.ResultValue;
                    part4 = Microsoft.FSharp.Collections.SeqModule.Append(part4, df);
                }
                // The code accumulator is not optional, so it is always appended last. When every
                // optional part is None, the result is just properties followed by code.
                return Microsoft.FSharp.Collections.SeqModule.Append(part4, cacc.ResultValue);
            }
        }

        /// <summary>
        /// Returns the folded result of a report's body unchanged.
        /// </summary>
        /// <typeparam name="c">The type of the context.</typeparam>
        /// <typeparam name="r">The type of the result.</typeparam>
        [Serializable]
        internal sealed class ReferenceSelector<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, IEnumerable<r>>, System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// The constructor is internal; callers are expected to use the shared Instance.
            /// </summary>
            internal ReferenceSelector()
            {
            }

            /// <summary>
            /// The context, id, name and positions are accepted to fit the fold's signature but are
            /// not read. Only the folded body decides the result.
            /// </summary>
            public override IEnumerable<r> Invoke(c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, IEnumerable<r>> rbacc, System.Collections.Immutable.ImmutableArray<Position> p)
            {
                // Returns the body's sequence itself, with nothing appended or wrapped around it.
                return rbacc.ResultValue;
            }

            /// <summary>
            /// The class has no fields, so one instance per pair of type arguments can be shared by
            /// every call.
            /// </summary>
            internal static readonly ReferenceSelector<c, r> Instance = new ReferenceSelector<c, r>();
        }

        /// <summary>
        /// Binds the folded parts of a report extension and returns the function that appends the rest.
        /// </summary>
        /// <typeparam name="c">The type of the context.</typeparam>
        /// <typeparam name="r">The type of the result.</typeparam>
        [Serializable]
        internal sealed class AccumulatorBinder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<DataSetChanges, IEnumerable<r>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>>>, FSharpOption<Folded<Rendering, IEnumerable<r>>>, FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>>>
        {
            internal AccumulatorBinder()
            {
            }

            /// <summary>
            /// First stage of a two-stage call. The five arguments are captured, and the returned
            /// function still needs the labels option and the code accumulator before it produces
            /// any results.
            /// </summary>
            public override FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>>> rpeacc, FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc)
            {
                // This binder is passed along as the appender's owner, together with the values it
                // captures.
                return new ExtensionSequenceAppender<c, r>(this, ctx, pacc, dscacc, rpeacc, reacc);
            }

            /// <summary>
            /// The class has no fields, so a single shared instance per pair of type arguments is
            /// enough.
            /// </summary>
            internal static readonly AccumulatorBinder<c, r> Instance = new AccumulatorBinder<c, r>();
        }

        /// <summary>
        /// Appends the folded results of a report extension's properties, data set changes, request page, rendering, labels and code into one sequence.
        /// </summary>
        /// <typeparam name="c">The type of the context.</typeparam>
        /// <typeparam name="r">The type of the result.</typeparam>
        [Serializable]
        internal sealed class ExtensionSequenceAppender<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
        {
            public AccumulatorBinder<c, r> owner;
            public c ctx;
            /// <summary>
            /// The properties accumulator is required and always begins the result.
            /// </summary>
            public Folded<Property, IEnumerable<r>> pacc;
            /// <summary>
            /// This field and the two after it are null (F# None) when the extension lacks that
            /// part, and then contribute nothing to the result.
            /// </summary>
            public FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc;
            public FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>>> rpeacc;
            public FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc;

            internal ExtensionSequenceAppender(AccumulatorBinder<c, r> owner, c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>>> rpeacc, FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc)
            {
                this.owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// Uses the same order as the report combiner, with data set changes in place of a data
            /// set: properties, data set changes, request page extension, rendering, labels, code.
            /// For example, pacc [p], dscacc Some [x], other options None and cacc [k] gives p, x,
            /// k.
            /// </summary>
            public override IEnumerable<r> Invoke(FSharpOption<Folded<Labels, IEnumerable<r>>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                IEnumerable<r> part1 = pacc.ResultValue;
                // A null test stands for the option being None, which keeps Value from being read
                // on an absent part.
                if (dscacc != null)
                {
                    var df = dscacc.Value.ResultValue;
                    // Appending is lazy, so building the chain costs only one wrapper per present
                    // part, and no results are produced until enumeration.
                    part1 = Microsoft.FSharp.Collections.SeqModule.Append(part1, df);
                }
                IEnumerable<r> part2 = part1;
                if (rpeacc != null)
                {
                    var df = rpeacc.Value.ResultValue;
                    part2 = Microsoft.FSharp.Collections.SeqModule.Append(part2, df);
                }
                IEnumerable<r> part3 = part2;
                if (reacc != null)
                {
                    var df = reacc.Value.ResultValue;
                    part3 = Microsoft.FSharp.Collections.SeqModule.Append(part3, df);
                }
                IEnumerable<r> part4 = part3;
                // Labels come from the second-stage argument, not from a captured field.
                if (lsacc != null)
                {
                    var df = lsacc.Value.ResultValue;
                    part4 = Microsoft.FSharp.Collections.SeqModule.Append(part4, df);
                }
                // The code accumulator is required and closes the sequence whichever optional
                // parts were present.
                return Microsoft.FSharp.Collections.SeqModule.Append(part4, cacc.ResultValue);
            }
        }

        /// <summary>
        /// Binds a referenced report extension and returns the function that yields its body's folded result.
        /// </summary>
        /// <typeparam name="c">The type of the context.</typeparam>
        /// <typeparam name="r">The type of the result.</typeparam>
        [Serializable]
        internal sealed class ReferenceBinder<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, IEnumerable<r>>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<r>>>
        {
            internal ReferenceBinder()
            {
            }

            /// <summary>
            /// Captures a referenced report extension's context, id, name, object reference and
            /// folded body. What is returned is a function of type FSharpFunc that still needs the
            /// position array.
            /// </summary>
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, IEnumerable<r>> rebacc)
            {
                // The binder itself is stored as the holder's Owner, alongside the five arguments.
                return new ObjectReferenceFolder2<c, r>(this, ctx, id, name, oref, rebacc);
            }

            /// <summary>
            /// No per-call state is kept, so one shared instance per pair of type arguments serves
            /// every reference.
            /// </summary>
            internal static readonly ReferenceBinder<c, r> Instance = new ReferenceBinder<c, r>();
        }

        /// <summary>
        /// Holds a referenced report extension's bound values until its positions are supplied.
        /// </summary>
        /// <typeparam name="c">The type of the context.</typeparam>
        /// <typeparam name="r">The type of the result.</typeparam>
        [Serializable]
        internal sealed partial class ObjectReferenceFolder2<c, r> : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// Each field keeps the matching argument passed to ReferenceBinder.Invoke, and Owner
            /// is the binder that created this holder.
            /// </summary>
            public ReferenceBinder<c, r> Owner;
            public c ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            /// <summary>
            /// The folded extension body, whose tuple mirrors the extension parts: properties,
            /// optional data set changes, optional request page extension, optional rendering,
            /// optional labels and code.
            /// </summary>
            public Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, IEnumerable<r>> rebacc;
        }
    }
}
