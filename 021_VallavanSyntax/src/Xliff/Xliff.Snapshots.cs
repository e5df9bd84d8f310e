/*
 * Defines three immutable records: a translation struct holding a unit with a source language tag
 * and an optional target tag, a file snapshot of four strings plus a string array, and a document
 * snapshot holding an array of file snapshots. All three give structural equality and hashing
 * built on F# LanguagePrimitives, so instances with equal fields are equal and hash alike. The two
 * classes also give ordering: a document compares its file arrays, and a file passes the work to
 * XliffSnapshotComparison. Each hash folds fields into a running value that starts at zero,
 * visiting fields from last to first, and each ToString uses the F# %+A structured printer.
 */
namespace Vallavan.Syntax.Xliff;

using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

using TranslationFormat = Microsoft.FSharp.Core.PrintfFormat<
    Microsoft.FSharp.Core.FSharpFunc<XliffTranslation, string>,
    Microsoft.FSharp.Core.Unit,
    string,
    string,
    XliffTranslation
>;

using FileSnapshotFormat = Microsoft.FSharp.Core.PrintfFormat<
    Microsoft.FSharp.Core.FSharpFunc<XliffFileSnapshot, string>,
    Microsoft.FSharp.Core.Unit,
    string,
    string,
    XliffFileSnapshot
>;

using DocumentSnapshotFormat = Microsoft.FSharp.Core.PrintfFormat<
    Microsoft.FSharp.Core.FSharpFunc<XliffDocumentSnapshot, string>,
    Microsoft.FSharp.Core.Unit,
    string,
    string,
    XliffDocumentSnapshot
>;

/// <summary>
/// Immutable struct with equality and hashing but no ordering, since it implements neither
/// IComparable form.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct XliffTranslation : IEquatable<XliffTranslation>, IStructuralEquatable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly XliffTranslationUnit translationUnit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly LanguageTag sourceLanguageTag;

    /// <summary>
    /// ValueNone marks a missing target language, and two ValueNone options compare equal in both
    /// Equals overloads.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<LanguageTag> targetLanguageOption;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public readonly XliffTranslationUnit Unit
    {
        [DebuggerNonUserCode]
        get
        {
            return translationUnit;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public readonly LanguageTag SourceLanguage
    {
        [DebuggerNonUserCode]
        get
        {
            return sourceLanguageTag;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public readonly FSharpValueOption<LanguageTag> TargetLanguage
    {
        [DebuggerNonUserCode]
        get
        {
            return targetLanguageOption;
        }
    }

    /// <summary>
    /// Stores the arguments as given without validation; default(XliffTranslation) skips this
    /// constructor and leaves every field at its default.
    /// </summary>
    public XliffTranslation(
        XliffTranslationUnit unit,
        LanguageTag sourceLanguage,
        FSharpValueOption<LanguageTag> targetLanguage
    )
    {
        translationUnit = unit;
        sourceLanguageTag = sourceLanguage;
        targetLanguageOption = targetLanguage;
    }

    /// <summary>
    /// Builds a new F# format object on each call and prints the struct with its field names
    /// through %+A.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new TranslationFormat("%+A")
        ).Invoke(this);
    }

    /// <summary>
    /// Folds the fields in the order target option, source tag, unit. Each step adds the field hash
    /// to (num &lt;&lt; 6) + (num &gt;&gt; 2) and the constant, and wraps on overflow in the
    /// default unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num is 0 here, so the shift terms vanish and the result is the constant plus the target
        // hash; a target hash of 5 gives -1640531522.
        num = -1640531527 + (targetLanguageOption.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (
            LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(
                comp, sourceLanguageTag
            ) +
            ((num << 6) + (num >> 2))
        );
        num = -1640531527 + (
            translationUnit.GetHashCode(comp) +
            ((num << 6) + (num >> 2))
        );
        return num;
    }

    /// <summary>
    /// Both GetHashCode forms share one routine by passing F#'s GenericEqualityComparer to the
    /// comparer overload.
    /// </summary>
    public override int GetHashCode()
    {
        return this.GetHashCode(
            LanguagePrimitives.GenericEqualityComparer
        );
    }

    /// <summary>
    /// Returns false for null or any other type. Otherwise it compares unit, source tag and target
    /// option in that order with the caller's comparer, stopping at the first mismatch.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is not XliffTranslation val)
        {
            return false;
        }

        // Boxing the other unit selects its comparer-taking Equals overload, so the caller's
        // comparer reaches inside the unit as well.
        if (!translationUnit.Equals((object)val.translationUnit, comp))
        {
            return false;
        }

        if (
            !LanguagePrimitives.HashCompare
                .GenericEqualityWithComparerIntrinsic(comp, sourceLanguageTag, val.sourceLanguageTag)
        )
        {
            return false;
        }

        if (!targetLanguageOption.Equals((object)val.targetLanguageOption, comp))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checks the same three fields in the same order, but with F# ER equality instead of a
    /// caller's comparer; ER equality counts NaN as equal to itself, which keeps Equals reflexive.
    /// </summary>
    public bool Equals(XliffTranslation obj)
    {
        if (!translationUnit.Equals(obj.translationUnit) )
        {
            return false;
        }
        if (
            !LanguagePrimitives.HashCompare
                .GenericEqualityERIntrinsic(sourceLanguageTag, obj.sourceLanguageTag)
        )
        {
            return false;
        }
        if (
            !LanguagePrimitives.HashCompare
            .GenericEqualityERIntrinsic(targetLanguageOption, obj.targetLanguageOption)
        )
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// A boxed XliffTranslation is unboxed and passed to the typed overload; anything else, null
    /// included, yields false.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is not XliffTranslation obj2)
        {
            return false;
        }
        return Equals(obj2);
    }
}

/// <summary>
/// Immutable class of four strings and a string array; any string may be null, and equality and
/// hashing accept nulls.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class XliffFileSnapshot : IEquatable<XliffFileSnapshot>, IStructuralEquatable, IComparable<XliffFileSnapshot>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string originalValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string dataType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string sourceLang;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string targetLang;

    /// <summary>
    /// This is the only field that sees the caller's comparer in the comparer-taking overloads; the
    /// strings always use their own equality and hash.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<string> rootNameList;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Original
    {
        [DebuggerNonUserCode]
        get
        {
            return originalValue;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Datatype
    {
        [DebuggerNonUserCode]
        get
        {
            return dataType;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string SourceLanguage
    {
        [DebuggerNonUserCode]
        get
        {
            return sourceLang;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string TargetLanguage
    {
        [DebuggerNonUserCode]
        get
        {
            return targetLang;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public ImmutableArray<string> RootNames
    {
        [DebuggerNonUserCode]
        get
        {
            return rootNameList;
        }
    }

    /// <summary>
    /// Stores the values as given; null strings and a default ImmutableArray are accepted without
    /// checks.
    /// </summary>
    public XliffFileSnapshot(
        string original,
        string datatype,
        string sourceLanguage,
        string targetLanguage,
        ImmutableArray<string> rootNames
    )
    {
        originalValue = original;
        dataType = datatype;
        sourceLang = sourceLanguage;
        targetLang = targetLanguage;
        rootNameList = rootNames;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new FileSnapshotFormat("%+A")
        ).Invoke(this);
    }

    /// <summary>
    /// A non-null argument is ordered by XliffSnapshotComparison.CompareFileSnapshots with a null
    /// third argument. A null argument sorts before this instance, so the result is 1.
    /// </summary>
    public int CompareTo(XliffFileSnapshot obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                return XliffSnapshotComparison.CompareFileSnapshots(this, obj, null);
            }
            return 1;
        }
        if (obj is not null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type, while null passes the
    /// cast and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((XliffFileSnapshot)obj);
    }

    /// <summary>
    /// Keeps the typed overload's null rules but hands the caller's comparer to
    /// CompareFileSnapshotsWithComparer; the cast on entry throws for a non-null object of another
    /// type.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        XliffFileSnapshot val = (XliffFileSnapshot)obj;
        if (this is not null)
        {
            if ((XliffFileSnapshot)obj is not null)
            {
                return XliffSnapshotComparison.CompareFileSnapshotsWithComparer(
                    comp,
                    this,
                    val,
                    null
                );
            }
            return 1;
        }
        if ((XliffFileSnapshot)obj is not null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Folds the fields in the order root names, target language, source language, datatype,
    /// original, using the same shift-and-constant mix as the translation hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this is not null)
        {
            int num = 0;
            num = -1640531527 + (
                LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(
                    comp,
                    rootNameList
                ) +
                ((num << 6) + (num >> 2))
            );
            // A null string contributes 0, so a snapshot with missing strings hashes without
            // throwing; the same pattern repeats for each string below.
            string text = targetLang;
            int num2;
            if (text == null)
            {
                num2 = 0;
            }
            else
            {
                num2 = text.GetHashCode();
            }
            num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
            string text2 = sourceLang;
            int num3;
            if (text2 == null)
            {
                num3 = 0;
            }
            else
            {
                num3 = text2.GetHashCode();
            }
            num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
            string text3 = dataType;
            int num4;
            if (text3 == null)
            {
                num4 = 0;
            }
            else
            {
                num4 = text3.GetHashCode();
            }
            num = -1640531527 + (num4 + ((num << 6) + (num >> 2)));
            string text4 = originalValue;
            int num5;
            if (text4 == null)
            {
                num5 = 0;
            }
            else
            {
                num5 = text4.GetHashCode();
            }
            num = -1640531527 + (num5 + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }

    /// <summary>
    /// Passes F#'s GenericEqualityComparer into the comparer overload, so both hash forms share one
    /// fold.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(
            LanguagePrimitives.GenericEqualityComparer
        );
    }

    /// <summary>
    /// Strings are compared ordinally by string.Equals, which treats two nulls as equal, and only
    /// the root names use the caller's comparer. The &amp;&amp; chain stops at the first differing
    /// field, and a null or non-snapshot argument gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (this is not null)
        {
            if (obj is XliffFileSnapshot val)
            {
                return string.Equals(originalValue, val.originalValue)
                    && string.Equals(dataType, val.dataType)
                    && string.Equals(sourceLang, val.sourceLang)
                    && string.Equals(targetLang, val.targetLang)
                    && LanguagePrimitives.HashCompare
                        .GenericEqualityWithComparerIntrinsic(
                            comp,
                            rootNameList,
                            val.rootNameList
                        );
            }
            return false;
        }
        return obj is null;
    }

    /// <summary>
    /// Checks the fields in the same order as the comparer overload but uses ER equality on the
    /// root names; a null argument gives false.
    /// </summary>
    public bool Equals(XliffFileSnapshot obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                return string.Equals(originalValue, obj.originalValue)
                    && string.Equals(dataType, obj.dataType)
                    && string.Equals(sourceLang, obj.sourceLang)
                    && string.Equals(targetLang, obj.targetLang)
                    && LanguagePrimitives.HashCompare
                        .GenericEqualityERIntrinsic(
                            rootNameList,
                            obj.rootNameList
                        );
            }
            return false;
        }
        return obj is null;
    }

    /// <summary>
    /// A null or other-typed object gives false before the typed overload is reached.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is not XliffFileSnapshot obj2)
        {
            return false;
        }
        return Equals(obj2);
    }
}

/// <summary>
/// Immutable class wrapping one array of file snapshots; that array alone decides equality, hashing
/// and ordering.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class XliffDocumentSnapshot : IEquatable<XliffDocumentSnapshot>, IStructuralEquatable, IComparable<XliffDocumentSnapshot>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<XliffFileSnapshot> fileSnapshots;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ImmutableArray<XliffFileSnapshot> Files
    {
        [DebuggerNonUserCode]
        get
        {
            return fileSnapshots;
        }
    }

    /// <summary>
    /// Keeps the array as given without checks; no copy is needed because an ImmutableArray's
    /// contents cannot change.
    /// </summary>
    public XliffDocumentSnapshot(ImmutableArray<XliffFileSnapshot> files)
    {
        fileSnapshots = files;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new DocumentSnapshotFormat("%+A")
        ).Invoke(this);
    }

    /// <summary>
    /// Compares the two Files arrays through F# generic comparison with the default
    /// GenericComparer, so no caller comparer is involved; a null argument yields 1.
    /// </summary>
    public int CompareTo(XliffDocumentSnapshot obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                    LanguagePrimitives.GenericComparer,
                    fileSnapshots,
                    obj.fileSnapshots
                );
            }
            return 1;
        }
        if (obj is not null)
        {
            return -1;
        }
        return 0;
    }

    public int CompareTo(object obj)
    {
        return CompareTo((XliffDocumentSnapshot)obj);
    }

    /// <summary>
    /// Works like the typed CompareTo but passes the caller's comparer into the array comparison;
    /// the cast throws for a non-null object of another type.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        XliffDocumentSnapshot val =
            (XliffDocumentSnapshot)obj;
        if (this is not null)
        {
            if ((XliffDocumentSnapshot)obj is not null)
            {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                    comp,
                    fileSnapshots,
                    val.fileSnapshots
                );
            }
            return 1;
        }
        if ((XliffDocumentSnapshot)obj is not null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// With a single field the fold runs once and num becomes the constant plus the array hash; an
    /// array hash of 10 gives -1640531517.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this is not null)
        {
            int num = 0;
            num = -1640531527 + (
                LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(
                    comp,
                    fileSnapshots
                ) +
                ((num << 6) + (num >> 2))
            );
            return num;
        }
        return 0;
    }

    /// <summary>
    /// Shares the comparer overload by passing F#'s GenericEqualityComparer.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(
            LanguagePrimitives.GenericEqualityComparer
        );
    }

    /// <summary>
    /// Compares the Files arrays with the caller's comparer; null or any other type gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (this is not null)
        {
            if (obj is XliffDocumentSnapshot val)
            {
                return LanguagePrimitives.HashCompare
                    .GenericEqualityWithComparerIntrinsic(
                        comp,
                        fileSnapshots,
                        val.fileSnapshots
                    );
            }
            return false;
        }
        return obj is null;
    }

    /// <summary>
    /// Uses ER equality on the Files arrays; a null argument gives false.
    /// </summary>
    public bool Equals(XliffDocumentSnapshot obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(
                    fileSnapshots,
                    obj.fileSnapshots
                );
            }
            return false;
        }
        return obj is null;
    }

    /// <summary>
    /// A null or other-typed object gives false, and a snapshot goes on to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is not XliffDocumentSnapshot obj2)
        {
            return false;
        }
        return Equals(obj2);
    }
}
