/*
 * Combines the sequences already computed for the children of page and page extension syntax nodes
 * into one sequence per node, so a fold over the syntax tree can produce a flat result. Each
 * combiner is an F# function object with a shared static instance, and takes a NodePath, other
 * syntax values and Folded accumulators whose Result sequences it either passes on unchanged or
 * joins with SeqModule.Append. Joining keeps the argument order, so earlier children's items come
 * first. Absent optional children arrive as null FSharpOption values and add nothing. Page bodies
 * take two calls: a binder captures five arguments in a continuation, and the continuation joins
 * them once it gets the identifier and positions.
 */
using System;
using System.Collections;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Semantics {
  #nullable enable

  public static partial class NodePathContextBuilder {
    /// <summary>
    /// Combines an action with its properties: the action accumulator's items come first, then the
    /// property items; the NodePath and identifier do not affect the result. Example: actions [x,
    /// y] and properties [z] give [x, y, z].
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendActionAndPropertyResults<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<r>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, IEnumerable<r>> {
      /// <summary>
      /// The class has no fields, so this one instance per element type r serves every caller.
      /// </summary>
      internal static readonly AppendActionAndPropertyResults<r> @ekj = new AppendActionAndPropertyResults<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AppendActionAndPropertyResults() { }

      /// <summary>
      /// SeqModule.Append is lazy, so neither input is enumerated here; each later enumeration of
      /// the result walks both inputs again.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier aaid, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<r>> paacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc) => SeqModule.Append<r>(paacc.Result, pacc.Result);
    }

    /// <summary>
    /// Combines a view: its property items, then its layout items when a layout is present. The
    /// identifier, NodePath and position array do not change the result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendViewResults<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      internal static readonly AppendViewResults<r> @ekk = new AppendViewResults<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AppendViewResults() { }

      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier vid, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> laccOpt, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
        {
          // The property part is always present and always comes first.
          IEnumerable<r> a = pacc.Result;
          // An F# None option is represented as null, so this test is how absence of a layout is
          // detected.
          if (laccOpt != null) {
            var c = laccOpt;
            // Example: properties [a] and a layout holding [b, c] give [a, b, c]; with no layout
            // only [a] is returned.
            return SeqModule.Append<r>(a, c.Value.Result);
          } else {
            // Without a layout the property sequence is returned as is, not wrapped in a new
            // append.
            return a;
          }
        }
      }
    }

    /// <summary>
    /// Joins the result for one view tuple with the result for a list of such tuples, with the
    /// single view's items first. Example: a single view giving [x] and a list giving [y, z]
    /// produce [x, y, z].
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendViewSequence<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>>, Vallavan.Folder.Folded<FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>>, IEnumerable<r>> {
      /// <summary>
      /// Shared stateless instance, like the other combiners' static fields.
      /// </summary>
      internal static readonly AppendViewSequence<r> @ekl = new AppendViewSequence<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AppendViewSequence() { }

      /// <summary>
      /// Both accumulators are required here, so there is no null check; the single-view result is
      /// always placed before the list result.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> pv1acc, Vallavan.Folder.Folded<FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>> pv2acc) => SeqModule.Append<r>(pv1acc.Result, pv2acc.Result);
    }

    /// <summary>
    /// Passes the action area's result through unchanged, ignoring the NodePath and the position
    /// array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PassActionsResult<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.PageActionArea, IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      internal static readonly PassActionsResult<r> @ekm = new PassActionsResult<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PassActionsResult() { }

      /// <summary>
      /// The same sequence object is returned, so callers see exactly what the action area fold
      /// produced.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.PageActionArea, IEnumerable<r>> paaacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) => paaacc.Result;
    }

    /// <summary>
    /// Passes the control area's result through unchanged; the position array is dropped.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PassLayoutResult<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.PageControlArea, IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      internal static readonly PassLayoutResult<r> @ekn = new PassLayoutResult<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PassLayoutResult() { }

      /// <summary>
      /// No copying or appending takes place; the returned sequence is the accumulator's own
      /// Result.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.PageControlArea, IEnumerable<r>> pcaacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) => pcaacc.Result;
    }

    /// <summary>
    /// Passes the result of a whole list of view tuples through unchanged, with no further joining.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PassViewsResult<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly PassViewsResult<r> @eko = new PassViewsResult<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PassViewsResult() { }

      /// <summary>
      /// Only the Result of pvlacc is used; the NodePath argument has no effect on the outcome.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>> pvlacc) => pvlacc.Result;
    }

    /// <summary>
    /// Binds a page body in two steps: this class takes the context and four accumulators and
    /// returns a function of two more arguments, which does the joining.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageBodyBinder<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageLayout, IEnumerable<r>>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageActions, IEnumerable<r>>>, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>>> {
      /// <summary>
      /// Shared instance; each call to Invoke still builds a new continuation holding that call's
      /// arguments.
      /// </summary>
      internal static readonly PageBodyBinder<r> @ekp = new PageBodyBinder<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PageBodyBinder() { }

      /// <summary>
      /// Takes the first five arguments and returns a PageBodyContinuation holding them, which waits for the
      /// identifier and positions before joining. The captured accumulators are read only when that
      /// function is invoked.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageLayout, IEnumerable<r>>> placc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageActions, IEnumerable<r>>> paacc, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc) => new PageBodyContinuation<r>(this, ctx, pacc, placc, paacc, cacc);
    }

    /// <summary>
    /// Closure created by PageBodyBinder. Its fields are public and set only in the constructor; Invoke reads
    /// them but never writes them.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageBodyContinuation<r> : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      public PageBodyBinder<r> outer;
      /// <summary>
      /// Stored with the other arguments.
      /// </summary>
      public SemanticAnalysis.NodePath ctx;
      /// <summary>
      /// Property accumulator; its items always start the joined result.
      /// </summary>
      public Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc;
      /// <summary>
      /// Layout accumulator, null when the page has no layout; when present, its items follow the
      /// properties.
      /// </summary>
      public FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageLayout, IEnumerable<r>>> placc;
      /// <summary>
      /// Actions accumulator, null when the page has no actions; when present, its items come
      /// before the declarations.
      /// </summary>
      public FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageActions, IEnumerable<r>>> paacc;
      /// <summary>
      /// Declarations accumulator; it is not optional and its items always end the joined result.
      /// </summary>
      public Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PageBodyContinuation(PageBodyBinder<r> a, SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageLayout, IEnumerable<r>>> placc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageActions, IEnumerable<r>>> paacc, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc)
      {
        // Each argument is stored in the field of the same name, with no copying or checks, so the
        // continuation refers to the same accumulators it was given.
        this.outer = a;
        this.ctx = ctx;
        this.pacc = pacc;
        this.placc = placc;
        this.paacc = paacc;
        this.cacc = cacc;
      }

      /// <summary>
      /// Joins in fixed order: properties, then layout if present, then actions if present, then
      /// the declarations accumulator. keywordId and p are taken but unused, so the result depends
      /// only on the fields captured by PageBodyBinder. Example: properties [a], no layout, actions [b],
      /// declarations [c] gives [a, b, c].
      /// </summary>
      public override IEnumerable<r> Invoke(Vallavan.Syntax.Identifier keywordId, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
      {
        {
          // Holds properties plus optional layout before the actions and declarations are joined
          // on.
          IEnumerable<r> a;
          {
            IEnumerable<r> b = pacc.Result;
            // Null here means the optional layout is None.
            if (placc != null) {
              var c = placc;
              // Layout items are added directly after the property items.
              a = SeqModule.Append<r>(b, c.Value.Result);
            } else {
              // No layout: the property sequence is used on its own.
              a = b;
            }
          }
          // The actions test comes after the layout step, so actions can never come before the
          // layout in the result.
          if (paacc != null) {
            var d = paacc;
            // Actions and declarations are appended to each other first and then to the front
            // part; the order of items is the same as appending each in turn.
            return SeqModule.Append<r>(a, SeqModule.Append<r>(d.Value.Result, cacc.Result));
          } else {
            // Example: properties [a], layout [b], no actions, declarations [c] give [a, b, c].
            return SeqModule.Append<r>(a, cacc.Result);
          }
        }
      }
    }

    /// <summary>
    /// Page extension counterpart of PageBodyBinder, using extension layout and extension actions
    /// accumulators in place of a page's layout and actions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageExtensionBodyBinder<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>>, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>>> {
      /// <summary>
      /// Stateless shared instance; per-call data lives in the continuations it creates.
      /// </summary>
      internal static readonly PageExtensionBodyBinder<r> @ekr = new PageExtensionBodyBinder<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PageExtensionBodyBinder() { }

      /// <summary>
      /// Page extension form of PageBodyBinder: captures the accumulators in a PageExtensionBodyContinuation, which joins them once
      /// given the identifier and positions.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc) => new PageExtensionBodyContinuation<r>(this, ctx, pacc, pelacc, peaacc, cacc);
    }

    /// <summary>
    /// Closure created by PageExtensionBodyBinder; it holds the accumulators captured for a page extension.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageExtensionBodyContinuation<r> : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      public PageExtensionBodyBinder<r> outer;
      /// <summary>
      /// Stored with the other arguments.
      /// </summary>
      public SemanticAnalysis.NodePath ctx;
      /// <summary>
      /// Property accumulator; always first in the joined result.
      /// </summary>
      public Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc;
      /// <summary>
      /// Extension layout accumulator, null when absent; otherwise its items come right after the
      /// properties.
      /// </summary>
      public FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc;
      /// <summary>
      /// Extension actions accumulator, null when absent; otherwise its items come right before the
      /// declarations.
      /// </summary>
      public FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc;
      /// <summary>
      /// Declarations accumulator; required and always appended last.
      /// </summary>
      public Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PageExtensionBodyContinuation(PageExtensionBodyBinder<r> a, SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc)
      {
        // The constructor only copies its arguments into fields; the joining is done later, in
        // Invoke.
        this.outer = a;
        this.ctx = ctx;
        this.pacc = pacc;
        this.pelacc = pelacc;
        this.peaacc = peaacc;
        this.cacc = cacc;
      }

      /// <summary>
      /// Same joining as PageBodyContinuation, for page extensions: properties, then extension layout, then
      /// extension actions, then declarations. Absent options add nothing; the declarations part is
      /// always appended.
      /// </summary>
      public override IEnumerable<r> Invoke(Vallavan.Syntax.Identifier keywordId, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
      {
        {
          // Properties plus the optional extension layout, built before the actions test.
          IEnumerable<r> a;
          {
            IEnumerable<r> b = pacc.Result;
            // A null option means the extension has no layout section.
            if (pelacc != null) {
              var c = pelacc;
              // Example: properties [a] and extension layout [b] make this front part [a, b].
              a = SeqModule.Append<r>(b, c.Value.Result);
            } else {
              // Without a layout the front part is just the property sequence.
              a = b;
            }
          }
          // A null option means the extension has no actions section, and only the declarations
          // are joined on.
          if (peaacc != null) {
            var d = peaacc;
            // Example: front part [a, b], actions [c], declarations [d] give [a, b, c, d].
            return SeqModule.Append<r>(a, SeqModule.Append<r>(d.Value.Result, cacc.Result));
          } else {
            // Example: front part [a], no actions, declarations [d] give [a, d].
            return SeqModule.Append<r>(a, cacc.Result);
          }
        }
      }
    }

    /// <summary>
    /// Passes a concrete control change's result through unchanged; the NodePath and position array
    /// play no part.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PassControlChangeResult<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteControlChange, IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      internal static readonly PassControlChangeResult<r> @ekt = new PassControlChangeResult<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PassControlChangeResult() { }

      /// <summary>
      /// Returns the accumulator's own sequence without appending anything to it.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteControlChange, IEnumerable<r>> cccacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) => cccacc.Result;
    }

    /// <summary>
    /// Combines an anchored control: items for the anchor identifier come first, then the control's
    /// items. The Positioning value is taken but does not change the order or content.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendAnchoredControlResults<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Positioning, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly AppendAnchoredControlResults<r> @eku = new AppendAnchoredControlResults<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AppendAnchoredControlResults() { }

      /// <summary>
      /// Example: anchor identifier gives [i] and control gives [c1, c2], result [i, c1, c2]; the
      /// same holds whatever the Positioning value is.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Positioning p, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<r>> pcacc) => SeqModule.Append<r>(aidacc.Result, pcacc.Result);
    }

    /// <summary>
    /// Combines a modify: the target identifier's items, then the property items.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendModifyResults<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly AppendModifyResults<r> @ekv = new AppendModifyResults<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AppendModifyResults() { }

      /// <summary>
      /// Both accumulators are required; an empty property result leaves only the identifier items.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc) => SeqModule.Append<r>(aidacc.Result, pacc.Result);
    }

    /// <summary>
    /// Combines a move: the anchor identifier's items come first, then the items for the list of
    /// moved identifiers. The Positioning value is not used.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendMoveResults<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Positioning, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly AppendMoveResults<r> @ekw = new AppendMoveResults<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AppendMoveResults() { }

      /// <summary>
      /// Example: anchor [a] and moved identifiers giving [m1, m2] produce [a, m1, m2].
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Positioning psng, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>> cidsacc) => SeqModule.Append<r>(aidacc.Result, cidsacc.Result);
    }

    [global::System.Serializable]
    internal sealed partial class PassInitialSequence<r> : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<r>> {
      /// <summary>
      /// Sequence carried by this function object; it is declared nullable, so any reader must
      /// allow for null.
      /// </summary>
      public IEnumerable<r>? initial;
    }
  }
}
