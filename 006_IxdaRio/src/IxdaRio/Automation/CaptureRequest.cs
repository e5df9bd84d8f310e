/*
 * Holds the settings for one window capture as an immutable F# record: a window title, an output
 * file, a scale, popup inclusion, optional crop settings with margin, offsets and sizes, lists of
 * names to hide, collapse or anchor, a text replacement map and a focus flag. The constructor sets
 * every field once, and get-only properties read them back. Equality and the IComparer ordering
 * test windowTitle and outputFile with ordinal string rules before handing the other fields to
 * AutomationComparers, while the typed CompareTo and hashing hand everything to it. Most
 * object-typed overloads cast or type-test and then forward to a typed overload.
 */
namespace IxdaRio.Automation {
  /// <summary>
  /// Serializable lets formatters that honour this attribute write the internal fields by their
  /// field names, so renaming a field changes the stored shape.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class CaptureRequest : global::System.IEquatable<global::IxdaRio.Automation.CaptureRequest>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::IxdaRio.Automation.CaptureRequest>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// Each backing field is hidden from the debugger, which then shows only the public property
    /// that exposes it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string windowTitle;

    /// <summary>
    /// Backing field of the File property; the constructor parameter is named file, so the field,
    /// parameter and property names all differ.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string outputFile;

    /// <summary>
    /// Besides the two strings, scale is the one field the typed Equals compares itself, and it
    /// treats two NaN values as equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal double scale;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool includePopups;

    /// <summary>
    /// An F# None is held as a null reference in this and the other FSharpOption fields, so test
    /// for null before reading Value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<string> crop;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal double cropMargin;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<string> cropFromSelectedIn;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal double cropOffsetTop;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<double> cropHeight;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal double cropOffsetLeft;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<double> cropWidth;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool wholeText;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool cropWithPopups;

    /// <summary>
    /// An empty F# list is a non-null object, but the constructor stores whatever reference it
    /// receives, null included.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Collections.FSharpList<string> hide;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Collections.FSharpList<string> collapse;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Collections.FSharpMap<string, string> replaceText;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool clearFocus;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Collections.FSharpList<string> anchors;

    /// <summary>
    /// The CompilationMapping index on each property gives its field position, 0 to 17 here, which
    /// F# reflection and %+A printing use to order fields; keep the indices in step with the
    /// constructor parameter order when a field is added or moved.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string WindowTitle { get { return this.windowTitle; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string File { get { return this.outputFile; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double Scale { get { return this.scale; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IncludePopups { get { return this.includePopups; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Core.FSharpOption<string> Crop { get { return this.crop; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double CropMargin { get { return this.cropMargin; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Core.FSharpOption<string> CropFromSelectedIn { get { return this.cropFromSelectedIn; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double CropOffsetTop { get { return this.cropOffsetTop; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Core.FSharpOption<double> CropHeight { get { return this.cropHeight; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double CropOffsetLeft { get { return this.cropOffsetLeft; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Core.FSharpOption<double> CropWidth { get { return this.cropWidth; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool WholeText { get { return this.wholeText; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool CropWithPopups { get { return this.cropWithPopups; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Collections.FSharpList<string> Hide { get { return this.hide; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Collections.FSharpList<string> Collapse { get { return this.collapse; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Collections.FSharpMap<string, string> ReplaceText { get { return this.replaceText; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool ClearFocus { get { return this.clearFocus; } }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.FSharp.Collections.FSharpList<string> Anchors { get { return this.anchors; } }
  
    /// <summary>
    /// DynamicDependency keeps all fields and properties of this type whenever the constructor
    /// survives trimming, because reflection-based printing and serialization read them by name.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.Automation.CaptureRequest))]  
    public CaptureRequest(string windowTitle, string file, double scale, bool includePopups, global::Microsoft.FSharp.Core.FSharpOption<string> crop, double cropMargin, global::Microsoft.FSharp.Core.FSharpOption<string> cropFromSelectedIn, double cropOffsetTop, global::Microsoft.FSharp.Core.FSharpOption<double> cropHeight, double cropOffsetLeft, global::Microsoft.FSharp.Core.FSharpOption<double> cropWidth, bool wholeText, bool cropWithPopups, global::Microsoft.FSharp.Collections.FSharpList<string> hide, global::Microsoft.FSharp.Collections.FSharpList<string> collapse, global::Microsoft.FSharp.Collections.FSharpMap<string, string> replaceText, bool clearFocus, global::Microsoft.FSharp.Collections.FSharpList<string> anchors) {
      // Each argument is stored as given with no checks, so null strings, NaN or negative numbers
      // and null collections all pass through.
      this.windowTitle = windowTitle;
      this.outputFile = file;
      this.scale = scale;
      this.includePopups = includePopups;
      this.crop = crop;
      this.cropMargin = cropMargin;
      this.cropFromSelectedIn = cropFromSelectedIn;
      this.cropOffsetTop = cropOffsetTop;
      this.cropHeight = cropHeight;
      this.cropOffsetLeft = cropOffsetLeft;
      this.cropWidth = cropWidth;
      this.wholeText = wholeText;
      this.cropWithPopups = cropWithPopups;
      this.hide = hide;
      this.collapse = collapse;
      this.replaceText = replaceText;
      this.clearFocus = clearFocus;
      this.anchors = anchors;
    }
    /// <summary>
    /// Formats the record with F#'s %+A pattern, which reflects over the properties and writes each
    /// field name next to its value.
    /// </summary>
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.Automation.CaptureRequest,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.Automation.CaptureRequest,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::IxdaRio.Automation.CaptureRequest>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Typed ordering: a null argument sorts below this instance and returns 1; otherwise every
    /// field comparison is left to AutomationComparers.CompareCaptureRequest, called with null as
    /// its last argument.
    /// </summary>
    public int CompareTo(global::IxdaRio.Automation.CaptureRequest obj) {
      if ((object) this == null)
        return (object) obj == null ? 0 : -1;
      if ((object) obj == null)
        return 1;
      return global::Automation.Comparison.AutomationComparers.CompareCaptureRequest(this, obj, null);
    }
    /// <summary>
    /// The direct cast throws InvalidCastException for an object of another type, while null casts
    /// to null and the typed overload returns 1.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((global::IxdaRio.Automation.CaptureRequest) obj);
    }
    /// <summary>
    /// Ordering with a caller-supplied comparer: windowTitle is the first key and outputFile the
    /// second, both compared ordinally, and only a tie on both reaches the helper that uses comp.
    /// Example: titles "A" and "B" give a negative result at once, whatever the other fields hold.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      // Unlike Equals, which uses as and returns false, this cast throws for a non-CaptureRequest
      // argument.
      global::IxdaRio.Automation.CaptureRequest objTemp = (global::IxdaRio.Automation.CaptureRequest) obj;
      if ((object) this == null)
        return (object) objTemp == null ? 0 : -1;
      if ((object) objTemp == null)
        return 1;
      // CompareOrdinal compares UTF-16 code units, so "Zoom" sorts before "about" in every
      // culture, and a null title sorts before any non-null one.
      int titleOrder = string.CompareOrdinal(this.windowTitle, objTemp.windowTitle);
      if (titleOrder != 0)
        return titleOrder;
      int fileOrder = string.CompareOrdinal(this.outputFile, objTemp.outputFile);
      if (fileOrder != 0)
        return fileOrder;
      // Ties on both strings are broken by CompareCaptureRequestHeadWithComparer, which takes comp
      // as its first argument and null as its last.
      return global::Automation.Comparison.AutomationComparers.CompareCaptureRequestHeadWithComparer(comp, this, objTemp, null);
    }
    /// <summary>
    /// The structural hash comes entirely from AutomationComparers.HashCaptureRequest with the
    /// given comparer; since equal records must hash alike, a field added to the equality checks
    /// has to feed this helper too.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if ((object) this == null)
        return 0;
      return global::Automation.Comparison.AutomationComparers.HashCaptureRequest(comp, this, null);
    }
    /// <summary>
    /// The default hash runs the structural hash with F#'s GenericEqualityComparer.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Comparer-aware equality: both strings must match under ordinal string.Equals, where two
    /// nulls count as equal, and then EqualCaptureRequestMiddleWithComparer checks the rest with
    /// comp; &amp;&amp; stops at the first mismatch, so the helper only sees records whose title
    /// and file agree.
    /// </summary>
    public bool Equals(global::IxdaRio.Automation.CaptureRequest obj, global::System.Collections.IEqualityComparer comp) {
      if ((object) this == null)
        return (object) obj == null;
      else
        return !((object) obj == null) && string.Equals(this.windowTitle, obj.windowTitle) && string.Equals(this.outputFile, obj.outputFile) && global::Automation.Comparison.AutomationComparers.EqualCaptureRequestMiddleWithComparer(this, obj, comp, null);
    }
    /// <summary>
    /// Returns false for null or an object of another type instead of throwing, otherwise defers to
    /// the typed comparer-aware Equals.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      global::IxdaRio.Automation.CaptureRequest objTemp = obj as global::IxdaRio.Automation.CaptureRequest;
      if (objTemp == null)
        return false;
      else
        return this.Equals(objTemp, comp);
    }
    /// <summary>
    /// IEquatable equality: title and file match ordinally, scale matches by == or by both being
    /// NaN, and EqualCaptureRequest checks the remaining fields. Example: scales NaN and NaN pass
    /// here although NaN == NaN is false, and 0.0 against -0.0 passes because == treats them as
    /// equal.
    /// </summary>
    public bool Equals(global::IxdaRio.Automation.CaptureRequest obj) {
      if ((object) this == null)
        return (object) obj == null;
      else
        return !((object) obj == null) && string.Equals(this.windowTitle, obj.windowTitle) && string.Equals(this.outputFile, obj.outputFile) && (this.scale == obj.scale || (double.IsNaN(this.scale) && double.IsNaN(obj.scale))) && global::Automation.Comparison.AutomationComparers.EqualCaptureRequest(this, obj, null);
    }
    /// <summary>
    /// Object equality as used by hash-based collections: null or another type gives false,
    /// otherwise the typed Equals decides.
    /// </summary>
    public sealed override bool Equals(object obj) {
      global::IxdaRio.Automation.CaptureRequest objTemp = obj as global::IxdaRio.Automation.CaptureRequest;
      if (objTemp == null)
        return false;
      else
        return this.Equals(objTemp);
    }
  }
}
