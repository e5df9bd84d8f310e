/*
 * Represents the contents of a report data item as a tree of elements. The classes are shaped and
 * tagged so that FSharp.Core treats ReportDataItemElement and ReportElement as discriminated
 * unions and ReportColumn as a record. A ReportDataItemElement is the shared Empty value, a
 * Sequence holding a pair of further ReportDataItemElement nodes, or a single ReportElement. A
 * ReportElement is either a Column carrying a ReportColumn or a DataItem carrying a
 * ReportDataItem. Values are built through the static New... factories and the Empty property, and
 * callers branch on Tag or the Is... properties before reading a case's Item. ToString and the
 * debugger display both go through FSharp.Core's %A formatting, which reads the CompilationMapping
 * attributes to find cases and fields.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
namespace Vallavan.Syntax {
  /// <summary>
  /// Union of three cases with tags Empty = 0, Sequence = 1 and single element = 2. The numbers in
  /// the UnionCase attributes and the values returned by Tag must agree, because FSharp.Core
  /// reflection and pattern matching use them to pick a case. NoEquality and NoComparison stop F#
  /// code from using = or compare on it. Equals is not overridden here, so .NET equality is by
  /// reference: two Sequences built from the same pair are not equal.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [NoEquality]
  [NoComparison]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class ReportDataItemElement {
    /// <summary>
    /// The single Empty instance, created when the class is initialised and handed out by the
    /// ReportDataItemElementEmpty property, so every caller that asks for Empty through that
    /// property gets the same object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal  static readonly ReportDataItemElement _unique_ReportDataItemElementEmpty = new ReportDataItemElement._ReportDataItemElementEmpty();
    
    /// <summary>
    /// Case class for Empty; it carries no fields, and its debugger proxy exposes none either.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.ReportDataItemElement.EmptyElementDebugView))]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class _ReportDataItemElementEmpty : global::Vallavan.Syntax.ReportDataItemElement {
      /// <summary>
      /// DynamicDependency asks the trimmer to keep the fields and properties of
      /// ReportDataItemElement whenever this constructor is kept, so reflection-based formatting
      /// still finds them in a trimmed app.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportDataItemElement))]
      internal _ReportDataItemElementEmpty() : base() {}
      
    }
    
    /// <summary>
    /// Builds the Sequence case from a pair of child nodes; neither child is checked, so a null is
    /// stored as given. Nested pairs form a binary tree: elements a, b and c can be held as
    /// NewReportDataItemElementSequence((NewReportDataItemElement(a),
    /// NewReportDataItemElementSequence((NewReportDataItemElement(b),
    /// NewReportDataItemElement(c))))).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ReportDataItemElement NewReportDataItemElementSequence(global::System.ValueTuple<ReportDataItemElement, ReportDataItemElement> item) {
      return new ReportDataItemElement.ReportDataItemElementSequence(item);
    }
    
    /// <summary>
    /// A type test rather than a Tag comparison; it is true for ReportDataItemElementSequence
    /// instances, including any subclass of that class.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsReportDataItemElementSequence {
      [DebuggerNonUserCode]
      get{ return this is ReportDataItemElement.ReportDataItemElementSequence;}
    }
    
    /// <summary>
    /// Sequence case; its one field is a value tuple, so the two children are read as Item.Item1
    /// and Item.Item2.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.ReportDataItemElement.SequenceDebugView))]
    [global::System.Runtime.CompilerServices.SpecialName]
    public class ReportDataItemElementSequence : global::Vallavan.Syntax.ReportDataItemElement {
      /// <summary>
      /// Backing field for the pair; readonly, so the pair cannot be replaced after construction,
      /// while the child nodes it points to are the same objects the caller passed in.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::System.ValueTuple<global::Vallavan.Syntax.ReportDataItemElement, global::Vallavan.Syntax.ReportDataItemElement> item;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportDataItemElement))]
      internal ReportDataItemElementSequence(global::System.ValueTuple<global::Vallavan.Syntax.ReportDataItemElement, global::Vallavan.Syntax.ReportDataItemElement> item) : base() {
        this.item = item;
        
      }
      
      /// <summary>
      /// Field 1, 0 marks this as field 0 of case 1, which is how FSharp.Core locates the pair when
      /// it reads or prints the union.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public global::System.ValueTuple<ReportDataItemElement, ReportDataItemElement> Item {
        [DebuggerNonUserCode]
        get{ return this.item;}
      }
      
    }
    /// <summary>
    /// Wraps one ReportElement as the tag 2 case; the element is stored without a null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ReportDataItemElement NewReportDataItemElement(ReportElement item) {
      return new ReportDataItemElement.SingleElement(item);
    }
    
    /// <summary>
    /// True for SingleElement instances, the class that NewReportDataItemElement creates.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsReportDataItemElement {
      [DebuggerNonUserCode]
      get{ return this is ReportDataItemElement.SingleElement;}
    }
    
    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case ReportDataItemElement from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal ReportElement ReportDataItemElementItem => ((SingleElement)this).Item;

    /// <summary>
    /// Leaf case of the tree, holding one ReportElement. Reading ReportDataItemElementItem on any
    /// other case fails the cast and throws InvalidCastException, so check Tag or
    /// IsReportDataItemElement first.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.ReportDataItemElement.SingleElementDebugView))]
    [global::System.Runtime.CompilerServices.SpecialName]
    public class SingleElement : global::Vallavan.Syntax.ReportDataItemElement {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Syntax.ReportElement item;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportDataItemElement))]
      internal SingleElement(global::Vallavan.Syntax.ReportElement item) : base() {
        this.item = item;
        
      }
      
      /// <summary>
      /// Field 2, 0 matches the union-level ReportDataItemElementItem property; both name field 0
      /// of case 2.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public ReportElement Item {
        [DebuggerNonUserCode]
        get{ return this.item;}
      }
      
    }
    /// <summary>
    /// Tag is worked out by type tests in a fixed order: SingleElement gives 2, then Sequence gives
    /// 1, and anything else gives 0. For example, a node from NewReportDataItemElementSequence
    /// reports 1 and ReportDataItemElementEmpty reports 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get{ return this is ReportDataItemElement.SingleElement ? 2 : (this is ReportDataItemElement.ReportDataItemElementSequence) ? 1 : 0;}
    }
    /// <summary>
    /// Feeds the DebuggerDisplay attribute, whose ,nq drops the surrounding quotes. It uses the
    /// format "%+0.8A" rather than the "%+A" used by ToString, so the debugger line can differ from
    /// ToString output.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportDataItemElement, string>, Unit, string, string>("%+0.8A")).Invoke(this);
    }
    
    /// <summary>
    /// Renders the node with FSharp.Core's %A structured printing, which descends into nested
    /// cases, so a deep Sequence tree yields a correspondingly long string.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportDataItemElement, string>, Unit, string, string>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Tests the type rather than identity with the shared instance, so any object of the Empty
    /// class reports true; it gives the same answer as IsReportDataItemElementEmpty.
    /// </summary>
    public bool IsEmpty {
      get{ return this is ReportDataItemElement._ReportDataItemElementEmpty ? true : false;}
    }
    
    /// <summary>
    /// Debugger proxy for Empty; it holds the object but exposes no members, so the expanded view
    /// shows nothing.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class EmptyElementDebugView {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.ReportDataItemElement._ReportDataItemElementEmpty _obj;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportDataItemElement))]
      public EmptyElementDebugView(global::Vallavan.Syntax.ReportDataItemElement._ReportDataItemElementEmpty obj) : base() {
        this.@_obj = obj;
        
      }
      
    }
    
    /// <summary>
    /// Debugger proxy for Sequence; it shows only Item, the pair, in place of the hidden backing
    /// field.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class SequenceDebugView {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.ReportDataItemElement.ReportDataItemElementSequence _obj;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportDataItemElement))]
      public SequenceDebugView(global::Vallavan.Syntax.ReportDataItemElement.ReportDataItemElementSequence obj) : base() {
        this.@_obj = obj;
        
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      public global::System.ValueTuple<global::Vallavan.Syntax.ReportDataItemElement, global::Vallavan.Syntax.ReportDataItemElement> Item {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get{ return this._obj.@item;}
      }
      
    }
    
    /// <summary>
    /// Debugger proxy for the single-element case; it shows only the wrapped ReportElement.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class SingleElementDebugView {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.ReportDataItemElement.SingleElement _obj;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportDataItemElement))]
      public SingleElementDebugView(global::Vallavan.Syntax.ReportDataItemElement.SingleElement obj) : base() {
        this.@_obj = obj;
        
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      public global::Vallavan.Syntax.ReportElement Item {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get{ return this._obj.@item;}
      }
      
    }
    
    /// <summary>
    /// The constructor is internal, so only code in this assembly can add subclasses; each case
    /// class reaches it through base(). The nested-type flags in this DynamicDependency also keep
    /// the case classes themselves from being trimmed.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportDataItemElement))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ReportDataItemElement() : base() {}
    /// <summary>
    /// Returns the shared Empty instance. The UnionCase 0 attribute sits on the getter, marking it
    /// as the way FSharp.Core obtains the fieldless case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ReportDataItemElement ReportDataItemElementEmpty {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode]
      get{ return ReportDataItemElement._unique_ReportDataItemElementEmpty;}
    }
    
    /// <summary>
    /// A type test for tag 0, equivalent to IsEmpty.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsReportDataItemElementEmpty {
      [DebuggerNonUserCode]
      get{ return this is ReportDataItemElement._ReportDataItemElementEmpty;}
    }
    
  }
  
  /// <summary>
  /// Two-case union: Column with tag 0 and DataItem with tag 1. RequireQualifiedAccess makes F#
  /// code write ReportElement.Column and ReportElement.DataItem instead of the bare case names.
  /// Unlike ReportDataItemElement, it has no fieldless case and no shared instance.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [NoEquality]
  [NoComparison]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class ReportElement {
    /// <summary>
    /// Case 0, wrapping one ReportColumn.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.ReportElement.ColumnDebugView))]
    [global::System.Runtime.CompilerServices.SpecialName]
    public class Column : global::Vallavan.Syntax.ReportElement {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Syntax.ReportColumn item;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportElement))]
      internal Column(global::Vallavan.Syntax.ReportColumn item) : base() {
        this.item = item;
        
      }
      
      /// <summary>
      /// Field 0, 0 names field 0 of case 0 for FSharp.Core reflection and printing.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public ReportColumn Item {
        [DebuggerNonUserCode]
        get{ return this.item;}
      }
      
    }
    /// <summary>
    /// Builds a Column case; the column is stored without a null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static ReportElement NewColumn(ReportColumn item) {
      return new ReportElement.Column(item);
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsColumn {
      [DebuggerNonUserCode]
      get{ return this is ReportElement.Column;}
    }
    
    /// <summary>
    /// Case 1, wrapping one ReportDataItem.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.ReportElement.DataItemDebugView))]
    [global::System.Runtime.CompilerServices.SpecialName]
    public class DataItem : global::Vallavan.Syntax.ReportElement {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Syntax.ReportDataItem item;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportElement))]
      internal DataItem(global::Vallavan.Syntax.ReportDataItem item) : base() {
        this.item = item;
        
      }
      
      /// <summary>
      /// Field 1, 0 names field 0 of case 1.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public ReportDataItem Item {
        [DebuggerNonUserCode]
        get{ return this.item;}
      }
      
    }
    /// <summary>
    /// Builds a DataItem case; the item is stored without a null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ReportElement NewDataItem(ReportDataItem item) {
      return new ReportElement.DataItem(item);
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsDataItem {
      [DebuggerNonUserCode]
      get{ return this is ReportElement.DataItem;}
    }
    /// <summary>
    /// Only DataItem is tested, so every other instance, Column included, yields 0. A third case
    /// would need its own branch here, and that branch must agree with its UnionCase number.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get{ return this is ReportElement.DataItem ? 1 : 0;}
    }
    /// <summary>
    /// The same debugger formatting as ReportDataItemElement uses, applied to this union.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportElement, string>, Unit, string, string>("%+0.8A")).Invoke(this);
    }
    
    /// <summary>
    /// ToString goes through %A, which also prints the wrapped value, so a Column's text includes
    /// the fields of its ReportColumn.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportElement, string>, Unit, string, string>("%+A")).Invoke(this);
    }
    
    /// <summary>
    /// Debugger proxy for Column; it shows only the wrapped ReportColumn.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ColumnDebugView {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.ReportElement.Column _obj;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportElement))]
      public ColumnDebugView(global::Vallavan.Syntax.ReportElement.Column obj) : base() {
        this.@_obj = obj;
        
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      public global::Vallavan.Syntax.ReportColumn Item {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get{ return this._obj.@item;}
      }
      
    }
    
    /// <summary>
    /// Debugger proxy for DataItem; it shows only the wrapped ReportDataItem.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class DataItemDebugView {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.ReportElement.DataItem _obj;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportElement))]
      public DataItemDebugView(global::Vallavan.Syntax.ReportElement.DataItem obj) : base() {
        this.@_obj = obj;
        
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      public global::Vallavan.Syntax.ReportDataItem Item {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get{ return this._obj.@item;}
      }
      
    }
    
    /// <summary>
    /// Internal constructor, so subclasses can only be added within this assembly; the nested-type
    /// flags keep Column and DataItem from being trimmed.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportElement))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ReportElement() : base() {}
    
  }
  
  /// <summary>
  /// Record of five fields. The Field numbers 0 to 4 on the properties give FSharp.Core the field
  /// order, and that order must match the constructor's parameter order, because FSharp.Core builds
  /// and reads records positionally.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ReportColumn {
    /// <summary>
    /// The backing fields are internal and not readonly; the public properties only read them.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Identifier columnIdentifier;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Expression columnSource;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Position columnSourcePosition;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Property columnProperties;
    /// <summary>
    /// ImmutableArray is a struct, so a default value passed to the constructor is stored as is.
    /// Its IsDefault is then true, and reading Length or enumerating it throws.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal global::System.Collections.Immutable.ImmutableArray<Position> columnPositions;
    /// <summary>
    /// Field 0: the column's identifier.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Identifier Identifier {
      [DebuggerNonUserCode]
      get{ return columnIdentifier;}
    }
    
    /// <summary>
    /// Field 1: the expression the column takes its values from.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Expression SourceExpression {
      [DebuggerNonUserCode]
      get{ return columnSource;}
    }
    
    /// <summary>
    /// Field 2: the position of the source expression, kept apart from the Positions list.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Position SourceExpressionPosition {
      [DebuggerNonUserCode]
      get{ return columnSourcePosition;}
    }
    
    /// <summary>
    /// Field 3: the column's properties.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public Property Properties {
      [DebuggerNonUserCode]
      get{ return columnProperties;}
    }
    
    /// <summary>
    /// Field 4: the positions list, returned as the same struct value that is stored.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public global::System.Collections.Immutable.ImmutableArray<Position> Positions {
      [DebuggerNonUserCode]
      get{ return columnPositions;}
    }
    
    /// <summary>
    /// Stores each argument unchanged, with no null or default checks. The DynamicDependency keeps
    /// the fields and properties available to reflection when the app is trimmed.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ReportColumn))]
    public ReportColumn(Identifier identifier, Expression sourceExpression, Position sourceExpressionPosition, Property properties, global::System.Collections.Immutable.ImmutableArray<Position> positions) : base() {
      this.columnIdentifier = identifier;
      this.columnSource = sourceExpression;
      this.columnSourcePosition = sourceExpressionPosition;
      this.columnProperties = properties;
      this.columnPositions = positions;
    }
    /// <summary>
    /// Formats the record with %A, which lists each field under its property name.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportColumn, string>, Unit, string, string>("%+A")).Invoke(this);
    }
    
  }
  
}
