/*
 * Supplies function objects for a fold over page and page-extension syntax in which every result
 * type is unit. Two factory stages take the context and the first four accumulators of a page or a
 * page extension. Each stage captures those values in a closure and returns it to wait for the
 * labels and code accumulators, and that closure then returns unit without looking at anything. A
 * projection stage returns the unit result already held by a folded page tuple. A binding stage
 * captures an id, a name, an object reference and a folded extension tuple in an applier that is
 * then applied to a position array.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class PageAccumulatorFactory : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Syntax.Property, Microsoft.FSharp.Core.Unit>, FSharpOption<Folded<Syntax.DataSet, Microsoft.FSharp.Core.Unit>>, FSharpOption<Folded<Tuple<Syntax.Property, FSharpOption<Syntax.PageLayout>, FSharpOption<Syntax.PageActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>>, FSharpOption<Folded<Syntax.Rendering, Microsoft.FSharp.Core.Unit>>, FSharpFunc<FSharpOption<Folded<Syntax.Labels, Microsoft.FSharp.Core.Unit>>, FSharpFunc<Folded<Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>>
        {
            /// <summary>
            /// Takes the first five arguments in one call and returns a closure for the remaining
            /// two, the labels and code accumulators. The class derives from the FSharp.Core
            /// OptimizedClosures five-argument base. A caller that supplies all five arguments at
            /// once therefore reaches this override directly. Applying them one at a time goes
            /// through the base class's partial-application path first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<Syntax.Labels, Microsoft.FSharp.Core.Unit>>, FSharpFunc<Folded<Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Syntax.Property, Microsoft.FSharp.Core.Unit> pacc, FSharpOption<Folded<Syntax.DataSet, Microsoft.FSharp.Core.Unit>> dsacc, FSharpOption<Folded<Tuple<Syntax.Property, FSharpOption<Syntax.PageLayout>, FSharpOption<Syntax.PageActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>> rpacc, FSharpOption<Folded<Syntax.Rendering, Microsoft.FSharp.Core.Unit>> reacc)
            {
                // Each call builds a new closure, so two calls with different accumulators never
                // share captured state; the factory itself is passed along as the parent.
                return new PageAccumulatorClosure(this, ctx, pacc, dsacc, rpacc, reacc);
            }

            /// <summary>
            /// Shared instance: Invoke reads no field of the factory, so one object serves every
            /// caller and getting the function value needs no allocation.
            /// </summary>
            internal static readonly PageAccumulatorFactory PageAccumulatorInstance = new PageAccumulatorFactory();
        }

        /// <summary>
        /// Second stage of the page fold: holds the five values captured by
        /// PageAccumulatorFactory.Invoke until the labels and code accumulators arrive. It is
        /// marked Serializable so the function value can be serialized with whatever holds it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PageAccumulatorClosure : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Syntax.Labels, Microsoft.FSharp.Core.Unit>>, Folded<Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Back-reference to the factory that created this closure, hidden from debugger
            /// variable views by the attribute; the Invoke below does not read it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PageAccumulatorFactory ParentStage;

            /// <summary>
            /// Fold context; its type is unit, and F# represents the single unit value as null, so
            /// it carries no data.
            /// </summary>
            public Microsoft.FSharp.Core.Unit ctx;

            /// <summary>
            /// Folded page properties captured from the first stage.
            /// </summary>
            public Folded<Syntax.Property, Microsoft.FSharp.Core.Unit> pacc;

            /// <summary>
            /// Optional folded data set; None when no data set accumulator was supplied.
            /// </summary>
            public FSharpOption<Folded<Syntax.DataSet, Microsoft.FSharp.Core.Unit>> dsacc;

            /// <summary>
            /// Optional folded tuple of a property, an optional layout, optional actions, a code
            /// tuple, an identifier and positions, with a unit result.
            /// </summary>
            public FSharpOption<Folded<Tuple<Syntax.Property, FSharpOption<Syntax.PageLayout>, FSharpOption<Syntax.PageActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>> rpacc;

            /// <summary>
            /// Optional folded rendering, stored as received.
            /// </summary>
            public FSharpOption<Folded<Syntax.Rendering, Microsoft.FSharp.Core.Unit>> reacc;

            /// <summary>
            /// Copies each argument into its matching field without checks, so null references pass
            /// through as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PageAccumulatorClosure(PageAccumulatorFactory parent, Microsoft.FSharp.Core.Unit ctx, Folded<Syntax.Property, Microsoft.FSharp.Core.Unit> pacc, FSharpOption<Folded<Syntax.DataSet, Microsoft.FSharp.Core.Unit>> dsacc, FSharpOption<Folded<Tuple<Syntax.Property, FSharpOption<Syntax.PageLayout>, FSharpOption<Syntax.PageActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>> rpacc, FSharpOption<Folded<Syntax.Rendering, Microsoft.FSharp.Core.Unit>> reacc)
            {
                ParentStage = parent;
                // The parameters share the field names, so this. is needed to assign the fields
                // rather than the parameters themselves.
                this.ctx = ctx;
                this.pacc = pacc;
                this.dsacc = dsacc;
                this.rpacc = rpacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// Final stage: receives the optional labels accumulator and the code accumulator and
            /// completes the page fold. It reads neither argument nor any captured field, so every
            /// input gives the same result.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(FSharpOption<Folded<Syntax.Labels, Microsoft.FSharp.Core.Unit>> lsacc, Folded<Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit> cacc)
            {
                // The F# unit value appears as null in C#, so this is the unit result of the whole
                // page fold.
                return null;
            }
        }

        /// <summary>
        /// Counterpart of PageAccumulatorFactory for page extensions. Here the data set argument is
        /// DataSetChanges, and the layout and actions inside the fourth accumulator are the
        /// extension forms. The returned closure takes the same labels and code accumulators as the
        /// page version.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExtensionAccumulatorFactory : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Syntax.Property, Microsoft.FSharp.Core.Unit>, FSharpOption<Folded<Syntax.DataSetChanges, Microsoft.FSharp.Core.Unit>>, FSharpOption<Folded<Tuple<Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>>, FSharpOption<Folded<Syntax.Rendering, Microsoft.FSharp.Core.Unit>>, FSharpFunc<FSharpOption<Folded<Syntax.Labels, Microsoft.FSharp.Core.Unit>>, FSharpFunc<Folded<Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>>
        {
            /// <summary>
            /// Internal, so only this assembly can create one; the static instance below provides a
            /// ready-made one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExtensionAccumulatorFactory()
            {
            }

            /// <summary>
            /// Captures the five arguments into an ExtensionAccumulatorClosure; as with the page
            /// factory, a five-argument call reaches this override directly through the
            /// OptimizedClosures base.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<Syntax.Labels, Microsoft.FSharp.Core.Unit>>, FSharpFunc<Folded<Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Syntax.Property, Microsoft.FSharp.Core.Unit> pacc, FSharpOption<Folded<Syntax.DataSetChanges, Microsoft.FSharp.Core.Unit>> dscacc, FSharpOption<Folded<Tuple<Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>> rpeacc, FSharpOption<Folded<Syntax.Rendering, Microsoft.FSharp.Core.Unit>> reacc)
            {
                // Each call makes a fresh closure, with this factory recorded as its parent.
                return new ExtensionAccumulatorClosure(this, ctx, pacc, dscacc, rpeacc, reacc);
            }

            /// <summary>
            /// Shared instance; the factory declares no fields, so one object serves all callers.
            /// </summary>
            internal static readonly ExtensionAccumulatorFactory ExtensionAccumulatorInstance = new ExtensionAccumulatorFactory();
        }

        /// <summary>
        /// Second stage of the extension fold: stores the captured accumulators until the labels
        /// and code accumulators arrive.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExtensionAccumulatorClosure : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Syntax.Labels, Microsoft.FSharp.Core.Unit>>, Folded<Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Back-reference to the creating factory, hidden from debugger views and not read by
            /// Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ExtensionAccumulatorFactory ParentStage;

            /// <summary>
            /// Unit context, null at run time, carrying no data.
            /// </summary>
            public Microsoft.FSharp.Core.Unit ctx;

            /// <summary>
            /// Folded extension properties captured from the first stage.
            /// </summary>
            public Folded<Syntax.Property, Microsoft.FSharp.Core.Unit> pacc;

            /// <summary>
            /// Optional folded data-set changes, the extension counterpart of dsacc in
            /// PageAccumulatorClosure.
            /// </summary>
            public FSharpOption<Folded<Syntax.DataSetChanges, Microsoft.FSharp.Core.Unit>> dscacc;

            /// <summary>
            /// Optional folded tuple shaped like rpacc of the page closure, except that its layout
            /// and actions are the extension forms.
            /// </summary>
            public FSharpOption<Folded<Tuple<Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>> rpeacc;

            /// <summary>
            /// Optional folded rendering, stored as received.
            /// </summary>
            public FSharpOption<Folded<Syntax.Rendering, Microsoft.FSharp.Core.Unit>> reacc;

            /// <summary>
            /// Copies each argument into its field with no validation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExtensionAccumulatorClosure(ExtensionAccumulatorFactory parent, Microsoft.FSharp.Core.Unit ctx, Folded<Syntax.Property, Microsoft.FSharp.Core.Unit> pacc, FSharpOption<Folded<Syntax.DataSetChanges, Microsoft.FSharp.Core.Unit>> dscacc, FSharpOption<Folded<Tuple<Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit>> rpeacc, FSharpOption<Folded<Syntax.Rendering, Microsoft.FSharp.Core.Unit>> reacc)
            {
                ParentStage = parent;
                // The parameter names match the field names, so this. selects the fields.
                this.ctx = ctx;
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// Completes the extension fold; like the page closure, it ignores both arguments and
            /// every captured field.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(FSharpOption<Folded<Syntax.Labels, Microsoft.FSharp.Core.Unit>> lsacc, Folded<Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Microsoft.FSharp.Core.Unit> cacc)
            {
                // Unit result, represented as null, the same for every input.
                return null;
            }
        }

        /// <summary>
        /// Five-argument projection whose inputs are the context, an int id, a name, a folded page
        /// tuple and a position array, and whose output is unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DysProjection : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, int, string, Folded<Tuple<Syntax.Property, FSharpOption<Syntax.DataSet>, FSharpOption<Tuple<Syntax.Property, FSharpOption<Syntax.PageLayout>, FSharpOption<Syntax.PageActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>>, FSharpOption<Syntax.Rendering>, FSharpOption<Syntax.Labels>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>>, Microsoft.FSharp.Core.Unit>, ImmutableArray<Syntax.Position>, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Internal constructor; the static instance below is the ready-made object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DysProjection()
            {
            }

            /// <summary>
            /// Only rbacc is read: ctx, id, name and p have no effect on the result.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, int id, string name, Folded<Tuple<Syntax.Property, FSharpOption<Syntax.DataSet>, FSharpOption<Tuple<Syntax.Property, FSharpOption<Syntax.PageLayout>, FSharpOption<Syntax.PageActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>>, FSharpOption<Syntax.Rendering>, FSharpOption<Syntax.Labels>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>>, Microsoft.FSharp.Core.Unit> rbacc, ImmutableArray<Syntax.Position> p)
            {
                // ResultValue is typed unit here, so this passes on the folded tuple's own unit
                // result.
                return rbacc.ResultValue;
            }

            /// <summary>
            /// Shared instance; Invoke uses no field, so one object serves all calls.
            /// </summary>
            internal static readonly DysProjection DysProjectionInstance = new DysProjection();
        }

        /// <summary>
        /// Builds the applier for an extension binding. It captures the context, id, name, object
        /// reference and folded extension tuple, and returns a one-argument function over position
        /// arrays, so the positions can be supplied later.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReboundBindingFactory : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, int, string, ObjectReference, Folded<Tuple<Syntax.Property, FSharpOption<Syntax.DataSetChanges>, FSharpOption<Tuple<Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>>, FSharpOption<Syntax.Rendering>, FSharpOption<Syntax.Labels>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>>, Microsoft.FSharp.Core.Unit>, FSharpFunc<ImmutableArray<Syntax.Position>, Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Internal constructor; callers use the shared instance below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReboundBindingFactory()
            {
            }

            /// <summary>
            /// A five-argument call through the OptimizedClosures base lands here and yields the
            /// position-taking function.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Syntax.Position>, Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit ctx, int id, string name, ObjectReference oref, Folded<Tuple<Syntax.Property, FSharpOption<Syntax.DataSetChanges>, FSharpOption<Tuple<Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>>, FSharpOption<Syntax.Rendering>, FSharpOption<Syntax.Labels>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>>, Microsoft.FSharp.Core.Unit> rebacc)
            {
                // The applier keeps every argument, including the unit context, with this factory
                // recorded as parent.
                return new RebaccApplier(this, ctx, id, name, oref, rebacc);
            }

            /// <summary>
            /// Shared instance; the factory has no fields, so one object serves all callers.
            /// </summary>
            internal static readonly ReboundBindingFactory ReboundBindingInstance = new ReboundBindingFactory();
        }

        [global::System.Serializable]
        internal sealed partial class RebaccApplier : FSharpFunc<ImmutableArray<Syntax.Position>, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Holds the values captured by ReboundBindingFactory.Invoke. As a single-argument
            /// FSharpFunc, it is applied to an ImmutableArray of positions and yields unit. This
            /// Parent field is hidden from debugger views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ReboundBindingFactory Parent;

            /// <summary>
            /// Unit context, null at run time.
            /// </summary>
            public Microsoft.FSharp.Core.Unit ctx;

            /// <summary>
            /// Int id passed to the factory, stored unchanged.
            /// </summary>
            public int id;

            /// <summary>
            /// Name passed to the factory, stored unchanged; a null string is kept as null.
            /// </summary>
            public string name;

            /// <summary>
            /// Object reference captured from the factory call.
            /// </summary>
            public ObjectReference oref;

            /// <summary>
            /// Folded extension tuple with a unit result, made of a property, optional data-set
            /// changes, an optional extension layout and actions tuple, an optional rendering,
            /// optional labels and a code tuple.
            /// </summary>
            public Folded<Tuple<Syntax.Property, FSharpOption<Syntax.DataSetChanges>, FSharpOption<Tuple<Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>>, FSharpOption<Syntax.Rendering>, FSharpOption<Syntax.Labels>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>>, Microsoft.FSharp.Core.Unit> rebacc;

            /// <summary>
            /// Copies each argument into its field without checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal RebaccApplier(ReboundBindingFactory parent, Microsoft.FSharp.Core.Unit ctx, int id, string name, ObjectReference oref, Folded<Tuple<Syntax.Property, FSharpOption<Syntax.DataSetChanges>, FSharpOption<Tuple<Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, FSharpOption<Syntax.PageExtensionActions>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>, Syntax.Identifier, ImmutableArray<Syntax.Position>>>, FSharpOption<Syntax.Rendering>, FSharpOption<Syntax.Labels>, Tuple<FSharpList<Syntax.VariableDeclarations>, Syntax.ProcedureDeclaration, Syntax.EventDeclaration, ImmutableArray<Syntax.Position>>>, Microsoft.FSharp.Core.Unit> rebacc)
            {
                Parent = parent;
                // Matching parameter names make this. necessary to reach the fields.
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.rebacc = rebacc;
            }
        }
    }
}
