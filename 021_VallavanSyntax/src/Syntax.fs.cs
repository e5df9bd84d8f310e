/*
 * Models report data items as a syntax tree. ReportDataItems is a closed union with three cases:
 * an empty case held as one shared instance, a sequence that pairs two ReportDataItems, and a
 * single case that wraps one ReportDataItem record. Because a sequence may hold any case on either
 * side, a list of items is a binary tree. For example, three records a, b, c can be built as
 * Sequence(Item a, Sequence(Item b, Item c)). The record stores a name, a table reference,
 * elements, properties and source positions, all set once by its constructor. Callers branch on
 * Tag or the Is properties, and ToString and the debugger view print the whole structure with F#'s
 * %A formatter.
 */
using System;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using System.Collections.Immutable;
using FParsec;

namespace Vallavan.Syntax
{
  /// <summary>
  /// The base is abstract and its constructor is internal, so the cases are the nested classes
  /// below. The CompilationMapping SumType mark lets F# reflection and %A printing treat it as a
  /// union.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class ReportDataItems
  {
    /// <summary>
    /// Every value read through ReportDataItemsEmpty is this one object, so two empties from that
    /// property are reference-equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ReportDataItems _unique_ReportDataItemsEmpty = new _ReportDataItemsEmpty();

    /// <summary>
    /// DynamicDependency keeps fields, nested types and properties from being trimmed away, because
    /// reflection-based printing reads them at run time.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportDataItems))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ReportDataItems()
    {
    }

    /// <summary>
    /// Returns the shared singleton and allocates nothing, so using it freely costs no memory.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static ReportDataItems ReportDataItemsEmpty
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode] get => (ReportDataItems) ReportDataItems._unique_ReportDataItemsEmpty;
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsReportDataItemsEmpty
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this is _ReportDataItemsEmpty;
    }

    /// <summary>
    /// Union case 1. The tuple is stored as given with no check, so either half may be any case,
    /// including another sequence or empty.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static ReportDataItems NewReportDataItemsSequence(global::System.ValueTuple<ReportDataItems, ReportDataItems> item) => (ReportDataItems) new ReportDataItemsSequence(item);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsReportDataItemsSequence
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this is ReportDataItemsSequence;
    }

    /// <summary>
    /// Union case 2. Wraps one record without copying or checking it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static ReportDataItems NewReportDataItem(Vallavan.Syntax.ReportDataItem item) => (ReportDataItems) new ReportDataItem(item);

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsReportDataItem
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this is ReportDataItem;
    }

    /// <summary>
    /// Returns 0 for empty, 1 for sequence and 2 for single, the same indexes as the
    /// CompilationMapping case numbers. It works by type tests: a NewReportDataItemsSequence value
    /// fails the first test and passes the second, giving 1, and any value passing neither falls to
    /// 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this is ReportDataItem ? 2 : (this is ReportDataItemsSequence ? 1 : 0);
    }

    /// <summary>
    /// Used by the DebuggerDisplay attributes on the base and each case. It formats with the
    /// "%+0.8A" pattern, which differs from the plain "%+A" that ToString uses.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() => (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportDataItems, string>>(new PrintfFormat<FSharpFunc<ReportDataItems, string>, Unit, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints the full nested structure, so the output and its cost grow with the size of the tree.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportDataItems, string>>(new PrintfFormat<FSharpFunc<ReportDataItems, string>, Unit, string, string, ReportDataItems>("%+A")).Invoke(this);

    /// <summary>
    /// Gives the same answer as IsReportDataItemsEmpty, using the same type test.
    /// </summary>
    public bool IsEmpty
    {
      get => this is _ReportDataItemsEmpty;
    }

    /// <summary>
    /// The empty case has no data. Code in the assembly that calls this constructor directly gets a
    /// value that still tests as empty but is not reference-equal to the singleton.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof (ReportDataItems.ReportDataItemsEmptyProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _ReportDataItemsEmpty : ReportDataItems
    {
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportDataItems))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal _ReportDataItemsEmpty()
      {
      }
    }

    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof (ReportDataItems.ReportDataItemsSequenceProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReportDataItemsSequence : ReportDataItems
    {
      /// <summary>
      /// Readonly and set only by the constructor, so a sequence node never changes after it is
      /// built.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::System.ValueTuple<ReportDataItems, ReportDataItems> item;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportDataItems))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItemsSequence(global::System.ValueTuple<ReportDataItems, ReportDataItems> item) => this.item = item;
      /// <summary>
      /// Field 1,0 marks this as field 0 of case 1 for F# reflection.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public global::System.ValueTuple<ReportDataItems, ReportDataItems> Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode] get => this.item;
      }
    }

    /// <summary>
    /// A nested ReportDataItem is the single-item case. It shares its name with the record
    /// Vallavan.Syntax.ReportDataItem, which it wraps, so code inside this class must use the fully
    /// qualified name to reach the record.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof (ReportDataItems.ReportDataItemProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReportDataItem : ReportDataItems
    {
      /// <summary>
      /// Holds the record itself; the fully qualified type name picks the record rather than this
      /// nested class.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly Vallavan.Syntax.ReportDataItem item;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportDataItems))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItem(Vallavan.Syntax.ReportDataItem item) => this.item = item;
      /// <summary>
      /// Field 2,0 marks this as field 0 of case 2.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public Vallavan.Syntax.ReportDataItem Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode] get => this.item;
      }
    }

    /// <summary>
    /// The DebuggerTypeProxy attributes on the cases show these proxies in the debugger. This one
    /// exposes no members, so an empty value shows no fields.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ReportDataItemsEmptyProxy
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal ReportDataItems._ReportDataItemsEmpty _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportDataItems))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public ReportDataItemsEmptyProxy(ReportDataItems._ReportDataItemsEmpty obj) => this._obj = obj;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ReportDataItemsSequenceProxy
    {
      /// <summary>
      /// Keeps the node being shown and is hidden itself, so only Item appears in the debugger.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal ReportDataItems.ReportDataItemsSequence _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportDataItems))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public ReportDataItemsSequenceProxy(ReportDataItems.ReportDataItemsSequence obj) => this._obj = obj;

      /// <summary>
      /// Reads the node's field directly, giving the same pair as the case's own Item.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public global::System.ValueTuple<ReportDataItems, ReportDataItems> Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode] get => this._obj.item;
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ReportDataItemProxy
    {
      /// <summary>
      /// Keeps the single-item node being shown; only its Item is listed.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal ReportDataItems.ReportDataItem _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportDataItems))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public ReportDataItemProxy(ReportDataItems.ReportDataItem obj) => this._obj = obj;

      /// <summary>
      /// Shows the wrapped record from the node's field.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public Vallavan.Syntax.ReportDataItem Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode] get => this._obj.item;
      }
    }
  }

  /// <summary>
  /// Record of one report data item. Values come only through the constructor, and the public
  /// properties are read-only.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.RecordType)]
  [global::System.Serializable]
  public sealed class ReportDataItem
  {
    /// <summary>
    /// The backing fields are internal and hidden from the debugger, so the debugger lists the
    /// public properties instead.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Identifier nameValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ObjectReference tableValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ReportDataItemElement elementsValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Property propertiesValue;
    /// <summary>
    /// ImmutableArray is a struct. A default value passed to the constructor is stored as is, and
    /// reading its Length or enumerating it throws, so callers should pass an initialized array,
    /// empty if there are no positions.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ImmutableArray<Position> positionsValue;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Identifier Name
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this.nameValue;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ObjectReference Table
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this.tableValue;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public ReportDataItemElement Elements
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this.elementsValue;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public Property Properties
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this.propertiesValue;
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public ImmutableArray<Position> Positions
    {
      [global::System.Diagnostics.DebuggerNonUserCode] get => this.positionsValue;
    }

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportDataItem))]
    public ReportDataItem(Identifier name, ObjectReference table, ReportDataItemElement elements, Property properties, ImmutableArray<Position> positions)
    {
      this.nameValue = name;
      this.tableValue = table;
      this.elementsValue = elements;
      this.propertiesValue = properties;
      this.positionsValue = positions;
    }

    /// <summary>
    /// Prints the record with its field names through the %A formatter, descending into the nested
    /// values.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Syntax.ReportDataItem, string>>(new PrintfFormat<FSharpFunc<Vallavan.Syntax.ReportDataItem, string>, Unit, string, string, Vallavan.Syntax.ReportDataItem>("%+A")).Invoke(this);
  }
}
