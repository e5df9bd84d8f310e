/*
 * Supplies the integer callbacks for a fold over report and table syntax, where results are
 * combined by keeping the larger one. Each class is an F# function object. Leaf cases such as
 * system fields, labels and identifier lists yield 0, single-child cases pass the child's
 * ResultValue through, and two-child cases return the greater of the two children's ResultValue.
 * Most classes hold no state and are shared through a static Instance, while the two factory
 * classes capture their arguments into a new closure that is applied to positions later. The
 * result depends only on the folds passed in, so identifiers, flags, the scope and positions do
 * not change it.
 */
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  [AutoOpen]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class SuperCombiner
  {
    /// <summary>
    /// Closure that is already applied to its scope, context, identifier, reference and two child
    /// folds, and still waits for positions. The fields are set once in the constructor. Invoke
    /// takes the larger of the element fold and the property fold.
    /// </summary>
    [Serializable]
    internal sealed class MaxElementPropertyPositions : FSharpFunc<ImmutableArray<Position>, int>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CombineScope Scope;
      public Unit ctx;
      public Identifier id;
      public ObjectReference tref;
      public Folded<ReportDataItemElement, int> eltacc;
      public Folded<Property, int> pacc;
  [DebuggerNonUserCode]
      internal MaxElementPropertyPositions(CombineScope scope, Unit ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, int> eltacc, Folded<Property, int> pacc)
      {
        this.Scope = scope;
        this.ctx = ctx;
        this.id = id;
        this.tref = tref;
        this.eltacc = eltacc;
        this.pacc = pacc;
      }

      /// <summary>
      /// The two ResultValue reads happen when the positions arrive, not when the closure is built.
      /// Example: element result 4 and property result 9 give 9. On a tie the right value is
      /// returned, which is the same number.
      /// </summary>
      public override int Invoke(ImmutableArray<Position> p)
      {
        int left, right;
        left = this.eltacc.ResultValue;
        right = this.pacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Constant-zero result for a syntax case with no child folds to combine. The Unit argument
    /// exists only to fit the FSharpFunc shape, and one shared Instance is enough because the class
    /// holds no state.
    /// </summary>
    [Serializable]
    internal sealed class ZeroValueFunc : FSharpFunc<Unit, int>
    {
      internal static readonly ZeroValueFunc Instance = new ZeroValueFunc();
  [DebuggerNonUserCode]
      internal ZeroValueFunc() { }
      public override int Invoke(Unit ctx)
      {
        return 0;
      }
    }
    /// <summary>
    /// Combines two report-column folds by keeping the larger result. Deriving from
    /// OptimizedClosures lets callers pass all three arguments in one call instead of applying them
    /// one at a time.
    /// </summary>
    [Serializable]
    internal sealed class MaxReportColumns : OptimizedClosures.FSharpFunc<Unit, Folded<ReportColumns, int>, Folded<ReportColumns, int>, int>
    {
      internal static readonly MaxReportColumns Instance = new MaxReportColumns();
  [DebuggerNonUserCode]
      internal MaxReportColumns() { }
      /// <summary>
      /// Example: dsi1acc 2 and dsi2acc 5 give 5, and 0 and 0 give 0, so two empty sides stay at
      /// zero.
      /// </summary>
      public override int Invoke(Unit ctx, Folded<ReportColumns, int> dsi1acc, Folded<ReportColumns, int> dsi2acc)
      {
        int left = dsi1acc.ResultValue;
        int right = dsi2acc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Takes five arguments in one call and returns a function that still needs the positions. Each
    /// call allocates a new MaxExpressionProperty that holds this factory and the captured
    /// arguments, so results from different calls are independent.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPropertyFactory : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, int>, Folded<Property, int>, Position, FSharpFunc<ImmutableArray<Position>, int>>
    {
      internal static readonly ExpressionPropertyFactory Instance = new ExpressionPropertyFactory();
  [DebuggerNonUserCode]
      internal ExpressionPropertyFactory() { }
  [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, Identifier id, Folded<Expression, int> eacc, Folded<Property, int> pacc, Position epos)
      {
        // The factory passes itself along with the captured values. MaxExpressionProperty's Invoke
        // uses only eacc and pacc from that state.
        return new MaxExpressionProperty(this, ctx, id, eacc, pacc, epos);
      }
    }
    /// <summary>
    /// Second stage of the expression-property case. It holds what ExpressionPropertyFactory
    /// received and completes once positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class MaxExpressionProperty : FSharpFunc<ImmutableArray<Position>, int>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ExpressionPropertyFactory Factory;
      public Unit ctx;
      public Identifier id;
      public Folded<Expression, int> eacc;
      public Folded<Property, int> pacc;
      public Position epos;
  [DebuggerNonUserCode]
      internal MaxExpressionProperty(ExpressionPropertyFactory factory, Unit ctx, Identifier id, Folded<Expression, int> eacc, Folded<Property, int> pacc, Position epos)
      {
        this.Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.eacc = eacc;
        this.pacc = pacc;
        this.epos = epos;
      }

      /// <summary>
      /// Compares the expression fold with the property fold. Example: eacc 6 and pacc 3 give 6.
      /// </summary>
      public override int Invoke(ImmutableArray<Position> p)
      {
        int left, right;
        left = this.eacc.ResultValue;
        right = this.pacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Another constant-zero leaf with the same shape as ZeroValueFunc. It keeps the zero starting
    /// value for a separate case of the fold.
    /// </summary>
    [Serializable]
    internal sealed class ZeroCountFunc : FSharpFunc<Unit, int>
    {
      internal static readonly ZeroCountFunc Instance = new ZeroCountFunc();
  [DebuggerNonUserCode]
      internal ZeroCountFunc() { }
      public override int Invoke(Unit ctx)
      {
        return 0;
      }
    }
    /// <summary>
    /// Combines two data-item element folds by keeping the larger result. Example: 1 and 8 give 8.
    /// </summary>
    [Serializable]
    internal sealed class MaxDataItemElement : OptimizedClosures.FSharpFunc<Unit, Folded<ReportDataItemElement, int>, Folded<ReportDataItemElement, int>, int>
    {
      internal static readonly MaxDataItemElement Instance = new MaxDataItemElement();
  [DebuggerNonUserCode]
      internal MaxDataItemElement() { }
      public override int Invoke(Unit ctx, Folded<ReportDataItemElement, int> di1acc, Folded<ReportDataItemElement, int> di2acc)
      {
        int left = di1acc.ResultValue;
        int right = di2acc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Single-child case. The report element's folded value is passed on unchanged, so a report
    /// element adds nothing of its own to the maximum.
    /// </summary>
    [Serializable]
    internal sealed class ReportElementValue : OptimizedClosures.FSharpFunc<Unit, Folded<ReportElement, int>, int>
    {
      internal static readonly ReportElementValue Instance = new ReportElementValue();
  [DebuggerNonUserCode]
      internal ReportElementValue() { }
      public override int Invoke(Unit ctx, Folded<ReportElement, int> reacc)
      {
        return reacc.ResultValue;
      }
    }
    /// <summary>
    /// Single-child pass-through for a report layout fold. Its output equals rlacc.ResultValue.
    /// </summary>
    [Serializable]
    internal sealed class ReportLayoutValue : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLayout, int>, int>
    {
      internal static readonly ReportLayoutValue Instance = new ReportLayoutValue();
  [DebuggerNonUserCode]
      internal ReportLayoutValue() { }
      public override int Invoke(Unit ctx, Folded<ReportLayout, int> rlacc)
      {
        return rlacc.ResultValue;
      }
    }
    /// <summary>
    /// Constant-zero leaf, used where a case contributes no value of its own.
    /// </summary>
    [Serializable]
    internal sealed class ZeroScoreFunc : FSharpFunc<Unit, int>
    {
      internal static readonly ZeroScoreFunc Instance = new ZeroScoreFunc();
  [DebuggerNonUserCode]
      internal ZeroScoreFunc() { }
      public override int Invoke(Unit ctx)
      {
        return 0;
      }
    }
    /// <summary>
    /// Combines two report layout folds by keeping the larger result. Because max is associative,
    /// chaining this over several layouts yields the largest of them all.
    /// </summary>
    [Serializable]
    internal sealed class MaxReportLayout : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLayout, int>, Folded<ReportLayout, int>, int>
    {
      internal static readonly MaxReportLayout Instance = new MaxReportLayout();
  [DebuggerNonUserCode]
      internal MaxReportLayout() { }
      public override int Invoke(Unit ctx, Folded<ReportLayout, int> rl1acc, Folded<ReportLayout, int> rl2acc)
      {
        int left = rl1acc.ResultValue;
        int right = rl2acc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Pass-through for a property fold. The identifier argument lid does not affect the result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyValue : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, int>
    {
      internal static readonly PropertyValue Instance = new PropertyValue();
  [DebuggerNonUserCode]
      internal PropertyValue() { }
      public override int Invoke(Unit ctx, Identifier lid, Folded<Property, int> pacc)
      {
        return pacc.ResultValue;
      }
    }
    /// <summary>
    /// Pass-through for a report label fold. The position array only fills the signature's last
    /// slot.
    /// </summary>
    [Serializable]
    internal sealed class ReportLabelValue : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLabel, int>, ImmutableArray<Position>, int>
    {
      internal static readonly ReportLabelValue Instance = new ReportLabelValue();
  [DebuggerNonUserCode]
      internal ReportLabelValue() { }
      public override int Invoke(Unit ctx, Folded<ReportLabel, int> rlacc, ImmutableArray<Position> p)
      {
        return rlacc.ResultValue;
      }
    }
    /// <summary>
    /// Constant-zero leaf with the same shape as the other zero functions.
    /// </summary>
    [Serializable]
    internal sealed class ZeroTotalFunc : FSharpFunc<Unit, int>
    {
      internal static readonly ZeroTotalFunc Instance = new ZeroTotalFunc();
  [DebuggerNonUserCode]
      internal ZeroTotalFunc() { }
      public override int Invoke(Unit ctx)
      {
        return 0;
      }
    }
    /// <summary>
    /// Combines two report label folds by keeping the larger result. Example: 0 and 0 give 0.
    /// </summary>
    [Serializable]
    internal sealed class MaxReportLabel : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLabel, int>, Folded<ReportLabel, int>, int>
    {
      internal static readonly MaxReportLabel Instance = new MaxReportLabel();
  [DebuggerNonUserCode]
      internal MaxReportLabel() { }
      public override int Invoke(Unit ctx, Folded<ReportLabel, int> rl1acc, Folded<ReportLabel, int> rl2acc)
      {
        int left = rl1acc.ResultValue;
        int right = rl2acc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Leaf for a label built from an identifier, a string and optional attributes. It returns 0
    /// whether attributesOpt is Some or None, and whatever the string holds.
    /// </summary>
    [Serializable]
    internal sealed class ZeroLabelFunc : OptimizedClosures.FSharpFunc<Unit, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, int>
    {
      internal static readonly ZeroLabelFunc Instance = new ZeroLabelFunc();
  [DebuggerNonUserCode]
      internal ZeroLabelFunc() { }
      public override int Invoke(Unit ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt, ImmutableArray<Position> p)
      {
        return 0;
      }
    }
    /// <summary>
    /// Leaf for an identifier with a list of IdentifierEqualsString entries. It returns 0 even when
    /// the list is non-empty, because the list is not folded into the result.
    /// </summary>
    [Serializable]
    internal sealed class ZeroIdentifierEqualsFunc : OptimizedClosures.FSharpFunc<Unit, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, int>
    {
      internal static readonly ZeroIdentifierEqualsFunc Instance = new ZeroIdentifierEqualsFunc();
  [DebuggerNonUserCode]
      internal ZeroIdentifierEqualsFunc() { }
      public override int Invoke(Unit ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
      {
        return 0;
      }
    }
    /// <summary>
    /// Combines an identifier fold with a report-columns fold. The two children are of different
    /// types, but both results are plain ints and are compared directly.
    /// </summary>
    [Serializable]
    internal sealed class MaxIdentifierColumns : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<ReportColumns, int>, int>
    {
      internal static readonly MaxIdentifierColumns Instance = new MaxIdentifierColumns();
  [DebuggerNonUserCode]
      internal MaxIdentifierColumns() { }
      public override int Invoke(Unit ctx, Folded<Identifier, int> idacc, Folded<ReportColumns, int> rcacc)
      {
        int left = idacc.ResultValue;
        int right = rcacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Same maximum as MaxIdentifierColumns, but with a Positioning argument that does not change
    /// the result. Example: idacc 3 and rdiacc 3 give 3.
    /// </summary>
    [Serializable]
    internal sealed class MaxIdentifierDataItems : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, int>, Folded<ReportDataItems, int>, int>
    {
      internal static readonly MaxIdentifierDataItems Instance = new MaxIdentifierDataItems();
  [DebuggerNonUserCode]
      internal MaxIdentifierDataItems() { }
      public override int Invoke(Unit ctx, Positioning pos, Folded<Identifier, int> idacc, Folded<ReportDataItems, int> rdiacc)
      {
        int left = idacc.ResultValue;
        int right = rdiacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Combines an identifier fold with a property fold by keeping the larger result.
    /// </summary>
    [Serializable]
    internal sealed class MaxIdentifierProperty : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<Property, int>, int>
    {
      internal static readonly MaxIdentifierProperty Instance = new MaxIdentifierProperty();
  [DebuggerNonUserCode]
      internal MaxIdentifierProperty() { }
      public override int Invoke(Unit ctx, Folded<Identifier, int> idacc, Folded<Property, int> pacc)
      {
        int left = idacc.ResultValue;
        int right = pacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Constant-zero leaf, one of several identical zero functions kept as separate singletons.
    /// </summary>
    [Serializable]
    internal sealed class ZeroSizeFunc : FSharpFunc<Unit, int>
    {
      internal static readonly ZeroSizeFunc Instance = new ZeroSizeFunc();
  [DebuggerNonUserCode]
      internal ZeroSizeFunc() { }
      public override int Invoke(Unit ctx)
      {
        return 0;
      }
    }
    /// <summary>
    /// Combines two data-set-change folds by keeping the larger result.
    /// </summary>
    [Serializable]
    internal sealed class MaxDataSetChange : OptimizedClosures.FSharpFunc<Unit, Folded<DataSetChange, int>, Folded<DataSetChange, int>, int>
    {
      internal static readonly MaxDataSetChange Instance = new MaxDataSetChange();
  [DebuggerNonUserCode]
      internal MaxDataSetChange() { }
      public override int Invoke(Unit ctx, Folded<DataSetChange, int> dsc1acc, Folded<DataSetChange, int> dsc2acc)
      {
        int left = dsc1acc.ResultValue;
        int right = dsc2acc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Pass-through for a concrete data-set change. The result is cdscacc.ResultValue whatever the
    /// positions are.
    /// </summary>
    [Serializable]
    internal sealed class ConcreteDataSetChangeValue : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteDataSetChange, int>, ImmutableArray<Position>, int>
    {
      internal static readonly ConcreteDataSetChangeValue Instance = new ConcreteDataSetChangeValue();
  [DebuggerNonUserCode]
      internal ConcreteDataSetChangeValue() { }
      public override int Invoke(Unit ctx, Folded<ConcreteDataSetChange, int> cdscacc, ImmutableArray<Position> pos)
      {
        return cdscacc.ResultValue;
      }
    }
    /// <summary>
    /// Constant-zero leaf of the same shape as ZeroValueFunc.
    /// </summary>
    [Serializable]
    internal sealed class ZeroWidthFunc : FSharpFunc<Unit, int>
    {
      internal static readonly ZeroWidthFunc Instance = new ZeroWidthFunc();
  [DebuggerNonUserCode]
      internal ZeroWidthFunc() { }
      public override int Invoke(Unit ctx)
      {
        return 0;
      }
    }
    /// <summary>
    /// Combines two key folds by keeping the larger result. Example: 7 and 2 give 7.
    /// </summary>
    [Serializable]
    internal sealed class MaxKey : OptimizedClosures.FSharpFunc<Unit, Folded<Key, int>, Folded<Key, int>, int>
    {
      internal static readonly MaxKey Instance = new MaxKey();
  [DebuggerNonUserCode]
      internal MaxKey() { }
      public override int Invoke(Unit ctx, Folded<Key, int> k1acc, Folded<Key, int> k2acc)
      {
        int left = k1acc.ResultValue;
        int right = k2acc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Builds the fields-property case in two stages. It receives the flag, name, fields-list fold
    /// and property fold now, and returns a MaxFieldsProperty to be applied to positions later.
    /// </summary>
    [Serializable]
    internal sealed class FieldsPropertyFactory : OptimizedClosures.FSharpFunc<Unit, bool, Identifier, Folded<FSharpList<Identifier>, int>, Folded<Property, int>, FSharpFunc<ImmutableArray<Position>, int>>
    {
      internal static readonly FieldsPropertyFactory Instance = new FieldsPropertyFactory();
  [DebuggerNonUserCode]
      internal FieldsPropertyFactory() { }
  [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, bool flag, Identifier name, Folded<FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
      {
        // A fresh closure is returned on every call. Two calls with different folds therefore
        // never share captured state.
        return new MaxFieldsProperty(this, ctx, flag, name, fieldsacc, pacc);
      }
    }
    /// <summary>
    /// Holds the factory's captured arguments until the positions arrive. The result depends only
    /// on fieldsacc and pacc, so the flag's value does not alter it.
    /// </summary>
    [Serializable]
    internal sealed class MaxFieldsProperty : FSharpFunc<ImmutableArray<Position>, int>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FieldsPropertyFactory Factory;
      public Unit ctx;
      public bool flag;
      public Identifier name;
      public Folded<FSharpList<Identifier>, int> fieldsacc;
      public Folded<Property, int> pacc;
  [DebuggerNonUserCode]
      internal MaxFieldsProperty(FieldsPropertyFactory factory, Unit ctx, bool flag, Identifier name, Folded<FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
      {
        this.Factory = factory;
        this.ctx = ctx;
        this.flag = flag;
        this.name = name;
        this.fieldsacc = fieldsacc;
        this.pacc = pacc;
      }

      /// <summary>
      /// Compares the fold over the whole field list with the property fold. Example: fieldsacc 5
      /// and pacc 5 give 5.
      /// </summary>
      public override int Invoke(ImmutableArray<Position> p)
      {
        int left, right;
        left = this.fieldsacc.ResultValue;
        right = this.pacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Pass-through for a key fold. The key's value is returned unchanged.
    /// </summary>
    [Serializable]
    internal sealed class KeyValue : OptimizedClosures.FSharpFunc<Unit, Folded<Key, int>, ImmutableArray<Position>, int>
    {
      internal static readonly KeyValue Instance = new KeyValue();
  [DebuggerNonUserCode]
      internal KeyValue() { }
      public override int Invoke(Unit ctx, Folded<Key, int> kacc, ImmutableArray<Position> p)
      {
        return kacc.ResultValue;
      }
    }
    /// <summary>
    /// Combines two field folds by keeping the larger result. A fold over many fields chains these
    /// calls pairwise.
    /// </summary>
    [Serializable]
    internal sealed class MaxField : OptimizedClosures.FSharpFunc<Unit, Folded<Field, int>, Folded<Field, int>, int>
    {
      internal static readonly MaxField Instance = new MaxField();
  [DebuggerNonUserCode]
      internal MaxField() { }
      public override int Invoke(Unit ctx, Folded<Field, int> f1acc, Folded<Field, int> f2acc)
      {
        int left = f1acc.ResultValue;
        int right = f2acc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Takes the tuple fh of an int, an identifier and a type definition, plus the folds. The
    /// result is the larger of the type-definition fold and the property fold, so the int inside fh
    /// does not enter the comparison.
    /// </summary>
    [Serializable]
    internal sealed class MaxTypeDefinitionProperty : OptimizedClosures.FSharpFunc<Unit, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, int>, Folded<Property, int>, ImmutableArray<Position>, int>
    {
      internal static readonly MaxTypeDefinitionProperty Instance = new MaxTypeDefinitionProperty();
  [DebuggerNonUserCode]
      internal MaxTypeDefinitionProperty() { }
      public override int Invoke(Unit ctx, Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, int> tdacc, Folded<Property, int> pacc, ImmutableArray<Position> p)
      {
        int left = tdacc.ResultValue;
        int right = pacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Leaf for a single system field. It returns 0 for every SystemField value.
    /// </summary>
    [Serializable]
    internal sealed class ZeroSystemFieldFunc : OptimizedClosures.FSharpFunc<Unit, SystemField, int>
    {
      internal static readonly ZeroSystemFieldFunc Instance = new ZeroSystemFieldFunc();
  [DebuggerNonUserCode]
      internal ZeroSystemFieldFunc() { }
      public override int Invoke(Unit ctx, SystemField sf)
      {
        return 0;
      }
    }
    /// <summary>
    /// Combines one system field's fold with the fold of a list of system fields. This is the shape
    /// of a head-and-tail list step, and the result is the larger of the two. If every field is
    /// folded by ZeroSystemFieldFunc, the result stays at 0.
    /// </summary>
    [Serializable]
    internal sealed class MaxSystemFieldList : OptimizedClosures.FSharpFunc<Unit, Folded<SystemField, int>, Folded<FSharpList<SystemField>, int>, int>
    {
      internal static readonly MaxSystemFieldList Instance = new MaxSystemFieldList();
  [DebuggerNonUserCode]
      internal MaxSystemFieldList() { }
      public override int Invoke(Unit ctx, Folded<SystemField, int> sfacc, Folded<FSharpList<SystemField>, int> sfsacc)
      {
        int left = sfacc.ResultValue;
        int right = sfsacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Same maximum as MaxIdentifierProperty, but it also takes a position array that does not
    /// affect the result.
    /// </summary>
    [Serializable]
    internal sealed class MaxIdentifierPropertyPositions : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<Property, int>, ImmutableArray<Position>, int>
    {
      internal static readonly MaxIdentifierPropertyPositions Instance = new MaxIdentifierPropertyPositions();
  [DebuggerNonUserCode]
      internal MaxIdentifierPropertyPositions() { }
      public override int Invoke(Unit ctx, Folded<Identifier, int> idacc, Folded<Property, int> pacc, ImmutableArray<Position> p)
      {
        int left = idacc.ResultValue;
        int right = pacc.ResultValue;
        return left > right ? left : right;
      }
    }
    /// <summary>
    /// Pass-through for a field fold. The output is facc.ResultValue, whatever the positions are.
    /// </summary>
    [Serializable]
    internal sealed class FieldValue : OptimizedClosures.FSharpFunc<Unit, Folded<Field, int>, ImmutableArray<Position>, int>
    {
      internal static readonly FieldValue Instance = new FieldValue();
  [DebuggerNonUserCode]
      internal FieldValue() { }
      public override int Invoke(Unit ctx, Folded<Field, int> facc, ImmutableArray<Position> p)
      {
        return facc.ResultValue;
      }
    }
  }
}
