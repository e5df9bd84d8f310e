/*
 * Supplies the per-node callbacks that FindUsages gives to a fold over declaration syntax: type
 * definitions, procedures and their headers, parameters, events, extern headers, annotations,
 * permissions and properties. Each nested class is an F# function object that receives the current
 * NodePath and, for most nodes, the children already folded as Folded<..., Unit> values. F# unit
 * is represented as null in compiled code, so the shown Invoke bodies either return null directly
 * or pass through a child's Result, whose type is also Unit. None of them writes any state, and
 * each class with a static Instance is stateless, so one object can serve every node. The only
 * captured state lives in ProcedureHeaderBodyFolder, which ProcedureHeaderFolder builds to take
 * the last two curried arguments of a procedure header.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;

namespace Vallavan.Semantics;

public static partial class FindUsages
{
    /// <summary>
    /// Callback for optional variable declarations followed by a statement, with both parts already
    /// folded; the block adds nothing of its own to the result.
    /// </summary>
    [Serializable]
    internal sealed class EmptyStatementFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, FSharpOption<Folded<VariableDeclarations, Unit>>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        /// <summary>
        /// Takes no arguments and stores nothing, so any instance behaves exactly like Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyStatementFolder()
        {
        }

        /// <summary>
        /// vacc is None when there are no declarations; in either case no argument is inspected and
        /// unit is returned.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, FSharpOption<Folded<VariableDeclarations, Unit>> vacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
        {
            return null;
        }

        /// <summary>
        /// One shared object is enough because the class has no fields; the same applies to every
        /// Instance field below.
        /// </summary>
        internal static readonly EmptyStatementFolder Instance = new EmptyStatementFolder();
    }

    /// <summary>
    /// Callback taking an optional identifier and a folded TypeDefinition, whose result becomes
    /// this node's result.
    /// </summary>
    [Serializable]
    internal sealed class TypeDefinitionResultFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, FSharpOption<Identifier>, Folded<TypeDefinition, Unit>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TypeDefinitionResultFolder()
        {
        }

        /// <summary>
        /// idOpt is ignored whether it is Some or None; returning tdacc.Result makes this node's
        /// value equal to the inner type's.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, Unit> tdacc)
        {
            return tdacc.Result;
        }

        internal static readonly TypeDefinitionResultFolder Instance = new TypeDefinitionResultFolder();
    }

    /// <summary>
    /// First stage of a seven-argument curried callback, split five plus two: it takes path,
    /// annotations, scope, name and parameters, and returns a function still waiting for the return
    /// type and positions.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureHeaderFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<FSharpList<Annotation>, Unit>, ProcedureScope, Identifier, Folded<ParameterDeclaration, Unit>, FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedureHeaderFolder()
        {
        }

        /// <summary>
        /// The result here is a function, not unit, so the header callback is complete only after
        /// both remaining arguments are supplied to the returned object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> Invoke(SemanticAnalysis.NodePath ctx, Folded<FSharpList<Annotation>, Unit> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Unit> pdacc)
        {
            // Packs this folder and the five arguments into a new closure; a fresh one is
            // allocated for every header because each captures different values.
            return new ProcedureHeaderBodyFolder(this, ctx, annoacc, ps, id, pdacc);
        }

        internal static readonly ProcedureHeaderFolder Instance = new ProcedureHeaderFolder();
    }

    /// <summary>
    /// Second stage of the header callback; as a two-argument optimized closure it can be invoked
    /// with both remaining arguments at once, while its FSharpFunc base still allows applying them
    /// one at a time.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureHeaderBodyFolder : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, ImmutableArray<Position>, Unit>
    {
        /// <summary>
        /// The creating ProcedureHeaderFolder, hidden from the debugger's variable view and not
        /// read by Invoke.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ProcedureHeaderFolder HeaderFolder;

        /// <summary>
        /// Node path of the procedure header, captured from the first stage.
        /// </summary>
        public SemanticAnalysis.NodePath ctx;

        /// <summary>
        /// Folded annotations of the header; with a Unit result they carry no data.
        /// </summary>
        public Folded<FSharpList<Annotation>, Unit> annoacc;

        /// <summary>
        /// Procedure scope value passed through from the first stage.
        /// </summary>
        public ProcedureScope ps;

        /// <summary>
        /// Procedure name captured from the first stage.
        /// </summary>
        public Identifier id;

        /// <summary>
        /// Folded parameter declaration accumulator captured from the first stage.
        /// </summary>
        public Folded<ParameterDeclaration, Unit> pdacc;

        /// <summary>
        /// Copies each first-stage argument into the matching field; these references are the
        /// closure's only state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedureHeaderBodyFolder(ProcedureHeaderFolder headerFolder, SemanticAnalysis.NodePath ctx, Folded<FSharpList<Annotation>, Unit> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Unit> pdacc)
        {
            HeaderFolder = headerFolder;
            this.ctx = ctx;
            this.annoacc = annoacc;
            this.ps = ps;
            this.id = id;
            this.pdacc = pdacc;
        }

        /// <summary>
        /// Neither the captured fields nor rtoacc (Some or None for the return type) are read; the
        /// header finishes with unit.
        /// </summary>
        public override Unit Invoke(Folded<FSharpOption<ReturnType>, Unit> rtoacc, ImmutableArray<Position> p)
        {
            return null;
        }
    }

    /// <summary>
    /// One-argument action on a NodePath; a plain FSharpFunc suffices for a single argument.
    /// </summary>
    [Serializable]
    internal sealed class EmptyNodeAction : FSharpFunc<SemanticAnalysis.NodePath, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyNodeAction()
        {
        }

        /// <summary>
        /// ctx is never dereferenced, so even a null path returns unit without error.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx)
        {
            return null;
        }

        internal static readonly EmptyNodeAction Instance = new EmptyNodeAction();
    }

    /// <summary>
    /// Receives two folded procedure declarations and drops both results.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureDeclarationPairVisitor : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<ProcedureDeclaration, Unit>, Folded<ProcedureDeclaration, Unit>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedureDeclarationPairVisitor()
        {
        }

        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<ProcedureDeclaration, Unit> pd1acc, Folded<ProcedureDeclaration, Unit> pd2acc)
        {
            return null;
        }

        internal static readonly ProcedureDeclarationPairVisitor Instance = new ProcedureDeclarationPairVisitor();
    }

    /// <summary>
    /// Callback for a whole procedure: the node, its folded header tuple (annotations, scope, name,
    /// parameters, optional return type, positions), an optional folded body of declarations plus
    /// statement, and positions.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureBodyFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedureBodyFolder()
        {
        }

        /// <summary>
        /// pbacc is never read, so a procedure without a body (None) is handled the same as one
        /// with a body.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>> pbacc, ImmutableArray<Position> p)
        {
            // The header result is read and discarded, so whatever its getter does still runs
            // before unit is returned.
            _ = phacc.Result;
            return null;
        }

        internal static readonly ProcedureBodyFolder Instance = new ProcedureBodyFolder();
    }

    /// <summary>
    /// Callback for a parameter declaration, given folded annotations, its identifier and a nested
    /// folded ParameterDeclaration; none of them affects the result.
    /// </summary>
    [Serializable]
    internal sealed class ParameterDeclarationFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<ParameterDeclaration, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ParameterDeclarationFolder()
        {
        }

        /// <summary>
        /// Returns unit whatever the annotation list or identifier holds.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier id, Folded<ParameterDeclaration, Unit> pdacc, ImmutableArray<Position> p)
        {
            return null;
        }

        internal static readonly ParameterDeclarationFolder Instance = new ParameterDeclarationFolder();
    }

    /// <summary>
    /// Same signature and behaviour as EmptyNodeAction: any path, including null, yields unit.
    /// </summary>
    [Serializable]
    internal sealed class EmptyPathAction2 : FSharpFunc<SemanticAnalysis.NodePath, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyPathAction2()
        {
        }

        /// <summary>
        /// The path is not read or modified.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx)
        {
            return null;
        }

        internal static readonly EmptyPathAction2 Instance = new EmptyPathAction2();
    }

    /// <summary>
    /// Receives two folded event declarations and drops both results.
    /// </summary>
    [Serializable]
    internal sealed class EventDeclarationPairVisitor : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<EventDeclaration, Unit>, Folded<EventDeclaration, Unit>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EventDeclarationPairVisitor()
        {
        }

        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<EventDeclaration, Unit> ed1acc, Folded<EventDeclaration, Unit> ed2acc)
        {
            return null;
        }

        internal static readonly EventDeclarationPairVisitor Instance = new EventDeclarationPairVisitor();
    }

    /// <summary>
    /// Callback for an extern header whose folded tuple holds annotations, name, parameter
    /// declaration and positions; that result is forwarded unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ExternHeaderResultFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, Unit>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExternHeaderResultFolder()
        {
        }

        /// <summary>
        /// Forwarding ehacc.Result keeps this node's value equal to the folded header's.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, Unit> ehacc)
        {
            return ehacc.Result;
        }

        internal static readonly ExternHeaderResultFolder Instance = new ExternHeaderResultFolder();
    }

    /// <summary>
    /// Callback for a member group given folded variable declaration lists, a procedure declaration
    /// and an event declaration; unlike the forwarding folders, it returns none of their results.
    /// </summary>
    [Serializable]
    internal sealed class MembersFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<FSharpList<VariableDeclarations>, Unit>, Folded<ProcedureDeclaration, Unit>, Folded<EventDeclaration, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MembersFolder()
        {
        }

        /// <summary>
        /// All three accumulators are ignored, so an empty declaration list gives the same unit.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<FSharpList<VariableDeclarations>, Unit> vdsacc, Folded<ProcedureDeclaration, Unit> pdacc, Folded<EventDeclaration, Unit> edacc, ImmutableArray<Position> p)
        {
            return null;
        }

        internal static readonly MembersFolder Instance = new MembersFolder();
    }

    /// <summary>
    /// Callback for a type that refers to a qualified name; the global:: prefix resolves
    /// QualifiedName from the root namespace so no nearer type with that name can be picked
    /// instead.
    /// </summary>
    [Serializable]
    internal sealed class QualifiedNameResultFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, TypeDefinition, Folded<global::Vallavan.Syntax.QualifiedName, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal QualifiedNameResultFolder()
        {
        }

        /// <summary>
        /// td and positions are ignored; the folded qualified name's result is forwarded.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, TypeDefinition td, Folded<global::Vallavan.Syntax.QualifiedName, Unit> qnacc, ImmutableArray<Position> p)
        {
            return qnacc.Result;
        }

        internal static readonly QualifiedNameResultFolder Instance = new QualifiedNameResultFolder();
    }

    /// <summary>
    /// Callback for a type with a list of dimensions; the integers are not inspected, so an empty
    /// list or any values give the same result.
    /// </summary>
    [Serializable]
    internal sealed class TypeDimensionsFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TypeDimensionsFolder()
        {
        }

        /// <summary>
        /// Forwards the element type's folded result; dimensions never reach the output.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, Unit> tdacc, ImmutableArray<Position> p)
        {
            return tdacc.Result;
        }

        internal static readonly TypeDimensionsFolder Instance = new TypeDimensionsFolder();
    }

    /// <summary>
    /// Callback for a type built from two folded TypeDefinitions; unlike TypeDimensionsFolder, it
    /// forwards neither.
    /// </summary>
    [Serializable]
    internal sealed class TypeKeyValueFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, TypeDefinition, Folded<TypeDefinition, Unit>, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TypeKeyValueFolder()
        {
        }

        /// <summary>
        /// keyacc and valueacc are both dropped and unit is returned.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, TypeDefinition td, Folded<TypeDefinition, Unit> keyacc, Folded<TypeDefinition, Unit> valueacc, ImmutableArray<Position> p)
        {
            return null;
        }

        internal static readonly TypeKeyValueFolder Instance = new TypeKeyValueFolder();
    }

    /// <summary>
    /// Callback for a type with one folded inner TypeDefinition, whose result is passed through.
    /// </summary>
    [Serializable]
    internal sealed class TypeEntryResultFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, TypeDefinition, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TypeEntryResultFolder()
        {
        }

        /// <summary>
        /// eacc.Result becomes this node's value; td and positions are unused.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, TypeDefinition td, Folded<TypeDefinition, Unit> eacc, ImmutableArray<Position> p)
        {
            return eacc.Result;
        }

        internal static readonly TypeEntryResultFolder Instance = new TypeEntryResultFolder();
    }

    /// <summary>
    /// Two-argument callback on a TypeDefinition that performs no work.
    /// </summary>
    [Serializable]
    internal sealed class TypeDefinitionVisitor : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, TypeDefinition, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TypeDefinitionVisitor()
        {
        }

        /// <summary>
        /// Neither ctx nor td is read, so a null td is accepted.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, TypeDefinition td)
        {
            return null;
        }

        internal static readonly TypeDefinitionVisitor Instance = new TypeDefinitionVisitor();
    }

    /// <summary>
    /// Callback for an identifier paired with a folded expression; only the expression's result is
    /// kept.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionResultFolder2 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExpressionResultFolder2()
        {
        }

        /// <summary>
        /// id and positions are ignored; eacc.Result is forwarded.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Identifier id, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
        {
            return eacc.Result;
        }

        internal static readonly ExpressionResultFolder2 Instance = new ExpressionResultFolder2();
    }

    /// <summary>
    /// Callback receiving one folded Annotation and a folded annotation list; both are ignored.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationListFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Annotation, Unit>, Folded<FSharpList<Annotation>, Unit>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AnnotationListFolder()
        {
        }

        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Annotation, Unit> aacc, Folded<FSharpList<Annotation>, Unit> asacc)
        {
            return null;
        }

        internal static readonly AnnotationListFolder Instance = new AnnotationListFolder();
    }

    /// <summary>
    /// One-argument action on a NodePath with the same behaviour as EmptyNodeAction.
    /// </summary>
    [Serializable]
    internal sealed class ResetNodePathAction : FSharpFunc<SemanticAnalysis.NodePath, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ResetNodePathAction()
        {
        }

        /// <summary>
        /// Leaves ctx untouched and returns unit.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx)
        {
            return null;
        }

        internal static readonly ResetNodePathAction Instance = new ResetNodePathAction();
    }

    /// <summary>
    /// Receives two folded permissions and positions; nothing is combined.
    /// </summary>
    [Serializable]
    internal sealed class PermissionPairVisitor : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Permission, Unit>, Folded<Permission, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PermissionPairVisitor()
        {
        }

        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Permission, Unit> p1acc, Folded<Permission, Unit> p2acc, ImmutableArray<Position> p)
        {
            return null;
        }

        internal static readonly PermissionPairVisitor Instance = new PermissionPairVisitor();
    }

    /// <summary>
    /// Callback for a property carrying permission information; node, pi and positions are all
    /// unread.
    /// </summary>
    [Serializable]
    internal sealed class PropertyPermissionVisitor : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Property, PermissionInfo, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyPermissionVisitor()
        {
        }

        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p)
        {
            return null;
        }

        internal static readonly PropertyPermissionVisitor Instance = new PropertyPermissionVisitor();
    }

    /// <summary>
    /// One-argument action on a NodePath that likewise does nothing.
    /// </summary>
    [Serializable]
    internal sealed class ClearNodePathAction : FSharpFunc<SemanticAnalysis.NodePath, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ClearNodePathAction()
        {
        }

        /// <summary>
        /// ctx is neither read nor changed; unit is returned.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx)
        {
            return null;
        }

        internal static readonly ClearNodePathAction Instance = new ClearNodePathAction();
    }

    /// <summary>
    /// Receives two folded properties and positions and drops both results.
    /// </summary>
    [Serializable]
    internal sealed class PropertyPairVisitor : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyPairVisitor()
        {
        }

        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, Unit> p1acc, Folded<Property, Unit> p2acc, ImmutableArray<Position> p)
        {
            return null;
        }

        internal static readonly PropertyPairVisitor Instance = new PropertyPairVisitor();
    }

    /// <summary>
    /// Callback for a property given its key identifier; the key is not examined.
    /// </summary>
    [Serializable]
    internal sealed class PropertyKeyVisitor : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Property, Identifier, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyKeyVisitor()
        {
        }

        /// <summary>
        /// Returns unit for any node, key or position array.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier k, ImmutableArray<Position> p)
        {
            return null;
        }

        internal static readonly PropertyKeyVisitor Instance = new PropertyKeyVisitor();
    }

    /// <summary>
    /// Callback for a property with a key identifier and a string value; the value is unread, so
    /// null or empty strings change nothing.
    /// </summary>
    [Serializable]
    internal sealed class PropertyKeyValueVisitor : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Property, Identifier, string, ImmutableArray<Position>, Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyKeyValueVisitor()
        {
        }

        /// <summary>
        /// None of the five arguments is used.
        /// </summary>
        public override Unit Invoke(SemanticAnalysis.NodePath ctx, Property node, Identifier k, string v, ImmutableArray<Position> p)
        {
            return null;
        }

        internal static readonly PropertyKeyValueVisitor Instance = new PropertyKeyValueVisitor();
    }

    [Serializable]
    internal sealed partial class PropertyKeyValueCallback : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Property, Identifier, string, ImmutableArray<Position>, Unit>
    {
        /// <summary>
        /// Same five-argument shape as PropertyKeyValueVisitor; the constructor stores nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyKeyValueCallback()
        {
        }
    }
}
