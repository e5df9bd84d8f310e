/*
 * Supplies the small function objects that a fold over report, layout, label, data-set change,
 * key, field, property and type syntax uses when its result is an optional value. Each Invoke
 * reads results already computed for child nodes through the ResultValue of its Folded arguments.
 * The combiners return the left result when it is Some and otherwise the right one, so in a chain
 * of them the leftmost Some wins, and None comes out only when every input is None. The
 * pass-through classes hand one child result up unchanged. The constant classes return the option
 * given to their constructor, whatever context and node data they receive. Stateless classes share
 * one Instance per pair of type arguments, while the constant ones are built with their seed
 * value.
 */
namespace Vallavan.Folder {
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using System;
  using System.Collections.Immutable;
  using System.Diagnostics;
  
  
  public static partial class SuperCombiner {
    
    internal sealed partial class DataItemFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.ReportDataItemElement, FSharpOption<r>>, Folded<Syntax.ReportDataItemElement, FSharpOption<r>>, FSharpOption<r>> {
      
      /// <summary>
      /// F# represents None as null, so the null test below selects the first data-item result
      /// whenever it is Some. Example: Some 4 and Some 9 give Some 4, None and Some 9 give Some 9,
      /// and None and None give None.
      /// </summary>
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ReportDataItemElement, FSharpOption<r>> di1acc, Folded<Syntax.ReportDataItemElement, FSharpOption<r>> di2acc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = di1acc.ResultValue;
        second = di2acc.ResultValue;
        // Argument order matters: swapping di1acc and di2acc changes the answer whenever both are
        // Some, because only the first is kept and the two are never merged.
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      /// <summary>
      /// A single instance is shared per pair of type arguments. The class holds no fields, so
      /// callers reuse it rather than allocating a new one for each node.
      /// </summary>
      internal static readonly DataItemFirstSome<c, r> Instance = new DataItemFirstSome<c, r>();
    }
    
    /// <summary>
    /// Passes a report element's folded result up unchanged. The context argument exists only to
    /// fit the fold's function shape and is never read.
    /// </summary>
    [Serializable()]
    internal sealed class ReportElementResult2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.ReportElement, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal ReportElementResult2() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ReportElement, FSharpOption<r>> reacc) {
        return reacc.ResultValue;
      }
      
      internal static readonly ReportElementResult2<c, r> Instance = new ReportElementResult2<c, r>();
    }
    
    /// <summary>
    /// Same pass-through as the report element version, applied to a layout result. The option
    /// reference it returns is the one stored in rlacc, not a copy.
    /// </summary>
    [Serializable()]
    internal sealed class ReportLayoutResult2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.ReportLayout, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal ReportLayoutResult2() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ReportLayout, FSharpOption<r>> rlacc) {
        return rlacc.ResultValue;
      }
      
      internal static readonly ReportLayoutResult2<c, r> Instance = new ReportLayoutResult2<c, r>();
    }
    
    /// <summary>
    /// Constant function of the context: every call returns the option captured at construction. A
    /// None seed makes it yield null on every call, and a Some seed yields that same option object
    /// each time.
    /// </summary>
    [Serializable()]
    internal sealed class DefaultOptionFunc<c, r> : FSharpFunc<c, FSharpOption<r>> {
      
      /// <summary>
      /// The field is public and mutable, so a value assigned after construction is what the next
      /// Invoke returns.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<r> initial;
      
      [DebuggerNonUserCode()]
      internal DefaultOptionFunc(FSharpOption<r> initial) {
        this.initial = initial;
      }
      
      public override FSharpOption<r> Invoke(c ctx) {
        return this.initial;
      }
    }
    
    /// <summary>
    /// Applies the left-first rule to two layout results: the first layout's Some outranks anything
    /// from the second.
    /// </summary>
    [Serializable()]
    internal sealed class ReportLayoutFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.ReportLayout, FSharpOption<r>>, Folded<Syntax.ReportLayout, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal ReportLayoutFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ReportLayout, FSharpOption<r>> rl1acc, Folded<Syntax.ReportLayout, FSharpOption<r>> rl2acc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = rl1acc.ResultValue;
        second = rl2acc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly ReportLayoutFirstSome<c, r> Instance = new ReportLayoutFirstSome<c, r>();
    }
    
    /// <summary>
    /// Receives the identifier lid together with the property result but returns only pacc's
    /// ResultValue, so the identifier never changes the outcome.
    /// </summary>
    [Serializable()]
    internal sealed class PropertyResult3<c, r> : OptimizedClosures.FSharpFunc<c, Syntax.Identifier, Folded<Syntax.Property, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal PropertyResult3() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Syntax.Identifier lid, Folded<Syntax.Property, FSharpOption<r>> pacc) {
        return pacc.ResultValue;
      }
      
      internal static readonly PropertyResult3<c, r> Instance = new PropertyResult3<c, r>();
    }
    
    /// <summary>
    /// Forwards the label's folded result. The position array p is not read, so an empty or default
    /// array has no effect on the answer.
    /// </summary>
    [Serializable()]
    internal sealed class ReportLabelResult2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.ReportLabel, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal ReportLabelResult2() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ReportLabel, FSharpOption<r>> rlacc, ImmutableArray<Syntax.Position> p) {
        return rlacc.ResultValue;
      }
      
      internal static readonly ReportLabelResult2<c, r> Instance = new ReportLabelResult2<c, r>();
    }
    
    /// <summary>
    /// Behaves the same as the other context-only constant functions here; the four such classes
    /// differ only in name. The result depends solely on the seed passed to the constructor.
    /// </summary>
    [Serializable()]
    internal sealed class FallbackOptionFunc<c, r> : FSharpFunc<c, FSharpOption<r>> {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<r> initial;
      
      [DebuggerNonUserCode()]
      internal FallbackOptionFunc(FSharpOption<r> initial) {
        this.initial = initial;
      }
      
      public override FSharpOption<r> Invoke(c ctx) {
        return this.initial;
      }
    }
    
    /// <summary>
    /// Left-first combiner for two label results; the second label's result is returned only when
    /// the first gave None.
    /// </summary>
    [Serializable()]
    internal sealed class ReportLabelFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.ReportLabel, FSharpOption<r>>, Folded<Syntax.ReportLabel, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal ReportLabelFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ReportLabel, FSharpOption<r>> rl1acc, Folded<Syntax.ReportLabel, FSharpOption<r>> rl2acc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = rl1acc.ResultValue;
        second = rl2acc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly ReportLabelFirstSome<c, r> Instance = new ReportLabelFirstSome<c, r>();
    }
    
    /// <summary>
    /// Ignores all five arguments (context, identifier, label string, optional attributes and
    /// positions) and returns the option given at construction. A null str or a None attributesOpt
    /// therefore cannot change the result.
    /// </summary>
    [Serializable()]
    internal sealed class LabelOptionConstant<c, r> : OptimizedClosures.FSharpFunc<c, Syntax.Identifier, string, FSharpOption<Syntax.LabelAttributes>, ImmutableArray<Syntax.Position>, FSharpOption<r>> {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<r> initial;
      
      [DebuggerNonUserCode()]
      internal LabelOptionConstant(FSharpOption<r> initial) {
        this.initial = initial;
      }
      
      public override FSharpOption<r> Invoke(c ctx, Syntax.Identifier lid, string str, FSharpOption<Syntax.LabelAttributes> attributesOpt, ImmutableArray<Syntax.Position> p) {
        return this.initial;
      }
    }
    
    /// <summary>
    /// Constant result for a node carrying an identifier and a list of IdentifierEqualsString
    /// values. The list may be empty or long without changing the answer, since only initial is
    /// returned.
    /// </summary>
    [Serializable()]
    internal sealed class IdentifierEqualsConstant<c, r> : OptimizedClosures.FSharpFunc<c, Syntax.Identifier, FSharpList<Syntax.IdentifierEqualsString>, ImmutableArray<Syntax.Position>, FSharpOption<r>> {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<r> initial;
      
      [DebuggerNonUserCode()]
      internal IdentifierEqualsConstant(FSharpOption<r> initial) {
        this.initial = initial;
      }
      
      public override FSharpOption<r> Invoke(c ctx, Syntax.Identifier lid, FSharpList<Syntax.IdentifierEqualsString> idss, ImmutableArray<Syntax.Position> p) {
        return this.initial;
      }
    }
    
    /// <summary>
    /// Combines results of two different node kinds: the identifier result outranks the columns
    /// result, so a Some from the columns is seen only when the identifier gave None.
    /// </summary>
    [Serializable()]
    internal sealed class IdentifierColumnsFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.Identifier, FSharpOption<r>>, Folded<Syntax.ReportColumns, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal IdentifierColumnsFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.Identifier, FSharpOption<r>> idacc, Folded<Syntax.ReportColumns, FSharpOption<r>> rcacc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = idacc.ResultValue;
        second = rcacc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly IdentifierColumnsFirstSome<c, r> Instance = new IdentifierColumnsFirstSome<c, r>();
    }
    
    /// <summary>
    /// The Positioning value pos is accepted but not consulted. When the identifier's result is
    /// Some it is returned; otherwise the data-items result is returned, which may itself be None.
    /// </summary>
    [Serializable()]
    internal sealed class PositionedIdentifierFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Syntax.Positioning, Folded<Syntax.Identifier, FSharpOption<r>>, Folded<Syntax.ReportDataItems, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal PositionedIdentifierFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Syntax.Positioning pos, Folded<Syntax.Identifier, FSharpOption<r>> idacc, Folded<Syntax.ReportDataItems, FSharpOption<r>> rdiacc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = idacc.ResultValue;
        second = rdiacc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly PositionedIdentifierFirstSome<c, r> Instance = new PositionedIdentifierFirstSome<c, r>();
    }
    
    /// <summary>
    /// Identifier result first, property result second. Example: None from the identifier and Some
    /// p from the property yield Some p.
    /// </summary>
    [Serializable()]
    internal sealed class IdentifierPropertyFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.Identifier, FSharpOption<r>>, Folded<Syntax.Property, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal IdentifierPropertyFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.Identifier, FSharpOption<r>> idacc, Folded<Syntax.Property, FSharpOption<r>> pacc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = idacc.ResultValue;
        second = pacc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly IdentifierPropertyFirstSome<c, r> Instance = new IdentifierPropertyFirstSome<c, r>();
    }
    
    /// <summary>
    /// Another context-only constant function. Each instance keeps its own seed, so two instances
    /// built with different options answer differently for the same context.
    /// </summary>
    [Serializable()]
    internal sealed class SeedOptionFunc<c, r> : FSharpFunc<c, FSharpOption<r>> {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<r> initial;
      
      [DebuggerNonUserCode()]
      internal SeedOptionFunc(FSharpOption<r> initial) {
        this.initial = initial;
      }
      
      public override FSharpOption<r> Invoke(c ctx) {
        return this.initial;
      }
    }
    
    /// <summary>
    /// Left-first combiner for two data-set change results, with the same null test used for None
    /// as the other combiners.
    /// </summary>
    [Serializable()]
    internal sealed class DataSetChangeFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.DataSetChange, FSharpOption<r>>, Folded<Syntax.DataSetChange, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal DataSetChangeFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.DataSetChange, FSharpOption<r>> dsc1acc, Folded<Syntax.DataSetChange, FSharpOption<r>> dsc2acc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = dsc1acc.ResultValue;
        second = dsc2acc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly DataSetChangeFirstSome<c, r> Instance = new DataSetChangeFirstSome<c, r>();
    }
    
    /// <summary>
    /// Hands the concrete data-set change result up as is; the position array pos does not
    /// influence the value.
    /// </summary>
    [Serializable()]
    internal sealed class ConcreteDataSetChangeResult<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.ConcreteDataSetChange, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal ConcreteDataSetChangeResult() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ConcreteDataSetChange, FSharpOption<r>> cdscacc, ImmutableArray<Syntax.Position> pos) {
        return cdscacc.ResultValue;
      }
      
      internal static readonly ConcreteDataSetChangeResult<c, r> Instance = new ConcreteDataSetChangeResult<c, r>();
    }
    
    /// <summary>
    /// Context-only constant function: Invoke returns the stored initial option for every ctx,
    /// including a default or null context value.
    /// </summary>
    [Serializable()]
    internal sealed class BaseOptionFunc<c, r> : FSharpFunc<c, FSharpOption<r>> {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<r> initial;
      
      [DebuggerNonUserCode()]
      internal BaseOptionFunc(FSharpOption<r> initial) {
        this.initial = initial;
      }
      
      public override FSharpOption<r> Invoke(c ctx) {
        return this.initial;
      }
    }
    
    /// <summary>
    /// Combines two key results; the first key's Some wins, and the second key's result is used
    /// only when the first gave None.
    /// </summary>
    [Serializable()]
    internal sealed class KeyFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.Key, FSharpOption<r>>, Folded<Syntax.Key, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal KeyFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.Key, FSharpOption<r>> k1acc, Folded<Syntax.Key, FSharpOption<r>> k2acc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = k1acc.ResultValue;
        second = k2acc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly KeyFirstSome<c, r> Instance = new KeyFirstSome<c, r>();
    }
    
    /// <summary>
    /// Works in two stages. Invoke takes the first five arguments and returns a closure that still
    /// waits for the position array, so the option is chosen only when that closure is called.
    /// </summary>
    [Serializable()]
    internal sealed class FieldsPropertyBuilder<c, r> : OptimizedClosures.FSharpFunc<c, bool, Syntax.Identifier, Folded<FSharpList<Syntax.Identifier>, FSharpOption<r>>, Folded<Syntax.Property, FSharpOption<r>>, FSharpFunc<ImmutableArray<Syntax.Position>, FSharpOption<r>>> {
      
      [DebuggerNonUserCode()]
      internal FieldsPropertyBuilder() {
      }
      
      [DebuggerNonUserCode()]
      public override FSharpFunc<ImmutableArray<Syntax.Position>, FSharpOption<r>> Invoke(c ctx, bool e, Syntax.Identifier n, Folded<FSharpList<Syntax.Identifier>, FSharpOption<r>> fieldsacc, Folded<Syntax.Property, FSharpOption<r>> pacc) {
        // Each call allocates a new closure holding every argument. Nothing is cached, so calling
        // the returned closure twice reads the two accumulators again.
        return new FieldsPropertyClosure<c, r>(this, ctx, e, n, fieldsacc, pacc);
      }
      
      internal static readonly FieldsPropertyBuilder<c, r> Instance = new FieldsPropertyBuilder<c, r>();
    }
    
    /// <summary>
    /// Second stage of the builder: holds the captured values in public fields and, once given
    /// positions, applies the left-first rule to the fields-list result and the property result.
    /// </summary>
    [Serializable()]
    internal sealed class FieldsPropertyClosure<c, r> : FSharpFunc<ImmutableArray<Syntax.Position>, FSharpOption<r>> {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FieldsPropertyBuilder<c, r> Owner;
      
      public c ctx;
      
      public bool e;
      
      public Syntax.Identifier n;
      
      public Folded<FSharpList<Syntax.Identifier>, FSharpOption<r>> fieldsacc;
      
      public Folded<Syntax.Property, FSharpOption<r>> pacc;
      
      [DebuggerNonUserCode()]
      internal FieldsPropertyClosure(FieldsPropertyBuilder<c, r> owner, c ctx, bool e, Syntax.Identifier n, Folded<FSharpList<Syntax.Identifier>, FSharpOption<r>> fieldsacc, Folded<Syntax.Property, FSharpOption<r>> pacc) {
        this.Owner = owner;
        this.ctx = ctx;
        this.e = e;
        this.n = n;
        this.fieldsacc = fieldsacc;
        this.pacc = pacc;
      }
      
      /// <summary>
      /// Copies the two captured accumulators to locals and reads their results. The position array
      /// p plays no part, so any p gives the same answer for a given closure. Example: fields None
      /// and property Some x yield Some x.
      /// </summary>
      public override FSharpOption<r> Invoke(ImmutableArray<Syntax.Position> p) {
        FSharpOption<r> second;
        FSharpOption<r> first;
        Folded<FSharpList<Syntax.Identifier>, FSharpOption<r>> fieldsacc = this.fieldsacc;
        Folded<Syntax.Property, FSharpOption<r>> pacc = this.pacc;
        first = fieldsacc.ResultValue;
        second = pacc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
    }
    
    /// <summary>
    /// Forwards the key's folded result and drops the positions, the same shape as the label and
    /// data-set change pass-throughs.
    /// </summary>
    [Serializable()]
    internal sealed class KeyResult<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.Key, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal KeyResult() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.Key, FSharpOption<r>> kacc, ImmutableArray<Syntax.Position> p) {
        return kacc.ResultValue;
      }
      
      internal static readonly KeyResult<c, r> Instance = new KeyResult<c, r>();
    }
    
    /// <summary>
    /// Left-first combiner for two field results: Some from the first field, else whatever the
    /// second field produced.
    /// </summary>
    [Serializable()]
    internal sealed class FieldFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.Field, FSharpOption<r>>, Folded<Syntax.Field, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal FieldFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.Field, FSharpOption<r>> f1acc, Folded<Syntax.Field, FSharpOption<r>> f2acc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = f1acc.ResultValue;
        second = f2acc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly FieldFirstSome<c, r> Instance = new FieldFirstSome<c, r>();
    }
    
    /// <summary>
    /// Combines a type definition's result with its property result, type definition first. The
    /// tuple fh (an int, an identifier and a type definition) and the positions are received but
    /// not read, so calls that differ only in these return the same option.
    /// </summary>
    [Serializable()]
    internal sealed class TypeDefinitionPropertyResult<c, r> : OptimizedClosures.FSharpFunc<c, Tuple<int, Syntax.Identifier, Syntax.TypeDefinition>, Folded<Syntax.TypeDefinition, FSharpOption<r>>, Folded<Syntax.Property, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal TypeDefinitionPropertyResult() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Tuple<int, Syntax.Identifier, Syntax.TypeDefinition> fh, Folded<Syntax.TypeDefinition, FSharpOption<r>> tdacc, Folded<Syntax.Property, FSharpOption<r>> pacc, ImmutableArray<Syntax.Position> p) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = tdacc.ResultValue;
        second = pacc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly TypeDefinitionPropertyResult<c, r> Instance = new TypeDefinitionPropertyResult<c, r>();
    }
    
    /// <summary>
    /// Returns the seeded option for any context and system field. Unlike the context-only
    /// constants, it takes two arguments at once as an optimized closure.
    /// </summary>
    [Serializable()]
    internal sealed class SystemFieldConstant2<c, r> : OptimizedClosures.FSharpFunc<c, Syntax.SystemField, FSharpOption<r>> {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<r> initial;
      
      [DebuggerNonUserCode()]
      internal SystemFieldConstant2(FSharpOption<r> initial) {
        this.initial = initial;
      }
      
      public override FSharpOption<r> Invoke(c ctx, Syntax.SystemField sf) {
        return this.initial;
      }
    }
    
    /// <summary>
    /// Joins one system field's result with the result for a list of system fields, single field
    /// first, so the list's result is returned only when the single field gave None.
    /// </summary>
    [Serializable()]
    internal sealed class SystemFieldListFirstSome<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.SystemField, FSharpOption<r>>, Folded<FSharpList<Syntax.SystemField>, FSharpOption<r>>, FSharpOption<r>> {
      
      [DebuggerNonUserCode()]
      internal SystemFieldListFirstSome() {
      }
      
      public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.SystemField, FSharpOption<r>> sfacc, Folded<FSharpList<Syntax.SystemField>, FSharpOption<r>> sfsacc) {
        FSharpOption<r> first;
        FSharpOption<r> second;
        first = sfacc.ResultValue;
        second = sfsacc.ResultValue;
        if (first != null) {
          return first;
        }
        else {
          return second;
        }
      }
      
      internal static readonly SystemFieldListFirstSome<c, r> Instance = new SystemFieldListFirstSome<c, r>();
    }
    
    [Serializable()]
    internal sealed partial class IdentifierOrPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Syntax.Identifier, FSharpOption<r>>, Folded<Syntax.Property, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>> {
      
      /// <summary>
      /// Parameterless and holds no state, like the other stateless combiners in this document.
      /// </summary>
      [DebuggerNonUserCode()]
      internal IdentifierOrPropertyCombiner() {
      }
    }
  }
}
