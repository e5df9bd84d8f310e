/*
 * Holds the view-model layer for an outline of declarations: a two-case view type, a state object
 * that the nodes share, and the node type itself. Each OutlineViewModel node keeps its children in
 * an ObservableCollection and shows them through a ListCollectionView whose filter keeps only
 * children whose IsVisible is true. IsVisible combines four inputs: whether the node is accepted,
 * whether any descendant is accepted, whether an ancestor is collapsed, and whether the view
 * settings include virtual nodes. When IsExpanded changes, the node asks the node returned by Top
 * to run UpdateTree, then raises ExpansionStateChanged on the shared state. Every instance member
 * apart from the constructors checks an init flag first and calls FailInit while that flag is
 * below 1.
 */
namespace IxdaRio.ViewModel
{
  using Microsoft.FSharp.Core;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;

  /// <summary>
  /// Two-case value with cases List (tag 0) and Tree (tag 1). Equality, hashing and ordering all go
  /// by the tag alone, so List sorts before Tree and the hash of a value is its tag.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::System.Serializable()]
  [global::System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
  public sealed class OutlineViewType : IEquatable<OutlineViewType>, IStructuralEquatable, IComparable<OutlineViewType>, IComparable, IStructuralComparable
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Each case property returns one of these cached instances, so reading List or Tree twice
    /// yields the same object and allocates nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IxdaRio.ViewModel.OutlineViewType _unique_List = new IxdaRio.ViewModel.OutlineViewType(0);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IxdaRio.ViewModel.OutlineViewType _unique_Tree = new IxdaRio.ViewModel.OutlineViewType(1);
    /// <summary>
    /// Stores the tag that every comparison, hash and equality check reads. The two cached cases
    /// use 0 and 1.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.ViewModel.OutlineViewType))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal OutlineViewType(int _tag)
    {
      this._tag = _tag;
    }

    /// <summary>
    /// Returns the cached tag-0 instance rather than constructing a new one.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static IxdaRio.ViewModel.OutlineViewType List { get { return _unique_List; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsList
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get { return _tag == 0; }
    }
    /// <summary>
    /// Returns the cached tag-1 instance, so reference and tag equality agree for values taken from
    /// these properties.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static IxdaRio.ViewModel.OutlineViewType Tree { get { return _unique_Tree; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsTree
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get { return _tag == 1; }
    }
    /// <summary>
    /// Exposes the raw tag, 0 for List and 1 for Tree, which is the same order CompareTo uses.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get { return _tag; }
    }
    /// <summary>
    /// Debugger text, produced by the F# structured formatter with a precision setting; ToString
    /// below uses the same formatter without it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal object __DebugDisplay()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineViewType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineViewType,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::IxdaRio.ViewModel.OutlineViewType>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineViewType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.OutlineViewType,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::IxdaRio.ViewModel.OutlineViewType>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by tag, so List.CompareTo(Tree) compares 0 with 1 and gives -1. A null argument sorts
    /// below any instance and gives 1.
    /// </summary>
    public int CompareTo(global::IxdaRio.ViewModel.OutlineViewType obj) { 
      if((object) this == null) {
        return (object) obj == null ? 0 : -1; // all null are considered equal
      }

      else if((object) obj == null)
      return 1;

      else
      return this._tag.CompareTo(obj._tag);
    }
    /// <summary>
    /// Casts directly, so an argument of another type throws InvalidCastException instead of
    /// returning a result. A null argument reaches the typed overload and gives 1.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((global::IxdaRio.ViewModel.OutlineViewType)obj);
    }
    /// <summary>
    /// Ignores the supplied comparer because the tag is the only data to compare. The direct cast
    /// on obj treats foreign types the same way as the overload above.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      if((object) this == null) {
        return (object) ((global::IxdaRio.ViewModel.OutlineViewType)obj) == null ? 0 : -1; // all null are considered equal
      }

      else
      {
        var tobj = (global::IxdaRio.ViewModel.OutlineViewType)obj;
        if((object) tobj == null) {return 1;}
        return this._tag.CompareTo(tobj._tag);
      }
    }
    /// <summary>
    /// The comparer is unused, and the hash is the tag itself (0 or 1), which matches equality that
    /// looks only at the tag.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if((object) this == null) {
        return 0;
      }
      else {
      var i = this._tag;
      return i;
      }

    }
    /// <summary>
    /// Routes through the structural overload with F#'s generic equality comparer, so both hash
    /// paths return the same number.
    /// </summary>
    public sealed override int GetHashCode() {
      return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Uses as instead of a cast, so an object of another type, or null, gives false instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      if((object) this == null) {
        return (object) ((global::IxdaRio.ViewModel.OutlineViewType)obj) == null;
      }

      else
      {
        var tobj = obj as global::IxdaRio.ViewModel.OutlineViewType;
        if(tobj == null) {return false;}
        return true && this._tag == tobj._tag;
      }
    }

    /// <summary>
    /// Two instances are equal when their tags match; a null argument is never equal to an
    /// instance.
    /// </summary>
    public bool Equals(global::IxdaRio.ViewModel.OutlineViewType obj) {
      return (object) this != null ? (object) obj != null && true && this._tag == obj._tag : (object) obj == null;
    }
    /// <summary>
    /// The type test runs first, so null and objects of other types give false before the typed
    /// overload is reached.
    /// </summary>
    public sealed override bool Equals(object obj) {
      return obj is global::IxdaRio.ViewModel.OutlineViewType && Equals((global::IxdaRio.ViewModel.OutlineViewType)obj);
    }
  }

  /// <summary>
  /// Holds mouse-button and hover flags, the selected OutlineViewType and an expansion-changed
  /// event. Each OutlineViewModel keeps a reference to one of these, received in its constructor,
  /// and fires the event through it after its IsExpanded changes.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  [global::System.Serializable()]
  [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute()]
  [global::Microsoft.FSharp.Core.SealedAttribute()]
  public sealed class OutlineSharedStateViewModel : IxdaRio.ViewModel.ViewModel
  {
    /// <summary>
    /// initState becomes 1 only after the event object exists. From then on every guarded member
    /// passes its check; any earlier use calls FailInit, which throws.
    /// </summary>
    public OutlineSharedStateViewModel()
    {
      this.expansionStateChanged = new global::Microsoft.FSharp.Control.FSharpEvent<global::Microsoft.FSharp.Core.Unit>();
      this.initState = 1;
    }

    /// <summary>
    /// Init flag: 0 until the constructor finishes, then 1. Every guarded member calls FailInit
    /// while it is below 1.
    /// </summary>
    internal global::System.Int32 initState;

    internal bool isMouseOverExpander;
    /// <summary>
    /// Each setter in this class runs the init guard and then stores through the base class Set,
    /// passing the backing field by reference together with the property name.
    /// </summary>
    public bool IsMouseOverExpander
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isMouseOverExpander;
      }

      set
      {
        var @this = this;  string propertyName = "IsMouseOverExpander";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        @this.Set<global::System.Boolean>(ref this.@isMouseOverExpander, value, propertyName);
      }
    }

    internal bool isLeftMouseDown;
    public bool IsLeftMouseDown
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isLeftMouseDown;
      }

      set
      {
        var @this = this;  string propertyName = "IsLeftMouseDown";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        @this.Set<global::System.Boolean>(ref this.@isLeftMouseDown, value, propertyName);
      }
    }

    internal bool isRightMouseDown;
    public bool IsRightMouseDown
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isRightMouseDown;
      }

      set
      {
        var @this = this;  string propertyName = "IsRightMouseDown";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        @this.Set<global::System.Boolean>(ref this.@isRightMouseDown, value, propertyName);
      }
    }

    internal IxdaRio.ViewModel.OutlineViewType viewType;
    /// <summary>
    /// Starts as null, because the constructor never assigns viewType and OutlineViewType is a
    /// reference type. Readers must handle null until the first set.
    /// </summary>
    public IxdaRio.ViewModel.OutlineViewType ViewType
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return viewType;
      }

      set
      {
        var @this = this;  string propertyName = "ViewType";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        @this.Set<global::IxdaRio.ViewModel.OutlineViewType>(ref this.@viewType, value, propertyName);
      }
    }

    /// <summary>
    /// F# event object behind ExpansionStateChanged. The public add and remove route handlers to
    /// its Publish side, and OnExpansionStateChanged triggers it.
    /// </summary>
    internal global::Microsoft.FSharp.Control.FSharpEvent<global::Microsoft.FSharp.Core.Unit> expansionStateChanged;
    public event global::Microsoft.FSharp.Control.FSharpHandler<global::Microsoft.FSharp.Core.Unit> ExpansionStateChanged
    { add { if(initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();( ( global::Microsoft.FSharp.Control.IDelegateEvent< global::Microsoft.FSharp.Control.FSharpHandler<global::Microsoft.FSharp.Core.Unit>> ) this.expansionStateChanged.Publish).AddHandler(value); }
      remove { if(initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();( ( global::Microsoft.FSharp.Control.IDelegateEvent< global::Microsoft.FSharp.Control.FSharpHandler<global::Microsoft.FSharp.Core.Unit>> ) this.expansionStateChanged.Publish).RemoveHandler(value); } }
    public void OnExpansionStateChanged()
    {
      if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      // Passes null because the event carries F# unit, whose value is represented as null.
      // Subscribed handlers run synchronously inside this call.
      this.expansionStateChanged.Trigger(null);
    }

    /// <summary>
    /// Builds a new command on every read, wrapping a handler that holds this instance, so two
    /// reads of the property give two distinct command objects.
    /// </summary>
    public System.Windows.Input.ICommand MouseDownCommand
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return global::IxdaRio.ViewModel.FuncCommand.New(new Container.MouseDownHandler { self = this });
      }
    }

    /// <summary>
    /// Same pattern as MouseDownCommand: each read yields a fresh command around a handler bound to
    /// this instance.
    /// </summary>
    public System.Windows.Input.ICommand MouseUpCommand
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return global::IxdaRio.ViewModel.FuncCommand.New(new Container.MouseUpHandler { self = this });
      }
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  [global::System.Serializable()]
  [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute()]
  [global::Microsoft.FSharp.Core.SealedAttribute()]
  public sealed partial class OutlineViewModel : IxdaRio.ViewModel.ViewModel
  {
    /// <summary>
    /// viewSettings supplies IncludeVirtual for ShowVirtual, and sharedState receives the expansion
    /// event. parent, nodeTypes, context and declaration are kept exactly as passed to the
    /// constructor.
    /// </summary>
    internal IxdaRio.ViewModel.ObjectViewSettingsViewModel viewSettings;
    internal IxdaRio.ViewModel.OutlineSharedStateViewModel sharedState;
    internal IxdaRio.ViewModel.OutlineViewModel parent;
    internal IxdaRio.ViewModel.OutlineNodeTypes nodeTypes;
    internal IxdaRio.ViewModel.ProjectionContextViewModel context;
    /// <summary>
    /// outlines holds every child, while outlinesView wraps it and hides children whose IsVisible
    /// is false. As a result, HasOutlines and what OutlinesView shows can disagree.
    /// </summary>
    internal global::System.Collections.ObjectModel.ObservableCollection<IxdaRio.ViewModel.OutlineViewModel> outlines;
    internal global::System.ComponentModel.ICollectionView outlinesView;
    internal object declaration;
    internal IxdaRio.ViewModel.OutlineNodeTypes inheritedNodeTypes;
    /// <summary>
    /// Begins as None; its setter only ever combines new bits with the current value and never
    /// replaces it.
    /// </summary>
    internal IxdaRio.ViewModel.OutlineNodeTypes baseNodeTypes;
    internal global::System.Int32 initState;

    /// <summary>
    /// A node of the outline; its children are added by the writer when they close. The children
    /// view shows only the visible outlines.
    /// </summary>
    public OutlineViewModel(IxdaRio.ViewModel.ProjectionContextViewModel context, IxdaRio.ViewModel.OutlineSharedStateViewModel sharedState, IxdaRio.ViewModel.OutlineViewModel parent, IxdaRio.ViewModel.ObjectViewSettingsViewModel viewSettings, IxdaRio.ViewModel.OutlineNodeTypes nodeTypes, IxdaRio.ViewModel.OutlineNodeTypes inheritedNodeTypes, object declaration)
    {
      // Stores the arguments unchanged; apart from them, only baseNodeTypes (None) and an empty
      // child collection are initialised.
      this.context = context;
      this.sharedState = sharedState;
      this.parent = parent;
      this.viewSettings = viewSettings;
      this.nodeTypes = nodeTypes;
      this.inheritedNodeTypes = inheritedNodeTypes;
      this.declaration = declaration;
      this.baseNodeTypes = IxdaRio.ViewModel.OutlineNodeTypes.None;
      this.outlines = new global::System.Collections.ObjectModel.ObservableCollection<IxdaRio.ViewModel.OutlineViewModel>();
      // initState is set before the view is built because assigning Filter can make the view
      // evaluate items through Filter, whose guard would otherwise call FailInit.
      this.initState = 1;
      // The view wraps the same outlines collection, so children added to Outlines also appear in
      // OutlinesView, subject to the filter.
      var view = new global::System.Windows.Data.ListCollectionView(this.outlines);
      view.Filter = this.Filter;
      this.outlinesView = view;
    }
    /// <summary>
    /// Instance filter for OutlinesView: after the init check it defers entirely to
    /// IsVisibleOutline.
    /// </summary>
    internal bool Filter(object x)
    {
      if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      return IsVisibleOutline(x);
    }

    /// <summary>
    /// Accepts any object. The try-cast returns a value option whose tag 1 means the cast
    /// succeeded, and then the child's IsVisible decides; otherwise the item is filtered out.
    /// </summary>
    public static bool IsVisibleOutline(object x)
    {
      Microsoft.FSharp.Core.FSharpValueOption<IxdaRio.ViewModel.OutlineViewModel> output =
      global::Vallavan.Basis.TypeCasting.tryCastAs<IxdaRio.ViewModel.OutlineViewModel>(x);
      var matchValue = output;
      if (matchValue.Tag == 1)
      {
        var o = matchValue.Item;
        return o.IsVisible;
      }
      else
      {
        return false;
      }
    }

    public IxdaRio.ViewModel.ProjectionContextViewModel Context
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return context;
      }
    }

    public IxdaRio.ViewModel.OutlineSharedStateViewModel SharedState
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return sharedState;
      }
    }

    public IxdaRio.ViewModel.OutlineViewModel Parent
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return parent;
      }
    }
    /// <summary>
    /// Unlike IsAccepted or IsExpanded, the setter uses Set rather than SetAndThen, so no dependent
    /// properties are re-announced.
    /// </summary>
    internal global::System.Int32 depth;
    public global::System.Int32 Depth
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return depth;
      }

      set
      {
        var @this = this;  string propertyName = "Depth";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        @this.Set<global::System.Int32>(ref this.@depth, value, propertyName);
      }
    }

    public object Declaration
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return declaration;
      }
    }

    public global::System.Collections.ObjectModel.ObservableCollection<IxdaRio.ViewModel.OutlineViewModel> Outlines
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return outlines;
      }
    }

    public global::System.ComponentModel.ICollectionView OutlinesView
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return outlinesView;
      }
    }

    /// <summary>
    /// Counts all children, hidden ones included, because it reads outlines rather than the
    /// filtered view. A node whose only children are hidden still reports true.
    /// </summary>
    public bool HasOutlines
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return outlines.Count > 0;
      }
    }

    public IxdaRio.ViewModel.ObjectViewSettingsViewModel ViewSettings
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return viewSettings;
      }
    }

    /// <summary>
    /// This and the next two members read straight from the projection context, so they change only
    /// when the context does, and nothing here announces such a change.
    /// </summary>
    public bool IsExtensionImport
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return context.IsExtensionImport;
      }
    }

    public bool IsVisualExtensionImport
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return context.IsVisualExtensionImport;
      }
    }

    public string ExtensionTooltip
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return context.ExtensionDescriptor;
      }
    }
    /// <summary>
    /// True when the node's own nodeTypes contain Virtual; the inherited and base types are not
    /// consulted.
    /// </summary>
    public bool IsVirtual
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return nodeTypes.Contains(IxdaRio.ViewModel.OutlineNodeTypes.Virtual);
      }
    }
    /// <summary>
    /// Reads IncludeVirtual through ViewSettings at each call, so IsVisible reflects the settings
    /// object at the moment it is evaluated.
    /// </summary>
    internal bool ShowVirtual
    {
      get
      {
        var @this = this;
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        bool showVirtual = @this.ViewSettings.IncludeVirtual;
        return showVirtual;
      }
    }

    /// <summary>
    /// Reads the isAccepted field directly and falls back to IsVirtual, so a virtual node that is
    /// not accepted still reports true.
    /// </summary>
    public bool IsAcceptedOrVirtual
    {
      get
      {
        var @this = this;
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isAccepted
        ? true
        : @this.IsVirtual;
      }
    }
    internal bool isAccepted;
    public bool IsAccepted
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isAccepted;
      }

      set
      {
        var @this = this;  string propertyName = "IsAccepted";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Dependent notifications fire only when SetAndThen reports a change. IsAcceptedOrVirtual
        // and IsVisible are the two getters here that read isAccepted.
        if (@this.SetAndThen<global::System.Boolean>(ref this.@isAccepted, value, propertyName))
        {
          @this.OnPropertiesChanged(new string[] { "IsAcceptedOrVirtual", "IsVisible" });
        }
      }
    }

    internal bool hasAcceptedDescendant;
    public bool HasAcceptedDescendant
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return hasAcceptedDescendant;
      }

      set
      {
        var @this = this;  string propertyName = "HasAcceptedDescendant";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        // IsExpandable, IsCollapsable and IsVisible all read HasAcceptedDescendant, so each one is
        // re-announced when it changes.
        if (@this.SetAndThen<global::System.Boolean>(ref this.@hasAcceptedDescendant, value, propertyName))
        {
          @this.OnPropertiesChanged(new string[] { "IsExpandable", "IsCollapsable", "IsVisible" });
        }
      }
    }

    /// <summary>
    /// Plain flag stored through Set; none of the derived getters here read it, so nothing else is
    /// re-announced.
    /// </summary>
    internal bool isAncestorSelected;
    public bool IsAncestorSelected
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isAncestorSelected;
      }

      set
      {
        var @this = this;  string propertyName = "IsAncestorSelected";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        @this.Set<global::System.Boolean>(ref this.@isAncestorSelected, value, propertyName);
      }
    }

    /// <summary>
    /// IsMouseOverAncestor and IsMouseOver have no setters, so they change only through their
    /// internal fields, and no notification is raised here when they do.
    /// </summary>
    internal bool isMouseOverAncestor;
    public bool IsMouseOverAncestor
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isMouseOverAncestor;
      }
    }

    /// <summary>
    /// True when either field is set. For example, isMouseOver false with isMouseOverAncestor true
    /// gives true.
    /// </summary>
    public bool IsMouseOverAncestorOrSelf
    {
      get
      {
        var @this = this;
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return @this.IsMouseOver
        ? true
        : @this.IsMouseOverAncestor;
      }
    }

    internal bool isMouseOver;
    public bool IsMouseOver
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isMouseOver;
      }
    }

    /// <summary>
    /// All three conditions must hold. Example: no collapsed ancestor, not accepted, an accepted
    /// descendant, Virtual, and IncludeVirtual false gives false because the virtual test fails;
    /// with IncludeVirtual true the same node is visible.
    /// </summary>
    public bool IsVisible
    {
      get
      {
        var @this = this;
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return !@this.HasCollapsedAncestor
        && (
          @this.IsAccepted || @this.HasAcceptedDescendant
        )
        && (
          !@this.IsVirtual || @this.ShowVirtual
        )
        ? true
        : false;
      }
    }

    /// <summary>
    /// Selection lives on the declaration when it is a DeclarationViewModel; for any other
    /// declaration the getter reports false.
    /// </summary>
    public bool IsSelected
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        var matchValue = declaration;
        if (matchValue is IxdaRio.ViewModel.DeclarationViewModel)
        {
          var d = (IxdaRio.ViewModel.DeclarationViewModel)matchValue;
          return d.IsSelected;
        }
        else
        {
          return false;
        }
      }

      // Writes through to the declaration and raises IsSelected only if the value actually
      // flipped. When the declaration is not a DeclarationViewModel, the assignment is dropped and
      // nothing is raised.
      set
      {
        var @this = this;
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        var matchValue = declaration;
        if (matchValue is IxdaRio.ViewModel.DeclarationViewModel)
        {
          var d = (IxdaRio.ViewModel.DeclarationViewModel)matchValue;
          // The old value is read before the write, so the change test compares against the
          // declaration's own state; this class keeps no cached copy.
          bool wasSelected = d.IsSelected;
          d.IsSelected = value;
          if (wasSelected != value)
          {
            @this.OnPropertyChanged("IsSelected");
          }
        }
      }
    }

    internal bool isExpanded;
    public bool IsExpanded
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return isExpanded;
      }

      set
      {
        var @this = this;  string propertyName = "IsExpanded";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        // Only a real change continues. The three dependent properties are re-announced, then the
        // tree at Top is recomputed through UpdateTree, and only after that is the shared event
        // raised, so its handlers see the updated tree.
        if (@this.SetAndThen<global::System.Boolean>(ref this.@isExpanded, value, propertyName))
        {
          @this.OnPropertiesChanged(new string[] { "IsExpandable", "IsCollapsable", "IsVisible" });
          @this.Top.UpdateTree();
          sharedState.OnExpansionStateChanged();
        }
      }
    }

    internal bool hasCollapsedAncestor;
    public bool HasCollapsedAncestor
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return hasCollapsedAncestor;
      }

      set
      {
        var @this = this;  string propertyName = "HasCollapsedAncestor";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        // IsVisible is the only getter here that reads this flag, so it is the only dependent
        // re-announced.
        if (@this.SetAndThen<global::System.Boolean>(ref this.@hasCollapsedAncestor, value, propertyName))
        {
          @this.OnPropertyChanged("IsVisible");
        }
      }
    }

    /// <summary>
    /// When a descendant is accepted, isExpanded picks exactly one of IsExpandable and
    /// IsCollapsable to be true. With no accepted descendant both are false, so the node offers
    /// neither action.
    /// </summary>
    public bool IsExpandable
    {
      get
      {
        var @this = this;
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return (
         !@this.isExpanded
        ) && (
         @this.HasAcceptedDescendant
        )
        ? true
        : false;
      }
    }

    public bool IsCollapsable
    {
      get
      {
        var @this = this;
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return (
         @this.isExpanded
        ) && (
         @this.HasAcceptedDescendant
        )
        ? true
        : false;
      }
    }

    /// <summary>
    /// Builds a new OutlineNodeTypes from the nodeTypes bits minus the ExtensionImport bits,
    /// leaving nodeTypes itself unchanged.
    /// </summary>
    public IxdaRio.ViewModel.OutlineNodeTypes IntrinsicNodeType
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return new IxdaRio.ViewModel.OutlineNodeTypes(nodeTypes.bits.Except(IxdaRio.ViewModel.OutlineNodeTypes.ExtensionImport.bits));
      }
    }

    public IxdaRio.ViewModel.OutlineNodeTypes NodeTypes
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return nodeTypes;
      }
    }

    public IxdaRio.ViewModel.OutlineNodeTypes InheritedNodeTypes
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return inheritedNodeTypes;
      }
    }

    public IxdaRio.ViewModel.OutlineNodeTypes BaseNodeTypes
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return baseNodeTypes;
      }

      // The equality test uses F#'s generic equality comparer, so assigning a value equal to the
      // current one does nothing. Any other value is combined with the current one through |
      // rather than replacing it, and BaseNodeTypes is then raised.
      set
      {
        var @this = this;  string propertyName = "BaseNodeTypes";
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        var tmp_baseNodeTypes = baseNodeTypes;
        if (!value.Equals((object)(tmp_baseNodeTypes), LanguagePrimitives.GenericEqualityComparer))
        {
          var tmp_baseNodeTypes_ = baseNodeTypes | value;
          @this.baseNodeTypes = tmp_baseNodeTypes_;
          @this.OnPropertyChanged("BaseNodeTypes");
        }
      }
    }

    /// <summary>
    /// Runs ApplyOptions first and then ApplyDepthCalculations with 0. IsExpanded calls this method
    /// on the node returned by Top.
    /// </summary>
    public void UpdateTree()
    {
      var @this = this;
      if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      @this.ApplyOptions();
      @this.ApplyDepthCalculations(0);
    }

    /// <summary>
    /// Like the shared-state commands, each read returns a fresh command around a handler bound to
    /// this node.
    /// </summary>
    public System.Windows.Input.ICommand ToggleExpansionCommand
    {
      get
      {
        if (initState < 1) global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
        return global::IxdaRio.ViewModel.FuncCommand.New(new Container.ExpanderClickHandler { self = this });
      }
    }
  }
}
