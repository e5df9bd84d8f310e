/*
 * Holds a window title with a requested width and height as an immutable F# record with value
 * semantics. Typed ordering hands all fields to AutomationComparers, hashing folds height, width
 * and title in that order into one int, and equality compares the title ordinally and the two
 * sizes numerically. Object-typed overloads cast or type-test before forwarding to the typed ones.
 */
namespace IxdaRio.Automation {
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class SetWindowSizeRequest : global::System.IEquatable<global::IxdaRio.Automation.SetWindowSizeRequest>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::IxdaRio.Automation.SetWindowSizeRequest>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string windowTitle;

    /// <summary>
    /// Width and height are stored as given; nothing limits them to positive or finite values.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal double width;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal double height;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string WindowTitle { get { return this.windowTitle; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double Width { get { return this.width; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double Height { get { return this.height; } }
  
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.Automation.SetWindowSizeRequest))]  
    public SetWindowSizeRequest(string windowTitle, double width, double height) {
      this.windowTitle = windowTitle;
      this.width = width;
      this.height = height;
    }
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.Automation.SetWindowSizeRequest,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.Automation.SetWindowSizeRequest,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::IxdaRio.Automation.SetWindowSizeRequest>("%+A")).Invoke(this);
    }
    /// <summary>
    /// A null argument sorts below this instance; every field comparison is left to
    /// AutomationComparers.CompareWindowSizeRequest.
    /// </summary>
    public int CompareTo(global::IxdaRio.Automation.SetWindowSizeRequest obj) {
      if ((object) this == null)
        return (object) obj == null ? 0 : -1;
      if ((object) obj == null)
        return 1;
      return global::Automation.Comparison.AutomationComparers.CompareWindowSizeRequest(this, obj, null);
    }
    public int CompareTo(object obj) {
      return this.CompareTo((global::IxdaRio.Automation.SetWindowSizeRequest) obj);
    }
    /// <summary>
    /// The cast throws InvalidCastException for another type; after the null checks,
    /// CompareWindowSizeRequestWithComparer orders the fields and receives comp first.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      global::IxdaRio.Automation.SetWindowSizeRequest objTemp = (global::IxdaRio.Automation.SetWindowSizeRequest) obj;
      if ((object) this == null)
        return (object) objTemp == null ? 0 : -1;
      if ((object) objTemp == null)
        return 1;
      return global::Automation.Comparison.AutomationComparers.CompareWindowSizeRequestWithComparer(comp, this, objTemp, null);
    }
    /// <summary>
    /// Each step computes -1640531527 + (prev &lt;&lt; 6) + (prev &gt;&gt; 2) + fieldHash, with
    /// fieldHash masked to unsigned 32 bits and the sum truncated to int, so earlier fields are
    /// mixed through later steps and swapping the width and height values usually changes the hash.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if ((object) this == null)
        return 0;
      int num = 0;
      // From a start of 0 the shifts add nothing, so num1 is -1640531527 plus the height hash,
      // wrapped to int.
      int num1 = (int) (-1640531527L + (long) ((int) (num << 6) + (int) (num >> 2)) + ((long) global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.height) & (long) uint.MaxValue));
      int num2 = (int) (-1640531527L + (long) ((int) (num1 << 6) + (int) (num1 >> 2)) + ((long) global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.width) & (long) uint.MaxValue));
      // A null title contributes 0 rather than throwing.
      int num3 = (int) (-1640531527L + (long) ((int) (num2 << 6) + (int) (num2 >> 2)) + ((long) ((object) this.windowTitle != null ? ((object) this.windowTitle).GetHashCode() : 0) & (long) uint.MaxValue));
      return num3;
    }
    public sealed override int GetHashCode() {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Comparer-aware equality: an ordinal title match, then width and height compared with ==;
    /// comp itself is not consulted.
    /// </summary>
    public bool Equals(global::IxdaRio.Automation.SetWindowSizeRequest obj, global::System.Collections.IEqualityComparer comp) {
      if ((object) this == null)
        return (object) obj == null;
      else
        return !((object) obj == null) && string.Equals(this.windowTitle, obj.windowTitle) && this.width == obj.width && this.height == obj.height;
    }
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      global::IxdaRio.Automation.SetWindowSizeRequest objTemp = obj as global::IxdaRio.Automation.SetWindowSizeRequest;
      if (objTemp == null)
        return false;
      else
        return this.Equals(objTemp, comp);
    }
    /// <summary>
    /// IEquatable equality: the title must match ordinally and each size must be == or both NaN.
    /// Example: ("Main", NaN, 600) equals ("Main", NaN, 600) here, and a width of 0.0 equals -0.0
    /// because == treats them alike.
    /// </summary>
    public bool Equals(global::IxdaRio.Automation.SetWindowSizeRequest obj) {
      if ((object) this == null)
        return (object) obj == null;
      else
        return !((object) obj == null) && string.Equals(this.windowTitle, obj.windowTitle) && (this.width == obj.width || (double.IsNaN(this.width) && double.IsNaN(obj.width))) && (this.height == obj.height || (double.IsNaN(this.height) && double.IsNaN(obj.height)));
    }
    /// <summary>
    /// Null or another type gives false; otherwise the typed Equals decides, NaN rule included.
    /// </summary>
    public sealed override bool Equals(object obj) {
      global::IxdaRio.Automation.SetWindowSizeRequest objTemp = obj as global::IxdaRio.Automation.SetWindowSizeRequest;
      if (objTemp == null)
        return false;
      else
        return this.Equals(objTemp);
    }
  }
}
