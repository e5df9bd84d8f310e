/*
 * Holds one immutable request for describing a window element as seven fields, set once by the
 * constructor and read through getter-only properties. Equality, ordering and hashing are
 * structural over these fields. Both typed Equals methods compare all seven fields here. Ordering
 * compares title and target ordinally in this type and hands the later fields to
 * AutomationComparers, which also computes the hash. The overloads taking an IComparer or
 * IEqualityComparer let F# structural collections pass their own comparer down to the option-typed
 * fields.
 */
namespace IxdaRio.Automation {
  /// <summary>
  /// Immutable record asking for one element of a window to be described: the window title, the
  /// element's target, an optional list scope with an offset into it, an optional container,
  /// an optional toggle state and a page count.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class ElementRequest : global::System.IEquatable<global::IxdaRio.Automation.ElementRequest>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::IxdaRio.Automation.ElementRequest>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string windowTitle;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string target;

    /// <summary>
    /// A None option is stored as null, so null here means no list scope was given.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<string> scopeList;

    /// <summary>
    /// Kept and compared in equality even when scopeList is None, so two requests differing only
    /// here are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int scopeOffset;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<string> within;

    /// <summary>
    /// Three states: None for no toggle requirement, Some true, or Some false.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<bool> toggleOn;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int pages;

    /// <summary>
    /// The Field index 0 to 6 on these properties records the declared field order, which F#
    /// reflection and %A printing follow.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string WindowTitle { get { return this.windowTitle; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string Target { get { return this.target; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Core.FSharpOption<string> ScopeList { get { return this.scopeList; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int ScopeOffset { get { return this.scopeOffset; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Core.FSharpOption<string> Within { get { return this.within; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Core.FSharpOption<bool> ToggleOn { get { return this.toggleOn; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int Pages { get { return this.pages; } }

    /// <summary>
    /// DynamicDependency keeps every field and property of this type when the app is trimmed, so
    /// reflection-based printing still finds them.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.Automation.ElementRequest))]
    public ElementRequest(string windowTitle, string target, global::Microsoft.FSharp.Core.FSharpOption<string> scopeList, int scopeOffset, global::Microsoft.FSharp.Core.FSharpOption<string> within, global::Microsoft.FSharp.Core.FSharpOption<bool> toggleOn, int pages) {
      this.windowTitle = windowTitle;
      this.target = target;
      this.scopeList = scopeList;
      this.scopeOffset = scopeOffset;
      this.within = within;
      this.toggleOn = toggleOn;
      this.pages = pages;
    }
    public override string ToString() {
      // Formats the record with F#'s structured %+A printer, so the text lists each field by name
      // with its value.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.Automation.ElementRequest,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.Automation.ElementRequest,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::IxdaRio.Automation.ElementRequest>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Title, then target (both ordinal), then scopeList; a tie goes on to the remaining fields in
    /// AutomationComparers.CompareElementRequestChained.
    /// </summary>
    public int CompareTo(global::IxdaRio.Automation.ElementRequest obj) {
      if ((object) this == null)
        return (object) obj == null ? 0 : -1;
      if ((object) obj == null)
        return 1;
      // Ordinal comparison uses UTF-16 code units and puts a null title before any non-null one;
      // for example "Save" sorts before "save" because 'S' (83) is below 's' (115).
      int titleOrder = string.CompareOrdinal(this.windowTitle, obj.windowTitle);
      if (titleOrder != 0)
        return titleOrder;
      int targetOrder = string.CompareOrdinal(this.target, obj.target);
      if (targetOrder != 0)
        return targetOrder;
      // Options use F# generic comparison: None sorts before any Some, and two Some values compare
      // their strings.
      int scopeOrder = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<string>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.scopeList, obj.scopeList);
      // Only a negative scope result ends the comparison here; a zero or positive result is passed
      // on with both records to the chained comparer, and its return value is the final answer.
      if (scopeOrder < 0)
        return scopeOrder;
      return global::Automation.Comparison.AutomationComparers.CompareElementRequestChained(this, obj, scopeOrder, null);
    }
    public int CompareTo(object obj) {
      // A hard cast, so a non-ElementRequest argument throws InvalidCastException, while null
      // casts to null and makes the typed overload return 1.
      return this.CompareTo((global::IxdaRio.Automation.ElementRequest) obj);
    }
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      global::IxdaRio.Automation.ElementRequest objTemp = (global::IxdaRio.Automation.ElementRequest) obj;
      if ((object) this == null)
        return (object) objTemp == null ? 0 : -1;
      if ((object) objTemp == null)
        return 1;
      int titleOrder = string.CompareOrdinal(this.windowTitle, objTemp.windowTitle);
      if (titleOrder != 0)
        return titleOrder;
      int targetOrder = string.CompareOrdinal(this.target, objTemp.target);
      if (targetOrder != 0)
        return targetOrder;
      // Unlike the typed overload, this one leaves the scope list and every later field to
      // AutomationComparers, together with the caller's comparer.
      return global::Automation.Comparison.AutomationComparers.CompareElementRequestWithComparer(comp, this, objTemp, null);
    }
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if ((object) this == null)
        return 0;
      // The hash is computed entirely by AutomationComparers using the given comparer.
      return global::Automation.Comparison.AutomationComparers.HashElementRequestWithComparer(comp, this, null);
    }
    public sealed override int GetHashCode() {
      // Hashes with F#'s default generic equality comparer, the same hash that structural F#
      // collections use by default.
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    public bool Equals(global::IxdaRio.Automation.ElementRequest obj, global::System.Collections.IEqualityComparer comp) {
      if ((object) this == null)
        return (object) obj == null;
      else
        return !((object) obj == null) && string.Equals(this.windowTitle, obj.windowTitle) && string.Equals(this.target, obj.target)
          && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.scopeList, obj.scopeList)
          && this.scopeOffset == obj.scopeOffset
          && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.within, obj.within)
          && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.toggleOn, obj.toggleOn)
          && this.pages == obj.pages;
    }
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      // "as" turns a null or foreign-typed argument into null, so such input gives false instead
      // of throwing.
      global::IxdaRio.Automation.ElementRequest objTemp = obj as global::IxdaRio.Automation.ElementRequest;
      if (objTemp == null)
        return false;
      else
        return this.Equals(objTemp, comp);
    }
    public bool Equals(global::IxdaRio.Automation.ElementRequest obj) {
      if ((object) this == null)
        return (object) obj == null;
      else
        return !((object) obj == null) && string.Equals(this.windowTitle, obj.windowTitle) && string.Equals(this.target, obj.target)
          && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<string>>(this.scopeList, obj.scopeList)
          && this.scopeOffset == obj.scopeOffset
          && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<string>>(this.within, obj.within)
          && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<bool>>(this.toggleOn, obj.toggleOn)
          && this.pages == obj.pages;
    }
    public sealed override bool Equals(object obj) {
      // Like the comparer overload, a null argument or one of another type yields false.
      global::IxdaRio.Automation.ElementRequest objTemp = obj as global::IxdaRio.Automation.ElementRequest;
      if (objTemp == null)
        return false;
      else
        return this.Equals(objTemp);
    }
  }
}
