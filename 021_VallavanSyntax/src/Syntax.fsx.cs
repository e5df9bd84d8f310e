/*
 * Models two closed sets of syntax cases as abstract classes whose only subclasses are nested
 * inside them. ReportColumns is an empty marker, a pair of ReportColumns in sequence, or one
 * ReportColumn. ConcreteDataSetChange adds columns, adds data items at a position, or modifies a
 * property. Callers build values through the static New* factories or the shared empty instance,
 * tell the cases apart with the Is* properties or Tag, and read the payload through the case's
 * Item property. Text output goes through F# printf formatting, and nested proxy classes shape
 * what a debugger shows for each case.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  /// <summary>
  /// The base constructor is internal, so outside this assembly no new cases can be added. The
  /// class has no Equals override, so two separately built values with the same contents compare
  /// unequal and only reference identity counts.
  /// </summary>
  [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), NoComparison, NoEquality, CompilationMapping(SourceConstructFlags.SumType), DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract class ReportColumns
  {
    /// <summary>
    /// Every request for the empty case returns this one shared instance, so empty values can also
    /// be matched by reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ReportColumns _unique_ReportColumnsEmpty = new _ReportColumnsEmpty();

    /// <summary>
    /// DynamicDependency tells the .NET trimmer to keep this type's fields, properties and nested
    /// case types, because the printf formatting and the debugger reach them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportColumns))]
    [DebuggerNonUserCode]
    internal ReportColumns() { }

    /// <summary>
    /// Exposes the shared empty instance. _ReportColumnsEmpty has an internal constructor, so code
    /// outside this assembly can get the empty case only here.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static ReportColumns ReportColumnsEmpty
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]
      get
      {
        return _unique_ReportColumnsEmpty;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsReportColumnsEmpty
    {
      [DebuggerNonUserCode]
      get
      {
        return this is ReportColumns._ReportColumnsEmpty;
      }
    }

    /// <summary>
    /// Stores the pair as given and does not check its elements for null. Nesting pairs can express
    /// runs of more than two columns, for example ((A, B), C) built from two sequence cases.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1), DebuggerNonUserCode]
    public static ReportColumns NewReportColumnsSequence(ValueTuple<ReportColumns, ReportColumns> item)
    {
      return new ReportColumns.ReportColumnsSequence(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsReportColumnsSequence
    {
      [DebuggerNonUserCode]
      get
      {
        return this is ReportColumns.ReportColumnsSequence;
      }
    }

    /// <summary>
    /// Wraps a single Vallavan.Syntax.ReportColumn. The nested case class has the same short name,
    /// so the parameter type is written fully qualified to refer to the outer type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2), DebuggerNonUserCode]
    public static ReportColumns NewReportColumn(Vallavan.Syntax.ReportColumn item)
    {
      return new ReportColumns.ReportColumn(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsReportColumn
    {
      [DebuggerNonUserCode]
      get
      {
        return this is ReportColumns.ReportColumn;
      }
    }

    /// <summary>
    /// Returns the same case index as the CompilationMapping UnionCase numbers: 0 for empty, 1 for
    /// a sequence, 2 for a single column. Switching on it avoids a chain of type tests.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        int _result;
        // The two payload cases are tested explicitly. Anything else falls through to 0, which
        // here can only be the empty case because no other subclass exists.
        if (this is ReportColumns.ReportColumn)
          _result = 2;
        else if (this is ReportColumns.ReportColumnsSequence)
          _result = 1;
        else
          _result = 0;
        return _result;
      }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base class and on every case. It formats with
    /// "%+0.8A" rather than the "%+A" used by ToString.
    /// </summary>
    [SpecialName, DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      var format = new PrintfFormat<FSharpFunc<ReportColumns, string>, Unit, string, string, string>("%+0.8A");
      return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Builds a fresh printf formatter on each call and renders the whole value structurally,
    /// recursing into nested sequences and columns.
    /// </summary>
    public override string ToString()
    {
      var format = new PrintfFormat<FSharpFunc<ReportColumns, string>, Unit, string, string, ReportColumns>("%+A");
      return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Uses the same type test as IsReportColumnsEmpty, so it is true for the shared instance and
    /// for any other _ReportColumnsEmpty object.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        if (this is ReportColumns._ReportColumnsEmpty) return true;
        return false;
      }
    }

    /// <summary>
    /// The empty case carries no data, and its proxy exposes no members, so a debugger shows
    /// nothing to expand.
    /// </summary>
    [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ReportColumns.ReportColumnsEmptyProxy))]
    internal class _ReportColumnsEmpty : ReportColumns
    {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportColumns))]
      [DebuggerNonUserCode]
      internal _ReportColumnsEmpty() : base() { }
    }

    /// <summary>
    /// Holds two ReportColumns in order. The first and second tuple elements are the left and right
    /// parts of the sequence.
    /// </summary>
    [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ReportColumns.ReportColumnsSequenceProxy))]
    public class ReportColumnsSequence : ReportColumns
    {
      /// <summary>
      /// Hidden from the debugger so that only the proxy's Item appears. Internal access lets the
      /// proxy read it directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ValueTuple<ReportColumns, ReportColumns> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportColumns))]
      [DebuggerNonUserCode]
      internal ReportColumnsSequence(ValueTuple<ReportColumns, ReportColumns> item) : base()
      {
        this.item = item;
      }

      /// <summary>
      /// The CompilationMapping arguments name case 1, field 0, which lets F# reflection and
      /// printing find the payload. ValueTuple is a struct, so each read returns a copy of the
      /// pair, but the ReportColumns references inside it are shared.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
      public ValueTuple<ReportColumns, ReportColumns> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    /// <summary>
    /// Wraps a single column. A consumer tells it apart from the outer ReportColumn type by
    /// nesting, for example ReportColumns.ReportColumn.
    /// </summary>
    [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ReportColumns.ReportColumnProxy))]
    public class ReportColumn : ReportColumns
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Vallavan.Syntax.ReportColumn item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportColumns))]
      [DebuggerNonUserCode]
      internal ReportColumn(Vallavan.Syntax.ReportColumn item) : base()
      {
        this.item = item;
      }

      /// <summary>
      /// Marked as field 0 of case 2, matching the Tag value this case reports.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
      public Vallavan.Syntax.ReportColumn Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    /// <summary>
    /// Registered through DebuggerTypeProxy on _ReportColumnsEmpty. It keeps the wrapped object in
    /// a hidden field and adds no visible members.
    /// </summary>
    [SpecialName]
    internal class ReportColumnsEmptyProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ReportColumns._ReportColumnsEmpty _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportColumns))]
      [DebuggerNonUserCode]
      public ReportColumnsEmptyProxy(ReportColumns._ReportColumnsEmpty obj)
      {
        _obj = obj;
      }
    }

    /// <summary>
    /// A debugger shows this proxy instead of the raw case, so the hidden item field appears once
    /// as the Item property.
    /// </summary>
    [SpecialName]
    internal class ReportColumnsSequenceProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ReportColumns.ReportColumnsSequence _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportColumns))]
      [DebuggerNonUserCode]
      public ReportColumnsSequenceProxy(ReportColumns.ReportColumnsSequence obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
      public ValueTuple<ReportColumns, ReportColumns> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }

    /// <summary>
    /// Exposes the wrapped column for debugger display. It holds a reference to the case object and
    /// does not copy the column itself.
    /// </summary>
    [SpecialName]
    internal class ReportColumnProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ReportColumns.ReportColumn _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportColumns))]
      [DebuggerNonUserCode]
      public ReportColumnProxy(ReportColumns.ReportColumn obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
      public Vallavan.Syntax.ReportColumn Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }
  }

  /// <summary>
  /// RequireQualifiedAccess means F# callers must write the type name before each case, such as
  /// ConcreteDataSetChange.Modify. Equality is by reference, as with ReportColumns.
  /// </summary>
  [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), NoComparison, NoEquality, RequireQualifiedAccess, CompilationMapping(SourceConstructFlags.SumType), DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract class ConcreteDataSetChange
  {
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteDataSetChange))]
    [DebuggerNonUserCode]
    internal ConcreteDataSetChange() { }

    /// <summary>
    /// Pairs an Identifier with the ReportColumns to add under it. A ReportColumns sequence lets
    /// one change carry several columns.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]
    public static ConcreteDataSetChange NewAddColumns(ValueTuple<Identifier, ReportColumns> item)
    {
      return new ConcreteDataSetChange.AddColumns(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsAddColumns
    {
      [DebuggerNonUserCode]
      get
      {
        return this is ConcreteDataSetChange.AddColumns;
      }
    }

    /// <summary>
    /// Carries a Positioning, an Identifier and ReportDataItems as one three-element struct tuple.
    /// None of the elements are checked.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1), DebuggerNonUserCode]
    public static ConcreteDataSetChange NewAddDataItems(ValueTuple<Positioning, Identifier, ReportDataItems> item)
    {
      return new ConcreteDataSetChange.AddDataItems(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsAddDataItems
    {
      [DebuggerNonUserCode]
      get
      {
        return this is ConcreteDataSetChange.AddDataItems;
      }
    }

    /// <summary>
    /// Pairs an Identifier with the Property to apply to it. The factory stores the pair unchanged.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2), DebuggerNonUserCode]
    public static ConcreteDataSetChange NewModify(ValueTuple<Identifier, Property> item)
    {
      return new ConcreteDataSetChange.Modify(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsModify
    {
      [DebuggerNonUserCode]
      get
      {
        return this is ConcreteDataSetChange.Modify;
      }
    }

    /// <summary>
    /// Returns 0 for AddColumns, 1 for AddDataItems and 2 for Modify, matching the UnionCase
    /// indices on the factories.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        int _result;
        // AddColumns has no explicit test and is reached through the final else. Because no other
        // subclass exists, a value that is neither Modify nor AddDataItems must be AddColumns.
        if (this is ConcreteDataSetChange.Modify)
          _result = 2;
        else if (this is ConcreteDataSetChange.AddDataItems)
          _result = 1;
        else
          _result = 0;
        return _result;
      }
    }

    /// <summary>
    /// Supplies the text for DebuggerDisplay on this type and its three cases, using the same
    /// "%+0.8A" format as ReportColumns.
    /// </summary>
    [SpecialName, DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      var format = new PrintfFormat<FSharpFunc<ConcreteDataSetChange, string>, Unit, string, string, string>("%+0.8A");
      return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Renders the case and its tuple payload structurally. Nested ReportColumns inside an
    /// AddColumns are printed through the same formatting.
    /// </summary>
    public override string ToString()
    {
      var format = new PrintfFormat<FSharpFunc<ConcreteDataSetChange, string>, Unit, string, string, ConcreteDataSetChange>("%+A");
      return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// The payload is stored once at construction in a readonly field, so a case object does not
    /// change after it is built.
    /// </summary>
    [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ConcreteDataSetChange.AddColumnsProxy))]
    public class AddColumns : ConcreteDataSetChange
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ValueTuple<Identifier, ReportColumns> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteDataSetChange))]
      [DebuggerNonUserCode]
      internal AddColumns(ValueTuple<Identifier, ReportColumns> item) : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
      public ValueTuple<Identifier, ReportColumns> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    /// <summary>
    /// The tuple keeps Positioning first, then Identifier, then ReportDataItems. Consumers read
    /// them as Item1, Item2 and Item3 in that order.
    /// </summary>
    [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ConcreteDataSetChange.AddDataItemsProxy))]
    public class AddDataItems : ConcreteDataSetChange
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ValueTuple<Positioning, Identifier, ReportDataItems> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteDataSetChange))]
      [DebuggerNonUserCode]
      internal AddDataItems(ValueTuple<Positioning, Identifier, ReportDataItems> item) : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
      public ValueTuple<Positioning, Identifier, ReportDataItems> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    /// <summary>
    /// Holds the target Identifier and the Property to apply. CompilationMapping marks its Item as
    /// field 0 of case 2.
    /// </summary>
    [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ConcreteDataSetChange.ModifyProxy))]
    public class Modify : ConcreteDataSetChange
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ValueTuple<Identifier, Property> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteDataSetChange))]
      [DebuggerNonUserCode]
      internal Modify(ValueTuple<Identifier, Property> item) : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
      public ValueTuple<Identifier, Property> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    /// <summary>
    /// Lets the debugger show an AddColumns case as a single Item entry built from the hidden item
    /// field.
    /// </summary>
    [SpecialName]
    internal class AddColumnsProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ConcreteDataSetChange.AddColumns _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteDataSetChange))]
      [DebuggerNonUserCode]
      public AddColumnsProxy(ConcreteDataSetChange.AddColumns obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
      public ValueTuple<Identifier, ReportColumns> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }

    [SpecialName]
    internal class AddDataItemsProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ConcreteDataSetChange.AddDataItems _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteDataSetChange))]
      [DebuggerNonUserCode]
      public AddDataItemsProxy(ConcreteDataSetChange.AddDataItems obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
      public ValueTuple<Positioning, Identifier, ReportDataItems> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }

    /// <summary>
    /// Like the other proxies, it reads the case's internal field directly, so no extra copy of the
    /// payload is kept beyond the struct tuple each read returns.
    /// </summary>
    [SpecialName]
    internal class ModifyProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ConcreteDataSetChange.Modify _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConcreteDataSetChange))]
      [DebuggerNonUserCode]
      public ModifyProxy(ConcreteDataSetChange.Modify obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
      public ValueTuple<Identifier, Property> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }
  }
}
