/*
 * Combines the link sequences produced for the parts of a page or page extension during a fold:
 * each class receives the already folded results of a node's children, as Folded values whose
 * Result is an IEnumerable<Link>, and returns the node's own links by concatenating those results
 * with Seq.append. The area and list classes pass one child's result through unchanged. Each class
 * holds no state and is used through its shared Instance. PageLinks and PageExtensionLinks work in
 * two steps: they first capture the page's folded parts in a closure object, and that closure
 * concatenates them only when it is later applied to an identifier and positions. An F# option
 * that is None is null at run time, so the optional parts are tested with a null check.
 */
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

namespace IxdaRio
{
    public static partial class DeclarationSearch
    {
        /// <summary>
        /// Appends the links of a page action to the links of its properties.
        /// </summary>
        [Serializable]
        internal sealed class ActionLinks : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath, 
            Identifier, 
            Folded<PageAction,
            IEnumerable<Link>>, 
            Folded<Property,
            IEnumerable<Link>>, 
            IEnumerable<Link>>
        {
            /// <summary>
            /// One shared instance is enough because the class has no fields and its result depends
            /// only on its arguments.
            /// </summary>
            internal static readonly ActionLinks Instance = new ActionLinks();

            internal ActionLinks()
            {
            }

            /// <summary>
            /// The action's accumulated links come first and the property links follow, e.g. action
            /// links [a1, a2] and property links [p1] enumerate as a1, a2, p1.
            /// </summary>
            public override IEnumerable<Link> Invoke(SemanticAnalysis.NodePath ctx, Identifier aaid, 
                Folded<PageAction, IEnumerable<Link>> paacc, 
                Folded<Property, IEnumerable<Link>> pacc)
            {
                // Seq.append builds a lazy sequence, so neither input is enumerated here; a null
                // Result would make Append throw ArgumentNullException.
                return Microsoft.FSharp.Collections.SeqModule.Append(paacc.Result, pacc.Result);
            }
        }

        /// <summary>
        /// Appends the links of an optional page extension layout to the links of the properties.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionLinks : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath, 
            Identifier, 
            Folded<Property, IEnumerable<Link>>, 
            Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionLayout, IEnumerable<Link>>>, 
            ImmutableArray<Position>, 
            IEnumerable<Link>>
        {
            /// <summary>
            /// Shared, stateless instance used wherever this combine step is needed.
            /// </summary>
            internal static readonly ExtensionLinks Instance = new ExtensionLinks();

            internal ExtensionLinks()
            {
            }

            /// <summary>
            /// The layout part is optional, so the result is either the property links alone or the
            /// property links followed by the layout links.
            /// </summary>
            public override IEnumerable<Link> Invoke(SemanticAnalysis.NodePath ctx, Identifier vid, 
                Folded<Property, IEnumerable<Link>> pacc, 
                Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionLayout, IEnumerable<Link>>> laccOpt, 
                ImmutableArray<Position> p)
            {
                // Read once so both branches return or extend the same sequence object.
                var resqlinks = pacc.Result;

                // An F# option that is None is null at run time, so a non-null value means Some
                // and Value is safe to read.
                if (laccOpt is not null)
                {
                    // Property links come first, e.g. properties [p1] and layout [l1, l2] give p1,
                    // l1, l2.
                    return Microsoft.FSharp.Collections.SeqModule.Append(
                           resqlinks,
                           laccOpt.Value.Result);
                }


                // With no layout the property sequence is returned as it is, without an extra
                // wrapping sequence.
                return resqlinks;
            }
        }

        /// <summary>
        /// Appends the links of a single property value to the links of a property value list.
        /// </summary>
        [Serializable]
        internal sealed class PropertyValueLinks : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            Folded<Tuple<Identifier, Property, Microsoft.FSharp.Core.FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>,
            IEnumerable<Link>>,
            Folded<Microsoft.FSharp.Collections.FSharpList<Tuple<Identifier, Property, Microsoft.FSharp.Core.FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>,
            IEnumerable<Link>>,
            IEnumerable<Link>>
        {
            /// <summary>
            /// Shared, stateless instance used wherever this combine step is needed.
            /// </summary>
            internal static readonly PropertyValueLinks Instance = new PropertyValueLinks();

            internal PropertyValueLinks()
            {
            }

            /// <summary>
            /// Combines one element of a property value list with the rest of the list, the way a
            /// fold over an F# list joins head and tail results.
            /// </summary>
            public override IEnumerable<Link> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<Tuple<Identifier, Property, Microsoft.FSharp.Core.FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, IEnumerable<Link>> pv1acc,
                Folded<Microsoft.FSharp.Collections.FSharpList<Tuple<Identifier, Property, Microsoft.FSharp.Core.FSharpOption<PageExtensionLayout>,
                    ImmutableArray<Position>>>, IEnumerable<Link>> pv2acc)
            {
                // The single value's links precede those of the remaining list, so the list order
                // of the values is kept in the joined sequence.
                return Microsoft.FSharp.Collections.SeqModule.Append(pv1acc.Result, pv2acc.Result);
            }
        }

        /// <summary>
        /// Returns the links of a page action area.
        /// </summary>
        [Serializable]
        internal sealed class ActionAreaLinks : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath, 
            Vallavan.Folder.Folded<PageActionArea, IEnumerable<Link>>, 
            ImmutableArray<Position>, 
            IEnumerable<Link>>
        {
            /// <summary>
            /// Shared, stateless instance used wherever this combine step is needed.
            /// </summary>
            internal static readonly ActionAreaLinks Instance = new ActionAreaLinks();

            internal ActionAreaLinks()
            {
            }

            public override IEnumerable<Link> Invoke(SemanticAnalysis.NodePath ctx, 
                Vallavan.Folder.Folded<PageActionArea, IEnumerable<Link>> paaacc, 
                ImmutableArray<Position> p)
            {
                // The area's folded result already holds all of its links, so it is returned
                // without copying or concatenation.
                return paaacc.Result;
            }
        }

        /// <summary>
        /// Returns the links of a page control area.
        /// </summary>
        [Serializable]
        internal sealed class ControlAreaLinks : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath, 
            Vallavan.Folder.Folded<PageControlArea, IEnumerable<Link>>, 
            ImmutableArray<Vallavan.Syntax.Position>, 
            IEnumerable<Link>>
        {
            /// <summary>
            /// Shared, stateless instance used wherever this combine step is needed.
            /// </summary>
            internal static readonly ControlAreaLinks Instance = new ControlAreaLinks();

            internal ControlAreaLinks()
            {
            }

            public override IEnumerable<Link> Invoke(SemanticAnalysis.NodePath ctx, 
                Vallavan.Folder.Folded<PageControlArea, IEnumerable<Link>> pcaacc, 
                ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // As with the action area, the control area's accumulated links are returned as
                // they are.
                return pcaacc.Result;
            }
        }

        /// <summary>
        /// Returns the links of a property value list.
        /// </summary>
        [Serializable]
        internal sealed class PropertyValueListLinks : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath, 
            Folded<Microsoft.FSharp.Collections.FSharpList<Tuple<Identifier, Property, Microsoft.FSharp.Core.FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, 
            IEnumerable<Link>>, 
            IEnumerable<Link>>
        {
            /// <summary>
            /// Shared, stateless instance used wherever this combine step is needed.
            /// </summary>
            internal static readonly PropertyValueListLinks Instance = new PropertyValueListLinks();

            internal PropertyValueListLinks()
            {
            }

            public override IEnumerable<Link> Invoke(SemanticAnalysis.NodePath ctx, 
                Folded<Microsoft.FSharp.Collections.FSharpList<Tuple<Identifier, Property, Microsoft.FSharp.Core.FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, 
                IEnumerable<Link>> 
                pvlacc)
            {
                // The list's accumulated links are passed up unchanged.
                return pvlacc.Result;
            }
        }

        /// <summary>
        /// Captures the folded parts of a page and returns a function that joins their links.
        /// </summary>
        [Serializable]
        internal sealed class PageLinks : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            Folded<Property, IEnumerable<Link>>,
            Microsoft.FSharp.Core.FSharpOption<Folded<PageLayout, IEnumerable<Link>>>,
            Microsoft.FSharp.Core.FSharpOption<Folded<PageActions, IEnumerable<Link>>>,
            Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration,
                EventDeclaration, ImmutableArray<Position>>, IEnumerable<Link>>, Microsoft.FSharp.Core.FSharpFunc<
                    Identifier, Microsoft.FSharp.Core.FSharpFunc<
                        ImmutableArray<Position>,
                        IEnumerable<Link>>>>
        {
            /// <summary>
            /// Shared, stateless instance; each call to Invoke still creates a new closure object
            /// holding that call's arguments.
            /// </summary>
            internal static readonly PageLinks Instance = new PageLinks();

            internal PageLinks()
            {
            }

            /// <summary>
            /// The return type is a curried function over an identifier and then positions;
            /// PageLinksClosure derives from the two-argument optimized F# closure, so it can be
            /// returned here and applied one argument at a time or with both at once.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpFunc<
                Identifier,
                Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>
                    Invoke(SemanticAnalysis.NodePath ctx,
                    Folded<Property, IEnumerable<Link>> pacc,
                    Microsoft.FSharp.Core.FSharpOption<Folded<PageLayout, IEnumerable<Link>>> placc,
                    Microsoft.FSharp.Core.FSharpOption<Folded<PageActions, IEnumerable<Link>>> paacc,
                    Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, 
                        ImmutableArray<Position>>, IEnumerable<Link>> cacc)
            {
                // No links are joined yet; the folded parts are only captured, and concatenation
                // happens when the returned closure is invoked.
                return new PageLinksClosure(this, ctx, pacc, placc, paacc, cacc);
            }
        }

        /// <summary>
        /// Joins the links of the properties, the optional layout, the optional actions and the code of a page.
        /// </summary>
        [Serializable]
        internal sealed class PageLinksClosure : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        Identifier,
        ImmutableArray<Position>,
        IEnumerable<Link>>
        {
            /// <summary>
            /// The PageLinks instance that created this closure.
            /// </summary>
            public PageLinks owner;

            /// <summary>
            /// The node path passed to PageLinks.Invoke, kept with the other captured arguments.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Folded property links, always present and placed first in the joined result.
            /// </summary>
            public Folded<Property, IEnumerable<Link>> pacc;

            /// <summary>
            /// Optional layout links; null stands for None.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Folded<PageLayout, IEnumerable<Link>>> placc;

            /// <summary>
            /// Optional actions links; null stands for None.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Folded<PageActions, IEnumerable<Link>>> paacc;

            /// <summary>
            /// Folded links of the page's code part, always present and placed last.
            /// </summary>
            public Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration,
                EventDeclaration, ImmutableArray<Position>>, IEnumerable<Link>> cacc;

            /// <summary>
            /// Only stores its arguments; the same values are then read by every later Invoke of
            /// this closure.
            /// </summary>
            internal PageLinksClosure(PageLinks owner, SemanticAnalysis.NodePath ctx,
                Folded<Property, IEnumerable<Link>> pacc,
                Microsoft.FSharp.Core.FSharpOption<Folded<PageLayout, IEnumerable<Link>>> placc,
                Microsoft.FSharp.Core.FSharpOption<Folded<PageActions, IEnumerable<Link>>> paacc,
                Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration,
                    EventDeclaration, ImmutableArray<Position>>, IEnumerable<Link>> cacc)
            {
                this.owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.cacc = cacc;
            }

            /// <summary>
            /// Builds the result as Append(Append(Append(properties, layout), actions), code),
            /// skipping the missing options, e.g. properties [p1], no layout, actions [a1] and code
            /// [c1, c2] give p1, a1, c1, c2.
            /// </summary>
            public override IEnumerable<Link> Invoke(Identifier keywordId, ImmutableArray<Position> p)
            {
                // Property links start the accumulator so they come first in the result.
                var a0 = pacc.Result;
                
                // Null means the page has no layout, and the accumulator is left as it is.
                if (placc is not null)
                {
                    a0 = Microsoft.FSharp.Collections.SeqModule.Append(a0, placc.Value.Result);
                }

                // Same None check for the actions part, done after the layout so action links
                // follow layout links.
                if(paacc is not null)
                {
                    a0 = Microsoft.FSharp.Collections.SeqModule.Append(a0, paacc.Value.Result);
                }

                // Code links are always appended last; the whole chain stays lazy until the caller
                // enumerates it.
                return Microsoft.FSharp.Collections.SeqModule.Append(a0, cacc.Result);
            }
        }

        /// <summary>
        /// Captures the folded parts of a page extension and returns a function that joins their links.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionLinks : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            Folded<Property, IEnumerable<Link>>,
            Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionLayout, IEnumerable<Link>>>,
            Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionActions, IEnumerable<Link>>>,
            Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, 
                ProcedureDeclaration, EventDeclaration, 
                ImmutableArray<Position>>, IEnumerable<Link>>,
                Microsoft.FSharp.Core.FSharpFunc<
                    Identifier,
                    Microsoft.FSharp.Core.FSharpFunc<
                        ImmutableArray<Position>, 
                        IEnumerable<Link>>>>
        {
            /// <summary>
            /// Shared, stateless instance; each call to Invoke still creates a new closure object
            /// holding that call's arguments.
            /// </summary>
            internal static readonly PageExtensionLinks Instance = new PageExtensionLinks();

            internal PageExtensionLinks()
            {
            }

            /// <summary>
            /// Mirrors PageLinks.Invoke for page extensions, with extension layout and extension
            /// actions in place of the page layout and page actions.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpFunc<
                Identifier,
                Microsoft.FSharp.Core.FSharpFunc<
                    ImmutableArray<Position>,
                    IEnumerable<Link>>> Invoke(
                SemanticAnalysis.NodePath ctx,
                Folded<Property, IEnumerable<Link>> pacc,
                Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionLayout, IEnumerable<Link>>> pelacc,
                Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionActions, IEnumerable<Link>>> peaacc,
                Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration,
                ImmutableArray<Position>>, IEnumerable<Link>> cacc)
            {
                // Captures the folded parts in a new closure; nothing is concatenated at this
                // point.
                return new PageExtensionLinksClosure(this, ctx, pacc, pelacc, peaacc, cacc);
            }
        }

        /// <summary>
        /// Holds the folded parts of a page extension whose links are joined on invocation.
        /// </summary>
        [Serializable]
        internal sealed partial class PageExtensionLinksClosure : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// The PageExtensionLinks instance that created this closure.
            /// </summary>
            public PageExtensionLinks owner;

            /// <summary>
            /// The node path passed to PageExtensionLinks.Invoke.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;

            /// <summary>
            /// Folded property links of the page extension.
            /// </summary>
            public Folded<Property, IEnumerable<Link>> pacc;

            /// <summary>
            /// Optional extension layout links; null stands for None.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionLayout, IEnumerable<Link>>> pelacc;

            /// <summary>
            /// Optional extension actions links; null stands for None.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionActions, IEnumerable<Link>>> peaacc;

            /// <summary>
            /// Folded links of the extension's code part.
            /// </summary>
            public Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration,
                    ImmutableArray<Position>>, IEnumerable<Link>> cacc;

            /// <summary>
            /// Only stores the captured parts; the Invoke half of this partial class joins their links.
            /// </summary>
            internal PageExtensionLinksClosure(PageExtensionLinks owner, SemanticAnalysis.NodePath ctx,
                Folded<Property, IEnumerable<Link>> pacc,
                Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionLayout, IEnumerable<Link>>> pelacc,
                Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionActions, IEnumerable<Link>>> peaacc,
                Folded<Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration,
                    ImmutableArray<Position>>, IEnumerable<Link>> cacc)
            {
                // The arguments are stored as they are, with no copying or None checks, so the
                // options keep their null representation for later use.
                this.owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelacc = pelacc;
                this.peaacc = peaacc;
                this.cacc = cacc;
            }
        }
    }
}
