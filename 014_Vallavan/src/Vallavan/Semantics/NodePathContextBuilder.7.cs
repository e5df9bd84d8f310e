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
    [global::System.Serializable]
    internal sealed class bmu<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<r>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, IEnumerable<r>> {
      /// <summary>
      /// Every function here is a single shared instance per type argument, with no state of its
      /// own. Using it again allocates nothing new.
      /// </summary>
      internal static readonly bmu<r> @ekj = new bmu<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bmu() { }

      /// <summary>
      /// Action results are placed before property results, so a consumer reading the sequence sees
      /// an action's own findings first.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier aaid, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<r>> paacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc) => SeqModule.Append<r>(paacc.Result, pacc.Result);
    }

    [global::System.Serializable]
    internal sealed class bmv<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      internal static readonly bmv<r> @ekk = new bmv<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bmv() { }

      /// <summary>
      /// The extension layout is optional. With it, properties come first and the layout follows;
      /// without it only the property results are returned. The identifier, path and positions are
      /// ignored.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier vid, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> laccOpt, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
        {
          IEnumerable<r> a = pacc.Result;
          // A null value here is the F# None case; c.Value is only read after the null check.
          if (laccOpt != null) {
            var c = laccOpt;
            return SeqModule.Append<r>(a, c.Value.Result);
          } else {
            return a;
          }
        }
      }
    }

    [global::System.Serializable]
    internal sealed class bmw<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>>, Vallavan.Folder.Folded<FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly bmw<r> @ekl = new bmw<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bmw() { }

      /// <summary>
      /// Joins the head element's results with the results of the rest of the list, keeping source
      /// order across the whole list.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> pv1acc, Vallavan.Folder.Folded<FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>> pv2acc) => SeqModule.Append<r>(pv1acc.Result, pv2acc.Result);
    }

    [global::System.Serializable]
    internal sealed class bmx<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.PageActionArea, IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      internal static readonly bmx<r> @ekm = new bmx<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bmx() { }

      /// <summary>
      /// The action area's results pass through unchanged; the positions are not used.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.PageActionArea, IEnumerable<r>> paaacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) => paaacc.Result;
    }

    [global::System.Serializable]
    internal sealed class bmy<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.PageControlArea, IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      internal static readonly bmy<r> @ekn = new bmy<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bmy() { }

      /// <summary>
      /// The control area's results pass through unchanged.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.PageControlArea, IEnumerable<r>> pcaacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) => pcaacc.Result;
    }

    [global::System.Serializable]
    internal sealed class bmz<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly bmz<r> @eko = new bmz<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bmz() { }

      /// <summary>
      /// The list's accumulated results are returned as they are. Nothing is added for the
      /// enclosing node.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>> pvlacc) => pvlacc.Result;
    }

    [global::System.Serializable]
    internal sealed class bna<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageLayout, IEnumerable<r>>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageActions, IEnumerable<r>>>, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>>> {
      internal static readonly bna<r> @ekp = new bna<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bna() { }

      /// <summary>
      /// Takes the first five arguments and returns a bnb holding them, which waits for the
      /// identifier and positions before joining. The captured accumulators are read only when that
      /// function is invoked.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageLayout, IEnumerable<r>>> placc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageActions, IEnumerable<r>>> paacc, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc) => new bnb<r>(this, ctx, pacc, placc, paacc, cacc);
    }

    /// <summary>
    /// Closure created by bna. Its fields are public and set only in the constructor; Invoke reads
    /// them but never writes them.
    /// </summary>
    [global::System.Serializable]
    internal sealed class bnb<r> : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      public bna<r> outer;
      public SemanticAnalysis.NodePath ctx;
      public Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc;
      public FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageLayout, IEnumerable<r>>> placc;
      public FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageActions, IEnumerable<r>>> paacc;
      public Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bnb(bna<r> a, SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageLayout, IEnumerable<r>>> placc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageActions, IEnumerable<r>>> paacc, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc)
      {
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
      /// only on the fields captured by bna. Example: properties [a], no layout, actions [b],
      /// declarations [c] gives [a, b, c].
      /// </summary>
      public override IEnumerable<r> Invoke(Vallavan.Syntax.Identifier keywordId, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
      {
        {
          IEnumerable<r> a;
          {
            IEnumerable<r> b = pacc.Result;
            // A null option is the F# None case, so a missing layout adds nothing rather than an
            // empty part.
            if (placc != null) {
              var c = placc;
              a = SeqModule.Append<r>(b, c.Value.Result);
            } else {
              a = b;
            }
          }
          if (paacc != null) {
            var d = paacc;
            // Actions come before declarations and both follow the properties and layout part, so
            // anything relying on the order of the sequence sees page parts before code
            // declarations.
            return SeqModule.Append<r>(a, SeqModule.Append<r>(d.Value.Result, cacc.Result));
          } else {
            return SeqModule.Append<r>(a, cacc.Result);
          }
        }
      }
    }

    [global::System.Serializable]
    internal sealed class bnc<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>>, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>>> {
      internal static readonly bnc<r> @ekr = new bnc<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bnc() { }

      /// <summary>
      /// Page extension form of bna: captures the accumulators in a bnd, which joins them once
      /// given the identifier and positions.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc) => new bnd<r>(this, ctx, pacc, pelacc, peaacc, cacc);
    }

    /// <summary>
    /// Closure created by bnc; it holds the accumulators captured for a page extension.
    /// </summary>
    [global::System.Serializable]
    internal sealed class bnd<r> : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      public bnc<r> outer;
      public SemanticAnalysis.NodePath ctx;
      public Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc;
      public FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc;
      public FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc;
      public Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bnd(bnc<r> a, SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc, Vallavan.Folder.Folded<global::System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc)
      {
        this.outer = a;
        this.ctx = ctx;
        this.pacc = pacc;
        this.pelacc = pelacc;
        this.peaacc = peaacc;
        this.cacc = cacc;
      }

      /// <summary>
      /// Same joining as bnb, for page extensions: properties, then extension layout, then
      /// extension actions, then declarations. Absent options add nothing; the declarations part is
      /// always appended.
      /// </summary>
      public override IEnumerable<r> Invoke(Vallavan.Syntax.Identifier keywordId, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
      {
        {
          IEnumerable<r> a;
          {
            IEnumerable<r> b = pacc.Result;
            if (pelacc != null) {
              var c = pelacc;
              a = SeqModule.Append<r>(b, c.Value.Result);
            } else {
              a = b;
            }
          }
          // An absent actions part still appends the declarations, so declarations are never
          // dropped.
          if (peaacc != null) {
            var d = peaacc;
            return SeqModule.Append<r>(a, SeqModule.Append<r>(d.Value.Result, cacc.Result));
          } else {
            return SeqModule.Append<r>(a, cacc.Result);
          }
        }
      }
    }

    [global::System.Serializable]
    internal sealed class bne<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteControlChange, IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>> {
      internal static readonly bne<r> @ekt = new bne<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bne() { }

      /// <summary>
      /// The change's results pass through; the positions do not affect the output.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteControlChange, IEnumerable<r>> cccacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) => cccacc.Result;
    }

    [global::System.Serializable]
    internal sealed class bnf<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Positioning, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly bnf<r> @eku = new bnf<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bnf() { }

      /// <summary>
      /// The identifier's results come before the control's results. The positioning value is
      /// ignored.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Positioning p, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<r>> pcacc) => SeqModule.Append<r>(aidacc.Result, pcacc.Result);
    }

    [global::System.Serializable]
    internal sealed class bng<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly bng<r> @ekv = new bng<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bng() { }

      /// <summary>
      /// The identifier's results come first and the property results follow.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc) => SeqModule.Append<r>(aidacc.Result, pacc.Result);
    }

    [global::System.Serializable]
    internal sealed class bnh<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Positioning, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>>, IEnumerable<r>> {
      internal static readonly bnh<r> @ekw = new bnh<r>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal bnh() { }

      /// <summary>
      /// The anchor identifier's results precede those of the identifier list. The positioning is
      /// not used.
      /// </summary>
      public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Positioning psng, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>> cidsacc) => SeqModule.Append<r>(aidacc.Result, cidsacc.Result);
    }

    [global::System.Serializable]
    internal sealed partial class bni<r> : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<r>> {
      /// <summary>
      /// May be null, as the nullable annotation allows.
      /// </summary>
      public IEnumerable<r>? initial;
    }
  }
}
