/*
 * Builds the function values that combine page and page-extension accumulators, each as a cached
 * singleton F# closure. The folder classes take their first five arguments in one call, copy them
 * into a new step object, and return that step as the function for the remaining arguments. Each
 * step's Invoke then returns the F# unit value. The selector and binder classes read ResultValue
 * from the combined accumulator they receive and return it as their unit result. Apart from the
 * static Instance field on each generic type, no state is shared, because every partial
 * application gets its own step.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Vallavan.Syntax;

namespace Vallavan.Folder{
  public static partial class SuperCombiner{
    /// <summary>
    /// Closure of five arguments that returns a curried function of two more (the analysis-views
    /// accumulator, then the code accumulator). Deriving from OptimizedClosures lets a caller pass
    /// all five arguments in one virtual call. The FSharp.Core base class still handles
    /// one-at-a-time application by adapting to this override.
    /// </summary>
    [Serializable]
    internal sealed class PagePropertyFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, FSharpOption<Folded<PageLayout, Unit>>, FSharpOption<Folded<PageActions, Unit>>, FSharpOption<Folded<PageViews, Unit>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>> {
      [DebuggerNonUserCodeAttribute()]
      internal PagePropertyFolder(){
      }
      
      [DebuggerNonUserCodeAttribute()]
      public override FSharpFunc<FSharpOption<Folded<AnalysisViews, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>> Invoke(c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageLayout, Unit>> placc, FSharpOption<Folded<PageActions, Unit>> paacc, FSharpOption<Folded<PageViews, Unit>> pvacc){
        // A new step is allocated on every call, so two partial applications with different
        // contexts or accumulators never overwrite each other's captured values.
        return new SuperCombiner.PagePropertyFolderStep<c>(this, ctx, pacc, placc, paacc, pvacc);
      }
      
      /// <summary>
      /// One instance per closed type argument c; the class has no instance fields, so every caller
      /// can share it.
      /// </summary>
      internal static readonly SuperCombiner.PagePropertyFolder<c> Instance = new SuperCombiner.PagePropertyFolder<c>();
    }
    
    /// <summary>
    /// Holds the five values captured by PagePropertyFolder.Invoke and finishes the call once the
    /// last two arguments arrive. Callers that hold it as the curried type can still apply it one
    /// argument at a time through the base class.
    /// </summary>
    [Serializable]
    internal sealed class PagePropertyFolderStep<c> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<AnalysisViews, Unit>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit> {
      /// <summary>
      /// Back-reference to the folder that built this step, hidden from the debugger's variable
      /// views.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public SuperCombiner.PagePropertyFolder<c> Creator;
      
      public c ctx;
      
      public Folded<Property, Unit> pacc;
      
      public FSharpOption<Folded<PageLayout, Unit>> placc;
      
      public FSharpOption<Folded<PageActions, Unit>> paacc;
      
      public FSharpOption<Folded<PageViews, Unit>> pvacc;
      
      [DebuggerNonUserCodeAttribute()]
      internal PagePropertyFolderStep(SuperCombiner.PagePropertyFolder<c> creator, c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageLayout, Unit>> placc, FSharpOption<Folded<PageActions, Unit>> paacc, FSharpOption<Folded<PageViews, Unit>> pvacc){
        Creator = creator;
        this.ctx = ctx;
        this.pacc = pacc;
        this.placc = placc;
        this.paacc = paacc;
        this.pvacc = pvacc;
      }
      
      /// <summary>
      /// Returns null, which is how F# represents the unit value at runtime. The result is the same
      /// for any avacc, cacc or captured field values.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(FSharpOption<Folded<AnalysisViews, Unit>> avacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc){
        return null;
      }
    }
    
    
    /// <summary>
    /// Five-argument closure that returns unit directly rather than a further function, so no step
    /// class is needed here. The combined accumulator's tuple carries a property, four optional
    /// page parts and a code tuple.
    /// </summary>
    [Serializable]
    internal sealed class PageBindingSelector<c> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, ImmutableArray<Position>, Unit> {
      [DebuggerNonUserCodeAttribute()]
      internal PageBindingSelector(){
      }
      
      public override Microsoft.FSharp.Core.Unit Invoke(c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pbacc, ImmutableArray<Position> p){
        // The result comes only from pbacc. For example, Invoke(ctx, 7, "Name", acc, positions)
        // returns acc.ResultValue; id, name and p do not change it.
        return pbacc.ResultValue;
      }
      
      internal static readonly SuperCombiner.PageBindingSelector<c> Instance = new SuperCombiner.PageBindingSelector<c>();
    }
    
    /// <summary>
    /// Same shape as PagePropertyFolder, but the layout, actions, views and analysis-views
    /// accumulators use the page-extension types. The remaining two arguments are again the
    /// analysis-views accumulator and the code accumulator.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, FSharpOption<Folded<PageExtensionViews, Unit>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>> {
      [DebuggerNonUserCodeAttribute()]
      internal PageExtensionFolder(){
      }
      
      [DebuggerNonUserCodeAttribute()]
      public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>> Invoke(c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt){
        // Passes the optional accumulators through as given, so a None layout, actions or views
        // option stays None inside the step.
        return new SuperCombiner.PageExtensionFolderStep<c>(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
      }
      
      /// <summary>
      /// Shared per type argument c, like the other Instance fields; the folder itself carries no
      /// state.
      /// </summary>
      internal static readonly SuperCombiner.PageExtensionFolder<c> Instance = new SuperCombiner.PageExtensionFolder<c>();
    }
    
    /// <summary>
    /// Captured state for PageExtensionFolder, completed by a two-argument Invoke.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionFolderStep<c> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public SuperCombiner.PageExtensionFolder<c> Creator;
      
      public c ctx;
      
      public Folded<Property, Unit> pacc;
      
      public FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt;
      
      public FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt;
      
      public FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt;
      
      [DebuggerNonUserCodeAttribute()]
      internal PageExtensionFolderStep(SuperCombiner.PageExtensionFolder<c> creator, c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt){
        Creator = creator;
        this.ctx = ctx;
        this.pacc = pacc;
        this.pelaccOpt = pelaccOpt;
        this.peaaccOpt = peaaccOpt;
        this.pvaccOpt = pvaccOpt;
      }
      
      /// <summary>
      /// Returns the unit value (null) for any peavaccOpt and cacc.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, Unit>> peavaccOpt, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc){
        return null;
      }
    }
    
    
    /// <summary>
    /// Takes five arguments, including an object reference and the combined extension accumulator,
    /// and returns a one-argument function over source positions. Splitting off the positions
    /// argument is what makes a separate step class necessary.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionBinder<c> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
      [DebuggerNonUserCodeAttribute()]
      internal PageExtensionBinder(){
      }
      
      [DebuggerNonUserCodeAttribute()]
      public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc){
        // Each call captures its own id, name, oref and accumulator, so several bindings can be
        // pending at once.
        return new SuperCombiner.PageExtensionBinderStep<c>(this, ctx, id, name, oref, pebacc);
      }
      
      internal static readonly SuperCombiner.PageExtensionBinder<c> Instance = new SuperCombiner.PageExtensionBinder<c>();
    }
    
    /// <summary>
    /// Derives from plain FSharpFunc rather than OptimizedClosures because only a single argument
    /// remains to apply.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionBinderStep<c> : FSharpFunc<ImmutableArray<Position>, Unit> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public SuperCombiner.PageExtensionBinder<c> Creator;
      
      public c ctx;
      
      public int id;
      
      public string name;
      
      public ObjectReference oref;
      
      public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc;
      
      [DebuggerNonUserCodeAttribute()]
      internal PageExtensionBinderStep(SuperCombiner.PageExtensionBinder<c> creator, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc){
        Creator = creator;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.pebacc = pebacc;
      }
      
      public override Microsoft.FSharp.Core.Unit Invoke(ImmutableArray<Position> p){
        // Yields the captured accumulator's ResultValue whatever positions are passed. For
        // example, binder.Invoke(ctx, 3, "X", oref, acc).Invoke(p) returns acc.ResultValue.
        return pebacc.ResultValue;
      }
    }
    
    /// <summary>
    /// Like PageExtensionFolder, except the returned function takes only the analysis-views
    /// accumulator and stops there, with no code accumulator.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionAnalysisFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, FSharpOption<Folded<PageExtensionViews, Unit>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, Unit>> {
      [DebuggerNonUserCodeAttribute()]
      internal PageExtensionAnalysisFolder(){
      }
      
      [DebuggerNonUserCodeAttribute()]
      public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, Unit> Invoke(c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt){
        // The step is built with the plain FSharpFunc base, so it is applied with a single
        // argument.
        return new SuperCombiner.PageExtensionAnalysisFolderStep<c>(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
      }
      
      internal static readonly SuperCombiner.PageExtensionAnalysisFolder<c> Instance = new SuperCombiner.PageExtensionAnalysisFolder<c>();
    }
    
    /// <summary>
    /// Captured state for PageExtensionAnalysisFolder, completed by a single-argument Invoke.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionAnalysisFolderStep<c> : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, Unit>>, Unit> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public SuperCombiner.PageExtensionAnalysisFolder<c> Creator;
      
      public c ctx;
      
      public Folded<Property, Unit> pacc;
      
      public FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt;
      
      public FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt;
      
      public FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt;
      
      [DebuggerNonUserCodeAttribute()]
      internal PageExtensionAnalysisFolderStep(SuperCombiner.PageExtensionAnalysisFolder<c> creator, c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt){
        Creator = creator;
        this.ctx = ctx;
        this.pacc = pacc;
        this.pelaccOpt = pelaccOpt;
        this.peaaccOpt = peaaccOpt;
        this.pvaccOpt = pvaccOpt;
      }
      
      public override Microsoft.FSharp.Core.Unit Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, Unit>> avsaccOpt){
        // Forces pacc.ResultValue to be evaluated before unit is returned, so anything its getter
        // does, including throwing, happens at this point.
        _ = pacc.ResultValue;
        return null;
      }
    }
    
    
    /// <summary>
    /// Five-argument selector whose accumulator tuple has only the property and four optional
    /// extension parts. Unlike PageExtensionBinder's tuple, it has no code tuple, and it takes no
    /// id.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionSelector<c> : OptimizedClosures.FSharpFunc<c, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, Unit>, ImmutableArray<Position>, Unit> {
      [DebuggerNonUserCodeAttribute()]
      internal PageExtensionSelector(){
      }
      
      public override Microsoft.FSharp.Core.Unit Invoke(c ctx, string name, ObjectReference @ref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, Unit> cbacc, ImmutableArray<Position> p){
        // Returns cbacc.ResultValue directly; name, @ref and p are not read, so two calls
        // differing only in those arguments give the same result.
        return cbacc.ResultValue;
      }
      
      internal static readonly SuperCombiner.PageExtensionSelector<c> Instance = new SuperCombiner.PageExtensionSelector<c>();
    }
  }
}
