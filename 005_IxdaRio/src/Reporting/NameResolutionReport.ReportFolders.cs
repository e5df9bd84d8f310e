/*
 * Wraps pieces of a fold over report syntax as F# function objects, each turning its inputs into a
 * sequence of NameResolutionResult values. Combiners join two folded child results with
 * Seq.append, left child first. Folders and selectors return the Result of one folded child and
 * ignore the node path, positions and identifiers. Resolvers built around an "initial" sequence
 * return that same captured sequence for any input. Stateless classes share a static Instance, and
 * the two factories take five arguments and return a one-argument function over an
 * ImmutableArray<Position>, so positions are supplied in a second, separate call.
 */
using Folder = Vallavan.Folder;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
    using Vallavan.Syntax;
    using Vallavan.Semantics;

namespace IxdaRio.Reporting
{
  /// <summary>
  ///     A name resolution report, containing the name resolution results for some source code.
  /// </summary>
  public static partial class NameResolutionReport
  {
    internal sealed partial class AccessResolverFactory : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folder.Folded<Expression, IEnumerable<NameResolutionResult>>, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
    {
      /// <summary>
      /// Defers the work: it returns an AccessResolverStep that captures all five arguments
      /// together with this factory, and nothing is resolved until that step is invoked with the
      /// positions array.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(SemanticAnalysis.NodePath ctx, Identifier id, Folder.Folded<Expression, IEnumerable<NameResolutionResult>> eacc, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>> pacc, Position epos)
      {
        // A new step object is made on each call, so each captured argument set stays separate
        // even though the factory itself is shared.
        return new AccessResolverStep(this, ctx, id, eacc, pacc, epos);
      }

      /// <summary>
      /// The factory has no instance fields, so one shared object can serve every call.
      /// </summary>
      internal static readonly AccessResolverFactory Instance = new AccessResolverFactory();
    }

    /// <summary>
    /// Second stage of AccessResolverFactory: holds the captured arguments until the positions
    /// array arrives.
    /// </summary>
    [Serializable]
    internal sealed class AccessResolverStep : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      /// <summary>
      /// Back-reference to the factory that built this step; it is hidden from the debugger view
      /// and Invoke does not read it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public NameResolutionReport.AccessResolverFactory Factory;
      /// <summary>
      /// ctx, id and epos are kept alongside the two accumulators, but Invoke reads only eacc and
      /// pacc.
      /// </summary>
      public SemanticAnalysis.NodePath ctx;
      public Identifier id;
      public Folder.Folded<Expression, IEnumerable<NameResolutionResult>> eacc;
      public Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>> pacc;
      public Position epos;

      [DebuggerNonUserCode]
      internal AccessResolverStep(NameResolutionReport.AccessResolverFactory factory, SemanticAnalysis.NodePath ctx, Identifier id, Folder.Folded<Expression, IEnumerable<NameResolutionResult>> eacc, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>> pacc, Position epos)
      {
        // Stores each constructor argument unchanged; no argument is checked or copied here.
        this.Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.eacc = eacc;
        this.pacc = pacc;
        this.epos = epos;
      }

      /// <summary>
      /// Ignores the positions array p and returns expression results followed by property results.
      /// For example, if eacc yields [a, b] and pacc yields [c], the returned sequence enumerates
      /// a, b, c.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p)
      {
        var expressionAcc = this.eacc;
        var propertyAcc = this.pacc;
        // Seq.append is lazy, so neither Result is enumerated here; both are read only when the
        // caller enumerates the returned sequence.
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(expressionAcc.Result, propertyAcc.Result);
      }
    }

    /// <summary>
    /// Returns the sequence captured at construction for any node path, so every call hands back
    /// the same sequence object.
    /// </summary>
    [Serializable]
    internal sealed class ContextualInitialResolver : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<NameResolutionResult>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      [DebuggerNonUserCode]
      internal ContextualInitialResolver(IEnumerable<NameResolutionResult> initial)
      {
        // Stores the reference as given; later changes to a mutable source collection will show up
        // in what Invoke returns.
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx)
      {
        return this.initial;
      }
    }

    /// <summary>
    /// Merges the folded results of two sibling data item elements into one sequence, ignoring the
    /// node path.
    /// </summary>
    [Serializable]
    internal sealed class DataItemElementCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<ReportDataItemElement, IEnumerable<NameResolutionResult>>, Folder.Folded<ReportDataItemElement, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal DataItemElementCombiner()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<ReportDataItemElement, IEnumerable<NameResolutionResult>> di1acc, Folder.Folded<ReportDataItemElement, IEnumerable<NameResolutionResult>> di2acc)
      {
        // The first element's results come before the second's, which keeps source order if the
        // fold passes the earlier element first.
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(di1acc.Result, di2acc.Result);
      }

      /// <summary>
      /// Stateless, so every use shares this one instance.
      /// </summary>
      internal static readonly DataItemElementCombiner Instance = new DataItemElementCombiner();
    }

    /// <summary>
    /// Passes a report element's folded result through unchanged and ignores the node path.
    /// </summary>
    [Serializable]
    internal sealed class ReportElementFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<ReportElement, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal ReportElementFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<ReportElement, IEnumerable<NameResolutionResult>> reacc)
      {
        return reacc.Result;
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly ReportElementFolder Instance = new ReportElementFolder();
    }

    /// <summary>
    /// Passes a report layout's folded result through unchanged and ignores the node path.
    /// </summary>
    [Serializable]
    internal sealed class ReportLayoutFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<ReportLayout, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal ReportLayoutFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<ReportLayout, IEnumerable<NameResolutionResult>> rlacc)
      {
        return rlacc.Result;
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly ReportLayoutFolder Instance = new ReportLayoutFolder();
    }

    /// <summary>
    /// Returns whatever sequence it was built with for any node path. The result is empty only if
    /// the caller passed an empty sequence.
    /// </summary>
    [Serializable]
    internal sealed class EmptyReportLayoutResult : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<NameResolutionResult>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      [DebuggerNonUserCode]
      internal EmptyReportLayoutResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx)
      {
        return this.initial;
      }
    }

    /// <summary>
    /// Merges two folded report layout results, the first layout's results ahead of the second's.
    /// </summary>
    [Serializable]
    internal sealed class ReportLayoutCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<ReportLayout, IEnumerable<NameResolutionResult>>, Folder.Folded<ReportLayout, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal ReportLayoutCombiner()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<ReportLayout, IEnumerable<NameResolutionResult>> rl1acc, Folder.Folded<ReportLayout, IEnumerable<NameResolutionResult>> rl2acc)
      {
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(rl1acc.Result, rl2acc.Result);
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly ReportLayoutCombiner Instance = new ReportLayoutCombiner();
    }

    /// <summary>
    /// Keeps only the property's folded results. The identifier lid and the node path are ignored,
    /// so the identifier adds nothing here.
    /// </summary>
    [Serializable]
    internal sealed class PropertyResultSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal PropertyResultSelector()
      {
      }

      /// <summary>
      /// Returns pacc.Result directly and does not wrap or copy it.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Identifier lid, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>> pacc)
      {
        return pacc.Result;
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly PropertyResultSelector Instance = new PropertyResultSelector();
    }

    /// <summary>
    /// Passes a report label's folded result through and ignores both the node path and the
    /// positions array.
    /// </summary>
    [Serializable]
    internal sealed class ReportLabelFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<ReportLabel, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal ReportLabelFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<ReportLabel, IEnumerable<NameResolutionResult>> rlacc, ImmutableArray<Position> p)
      {
        return rlacc.Result;
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly ReportLabelFolder Instance = new ReportLabelFolder();
    }

    /// <summary>
    /// Returns its captured sequence for any node path, like the other resolvers built around an
    /// "initial" sequence.
    /// </summary>
    [Serializable]
    internal sealed class EmptyReportLabelResult : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<NameResolutionResult>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      [DebuggerNonUserCode]
      internal EmptyReportLabelResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx)
      {
        return this.initial;
      }
    }

    /// <summary>
    /// Merges two folded report label results, the first label's results ahead of the second's.
    /// </summary>
    [Serializable]
    internal sealed class ReportLabelCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<ReportLabel, IEnumerable<NameResolutionResult>>, Folder.Folded<ReportLabel, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal ReportLabelCombiner()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<ReportLabel, IEnumerable<NameResolutionResult>> rl1acc, Folder.Folded<ReportLabel, IEnumerable<NameResolutionResult>> rl2acc)
      {
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(rl1acc.Result, rl2acc.Result);
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly ReportLabelCombiner Instance = new ReportLabelCombiner();
    }

    /// <summary>
    /// Handles a label node by ignoring all five inputs (path, identifier, text, optional
    /// attributes and positions) and returning the captured sequence.
    /// </summary>
    [Serializable]
    internal sealed class LabelResolution : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      [DebuggerNonUserCode]
      internal LabelResolution(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      /// <summary>
      /// The label text and the attributes option are never read, so a None attributes value and a
      /// Some value produce the same result.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt, ImmutableArray<Position> p)
      {
        return this.initial;
      }
    }

    /// <summary>
    /// Handles an identifier with a list of identifier-equals-string pairs by returning the
    /// captured sequence. The pair list is not walked, so an empty list and a long list give the
    /// same result.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListResolution : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      [DebuggerNonUserCode]
      internal IdentifierListResolution(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
      {
        return this.initial;
      }
    }

    /// <summary>
    /// Joins an identifier's folded results with the folded results of its columns, identifier
    /// results first.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierColumnsCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Identifier, IEnumerable<NameResolutionResult>>, Folder.Folded<ReportColumns, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal IdentifierColumnsCombiner()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Identifier, IEnumerable<NameResolutionResult>> idacc, Folder.Folded<ReportColumns, IEnumerable<NameResolutionResult>> rcacc)
      {
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(idacc.Result, rcacc.Result);
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly IdentifierColumnsCombiner Instance = new IdentifierColumnsCombiner();
    }

    /// <summary>
    /// Joins an identifier's folded results with those of its data items, identifier results first.
    /// The Positioning argument is accepted but not used.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierDataItemsCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Positioning, Folder.Folded<Identifier, IEnumerable<NameResolutionResult>>, Folder.Folded<ReportDataItems, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal IdentifierDataItemsCombiner()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Positioning pos, Folder.Folded<Identifier, IEnumerable<NameResolutionResult>> idacc, Folder.Folded<ReportDataItems, IEnumerable<NameResolutionResult>> rdiacc)
      {
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(idacc.Result, rdiacc.Result);
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly IdentifierDataItemsCombiner Instance = new IdentifierDataItemsCombiner();
    }

    /// <summary>
    /// Joins an identifier's folded results with a property's folded results, identifier results
    /// first.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPropertyCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Identifier, IEnumerable<NameResolutionResult>>, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal IdentifierPropertyCombiner()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Identifier, IEnumerable<NameResolutionResult>> idacc, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>> pacc)
      {
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(idacc.Result, pacc.Result);
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly IdentifierPropertyCombiner Instance = new IdentifierPropertyCombiner();
    }

    /// <summary>
    /// Returns the captured sequence for any node path and gives the fold a fixed starting value
    /// for elements.
    /// </summary>
    [Serializable]
    internal sealed class ElementInitialResolver : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<NameResolutionResult>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      [DebuggerNonUserCode]
      internal ElementInitialResolver(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx)
      {
        return this.initial;
      }
    }

    /// <summary>
    /// Merges two folded dataset change results, the first change's results ahead of the second's.
    /// </summary>
    [Serializable]
    internal sealed class DataSetChangeCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<DataSetChange, IEnumerable<NameResolutionResult>>, Folder.Folded<DataSetChange, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal DataSetChangeCombiner()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<DataSetChange, IEnumerable<NameResolutionResult>> dsc1acc, Folder.Folded<DataSetChange, IEnumerable<NameResolutionResult>> dsc2acc)
      {
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(dsc1acc.Result, dsc2acc.Result);
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly DataSetChangeCombiner Instance = new DataSetChangeCombiner();
    }

    /// <summary>
    /// Passes a concrete dataset change's folded result through, ignoring the node path and the
    /// positions array.
    /// </summary>
    [Serializable]
    internal sealed class ConcreteDataSetChangeFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<ConcreteDataSetChange, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal ConcreteDataSetChangeFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<ConcreteDataSetChange, IEnumerable<NameResolutionResult>> cdscacc, ImmutableArray<Position> pos)
      {
        return cdscacc.Result;
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly ConcreteDataSetChangeFolder Instance = new ConcreteDataSetChangeFolder();
    }

    /// <summary>
    /// Returns the captured sequence for any node path and gives the fold a fixed starting value
    /// for data items.
    /// </summary>
    [Serializable]
    internal sealed class DataItemInitialResolver : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<NameResolutionResult>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      [DebuggerNonUserCode]
      internal DataItemInitialResolver(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx)
      {
        return this.initial;
      }
    }

    /// <summary>
    /// Merges two folded key results, the first key's results ahead of the second's.
    /// </summary>
    [Serializable]
    internal sealed class KeyCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Key, IEnumerable<NameResolutionResult>>, Folder.Folded<Key, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [DebuggerNonUserCode]
      internal KeyCombiner()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Key, IEnumerable<NameResolutionResult>> k1acc, Folder.Folded<Key, IEnumerable<NameResolutionResult>> k2acc)
      {
        return Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(k1acc.Result, k2acc.Result);
      }

      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly KeyCombiner Instance = new KeyCombiner();
    }

    /// <summary>
    /// First stage of field resolution: takes five arguments and returns a function over positions,
    /// so the positions array is supplied in a separate, later call.
    /// </summary>
    [Serializable]
    internal sealed class FieldsResolverFactory : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, bool, Identifier, Folder.Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>>, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
    {
      [DebuggerNonUserCode]
      internal FieldsResolverFactory()
      {
      }

      /// <summary>
      /// Returns a new FieldsAndPropertyResults that captures the arguments and this factory;
      /// nothing is resolved during this call.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(SemanticAnalysis.NodePath ctx, bool e, Identifier n, Folder.Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>> pacc)
      {
        return new FieldsAndPropertyResults(this, ctx, e, n, fieldsacc, pacc);
      }

      /// <summary>
      /// The factory has no instance fields, so one shared object serves every call.
      /// </summary>
      internal static readonly FieldsResolverFactory Instance = new FieldsResolverFactory();
    }

    [Serializable]
    internal sealed partial class FieldsAndPropertyResults : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      /// <summary>
      /// Back-reference to the factory that created this object, hidden from the debugger view.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public NameResolutionReport.FieldsResolverFactory Factory;
      public SemanticAnalysis.NodePath ctx;
      /// <summary>
      /// Holds the flag passed as e to the factory's Invoke, stored unchanged.
      /// </summary>
      public bool IsExpression;
      public Identifier Name;
      /// <summary>
      /// Folded results for the identifier list, stored next to the property's folded results in
      /// pacc.
      /// </summary>
      public Folder.Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc;
      public Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>> pacc;

      [DebuggerNonUserCode]
      internal FieldsAndPropertyResults(NameResolutionReport.FieldsResolverFactory factory, SemanticAnalysis.NodePath ctx, bool e, Identifier n, Folder.Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> fieldsacc, Folder.Folded<Vallavan.Syntax.Property, IEnumerable<NameResolutionResult>> pacc)
      {
        // Copies each argument into its field in order; the constructor performs no checks.
        this.Factory = factory;
        this.ctx = ctx;
        this.IsExpression = e;
        this.Name = n;
        this.fieldsacc = fieldsacc;
        this.pacc = pacc;
      }
    }
  }
}
