/*
 * Builds markup values of type ls for report and report extension declarations, supplied as
 * curried fold callbacks. Each Fold method uses FuncConvert.FromFunc to turn a static declaration
 * method into a curried F# function, capturing PositionMarkup where positions are involved. A body
 * declaration returns a LabelsStep that holds the folded properties, data set, page section and
 * rendering, and builds the body element once the optional labels and the folded members arrive. A
 * report wraps its folded body in a positioned element with Id and Name attributes. A report
 * extension is returned as a ReportExtensionMarkup object that still awaits its positions.
 */
using System;
using System.Collections.Immutable;
using Markup;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using Members = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
    Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration,
    System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using PageSection = System.Tuple<Vallavan.Syntax.Property,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>,
    System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
        Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration,
        System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,
    Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using PageExtensionSection = System.Tuple<Vallavan.Syntax.Property,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>,
    System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
        Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration,
        System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,
    Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Xform;

using ReportBody = Tuple<Property, FSharpOption<DataSet>, FSharpOption<PageSection>,
    FSharpOption<Rendering>, FSharpOption<Labels>, Members>;
using ReportExtensionBody = Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<PageExtensionSection>,
    FSharpOption<Rendering>, FSharpOption<Labels>, Members>;
using LabelsStep = FSharpFunc<FSharpOption<Folded<Labels, ls>>, FSharpFunc<Folded<Members, ls>, ls>>;

public static partial class XmlXform
{
    /// <summary>
    /// Labels and members are supplied later, so this returns a two-step function rather than
    /// markup. Children come in the order properties, data set, page section, rendering, labels,
    /// members. Only properties and members are required; the other four go through Optional.
    /// </summary>
    static LabelsStep ReportBodyDeclaration<TContext>(TContext ctx, Folded<Property, ls> pacc,
        FSharpOption<Folded<DataSet, ls>> dsacc, FSharpOption<Folded<PageSection, ls>> rpacc,
        FSharpOption<Folded<Rendering, ls>> reacc) =>
        FuncConvert.FromFunc<FSharpOption<Folded<Labels, ls>>, Folded<Members, ls>, ls>(
            (lsacc, cacc) => Elements("ReportBody", pacc.Result, Optional(dsacc), Optional(rpacc), Optional(reacc), Optional(lsacc), cacc.Result));

    /// <summary>
    /// Builds a Report element with the folded body result as content. Its Id attribute is the
    /// decimal text of id, so 50100 becomes "50100", and Name is used verbatim. PositionMarkup and
    /// p are passed to PositionedElement3 along with these.
    /// </summary>
    static ls ReportDeclaration<TContext>(FSharpFunc<Position, ls> PositionMarkup, TContext ctx,
        int id, string name, Folded<ReportBody, ls> rbacc, ImmutableArray<Position> p) =>
        PositionedElement3(PositionMarkup, "Report", ls.NewAttribute("Id", id.ToString()), ls.NewAttribute("Name", name),
            rbacc.Result, p);

    /// <summary>
    /// Has the same shape as ReportBodyDeclaration, with data set changes and a page extension
    /// section in place of data set and page section. The rendering fold arrives under the name
    /// lsacc and is emitted fourth, before the labels fold lbacc.
    /// </summary>
    static LabelsStep ReportExtensionBodyDeclaration<TContext>(TContext ctx, Folded<Property, ls> pacc,
        FSharpOption<Folded<DataSetChanges, ls>> dsacc, FSharpOption<Folded<PageExtensionSection, ls>> rpacc,
        FSharpOption<Folded<Rendering, ls>> lsacc) =>
        FuncConvert.FromFunc<FSharpOption<Folded<Labels, ls>>, Folded<Members, ls>, ls>(
            (lbacc, cacc) => Elements("ReportExtensionBody", pacc.Result, Optional(dsacc), Optional(rpacc), Optional(lsacc), Optional(lbacc), cacc.Result));

    /// <summary>
    /// Unlike ReportDeclaration, no markup is built yet. The arguments are captured in a
    /// ReportExtensionMarkup, which is itself the function from positions to ls, so positions are
    /// supplied by a later application.
    /// </summary>
    static FSharpFunc<ImmutableArray<Position>, ls> ReportExtensionDeclaration<TContext>(
        FSharpFunc<Position, ls> PositionMarkup, TContext ctx, int id, string name, ObjectReference oref,
        Folded<ReportExtensionBody, ls> rbacc) =>
        new ReportExtensionMarkup<TContext>(PositionMarkup, ctx, id, name, oref, rbacc);

    internal sealed partial class ReportExtensionMarkup<TContext> : FSharpFunc<ImmutableArray<Position>, ls>
    {
        /// <summary>
        /// All captured fields are read-only and are set once by the constructor.
        /// </summary>
        internal readonly FSharpFunc<Position, ls> PositionMarkup;
        internal readonly TContext ctx;
        internal readonly int id;
        internal readonly string name;
        internal readonly ObjectReference oref;
        internal readonly Folded<ReportExtensionBody, ls> rbacc;

        internal ReportExtensionMarkup(FSharpFunc<Position, ls> PositionMarkup, TContext ctx, int id, string name,
            ObjectReference oref, Folded<ReportExtensionBody, ls> rbacc)
        {
            this.PositionMarkup = PositionMarkup;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.rbacc = rbacc;
        }
    }

    /// <summary>
    /// Curries ReportBodyDeclaration over its five arguments. Applying all five yields the
    /// LabelsStep, which still needs labels and members.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<Property, ls>, FSharpFunc<FSharpOption<Folded<DataSet, ls>>, FSharpFunc<FSharpOption<Folded<PageSection, ls>>, FSharpFunc<FSharpOption<Folded<Rendering, ls>>, LabelsStep>>>>> FoldReportBody<TContext>() =>
        FuncConvert.FromFunc<TContext, Folded<Property, ls>, FSharpOption<Folded<DataSet, ls>>, FSharpOption<Folded<PageSection, ls>>, FSharpOption<Folded<Rendering, ls>>, LabelsStep>(ReportBodyDeclaration);

    /// <summary>
    /// PositionMarkup is fixed when the fold is created. The returned function takes context, id,
    /// name, folded body and positions one at a time, and ReportDeclaration runs only after the
    /// last.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<ReportBody, ls>, FSharpFunc<ImmutableArray<Position>, ls>>>>> FoldReport<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, int id, string name, Folded<ReportBody, ls> rbacc, ImmutableArray<Position> p) => ReportDeclaration(PositionMarkup, ctx, id, name, rbacc, p));

    /// <summary>
    /// This is the extension counterpart of FoldReportBody and curries
    /// ReportExtensionBodyDeclaration the same way.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<Property, ls>, FSharpFunc<FSharpOption<Folded<DataSetChanges, ls>>, FSharpFunc<FSharpOption<Folded<PageExtensionSection, ls>>, FSharpFunc<FSharpOption<Folded<Rendering, ls>>, LabelsStep>>>>> FoldReportExtensionBody<TContext>() =>
        FuncConvert.FromFunc<TContext, Folded<Property, ls>, FSharpOption<Folded<DataSetChanges, ls>>, FSharpOption<Folded<PageExtensionSection, ls>>, FSharpOption<Folded<Rendering, ls>>, LabelsStep>(ReportExtensionBodyDeclaration);

    /// <summary>
    /// Only five arguments are curried here. The fifth application returns the
    /// ReportExtensionMarkup, so positions become a sixth step applied to that object.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<ReportExtensionBody, ls>, FSharpFunc<ImmutableArray<Position>, ls>>>>>> FoldReportExtension<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, int id, string name, ObjectReference oref, Folded<ReportExtensionBody, ls> rbacc) => ReportExtensionDeclaration(PositionMarkup, ctx, id, name, oref, rbacc));
}
