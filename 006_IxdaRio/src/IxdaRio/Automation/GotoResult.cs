/*
 * Holds one window title as an immutable F# record with value semantics: equality, ordering,
 * hashing and the printed form all depend on that title alone. Equality uses ordinal
 * string.Equals, ordering uses string.CompareOrdinal, and the object-typed Equals and
 * CompareTo(object) check or cast the type before forwarding to the typed overloads.
 */
namespace IxdaRio.Automation {
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class GotoResult : global::System.IEquatable<global::IxdaRio.Automation.GotoResult>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::IxdaRio.Automation.GotoResult>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string windowTitle;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string WindowTitle { get { return this.windowTitle; } }
  
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.Automation.GotoResult))]  
    public GotoResult(string windowTitle) {
      this.windowTitle = windowTitle;
    }
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.Automation.GotoResult,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.Automation.GotoResult,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::IxdaRio.Automation.GotoResult>("%+A")).Invoke(this);
    }
    /// <summary>
    /// A null argument sorts below this instance; otherwise the order is ordinal, so "Zoom" sorts
    /// before "about" because 'Z' has a lower code unit than 'a'.
    /// </summary>
    public int CompareTo(global::IxdaRio.Automation.GotoResult obj) {
      if ((object) this == null)
        return (object) obj == null ? 0 : -1;
      if ((object) obj == null)
        return 1;
      return string.CompareOrdinal(this.windowTitle, obj.windowTitle);
    }
    /// <summary>
    /// The cast throws InvalidCastException for an object of another type.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((global::IxdaRio.Automation.GotoResult) obj);
    }
    /// <summary>
    /// The comparer argument is not used; the result matches the typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      global::IxdaRio.Automation.GotoResult objTemp = (global::IxdaRio.Automation.GotoResult) obj;
      if ((object) this == null)
        return (object) objTemp == null ? 0 : -1;
      if ((object) objTemp == null)
        return 1;
      return string.CompareOrdinal(this.windowTitle, objTemp.windowTitle);
    }
    /// <summary>
    /// Hashing starts from 0, so the shifted terms add nothing: the title hash is masked to an
    /// unsigned 32-bit value, added to -1640531527 and truncated to int. Example: a null title
    /// gives -1640531527, and a title hash of -1 becomes 4294967295, which sums to 2654435768 and
    /// wraps to -1640531528.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if ((object) this == null)
        return 0;
      int num = 0;
      int num1 = (int) (-1640531527L + (long) ((int) (num << 6) + (int) (num >> 2)) + ((long) ((object) this.windowTitle != null ? ((object) this.windowTitle).GetHashCode() : 0) & (long) uint.MaxValue));
      return num1;
    }
    public sealed override int GetHashCode() {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Ordinal equality on the title alone, with two null titles counting as equal; comp is not
    /// consulted.
    /// </summary>
    public bool Equals(global::IxdaRio.Automation.GotoResult obj, global::System.Collections.IEqualityComparer comp) {
      if ((object) this == null)
        return (object) obj == null;
      else
        return !((object) obj == null) && string.Equals(this.windowTitle, obj.windowTitle);
    }
    /// <summary>
    /// Null or another type yields false instead of an exception.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      global::IxdaRio.Automation.GotoResult objTemp = obj as global::IxdaRio.Automation.GotoResult;
      if (objTemp == null)
        return false;
      else
        return this.Equals(objTemp, comp);
    }
    public bool Equals(global::IxdaRio.Automation.GotoResult obj) {
      if ((object) this == null)
        return (object) obj == null;
      else
        return !((object) obj == null) && string.Equals(this.windowTitle, obj.windowTitle);
    }
    /// <summary>
    /// Agrees with the hash: both depend only on windowTitle, so equal records always hash alike.
    /// </summary>
    public sealed override bool Equals(object obj) {
      global::IxdaRio.Automation.GotoResult objTemp = obj as global::IxdaRio.Automation.GotoResult;
      if (objTemp == null)
        return false;
      else
        return this.Equals(objTemp);
    }
  }
}
