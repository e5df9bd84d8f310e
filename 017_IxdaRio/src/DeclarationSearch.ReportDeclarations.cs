/*
 * Builds the flat sequence of semantic links for a report, or a report extension, out of link
 * sequences already produced by folding each of its parts. The folder classes are curried F#
 * function objects. ReportExtensionBodyFolder takes the context, the property links and the
 * optional dataset, page-part and rendering results, and returns a ReportExtensionBodyLinks
 * closure that holds them. That closure is then called with the optional labels result and the
 * code result, and joins all six into one sequence in a fixed order. ReportBodyLinks performs the
 * same join for plain report bodies, and ReportFolder simply passes through the links already
 * gathered for the report body.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace IxdaRio
{
  public static partial class DeclarationSearch
  {
    internal sealed partial class ReportBodyLinks : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>, IEnumerable<SemanticAnalysis.Link>>
    {
      /// <summary>
      /// Joins the links in this order: properties, datasets, the page part, rendering, labels, and
      /// finally code. An F# None option is represented as null, so each null check skips that part
      /// and carries the sequence built so far forward unchanged. Seq.append is lazy, so nothing
      /// here enumerates the parts; enumeration happens only when the caller reads the result.
      /// Example: properties [a], no dataset, page part [b, c], no rendering, labels [d], code [e]
      /// gives a, b, c, d, e.
      /// </summary>
      public override IEnumerable<SemanticAnalysis.Link> Invoke(FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>> cacc)
      {
        IEnumerable<SemanticAnalysis.Link> lss;
        IEnumerable<SemanticAnalysis.Link> pas;
        IEnumerable<SemanticAnalysis.Link> das;
        IEnumerable<SemanticAnalysis.Link> ras;
        FSharpOption<Folded<DataSet, IEnumerable<SemanticAnalysis.Link>>> fSharpOption;
        Folded<DataSet, IEnumerable<SemanticAnalysis.Link>> value;
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> fSharpOption1;
        Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>> folded;
        FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> fSharpOption2;
        Folded<Rendering, IEnumerable<SemanticAnalysis.Link>> folded1;
        FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>> fSharpOption3;
        Folded<Labels, IEnumerable<SemanticAnalysis.Link>> folded2;
        // Copies the captured instance values into locals. The context is read but does not change
        // which links are produced.
        SemanticAnalysis.NodePath nodePath = this.ctx;
        Folded<Property, IEnumerable<SemanticAnalysis.Link>> folded3 = this.pacc;
        FSharpOption<Folded<DataSet, IEnumerable<SemanticAnalysis.Link>>> fSharpOption4 = this.dsacc;
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> fSharpOption5 = this.rpacc;
        FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> fSharpOption6 = this.reacc;
        // Property links are not optional and always come first; every later part is appended
        // after them.
        IEnumerable<SemanticAnalysis.Link> result = folded3.Result;
        // With no dataset, lss is just the property links. Otherwise the dataset links are
        // appended to them.
        if (fSharpOption4 == null)
        {
          lss = result;
        }
        else
        {
          FSharpOption<Folded<DataSet, IEnumerable<SemanticAnalysis.Link>>> value1 = fSharpOption4;
          IEnumerable<SemanticAnalysis.Link> links = result;
          value = value1.Value;
          lss = Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links, value.Result);
        }
        // The page-part result is optional. When it is present, its links follow the property and
        // dataset links.
        if (fSharpOption5 == null)
        {
          pas = lss;
        }
        else
        {
          FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> value2 = fSharpOption5;
          IEnumerable<SemanticAnalysis.Link> links1 = lss;
          fSharpOption1 = value2;
          folded = fSharpOption1.Value;
          pas = Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links1, folded.Result);
        }
        // Rendering links, when present, come after the page-part links.
        if (fSharpOption6 == null)
        {
          das = pas;
        }
        else
        {
          FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> value3 = fSharpOption6;
          IEnumerable<SemanticAnalysis.Link> links2 = pas;
          fSharpOption2 = value3;
          folded1 = fSharpOption2.Value;
          das = Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links2, folded1.Result);
        }
        // Labels arrive as an argument of this call rather than as a captured field. They are
        // placed before the code links.
        if (lsacc == null)
        {
          ras = das;
        }
        else
        {
          FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>> value4 = lsacc;
          IEnumerable<SemanticAnalysis.Link> links3 = das;
          fSharpOption3 = value4;
          folded2 = fSharpOption3.Value;
          ras = Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links3, folded2.Result);
        }
        // The code result is not optional, so it is always appended last. A report with no
        // optional parts therefore yields the property links followed by the code links.
        return Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(ras, cacc.Result);
      }
    }

    /// <summary>
    /// Final step of the report fold. It ignores every argument except the body accumulator, so the
    /// link sequence for a whole report is exactly what the body join produced.
    /// </summary>
    [Serializable]
    internal sealed class ReportFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<SemanticAnalysis.Link>>, ImmutableArray<Position>, IEnumerable<SemanticAnalysis.Link>>
    {
      /// <summary>
      /// Shared, stateless instance. Invoke reads no fields, so a single object can serve every
      /// report.
      /// </summary>
      internal static readonly DeclarationSearch.ReportFolder Instance = new DeclarationSearch.ReportFolder();

      [DebuggerNonUserCode]
      internal ReportFolder()
      {
      }

      /// <summary>
      /// ctx, id, name and p are accepted to fit the folder's signature, but none of them affects
      /// the returned sequence.
      /// </summary>
      public override IEnumerable<SemanticAnalysis.Link> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<SemanticAnalysis.Link>> rbacc, ImmutableArray<Position> p)
      {
        // Returns the body links as they stand, without copying or filtering them.
        return rbacc.Result;
      }
    }

    [Serializable]
    internal sealed class ReportExtensionBodyFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<SemanticAnalysis.Link>>, FSharpOption<Folded<DataSetChanges, IEnumerable<SemanticAnalysis.Link>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>>, FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>>, FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>, IEnumerable<SemanticAnalysis.Link>>>>
    {
      /// <summary>
      /// A single shared instance. Each Invoke creates a new ReportExtensionBodyLinks holding the captured values, so
      /// sharing this object carries no per-call state.
      /// </summary>
      internal static readonly DeclarationSearch.ReportExtensionBodyFolder Instance = new DeclarationSearch.ReportExtensionBodyFolder();

      [DebuggerNonUserCode]
      internal ReportExtensionBodyFolder()
      {
      }

      /// <summary>
      /// Supplies the first five arguments of the curried extension-body function. The returned
      /// closure still needs the labels result and then the code result before it produces links.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>, IEnumerable<SemanticAnalysis.Link>>> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<SemanticAnalysis.Link>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<SemanticAnalysis.Link>>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> rpeacc, FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> reacc)
      {
        // Every call returns a new closure with its own captured values, so separate extensions
        // never share accumulators.
        return new DeclarationSearch.ReportExtensionBodyLinks(this, ctx, pacc, dscacc, rpeacc, reacc);
      }
    }

    /// <summary>
    /// Holds the values captured by ReportExtensionBodyFolder.Invoke. It is the page-extension form of the joining step:
    /// dataset changes and the extension page part take the place of datasets and the page part.
    /// </summary>
    [Serializable]
    internal sealed class ReportExtensionBodyLinks : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>, IEnumerable<SemanticAnalysis.Link>>
    {
      /// <summary>
      /// Reference back to the folder that created this closure. The attribute hides it from the
      /// debugger's variable views.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DeclarationSearch.ReportExtensionBodyFolder parent;

      /// <summary>
      /// Node path captured from the folder call. Invoke copies it but builds links without using
      /// it.
      /// </summary>
      public SemanticAnalysis.NodePath ctx;

      /// <summary>
      /// Property links for the extension. They are always present and form the start of the
      /// result.
      /// </summary>
      public Folded<Property, IEnumerable<SemanticAnalysis.Link>> pacc;

      /// <summary>
      /// Optional dataset-change links. Null stands for None, and in that case they are skipped.
      /// </summary>
      public FSharpOption<Folded<DataSetChanges, IEnumerable<SemanticAnalysis.Link>>> dscacc;

      /// <summary>
      /// Optional links from the extension's page part, covering its layout, actions and code
      /// tuple.
      /// </summary>
      public FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> rpeacc;

      /// <summary>
      /// Optional rendering links, appended after the page-part links when present.
      /// </summary>
      public FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> reacc;

      /// <summary>
      /// Stores the captured values as given. The constructor does no validation, so the options
      /// may be null, meaning None.
      /// </summary>
      [DebuggerNonUserCode]
      internal ReportExtensionBodyLinks(DeclarationSearch.ReportExtensionBodyFolder parent, SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<SemanticAnalysis.Link>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<SemanticAnalysis.Link>>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> rpeacc, FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> reacc) : base()
      {
        this.parent = parent;
        this.ctx = ctx;
        this.pacc = pacc;
        this.dscacc = dscacc;
        this.rpeacc = rpeacc;
        this.reacc = reacc;
      }

      /// <summary>
      /// Same joining rules as the report body: properties, then dataset changes, then the
      /// extension page part, rendering, labels and code, with each None option skipped. Example:
      /// properties [a], dataset changes [b], no page part, no rendering, no labels, code [c] gives
      /// a, b, c.
      /// </summary>
      public override IEnumerable<SemanticAnalysis.Link> Invoke(FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>> cacc)
      {
        IEnumerable<SemanticAnalysis.Link> links;
        IEnumerable<SemanticAnalysis.Link> links1;
        IEnumerable<SemanticAnalysis.Link> links2;
        IEnumerable<SemanticAnalysis.Link> links3;
        FSharpOption<Folded<DataSetChanges, IEnumerable<SemanticAnalysis.Link>>> fSharpOption;
        Folded<DataSetChanges, IEnumerable<SemanticAnalysis.Link>> value;
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> fSharpOption1;
        Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>> folded;
        FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> fSharpOption2;
        Folded<Rendering, IEnumerable<SemanticAnalysis.Link>> folded1;
        FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>> fSharpOption3;
        Folded<Labels, IEnumerable<SemanticAnalysis.Link>> folded2;
        SemanticAnalysis.NodePath nodePath = this.ctx;
        Folded<Property, IEnumerable<SemanticAnalysis.Link>> folded3 = this.pacc;
        FSharpOption<Folded<DataSetChanges, IEnumerable<SemanticAnalysis.Link>>> fSharpOption4 = this.dscacc;
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> fSharpOption5 = this.rpeacc;
        FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> fSharpOption6 = this.reacc;
        // Start from the property links. Each following step either appends to the running
        // sequence or passes it on unchanged.
        IEnumerable<SemanticAnalysis.Link> result = folded3.Result;
        // With no dataset changes, the property links pass through as they are. Otherwise the
        // change links are appended.
        if (fSharpOption4 == null)
        {
          links = result;
        }
        else
        {
          FSharpOption<Folded<DataSetChanges, IEnumerable<SemanticAnalysis.Link>>> value1 = fSharpOption4;
          IEnumerable<SemanticAnalysis.Link> links5 = result;
          value = value1.Value;
          links = Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links5, value.Result);
        }
        // The extension page part is optional, and its links follow the dataset-change links when
        // present.
        if (fSharpOption5 == null)
        {
          links1 = links;
        }
        else
        {
          FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<SemanticAnalysis.Link>>> value2 = fSharpOption5;
          IEnumerable<SemanticAnalysis.Link> links6 = links;
          fSharpOption1 = value2;
          folded = fSharpOption1.Value;
          links1 = Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links6, folded.Result);
        }
        // Rendering links come next, when the rendering part is present.
        if (fSharpOption6 == null)
        {
          links2 = links1;
        }
        else
        {
          FSharpOption<Folded<Rendering, IEnumerable<SemanticAnalysis.Link>>> value3 = fSharpOption6;
          IEnumerable<SemanticAnalysis.Link> links7 = links1;
          fSharpOption2 = value3;
          folded1 = fSharpOption2.Value;
          links2 = Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links7, folded1.Result);
        }
        // Labels are supplied by this call. A null value, meaning None, leaves the sequence as it
        // is.
        if (lsacc == null)
        {
          links3 = links2;
        }
        else
        {
          FSharpOption<Folded<Labels, IEnumerable<SemanticAnalysis.Link>>> value4 = lsacc;
          IEnumerable<SemanticAnalysis.Link> links8 = links2;
          fSharpOption3 = value4;
          folded2 = fSharpOption3.Value;
          links3 = Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links8, folded2.Result);
        }
        // Code links always close the sequence. The returned enumerable stays lazy until the
        // caller enumerates it.
        return Microsoft.FSharp.Collections.SeqModule.Append<SemanticAnalysis.Link>(links3, cacc.Result);
      }
    }
  }
}
