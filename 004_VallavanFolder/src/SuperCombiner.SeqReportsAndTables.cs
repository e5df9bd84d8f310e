/*
 * These F# function objects serve as callbacks for a fold that turns report, label, column, key,
 * field and property syntax into lazily appended sequences of analyzed items. Leaf cases such as
 * InitialSeqFunc, ConstantLabelFolder and SystemFieldSeqFunc ignore their arguments and return a
 * sequence given at construction. Append folders join two child accumulators' ResultValue
 * sequences with SeqModule.Append, left child first. Passthrough folders hand one child's result
 * upward and drop positions. PropertyFieldsClosure and FoldRoot are curried: their five-argument
 * Invoke returns an inner function that captures those arguments and waits for the positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan;
using Vallavan.Syntax;
using System.Runtime.CompilerServices;


namespace Vallavan.Folder
{
   public static partial class SuperCombiner
   {
      /// <summary>
      /// Turns a fixed sequence into an F# function from unit. Invoke hands back the same reference
      /// on every call, so whether the items are computed once or on each enumeration depends on
      /// the sequence passed in.
      /// </summary>
      [Serializable]
      internal sealed class InitialSeqFunc<analyzed>
         : FSharpFunc<Unit, IEnumerable<analyzed>>
      {
         /// <summary>
         /// Hidden from the debugger view but still public and writable. Reassigning it changes
         /// what later Invoke calls return.
         /// </summary>
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public IEnumerable<analyzed> initial;
         [DebuggerNonUserCode]
         internal InitialSeqFunc(IEnumerable<analyzed> initial)
         {
            this.initial = initial;
         }
         public override IEnumerable<analyzed> Invoke(Unit ctx)
         {
            return initial;
         }
      }

      /// <summary>
      /// Combines the results of two ReportLabel subtrees. The first label's items come first: if
      /// rl1acc yields [a] and rl2acc yields [b, c], the result enumerates a, b, c.
      /// SeqModule.Append is lazy, so neither side is enumerated until the combined sequence is.
      /// </summary>
      [Serializable]
      internal sealed class AppendReportLabelFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLabel, IEnumerable<analyzed>>, Folded<ReportLabel, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendReportLabelFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<ReportLabel, IEnumerable<analyzed>> rl1acc, Folded<ReportLabel, IEnumerable<analyzed>> rl2acc)
         {
            return SeqModule.Append<analyzed>(rl1acc.ResultValue, rl2acc.ResultValue);
         }
         /// <summary>
         /// The folder holds no state, so one shared instance is enough. Being a static field of a
         /// generic class, there is one instance per element type analyzed.
         /// </summary>
         internal static readonly AppendReportLabelFolder<analyzed> AppendInstance = new AppendReportLabelFolder<analyzed>();
      }

      /// <summary>
      /// Leaf case for a label. The identifier, text, optional attributes and positions are all
      /// ignored, so every label folds to the same initial sequence.
      /// </summary>
      [Serializable]
      internal sealed class ConstantLabelFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public IEnumerable<analyzed> initial;
         [DebuggerNonUserCode]
         internal ConstantLabelFolder(IEnumerable<analyzed> initial)
         {
            this.initial = initial;
         }
         /// <summary>
         /// Called with all five arguments at once through the optimized closure base class,
         /// avoiding a chain of partial applications.
         /// </summary>
         public override IEnumerable<analyzed> Invoke(Unit ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt, ImmutableArray<Position> p)
         {
            return initial;
         }
      }

      /// <summary>
      /// Leaf case for an identifier with its list of IdentifierEqualsString pairs. The list is not
      /// inspected, so an empty list and a long one give the same result.
      /// </summary>
      [Serializable]
      internal sealed class ConstantIdentifierFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public IEnumerable<analyzed> initial;
         [DebuggerNonUserCode]
         internal ConstantIdentifierFolder(IEnumerable<analyzed> initial)
         {
            this.initial = initial;
         }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
         {
            return initial;
         }
      }

      /// <summary>
      /// Identifier results are placed before the report columns results; swapping the arguments to
      /// Append would reverse that order in the output.
      /// </summary>
      [Serializable]
      internal sealed class AppendReportColumnsFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<analyzed>>, Folded<ReportColumns, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendReportColumnsFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<Identifier, IEnumerable<analyzed>> idacc, Folded<ReportColumns, IEnumerable<analyzed>> rcacc)
         {
            return SeqModule.Append<analyzed>(idacc.ResultValue, rcacc.ResultValue);
         }
         internal static readonly AppendReportColumnsFolder<analyzed> AppendInstance = new AppendReportColumnsFolder<analyzed>();
      }

      /// <summary>
      /// The Positioning argument is taken to match the fold's shape but has no effect; only the
      /// identifier and data-item results are joined, identifier first.
      /// </summary>
      [Serializable]
      internal sealed class AppendReportDataItemsFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, IEnumerable<analyzed>>, Folded<ReportDataItems, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendReportDataItemsFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Positioning pos, Folded<Identifier, IEnumerable<analyzed>> idacc, Folded<ReportDataItems, IEnumerable<analyzed>> rdiacc)
         {
            return SeqModule.Append<analyzed>(idacc.ResultValue, rdiacc.ResultValue);
         }
         internal static readonly AppendReportDataItemsFolder<analyzed> AppendInstance = new AppendReportDataItemsFolder<analyzed>();
      }

      /// <summary>
      /// Joins an identifier's results with its property's results, identifier first.
      /// </summary>
      [Serializable]
      internal sealed class AppendPropertyFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<analyzed>>, Folded<Property, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendPropertyFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<Identifier, IEnumerable<analyzed>> idacc, Folded<Property, IEnumerable<analyzed>> pacc)
         {
            return SeqModule.Append<analyzed>(idacc.ResultValue, pacc.ResultValue);
         }
         internal static readonly AppendPropertyFolder<analyzed> AppendInstance = new AppendPropertyFolder<analyzed>();
      }

      /// <summary>
      /// Behaves exactly like InitialSeqFunc, returning the stored sequence on every call.
      /// </summary>
      [Serializable]
      internal sealed class InitialSeqThunk<analyzed>
         : FSharpFunc<Unit, IEnumerable<analyzed>>
      {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public IEnumerable<analyzed> initial;
         [DebuggerNonUserCode]
         internal InitialSeqThunk(IEnumerable<analyzed> initial)
         {
            this.initial = initial;
         }
         public override IEnumerable<analyzed> Invoke(Unit ctx)
         {
            return initial;
         }
      }

      /// <summary>
      /// Joins two DataSetChange results in argument order, first change's items first.
      /// </summary>
      [Serializable]
      internal sealed class AppendDataSetChangeFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<DataSetChange, IEnumerable<analyzed>>, Folded<DataSetChange, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendDataSetChangeFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<DataSetChange, IEnumerable<analyzed>> dsc1acc, Folded<DataSetChange, IEnumerable<analyzed>> dsc2acc)
         {
            return SeqModule.Append<analyzed>(dsc1acc.ResultValue, dsc2acc.ResultValue);
         }
         internal static readonly AppendDataSetChangeFolder<analyzed> AppendInstance = new AppendDataSetChangeFolder<analyzed>();
      }

      /// <summary>
      /// Passthrough for a concrete data-set change: the child's sequence is returned unchanged and
      /// the positions are dropped, so nothing is added at this level.
      /// </summary>
      [Serializable]
      internal sealed class ConcreteDataSetChangeFolder2<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteDataSetChange, IEnumerable<analyzed>>, ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal ConcreteDataSetChangeFolder2() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<ConcreteDataSetChange, IEnumerable<analyzed>> cdscacc, ImmutableArray<Position> pos)
         {
            return cdscacc.ResultValue;
         }
         internal static readonly ConcreteDataSetChangeFolder2<analyzed> PassthroughInstance = new ConcreteDataSetChangeFolder2<analyzed>();
      }

      /// <summary>
      /// Same behavior as InitialSeqFunc and InitialSeqThunk.
      /// </summary>
      [Serializable]
      internal sealed class InitialSeqDelay<analyzed>
         : FSharpFunc<Unit, IEnumerable<analyzed>>
      {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public IEnumerable<analyzed> initial;
         [DebuggerNonUserCode]
         internal InitialSeqDelay(IEnumerable<analyzed> initial)
         {
            this.initial = initial;
         }
         public override IEnumerable<analyzed> Invoke(Unit ctx)
         {
            return initial;
         }
      }

      /// <summary>
      /// Joins two Key results in argument order, first key's items first.
      /// </summary>
      [Serializable]
      internal sealed class AppendKeyFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<Key, IEnumerable<analyzed>>, Folded<Key, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendKeyFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<Key, IEnumerable<analyzed>> k1acc, Folded<Key, IEnumerable<analyzed>> k2acc)
         {
            return SeqModule.Append<analyzed>(k1acc.ResultValue, k2acc.ResultValue);
         }
         internal static readonly AppendKeyFolder<analyzed> AppendInstance = new AppendKeyFolder<analyzed>();
      }

      /// <summary>
      /// First stage of a curried callback. Invoke takes the flag, name and two child accumulators
      /// and does no appending itself; it returns a PropertyFieldsInner that does the work once
      /// positions are supplied.
      /// </summary>
      [Serializable]
      internal sealed class PropertyFieldsClosure<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, bool, Identifier, Folded<FSharpList<Identifier>, IEnumerable<analyzed>>, Folded<Property, IEnumerable<analyzed>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<analyzed>>>
      {
         [DebuggerNonUserCode]
         internal PropertyFieldsClosure() { }
         [DebuggerNonUserCode]
         public override FSharpFunc<ImmutableArray<Position>, IEnumerable<analyzed>> Invoke(Unit ctx, bool e, Identifier n, Folded<FSharpList<Identifier>, IEnumerable<analyzed>> fieldsacc, Folded<Property, IEnumerable<analyzed>> pacc)
         {
            // Passing this lets the inner function keep a link to the shared outer instance along
            // with the captured arguments.
            return new PropertyFieldsInner<analyzed>(this, ctx, e, n, fieldsacc, pacc);
         }
         /// <summary>
         /// Shared stateless instance; each Invoke call still allocates a new inner object.
         /// </summary>
         internal static readonly PropertyFieldsClosure<analyzed> Instance = new PropertyFieldsClosure<analyzed>();
      }

      /// <summary>
      /// Second stage of the curried callback, holding the arguments captured by
      /// PropertyFieldsClosure.Invoke until the positions arrive.
      /// </summary>
      [Serializable]
      internal sealed class PropertyFieldsInner<analyzed>
         : FSharpFunc<ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public PropertyFieldsClosure<analyzed> Outer;
         /// <summary>
         /// ctx, IsEnabled and Name are stored but not read by Invoke below, so the flag and name
         /// do not affect the output.
         /// </summary>
         public Unit ctx;
         public bool IsEnabled;
         public Identifier Name;
         public Folded<FSharpList<Identifier>, IEnumerable<analyzed>> fieldsacc;
         public Folded<Property, IEnumerable<analyzed>> pacc;
         [DebuggerNonUserCode]
         internal PropertyFieldsInner(PropertyFieldsClosure<analyzed> outer, Unit ctx, bool e, Identifier n, Folded<FSharpList<Identifier>, IEnumerable<analyzed>> fieldsacc, Folded<Property, IEnumerable<analyzed>> pacc)
         {
            Outer = outer;
            this.ctx = ctx;
            IsEnabled = e;
            Name = n;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
         }
         /// <summary>
         /// The positions are ignored. The result is the fields accumulator's sequence followed by
         /// the property's, e.g. fields [x, y] and property [z] give x, y, z.
         /// </summary>
         public override IEnumerable<analyzed> Invoke(ImmutableArray<Position> p)
         {
            return SeqModule.Append<analyzed>(fieldsacc.ResultValue, pacc.ResultValue);
         }
      }

      /// <summary>
      /// Passthrough for a key: returns the child key's sequence and discards the positions.
      /// </summary>
      [Serializable]
      internal sealed class KeyPassthroughFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<Key, IEnumerable<analyzed>>, ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal KeyPassthroughFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<Key, IEnumerable<analyzed>> kacc, ImmutableArray<Position> p)
         {
            return kacc.ResultValue;
         }
         internal static readonly KeyPassthroughFolder<analyzed> PassthroughInstance = new KeyPassthroughFolder<analyzed>();
      }

      /// <summary>
      /// Joins two Field results in argument order, first field's items first.
      /// </summary>
      [Serializable]
      internal sealed class AppendFieldFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<Field, IEnumerable<analyzed>>, Folded<Field, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendFieldFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<Field, IEnumerable<analyzed>> f1acc, Folded<Field, IEnumerable<analyzed>> f2acc)
         {
            return SeqModule.Append<analyzed>(f1acc.ResultValue, f2acc.ResultValue);
         }
         internal static readonly AppendFieldFolder<analyzed> AppendInstance = new AppendFieldFolder<analyzed>();
      }

      /// <summary>
      /// Folds a type-definition node. The (int, Identifier, TypeDefinition) tuple and the
      /// positions are not used; only the type definition's results followed by the property's
      /// results are returned.
      /// </summary>
      [Serializable]
      internal sealed class AppendTypeDefinitionFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, IEnumerable<analyzed>>, Folded<Property, IEnumerable<analyzed>>, ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendTypeDefinitionFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, IEnumerable<analyzed>> tdacc, Folded<Property, IEnumerable<analyzed>> pacc, ImmutableArray<Position> p)
         {
            return SeqModule.Append<analyzed>(tdacc.ResultValue, pacc.ResultValue);
         }
         internal static readonly AppendTypeDefinitionFolder<analyzed> AppendInstance = new AppendTypeDefinitionFolder<analyzed>();
      }

      /// <summary>
      /// Leaf case for a single SystemField: the field is ignored and the stored sequence is
      /// returned.
      /// </summary>
      [Serializable]
      internal sealed class SystemFieldSeqFunc<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, SystemField, IEnumerable<analyzed>>
      {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public IEnumerable<analyzed> initial;
         [DebuggerNonUserCode]
         internal SystemFieldSeqFunc(IEnumerable<analyzed> initial)
         {
            this.initial = initial;
         }
         public override IEnumerable<analyzed> Invoke(Unit ctx, SystemField sf)
         {
            return initial;
         }
      }

      /// <summary>
      /// Places one system field's results ahead of the results for a list of system fields.
      /// Applied at each step of a list fold, this keeps items in list order.
      /// </summary>
      [Serializable]
      internal sealed class AppendSystemFieldFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<SystemField, IEnumerable<analyzed>>, Folded<FSharpList<SystemField>, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendSystemFieldFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<SystemField, IEnumerable<analyzed>> sfacc, Folded<FSharpList<SystemField>, IEnumerable<analyzed>> sfsacc)
         {
            return SeqModule.Append<analyzed>(sfacc.ResultValue, sfsacc.ResultValue);
         }
         internal static readonly AppendSystemFieldFolder<analyzed> AppendInstance = new AppendSystemFieldFolder<analyzed>();
      }

      /// <summary>
      /// Same join as AppendPropertyFolder, identifier first, but also accepts a positions
      /// argument, which it ignores.
      /// </summary>
      [Serializable]
      internal sealed class AppendIdentifierPropertyFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<analyzed>>, Folded<Property, IEnumerable<analyzed>>, ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendIdentifierPropertyFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<Identifier, IEnumerable<analyzed>> idacc, Folded<Property, IEnumerable<analyzed>> pacc, ImmutableArray<Position> p)
         {
            return SeqModule.Append<analyzed>(idacc.ResultValue, pacc.ResultValue);
         }
         internal static readonly AppendIdentifierPropertyFolder<analyzed> AppendInstance = new AppendIdentifierPropertyFolder<analyzed>();
      }

      /// <summary>
      /// Passthrough for a field: returns the child field's sequence and discards the positions.
      /// </summary>
      [Serializable]
      internal sealed class FieldPassthroughFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<Field, IEnumerable<analyzed>>, ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal FieldPassthroughFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<Field, IEnumerable<analyzed>> facc, ImmutableArray<Position> p)
         {
            return facc.ResultValue;
         }
         internal static readonly FieldPassthroughFolder<analyzed> PassthroughInstance = new FieldPassthroughFolder<analyzed>();
      }

      /// <summary>
      /// Another fixed-sequence supplier with the same behavior as InitialSeqFunc.
      /// </summary>
      [Serializable]
      internal sealed class InitialSeqSupplier<analyzed>
         : FSharpFunc<Unit, IEnumerable<analyzed>>
      {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public IEnumerable<analyzed> initial;
         [DebuggerNonUserCode]
         internal InitialSeqSupplier(IEnumerable<analyzed> initial)
         {
            this.initial = initial;
         }
         public override IEnumerable<analyzed> Invoke(Unit ctx)
         {
            return initial;
         }
      }

      /// <summary>
      /// Joins two FieldGroup results in argument order, first group's items first.
      /// </summary>
      [Serializable]
      internal sealed class AppendFieldGroupFolder<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, Folded<FieldGroup, IEnumerable<analyzed>>, Folded<FieldGroup, IEnumerable<analyzed>>, IEnumerable<analyzed>>
      {
         [DebuggerNonUserCode]
         internal AppendFieldGroupFolder() { }
         public override IEnumerable<analyzed> Invoke(Unit ctx, Folded<FieldGroup, IEnumerable<analyzed>> fg1acc, Folded<FieldGroup, IEnumerable<analyzed>> fg2acc)
         {
            return SeqModule.Append<analyzed>(fg1acc.ResultValue, fg2acc.ResultValue);
         }
         internal static readonly AppendFieldGroupFolder<analyzed> AppendInstance = new AppendFieldGroupFolder<analyzed>();
      }

      /// <summary>
      /// Curried callback shaped like PropertyFieldsClosure, but it takes an optional number
      /// instead of a flag. Invoke only captures its arguments into an AppendFieldsAndProperties.
      /// </summary>
      [Serializable]
      internal sealed class FoldRoot<analyzed>
         : OptimizedClosures.FSharpFunc<Unit, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, IEnumerable<analyzed>>, Folded<Property, IEnumerable<analyzed>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<analyzed>>>
      {
         [DebuggerNonUserCode]
         internal FoldRoot() { }
         [DebuggerNonUserCode]
         public override FSharpFunc<ImmutableArray<Position>, IEnumerable<analyzed>> Invoke(Unit ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<analyzed>> fieldsacc, Folded<Property, IEnumerable<analyzed>> pacc)
         {
            return new AppendFieldsAndProperties<analyzed>(this, ctx, no, id, fieldsacc, pacc);
         }
         /// <summary>
         /// Shared stateless instance; a new AppendFieldsAndProperties is still allocated per
         /// Invoke call.
         /// </summary>
         internal static readonly FoldRoot<analyzed> Instance = new FoldRoot<analyzed>();
      }

      [Serializable]
      internal sealed partial class AppendFieldsAndProperties<analyzed>
         : FSharpFunc<ImmutableArray<Position>, IEnumerable<analyzed>>
      {
         /// <summary>
         /// Link back to the FoldRoot that created this object, hidden from the debugger view.
         /// </summary>
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public FoldRoot<analyzed> Outer;
         public Unit ctx;
         /// <summary>
         /// Optional number captured from FoldRoot.Invoke; it may be None.
         /// </summary>
         public FSharpOption<int> no;
         public Identifier id;
         /// <summary>
         /// Child accumulators for the identifier list and the property, held until the positions
         /// are applied.
         /// </summary>
         public Folded<FSharpList<Identifier>, IEnumerable<analyzed>> fieldsacc;
         public Folded<Property, IEnumerable<analyzed>> pacc;
         /// <summary>
         /// Only stores the captured arguments; no sequence is built here.
         /// </summary>
         [DebuggerNonUserCode]
         internal AppendFieldsAndProperties(FoldRoot<analyzed> outer, Unit ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<analyzed>> fieldsacc, Folded<Property, IEnumerable<analyzed>> pacc)
         {
            Outer = outer;
            this.ctx = ctx;
            this.no = no;
            this.id = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
         }
      }
   }
}
