/*
 * Supplies the callbacks for a fold over the syntax tree in which every node's result is an int,
 * and a parent's value is built only by adding the ResultValue its children already produced. Each
 * class is an F# function object whose Invoke receives a unit context, sometimes the node itself
 * or its plain fields, the folded results of its children, and the node's positions. In these
 * callbacks, positions, identifiers, strings and other unfolded fields never change the value.
 * Leaf and empty cases return 0, so any nonzero total comes from the child results passed in.
 * Callbacks without fields are shared through a static Instance, while the procedure callback
 * takes its arguments in two stages and adds them up once the last two arrive.
 */
namespace Vallavan.Folder;

using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using C = Vallavan.Syntax;

public static partial class SuperCombiner
{
    internal sealed partial class FoldOptionalVariablesAndStatement : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<Folded<C.VariableDeclarations, int>>, Folded<C.Statement, int>, ImmutableArray<C.Position>, int>
    {
        /// <summary>
        /// Adds an optional variable-declaration result to the statement result. An absent
        /// declaration counts as 0; a present one contributes the ResultValue of its Some value.
        /// For example, declarations folded to 2 and a statement folded to 5 give 7, and with no
        /// declarations the same statement gives 5.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, FSharpOption<Folded<C.VariableDeclarations, int>> vacc, Folded<C.Statement, int> sacc, ImmutableArray<C.Position> p)
        {
            int n;
            // F# represents None as null at runtime, so this reference test selects the absent
            // case; reading .Value on that null option would throw instead of yielding 0.
            if ((object)vacc == null)
            {
                n = 0;
            }
            else
            {
                FSharpOption<Folded<C.VariableDeclarations, int>> folded = vacc;
                int num = 0;
                Folded<C.VariableDeclarations, int> value2 = folded.Value;
                n = num + value2.ResultValue;
            }
            return n + sacc.ResultValue;
        }

        /// <summary>
        /// One shared instance is enough because the class holds no fields and Invoke depends only
        /// on its arguments.
        /// </summary>
        internal static readonly FoldOptionalVariablesAndStatement Instance = new FoldOptionalVariablesAndStatement();
    }

    /// <summary>
    /// Passes the folded type-definition result through unchanged; the optional identifier beside
    /// it adds nothing to the count, whether it is present or absent.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FoldTypeDefinition : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<C.Identifier>, Folded<C.TypeDefinition, int>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal FoldTypeDefinition()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, FSharpOption<C.Identifier> idOpt, Folded<C.TypeDefinition, int> tdacc)
        {
            return tdacc.ResultValue;
        }

        internal static readonly FoldTypeDefinition Instance = new FoldTypeDefinition();
    }

    /// <summary>
    /// First stage of the procedure callback, which needs seven arguments after the context. This
    /// class takes the context, annotations result, scope, identifier and parameter result, and
    /// returns a function that still waits for the return-type result and the positions. The split
    /// matches the curried shape of the F# adapters, whose largest OptimizedClosures form takes
    /// five arguments.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProcedureFoldStep : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, int>, C.ProcedureScope, C.Identifier, Folded<C.ParameterDeclaration, int>, FSharpFunc<Folded<FSharpOption<C.ReturnType>, int>, FSharpFunc<ImmutableArray<C.Position>, int>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedureFoldStep()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Folded<FSharpOption<C.ReturnType>, int>, FSharpFunc<ImmutableArray<C.Position>, int>> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, int> annoacc, C.ProcedureScope ps, C.Identifier id, Folded<C.ParameterDeclaration, int> pdacc)
        {
            // Nothing is summed yet: each call stores the five arguments in a new
            // ProcedureCaptureFold, so every partial application keeps its own captured values.
            return new ProcedureCaptureFold(this, ctx, annoacc, ps, id, pdacc);
        }

        internal static readonly ProcedureFoldStep Instance = new ProcedureFoldStep();
    }

    /// <summary>
    /// Second stage of the procedure callback, holding the arguments captured by ProcedureFoldStep;
    /// its two-argument Invoke completes the call and produces the header count.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProcedureCaptureFold : OptimizedClosures.FSharpFunc<Folded<FSharpOption<C.ReturnType>, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ProcedureFoldStep Parent;

        public Microsoft.FSharp.Core.Unit ctx;

        /// <summary>
        /// Folded annotations result, one of the three terms of the final sum.
        /// </summary>
        public Folded<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, int> annoacc;

        public C.ProcedureScope ps;

        public C.Identifier id;

        /// <summary>
        /// Folded parameter-declaration result, the second term of the final sum.
        /// </summary>
        public Folded<C.ParameterDeclaration, int> pdacc;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedureCaptureFold(ProcedureFoldStep parent, Microsoft.FSharp.Core.Unit ctx, Folded<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, int> annoacc, C.ProcedureScope ps, C.Identifier id, Folded<C.ParameterDeclaration, int> pdacc)
        {
            Parent = parent;
            this.ctx = ctx;
            this.annoacc = annoacc;
            this.ps = ps;
            this.id = id;
            this.pdacc = pdacc;
        }

        /// <summary>
        /// Adds the annotations, parameters and return-type results, while scope, identifier and
        /// positions take no part. With annotations counted as 1, parameters folded to 2 and a
        /// return-type result of 0, the header yields 3. A caller that passes only the return-type
        /// result gets back a function, through the curried form of the adapter, that finishes this
        /// sum once the positions are supplied.
        /// </summary>
        public override int Invoke(Folded<FSharpOption<C.ReturnType>, int> rtoacc, ImmutableArray<C.Position> p)
        {
            return annoacc.ResultValue + pdacc.ResultValue + rtoacc.ResultValue;
        }
    }

    /// <summary>
    /// Returns 0 for a case with no children. Because 0 is the identity for the additions the other
    /// callbacks perform, it leaves any sum it feeds unchanged.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ZeroFold : FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ZeroFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        internal static readonly ZeroFold Instance = new ZeroFold();
    }

    /// <summary>
    /// Combines two procedure results by adding them, so 3 and 4 give 7; swapping the pair gives
    /// the same total.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProcedurePairFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<C.ProcedureDeclaration, int>, Folded<C.ProcedureDeclaration, int>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedurePairFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<C.ProcedureDeclaration, int> pd1acc, Folded<C.ProcedureDeclaration, int> pd2acc)
        {
            return pd1acc.ResultValue + pd2acc.ResultValue;
        }

        internal static readonly ProcedurePairFold Instance = new ProcedurePairFold();
    }

    [global::System.Serializable]
    internal sealed class ProcedureBodyFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.ProcedureDeclaration, Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, C.ProcedureScope, C.Identifier, C.ParameterDeclaration, FSharpOption<C.ReturnType>, ImmutableArray<C.Position>>, int>, FSharpOption<Folded<System.Tuple<FSharpOption<C.VariableDeclarations>, C.Statement, ImmutableArray<C.Position>>, int>>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedureBodyFold()
        {
        }

        /// <summary>
        /// Adds the procedure header result to the optional body result; the node and positions are
        /// received but not read. With a header of 3 and a body of 4 the result is 7, and with no
        /// body (None, seen as null) the header's 3 is returned as it is.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.ProcedureDeclaration node, Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, C.ProcedureScope, C.Identifier, C.ParameterDeclaration, FSharpOption<C.ReturnType>, ImmutableArray<C.Position>>, int> phacc, FSharpOption<Folded<System.Tuple<FSharpOption<C.VariableDeclarations>, C.Statement, ImmutableArray<C.Position>>, int>> pbacc, ImmutableArray<C.Position> p)
        {
            int item = phacc.ResultValue;
            // The empty branch means a missing body adds nothing, and control falls through to
            // return the header count alone.
            if ((object)pbacc == null)
            {
            }
            else
            {
                FSharpOption<Folded<System.Tuple<FSharpOption<C.VariableDeclarations>, C.Statement, ImmutableArray<C.Position>>, int>> folded = pbacc;
                int num = item;
                Folded<System.Tuple<FSharpOption<C.VariableDeclarations>, C.Statement, ImmutableArray<C.Position>>, int> value2 = folded.Value;
                return num + value2.ResultValue;
            }
            return item;
        }

        internal static readonly ProcedureBodyFold Instance = new ProcedureBodyFold();
    }

    /// <summary>
    /// Sums the annotations result and the parameter result, and the identifier and positions carry
    /// no weight. The result equals the first two terms of the procedure header sum, with no scope
    /// or return type involved.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AnnotationParameterFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, int>, C.Identifier, Folded<C.ParameterDeclaration, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AnnotationParameterFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, int> annosacc, C.Identifier id, Folded<C.ParameterDeclaration, int> pdacc, ImmutableArray<C.Position> p)
        {
            return annosacc.ResultValue + pdacc.ResultValue;
        }

        internal static readonly AnnotationParameterFold Instance = new AnnotationParameterFold();
    }

    /// <summary>
    /// Another zero base case. It returns the same value as ZeroFold, so using one in place of the
    /// other keeps every total the same.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EmptyCountFold : FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyCountFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        internal static readonly EmptyCountFold Instance = new EmptyCountFold();
    }

    /// <summary>
    /// Adds the results of two event declarations, the same way ProcedurePairFold adds two
    /// procedures; 2 and 5 give 7.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EventPairFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<C.EventDeclaration, int>, Folded<C.EventDeclaration, int>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EventPairFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<C.EventDeclaration, int> ed1acc, Folded<C.EventDeclaration, int> ed2acc)
        {
            return ed1acc.ResultValue + ed2acc.ResultValue;
        }

        internal static readonly EventPairFold Instance = new EventPairFold();
    }

    /// <summary>
    /// Forwards the single folded event-handler result unchanged, so an event counts exactly what
    /// its handler signature counted.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EventHandlerFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, C.Identifier, C.ParameterDeclaration, ImmutableArray<C.Position>>, int>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EventHandlerFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, C.Identifier, C.ParameterDeclaration, ImmutableArray<C.Position>>, int> ehacc)
        {
            return ehacc.ResultValue;
        }

        internal static readonly EventHandlerFold Instance = new EventHandlerFold();
    }

    /// <summary>
    /// Gives the member-section total as the variable-declaration list result plus the procedure
    /// result plus the event result. The leading 0 does not change the sum, so results of 2, 3 and
    /// 1 give 6.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MemberListFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Microsoft.FSharp.Collections.FSharpList<C.VariableDeclarations>, int>, Folded<C.ProcedureDeclaration, int>, Folded<C.EventDeclaration, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MemberListFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Microsoft.FSharp.Collections.FSharpList<C.VariableDeclarations>, int> vdsacc, Folded<C.ProcedureDeclaration, int> pdacc, Folded<C.EventDeclaration, int> edacc, ImmutableArray<C.Position> p)
        {
            return 0 + vdsacc.ResultValue + pdacc.ResultValue + edacc.ResultValue;
        }

        internal static readonly MemberListFold Instance = new MemberListFold();
    }

    /// <summary>
    /// A type definition that refers to a qualified name counts exactly what the name's fold
    /// produced; the node passed alongside adds nothing.
    /// </summary>
    [global::System.Serializable]
    internal sealed class QualifiedNameFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.TypeDefinition, Folded<C.QualifiedName, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal QualifiedNameFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.TypeDefinition td, Folded<C.QualifiedName, int> qnacc, ImmutableArray<C.Position> p)
        {
            return qnacc.ResultValue;
        }

        internal static readonly QualifiedNameFold Instance = new QualifiedNameFold();
    }

    /// <summary>
    /// Returns the folded result of the list of optional identifiers unchanged; the type-definition
    /// node itself adds nothing.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EnumValuesFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.TypeDefinition, Folded<Microsoft.FSharp.Collections.FSharpList<FSharpOption<C.Identifier>>, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EnumValuesFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.TypeDefinition td, Folded<Microsoft.FSharp.Collections.FSharpList<FSharpOption<C.Identifier>>, int> valuesacc, ImmutableArray<C.Position> p)
        {
            return valuesacc.ResultValue;
        }

        internal static readonly EnumValuesFold Instance = new EnumValuesFold();
    }

    /// <summary>
    /// Option values are leaves here and always count 0, whatever they contain.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OptionValueFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.OptionValue, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal OptionValueFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.OptionValue ov)
        {
            return 0;
        }

        internal static readonly OptionValueFold Instance = new OptionValueFold();
    }

    /// <summary>
    /// Combines one list cell as the head optional identifier's result plus the tail list's result.
    /// Two entries worth 1 each over an empty tail folded to 0 give 1 + (1 + 0) = 2.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierListFold2 : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<FSharpOption<C.Identifier>, int>, Folded<Microsoft.FSharp.Collections.FSharpList<FSharpOption<C.Identifier>>, int>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierListFold2()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<FSharpOption<C.Identifier>, int> idacc, Folded<Microsoft.FSharp.Collections.FSharpList<FSharpOption<C.Identifier>>, int> idsacc)
        {
            return idacc.ResultValue + idsacc.ResultValue;
        }

        internal static readonly IdentifierListFold2 Instance = new IdentifierListFold2();
    }

    /// <summary>
    /// Only the nested type definition's result counts. The integer dimension list is ignored, so a
    /// definition with any number of dimensions, or none, counts the same as its nested type.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ArrayDimensionsFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.TypeDefinition, Microsoft.FSharp.Collections.FSharpList<int>, Folded<C.TypeDefinition, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ArrayDimensionsFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.TypeDefinition td, Microsoft.FSharp.Collections.FSharpList<int> dimensions, Folded<C.TypeDefinition, int> tdacc, ImmutableArray<C.Position> p)
        {
            return tdacc.ResultValue;
        }

        internal static readonly ArrayDimensionsFold Instance = new ArrayDimensionsFold();
    }

    /// <summary>
    /// Adds the results of the two nested type definitions, named key and value here; 1 and 2 give
    /// 3, and the order does not affect the total.
    /// </summary>
    [global::System.Serializable]
    internal sealed class KeyValueTypeFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.TypeDefinition, Folded<C.TypeDefinition, int>, Folded<C.TypeDefinition, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal KeyValueTypeFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.TypeDefinition td, Folded<C.TypeDefinition, int> keyacc, Folded<C.TypeDefinition, int> valueacc, ImmutableArray<C.Position> p)
        {
            return keyacc.ResultValue + valueacc.ResultValue;
        }

        internal static readonly KeyValueTypeFold Instance = new KeyValueTypeFold();
    }

    /// <summary>
    /// A type definition with one nested type definition passes that nested result through
    /// unchanged.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ElementTypeFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.TypeDefinition, Folded<C.TypeDefinition, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ElementTypeFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.TypeDefinition td, Folded<C.TypeDefinition, int> eacc, ImmutableArray<C.Position> p)
        {
            return eacc.ResultValue;
        }

        internal static readonly ElementTypeFold Instance = new ElementTypeFold();
    }

    /// <summary>
    /// The type definitions handled here are leaves and count 0. Unlike the unit-only zero
    /// callbacks, this one also receives the node, but it does not inspect it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TypeDefinitionZeroFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.TypeDefinition, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TypeDefinitionZeroFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.TypeDefinition td)
        {
            return 0;
        }

        internal static readonly TypeDefinitionZeroFold Instance = new TypeDefinitionZeroFold();
    }

    /// <summary>
    /// For an identifier paired with an expression, only the expression's result counts; the
    /// identifier and positions add nothing.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.Identifier, Folded<C.Expression, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExpressionFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.Identifier id, Folded<C.Expression, int> eacc, ImmutableArray<C.Position> p)
        {
            return eacc.ResultValue;
        }

        internal static readonly ExpressionFold Instance = new ExpressionFold();
    }

    /// <summary>
    /// Combines one annotation list cell as the head result plus the already-folded tail result.
    /// Three annotations worth 1 each above an empty list folded to 0 give 1 + (1 + (1 + 0)) = 3.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AnnotationListFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<C.Annotation, int>, Folded<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, int>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AnnotationListFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<C.Annotation, int> aacc, Folded<Microsoft.FSharp.Collections.FSharpList<C.Annotation>, int> asacc)
        {
            return aacc.ResultValue + asacc.ResultValue;
        }

        internal static readonly AnnotationListFold Instance = new AnnotationListFold();
    }

    /// <summary>
    /// Returns 0 for a case that takes only the context, as ZeroFold, EmptyCountFold and EmptyFold
    /// also do.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ZeroCountFold : FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ZeroCountFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        internal static readonly ZeroCountFold Instance = new ZeroCountFold();
    }

    /// <summary>
    /// Adds the results of two permissions; the positions of the pair do not affect the total.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PermissionPairFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<C.Permission, int>, Folded<C.Permission, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PermissionPairFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<C.Permission, int> p1acc, Folded<C.Permission, int> p2acc, ImmutableArray<C.Position> p)
        {
            return p1acc.ResultValue + p2acc.ResultValue;
        }

        internal static readonly PermissionPairFold Instance = new PermissionPairFold();
    }

    /// <summary>
    /// A property carrying permission information counts 0, and the PermissionInfo value is not
    /// examined.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyPermissionFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.Property, C.PermissionInfo, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyPermissionFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.Property node, C.PermissionInfo pi, ImmutableArray<C.Position> p)
        {
            return 0;
        }

        internal static readonly PropertyPermissionFold Instance = new PropertyPermissionFold();
    }

    /// <summary>
    /// Zero base case for a callback that receives only the context.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EmptyFold : FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        internal static readonly EmptyFold Instance = new EmptyFold();
    }

    /// <summary>
    /// Adds two property results, so a chain of nested pairs totals the sum of its leaves; with the
    /// property leaves here counting 0, such a chain sums to 0.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyPairFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<C.Property, int>, Folded<C.Property, int>, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyPairFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<C.Property, int> p1acc, Folded<C.Property, int> p2acc, ImmutableArray<C.Position> p)
        {
            return p1acc.ResultValue + p2acc.ResultValue;
        }

        internal static readonly PropertyPairFold Instance = new PropertyPairFold();
    }

    /// <summary>
    /// A property made of an identifier alone counts 0.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyIdentifierFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.Property, C.Identifier, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdentifierFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.Property node, C.Identifier k, ImmutableArray<C.Position> p)
        {
            return 0;
        }

        internal static readonly PropertyIdentifierFold Instance = new PropertyIdentifierFold();
    }

    /// <summary>
    /// A property with an identifier and a string value counts 0. The string is never read, so
    /// empty, null or long values all give the same result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyNamedValueFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.Property, C.Identifier, string, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyNamedValueFold()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.Property node, C.Identifier k, string v, ImmutableArray<C.Position> p)
        {
            return 0;
        }

        internal static readonly PropertyNamedValueFold Instance = new PropertyNamedValueFold();
    }

    /// <summary>
    /// Has the same parameters and result as PropertyNamedValueFold: 0, whatever the key or value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyValueFold2 : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.Property, C.Identifier, string, ImmutableArray<C.Position>, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyValueFold2()
        {
        }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, C.Property node, C.Identifier k, string v, ImmutableArray<C.Position> p)
        {
            return 0;
        }

        internal static readonly PropertyValueFold2 Instance = new PropertyValueFold2();
    }

    [global::System.Serializable]
    internal sealed partial class PropertyStringListFold : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, C.Property, C.Identifier, Microsoft.FSharp.Collections.FSharpList<string>, ImmutableArray<C.Position>, int>
    {
        /// <summary>
        /// DebuggerNonUserCode marks this constructor as non-user code, so a debugger running with
        /// Just My Code steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyStringListFold()
        {
        }
    }
}
