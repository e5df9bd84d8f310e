/*
 * Supplies the per-node cases of a fold over the Vallavan syntax tree in which every node's result
 * is an int, and the cases here combine those ints by taking their maximum. Each case is a sealed,
 * stateless function object derived from the F# Core closure types. Its Invoke receives the unit
 * context, the node's own fields and, for each child already folded, a Folded value whose
 * ResultValue holds that child's int. Pass-through cases return one child's result and ignore the
 * rest, combiners apply Math.Max across children, and zero cases return 0 where nothing below
 * contributes. The procedure header case is applied in two steps: a binder captures the first five
 * arguments in a partial object, which later receives the return type and the positions.
 */
namespace Vallavan.Folder
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using System.Collections.Immutable;
    using System;
    using Vallavan.Syntax;

    public static partial class SuperCombiner
    {
        /// <summary>
        /// Variable access case: only the folded declaration's result moves up, so the optional
        /// modifier and the positions can never raise or lower the maximum.
        /// </summary>
        [System.Serializable]
        internal sealed class VariableAccessSelector : OptimizedClosures.FSharpFunc<Unit, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal VariableAccessSelector() { }
            /// <summary>
            /// Deriving from OptimizedClosures lets the fold pass all four arguments in one call
            /// instead of building a chain of intermediate one-argument closures.
            /// </summary>
            public override int Invoke(Unit ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, int> vacc, ImmutableArray<Position> p)
            {
                return vacc.ResultValue;
            }
            /// <summary>
            /// The class holds no fields, so this one static instance can serve every application
            /// of the case.
            /// </summary>
            internal static readonly VariableAccessSelector Shared = new VariableAccessSelector();
        }

        /// <summary>
        /// Joins one declaration group's result with the result already folded from the rest of the
        /// list; for example 3 and 5 give 5.
        /// </summary>
        [System.Serializable]
        internal sealed class VariableDeclarationsMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<VariableDeclarations, int>, Folded<FSharpList<VariableDeclarations>, int>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal VariableDeclarationsMaxCombiner() { }
            public override int Invoke(Unit ctx, Folded<VariableDeclarations, int> vdsacc, Folded<FSharpList<VariableDeclarations>, int> vdssacc)
            {
                // Nothing is clamped here, so two negative results stay negative: -2 and -4 give
                // -2.
                return Math.Max(vdsacc.ResultValue, vdssacc.ResultValue);
            }
            internal static readonly VariableDeclarationsMaxCombiner Shared = new VariableDeclarationsMaxCombiner();
        }

        /// <summary>
        /// Takes only the unit argument and yields 0; ZeroCountThunkAlt, ZeroCountThunkB and
        /// ZeroCountThunkC below have the same body.
        /// </summary>
        [System.Serializable]
        internal sealed class ZeroCountThunk2 : FSharpFunc<Unit, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ZeroCountThunk2() { }
            public override int Invoke(Unit ctx)
            {
                // 0 leaves a maximum unchanged only when the other side is non-negative: max(0, 5)
                // is 5, but max(0, -1) lifts the result to 0.
                return 0;
            }
            internal static readonly ZeroCountThunk2 Shared = new ZeroCountThunk2();
        }

        /// <summary>
        /// Joins the results of two parameter declarations, taking the larger and ignoring the
        /// positions.
        /// </summary>
        [System.Serializable]
        internal sealed class ParameterDeclarationMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<ParameterDeclaration, int>, Folded<ParameterDeclaration, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ParameterDeclarationMaxCombiner() { }
            public override int Invoke(Unit ctx, Folded<ParameterDeclaration, int> d1acc, Folded<ParameterDeclaration, int> d2acc, ImmutableArray<Position> p)
            {
                return Math.Max(d1acc.ResultValue, d2acc.ResultValue);
            }
            internal static readonly ParameterDeclarationMaxCombiner Shared = new ParameterDeclarationMaxCombiner();
        }

        /// <summary>
        /// Case whose parameter evaluation and identifier carry no folded result, so only the type
        /// definition's result reaches the parent.
        /// </summary>
        [System.Serializable]
        internal sealed class TypeDefinitionSelector : OptimizedClosures.FSharpFunc<Unit, ParameterEvaluation, Identifier, Folded<TypeDefinition, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TypeDefinitionSelector() { }
            public override int Invoke(Unit ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, int> tacc, ImmutableArray<Position> p)
            {
                return tacc.ResultValue;
            }
            internal static readonly TypeDefinitionSelector Shared = new TypeDefinitionSelector();
        }

        /// <summary>
        /// Combines a statement's result with the result of its optional variable declarations, and
        /// is the one case here where an absent child is handled inside Invoke.
        /// </summary>
        [System.Serializable]
        internal sealed class StatementMaxCombiner : OptimizedClosures.FSharpFunc<Unit, FSharpOption<Folded<VariableDeclarations, int>>, Folded<Statement, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal StatementMaxCombiner() { }
            public override int Invoke(Unit ctx, FSharpOption<Folded<VariableDeclarations, int>> vacc, Folded<Statement, int> sacc, ImmutableArray<Position> p)
            {
                // F# Core represents None as null, so a null vacc means no declarations, and that
                // side counts as 0. A present but negative result is raised to 0 as well.
                int variablesMax = vacc != null ? Math.Max(0, vacc.Value.ResultValue) : 0;
                // Because variablesMax is at least 0, the result is never negative. For example,
                // Some(-3) with statement 2 gives max(0, 2) = 2, and None with statement -1 gives
                // 0.
                return Math.Max(variablesMax, sacc.ResultValue);
            }
            internal static readonly StatementMaxCombiner Shared = new StatementMaxCombiner();
        }

        /// <summary>
        /// The optional identifier has no folded result, so the type definition's result passes
        /// through unchanged whether the identifier is present or not.
        /// </summary>
        [System.Serializable]
        internal sealed class OptionalIdentifierTypeSelector : OptimizedClosures.FSharpFunc<Unit, FSharpOption<Identifier>, Folded<TypeDefinition, int>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal OptionalIdentifierTypeSelector() { }
            public override int Invoke(Unit ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, int> tdacc)
            {
                return tdacc.ResultValue;
            }
            internal static readonly OptionalIdentifierTypeSelector Shared = new OptionalIdentifierTypeSelector();
        }

        /// <summary>
        /// The procedure header case takes seven curried arguments. This binder accepts the first
        /// five and returns a ProcedureHeaderPartial that waits for the folded return type and the
        /// positions.
        /// </summary>
        [System.Serializable]
        internal sealed class ProcedureHeaderBinder : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Annotation>, int>, ProcedureScope, Identifier, Folded<ParameterDeclaration, int>, FSharpFunc<Folded<FSharpOption<ReturnType>, int>, FSharpFunc<ImmutableArray<Position>, int>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ProcedureHeaderBinder() { }
            [System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<Folded<FSharpOption<ReturnType>, int>, FSharpFunc<ImmutableArray<Position>, int>> Invoke(Unit ctx, Folded<FSharpList<Annotation>, int> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, int> pdacc)
            {
                // Unlike the shared singletons, each application allocates a new partial that
                // carries its own captured arguments.
                return new ProcedureHeaderPartial(this, ctx, annoacc, ps, id, pdacc);
            }
            internal static readonly ProcedureHeaderBinder Shared = new ProcedureHeaderBinder();
        }

        /// <summary>
        /// Second stage of the header case: it stores the binder's five arguments and finishes the
        /// maximum once the return type's result and the positions arrive.
        /// </summary>
        [System.Serializable]
        internal sealed class ProcedureHeaderPartial : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, int>, ImmutableArray<Position>, int>
        {
            /// <summary>
            /// Hidden from the debugger's variable view; Invoke below does not read it.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ProcedureHeaderBinder Parent;
            /// <summary>
            /// ctx, ps and id are kept with the other captured values, but of these fields Invoke
            /// reads only annoacc and pdacc.
            /// </summary>
            public Unit ctx;
            public Folded<FSharpList<Annotation>, int> annoacc;
            public ProcedureScope ps;
            public Identifier id;
            public Folded<ParameterDeclaration, int> pdacc;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ProcedureHeaderPartial(ProcedureHeaderBinder parent, Unit ctx, Folded<FSharpList<Annotation>, int> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, int> pdacc)
            {
                this.Parent = parent;
                this.ctx = ctx;
                this.annoacc = annoacc;
                this.ps = ps;
                this.id = id;
                this.pdacc = pdacc;
            }
            public override int Invoke(Folded<FSharpOption<ReturnType>, int> rtoacc, ImmutableArray<Position> p)
            {
                // Takes the largest of the annotations, parameters and return type; for example 1,
                // 4 and 2 give max(max(1, 4), 2) = 4.
                return Math.Max(Math.Max(this.annoacc.ResultValue, this.pdacc.ResultValue), rtoacc.ResultValue);
            }
        }

        [System.Serializable]
        internal sealed class ZeroCountThunkAlt : FSharpFunc<Unit, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ZeroCountThunkAlt() { }
            public override int Invoke(Unit ctx)
            {
                return 0;
            }
            internal static readonly ZeroCountThunkAlt Shared = new ZeroCountThunkAlt();
        }

        /// <summary>
        /// Joins the results of two procedure declarations by taking the larger one.
        /// </summary>
        [System.Serializable]
        internal sealed class ProcedureDeclarationMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<ProcedureDeclaration, int>, Folded<ProcedureDeclaration, int>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ProcedureDeclarationMaxCombiner() { }
            public override int Invoke(Unit ctx, Folded<ProcedureDeclaration, int> pd1acc, Folded<ProcedureDeclaration, int> pd2acc)
            {
                return Math.Max(pd1acc.ResultValue, pd2acc.ResultValue);
            }
            internal static readonly ProcedureDeclarationMaxCombiner Shared = new ProcedureDeclarationMaxCombiner();
        }

        /// <summary>
        /// Procedure case that receives the node itself, the folded header tuple and an optional
        /// folded body tuple; only the two folded results affect the answer.
        /// </summary>
        [System.Serializable]
        internal sealed class ProcedureBodyMaxCombiner : OptimizedClosures.FSharpFunc<Unit, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, int>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, int>>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ProcedureBodyMaxCombiner() { }
            public override int Invoke(Unit ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, int> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, int>> pbacc, ImmutableArray<Position> p)
            {
                // The header result already holds the maximum over the header's parts, so it is
                // used directly.
                int headerMax = phacc.ResultValue;
                // A null body (None) returns the header result as it is, even when it is negative.
                // With header 4 and body 7 the result is 7.
                return pbacc == null ? headerMax : Math.Max(headerMax, pbacc.Value.ResultValue);
            }
            internal static readonly ProcedureBodyMaxCombiner Shared = new ProcedureBodyMaxCombiner();
        }

        /// <summary>
        /// Joins the annotations' result with the parameters' result; the identifier carries no
        /// folded value and is ignored.
        /// </summary>
        [System.Serializable]
        internal sealed class AnnotationParameterMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Annotation>, int>, Identifier, Folded<ParameterDeclaration, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AnnotationParameterMaxCombiner() { }
            public override int Invoke(Unit ctx, Folded<FSharpList<Annotation>, int> annosacc, Identifier id, Folded<ParameterDeclaration, int> pdacc, ImmutableArray<Position> p)
            {
                return Math.Max(annosacc.ResultValue, pdacc.ResultValue);
            }
            internal static readonly AnnotationParameterMaxCombiner Shared = new AnnotationParameterMaxCombiner();
        }

        /// <summary>
        /// Another unit-to-0 case with the same body as ZeroCountThunk2.
        /// </summary>
        [System.Serializable]
        internal sealed class ZeroCountThunkB : FSharpFunc<Unit, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ZeroCountThunkB() { }
            public override int Invoke(Unit ctx)
            {
                return 0;
            }
            internal static readonly ZeroCountThunkB Shared = new ZeroCountThunkB();
        }

        /// <summary>
        /// Joins the results of two event declarations by taking the larger one.
        /// </summary>
        [System.Serializable]
        internal sealed class EventDeclarationMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<EventDeclaration, int>, Folded<EventDeclaration, int>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal EventDeclarationMaxCombiner() { }
            public override int Invoke(Unit ctx, Folded<EventDeclaration, int> ed1acc, Folded<EventDeclaration, int> ed2acc)
            {
                return Math.Max(ed1acc.ResultValue, ed2acc.ResultValue);
            }
            internal static readonly EventDeclarationMaxCombiner Shared = new EventDeclarationMaxCombiner();
        }

        /// <summary>
        /// Passes the folded external header tuple's result straight up without inspecting its
        /// parts.
        /// </summary>
        [System.Serializable]
        internal sealed class ExternalHeaderSelector : OptimizedClosures.FSharpFunc<Unit, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, int>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ExternalHeaderSelector() { }
            public override int Invoke(Unit ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, int> ehacc)
            {
                return ehacc.ResultValue;
            }
            internal static readonly ExternalHeaderSelector Shared = new ExternalHeaderSelector();
        }

        /// <summary>
        /// Combines the three member groups of a declarations node: variables, procedures and
        /// events.
        /// </summary>
        [System.Serializable]
        internal sealed class DeclarationsMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<VariableDeclarations>, int>, Folded<ProcedureDeclaration, int>, Folded<EventDeclaration, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal DeclarationsMaxCombiner() { }
            public override int Invoke(Unit ctx, Folded<FSharpList<VariableDeclarations>, int> vdsacc, Folded<ProcedureDeclaration, int> pdacc, Folded<EventDeclaration, int> edacc, ImmutableArray<Position> p)
            {
                // Only the variable-list result is clamped at 0, but since that term is then at
                // least 0, the whole result is never negative. For example, variables -5,
                // procedures -2 and events 3 give max(max(0, -2), 3) = 3.
                int membersMax = Math.Max(Math.Max(0, vdsacc.ResultValue), pdacc.ResultValue);
                return Math.Max(membersMax, edacc.ResultValue);
            }
            internal static readonly DeclarationsMaxCombiner Shared = new DeclarationsMaxCombiner();
        }

        /// <summary>
        /// Returns the qualified name's result; the type definition node itself adds nothing.
        /// </summary>
        [System.Serializable]
        internal sealed class QualifiedNameTypeSelector : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Folded<QualifiedName, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal QualifiedNameTypeSelector() { }
            public override int Invoke(Unit ctx, TypeDefinition td, Folded<QualifiedName, int> qnacc, ImmutableArray<Position> p)
            {
                return qnacc.ResultValue;
            }
            internal static readonly QualifiedNameTypeSelector Shared = new QualifiedNameTypeSelector();
        }

        /// <summary>
        /// Returns the folded result of the list of optional identifiers and ignores the type
        /// definition node.
        /// </summary>
        [System.Serializable]
        internal sealed class EnumValuesSelector2 : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Folded<FSharpList<FSharpOption<Identifier>>, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal EnumValuesSelector2() { }
            public override int Invoke(Unit ctx, TypeDefinition td, Folded<FSharpList<FSharpOption<Identifier>>, int> valuesacc, ImmutableArray<Position> p)
            {
                return valuesacc.ResultValue;
            }
            internal static readonly EnumValuesSelector2 Shared = new EnumValuesSelector2();
        }

        /// <summary>
        /// Gives 0 for every option value, so option values never add anything beyond 0 to the
        /// maximum.
        /// </summary>
        [System.Serializable]
        internal sealed class OptionValueZeroFunc : OptimizedClosures.FSharpFunc<Unit, OptionValue, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal OptionValueZeroFunc() { }
            public override int Invoke(Unit ctx, OptionValue ov)
            {
                return 0;
            }
            internal static readonly OptionValueZeroFunc Shared = new OptionValueZeroFunc();
        }

        /// <summary>
        /// Joins one optional identifier with the rest of a list of them, taking the larger result.
        /// </summary>
        [System.Serializable]
        internal sealed class IdentifierMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpOption<Identifier>, int>, Folded<FSharpList<FSharpOption<Identifier>>, int>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierMaxCombiner() { }
            public override int Invoke(Unit ctx, Folded<FSharpOption<Identifier>, int> idacc, Folded<FSharpList<FSharpOption<Identifier>>, int> idsacc)
            {
                return Math.Max(idacc.ResultValue, idsacc.ResultValue);
            }
            internal static readonly IdentifierMaxCombiner Shared = new IdentifierMaxCombiner();
        }

        /// <summary>
        /// The dimension list is plain ints, not folded results, so it never enters the answer. For
        /// example, dimensions [10; 20] with an element-type result of 1 return 1.
        /// </summary>
        [System.Serializable]
        internal sealed class ArrayDimensionsTypeSelector : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ArrayDimensionsTypeSelector() { }
            public override int Invoke(Unit ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, int> tdacc, ImmutableArray<Position> p)
            {
                return tdacc.ResultValue;
            }
            internal static readonly ArrayDimensionsTypeSelector Shared = new ArrayDimensionsTypeSelector();
        }

        /// <summary>
        /// Takes the larger of the key type's and the value type's results; for example key 2 and
        /// value 6 give 6.
        /// </summary>
        [System.Serializable]
        internal sealed class KeyValueTypeMaxCombiner : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Folded<TypeDefinition, int>, Folded<TypeDefinition, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal KeyValueTypeMaxCombiner() { }
            public override int Invoke(Unit ctx, TypeDefinition td, Folded<TypeDefinition, int> keyacc, Folded<TypeDefinition, int> valueacc, ImmutableArray<Position> p)
            {
                return Math.Max(keyacc.ResultValue, valueacc.ResultValue);
            }
            internal static readonly KeyValueTypeMaxCombiner Shared = new KeyValueTypeMaxCombiner();
        }

        /// <summary>
        /// Passes the single nested type definition's result up unchanged.
        /// </summary>
        [System.Serializable]
        internal sealed class TypeDefinitionAccumulatorSelector : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Folded<TypeDefinition, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TypeDefinitionAccumulatorSelector() { }
            public override int Invoke(Unit ctx, TypeDefinition td, Folded<TypeDefinition, int> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }
            internal static readonly TypeDefinitionAccumulatorSelector Shared = new TypeDefinitionAccumulatorSelector();
        }

        /// <summary>
        /// Gives 0 for any type definition that has no folded children.
        /// </summary>
        [System.Serializable]
        internal sealed class TypeDefinitionZeroFunc : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TypeDefinitionZeroFunc() { }
            public override int Invoke(Unit ctx, TypeDefinition td)
            {
                return 0;
            }
            internal static readonly TypeDefinitionZeroFunc Shared = new TypeDefinitionZeroFunc();
        }

        /// <summary>
        /// The identifier carries no folded result, so the expression's result passes through
        /// alone.
        /// </summary>
        [System.Serializable]
        internal sealed class IdentifierExpressionSelector2 : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, int>, ImmutableArray<Position>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierExpressionSelector2() { }
            public override int Invoke(Unit ctx, Identifier id, Folded<Expression, int> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }
            internal static readonly IdentifierExpressionSelector2 Shared = new IdentifierExpressionSelector2();
        }

        /// <summary>
        /// Joins one annotation with the rest of an annotation list, taking the larger result.
        /// </summary>
        [System.Serializable]
        internal sealed class AnnotationMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<Annotation, int>, Folded<FSharpList<Annotation>, int>, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal AnnotationMaxCombiner() { }
            public override int Invoke(Unit ctx, Folded<Annotation, int> aacc, Folded<FSharpList<Annotation>, int> asacc)
            {
                return Math.Max(aacc.ResultValue, asacc.ResultValue);
            }
            internal static readonly AnnotationMaxCombiner Shared = new AnnotationMaxCombiner();
        }

        /// <summary>
        /// Unit-to-0 case, identical in behavior to the other zero thunks.
        /// </summary>
        [System.Serializable]
        internal sealed class ZeroCountThunkC : FSharpFunc<Unit, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ZeroCountThunkC() { }
            public override int Invoke(Unit ctx)
            {
                return 0;
            }
            internal static readonly ZeroCountThunkC Shared = new ZeroCountThunkC();
        }

        [System.Serializable]
        internal sealed partial class PermissionMaxCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<Permission, int>, Folded<Permission, int>, ImmutableArray<Position>, int>
        {
            /// <summary>
            /// Internal and parameterless like the other combiners; it takes two folded permission
            /// results and the positions, and its Invoke is in another part of this partial class.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal PermissionMaxCombiner() { }
        }
    }
}
