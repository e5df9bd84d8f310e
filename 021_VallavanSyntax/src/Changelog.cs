/*
 * Models the changes that bring one dataset into line with another as a tree, shaped so that F#
 * code and FSharp.Core reflection treat it as an F# discriminated union. DataSetChange has three
 * cases: a shared empty instance, a sequence pairing two changes, and a positioned change holding
 * a ConcreteDataSetChange with its positions. Longer chains are nested sequences. The
 * CompilationMapping attributes give each case its index and fields, and Tag and the Is properties
 * report the same index, so the %A printer and the debugger views find the data through them.
 * DataSetChanges wraps one such tree as a single-case struct.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  /// <summary>
  /// Instructions that a dataset needs to execute in order to come
  /// into line with another dataset
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [NoComparison]
  [NoEquality]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class DataSetChange
  {
    /// <summary>
    /// The internal constructor keeps subclasses inside this assembly. DynamicDependency stops
    /// trimming from removing the fields, properties and nested case classes, because FSharp.Core
    /// finds them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataSetChange))]
    [DebuggerNonUserCode()]
    internal DataSetChange() { }

    /// <summary>
    /// The empty case holds no fields, so one instance serves every caller of DataSetChangeEmpty.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly DataSetChange _unique_DataSetChangeEmpty = new _DataSetChangeEmpty();

    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static DataSetChange DataSetChangeEmpty
    {
      // Case index 0; each call returns the same object rather than allocating a new one.
      [DebuggerNonUserCode()]
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get { return _unique_DataSetChangeEmpty; }
    }

    /// <summary>
    /// Tests the type rather than the reference, so an empty instance made elsewhere in the
    /// assembly with the internal constructor also counts.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDataSetChangeEmpty { [DebuggerNonUserCode()] get { return this is _DataSetChangeEmpty; } }

    /// <summary>
    /// Case 1. Neither half is checked for null. Nesting pairs builds a binary tree: three changes
    /// a, b, c become Sequence(a, Sequence(b, c)).
    /// </summary>
    [DebuggerNonUserCode()]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static DataSetChange NewDataSetChangeSequence((DataSetChange, DataSetChange) item) { return new DataSetChangeSequence(item); }

    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDataSetChangeSequence { [DebuggerNonUserCode()] get { return this is DataSetChangeSequence; } }

    /// <summary>
    /// Case 2 is named DataSetChange in the union but is built as a PositionedChange. The position
    /// array is kept exactly as passed.
    /// </summary>
    [DebuggerNonUserCode()]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static DataSetChange NewDataSetChange((ConcreteDataSetChange, ImmutableArray<Position>) item) { return new PositionedChange(item); }

    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDataSetChange { [DebuggerNonUserCode()] get { return this is PositionedChange; } }

    /// <summary>
    /// Must match the UnionCase indices. A PositionedChange gives 2, a DataSetChangeSequence gives
    /// 1, and anything else, which is the empty case, gives 0. For example, Sequence(empty,
    /// positioned) has Tag 1 whatever its halves hold.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode()]
    public int Tag { [DebuggerNonUserCode()] get { return (this is PositionedChange) ? 2 : ((this is DataSetChangeSequence) ? 1 : 0); } }

    /// <summary>
    /// Debugger text, produced by FSharp.Core's %A printer, which walks the cases through the
    /// CompilationMapping attributes.
    /// </summary>
    [DebuggerNonUserCode()]
    [SpecialName]
    internal object __DebugDisplay() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataSetChange, string>>(new PrintfFormat<FSharpFunc<DataSetChange, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }

    /// <summary>
    /// Prints the whole tree with the %A printer, so the cost grows with the number of nested
    /// changes.
    /// </summary>
    public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataSetChange, string>>(new PrintfFormat<FSharpFunc<DataSetChange, string>, Unit, string, string, DataSetChange>("%+A")).Invoke(this); }
    /// <summary>
    /// Only the outermost case is checked, so a sequence whose halves are both empty still returns
    /// false.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        if (this is _DataSetChangeEmpty)
          return true;
        return false;
      }
    }

    /// <summary>
    /// Case 0 class. It adds no fields, so its debug view has nothing to show.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxyAttribute(typeof(EmptyChangeDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _DataSetChangeEmpty : DataSetChange
    {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataSetChange))]
      [DebuggerNonUserCode()]
      internal _DataSetChangeEmpty() : base() { }
    }

    /// <summary>
    /// Case 1 class, holding the two changes as one readonly tuple that is set only by the
    /// constructor.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxyAttribute(typeof(SequenceDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DataSetChangeSequence : DataSetChange
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly (DataSetChange, DataSetChange) item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataSetChange))]
      [DebuggerNonUserCode()]
      internal DataSetChangeSequence((DataSetChange, DataSetChange) item) : base() { this.item = item; }

      /// <summary>
      /// Field 0 of case 1, which FSharp.Core reads when it splits the case into its values.
      /// </summary>
      [DebuggerNonUserCode()]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public (DataSetChange, DataSetChange) Item { [DebuggerNonUserCode()] get { return item; } }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case DataSetChange from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (ConcreteDataSetChange, ImmutableArray<Position>) DataSetChangeItem => ((PositionedChange)this).Item;

    /// <summary>
    /// Case 2 class. FSharp.Core cannot match it by name to the case, so it reads case 2's field
    /// through DataSetChangeItem on the base type.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxyAttribute(typeof(PositionedChangeDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PositionedChange : DataSetChange
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly (ConcreteDataSetChange, ImmutableArray<Position>) item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataSetChange))]
      [DebuggerNonUserCode()]
      internal PositionedChange((ConcreteDataSetChange, ImmutableArray<Position>) item) : base() { this.item = item; }

      [DebuggerNonUserCode()]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public (ConcreteDataSetChange, ImmutableArray<Position>) Item { [DebuggerNonUserCode()] get { return item; } }
    }

    /// <summary>
    /// The debugger proxies, one per case, replace each object's raw view with its Item property
    /// and hide the backing reference.
    /// </summary>
    [SpecialName]
    internal class EmptyChangeDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal _DataSetChangeEmpty _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataSetChange))]
      [DebuggerNonUserCode()]
      public EmptyChangeDebugView(_DataSetChangeEmpty obj) { _obj = obj; }
    }

    [SpecialName]
    internal class SequenceDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal DataSetChangeSequence _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataSetChange))]
      [DebuggerNonUserCode()]
      public SequenceDebugView(DataSetChangeSequence obj) { _obj = obj; }

      [DebuggerNonUserCode()]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public (DataSetChange, DataSetChange) Item { [DebuggerNonUserCode()] get { return _obj.item; } }
    }

    [SpecialName]
    internal class PositionedChangeDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal PositionedChange _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataSetChange))]
      [DebuggerNonUserCode()]
      public PositionedChangeDebugView(PositionedChange obj) { _obj = obj; }

      [DebuggerNonUserCode()]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public (ConcreteDataSetChange, ImmutableArray<Position>) Item { [DebuggerNonUserCode()] get { return _obj.item; } }
    }
  }

  /// <summary>
  /// Instructions that multiple datasets need to execute in
  /// order to come to consensus with one another
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  [Struct()]
  [NoComparison]
  [NoEquality]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public readonly struct DataSetChanges
  {
    /// <summary>
    /// The wrapped tree. default(DataSetChanges) leaves it null, and NewDataSetChanges stores
    /// whatever it is given, null included.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DataSetChange item;

    [DebuggerNonUserCode()]
    private DataSetChanges(DataSetChange item) { this.item = item; }

    [DebuggerNonUserCode()]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static DataSetChanges NewDataSetChanges(DataSetChange item) { return new DataSetChanges(item); }

    [DebuggerNonUserCode()]
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public DataSetChange Item { [DebuggerNonUserCode()] get { return item; } }

    /// <summary>
    /// The struct has a single case, so the tag is fixed at 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode()]
    public int Tag { [DebuggerNonUserCode()] get { return 0; } }

    [DebuggerNonUserCode()]
    [SpecialName]
    internal object __DebugDisplay() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataSetChanges, string>>(new PrintfFormat<FSharpFunc<DataSetChanges, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }

    /// <summary>
    /// Prints through the %A printer, which reaches the wrapped tree through Item and then walks
    /// its cases.
    /// </summary>
    public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataSetChanges, string>>(new PrintfFormat<FSharpFunc<DataSetChanges, string>, Unit, string, string, DataSetChanges>("%+A")).Invoke(this); }
  }
}
