/*
 * Combines link sequences that were already computed for child nodes into the result for
 * declarations, fields, pages, page controls and page actions. Each handler takes the Result of
 * its folded children and either returns one of them or concatenates them with F# Seq.append,
 * which is lazy and keeps argument order. The node path, identifiers and positions are passed in
 * but take no part in building the result. The Initial functions and pageActionUse return closures
 * that give back a fixed seed sequence for any input.
 */
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace IxdaRio
{
    public static partial class DeclarationSearch
    {
        /// <summary>
        /// Only the property links come out; a label adds no links of its own.
        /// </summary>
        internal static IEnumerable<Link> label(
            NodePath ctx,
            Identifier lid,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return pacc.Result;
        }

        /// <summary>
        /// Expression links come first, then property links. Neither child sequence is enumerated
        /// until the caller enumerates the result.
        /// </summary>
        internal static IEnumerable<Link> field(
            NodePath ctx,
            Identifier fid,
            Folded < Expression, IEnumerable < Link >> eacc,
            Folded < Property, IEnumerable < Link >> pacc,
            Position epos)
        {
            return SeqModule.Append(eacc.Result, pacc.Result);
        }

        /// <summary>
        /// Only the property links are passed on; the declared name and type add nothing.
        /// </summary>
        internal static IEnumerable<Link> typedDeclaration(
            NodePath ctx,
            Identifier pid,
            Identifier typ,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return pacc.Result;
        }

        /// <summary>
        /// Same as typedDeclaration: only the property links are returned.
        /// </summary>
        internal static IEnumerable<Link> typedReference(
            NodePath ctx,
            Identifier pid,
            Identifier typ,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return pacc.Result;
        }

        /// <summary>
        /// The object reference adds no links; only the property results are passed on.
        /// </summary>
        internal static IEnumerable<Link> objectDeclaration(
            NodePath ctx,
            Identifier pid,
            ObjectReference poref,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return pacc.Result;
        }

        /// <summary>
        /// Only the property links are returned; the extended object reference adds nothing.
        /// </summary>
        internal static IEnumerable<Link> extension(
            NodePath ctx,
            Identifier uid,
            ObjectReference cid,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return pacc.Result;
        }

        /// <summary>
        /// Links come out in the order properties, controls, actions. For example, [a], [b, c] and
        /// [] give [a, b, c].
        /// </summary>
        internal static IEnumerable<Link> page(
            NodePath ctx,
            PageGroupKind kind,
            Identifier id,
            Folded < Property, IEnumerable < Link >> pacc,
            Folded < PageControl, IEnumerable < Link >> pcacc,
            Folded < PageAction, IEnumerable < Link >> paacc)
        {
            return SeqModule.Append(SeqModule.Append(pacc.Result, pcacc.Result), paacc.Result);
        }

        /// <summary>
        /// The returned closure ignores its node path, so every call yields the same initial
        /// sequence.
        /// </summary>
        internal static Func<NodePath, IEnumerable<Link>> pageControlPartInitial(
            IEnumerable<Link> initial)
        {
            return ctx => initial;
        }

        /// <summary>
        /// Concatenates two area results, with the first area's links first.
        /// </summary>
        internal static IEnumerable<Link> pageControlPart(
            NodePath ctx,
            Folded < PageControlArea, IEnumerable < Link >> pca1acc,
            Folded < PageControlArea, IEnumerable < Link >> pca2acc)
        {
            return SeqModule.Append(pca1acc.Result, pca2acc.Result);
        }

        /// <summary>
        /// Control links come before the area's own property links.
        /// </summary>
        internal static IEnumerable<Link> pageControlArea(
            NodePath ctx,
            Identifier aid,
            Folded < PageControl, IEnumerable < Link >> pcacc,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return SeqModule.Append(pcacc.Result, pacc.Result);
        }

        /// <summary>
        /// Works like pageControlPartInitial: a constant seed for page-action folding.
        /// </summary>
        internal static Func<NodePath, IEnumerable<Link>> pageActionsInitial(
            IEnumerable<Link> initial)
        {
            return ctx => initial;
        }

        /// <summary>
        /// Joins two page-action results in order, first before second.
        /// </summary>
        internal static IEnumerable<Link> pageActions(
            NodePath ctx,
            Folded < PageAction, IEnumerable < Link >> pa1cc,
            Folded < PageAction, IEnumerable < Link >> pa2cc)
        {
            return SeqModule.Append(pa1cc.Result, pa2cc.Result);
        }

        /// <summary>
        /// A group reference contributes only its property links.
        /// </summary>
        internal static IEnumerable<Link> pageActionGroupRef(
            NodePath ctx,
            Identifier aid,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return pacc.Result;
        }

        /// <summary>
        /// The closure gives back the seed for any path and action identifier.
        /// </summary>
        internal static Func<NodePath, Identifier, IEnumerable<Link>> pageActionUse(
            IEnumerable<Link> initial)
        {
            return (ctx, aid) => initial;
        }

        /// <summary>
        /// The definition's own property links come before those of its nested actions.
        /// </summary>
        internal static IEnumerable<Link> pageActionDef(
            NodePath ctx,
            Identifier aid,
            Folded < Property, IEnumerable < Link >> pacc,
            Folded < PageAction, IEnumerable < Link >> paacc)
        {
            return SeqModule.Append(pacc.Result, paacc.Result);
        }

        /// <summary>
        /// Links from the referenced identifier come before property links.
        /// </summary>
        internal static IEnumerable<Link> pageActionRef(
            NodePath ctx,
            Identifier aid,
            Folded < Identifier, IEnumerable < Link >> ridacc,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return SeqModule.Append(ridacc.Result, pacc.Result);
        }

        /// <summary>
        /// A group contributes only its property links.
        /// </summary>
        internal static IEnumerable<Link> pageActionGroup(
            NodePath ctx,
            Identifier aid,
            Folded < Property, IEnumerable < Link >> pacc)
        {
            return pacc.Result;
        }

        /// <summary>
        /// Returns the concrete action's folded result unchanged; the positions are not consulted.
        /// </summary>
        internal static IEnumerable<Link> concretePageAction(
            NodePath ctx,
            Folded< ConcretePageAction, IEnumerable < Link >> cpaacc,
            ImmutableArray<Position> p)
        {
            return cpaacc.Result;
        }

        /// <summary>
        /// A constant seed for page-action-part folding, the same for every node path.
        /// </summary>
        internal static Func<NodePath, IEnumerable<Link>> pageActionPartInitial(
            IEnumerable<Link> initial)
        {
            return ctx => initial;
        }

        /// <summary>
        /// Concatenates two action-area results, with the first area's links first.
        /// </summary>
        internal static IEnumerable<Link> pageActionPart(
            NodePath ctx,
            Folded < PageActionArea, IEnumerable < Link >> paa1cc,
            Folded < PageActionArea, IEnumerable < Link >> paa2cc)
        {
            return SeqModule.Append(paa1cc.Result, paa2cc.Result);
        }
    }
}
