/*
 * Holds the state captured by closures that fold syntax into node-path result sequences.
 * InitialSequence and NodeSequenceCombiner only store what they are given. PageFoldWithBody is a
 * page fold already applied to its context and to the folded property, layout, action and view
 * sections. Given the folded code section, it concatenates all of them in source order. Every
 * concatenation goes through SeqModule.Append, which is lazy, so no section is enumerated until
 * the combined sequence is.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using CodeBodyMember = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        // The captured values of closures whose Invoke stands in another file.
        internal sealed partial class InitialSequence<r>
        {
            /// <summary>
            /// The sequence handed in at construction, kept as it is.
            /// </summary>
            internal readonly IEnumerable<r> initial;
        }

        internal sealed partial class NodeSequenceCombiner<r>
        {
            /// <summary>
            /// Folded properties; the only section that is always present.
            /// </summary>
            internal readonly Folded<Property, IEnumerable<r>> pacc;
            /// <summary>
            /// Optional sections: an FSharpOption is null when it is None, so readers must
            /// null-check before reading .Value.
            /// </summary>
            internal readonly FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc;
            internal readonly FSharpOption<Folded<System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpeacc;
            internal readonly FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc;

            /// <summary>
            /// Stores the four folds exactly as given; an absent section stays null rather than
            /// becoming an empty fold.
            /// </summary>
            internal NodeSequenceCombiner(Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc,
                FSharpOption<Folded<System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpeacc,
                FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc)
            {
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }
        }

        /// <summary>The page fold waiting for its code: the page's parts first, then the code, in that order.</summary>
        [System.Serializable]
        internal sealed class PageFoldWithBody<r> : FSharpFunc<Folded<CodeBodyMember, IEnumerable<r>>, IEnumerable<r>>
        {
            /// <summary>
            /// The fold that built this closure, kept as a back-reference; Invoke does not read it.
            /// </summary>
            internal readonly PageFold<r> parent;
            /// <summary>
            /// Node path of the page; Invoke does not read it either, since ordering alone decides
            /// the result.
            /// </summary>
            internal readonly SemanticAnalysis.NodePath ctx;
            internal readonly Folded<Property, IEnumerable<r>> pacc;
            /// <summary>
            /// Layout, actions and views are optional, and null stands for None.
            /// </summary>
            internal readonly FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc;
            internal readonly FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc;
            internal readonly FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc;

            internal PageFoldWithBody(PageFold<r> parent, SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc,
                FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }

            /// <summary>
            /// Example: with layout absent and actions and views present, the result is properties,
            /// actions, views, then code. With all three absent, it is just properties followed by
            /// code.
            /// </summary>
            public override IEnumerable<r> Invoke(Folded<CodeBodyMember, IEnumerable<r>> cacc)
            {
                // Properties always come first, so the result starts from their fold.
                var result = pacc.Result;
                // A null option means the section is absent and contributes nothing, so it is
                // skipped instead of dereferenced.
                if (placc != null) result = SeqModule.Append(result, placc.Value.Result);
                if (paacc != null) result = SeqModule.Append(result, paacc.Value.Result);
                if (pvacc != null) result = SeqModule.Append(result, pvacc.Value.Result);
                // Code is appended last, after every optional section.
                return SeqModule.Append(result, cacc.Result);
            }
        }
    }
}
