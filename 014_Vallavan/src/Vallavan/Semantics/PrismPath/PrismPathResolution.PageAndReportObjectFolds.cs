/*
 * Supplies the callbacks that a fold over interface, page, page-extension, page-customization and
 * report declarations calls once each part of such a declaration has been folded, and each chain
 * of calls ends in F# unit. Each handler is a stateless class derived from an F# multi-argument
 * closure base and is used through one shared static instance. Handlers that take every argument
 * in one call return the Result of their body fold directly or return unit. Where a declaration
 * has more parts than one call takes, the handler returns a step object that copies the arguments
 * it was given into public fields and finishes when the remaining argument is applied, so
 * arguments must be supplied in the declared order.
 */
using System;
using System.Diagnostics;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;
namespace Vallavan.Semantics.PrismPath
{
    public static partial class PrismPathResolution 
    {
        internal sealed partial class InterfaceHandler 
          : OptimizedClosures.FSharpFunc<
              NodePath, 
              string, 
              FSharpList<ObjectReference>, Folder.Folded<Tuple<
                Property, 
                ProcedureDeclaration>, 
                Unit>, 
              ImmutableArray<Position>, 
              Unit> 
        {
            /// <summary>
            /// Called with all five arguments at once through the optimized closure base. The
            /// result comes only from the interface body's fold; the context, the extends string,
            /// the name list and the positions do not change it.
            /// </summary>
            public override
            Unit
            Invoke
            (
              NodePath ctx, 
              string extends, 
              FSharpList<ObjectReference> name, 
              Folder.Folded<Tuple<
                Property, 
                ProcedureDeclaration>, 
                Microsoft.FSharp.Core.Unit> ibacc, 
              ImmutableArray<Position> p
            ) 
            {
                // Returns the body fold's Unit result unchanged.
                return ibacc.Result;
            }
            
            /// <summary>
            /// Single shared instance; the class holds no fields, so repeated or concurrent use
            /// shares no per-call state.
            /// </summary>
            internal static readonly PrismPathResolution.InterfaceHandler ctl = 
              new PrismPathResolution.InterfaceHandler();
        }
        
        /// <summary>
        /// Takes a page body in two stages: first the context, the property fold and the three
        /// optional layout, actions and views folds, then, in a second call, the fold over the code
        /// section of variables, procedures, events and positions. The first stage returns a new
        /// PageBodyCodeStep on every call, so one handler instance can serve many pages.
        /// </summary>
        [Serializable]
        internal sealed class PageBodyHandler 
          : OptimizedClosures.FSharpFunc<
              NodePath, 
              Folder.Folded<Property, Microsoft.FSharp.Core.Unit>, 
              Microsoft.FSharp.Core.FSharpOption<
                Folder.Folded<
                  PageLayout, 
                  Microsoft.FSharp.Core.Unit>>, 
              Microsoft.FSharp.Core.FSharpOption<
                Folder.Folded<
                  PageActions, 
                  Microsoft.FSharp.Core.Unit>>, 
              Microsoft.FSharp.Core.FSharpOption<
                Folder.Folded<
                  PageViews, 
                  Microsoft.FSharp.Core.Unit>>, 
              FSharpFunc<
                Folder.Folded<
                  Tuple<
                    FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    ImmutableArray<Position>>, 
                  Unit>, 
                Unit>> 
        {
            /// <summary>
            /// Internal constructor; code outside the assembly reaches this handler only through
            /// the shared ctm instance.
            /// </summary>
            [DebuggerNonUserCode]
            internal PageBodyHandler()
            {
            }
            
            /// <summary>
            /// A caller that applies fewer than five arguments goes through the closure base, which
            /// collects them before calling this override. For example, ctm.Invoke(ctx, pacc, null,
            /// null, null) passes None for all three sections, and the step it yields holds None in
            /// placc, paacc and pvacc.
            /// </summary>
            [DebuggerNonUserCode]
            public override
            FSharpFunc<
              Folder.Folded<
                Tuple<
                  FSharpList<VariableDeclarations>, 
                  ProcedureDeclaration, 
                  EventDeclaration, 
                  ImmutableArray<Position>>, 
                Unit>, 
              Unit>
            Invoke
            (
              NodePath ctx, 
              Folder.Folded<Property, Unit> pacc, 
              FSharpOption<Folder.Folded<PageLayout, Unit>> placc, 
              FSharpOption<Folder.Folded<PageActions, Unit>> paacc, 
              FSharpOption<Folder.Folded<PageViews, Unit>> pvacc
            ) 
            {
                // The first five arguments are captured in a PageBodyCodeStep, which is returned to wait for the
                // remaining fold. None of these captured values are read when that fold arrives.
                return new PrismPathResolution.PageBodyCodeStep
                (
                    this, ctx, pacc, placc, paacc, pvacc
                );
            }
            
            /// <summary>
            /// Shared stateless instance. Only the PageBodyCodeStep objects it returns carry per-call state.
            /// </summary>
            internal static readonly PageBodyHandler ctm = new PageBodyHandler();
        }
        
        /// <summary>
        /// Second stage of a page body. It holds the five values given to PageBodyHandler and waits
        /// for the code-section fold, and its constructor fills the fields from exactly one call to
        /// PageBodyHandler.Invoke.
        /// </summary>
        [Serializable]
        internal sealed class PageBodyCodeStep 
          : FSharpFunc<
              Folder.Folded<
                Tuple<
                  FSharpList<VariableDeclarations>, 
                  ProcedureDeclaration, 
                  EventDeclaration, 
                  ImmutableArray<Position>>, 
                Unit>, 
              Unit> 
        {
            /// <summary>
            /// Hidden from the debugger view because it only points back to the shared stateless
            /// PageBodyHandler.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrismPathResolution.PageBodyHandler ctn;
            
            /// <summary>
            /// Context path passed to PageBodyHandler.Invoke.
            /// </summary>
            public NodePath ctx;

            /// <summary>
            /// Fold over the page's properties. Unlike the three parts that follow, it is not
            /// wrapped in an option.
            /// </summary>
            public Folder.Folded<Property, Unit> pacc;

            /// <summary>
            /// Layout fold, or None. An FSharpOption None is null at runtime, so code reading this
            /// field must check for null before calling instance members on it.
            /// </summary>
            public FSharpOption<Folder.Folded<PageLayout, Unit>> placc;

            /// <summary>
            /// Actions fold, optional in the same way as placc.
            /// </summary>
            public
            FSharpOption<Folder.Folded<PageActions, Microsoft.FSharp.Core.Unit>> paacc;

            /// <summary>
            /// Views fold, optional in the same way as placc.
            /// </summary>
            public
            FSharpOption<Folder.Folded<PageViews, Microsoft.FSharp.Core.Unit>> pvacc;
            
            /// <summary>
            /// Stores each argument in the matching field without checks, so null options are kept
            /// as None.
            /// </summary>
            [DebuggerNonUserCode]
            internal PageBodyCodeStep
            (
              PrismPathResolution.PageBodyHandler a, 
              NodePath ctx, 
              Folder.Folded<Property, Unit> pacc, 
              FSharpOption<Folder.Folded<PageLayout, Unit>> placc, 
              FSharpOption<Folder.Folded<PageActions, Unit>> paacc, 
              FSharpOption<Folder.Folded<PageViews, Unit>> pvacc
            )
            {
                // ctn keeps a reference to the creating PageBodyHandler instance. Since PageBodyHandler has no fields, this
                // adds no extra state.
                ctn = a;
                // The this. prefix is needed because the parameters share the fields' names.
                // Without it each parameter would be assigned to itself and the fields would keep
                // their default values.
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
            }
            
            /// <summary>
            /// Final call of the six-argument chain that starts at PageBodyHandler, applied with
            /// the fold over the page's code section.
            /// </summary>
            public override
            Unit 
            Invoke(Folder.Folded<Tuple<
              FSharpList<VariableDeclarations>, 
              ProcedureDeclaration, 
              EventDeclaration, 
              ImmutableArray<Position>>, Unit> cacc) 
            {
                // F# represents unit as null at runtime, so returning null here is the unit value
                // and not a missing result.
                return null;
            }
        }
        
        /// <summary>
        /// Handles a whole page declaration in one call: context, numeric id, name, the fold over
        /// the page body and positions. All five arguments fit the closure base, so no step object
        /// is needed.
        /// </summary>
        [Serializable]
        internal sealed class PageHandler 
          : OptimizedClosures.FSharpFunc<
              NodePath, 
              int, 
              string, 
              Folder.Folded<
                Tuple<
                  Property, 
                  FSharpOption<PageLayout>, 
                  FSharpOption<PageActions>, 
                  FSharpOption<PageViews>, 
                  Tuple<
                    FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    ImmutableArray<Position>>>, 
                Unit>, 
              ImmutableArray<Position>, 
              Unit> 
        {
            [DebuggerNonUserCode]
            internal PageHandler()
            {
            }
            
            /// <summary>
            /// The body fold's element tuple bundles properties, the three optional page sections
            /// and the code-section tuple. These match the parts that PageBodyHandler and
            /// PageBodyCodeStep receive separately.
            /// </summary>
            public override
            Unit
            Invoke
            (
              NodePath ctx, 
              int id, 
              string name, 
              Folder.Folded<
                Tuple<
                  Property, 
                  FSharpOption<PageLayout>, 
                  FSharpOption<PageActions>, 
                  FSharpOption<PageViews>, 
                  Tuple<
                    FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    ImmutableArray<Position>>>, 
                Unit> pbacc, 
              ImmutableArray<Position> p
            )
            {
                // The page's result is the body fold's Result, returned as is.
                return pbacc.Result;
            }
            
            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly PageHandler cto = new PageHandler();
        }
        
        /// <summary>
        /// Page-extension counterpart of PageBodyHandler. It has the same two-stage shape, takes
        /// extension layout, actions and views folds in place of the page ones, and takes the same
        /// code-section fold as its second-stage argument.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionBodyHandler 
          : OptimizedClosures.FSharpFunc<
              NodePath, 
              Folder.Folded<Property, Unit>, 
              FSharpOption<Folder.Folded<PageExtensionLayout, Unit>>, 
              FSharpOption<Folder.Folded<PageExtensionActions, Unit>>,
              FSharpOption<Folder.Folded<PageExtensionViews, Unit>>, 
              FSharpFunc<
                Folder.Folded<
                  Tuple<
                    FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    ImmutableArray<Position>>, 
                  Unit>, 
                Unit>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionBodyHandler()
            {
            }

            /// <summary>
            /// Returns a new step on every call, so two extension bodies folded in turn never share
            /// captured folds.
            /// </summary>
            [DebuggerNonUserCode]
            public override
            FSharpFunc<
              Folder.Folded<
                Tuple<
                  FSharpList<VariableDeclarations>, 
                  ProcedureDeclaration, 
                  EventDeclaration, 
                  ImmutableArray<Position>>, 
                Unit>, 
              Unit>
            Invoke
            (
              NodePath ctx, 
              Folder.Folded<Property, Unit> pacc, 
              FSharpOption<Folder.Folded<PageExtensionLayout, Unit>> pelaccOpt, 
              FSharpOption<Folder.Folded<PageExtensionActions, Unit>> peaaccOpt, 
              FSharpOption<Folder.Folded<PageExtensionViews, Unit>> pvaccOpt
            ) 
            {
                // The page-extension parts are captured in a PageExtensionBodyCodeStep, which waits for the remaining
                // fold. Each optional part may be None when the extension lacks that section, and
                // it is stored as given.
                return
                    new PrismPathResolution.PageExtensionBodyCodeStep
                    (
                      this, 
                      ctx, 
                      pacc, 
                      pelaccOpt, 
                      peaaccOpt, 
                      pvaccOpt
                    );
            }
            
            /// <summary>
            /// Shared stateless instance. Per-call state lives only in the PageExtensionBodyCodeStep objects it returns.
            /// </summary>
            internal static readonly PageExtensionBodyHandler ctp = new PageExtensionBodyHandler();
        }
        
        /// <summary>
        /// Second stage of a page-extension body. Its fields mirror PageBodyCodeStep one for one,
        /// using the extension section types.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionBodyCodeStep 
          : FSharpFunc<
              Folder.Folded<
                Tuple<
                  FSharpList<VariableDeclarations>, 
                  ProcedureDeclaration, 
                  EventDeclaration, 
                  ImmutableArray<Position>>, 
                Unit>, 
              Unit> 
        {
            /// <summary>
            /// Hidden in debugger variable windows, so inspecting a step shows only the captured
            /// call arguments.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrismPathResolution.PageExtensionBodyHandler ctq;
            
            /// <summary>
            /// Context path passed to PageExtensionBodyHandler.Invoke.
            /// </summary>
            public NodePath ctx;

            /// <summary>
            /// Property fold. It is not optional, unlike the three fields after it.
            /// </summary>
            public Folder.Folded<Property, Unit> pacc;

            /// <summary>
            /// Extension layout fold, or None, which is null at runtime like the other two optional
            /// fields.
            /// </summary>
            public FSharpOption<Folder.Folded<PageExtensionLayout, Unit>> pelaccOpt;

            /// <summary>
            /// Extension actions fold, or None.
            /// </summary>
            public
            FSharpOption<Folder.Folded<PageExtensionActions, Unit>> peaaccOpt;
            
            /// <summary>
            /// Extension views fold, or None.
            /// </summary>
            public
            FSharpOption<Folder.Folded<PageExtensionViews, Unit>> pvaccOpt;
            
            /// <summary>
            /// Stores the arguments unchanged. Like PageBodyCodeStep, it relies on the this. prefix
            /// to tell the fields from the parameters of the same name.
            /// </summary>
            [DebuggerNonUserCode]
            internal PageExtensionBodyCodeStep
            (
              PrismPathResolution.PageExtensionBodyHandler a, 
              NodePath ctx, 
              Folder.Folded<Property, Unit> pacc, 
              FSharpOption<Folder.Folded<PageExtensionLayout, Unit>> pelaccOpt, 
              FSharpOption<Folder.Folded<PageExtensionActions, Unit>> peaaccOpt, 
              FSharpOption<Folder.Folded<PageExtensionViews, Unit>> pvaccOpt
            )
            {
                // ctq points back to the shared PageExtensionBodyHandler instance, which holds no state of its own.
                ctq = a;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }
            
            /// <summary>
            /// Final call of the six-argument page-extension body chain. It returns unit and takes
            /// nothing from cacc.
            /// </summary>
            public override
            Unit 
            Invoke(Folder.Folded<Tuple<
              FSharpList<VariableDeclarations>, 
              ProcedureDeclaration, 
              EventDeclaration, 
              ImmutableArray<Position>>, Unit> cacc) 
            {
                // Null is F#'s unit value, as in PageBodyCodeStep.Invoke.
                return null;
            }
        }
        
        /// <summary>
        /// Handles a page extension declaration. The context, id, name, the reference to the
        /// extended object and the body fold come in one call, and the positions come in a further
        /// call. That makes six arguments, one more than the five the closure base accepts at once,
        /// so the last one is taken by PageExtensionHandlerAtPositions.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionHandler : 
        OptimizedClosures.FSharpFunc<
          NodePath, 
          int, 
          string, 
          ObjectReference, 
          Folder.Folded<
            Tuple<
              Property, 
              FSharpOption<PageExtensionLayout>, 
              FSharpOption<PageExtensionActions>, 
              FSharpOption<PageExtensionViews>, 
              Tuple<
                FSharpList<VariableDeclarations>, 
                ProcedureDeclaration, 
                EventDeclaration, 
                ImmutableArray<Position>>>, 
            Unit>, 
          FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            [DebuggerNonUserCode]
            internal PageExtensionHandler()
            {
            }

            /// <summary>
            /// The body fold here bundles the extension sections as plain options of
            /// PageExtensionLayout, PageExtensionActions and PageExtensionViews, and any of them
            /// may be None.
            /// </summary>
            [DebuggerNonUserCode]
            public override
            FSharpFunc<ImmutableArray<Position>, Unit>
            Invoke
            (
              NodePath ctx, 
              int id, 
              string name, 
              ObjectReference oref, 
              Folder.Folded<
                Tuple<
                  Property, 
                  FSharpOption<PageExtensionLayout>, 
                  FSharpOption<PageExtensionActions>, 
                  FSharpOption<PageExtensionViews>, 
                  Tuple<
                    FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    ImmutableArray<Position>>>, 
                Unit> pebacc
            ) 
            {
                // Five of the six arguments are captured in a PageExtensionHandlerAtPositions. The positions arrive as a
                // separate call, so this step returns a one-argument function.
                return new PrismPathResolution.PageExtensionHandlerAtPositions(this, ctx, id, name, oref, pebacc);
            }
            
            /// <summary>
            /// Shared stateless instance. Each call produces a fresh PageExtensionHandlerAtPositions.
            /// </summary>
            internal static readonly PageExtensionHandler ctr = new PageExtensionHandler();
        }
        
        /// <summary>
        /// Last stage of a page extension. It keeps the five values given to PageExtensionHandler
        /// and finishes when the positions array is applied.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionHandlerAtPositions 
          : FSharpFunc<ImmutableArray<Position>, Unit> 
        {
            /// <summary>
            /// Hidden from debugger views; points back to the shared stateless handler.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PrismPathResolution.PageExtensionHandler cts;
            
            /// <summary>
            /// Context path passed to PageExtensionHandler.Invoke.
            /// </summary>
            public NodePath ctx;

            /// <summary>
            /// Numeric id as passed in, stored without range checks, so zero or negative values are
            /// kept as given.
            /// </summary>
            public int id;

            /// <summary>
            /// Name as passed in; the constructor does not check it, so a null name is stored as
            /// null.
            /// </summary>
            public string name;

            /// <summary>
            /// Object reference as received from PageExtensionHandler.Invoke.
            /// </summary>
            public ObjectReference oref;

            /// <summary>
            /// Fold over the extension body; its Result becomes the value of Invoke.
            /// </summary>
            public
            Folder.Folded<
              Tuple<
                Property, 
                FSharpOption<PageExtensionLayout>, 
                FSharpOption<PageExtensionActions>, 
                FSharpOption<PageExtensionViews>, 
                Tuple<
                  FSharpList<VariableDeclarations>, 
                  ProcedureDeclaration, 
                  EventDeclaration, 
                  ImmutableArray<Position>>>, 
              Unit> 
            pebacc;
            
            /// <summary>
            /// Copies the call arguments into the fields with no validation.
            /// </summary>
            [DebuggerNonUserCode]
            internal PageExtensionHandlerAtPositions
            (
              PrismPathResolution.PageExtensionHandler a, 
              NodePath ctx, 
              int id, 
              string name, 
              ObjectReference oref, 
              Folder.Folded<
                Tuple<
                  Property, 
                  FSharpOption<PageExtensionLayout>, 
                  FSharpOption<PageExtensionActions>, 
                  FSharpOption<PageExtensionViews>, 
                  Tuple<
                    FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    ImmutableArray<Position>>>, 
                Unit> pebacc
            )
            {
                // cts points back to the shared PageExtensionHandler instance, so only the call arguments add state.
                cts = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }
            
            /// <summary>
            /// Finishing call of the page-extension chain, applied with the positions array.
            /// </summary>
            public override
            Unit 
            Invoke(ImmutableArray<Position> p) 
            {
                // Returns the body fold's Result, the same way PageHandler does for pages.
                return pebacc.Result;
            }
        }
        
        /// <summary>
        /// Handles a page customization body in one five-argument call. It takes the same section
        /// folds as a page extension body but no code-section fold, so no step object is needed.
        /// </summary>
        [Serializable]
        internal sealed class PageCustomizationBodyHandler 
          : OptimizedClosures.FSharpFunc<
              NodePath, 
              Folder.Folded<Property, Unit>, 
              FSharpOption<Folder.Folded<PageExtensionLayout, Unit>>, 
              FSharpOption<Folder.Folded<PageExtensionActions, Unit>>, 
              FSharpOption<Folder.Folded<PageExtensionViews, Unit>>, 
              Unit> 
        {
            [DebuggerNonUserCode]
            internal PageCustomizationBodyHandler()
            {
            }
            
            /// <summary>
            /// Only the property fold is read; the optional layout, actions and views folds are
            /// passed in but not consulted.
            /// </summary>
            public override
            Unit
            Invoke
            (
              NodePath ctx, 
              Folder.Folded<Property, Unit> pacc, 
              FSharpOption<Folder.Folded<PageExtensionLayout, Unit>> pelaccOpt, 
              FSharpOption<Folder.Folded<PageExtensionActions, Unit>> peaaccOpt, 
              FSharpOption<Folder.Folded<PageExtensionViews, Unit>> pvaccOpt
            )
            {
                // The property fold's Result is taken first.
                Unit pbresult = pacc.Result;
                // Returns null, which is F#'s unit value, the same value pbresult holds by its
                // type.
                return null;
            }
            
            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly PageCustomizationBodyHandler ctt = new PageCustomizationBodyHandler();
        }
        
        /// <summary>
        /// Handles a whole page customization: context, name, the reference to the customized
        /// object, the body fold and positions, all in one call. Its body fold tuple has no
        /// code-section element, which matches PageCustomizationBodyHandler.
        /// </summary>
        [Serializable]
        internal sealed class PageCustomizationHandler 
          : OptimizedClosures.FSharpFunc<
              NodePath, 
              string, 
              ObjectReference, 
              Folder.Folded<
                Tuple<
                  Property, 
                  FSharpOption<PageExtensionLayout>, 
                  FSharpOption<PageExtensionActions>, 
                  FSharpOption<PageExtensionViews>>, 
                Unit>, 
              ImmutableArray<Position>, 
              Unit> 
        {
            [DebuggerNonUserCode]
            internal PageCustomizationHandler()
            {
            }
            
            public override
            Unit
            Invoke
            (
              NodePath ctx, 
              string name, 
              ObjectReference @ref, 
              Folder.Folded<
                Tuple<
                  Property, 
                  FSharpOption<PageExtensionLayout>, 
                  FSharpOption<PageExtensionActions>, 
                  FSharpOption<PageExtensionViews>>, 
                Unit> cbacc, 
              ImmutableArray<Position> p
            )
            {
                // The result is taken from the body fold, as in PageHandler.
                return cbacc.Result;
            }
            
            /// <summary>
            /// Shared stateless instance.
            /// </summary>
            internal static readonly PageCustomizationHandler ctu = new PageCustomizationHandler();
        }
        
        /// <summary>
        /// Handles a report body in three curried stages. The first five arguments are the context,
        /// the property fold and the optional dataset, request-page and rendering folds; the labels
        /// fold and then the code-section fold follow. The request-page fold's element tuple
        /// carries properties, optional layout and actions, the code-section tuple, an identifier
        /// and positions.
        /// </summary>
        [Serializable]
        internal sealed class ReportBodyHandler
          : OptimizedClosures.FSharpFunc<
              NodePath, 
              Folder.Folded<Property, Unit>, 
              FSharpOption<Folder.Folded<DataSet, Unit>>, 
              FSharpOption<Folder.Folded<Tuple<
                Property, 
                FSharpOption<PageLayout>, 
                FSharpOption<PageActions>,
                Tuple<
                  FSharpList<VariableDeclarations>, 
                  ProcedureDeclaration, 
                  EventDeclaration, 
                  ImmutableArray<Position>>, 
                Identifier, 
                ImmutableArray<Position>>, 
              Unit>>, 
              FSharpOption<
                Folder.Folded<Rendering, Microsoft.FSharp.Core.Unit>>, 
              FSharpFunc<
                FSharpOption<Folder.Folded<Labels, Microsoft.FSharp.Core.Unit>>, 
                FSharpFunc<
                  Folder.Folded<
                    Tuple<
                      FSharpList<VariableDeclarations>, 
                      ProcedureDeclaration, 
                      EventDeclaration, 
                      ImmutableArray<Position>>, 
                    Unit>, 
                  Unit>>> 
        {
            [DebuggerNonUserCode]
            internal ReportBodyHandler()
            {
            }

            /// <summary>
            /// Every call returns a new ReportBodyPartsStep. Even when all three options are None,
            /// the step is still created, and the labels call and the code-section call are still
            /// needed before unit comes back.
            /// </summary>
            [DebuggerNonUserCode]
            public override
            FSharpFunc<
              FSharpOption<Folder.Folded<Labels, Microsoft.FSharp.Core.Unit>>, 
              FSharpFunc<
                Folder.Folded<
                  Tuple<
                    FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    ImmutableArray<Position>>, 
                  Unit>, 
                Unit>>
            Invoke
            (
              NodePath ctx, 
              Folder.Folded<Property, Unit> pacc, 
              FSharpOption<Folder.Folded<DataSet, Unit>> dsacc, 
              FSharpOption<Folder.Folded<Tuple<
                Property, 
                FSharpOption<PageLayout>, 
                FSharpOption<PageActions>, 
                Tuple<
                  FSharpList<VariableDeclarations>, 
                  ProcedureDeclaration, 
                  EventDeclaration, 
                  ImmutableArray<Position>>, 
                Identifier, 
                ImmutableArray<Position>>, 
              Unit>> rpacc, 
              FSharpOption<
                Folder.Folded<Rendering, Microsoft.FSharp.Core.Unit>> reacc
            ) 
            {
                // The report parts are captured in a ReportBodyPartsStep, which takes the labels fold and then the
                // code fold as two further single-argument calls. The dataset, request page and
                // rendering folds are each optional and are passed through as given.
                return new PrismPathResolution.ReportBodyPartsStep(this, ctx, pacc, dsacc, rpacc, reacc);
            }
            
            /// <summary>
            /// Shared stateless instance. The per-call state lives in the ReportBodyPartsStep objects it creates.
            /// </summary>
            internal static readonly ReportBodyHandler ctv = new ReportBodyHandler();
        }
    }
}
