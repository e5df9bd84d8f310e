using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using ValLayout = Vallavan.Syntax.PageLayout;
using ValActions = Vallavan.Syntax.PageActions;
using ValViews = Vallavan.Syntax.PageViews;
using ValAnalysisViews = Vallavan.Syntax.AnalysisViews;
using ValExtensionLayout = Vallavan.Syntax.PageExtensionLayout;
using ValExtensionActions = Vallavan.Syntax.PageExtensionActions;
using ValExtensionViews = Vallavan.Syntax.PageExtensionViews;
using ValExtensionAnalysisViews = Vallavan.Syntax.PageExtensionAnalysisViews;

/// Our data type to represent objects is a tuple of the entire set of possible properties for each type of object that we wish to process.
/// The fold is as simple as get the left-most defined value for each element of the tuple, ending in the current default value for each.
/// It's important to not think of this as an up-front collection of all possible values or a unionization of all possible values since this isn't applicative nor monadic in nature.
namespace Vallavan.Folder {
  public static partial class SuperCombiner {
    /// <summary>
    /// Curried combiner for a table-extension context. The context, id, name, object reference and
    /// positions are all ignored. The result is exactly the folded extension body's ResultValue, so
    /// any priority between the parts was already settled when that fold ran. The outer function
    /// returns a second function of positions rather than taking positions as its last argument.
    /// Callers must apply it in two stages.
    /// </summary>
    public static FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<ValExtensionLayout>, FSharpOption<ValExtensionActions>, FSharpOption<ValExtensionViews>, FSharpOption<ValExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>>>>> combineTableExtensionCtx<c, r>() =>
      FuncConvert.FromFunc((c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<ValExtensionLayout>, FSharpOption<ValExtensionActions>, FSharpOption<ValExtensionViews>, FSharpOption<ValExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> pebacc) => FuncConvert.FromFunc((ImmutableArray<Position> p) => pebacc.ResultValue));

    /// <summary>
    /// Base-table counterpart of the extension context combiner. It has no object reference
    /// argument. Context, id, name and positions are ignored, and the folded body's ResultValue
    /// passes through unchanged.
    /// </summary>
    public static FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<ValLayout>, FSharpOption<ValActions>, FSharpOption<ValViews>, FSharpOption<ValAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>>>> combineTableCtx<c, r>() =>
      FuncConvert.FromFunc((c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<ValLayout>, FSharpOption<ValActions>, FSharpOption<ValViews>, FSharpOption<ValAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> pbacc, ImmutableArray<Position> p) => pbacc.ResultValue);

    /// Our most common scenario involves:
    /// 1) aggregating the list of things we're tracking by proc / event / table / page
    /// 2) Combining the fold over a property bag
    /// 3) tuples of those things, the trivially modifiable F#
    public static FSharpFunc<c, FSharpFunc<Folded<Property, FSharpOption<r>>, FSharpFunc<FSharpOption<Folded<ValLayout, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<ValActions, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<ValViews, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<ValAnalysisViews, FSharpOption<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>>>>>>> combineTableDef<c, r>() =>
      FuncConvert.FromFunc((c ctx, Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<ValLayout, FSharpOption<r>>> placc, FSharpOption<Folded<ValActions, FSharpOption<r>>> paacc, FSharpOption<Folded<ValViews, FSharpOption<r>>> pvacc) => FuncConvert.FromFunc((FSharpOption<Folded<ValAnalysisViews, FSharpOption<r>>> avacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>> cacc) => (pacc.ResultValue, placc?.Value.ResultValue, paacc?.Value.ResultValue, pvacc?.Value.ResultValue, avacc?.Value.ResultValue) switch {
        ({ } rp, _, _, _, _) => rp,
        (_, { } rl, _, _, _) => rl,
        (_, _, { } ra, _, _) => ra,
        (_, _, _, { } rv, _) => rv,
        (_, _, _, _, { } ra) => ra,
        _ => cacc.ResultValue
      }));

    /// <summary>
    /// Extension definitions use the order of base definitions. Properties come first, then
    /// layout, then actions, then views and analysis views. So if both an actions result and a
    /// views result exist, the actions result wins. A None fold is null in FSharpOption, so the
    /// null-conditional yields null and that slot is skipped. If every slot is empty, the
    /// code-body result is returned, and that may itself be None.
    /// </summary>
    public static FSharpFunc<c, FSharpFunc<Folded<Property, FSharpOption<r>>, FSharpFunc<FSharpOption<Folded<ValExtensionLayout, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<ValExtensionActions, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<ValExtensionViews, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<ValExtensionAnalysisViews, FSharpOption<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>>>>>>> combineTableExtensionDef<c, r>() =>
      FuncConvert.FromFunc((c ctx, Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<ValExtensionLayout, FSharpOption<r>>> pelaccOpt, FSharpOption<Folded<ValExtensionActions, FSharpOption<r>>> peaaccOpt, FSharpOption<Folded<ValExtensionViews, FSharpOption<r>>> pvaccOpt) => FuncConvert.FromFunc((FSharpOption<Folded<ValExtensionAnalysisViews, FSharpOption<r>>> peavaccOpt, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>> cacc) => (pacc.ResultValue, pelaccOpt?.Value.ResultValue, peaaccOpt?.Value.ResultValue, pvaccOpt?.Value.ResultValue, peavaccOpt?.Value.ResultValue) switch {
        ({ } rp, _, _, _, _) => rp,
        (_, { } rl, _, _, _) => rl,
        (_, _, { } ra, _, _) => ra,
        (_, _, _, { } rv, _) => rv,
        (_, _, _, _, { } rav) => rav,
        _ => cacc.ResultValue
      }));
  }
}
