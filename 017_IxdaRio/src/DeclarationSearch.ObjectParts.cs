using Vallavan.Folder;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using CodeBlock = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace IxdaRio
{
    /// <summary>
    /// Query module for finding symbol declarations.
    /// </summary>
    public static partial class DeclarationSearch
    {
        /////////////////////////////////////////////////////////////////
        //// CODEUNIT OBJECT PARTS
        /////////////////////////////////////////////////////////////////

        /// <summary>
        /// Links of a codeunit: the links collected from its properties and code block.
        /// </summary>
        internal static IEnumerable<Link> CodeunitPart(
            NodePath ctx,
            int id,
            string name,
            FSharpList<ObjectReference> interfaces,
            Folded<Tuple<Property, CodeBlock>, IEnumerable<Link>> cbacc,
            ImmutableArray<Position> p)
        {
            // The folded code block result already carries the property and code block links, so
            // it is returned as is.
            return cbacc.Result;
        }

        /// <summary>
        /// Links of a property followed by the links of a procedure declaration.
        /// </summary>
        internal static IEnumerable<Link> PropertyAndProcedurePart(
            NodePath ctx,
            Folded<Property, IEnumerable<Link>> pacc,
            Folded<ProcedureDeclaration, IEnumerable<Link>> pdacc)
        {
            // Property links always precede procedure links in the returned sequence.
            return pacc.Result.Concat(pdacc.Result);
        }

        /////////////////////////////////////////////////////////////////
        //// INTERFACE OBJECT PARTS
        /////////////////////////////////////////////////////////////////

        /// <summary>
        /// Links of an interface: the links collected from its body.
        /// </summary>
        internal static IEnumerable<Link> InterfacePart(
            NodePath ctx,
            string name,
            Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<Link>> ibacc,
            ImmutableArray<Position> p)
        {
            // The folded interface body already holds the property and procedure links.
            return ibacc.Result;
        }

        /////////////////////////////////////////////////////////////////
        //// PAGE OBJECT PARTS
        /////////////////////////////////////////////////////////////////

        /// <summary>
        /// Links of a page: properties, then layout, actions and views when present, then the code block.
        /// </summary>
        internal static IEnumerable<Link> ObjectPagePart(
            NodePath ctx,
            Folded<Property, IEnumerable<Link>> pacc,
            FSharpOption<Folded<PageLayout, IEnumerable<Link>>> placc,
            FSharpOption<Folded<PageActions, IEnumerable<Link>>> paacc,
            FSharpOption<Folded<PageViews, IEnumerable<Link>>> pvacc,
            Folded<CodeBlock, IEnumerable<Link>> cacc)
        {
            // Property links come first, then layout, actions and views in that fixed order, then
            // the code block. Callers that list links see them in this order, so reordering these
            // steps changes output order.
            IEnumerable<Link> links = pacc.Result;

            // F# represents None as null, so a null check is how an absent section is detected;
            // reading Value on None would throw a NullReferenceException.
            if (placc != null)
                links = links.Concat(placc.Value.Result);

            if (paacc != null)
                links = links.Concat(paacc.Value.Result);

            if (pvacc != null)
                links = links.Concat(pvacc.Value.Result);

            // Concat is lazy, so nothing is enumerated here. The accumulated sequences are walked
            // only when the caller enumerates the result, and walked again on each enumeration.
            return links.Concat(cacc.Result);
        }

        /// <summary>
        /// Links of a page object: the links collected from its body.
        /// </summary>
        internal static IEnumerable<Link> PagePart(
            NodePath ctx,
            int id,
            string name,
            Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, CodeBlock>, IEnumerable<Link>> pbacc,
            ImmutableArray<Position> p)
        {
            // The folded page body already holds the links gathered by ObjectPagePart.
            return pbacc.Result;
        }

        /////////////////////////////////////////////////////////////////
        //// PAGE EXTENSION OBJECT PARTS
        /////////////////////////////////////////////////////////////////

        /// <summary>
        /// Links of a page extension.
        /// </summary>
        internal static IEnumerable<Link> ObjectPageExtensionPart(
            NodePath ctx,
            Folded<Property, IEnumerable<Link>> pacc,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<Link>>> pelaccOpt,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<Link>>> peaaccOpt,
            FSharpOption<Folded<PageExtensionViews, IEnumerable<Link>>> pvaccOpt,
            Folded<CodeBlock, IEnumerable<Link>> cacc)
        {
            // Property links come first, then layout, actions and views when present, then the
            // code block, matching the order used for pages.
            IEnumerable<Link> links = pacc.Result;

            if (pelaccOpt != null)
                links = links.Concat(pelaccOpt.Value.Result);

            if (peaaccOpt != null)
                links = links.Concat(peaaccOpt.Value.Result);

            if (pvaccOpt != null)
                links = links.Concat(pvaccOpt.Value.Result);

            return links.Concat(cacc.Result);
        }
    }
}
