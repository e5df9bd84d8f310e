/*
 * Provides function objects that turn already folded results for syntax pieces (properties,
 * procedures, events, enum values, object references, .NET assemblies) into an IEnumerable<r>.
 * Each selector takes a context, sometimes an id, name or reference, plus a Folded accumulator and
 * positions, and returns that accumulator's ResultValue unchanged. Each combiner joins the
 * ResultValue sequences of two or three Folded inputs with Seq.append, keeping argument order. The
 * binder classes take their arguments in one call and return a second function that, once given
 * positions, yields the captured accumulator's ResultValue. The singletons hold no fields and are
 * reached through a static Instance per generic instantiation; only the Binding closures carry
 * captured state.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Tuple2 = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.XmlPortSchema>, Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Takes a context, an int id, a name, a Folded result over the nested Tuple2 shape and a
        /// position array, and returns only that fold's sequence; the context, id, name and
        /// positions do not change the output.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ClassMemberSelector<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple2, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// The constructor is empty and the class has no instance fields, so the single
            /// Instance below can serve every call for a given c and r.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ClassMemberSelector()
            {
            }

            /// <summary>
            /// Overriding the five-argument Invoke of OptimizedClosures.FSharpFunc lets F# callers
            /// apply all arguments at once without building intermediate partial closures.
            /// </summary>
            public override IEnumerable<r> Invoke(c ctx, int id, string name, Folded<Tuple2, IEnumerable<r>> xbacc, ImmutableArray<Position> p)
            {
                // The sequence is handed back without being enumerated here; if xbacc yields [a;
                // b] the caller gets [a; b], and an empty fold gives an empty sequence.
                return xbacc.ResultValue;
            }

            /// <summary>
            /// Static fields are per closed generic type, so ClassMemberSelector&lt;X,
            /// int&gt;.Instance and ClassMemberSelector&lt;X, string&gt;.Instance are distinct
            /// objects.
            /// </summary>
            internal static readonly ClassMemberSelector<c, r> Instance = new ClassMemberSelector<c, r>();
        }

        /// <summary>
        /// Joins the folded sequences of a property, a procedure declaration and an event
        /// declaration into one sequence for their parent.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyProcedureEventCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, Folded<ProcedureDeclaration, IEnumerable<r>>, Folded<EventDeclaration, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyProcedureEventCombiner2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, Folded<ProcedureDeclaration, IEnumerable<r>> pdacc, Folded<EventDeclaration, IEnumerable<r>> edacc)
            {
                // Seq.append is lazy and keeps order: with pacc = [p1], pdacc = [] and edacc =
                // [e1; e2], enumeration yields p1, e1, e2, and none of the inputs is read until
                // the result is enumerated.
                return SeqModule.Append<r>(SeqModule.Append<r>(pacc.ResultValue, pdacc.ResultValue), edacc.ResultValue);
            }

            internal static readonly PropertyProcedureEventCombiner2<c, r> Instance = new PropertyProcedureEventCombiner2<c, r>();
        }

        /// <summary>
        /// Passes up the sequence already folded for a property/procedure/event triple; the name
        /// and positions are accepted to fit the expected signature but do not affect the result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyProcedureEventSelector2<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyProcedureEventSelector2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, string name, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, IEnumerable<r>> bacc, ImmutableArray<Position> p)
            {
                return bacc.ResultValue;
            }

            internal static readonly PropertyProcedureEventSelector2<c, r> Instance = new PropertyProcedureEventSelector2<c, r>();
        }

        /// <summary>
        /// Joins a property's folded sequence with an enum value's folded sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyEnumCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, Folded<EnumValue, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyEnumCombiner2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, Folded<EnumValue, IEnumerable<r>> vacc)
            {
                // Property items come first: pacc = [a] and vacc = [b; c] give a, b, c.
                return SeqModule.Append<r>(pacc.ResultValue, vacc.ResultValue);
            }

            internal static readonly PropertyEnumCombiner2<c, r> Instance = new PropertyEnumCombiner2<c, r>();
        }

        /// <summary>
        /// Curried in two stages: the first five arguments produce a function that still waits for
        /// the position array, unlike the selectors, which take positions in the same call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InterfaceBinder<c, r> : OptimizedClosures.FSharpFunc<c, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, EnumValue>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal InterfaceBinder()
            {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
            {
                // Allocates a new closure on every call, capturing this binder and all five
                // arguments, so each application yields a separate InterfaceBinding.
                return new InterfaceBinding<c, r>(this, ctx, id, name, interfaces, bacc);
            }

            internal static readonly InterfaceBinder<c, r> Instance = new InterfaceBinder<c, r>();
        }

        /// <summary>
        /// The closure returned by InterfaceBinder; it stores the captured arguments and produces
        /// the sequence once positions are supplied.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InterfaceBinding<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// Hidden from debugger variable views; it points back to the binder that created this
            /// closure.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.InterfaceBinder<c, r> Binder;

            /// <summary>
            /// These fields are public and not readonly, and Invoke reads bacc when called, so
            /// whatever bacc holds at that moment decides the result.
            /// </summary>
            public c ctx;

            public int id;

            public string name;

            public FSharpList<ObjectReference> interfaces;

            public Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal InterfaceBinding(SuperCombiner.InterfaceBinder<c, r> binder, c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
            {
                this.Binder = binder;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.bacc = bacc;
            }

            /// <summary>
            /// The output depends only on bacc; applying this closure to different position arrays
            /// gives the same sequence.
            /// </summary>
            public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
            {
                return this.bacc.ResultValue;
            }
        }

        /// <summary>
        /// Same two-stage shape as InterfaceBinder, but it captures a single ObjectReference
        /// instead of a list of them.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectReferenceBinder<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, EnumValue>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ObjectReferenceBinder()
            {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
            {
                // Each call allocates a fresh ObjectReferenceBinding holding the context, id,
                // name, reference and accumulator.
                return new ObjectReferenceBinding<c, r>(this, ctx, id, name, oref, bacc);
            }

            internal static readonly ObjectReferenceBinder<c, r> Instance = new ObjectReferenceBinder<c, r>();
        }

        /// <summary>
        /// Closure from ObjectReferenceBinder; it only materialises the captured accumulator's
        /// sequence when given positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectReferenceBinding<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.ObjectReferenceBinder<c, r> Binder;

            public c ctx;

            public int id;

            public string name;

            /// <summary>
            /// The captured reference is stored alongside the accumulator; Invoke reads only bacc.
            /// </summary>
            public ObjectReference oref;

            public Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ObjectReferenceBinding(SuperCombiner.ObjectReferenceBinder<c, r> binder, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
            {
                this.Binder = binder;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.bacc = bacc;
            }

            /// <summary>
            /// Like InterfaceBinding.Invoke, the result is bacc's current ResultValue no matter
            /// which positions are passed.
            /// </summary>
            public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
            {
                return this.bacc.ResultValue;
            }
        }

        /// <summary>
        /// Returns a property's folded sequence, taking context, name and positions in a single
        /// four-argument call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertySelector8<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertySelector8()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, string name, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
            {
                // An empty pracc gives an empty result; nothing is added or filtered.
                return pracc.ResultValue;
            }

            internal static readonly PropertySelector8<c, r> Instance = new PropertySelector8<c, r>();
        }

        /// <summary>
        /// Same as the property selectors above but with an ObjectReference argument between the
        /// name and the accumulator; the reference does not change the output.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectReferencePropertySelector3<c, r> : OptimizedClosures.FSharpFunc<c, string, ObjectReference, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ObjectReferencePropertySelector3()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, string name, ObjectReference oref, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly ObjectReferencePropertySelector3<c, r> Instance = new ObjectReferencePropertySelector3<c, r>();
        }

        /// <summary>
        /// Variant taking an int id before the name; the result is still pracc's sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdPropertySelector2<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IdPropertySelector2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, int id, string name, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly IdPropertySelector2<c, r> Instance = new IdPropertySelector2<c, r>();
        }

        /// <summary>
        /// Two-stage binder like ObjectReferenceBinder, but its accumulator folds a single Property
        /// rather than a Property/EnumValue pair.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdObjectReferenceBinder<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Property, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IdObjectReferenceBinder()
            {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Property, IEnumerable<r>> pracc)
            {
                // Allocates a new IdObjectReferenceBinding for each call.
                return new IdObjectReferenceBinding<c, r>(this, ctx, id, name, oref, pracc);
            }

            internal static readonly IdObjectReferenceBinder<c, r> Instance = new IdObjectReferenceBinder<c, r>();
        }

        /// <summary>
        /// Closure from IdObjectReferenceBinder; it holds the captured arguments until positions
        /// arrive.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdObjectReferenceBinding<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.IdObjectReferenceBinder<c, r> Binder;

            public c ctx;

            public int id;

            public string name;

            public ObjectReference oref;

            /// <summary>
            /// The accumulator whose ResultValue Invoke returns; it is a mutable public field, read
            /// when Invoke runs.
            /// </summary>
            public Folded<Property, IEnumerable<r>> pracc;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IdObjectReferenceBinding(SuperCombiner.IdObjectReferenceBinder<c, r> binder, c ctx, int id, string name, ObjectReference oref, Folded<Property, IEnumerable<r>> pracc)
            {
                this.Binder = binder;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pracc = pracc;
            }

            /// <summary>
            /// Positions are accepted to complete the curried call; the sequence comes from pracc
            /// alone.
            /// </summary>
            public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
            {
                return this.pracc.ResultValue;
            }
        }

        /// <summary>
        /// Same argument types and result as PropertySelector8: context, name, folded property and
        /// positions in, pracc's sequence out.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamePropertySelector<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NamePropertySelector()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, string name, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly NamePropertySelector<c, r> Instance = new NamePropertySelector<c, r>();
        }

        /// <summary>
        /// Joins a property's folded sequence with a .NET assembly's folded sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyAssemblyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, Folded<DotNetAssembly, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyAssemblyCombiner()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, Folded<DotNetAssembly, IEnumerable<r>> dnaacc)
            {
                // Property items precede assembly items: pacc = [x] and dnaacc = [y] give x, y;
                // both inputs are read only when the result is enumerated.
                return SeqModule.Append<r>(pacc.ResultValue, dnaacc.ResultValue);
            }

            internal static readonly PropertyAssemblyCombiner<c, r> Instance = new PropertyAssemblyCombiner<c, r>();
        }

        /// <summary>
        /// Passes up the sequence folded for a property/assembly pair; name and positions do not
        /// affect it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TuplePropertyAssemblySelector<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Tuple<Property, DotNetAssembly>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TuplePropertyAssemblySelector()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, string name, Folded<Tuple<Property, DotNetAssembly>, IEnumerable<r>> bacc, ImmutableArray<Position> p)
            {
                // The pair's sequence is returned as is, so any ordering set when the pair was
                // folded is kept.
                return bacc.ResultValue;
            }

            internal static readonly TuplePropertyAssemblySelector<c, r> Instance = new TuplePropertyAssemblySelector<c, r>();
        }
    }
}
