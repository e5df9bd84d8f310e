/*
 * Defines three immutable data types: CaptureAnchor, an id with an X, Y, Width and Height
 * rectangle; CaptureResult, a capture's file, pixel size, scale, window title, popup count,
 * license and five lists; and StatusResult, a version number and a start window title. Each
 * constructor stores its arguments into internal fields, and getter-only properties expose them,
 * so an instance never changes after it is built. Equality, hashing and ordering are written by
 * hand. StatusResult does all three in place, while CaptureAnchor and CaptureResult check leading
 * fields themselves and hand some of the remaining work to AutomationComparers.
 */
namespace IxdaRio.Automation
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::Microsoft.FSharp.Core;
    using global::Microsoft.FSharp.Collections;

    /// <summary>
    /// An id plus a rectangle held as doubles. CompilationMapping marks it as a record, so F#
    /// formatting and structural comparison treat its five properties as fields 0 to 4, in the
    /// order the constructor takes them.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class CaptureAnchor : IEquatable<CaptureAnchor>, global::System.Collections.IStructuralEquatable, global::System.IComparable<CaptureAnchor>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so the public properties show in their
        /// place. In the shown code they are assigned only in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string AnchorId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double AnchorX;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double AnchorY;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double AnchorWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double AnchorHeight;

        /// <summary>
        /// DynamicDependency keeps every field and property of this type when the app is trimmed,
        /// so reflection-based formatting such as the %+A in ToString still finds them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CaptureAnchor))]
        public CaptureAnchor(string id, double x, double y, double width, double height)
        {
            // Values are stored as given with no validation, so a null id or a negative or NaN
            // size passes straight through to the comparison and hashing code below.
            this.AnchorId = id;
            this.AnchorX = x;
            this.AnchorY = y;
            this.AnchorWidth = width;
            this.AnchorHeight = height;
        }

        /// <summary>
        /// The field index fixes where Id appears in the record's field order, which %+A formatting
        /// follows.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Id
        {
            [DebuggerNonUserCode]
            get
            {
                return this.AnchorId;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double X
        {
            [DebuggerNonUserCode]
            get
            {
                return this.AnchorX;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double Y
        {
            [DebuggerNonUserCode]
            get
            {
                return this.AnchorY;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double Width
        {
            [DebuggerNonUserCode]
            get
            {
                return this.AnchorWidth;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double Height
        {
            [DebuggerNonUserCode]
            get
            {
                return this.AnchorHeight;
            }
        }

        /// <summary>
        /// Uses F#'s %+A structured format, which prints the record with each field name next to
        /// its value.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CaptureAnchor, string>>(new PrintfFormat<FSharpFunc<CaptureAnchor, string>, Unit, string, string, CaptureAnchor>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by Id using ordinal (character-code) comparison, then by X. Only when both
        /// tie does it ask AutomationComparers.CompareCaptureAnchor for the result. The Id step
        /// returns the raw CompareOrdinal value, which can be any negative or positive int, so
        /// callers must test the sign and not compare with -1 or 1. For example, ids "a" and "b"
        /// return a negative number at once.
        /// </summary>
        public int CompareTo(CaptureAnchor obj)
        {
            if (this != null) {
                if (obj != null) {
                    global::System.Collections.IComparer comparer;
                    int num;
                    comparer = LanguagePrimitives.GenericComparer;
                    num = string.CompareOrdinal(this.AnchorId, obj.AnchorId);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (0 < num) {
                            return num;
                        }
                    }

                    // Fetched again before the X step, and read only by the NaN fallback below.
                    comparer = LanguagePrimitives.GenericComparer;
                    int num2;
                    double num3;
                    double num4;
                    num3 = this.AnchorX;
                    num4 = obj.AnchorX;
                    int comparison;
                    // These three direct tests settle every pair of ordinary doubles, e.g. X 1.5
                    // against 2.0 gives -1. Only when a NaN is involved do all three fail, and
                    // then the generic comparer decides.
                    if (num3 < num4) {
                        comparison = -1;
                    }
                    else {
                        if (num3 > num4) {
                            comparison = 1;
                        }
                        else {
                            if (num3 == num4) {
                                comparison = 0;
                            }
                            else {
                                comparison = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, num3, num4);
                            }
                        }
                    }

                    num2 = comparison;
                    if (num2 < 0) {
                        return num2;
                    }
                    else {
                        if (0 < num2) {
                            return num2;
                        }
                    }

                    // Reaching here means Id and X are equal. The rest of the ordering comes from
                    // AutomationComparers.CompareCaptureAnchor, with null passed as its last
                    // argument.
                    return global::Automation.Comparison.AutomationComparers.CompareCaptureAnchor(this, obj, null);
                }

                // A non-null instance sorts after a null argument.
                return 1;
            }
            else {
                // Only a null receiver reaches this branch: it sorts before any non-null argument
                // and equals another null.
                if (obj != null) {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Casts directly, so an argument of another type throws InvalidCastException. A null
        /// argument becomes a null CaptureAnchor and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((CaptureAnchor)obj);
        }

        /// <summary>
        /// Structural form of the Id-then-X ordering. The caller's comp is used for the NaN
        /// fallback on X, and comp is also passed to CompareCaptureAnchorWithComparer to settle
        /// ties. The cast on the next line throws for an argument of another type.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            CaptureAnchor other;
            other = (CaptureAnchor)obj;
            if (this != null) {
                if ((CaptureAnchor)obj != null) {
                    int num;
                    num = string.CompareOrdinal(this.AnchorId, other.AnchorId);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (0 < num) {
                            return num;
                        }
                    }

                    int num2;
                    double num3;
                    double num4;
                    num3 = this.AnchorX;
                    num4 = other.AnchorX;
                    int comparison;
                    if (num3 < num4) {
                        comparison = -1;
                    }
                    else {
                        if (num3 > num4) {
                            comparison = 1;
                        }
                        else {
                            if (num3 == num4) {
                                comparison = 0;
                            }
                            else {
                                comparison = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num3, num4);
                            }
                        }
                    }

                    num2 = comparison;
                    if (num2 < 0) {
                        return num2;
                    }
                    else {
                        if (0 < num2) {
                            return num2;
                        }
                    }

                    return global::Automation.Comparison.AutomationComparers.CompareCaptureAnchorWithComparer(comp, this, other, null);
                }

                return 1;
            }
            else {
                if ((CaptureAnchor)obj != null) {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Folds the fields in reverse declaration order: Height, Width, Y, X, then Id. Each step
        /// computes constant + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), so every later
        /// step shifts and mixes the earlier contributions. The first step starts from 0 and so
        /// yields just the constant plus Height's hash. The doubles are hashed through comp, while
        /// Id uses string.GetHashCode, with a null Id counting as 0. Under C#'s default unchecked
        /// arithmetic the sums wrap on overflow instead of throwing.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                int num;
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.AnchorHeight) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.AnchorWidth) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.AnchorY) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.AnchorX) + ((num << 6) + (num >> 2)));
                int num2;
                num2 = -1640531527;
                string value;
                value = this.AnchorId;
                int num3;
                if (value == null) {
                    num3 = 0;
                }
                else {
                    // string.GetHashCode can differ between processes on .NET Core, so this hash
                    // should not be stored or sent elsewhere.
                    num3 = value.GetHashCode();
                }

                num = num2 + (num3 + ((num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }

        /// <summary>
        /// Hashes with F#'s GenericEqualityComparer, so this matches the structural hash computed
        /// with that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares all five fields in place: Id with string.Equals and the doubles with !=. comp
        /// is never consulted. Because != treats NaN as unequal to everything, an anchor with a NaN
        /// coordinate is not equal to an identical copy under this method.
        /// </summary>
        public bool Equals(CaptureAnchor obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                if (obj != null) {
                    if (!string.Equals(this.AnchorId, obj.AnchorId)) {
                        return false;
                    }

                    if (this.AnchorX != obj.AnchorX) {
                        return false;
                    }

                    if (this.AnchorY != obj.AnchorY) {
                        return false;
                    }

                    if (this.AnchorWidth != obj.AnchorWidth) {
                        return false;
                    }

                    return this.AnchorHeight == obj.AnchorHeight;
                }

                return false;
            }
            else {
                // Only a null receiver reaches this branch: it is equal exactly when obj is also
                // null.
                return !(obj != null);
            }
        }

        /// <summary>
        /// The as cast gives null both for a null argument and for another type, so either returns
        /// false rather than throwing.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            CaptureAnchor self;
            CaptureAnchor other;
            self = this;
            other = obj as CaptureAnchor;
            if (other != null) {
                return self.Equals(other, comp);
            }

            return false;
        }

        /// <summary>
        /// Checks Id in place and returns false at once if it differs. Otherwise
        /// AutomationComparers.EqualCaptureAnchor makes the final decision.
        /// </summary>
        public bool Equals(CaptureAnchor obj)
        {
            if (this != null) {
                if (obj != null) {
                    if (!string.Equals(this.AnchorId, obj.AnchorId)) {
                        return false;
                    }

                    return global::Automation.Comparison.AutomationComparers.EqualCaptureAnchor(this, obj, null);
                }

                return false;
            }
            else {
                return !(obj != null);
            }
        }

        /// <summary>
        /// A null argument or one of another type returns false without reaching the typed
        /// overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            CaptureAnchor other;
            other = obj as CaptureAnchor;
            if (other != null) {
                return this.Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// Holds a file name, the pixel width and height, a scale, a window title, a popup count, a
    /// license string and five F# immutable lists: anchors, missing-anchor names, texts, licensees
    /// and previous licensees. Fields are indexed 0 to 11 in constructor order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class CaptureResult : IEquatable<CaptureResult>, global::System.Collections.IStructuralEquatable, global::System.IComparable<CaptureResult>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ResultFile;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int ResultPixelWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int ResultPixelHeight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double ResultScale;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ResultWindowTitle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int ResultPopupCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ResultLicense;

        /// <summary>
        /// FSharpList values cannot be changed once built. The constructor does not check for null,
        /// so a null list can still be stored here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<CaptureAnchor> ResultAnchors;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> ResultMissingAnchors;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> ResultTexts;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> ResultLicensees;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> ResultPreviousLicensees;

        /// <summary>
        /// Stores all twelve arguments as given. Nothing checks that the pixel sizes, scale or
        /// popup count are positive.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CaptureResult))]
        public CaptureResult(string @file, int pixelWidth, int pixelHeight, double scale, string windowTitle, int popupCount, string license, FSharpList<CaptureAnchor> anchors, FSharpList<string> missingAnchors, FSharpList<string> texts, FSharpList<string> licensees, FSharpList<string> previousLicensees)
        {
            this.ResultFile = @file;
            this.ResultPixelWidth = pixelWidth;
            this.ResultPixelHeight = pixelHeight;
            this.ResultScale = scale;
            this.ResultWindowTitle = windowTitle;
            this.ResultPopupCount = popupCount;
            this.ResultLicense = license;
            this.ResultAnchors = anchors;
            this.ResultMissingAnchors = missingAnchors;
            this.ResultTexts = texts;
            this.ResultLicensees = licensees;
            this.ResultPreviousLicensees = previousLicensees;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string File
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultFile;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int PixelWidth
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultPixelWidth;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int PixelHeight
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultPixelHeight;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double Scale
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultScale;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string WindowTitle
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultWindowTitle;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int PopupCount
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultPopupCount;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public string License
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultLicense;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpList<CaptureAnchor> Anchors
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultAnchors;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpList<string> MissingAnchors
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultMissingAnchors;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpList<string> Texts
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultTexts;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpList<string> Licensees
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultLicensees;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public FSharpList<string> PreviousLicensees
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ResultPreviousLicensees;
            }
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CaptureResult, string>>(new PrintfFormat<FSharpFunc<CaptureResult, string>, Unit, string, string, CaptureResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by File ordinally, returning the raw CompareOrdinal value when it differs. When
        /// File ties, AutomationComparers.CompareCaptureResult settles the whole rest of the
        /// ordering.
        /// </summary>
        public int CompareTo(CaptureResult obj)
        {
            if (this != null) {
                if (obj != null) {
                    global::System.Collections.IComparer comparer;
                    int num;
                    comparer = LanguagePrimitives.GenericComparer;
                    num = string.CompareOrdinal(this.ResultFile, obj.ResultFile);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (0 < num) {
                            return num;
                        }
                    }

                    return global::Automation.Comparison.AutomationComparers.CompareCaptureResult(this, obj, null);
                }

                return 1;
            }
            else {
                if (obj != null) {
                    return -1;
                }

                return 0;
            }
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((CaptureResult)obj);
        }

        /// <summary>
        /// Returns early only for a negative File comparison. A zero or positive num is passed,
        /// together with comp, this and other, to CompareCaptureResultHeadWithComparer, which
        /// therefore decides the result in both of those cases.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            CaptureResult other;
            other = (CaptureResult)obj;
            if (this != null) {
                if ((CaptureResult)obj != null) {
                    int num;
                    num = string.CompareOrdinal(this.ResultFile, other.ResultFile);
                    if (num < 0) {
                        return num;
                    }

                    return global::Automation.Comparison.AutomationComparers.CompareCaptureResultHeadWithComparer(comp, this, other, num, null);
                }

                return 1;
            }
            else {
                if ((CaptureResult)obj != null) {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// All hashing, including how comp is used, is left to
        /// AutomationComparers.HashCaptureResult. A null receiver hashes to 0.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                return global::Automation.Comparison.AutomationComparers.HashCaptureResult(comp, this, null);
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks File, both pixel sizes, Scale and WindowTitle in place, in that order, and
        /// returns false at the first difference. The remaining fields and comp then go to
        /// EqualCaptureResultTailWithComparer. A NaN Scale fails the != test, so such a result is
        /// never equal here.
        /// </summary>
        public bool Equals(CaptureResult obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                if (obj != null) {
                    if (!string.Equals(this.ResultFile, obj.ResultFile)) {
                        return false;
                    }

                    if (this.ResultPixelWidth != obj.ResultPixelWidth) {
                        return false;
                    }

                    if (this.ResultPixelHeight != obj.ResultPixelHeight) {
                        return false;
                    }

                    if (this.ResultScale != obj.ResultScale) {
                        return false;
                    }

                    if (!string.Equals(this.ResultWindowTitle, obj.ResultWindowTitle)) {
                        return false;
                    }

                    return global::Automation.Comparison.AutomationComparers.EqualCaptureResultTailWithComparer(this, obj, comp, null);
                }

                return false;
            }
            else {
                return !(obj != null);
            }
        }

        /// <summary>
        /// An argument that is null or not a CaptureResult returns false instead of throwing.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            CaptureResult self;
            CaptureResult other;
            self = this;
            other = obj as CaptureResult;
            if (other != null) {
                return self.Equals(other, comp);
            }

            return false;
        }

        /// <summary>
        /// Checks File and the two pixel sizes in place, then defers to EqualCaptureResult. Unlike
        /// the comparer overload, it does not test Scale or WindowTitle itself before delegating.
        /// </summary>
        public bool Equals(CaptureResult obj)
        {
            if (this != null) {
                if (obj != null) {
                    if (!string.Equals(this.ResultFile, obj.ResultFile)) {
                        return false;
                    }

                    if (this.ResultPixelWidth != obj.ResultPixelWidth) {
                        return false;
                    }

                    if (this.ResultPixelHeight != obj.ResultPixelHeight) {
                        return false;
                    }

                    return global::Automation.Comparison.AutomationComparers.EqualCaptureResult(this, obj, null);
                }

                return false;
            }
            else {
                return !(obj != null);
            }
        }

        /// <summary>
        /// The as cast turns a null argument or one of another type into false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            CaptureResult other;
            other = obj as CaptureResult;
            if (other != null) {
                return this.Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// Holds a version number and a start window title. Unlike the other two types, it does all its
    /// equality, hashing and ordering in place.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class StatusResult : IEquatable<StatusResult>, global::System.Collections.IStructuralEquatable, global::System.IComparable<StatusResult>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int StatusVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string StatusStartWindowTitle;

        /// <summary>
        /// Stores both arguments as given. A null title is allowed and is handled by every
        /// comparison and hash below.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusResult))]
        public StatusResult(int version, string startWindowTitle)
        {
            this.StatusVersion = version;
            this.StatusStartWindowTitle = startWindowTitle;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Version
        {
            [DebuggerNonUserCode]
            get
            {
                return this.StatusVersion;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string StartWindowTitle
        {
            [DebuggerNonUserCode]
            get
            {
                return this.StatusStartWindowTitle;
            }
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StatusResult, string>>(new PrintfFormat<FSharpFunc<StatusResult, string>, Unit, string, string, StatusResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by Version, then by StartWindowTitle ordinally. Version is compared with two
        /// tests rather than by subtraction, so extreme values such as int.MinValue against 1
        /// cannot overflow. greater becomes 1 or 0, and the less-than test then replaces it with
        /// -1. For example, 3 against 5 gives -1 and returns at once, while 5 against 5 gives 0 and
        /// falls through to the title.
        /// </summary>
        public int CompareTo(StatusResult obj)
        {
            if (this != null) {
                if (obj != null) {
                    global::System.Collections.IComparer comparer;
                    int num;
                    comparer = LanguagePrimitives.GenericComparer;
                    int num2;
                    int num3;
                    num2 = this.StatusVersion;
                    num3 = obj.StatusVersion;
                    int greater;
                    if (num2 > num3) {
                        greater = 1;
                    }
                    else {
                        greater = 0;
                    }

                    int comparison;
                    if (num2 < num3) {
                        comparison = -1;
                    }
                    else {
                        comparison = greater;
                    }

                    num = comparison;
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (0 < num) {
                            return num;
                        }
                    }

                    comparer = LanguagePrimitives.GenericComparer;
                    // The title decides the result. A null title sorts before any non-null one,
                    // and the value can be any int carrying the sign, not just -1, 0 or 1.
                    return string.CompareOrdinal(this.StatusStartWindowTitle, obj.StatusStartWindowTitle);
                }

                return 1;
            }
            else {
                if (obj != null) {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Casts directly: an argument of another type throws InvalidCastException, and null yields
        /// 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((StatusResult)obj);
        }

        /// <summary>
        /// Same Version-then-title ordering as the typed overload. comp is not used, because
        /// neither an int nor an ordinal string comparison needs it.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            StatusResult other;
            other = (StatusResult)obj;
            if (this != null) {
                if ((StatusResult)obj != null) {
                    int num;
                    int num2;
                    int num3;
                    num2 = this.StatusVersion;
                    num3 = other.StatusVersion;
                    int greater;
                    if (num2 > num3) {
                        greater = 1;
                    }
                    else {
                        greater = 0;
                    }

                    int comparison;
                    if (num2 < num3) {
                        comparison = -1;
                    }
                    else {
                        comparison = greater;
                    }

                    num = comparison;
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (0 < num) {
                            return num;
                        }
                    }

                    return string.CompareOrdinal(this.StatusStartWindowTitle, other.StatusStartWindowTitle);
                }

                return 1;
            }
            else {
                if ((StatusResult)obj != null) {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Folds the title first and then Version, each step adding a fixed constant to the value's
        /// hash and to num shifted left by 6 and right by 2. A null title counts as 0, so the first
        /// step yields just the constant. The second step then yields constant + Version + (num
        /// &lt;&lt; 6) + (num &gt;&gt; 2). Version is used directly as its own hash, and comp is
        /// not consulted.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                int num;
                num = 0;
                int num2;
                num2 = -1640531527;
                string value;
                value = this.StatusStartWindowTitle;
                int num3;
                if (value == null) {
                    num3 = 0;
                }
                else {
                    num3 = value.GetHashCode();
                }

                num = num2 + (num3 + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.StatusVersion + ((num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Version is checked first because it is the cheaper test. The title is then compared with
        /// ordinal string.Equals, where two null titles count as equal.
        /// </summary>
        public bool Equals(StatusResult obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                if (obj != null) {
                    if (this.StatusVersion != obj.StatusVersion) {
                        return false;
                    }

                    return string.Equals(this.StatusStartWindowTitle, obj.StatusStartWindowTitle);
                }

                return false;
            }
            else {
                return !(obj != null);
            }
        }

        /// <summary>
        /// A null argument or one of another type returns false instead of throwing.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            StatusResult self;
            StatusResult other;
            self = this;
            other = obj as StatusResult;
            if (other != null) {
                return self.Equals(other, comp);
            }

            return false;
        }

        /// <summary>
        /// Applies exactly the same rule as the comparer overload, so both forms of equality always
        /// agree for this type.
        /// </summary>
        public bool Equals(StatusResult obj)
        {
            if (this != null) {
                if (obj != null) {
                    if (this.StatusVersion != obj.StatusVersion) {
                        return false;
                    }

                    return string.Equals(this.StatusStartWindowTitle, obj.StatusStartWindowTitle);
                }

                return false;
            }
            else {
                return !(obj != null);
            }
        }

        /// <summary>
        /// The as cast sends null and other types to false before the typed Equals runs.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            StatusResult other;
            other = obj as StatusResult;
            if (other != null) {
                return this.Equals(other);
            }

            return false;
        }
    }
}
