/*
 * Supplies the per-node callbacks of an integer-valued fold over a syntax tree. Each callback is a
 * stateless F# function object with a shared Instance, and its Invoke reads the ResultValue of
 * children that are already folded and returns one int. The declaration callbacks add child
 * results: property, procedure and event totals; property and enum-value totals; property and
 * assembly totals. The statement, expression and case callbacks keep the largest child result, and
 * three callbacks that take only the unit context return 0. Callbacks for named or numbered nodes
 * ignore the name, id, interface list or object reference and pass the child result on unchanged.
 * Some work in two stages: a factory captures the node's arguments and returns a closure, and that
 * closure later takes the position array and returns the captured result.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Adds the folded results of a declaration's property, procedure and event parts into one
        /// count. It derives from the multi-argument OptimizedClosures FSharpFunc, so a caller can
        /// pass all four arguments to one Invoke call instead of applying them one at a time.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyProcedureEventSumCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Property, int>, Folded<Vallavan.Syntax.ProcedureDeclaration, int>, Folded<Vallavan.Syntax.EventDeclaration, int>, int>
        {
            /// <summary>
            /// The object holds no fields, so the single Instance below can serve every call; the
            /// constructor only needs to exist for that one allocation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyProcedureEventSumCombiner()
            {
            }

            /// <summary>
            /// ctx is the F# unit value and carries no data, so it is not read; only the three
            /// ResultValue fields decide the output.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Property, int> pacc, Folded<Vallavan.Syntax.ProcedureDeclaration, int> pdacc, Folded<Vallavan.Syntax.EventDeclaration, int> edacc)
            {
                // This is plain int addition with no overflow check. For example, property 2,
                // procedure 1 and event 3 give 6. In the default unchecked context a total above
                // int.MaxValue wraps to a negative number instead of throwing.
                return pacc.ResultValue + pdacc.ResultValue + edacc.ResultValue;
            }

            /// <summary>
            /// Created once, when the class is first used; because the class has no state, one
            /// object gives the same answer as any new one would.
            /// </summary>
            internal static readonly PropertyProcedureEventSumCombiner Instance = new PropertyProcedureEventSumCombiner();
        }

        /// <summary>
        /// For a named node whose body was folded as a property, procedure and event triple, this
        /// passes on that body's folded total unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TuplePropertyProcedureEventSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, string, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration>, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TuplePropertyProcedureEventSelector()
            {
            }

            /// <summary>
            /// name and the position array p are ignored, so two nodes with different names but
            /// equal body results give the same value.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, string name, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration>, int> bacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return bacc.ResultValue;
            }

            internal static readonly TuplePropertyProcedureEventSelector Instance = new TuplePropertyProcedureEventSelector();
        }

        /// <summary>
        /// Adds the folded results of a property part and an enum-value part; it has the same shape
        /// as the three-part sum above but takes two inputs.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyEnumValueSumCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Property, int>, Folded<Vallavan.Syntax.EnumValue, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyEnumValueSumCombiner()
            {
            }

            /// <summary>
            /// ctx is not read, and the operand order makes no difference to the result.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Property, int> pacc, Folded<Vallavan.Syntax.EnumValue, int> vacc)
            {
                // Unchecked addition, for example 4 properties and 0 enum values give 4; a result
                // past int.MaxValue wraps.
                return pacc.ResultValue + vacc.ResultValue;
            }

            /// <summary>
            /// A single shared object, stateless like the other combiners in this file.
            /// </summary>
            internal static readonly PropertyEnumValueSumCombiner Instance = new PropertyEnumValueSumCombiner();
        }

        /// <summary>
        /// First stage of a two-stage callback. It receives the node's id, name, interface list and
        /// folded property and enum-value body, and returns a closure that still waits for the
        /// position array.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdPropertyEnumValueBuilderFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int, string, global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference>, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, int>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdPropertyEnumValueBuilderFactory()
            {
            }

            /// <summary>
            /// Each call allocates a new IdPropertyEnumValueBuilder that holds these arguments plus
            /// this factory as Outer; the factory itself stays stateless.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int> Invoke(global::Microsoft.FSharp.Core.Unit ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> interfaces, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, int> bacc)
            {
                // Nothing is computed yet: the result only becomes available when the returned
                // closure is applied to a position array.
                return new IdPropertyEnumValueBuilder(this, ctx, id, name, interfaces, bacc);
            }

            /// <summary>
            /// The factory is shared, but each Invoke call still returns its own builder object.
            /// </summary>
            internal static readonly IdPropertyEnumValueBuilderFactory Instance = new IdPropertyEnumValueBuilderFactory();
        }

        /// <summary>
        /// The closure returned by IdPropertyEnumValueBuilderFactory. Its fields are the captured
        /// arguments, and applying it to a position array finishes the callback.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdPropertyEnumValueBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Back reference to the factory that created this closure; it is hidden from debugger
            /// variable views and Invoke does not read it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public IdPropertyEnumValueBuilderFactory Outer;
            
            /// <summary>
            /// The captured unit context, stored but not used to compute anything.
            /// </summary>
            public global::Microsoft.FSharp.Core.Unit ctx;
            
            /// <summary>
            /// The captured numeric id, kept for the life of the closure but not part of the
            /// result.
            /// </summary>
            public int id;
            
            /// <summary>
            /// The captured name, stored as passed and not read by Invoke.
            /// </summary>
            public string name;
            
            /// <summary>
            /// The captured interface list, stored as given even when empty, and not read by
            /// Invoke.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> interfaces;
            
            /// <summary>
            /// The folded body, whose ResultValue becomes the closure's answer.
            /// </summary>
            public Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, int> bacc;

            /// <summary>
            /// Called only from the factory's Invoke, which passes itself as outer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdPropertyEnumValueBuilder(IdPropertyEnumValueBuilderFactory outer, global::Microsoft.FSharp.Core.Unit ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> interfaces, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, int> bacc)
            {
                // Each argument goes into the field of the same name with no validation, so
                // whatever the factory received is kept exactly as given.
                Outer = outer;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.bacc = bacc;
            }

            /// <summary>
            /// p is ignored, because the answer was already fixed when bacc was captured; for
            /// example, a body result of 7 gives 7 whatever positions are passed.
            /// </summary>
            public override int Invoke(global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return bacc.ResultValue;
            }
        }

        /// <summary>
        /// Same two-stage pattern as IdPropertyEnumValueBuilderFactory, but the node carries a
        /// single ObjectReference instead of an interface list.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectRefPropertyEnumValueBuilderFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int, string, Vallavan.Syntax.ObjectReference, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, int>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectRefPropertyEnumValueBuilderFactory()
            {
            }

            /// <summary>
            /// Each call allocates a fresh ObjectRefPropertyEnumValueBuilder holding the five
            /// arguments and this factory.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int> Invoke(global::Microsoft.FSharp.Core.Unit ctx, int id, string name, Vallavan.Syntax.ObjectReference oref, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, int> bacc)
            {
                // The result is postponed until the position array is supplied to the returned
                // closure.
                return new ObjectRefPropertyEnumValueBuilder(this, ctx, id, name, oref, bacc);
            }

            /// <summary>
            /// Shared stateless factory; only the builders it returns carry per-node data.
            /// </summary>
            internal static readonly ObjectRefPropertyEnumValueBuilderFactory Instance = new ObjectRefPropertyEnumValueBuilderFactory();
        }

        /// <summary>
        /// The closure made by ObjectRefPropertyEnumValueBuilderFactory. Its output depends only on
        /// bacc, whatever the id, name or object reference.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectRefPropertyEnumValueBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Hidden back reference to the creating factory; Invoke does not read it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ObjectRefPropertyEnumValueBuilderFactory Outer;
            
            public global::Microsoft.FSharp.Core.Unit ctx;
            
            public int id;
            
            public string name;
            
            /// <summary>
            /// The captured object reference, stored but not consulted when the result is produced.
            /// </summary>
            public Vallavan.Syntax.ObjectReference oref;
            
            /// <summary>
            /// The folded property and enum-value body that supplies the answer.
            /// </summary>
            public Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, int> bacc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectRefPropertyEnumValueBuilder(ObjectRefPropertyEnumValueBuilderFactory outer, global::Microsoft.FSharp.Core.Unit ctx, int id, string name, Vallavan.Syntax.ObjectReference oref, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, int> bacc)
            {
                // Plain field assignment in parameter order, with no checks on any argument.
                Outer = outer;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.bacc = bacc;
            }

            /// <summary>
            /// Returns the captured body result and ignores p, so applying the closure twice gives
            /// the same value.
            /// </summary>
            public override int Invoke(global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return bacc.ResultValue;
            }
        }

        /// <summary>
        /// For a named node with a property body, this passes on the property part's folded result
        /// and ignores the name and the positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamedPropertyPositionsSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, string, Folded<Vallavan.Syntax.Property, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NamedPropertyPositionsSelector()
            {
            }

            /// <summary>
            /// A single call with all four arguments: unlike the builder pairs, no closure is
            /// created here.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, string name, Folded<Vallavan.Syntax.Property, int> pracc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // For example, a property result of 3 gives 3, whatever the name is.
                return pracc.ResultValue;
            }

            internal static readonly NamedPropertyPositionsSelector Instance = new NamedPropertyPositionsSelector();
        }

        /// <summary>
        /// Like NamedPropertyPositionsSelector, but the node also carries an ObjectReference, which
        /// is taken as an argument and then ignored.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamedObjectRefPropertySelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, string, Vallavan.Syntax.ObjectReference, Folded<Vallavan.Syntax.Property, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NamedObjectRefPropertySelector()
            {
            }

            /// <summary>
            /// The oref, name, ctx and p arguments have no effect; only pracc matters.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, string name, Vallavan.Syntax.ObjectReference oref, Folded<Vallavan.Syntax.Property, int> pracc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly NamedObjectRefPropertySelector Instance = new NamedObjectRefPropertySelector();
        }

        /// <summary>
        /// For a node with a numeric id and a name, this passes on the property part's folded
        /// result in one call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdPropertySelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int, string, Folded<Vallavan.Syntax.Property, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdPropertySelector()
            {
            }

            /// <summary>
            /// id and name are ignored, so nodes that differ only in id give equal results.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, int id, string name, Folded<Vallavan.Syntax.Property, int> pracc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly IdPropertySelector Instance = new IdPropertySelector();
        }

        /// <summary>
        /// Two-stage version for nodes with an id, a name, an object reference and a property body.
        /// It returns a closure that waits for the position array.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdObjectRefPropertyBuilderFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int, string, Vallavan.Syntax.ObjectReference, Folded<Vallavan.Syntax.Property, int>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdObjectRefPropertyBuilderFactory()
            {
            }

            /// <summary>
            /// Each call allocates a new IdObjectRefPropertyBuilder that carries the five arguments
            /// and this factory.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int> Invoke(global::Microsoft.FSharp.Core.Unit ctx, int id, string name, Vallavan.Syntax.ObjectReference oref, Folded<Vallavan.Syntax.Property, int> pracc)
            {
                // The property result is captured now and returned later, when the closure is
                // applied.
                return new IdObjectRefPropertyBuilder(this, ctx, id, name, oref, pracc);
            }

            /// <summary>
            /// Shared stateless factory instance.
            /// </summary>
            internal static readonly IdObjectRefPropertyBuilderFactory Instance = new IdObjectRefPropertyBuilderFactory();
        }

        /// <summary>
        /// The closure returned by IdObjectRefPropertyBuilderFactory. Its fields hold the node's
        /// captured arguments.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdObjectRefPropertyBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            /// <summary>
            /// Hidden reference to the creating factory; the result does not depend on it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public IdObjectRefPropertyBuilderFactory Outer;
            
            public global::Microsoft.FSharp.Core.Unit ctx;
            
            public int id;
            
            public string name;
            
            /// <summary>
            /// The captured object reference, not read by Invoke.
            /// </summary>
            public Vallavan.Syntax.ObjectReference oref;
            
            /// <summary>
            /// The folded property result that Invoke returns.
            /// </summary>
            public Folded<Vallavan.Syntax.Property, int> pracc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdObjectRefPropertyBuilder(IdObjectRefPropertyBuilderFactory outer, global::Microsoft.FSharp.Core.Unit ctx, int id, string name, Vallavan.Syntax.ObjectReference oref, Folded<Vallavan.Syntax.Property, int> pracc)
            {
                // Stores every argument without checking it; the closure never changes these
                // fields after this point.
                Outer = outer;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pracc = pracc;
            }

            /// <summary>
            /// p is ignored, and the answer is the captured property result; for example, 5 gives 5
            /// whatever positions are passed.
            /// </summary>
            public override int Invoke(global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return pracc.ResultValue;
            }
        }

        /// <summary>
        /// Same signature and body as NamedPropertyPositionsSelector, so the two return equal
        /// results for equal inputs.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamedPropertySelector2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, string, Folded<Vallavan.Syntax.Property, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NamedPropertySelector2()
            {
            }

            /// <summary>
            /// Only pracc is read; ctx, name and p are accepted and dropped.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, string name, Folded<Vallavan.Syntax.Property, int> pracc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly NamedPropertySelector2 Instance = new NamedPropertySelector2();
        }

        /// <summary>
        /// Adds the folded property result and the folded .NET assembly result into one count.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyDotNetAssemblySumCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Property, int>, Folded<Vallavan.Syntax.DotNetAssembly, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyDotNetAssemblySumCombiner()
            {
            }

            /// <summary>
            /// ctx is not read, and the order of the two operands does not change the sum.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Property, int> pacc, Folded<Vallavan.Syntax.DotNetAssembly, int> dnaacc)
            {
                // Unchecked addition, for example 2 properties and 1 assembly give 3; a sum above
                // int.MaxValue wraps.
                return pacc.ResultValue + dnaacc.ResultValue;
            }

            internal static readonly PropertyDotNetAssemblySumCombiner Instance = new PropertyDotNetAssemblySumCombiner();
        }

        /// <summary>
        /// For a named node whose body was folded as a property and assembly pair, this passes on
        /// that pair's folded total unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamedPropertyAssemblySelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, string, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.DotNetAssembly>, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NamedPropertyAssemblySelector()
            {
            }

            /// <summary>
            /// name and p are ignored, so the value comes only from the body.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, string name, Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.DotNetAssembly>, int> bacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return bacc.ResultValue;
            }

            internal static readonly NamedPropertyAssemblySelector Instance = new NamedPropertyAssemblySelector();
        }

        /// <summary>
        /// Combines two statement results by keeping the larger one, so nesting this combiner along
        /// a sequence gives the maximum over all its statements.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StatementPairMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Statement, int>, Folded<Vallavan.Syntax.Statement, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StatementPairMaxCombiner()
            {
            }

            /// <summary>
            /// Ties go to the second value, which is equal anyway: 3 and 5 give 5, 5 and 3 give 5,
            /// and 4 and 4 give 4.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Statement, int> s1acc, Folded<Vallavan.Syntax.Statement, int> s2acc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                int a = s1acc.ResultValue;
                int b = s2acc.ResultValue;
                // A strict greater-than comparison, so b is returned unless a is strictly larger.
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly StatementPairMaxCombiner Instance = new StatementPairMaxCombiner();
        }

        /// <summary>
        /// Returns 0 for any call, supplying a starting value when no child result exists. 0 is
        /// neutral for the sums in this file, and for the maxima only when the other values are not
        /// negative.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ZeroInitializer : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ZeroInitializer()
            {
            }

            /// <summary>
            /// Ignores ctx, so every call returns the same 0.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroInitializer Instance = new ZeroInitializer();
        }

        /// <summary>
        /// For a node with one statement child, this passes on that child's folded result and
        /// ignores the positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StatementSelector2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Statement, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StatementSelector2()
            {
            }

            /// <summary>
            /// For example, a statement result of 2 gives 2.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Statement, int> sacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return sacc.ResultValue;
            }

            internal static readonly StatementSelector2 Instance = new StatementSelector2();
        }

        /// <summary>
        /// For an assignment, this keeps the larger of the left and right expression results; the
        /// assignment operator has no effect on the value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionAssignStatementMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, int>, Vallavan.Syntax.AssignOperator, Folded<Vallavan.Syntax.Expression, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionAssignStatementMaxCombiner()
            {
            }

            /// <summary>
            /// op is accepted but never compared, so every operator gives the same result for equal
            /// operands.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, int> e1acc, Vallavan.Syntax.AssignOperator op, Folded<Vallavan.Syntax.Expression, int> e2acc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                int a = e1acc.ResultValue;
                int b = e2acc.ResultValue;
                // With 1 on the left and 4 on the right the result is 4; when the two are equal,
                // the right-hand value is returned.
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly ExpressionAssignStatementMaxCombiner Instance = new ExpressionAssignStatementMaxCombiner();
        }

        /// <summary>
        /// Passes on a single expression result; unlike most callbacks here it takes no position
        /// array.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionSelector3 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionSelector3()
            {
            }

            /// <summary>
            /// Only eacc is read, for example 6 gives 6.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, int> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionSelector3 Instance = new ExpressionSelector3();
        }

        /// <summary>
        /// Returns the largest of three results: an expression and two statements, taken in that
        /// order.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionStatementPairMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, int>, Folded<Vallavan.Syntax.Statement, int>, Folded<Vallavan.Syntax.Statement, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionStatementPairMaxCombiner()
            {
            }

            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, int> eacc, Folded<Vallavan.Syntax.Statement, int> s1acc, Folded<Vallavan.Syntax.Statement, int> s2acc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // a is declared first but only assigned after the first comparison; d holds the
                // interim maximum.
                int a;
                int b = eacc.ResultValue;
                int c = s1acc.ResultValue;
                int d;
                // First pass: d becomes the larger of b, the expression result, and c, the first
                // statement result; ties keep c.
                if (b > c)
                {
                    d = b;
                }
                else
                {
                    d = c;
                }
                // a takes the interim maximum, and b is then reused for the second statement, so
                // the last compare decides among all three values.
                a = d;
                b = s2acc.ResultValue;
                // Worked case: expression 2, statements 5 and 3 give d = 5, then 5 > 3 returns 5;
                // with inputs 2, 5 and 9 it returns 9.
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly ExpressionStatementPairMaxCombiner Instance = new ExpressionStatementPairMaxCombiner();
        }

        /// <summary>
        /// Keeps the larger of one expression result and one statement result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionStatementMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, int>, Folded<Vallavan.Syntax.Statement, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionStatementMaxCombiner()
            {
            }

            /// <summary>
            /// Ties return the statement value, which equals the expression value; for example 7
            /// and 2 give 7.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, int> eacc, Folded<Vallavan.Syntax.Statement, int> sacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                int a = eacc.ResultValue;
                int b = sacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly ExpressionStatementMaxCombiner Instance = new ExpressionStatementMaxCombiner();
        }

        /// <summary>
        /// Returns the largest of an expression result, a case result and a case-else result, with
        /// the same two-pass comparison as ExpressionStatementPairMaxCombiner.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionCaseElseMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, int>, Folded<Vallavan.Syntax.Case, int>, Folded<Vallavan.Syntax.CaseElse, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionCaseElseMaxCombiner()
            {
            }

            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, int> eacc, Folded<Vallavan.Syntax.Case, int> cacc, Folded<Vallavan.Syntax.CaseElse, int> ceacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                int a;
                // b and c hold the expression and case results; d takes the larger of them, and
                // ties keep the case value.
                int b = eacc.ResultValue;
                int c = cacc.ResultValue;
                int d;
                if (b > c)
                {
                    d = b;
                }
                else
                {
                    d = c;
                }
                a = d;
                // b is reused for the case-else result; for example 1, 4 and 6 give d = 4, then 6
                // is returned because 4 is not greater than 6.
                b = ceacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly ExpressionCaseElseMaxCombiner Instance = new ExpressionCaseElseMaxCombiner();
        }

        /// <summary>
        /// Combines two case results by keeping the larger, so chaining it across the cases of a
        /// branch gives their maximum.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CasePairMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Case, int>, Folded<Vallavan.Syntax.Case, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CasePairMaxCombiner()
            {
            }

            /// <summary>
            /// p and ctx are ignored; for example 3 and 3 give 3.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Case, int> c1acc, Folded<Vallavan.Syntax.Case, int> c2acc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                int a = c1acc.ResultValue;
                int b = c2acc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly CasePairMaxCombiner Instance = new CasePairMaxCombiner();
        }

        /// <summary>
        /// Another callback that returns 0 for any call, with the same behaviour as
        /// ZeroInitializer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ZeroFallback : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ZeroFallback()
            {
            }

            /// <summary>
            /// No input affects the result, which is always 0.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroFallback Instance = new ZeroFallback();
        }

        /// <summary>
        /// Returns the larger of the expression and statement results; no addition happens, so 2
        /// and 6 give 6, not 8.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionStatementSumMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, int>, Folded<Vallavan.Syntax.Statement, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionStatementSumMaxCombiner()
            {
            }

            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, int> eacc, Folded<Vallavan.Syntax.Statement, int> sacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // The same strict comparison as the other two-way maxima, so ties return the
                // statement value.
                int a = eacc.ResultValue;
                int b = sacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly ExpressionStatementSumMaxCombiner Instance = new ExpressionStatementSumMaxCombiner();
        }

        /// <summary>
        /// A third callback that returns 0 for any call, identical in effect to ZeroInitializer and
        /// ZeroFallback.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ZeroDefault : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ZeroDefault()
            {
            }

            /// <summary>
            /// ctx is ignored, and the return value is the constant 0.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroDefault Instance = new ZeroDefault();
        }

        /// <summary>
        /// Passes on a single statement result; it has the same signature and body as
        /// StatementSelector2.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StatementOnlySelector2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Statement, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StatementOnlySelector2()
            {
            }

            /// <summary>
            /// For example, a statement result of 8 gives 8, whatever the positions are.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Statement, int> sacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return sacc.ResultValue;
            }

            internal static readonly StatementOnlySelector2 Instance = new StatementOnlySelector2();
        }

        /// <summary>
        /// Keeps the larger of an expression result and a statement result; its body is the same as
        /// ExpressionStatementMaxCombiner's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionStatementBranchMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, int>, Folded<Vallavan.Syntax.Statement, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionStatementBranchMaxCombiner()
            {
            }

            /// <summary>
            /// For example, a condition of 1 and a body of 3 give 3.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, int> eacc, Folded<Vallavan.Syntax.Statement, int> sacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                int a = eacc.ResultValue;
                int b = sacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly ExpressionStatementBranchMaxCombiner Instance = new ExpressionStatementBranchMaxCombiner();
        }

        /// <summary>
        /// Maximum of a statement result and an expression result, taking the arguments in the
        /// reverse order of the expression-then-statement combiners.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StatementExpressionMaxCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Statement, int>, Folded<Vallavan.Syntax.Expression, int>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StatementExpressionMaxCombiner()
            {
            }

            /// <summary>
            /// Ties return the expression value, which equals the statement value; for example
            /// statement 5 and expression 2 give 5.
            /// </summary>
            public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Statement, int> sacc, Folded<Vallavan.Syntax.Expression, int> eacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                int a = sacc.ResultValue;
                int b = eacc.ResultValue;
                if (a > b)
                {
                    return a;
                }
                return b;
            }

            internal static readonly StatementExpressionMaxCombiner Instance = new StatementExpressionMaxCombiner();
        }

        [global::System.Serializable]
        internal sealed partial class ForDepthFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, int>, Folded<Vallavan.Syntax.Expression, int>, Vallavan.Syntax.ForDirection, Folded<Vallavan.Syntax.Expression, int>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Statement, int>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, int>>>
        {
            /// <summary>
            /// The constructor takes nothing and sets nothing. The type's signature takes two
            /// expression results, a ForDirection and a third expression result, and returns a
            /// function that takes the statement result and then yields a function from the
            /// position array to an int.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ForDepthFactory()
            {
            }
        }
    }
}
