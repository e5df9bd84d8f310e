/*
 * Defines three immutable syntax records. LabelAttributes is a class holding three optional label
 * settings, with structural equality, ordering and hashing. IdentifierEqualsString pairs an
 * optional identifier with a string, and QualifiedNameEqualsQualifiedName pairs two qualified
 * names; each struct also carries an array of Position values. LabelAttributes compares and tests
 * equality field by field through F#'s generic primitives, in the order Locked, Comment,
 * MaxLength; its object-typed overloads cast and then hand off to the typed logic. The two structs
 * define no equality or comparison of their own and offer only formatting. No constructor
 * validates its arguments; each one stores what it is given.
 */
namespace Vallavan.Syntax
{
    /// <summary>
    /// An immutable F# record class with three optional fields. Two instances are equal when all
    /// three options are equal, and they sort by the first field that differs. GetHashCode and both
    /// Equals paths must keep agreeing, so equal values hash the same; any new field has to be
    /// added to CompareTo, Equals and GetHashCode alike.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [System.Serializable]
    public sealed class LabelAttributes : System.IEquatable<global::Vallavan.Syntax.LabelAttributes>, System.Collections.IStructuralEquatable, System.IComparable<global::Vallavan.Syntax.LabelAttributes>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Field Name: LabelAttributes.Locked
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Microsoft.FSharp.Core.FSharpOption<bool> lockedFlag;
        /// <summary>
        /// Field Name: LabelAttributes.Comment
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Microsoft.FSharp.Core.FSharpOption<string> commentText;
        /// <summary>
        /// Field Name: LabelAttributes.MaxLength
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Microsoft.FSharp.Core.FSharpOption<int> maxLengthLimit;

        /// <summary>
        /// Optional flag: F# represents None as null, so a null here means the attribute was not
        /// given. Field index 0 matches its place as the first key in CompareTo and Equals, and F#
        /// reflection reads record fields in this index order.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public Microsoft.FSharp.Core.FSharpOption<bool> Locked
        {
            // DebuggerNonUserCode makes the debugger step over this getter, and DebuggerBrowsable
            // on the backing fields hides them, so a watch window shows only the properties.
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.lockedFlag; }
        }

        /// <summary>
        /// Optional comment text, compared second. F# generic comparison orders strings ordinally,
        /// so Some "B" sorts before Some "a" because 'B' (66) is below 'a' (97).
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public Microsoft.FSharp.Core.FSharpOption<string> Comment
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.commentText; }
        }

        /// <summary>
        /// Optional integer limit, compared last, so it only affects ordering when Locked and
        /// Comment are equal. No range is enforced, so zero or negative values are stored
        /// unchanged.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public Microsoft.FSharp.Core.FSharpOption<int> MaxLength
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.maxLengthLimit; }
        }

        /// <summary>
        /// DynamicDependency tells the trimmer to keep all fields and properties of this type
        /// whenever the constructor is kept, so reflection-based printing and serialization still
        /// find them in trimmed builds.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.LabelAttributes))]
        public LabelAttributes(Microsoft.FSharp.Core.FSharpOption<bool> locked, Microsoft.FSharp.Core.FSharpOption<string> comment, Microsoft.FSharp.Core.FSharpOption<int> maxLength)
        {
            // Arguments are stored as given, with no checks; passing null for any option is the
            // same as passing None.
            this.lockedFlag = locked;
            this.commentText = comment;
            this.maxLengthLimit = maxLength;
        }

        public override string ToString()
        {
            // Uses F#'s structured "%+A" printer, so the text follows the record's field layout;
            // it is built fresh on every call.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.LabelAttributes, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.LabelAttributes, string>, Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Syntax.LabelAttributes>(
            "%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders instances lexicographically: Locked first, then Comment, then MaxLength, and each
        /// later field is looked at only when the earlier ones tie. For example, (None, Some "x",
        /// None) sorts before (Some false, None, None) because Locked already differs.
        /// </summary>
        public int CompareTo(global::Vallavan.Syntax.LabelAttributes obj)
        {
            // The same reference is equal to itself, so no field comparison is needed.
            if ((object)this == (object)obj)
            {
                return 0;
            }
            else
            {
                // A null argument sorts before any instance, so a non-null receiver returns 1.
                if ((object)obj == null)
                {
                    return 1;
                }
                else
                {
                    var objTemp = this.lockedFlag;

                    var objTemp1 = obj.lockedFlag;

                    // F# option comparison puts None before any Some, and Some false before Some
                    // true. GenericComparer is the default comparer here; the IComparer overload
                    // below passes its own instead.
                    int num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, objTemp, objTemp1);

                    if (num != 0)
                    {
                        return num;
                    }
                    else
                    {
                        var objTemp2 = this.commentText;

                        var objTemp3 = obj.commentText;

                        int num1 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, objTemp2, objTemp3);

                        if (num1 != 0)
                        {
                            return num1;
                        }
                        else
                        {
                            var objTemp4 = this.maxLengthLimit;

                            var objTemp5 = obj.maxLengthLimit;

                            // For the limit, None sorts below Some of any value, including a
                            // negative one, and Some 5 sorts below Some 10.
                            int num2 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, objTemp4, objTemp5);

                            if (num2 != 0)
                            {
                                return num2;
                            }
                            else
                            {
                                // All three fields tied, so the instances have equal rank. This
                                // matches Equals for these field types.
                                return 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The direct cast means an argument of another type throws InvalidCastException rather
        /// than returning a result. A null argument passes the cast and gets 1 from the typed
        /// overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((global::Vallavan.Syntax.LabelAttributes)obj);
        }

        /// <summary>
        /// Structural comparison entry point: it has the same key order as the typed CompareTo, but
        /// forwards the caller's comparer to each field comparison instead of the default one.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast happens before any check, so an argument of another type throws here; null
            // passes the cast and reaches the null branch.
            if ((object)this == (object)((global::Vallavan.Syntax.LabelAttributes)obj))
            {
                return 0;
            }
            else
            {
                if ((object)((global::Vallavan.Syntax.LabelAttributes)obj) == null)
                {
                    return 1;
                }
                else
                {
                    var objTemp = this.lockedFlag;

                    var objTemp1 = ((global::Vallavan.Syntax.LabelAttributes)obj).lockedFlag;

                    int num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, objTemp, objTemp1);

                    if (num != 0)
                    {
                        return num;
                    }
                    else
                    {
                        var objTemp2 = this.commentText;

                        var objTemp3 = ((global::Vallavan.Syntax.LabelAttributes)obj).commentText;

                        int num1 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, objTemp2, objTemp3);

                        if (num1 != 0)
                        {
                            return num1;
                        }
                        else
                        {
                            var objTemp4 = this.maxLengthLimit;

                            var objTemp5 = ((global::Vallavan.Syntax.LabelAttributes)obj).maxLengthLimit;

                            int num2 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(comp, objTemp4, objTemp5);

                            if (num2 != 0)
                            {
                                return num2;
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the hash from the fields in reverse declaration order: MaxLength, then Comment,
        /// then Locked. Each step mixes the new field hash h with the running value n as constant +
        /// h + (n &lt;&lt; 6) + ((n &lt;&lt; 6) &gt;&gt; 2), wrapping on int overflow.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                return 0;
            }
            else
            {
                int num = 0;

                var objTemp1 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(comp, this.maxLengthLimit);

                // On the first step n is 0, so both shift terms are 0. If the MaxLength hash were
                // 5, n would become -1640531527 + 5 = -1640531522.
                num = ((int)((-1640531527) + ((int)(objTemp1 + (int)(num << 6)) + ((int)((int)(num << 6) >> 2)))));

                var objTemp2 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, this.commentText);

                num = ((int)((-1640531527) + ((int)(objTemp2 + (int)(num << 6)) + ((int)((int)(num << 6) >> 2)))));

                var objTemp = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, this.lockedFlag);

                // Locked is mixed last, so it is the least shifted; the earlier fields' hashes
                // have passed through more rounds of shifting.
                num = ((int)((-1640531527) + ((int)(objTemp + (int)(num << 6)) + ((int)((int)(num << 6) >> 2)))));

                return num;
            }
        }

        /// <summary>
        /// Uses F#'s GenericEqualityComparer so that two instances equal under
        /// Equals(LabelAttributes) give the same hash, which hash sets and dictionaries rely on.
        /// </summary>
        public override sealed int GetHashCode()
        {
            return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-aware equality: it checks the fields in the same order as CompareTo and stops
        /// at the first mismatch. Each field test uses the supplied comparer, which is how
        /// IStructuralEquatable callers control the comparison.
        /// </summary>
        public bool Equals(global::Vallavan.Syntax.LabelAttributes obj, System.Collections.IEqualityComparer comp)
        {
            // The same reference is always equal, so the field checks are skipped.
            if ((object)this == (object)obj)
            {
                return true;
            }
            else
            {
                // A null argument is never equal to a non-null receiver.
                if ((object)obj == null)
                {
                    return false;
                }
                else
                {
                    var objTemp = this.lockedFlag;

                    var objTemp1 = obj.lockedFlag;

                    // Option equality: None equals only None, and two Some values are equal when
                    // their contents are equal under comp.
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(comp, objTemp, objTemp1))
                    {
                        var objTemp2 = this.commentText;

                        var objTemp3 = obj.commentText;

                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(comp, objTemp2, objTemp3))
                        {
                            var objTemp4 = this.maxLengthLimit;

                            var objTemp5 = obj.maxLengthLimit;

                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(comp, objTemp4, objTemp5))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// The as-cast turns null or an object of another type into false instead of an exception;
        /// a matching instance goes on to the typed comparer overload.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            var that = obj as global::Vallavan.Syntax.LabelAttributes;

            if (that != null)
            {
                return this.Equals(that, comp);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Default equality, used by IEquatable and Equals(object). It does the same three
        /// short-circuiting field checks as the comparer overload, but through F#'s generic
        /// equality without a caller-supplied comparer.
        /// </summary>
        public bool Equals(global::Vallavan.Syntax.LabelAttributes obj)
        {
            if ((object)this == (object)obj)
            {
                return true;
            }
            else
            {
                if ((object)obj == null)
                {
                    return false;
                }
                else
                {
                    var objTemp = this.lockedFlag;

                    var objTemp1 = obj.lockedFlag;

                    // Field-by-field test on Locked first; a mismatch on any field returns false
                    // without reading the rest.
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(objTemp, objTemp1))
                    {
                        var objTemp2 = this.commentText;

                        var objTemp3 = obj.commentText;

                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(objTemp2, objTemp3))
                        {
                            var objTemp4 = this.maxLengthLimit;

                            var objTemp5 = obj.maxLengthLimit;

                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<int>>(objTemp4, objTemp5))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Equals(object) goes through the same as-cast path as the comparer overload, so it
        /// returns false for null or any other type and never throws.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
            var that = obj as global::Vallavan.Syntax.LabelAttributes;

            if (that != null)
            {
                return this.Equals(that);
            }
            else
            {
                return false;
            }
        }
    }
}
namespace Vallavan.Syntax
{
    /// <summary>
    /// A readonly struct holding an optional Identifier, a string and positions. The F# NoEquality
    /// and NoComparison attributes stop F# code from using = or compare on it; C# callers get only
    /// the default ValueType equality. In default(IdentifierEqualsString), Identifier is None,
    /// String is null and Positions is an uninitialized ImmutableArray.
    /// </summary>
    [Microsoft.FSharp.Core.Struct]
    [Microsoft.FSharp.Core.NoEquality]
    [Microsoft.FSharp.Core.NoComparison]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [System.Diagnostics.DebuggerDisplay("{" + nameof(DebuggerDisplay) + "}")]
    [System.Serializable]
    public readonly struct IdentifierEqualsString
    {
        /// <summary>
        /// Field Name: IdentifierEqualsString.Identifier
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> identifierValue;
        /// <summary>
        /// Field Name: IdentifierEqualsString.String
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string stringValue;
        /// <summary>
        /// Field Name: IdentifierEqualsString.Positions
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> positionList;

        /// <summary>
        /// None (a null field) means no identifier is present; DebuggerDisplay shows it as "_".
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> Identifier
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.identifierValue; }
        }

        /// <summary>
        /// Stored as passed; a null string is kept and shows as empty in DebuggerDisplay.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string String
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.stringValue; }
        }

        /// <summary>
        /// Returned as stored. For a default-constructed struct this is an uninitialized
        /// ImmutableArray, whose IsDefault is true.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> Positions
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.positionList; }
        }

        /// <summary>
        /// As on LabelAttributes, DynamicDependency keeps the fields and properties from being
        /// trimmed for reflection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.IdentifierEqualsString))]
        public IdentifierEqualsString(Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> identifier, string @string, System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> positions)
        {
            this.identifierValue = identifier;
            this.stringValue = @string;
            this.positionList = positions;
        }

        /// <summary>
        /// Full structured text via F#'s "%+A"; the debugger uses the shorter DebuggerDisplay
        /// string instead.
        /// </summary>
        public override string ToString()
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.IdentifierEqualsString, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.IdentifierEqualsString, string>, Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Syntax.IdentifierEqualsString>(
            "%+A")).Invoke(this);
        }

        /// <summary>
        /// Builds "&lt;left&gt; = '&lt;String&gt;'". The left side is "_" when Identifier is None;
        /// otherwise it is the result of passing the identifier's spelling to
        /// __ne28c53626ae3d2ab7c35f2d7 with Quoting.Single and Some '\''. String is inserted as is,
        /// so Identifier None with String "abc" shows as "_ = 'abc'".
        /// </summary>
        public string DebuggerDisplay => (this.identifierValue != null ? Vallavan.Basis.StringTypeExtensions.__ne28c53626ae3d2ab7c35f2d7(this.identifierValue.Value.spelling, Vallavan.Basis.Quoting.Single, Microsoft.FSharp.Core.FSharpOption<char>.Some('\'')) : "_") + " = '" + this.stringValue + "'";
    }
}
namespace Vallavan.Syntax
{
    /// <summary>
    /// A readonly struct pairing two QualifiedName values with positions; like
    /// IdentifierEqualsString, it has no equality or comparison of its own. Its DebuggerDisplay
    /// formats Left and Right through their own display text, joined by " = ".
    /// </summary>
    [Microsoft.FSharp.Core.Struct]
    [Microsoft.FSharp.Core.NoEquality]
    [Microsoft.FSharp.Core.NoComparison]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [System.Diagnostics.DebuggerDisplay("{" + nameof(Left) + "} = {" + nameof(Right) + "}")]
    [System.Serializable]
    public readonly struct QualifiedNameEqualsQualifiedName
    {
        /// <summary>
        /// Field Name: QualifiedNameEqualsQualifiedName.Left
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Vallavan.Syntax.QualifiedName leftName;
        /// <summary>
        /// Field Name: QualifiedNameEqualsQualifiedName.Right
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Vallavan.Syntax.QualifiedName rightName;
        /// <summary>
        /// Field Name: QualifiedNameEqualsQualifiedName.Positions
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> positionList;

        /// <summary>
        /// Left-hand name, field index 0; stored without checks.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public Vallavan.Syntax.QualifiedName Left
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.leftName; }
        }

        /// <summary>
        /// Right-hand name, field index 1; stored without checks.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public Vallavan.Syntax.QualifiedName Right
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.rightName; }
        }

        /// <summary>
        /// Positions array, field index 2; it is uninitialized in a default-constructed struct.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> Positions
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get { return this.positionList; }
        }

        /// <summary>
        /// Stores all three arguments unchanged; the trimmer keeps the fields and properties
        /// because of DynamicDependency.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.QualifiedNameEqualsQualifiedName))]
        public QualifiedNameEqualsQualifiedName(Vallavan.Syntax.QualifiedName left, Vallavan.Syntax.QualifiedName right, System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> positions)
        {
            this.leftName = left;
            this.rightName = right;
            this.positionList = positions;
        }

        public override string ToString()
        {
            // Formats the whole record with F#'s "%+A" printer, which includes the Positions array
            // as well as both names.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.QualifiedNameEqualsQualifiedName, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.QualifiedNameEqualsQualifiedName, string>, Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Syntax.QualifiedNameEqualsQualifiedName>(
            "%+A")).Invoke(this);
        }
    }
}
