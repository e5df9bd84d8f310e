/*
 * Defines small function objects, each nested in SuperCombiner and each usable as an F# function
 * value, that reduce an XMLport, property, enum, .NET assembly, interface or page construct to the
 * unit result, given its name, its positions and the already folded accumulators of its children.
 * Types with no captured state share one static Instance. The factory types take five arguments,
 * allocate a fresh closure that holds them, and return it so that it can take the trailing
 * positions argument later. Every result is one of three things: the unit value null, the
 * ResultValue of an accumulator passed in or captured, or a new closure.
 */
#nullable disable
namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class NameTableBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Takes an XMLport node's name, its table reference and the folded node and property
            /// accumulators, and returns the unit value, which F# represents as null. Calling the
            /// instance one argument at a time through the inherited curried Invoke also ends in
            /// this override, so both call styles give the same result.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier name, global::Vallavan.Syntax.ObjectReference table, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit> nacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc)
            {
                // The result does not depend on any argument, so a null identifier or accumulator
                // reaches this line without a dereference.
                return null;
            }

            /// <summary>
            /// The type holds no fields, so one shared instance can serve every use, and no
            /// allocation happens per fold.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.NameTableBinder Instance = new global::Vallavan.Folder.SuperCombiner.NameTableBinder();
        }

        /// <summary>
        /// Has the same shape as NameTableBinder but without the table reference, taking four
        /// arguments: context, name, node accumulator and property accumulator.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NameAccessorBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// The internal constructor keeps construction inside the assembly. Callers are
            /// expected to use Instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameAccessorBinder()
            { }

            /// <summary>
            /// Returns the unit value whatever name and accumulators are passed in. None of them is
            /// read, so a null is accepted here.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit> nacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc)
            {
                return null;
            }

            /// <summary>
            /// A single stateless instance, shared like NameTableBinder.Instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.NameAccessorBinder Instance = new global::Vallavan.Folder.SuperCombiner.NameAccessorBinder();
        }

        /// <summary>
        /// Takes six arguments in all. OptimizedClosures.FSharpFunc goes up to five, so the sixth,
        /// the expression's Position, is taken by a separate function that this type returns.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionPositionFactory3 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Position, global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionPositionFactory3()
            { }

            /// <summary>
            /// Every call allocates a new ExpressionPositionClosure2 that holds all five arguments.
            /// This is what lets a caller supply the first five arguments now and the Position
            /// later.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Position, global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::Microsoft.FSharp.Core.Unit> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit> nacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc)
            {
                // Passes this factory in as the owner along with the arguments, in declaration
                // order. The closure constructor assigns them field by field in that same order.
                return new global::Vallavan.Folder.SuperCombiner.ExpressionPositionClosure2(this, ctx, name, eacc, nacc, pacc);
            }

            /// <summary>
            /// The factory itself holds no state, so one instance is enough. The state lives in the
            /// closures it returns.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionPositionFactory3 Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionPositionFactory3();
        }

        /// <summary>
        /// The second stage of ExpressionPositionFactory3. It holds the five arguments given to the
        /// factory and waits for the expression Position.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionPositionClosure2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Position, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Refers back to the factory that built this closure. It is hidden from debugger
            /// variable windows so that the captured arguments stay easy to find.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Folder.SuperCombiner.ExpressionPositionFactory3 Owner;
            /// <summary>
            /// The captured arguments are public and mutable. Writing to one after construction
            /// changes what a later Invoke would see, although Invoke as written reads none of
            /// them.
            /// </summary>
            public global::Microsoft.FSharp.Core.Unit ctx;
            public global::Vallavan.Syntax.Identifier name;
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::Microsoft.FSharp.Core.Unit> eacc;
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit> nacc;
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionPositionClosure2(global::Vallavan.Folder.SuperCombiner.ExpressionPositionFactory3 owner, global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::Microsoft.FSharp.Core.Unit> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortNode, global::Microsoft.FSharp.Core.Unit> nacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc)
            {
                // Copies each argument into its field exactly as given, with no null checks.
                // Whatever the factory received, including nulls, is what the closure holds.
                this.Owner = owner;
                this.ctx = ctx;
                this.name = name;
                this.eacc = eacc;
                this.nacc = nacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Completes the six-argument application. For example, given Instance.Invoke(null,
            /// name, eacc, nacc, pacc), applying the result to any Position yields null.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Vallavan.Syntax.Position epos)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes context, name and a property accumulator, and returns that accumulator's result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyAccessorSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyAccessorSelector()
            { }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc)
            {
                // The name is not consulted. The result is whatever the pacc accumulator reports
                // as ResultValue, so a property that folds to unit yields unit here too.
                return pacc.ResultValue;
            }

            /// <summary>
            /// Shared stateless instance. It is safe to reuse because Invoke reads only its
            /// arguments.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.PropertyAccessorSelector Instance = new global::Vallavan.Folder.SuperCombiner.PropertyAccessorSelector();
        }

        /// <summary>
        /// Takes a name, the expression and property accumulators, and the expression Position,
        /// five arguments in all. With five it fits a single optimized Invoke, and no second-stage
        /// closure is needed, unlike ExpressionPositionFactory3.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExpressionPropertyPositionBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Syntax.Position, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpressionPropertyPositionBinder()
            { }

            /// <summary>
            /// Returns the unit value. Neither accumulator's ResultValue is read, so unlike
            /// PropertyAccessorSelector this does not pass on the property result.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::Microsoft.FSharp.Core.Unit> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc, global::Vallavan.Syntax.Position epos)
            {
                // Position is a single value here, not the array that the other position-taking
                // types receive.
                return null;
            }

            internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionPropertyPositionBinder Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionPropertyPositionBinder();
        }

        /// <summary>
        /// A one-argument function from unit to unit. It is a distinct type from UnitNoOp and
        /// UnitPlaceholder even though all three return null for any input.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitThunk4 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnitThunk4()
            { }

            /// <summary>
            /// Takes the unit context and hands back the unit value. Invoking it has no effect
            /// other than producing null.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx)
            {
                return null;
            }

            /// <summary>
            /// Because each of the three unit-to-unit types has its own Instance, a
            /// reference-equality check can still tell them apart.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.UnitThunk4 Instance = new global::Vallavan.Folder.SuperCombiner.UnitThunk4();
        }

        /// <summary>
        /// Takes two folded EnumValue accumulators, one for each side of a pair, and returns unit.
        /// Neither result is read.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EnumValuePairComparer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EnumValue, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EnumValue, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EnumValuePairComparer()
            { }

            /// <summary>
            /// ev1acc and ev2acc have the same type. Swapping them, or passing the same accumulator
            /// twice, gives the same null result.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EnumValue, global::Microsoft.FSharp.Core.Unit> ev1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EnumValue, global::Microsoft.FSharp.Core.Unit> ev2acc)
            {
                return null;
            }

            /// <summary>
            /// Shared instance. No state depends on which enum values were supplied.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.EnumValuePairComparer Instance = new global::Vallavan.Folder.SuperCombiner.EnumValuePairComparer();
        }

        /// <summary>
        /// Takes five arguments: context, an integer id, a name, a property accumulator and an
        /// array of positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyPositionsSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyPositionsSelector()
            { }

            /// <summary>
            /// Only pacc decides the result. The id, the name and the positions array are not read.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, int id, global::Vallavan.Syntax.Identifier name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // The positions array is never touched. A default ImmutableArray, which throws
                // when its length is read, therefore passes through this call without error.
                return pacc.ResultValue;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.PropertyPositionsSelector Instance = new global::Vallavan.Folder.SuperCombiner.PropertyPositionsSelector();
        }

        /// <summary>
        /// A unit-to-unit function identical in behaviour to UnitThunk4, kept as its own type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitNoOp : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnitNoOp()
            { }

            /// <summary>
            /// Returns null for the unit context.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx)
            {
                return null;
            }

            /// <summary>
            /// Shared instance, separate from UnitThunk4.Instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.UnitNoOp Instance = new global::Vallavan.Folder.SuperCombiner.UnitNoOp();
        }

        /// <summary>
        /// Takes two folded DotNetAssembly accumulators and returns unit, with the same shape as
        /// EnumValuePairComparer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AssemblyPairComparer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetAssembly, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetAssembly, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AssemblyPairComparer()
            { }

            /// <summary>
            /// Neither a1acc nor a2acc is read. The order of the two assemblies makes no difference
            /// to the result.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetAssembly, global::Microsoft.FSharp.Core.Unit> a1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetAssembly, global::Microsoft.FSharp.Core.Unit> a2acc)
            {
                return null;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.AssemblyPairComparer Instance = new global::Vallavan.Folder.SuperCombiner.AssemblyPairComparer();
        }

        /// <summary>
        /// Takes an identifier, a property accumulator, a folded DotNetTypeDeclaration accumulator
        /// and an array of positions. At five arguments in all, this is the widest signature that
        /// fits a single optimized Invoke.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyTypePositionBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetTypeDeclaration, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyTypePositionBinder()
            { }

            /// <summary>
            /// Unlike PropertyPositionsSelector, this returns unit rather than the property result,
            /// even though it receives a property accumulator.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetTypeDeclaration, global::Microsoft.FSharp.Core.Unit> tacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return null;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.PropertyTypePositionBinder Instance = new global::Vallavan.Folder.SuperCombiner.PropertyTypePositionBinder();
        }

        /// <summary>
        /// The third unit-to-unit function, with the same behaviour as UnitThunk4 and UnitNoOp.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitPlaceholder : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnitPlaceholder()
            { }

            /// <summary>
            /// Returns null for the unit context.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx)
            {
                return null;
            }

            /// <summary>
            /// Shared instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.UnitPlaceholder Instance = new global::Vallavan.Folder.SuperCombiner.UnitPlaceholder();
        }

        /// <summary>
        /// Takes two folded DotNetTypeDeclaration accumulators and returns unit, following the same
        /// pair pattern as the enum and assembly types.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TypeDeclarationPairComparer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetTypeDeclaration, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetTypeDeclaration, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TypeDeclarationPairComparer()
            { }

            /// <summary>
            /// Neither t1acc nor t2acc is read, so a null on either side does not fault here.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetTypeDeclaration, global::Microsoft.FSharp.Core.Unit> t1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetTypeDeclaration, global::Microsoft.FSharp.Core.Unit> t2acc)
            {
                return null;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.TypeDeclarationPairComparer Instance = new global::Vallavan.Folder.SuperCombiner.TypeDeclarationPairComparer();
        }

        /// <summary>
        /// Takes six arguments in all: context, identifier, expression, optional alias, property
        /// accumulator, then positions. Five are taken here, and the positions array goes to the
        /// returned ImportPositionClosure.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ImportClosureFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Expression, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ImportClosureFactory()
            { }

            /// <summary>
            /// Allocates a new closure on every call. Reusing one closure across calls is not
            /// possible, because it holds the arguments.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.Expression exp, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> alias, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc)
            {
                // The expression and alias are stored as given. In F#, an alias of None is
                // represented as null, so a null alias field means no alias.
                return new global::Vallavan.Folder.SuperCombiner.ImportPositionClosure(this, ctx, id, exp, alias, pacc);
            }

            /// <summary>
            /// The factory carries no state. One instance serves every import.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.ImportClosureFactory Instance = new global::Vallavan.Folder.SuperCombiner.ImportClosureFactory();
        }

        /// <summary>
        /// The second stage of ImportClosureFactory. It waits for the positions array, and its
        /// result comes from the captured property accumulator.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ImportPositionClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Back-reference to the creating factory, hidden from the debugger's variable view.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Folder.SuperCombiner.ImportClosureFactory Owner;
            public global::Microsoft.FSharp.Core.Unit ctx;
            public global::Vallavan.Syntax.Identifier id;
            public global::Vallavan.Syntax.Expression exp;
            /// <summary>
            /// FSharpOption of Identifier. Some wraps an identifier, and None is stored as null.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> alias;
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ImportPositionClosure(global::Vallavan.Folder.SuperCombiner.ImportClosureFactory owner, global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.Expression exp, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> alias, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc)
            {
                // Assigns the captured values one by one with no validation. The pacc assigned
                // here is the one that Invoke later reads.
                this.Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.exp = exp;
                this.alias = alias;
                this.pacc = pacc;
            }

            /// <summary>
            /// Completes the application. For example, Instance.Invoke(null, id, exp, null, pacc)
            /// followed by Invoke(positions) returns pacc.ResultValue, whatever the positions are.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // Reads the captured field rather than a parameter. Replacing this.pacc after
                // construction changes the result.
                return this.pacc.ResultValue;
            }
        }

        /// <summary>
        /// Takes a property accumulator and an accumulator over a four-part tuple: a
        /// variable-declaration list, a procedure, an event and positions. It returns unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyBlockBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyBlockBinder()
            { }

            /// <summary>
            /// Neither accumulator's ResultValue is read. The result is null whatever the property
            /// and code-block folds produced.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.Unit> cacc)
            {
                return null;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.PropertyBlockBinder Instance = new global::Vallavan.Folder.SuperCombiner.PropertyBlockBinder();
        }

        /// <summary>
        /// Takes six arguments: context, integer id, string name, a list of interface references,
        /// and an accumulator whose elements pair a property with the same four-part code-block
        /// tuple; the sixth, positions, goes to the returned closure.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InterfaceBlockFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int, string, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal InterfaceBlockFactory()
            { }

            /// <summary>
            /// Creates a new InterfaceBlockClosure on every call, holding the five arguments until
            /// the positions array arrives.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> interfaces, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.Unit> cbacc)
            {
                // Argument order matters. The closure constructor takes owner, ctx, id, name,
                // interfaces and cbacc in exactly this sequence.
                return new global::Vallavan.Folder.SuperCombiner.InterfaceBlockClosure(this, ctx, id, name, interfaces, cbacc);
            }

            /// <summary>
            /// Shared stateless factory instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.InterfaceBlockFactory Instance = new global::Vallavan.Folder.SuperCombiner.InterfaceBlockFactory();
        }

        /// <summary>
        /// The second stage of InterfaceBlockFactory. It returns the result of the captured block
        /// accumulator once the positions are given.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InterfaceBlockClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Back-reference to the factory, hidden from debugger displays.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Folder.SuperCombiner.InterfaceBlockFactory Owner;
            public global::Microsoft.FSharp.Core.Unit ctx;
            /// <summary>
            /// Plain captured values. The integer id is copied by value, while name, interfaces and
            /// cbacc are stored as references.
            /// </summary>
            public int id;
            public string name;
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> interfaces;
            public global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.Unit> cbacc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal InterfaceBlockClosure(global::Vallavan.Folder.SuperCombiner.InterfaceBlockFactory owner, global::Microsoft.FSharp.Core.Unit ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> interfaces, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.Unit> cbacc)
            {
                // Copies each constructor argument into its field without checks. An empty
                // interfaces list is stored as passed.
                this.Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.cbacc = cbacc;
            }

            /// <summary>
            /// Only cbacc affects the result. The id, the name, the interfaces and the positions
            /// argument p do not.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // For example, with cbacc folding to unit,
                // InterfaceBlockClosure.Invoke(anyPositions) returns null.
                return this.cbacc.ResultValue;
            }
        }

        /// <summary>
        /// Takes a property accumulator and a folded ProcedureDeclaration accumulator, and returns
        /// unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyProcedureBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ProcedureDeclaration, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyProcedureBinder()
            { }

            /// <summary>
            /// Neither pacc nor pdacc is read. The procedure's fold result does not flow through
            /// this type.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ProcedureDeclaration, global::Microsoft.FSharp.Core.Unit> pdacc)
            {
                return null;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.PropertyProcedureBinder Instance = new global::Vallavan.Folder.SuperCombiner.PropertyProcedureBinder();
        }

        /// <summary>
        /// Takes a string named extends, an ObjectReference list named name, an accumulator over
        /// property-and-procedure pairs, and positions. It returns that accumulator's result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InterfaceProcedureSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.ProcedureDeclaration>, global::Microsoft.FSharp.Core.Unit>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal InterfaceProcedureSelector()
            { }

            /// <summary>
            /// The parameter names are used as they stand: extends is a string and name is a list.
            /// Neither is read.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit ctx, string extends, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.ProcedureDeclaration>, global::Microsoft.FSharp.Core.Unit> ibacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // The result is exactly ibacc.ResultValue. The positions array p is not touched,
                // so a default array is accepted.
                return ibacc.ResultValue;
            }

            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.InterfaceProcedureSelector Instance = new global::Vallavan.Folder.SuperCombiner.InterfaceProcedureSelector();
        }

        /// <summary>
        /// Has the widest signature in the file. After five arguments (context, a property
        /// accumulator, and optional layout, actions and views accumulators) it returns a function
        /// over optional analysis views, which in turn returns a function over the code-block
        /// accumulator, so seven arguments in all are taken across three calls.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FoldState : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageLayout, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageActions, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageViews, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.AnalysisViews, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FoldState()
            { }

            /// <summary>
            /// The three page parts are optional: an absent layout, action or view accumulator
            /// arrives as null, because None is represented that way. A new PageCombineClosure
            /// holding all five arguments is returned on each call.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.AnalysisViews, global::Microsoft.FSharp.Core.Unit>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>> Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.Unit> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageLayout, global::Microsoft.FSharp.Core.Unit>> placc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageActions, global::Microsoft.FSharp.Core.Unit>> paacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageViews, global::Microsoft.FSharp.Core.Unit>> pvacc)
            {
                // Passes this instance as the owner, followed by the five arguments in order. The
                // later analysis-views and code-block arguments are applied to the returned
                // closure.
                return new global::Vallavan.Folder.SuperCombiner.PageCombineClosure(this, ctx, pacc, placc, paacc, pvacc);
            }

            /// <summary>
            /// Shared instance. FoldState itself holds no fields, despite its name.
            /// </summary>
            internal static readonly global::Vallavan.Folder.SuperCombiner.FoldState Instance = new global::Vallavan.Folder.SuperCombiner.FoldState();
        }
    }
}
