/*
 * Supplies the Invoke bodies for F# closure classes that the folder's context builder and
 * combiners hand out. Most of them are stateless and shared through a static Instance. Some ignore
 * what they receive and give back a fixed function or the Unit value. Others hold on to their
 * arguments and return a further closure, so a multi-part node body can be supplied in stages.
 * PageMergeClosure is the one that does real work: it receives the last two folded parts of a page
 * body and picks the result from all six.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using CodeTuple = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Folder;

// Invoke pieces of closures whose other part stands in ContextBuilder.PageReportQueryXmlPortProjectors.cs and SuperCombiner.ContextUnitPages.cs, SuperCombiner.MaxTableToEnumObjects.cs and SuperCombiner.ContextOptionXmlPortsEnumsDotNet.cs.
public static partial class ContextBuilder
{
    internal sealed partial class PageTupleToIdentity<T>
    {
        /// <summary>
        /// The class has no fields, so a single shared instance serves every caller for a given T.
        /// </summary>
        internal static readonly PageTupleToIdentity<T> Instance = new PageTupleToIdentity<T>();

        /// <summary>
        /// The xmlport body tuple is never read. Whatever body is passed in, the context function
        /// that comes back is the same one.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, CodeTuple, Identifier, ImmutableArray<Position>>>, CodeTuple> xmlPortBody)
        {
            // Returns the shared XmlPortNodeIdentity instance for T and allocates nothing per
            // call.
            return XmlPortNodeIdentity<T>.Instance;
        }
    }
}

public static partial class SuperCombiner
{
    internal sealed partial class PageFolderFactory<TContext>
    {
        /// <summary>
        /// A stateless singleton for each context type.
        /// </summary>
        internal static readonly PageFolderFactory<TContext> Instance = new PageFolderFactory<TContext>();

        /// <summary>
        /// Every folded child and the context are ignored. Only the trailing keyword identifier and
        /// positions are still to be supplied, and PageFolderUnitResult takes them.
        /// </summary>
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>> Invoke(TContext ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageLayout, Unit>> placc, FSharpOption<Folded<PageActions, Unit>> paacc, Folded<CodeTuple, Unit> cacc)
        {
            // Returns the same two-argument closure every time, so the page fold in the Unit
            // combiner set always ends in Unit.
            return PageFolderUnitResult.Instance;
        }
    }

    /// <summary>
    /// A two-argument optimized closure. It lets InvokeFast pass the identifier and the positions
    /// in one call instead of applying them one at a time.
    /// </summary>
    [Serializable]
    internal sealed class PageFolderUnitResult : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, Unit>
    {
        internal static readonly PageFolderUnitResult Instance = new PageFolderUnitResult();

        /// <summary>
        /// F# represents the Unit value as null in .NET, so returning null is how this closure
        /// returns unit.
        /// </summary>
        public override Unit Invoke(Identifier keywordId, ImmutableArray<Position> p) => null;
    }

    internal sealed partial class SystemFieldBinder
    {
        /// <summary>
        /// Captures itself, the context, the id, the name and both folded accumulators in a new
        /// SystemFieldBindingResult. That object is the function that receives the positions and
        /// produces the int, so the combining is put off until the positions arrive.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, CodeTuple>, int> tbacc, Folded<FSharpList<SystemField>, int> sfsacc)
        {
            return new SystemFieldBindingResult(this, ctx, id, name, tbacc, sfsacc);
        }
    }

    internal sealed partial class PageMergeStarter<c, r>
    {
        /// <summary>
        /// Shared per pair of type arguments. Every call hands out a new PageMergeClosure, so the
        /// singleton itself stays stateless.
        /// </summary>
        internal static readonly PageMergeStarter<c, r> Instance = new PageMergeStarter<c, r>();

        /// <summary>
        /// The first five parts of a page are supplied here, and the context is dropped. The
        /// returned closure waits for the analysis views and the code.
        /// </summary>
        public override FSharpFunc<FSharpOption<Folded<AnalysisViews, FSharpOption<r>>>, FSharpFunc<Folded<CodeTuple, FSharpOption<r>>, FSharpOption<r>>> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<PageLayout, FSharpOption<r>>> placc, FSharpOption<Folded<PageActions, FSharpOption<r>>> paacc, FSharpOption<Folded<PageViews, FSharpOption<r>>> pvacc)
        {
            return new PageMergeClosure<c, r>(pacc, placc, paacc, pvacc);
        }
    }

    /// <summary>
    /// Rest of a page body: the first present result wins, in the order properties, layout,
    /// actions, views, analysis views, code.
    /// </summary>
    [Serializable]
    internal sealed class PageMergeClosure<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<AnalysisViews, FSharpOption<r>>>, Folded<CodeTuple, FSharpOption<r>>, FSharpOption<r>>
    {
        /// <summary>
        /// The folded properties. They are always present and are checked first.
        /// </summary>
        public Folded<Property, FSharpOption<r>> pacc;
        /// <summary>
        /// Optional parts are null when absent, and Invoke skips them.
        /// </summary>
        public FSharpOption<Folded<PageLayout, FSharpOption<r>>> placc;
        public FSharpOption<Folded<PageActions, FSharpOption<r>>> paacc;
        public FSharpOption<Folded<PageViews, FSharpOption<r>>> pvacc;

        internal PageMergeClosure(Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<PageLayout, FSharpOption<r>>> placc, FSharpOption<Folded<PageActions, FSharpOption<r>>> paacc, FSharpOption<Folded<PageViews, FSharpOption<r>>> pvacc)
        {
            this.pacc = pacc;
            this.placc = placc;
            this.paacc = paacc;
            this.pvacc = pvacc;
        }

        /// <summary>
        /// Example: the properties give None, the layout is absent, and the actions give Some 3.
        /// The result is Some 3, and the views, the analysis views and the code are not read.
        /// </summary>
        public override FSharpOption<r> Invoke(FSharpOption<Folded<AnalysisViews, FSharpOption<r>>> avacc, Folded<CodeTuple, FSharpOption<r>> cacc)
        {
            // A null FSharpOption is None, so each following line runs only while no earlier part
            // has produced Some.
            FSharpOption<r> result = pacc.ResultValue;
            if (result == null && placc != null) result = placc.Value.ResultValue;
            if (result == null && paacc != null) result = paacc.Value.ResultValue;
            if (result == null && pvacc != null) result = pvacc.Value.ResultValue;
            if (result == null && avacc != null) result = avacc.Value.ResultValue;
            // The code part is not optional, so it is the last fallback. Its result, even None, is
            // returned as is.
            return result ?? cacc.ResultValue;
        }
    }
}
