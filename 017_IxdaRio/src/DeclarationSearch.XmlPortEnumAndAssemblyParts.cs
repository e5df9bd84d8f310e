/*
 * These static handlers act as callbacks for a fold over XmlPort, enum-value, .NET assembly and
 * trigger syntax nodes. Each one combines results that child nodes have already folded (Folded<T,
 * Links>.Result) into one lazy sequence of semantic links. Most handlers join child results in a
 * fixed order with SeqModule.Append, and handlers that receive only properties return those alone.
 * The Initial* factories supply the seed for list folds, and the pairwise On* list handlers join
 * two partial results. Some handlers return F# functions so that a position argument can be
 * applied later.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Links = System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>;

namespace IxdaRio
{
    public static partial class DeclarationSearch
    {
        /// <summary>
        /// Table element links are the child node links followed by the property links, and the
        /// table reference adds nothing.
        /// </summary>
        internal static Links OnTableElement(
            SemanticAnalysis.NodePath ctx,
            Identifier name,
            ObjectReference table,
            Folded<XmlPortNode, Links> nacc,
            Folded<Property, Links> pacc)
        {
            return SeqModule.Append(nacc.Result, pacc.Result);
        }

        internal static Links OnTextElement(
            SemanticAnalysis.NodePath ctx,
            Identifier name,
            Folded<XmlPortNode, Links> nacc,
            Folded<Property, Links> pacc)
        {
            return SeqModule.Append(nacc.Result, pacc.Result);
        }

        /// <summary>
        /// Returns a curried continuation whose position argument is applied later and ignored, and
        /// the output order is expression links, then node links, then property links.
        /// </summary>
        internal static FSharpFunc<Position, Links> OnFieldElement(
            SemanticAnalysis.NodePath ctx,
            Identifier name,
            Folded<Expression, Links> eacc,
            Folded<XmlPortNode, Links> nacc,
            Folded<Property, Links> pacc)
        {
            // The Result properties are read only when the returned function is invoked, not when
            // OnFieldElement itself runs.
            return FuncConvert.FromFunc<Position, Links>(
                epos => SeqModule.Append(SeqModule.Append(eacc.Result, nacc.Result), pacc.Result));
        }

        internal static Links OnNamedNode(
            SemanticAnalysis.NodePath ctx,
            Identifier name,
            Folded<Property, Links> pacc)
        {
            return pacc.Result;
        }

        internal static Links OnFieldAttribute(
            SemanticAnalysis.NodePath ctx,
            Identifier name,
            Folded<Expression, Links> eacc,
            Folded<Property, Links> pacc,
            Position epos)
        {
            return SeqModule.Append(eacc.Result, pacc.Result);
        }

        /// <summary>
        /// Seed for an enum-value list fold that returns the same initial sequence for any node
        /// path, so an empty list folds to exactly `initial`.
        /// </summary>
        internal static FSharpFunc<SemanticAnalysis.NodePath, Links> InitialEnumValues(Links initial)
        {
            return FuncConvert.FromFunc<SemanticAnalysis.NodePath, Links>(ctx => initial);
        }

        /// <summary>
        /// Joins two partial enum-value folds with the left one first, so links [a] and [b] give
        /// [a, b].
        /// </summary>
        internal static Links OnEnumValues(
            SemanticAnalysis.NodePath ctx,
            Folded<EnumValue, Links> ev1acc,
            Folded<EnumValue, Links> ev2acc)
        {
            return SeqModule.Append(ev1acc.Result, ev2acc.Result);
        }

        /// <summary>
        /// A numbered object yields only its property links, and the id, name and positions are
        /// ignored.
        /// </summary>
        internal static Links OnNumberedObject(
            SemanticAnalysis.NodePath ctx,
            int id,
            Identifier name,
            Folded<Property, Links> pacc,
            ImmutableArray<Position> p)
        {
            return pacc.Result;
        }

        internal static FSharpFunc<SemanticAnalysis.NodePath, Links> InitialAssemblies(Links initial)
        {
            return FuncConvert.FromFunc<SemanticAnalysis.NodePath, Links>(ctx => initial);
        }

        internal static Links OnAssemblies(
            SemanticAnalysis.NodePath ctx,
            Folded<DotNetAssembly, Links> a1acc,
            Folded<DotNetAssembly, Links> a2acc)
        {
            return SeqModule.Append(a1acc.Result, a2acc.Result);
        }

        /// <summary>
        /// An assembly lists its property links before the links from its type declarations.
        /// </summary>
        internal static Links OnAssembly(
            SemanticAnalysis.NodePath ctx,
            Identifier id,
            Folded<Property, Links> pacc,
            Folded<DotNetTypeDeclaration, Links> tacc,
            ImmutableArray<Position> p)
        {
            return SeqModule.Append(pacc.Result, tacc.Result);
        }

        internal static FSharpFunc<SemanticAnalysis.NodePath, Links> InitialTypeDeclarations(Links initial)
        {
            return FuncConvert.FromFunc<SemanticAnalysis.NodePath, Links>(ctx => initial);
        }

        internal static Links OnTypeDeclarations(
            SemanticAnalysis.NodePath ctx,
            Folded<DotNetTypeDeclaration, Links> t1acc,
            Folded<DotNetTypeDeclaration, Links> t2acc)
        {
            return SeqModule.Append(t1acc.Result, t2acc.Result);
        }

        /// <summary>
        /// Returns a function of the position array that ignores that array, the identifier, the
        /// expression and the alias, and yields property links only.
        /// </summary>
        internal static FSharpFunc<ImmutableArray<Position>, Links> OnTypeDeclaration(
            SemanticAnalysis.NodePath ctx,
            Identifier id,
            Expression exp,
            FSharpOption<Identifier> alias,
            Folded<Property, Links> pacc)
        {
            return FuncConvert.FromFunc<ImmutableArray<Position>, Links>(p => pacc.Result);
        }

        /// <summary>
        /// Trigger links are the property links followed by the links of the code tuple (variables,
        /// procedure, event and positions), which cacc folds as one unit.
        /// </summary>
        internal static Links OnTrigger(
            SemanticAnalysis.NodePath ctx,
            Folded<Property, Links> pacc,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Links> cacc)
        {
            return SeqModule.Append(pacc.Result, cacc.Result);
        }
    }
}
