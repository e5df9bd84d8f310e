/*
 * Holders of captured state and closures for the declaration-reference position folds. The
 * constructors only store what the fold has already produced. The Invoke methods run once the last
 * argument arrives and read Result from the stored folds rather than folding again.
 * TableBodyFirstMatchWithCode fixes the precedence for a table body. ExpressionPositionStep lets a
 * property identifier matching the local key win over any path found inside its expression.
 */
namespace Vallavan.Semantics;

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

using CodeBody = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

public static partial class DeclarationReferenceExtensions
{
    internal sealed partial class CodeBodyResult
    {
        /// <summary>
        /// The folded code body: variable declarations, procedure, event and positions.
        /// </summary>
        public Folded<CodeBody, FSharpValueOption<NodePath>> cbacc;

        internal CodeBodyResult(Folded<CodeBody, FSharpValueOption<NodePath>> cbacc)
        {
            this.cbacc = cbacc;
        }
    }

    internal sealed partial class ExpressionNameReferenceAtPosition
    {
        /// <summary>
        /// Captured inputs for a later lookup: the ExpressionNameReference instance, the
        /// identifier, the path, and the folds of the expression, XML port node and properties.
        /// </summary>
        public ExpressionNameReference egb;
        public Identifier name;
        public NodePath ctx;
        public Folded<Expression, FSharpValueOption<NodePath>> eacc;
        public Folded<XmlPortNode, FSharpValueOption<NodePath>> nacc;
        public Folded<Property, FSharpValueOption<NodePath>> pacc;

        /// <summary>
        /// The constructor takes ctx before name, although the fields declare name first.
        /// </summary>
        internal ExpressionNameReferenceAtPosition(ExpressionNameReference egb, NodePath ctx, Identifier name, Folded<Expression, FSharpValueOption<NodePath>> eacc, Folded<XmlPortNode, FSharpValueOption<NodePath>> nacc, Folded<Property, FSharpValueOption<NodePath>> pacc)
        {
            this.egb = egb;
            this.ctx = ctx;
            this.name = name;
            this.eacc = eacc;
            this.nacc = nacc;
            this.pacc = pacc;
        }
    }

    internal sealed partial class FirstOfThreeExpressionsThenStatement
    {
        public Folded<Expression, FSharpValueOption<NodePath>> e1acc;
        public Folded<Expression, FSharpValueOption<NodePath>> e2acc;
        public Folded<Expression, FSharpValueOption<NodePath>> e3acc;

        internal FirstOfThreeExpressionsThenStatement(Folded<Expression, FSharpValueOption<NodePath>> e1acc, Folded<Expression, FSharpValueOption<NodePath>> e2acc, Folded<Expression, FSharpValueOption<NodePath>> e3acc)
        {
            this.e1acc = e1acc;
            this.e2acc = e2acc;
            this.e3acc = e3acc;
        }
    }

    /// <summary>
    /// Holds the path, the object header and the folded page-extension body. The body tuple holds
    /// properties, optional layout, actions and views, then code.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionResultAtPositions : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public PageExtensionResult owner;
        public NodePath ctx;
        public int id;
        public string name;
        public ObjectReference oref;
        public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, CodeBody>, FSharpValueOption<NodePath>> pebacc;

        internal PageExtensionResultAtPositions(PageExtensionResult owner, NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, CodeBody>, FSharpValueOption<NodePath>> pebacc)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.pebacc = pebacc;
        }

        /// <summary>
        /// The positions take no part; the answer is the folded body's result alone.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p) => pebacc.Result;
    }

    /// <summary>
    /// The last step of a table-body fold. Properties, fields, keys and optional field groups are
    /// captured first, and the code fold arrives as the single argument.
    /// </summary>
    [Serializable]
    internal sealed class TableBodyFirstMatchWithCode : FSharpFunc<Folded<CodeBody, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        public TableNodePathFold owner;
        public NodePath ctx;
        public Folded<Property, FSharpValueOption<NodePath>> pacc;
        public Folded<Fields, FSharpValueOption<NodePath>> facc;
        public Folded<Keys, FSharpValueOption<NodePath>> kacc;
        public FSharpOption<Folded<FieldGroups, FSharpValueOption<NodePath>>> gacc;

        internal TableBodyFirstMatchWithCode(TableNodePathFold owner, NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, Folded<Fields, FSharpValueOption<NodePath>> facc, Folded<Keys, FSharpValueOption<NodePath>> kacc, FSharpOption<Folded<FieldGroups, FSharpValueOption<NodePath>>> gacc)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.pacc = pacc;
            this.facc = facc;
            this.kacc = kacc;
            this.gacc = gacc;
        }

        /// <summary>First path found among properties, fields, keys, field groups, then code.</summary>
        public override FSharpValueOption<NodePath> Invoke(Folded<CodeBody, FSharpValueOption<NodePath>> cacc)
        {
            FSharpValueOption<NodePath> found = pacc.Result;
            if (!found.IsSome) found = facc.Result;
            if (!found.IsSome) found = kacc.Result;
            // A null gacc means the table has no field groups, so that candidate is skipped.
            if (!found.IsSome && gacc != null) found = gacc.Value.Result;
            // cacc.Result is read only when no earlier section matched. For example, if properties
            // give ValueNone and fields give Some f, the result is f, and keys, field groups and
            // code are never read.
            return found.IsSome ? found : cacc.Result;
        }
    }

    /// <summary>
    /// The position stage for a property that has an identifier and an expression; it keeps the
    /// local key it compares against.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPositionStep : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public int localKey;
        public ExpressionStep owner;
        public NodePath ctx;
        public Property node;
        public Identifier id;
        public Folded<Expression, FSharpValueOption<NodePath>> eacc;
        public Position epos;

        internal ExpressionPositionStep(int localKey, ExpressionStep owner, NodePath ctx, Property node, Identifier id, Folded<Expression, FSharpValueOption<NodePath>> eacc, Position epos)
        {
            this.localKey = localKey;
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.id = id;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>A match on the property identifier wins over a path found in its expression.</summary>
        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
        {
            // MatchLocalKey forwards to TryMatchIdentifierStart with the stored key, identifier
            // and path. A value there ends the search before the expression fold is read.
            FSharpValueOption<NodePath> found = MatchLocalKey(localKey, id, ctx);
            return found.IsSome ? found : eacc.Result;
        }
    }
}
