/*
 * Defines two immutable F#-style record types for XLIFF data: a note, and a translation unit that
 * holds a source, an optional target and an array of notes. Each stores its constructor arguments
 * in internal fields and exposes them through read-only properties. Both implement field-by-field
 * structural equality, hashing and ordering; the typed and object overloads funnel into a few core
 * methods, and the comparer-taking overloads pass the caller's comparer down to nested option,
 * target and note values. Strings are compared ordinally, so case and culture are not folded.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff;

/// <summary>
/// A note record with required text plus optional language, priority, from and annotates values
/// held as value options, where ValueNone marks an absent value.
/// </summary>
[Serializable]
[DebuggerDisplay("{Language}={Text}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class XliffNote
    : IEquatable<XliffNote>, IStructuralEquatable, IComparable<XliffNote>, IComparable, IStructuralComparable
{
    internal string noteText;
    internal FSharpValueOption<string> noteLanguage;
    internal FSharpValueOption<int> notePriority;
    internal FSharpValueOption<string> noteFrom;
    internal FSharpValueOption<string> noteAnnotates;

    /// <summary>
    /// Arguments are stored as given, with no null checks; a null text is allowed, hashes as 0 and,
    /// under ordinal comparison, sorts before any string.
    /// </summary>
    public XliffNote(string text, FSharpValueOption<string> language, FSharpValueOption<int> priority,
        FSharpValueOption<string> from, FSharpValueOption<string> annotates)
    {
        noteText = text;
        noteLanguage = language;
        notePriority = priority;
        noteFrom = from;
        noteAnnotates = annotates;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Text => noteText;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<string> Language => noteLanguage;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<int> Priority => notePriority;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpValueOption<string> From => noteFrom;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpValueOption<string> Annotates => noteAnnotates;

    /// <summary>
    /// Builds an F# printf formatter for %+A on every call and applies it to this record, so the
    /// output shows field names with their values.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XliffNote, string>>(
            new PrintfFormat<FSharpFunc<XliffNote, string>, Unit, string, string, XliffNote>("%+A")).Invoke(this);

    /// <summary>
    /// Null sorts first, so any note is greater than null. Text decides first, compared ordinally,
    /// and only when the texts tie is the rest of the order left to XliffNoteComparison.Compare.
    /// </summary>
    public int CompareTo(XliffNote obj)
    {
        if (obj == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(noteText, obj.noteText);
        if (result != 0)
        {
            return result;
        }

        return global::Vallavan.Syntax.StartupCode.XliffNoteComparison.Compare(this, obj, null);
    }

    /// <summary>
    /// The cast throws InvalidCastException for an argument of another type, while a null argument
    /// passes the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((XliffNote)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        // As in the typed overload, null gives 1 and an argument of another type makes this cast
        // throw.
        var other = (XliffNote)obj;
        if (other == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(noteText, other.noteText);
        // Any nonzero text comparison returns here; a zero result is passed on as the prior
        // result, so the remaining fields decide between notes only when the texts tie.
        if (result != 0)
        {
            return result;
        }

        return global::Vallavan.Syntax.StartupCode.XliffNoteComparison.CompareWithPrior(comp, this, other, result, null);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded in reverse order, Annotates first and Text last, each step adding the
        // constant, the field hash and two shifts of the running value; starting from 0 with a
        // zero annotates hash, the first step gives -1640531527. Overflow wraps in the default
        // unchecked context.
        int hash = 0;
        hash = -1640531527 + (noteAnnotates.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (noteFrom.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (notePriority.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (noteLanguage.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        // Text is hashed with string.GetHashCode rather than comp, matching Equals, which compares
        // text ordinally whatever comparer is passed; a null text contributes 0.
        int textHash = noteText == null ? 0 : noteText.GetHashCode();
        hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes all five fields through F#'s generic equality comparer, the same fields the
    /// parameterless Equals checks, so equal notes hash alike.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null gives false. Text uses ordinal string.Equals regardless of comp, only the four option
    /// fields go through comp, and the chain stops at the first mismatch.
    /// </summary>
    public bool Equals(XliffNote obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }

        return string.Equals(noteText, obj.noteText)
            && noteLanguage.Equals((object)obj.noteLanguage, comp)
            && notePriority.Equals((object)obj.notePriority, comp)
            && noteFrom.Equals((object)obj.noteFrom, comp)
            && noteAnnotates.Equals((object)obj.noteAnnotates, comp);
    }

    /// <summary>
    /// Any argument that is not an XliffNote, null included, gives false instead of throwing,
    /// unlike the CompareTo overloads.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is XliffNote other && Equals(other, comp);

    /// <summary>
    /// Checks the same fields in the same order as the comparer overload, but the option fields use
    /// F# ER equality instead of a supplied comparer.
    /// </summary>
    public bool Equals(XliffNote obj)
    {
        if (obj == null)
        {
            return false;
        }

        return string.Equals(noteText, obj.noteText)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(noteLanguage, obj.noteLanguage)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(notePriority, obj.notePriority)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(noteFrom, obj.noteFrom)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(noteAnnotates, obj.noteAnnotates);
    }

    public override bool Equals(object obj) => obj is XliffNote other && Equals(other);
}

/// <summary>
/// A translation unit record: an id, an optional translate flag, a source, a target held in a
/// reference option, and an immutable array of notes.
/// </summary>
[Serializable]
[DebuggerDisplay("{Id}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class XliffTranslationUnit
    : IEquatable<XliffTranslationUnit>, IStructuralEquatable, IComparable<XliffTranslationUnit>, IComparable, IStructuralComparable
{
    internal string unitId;
    internal FSharpValueOption<bool> unitTranslate;
    internal XliffSource unitSource;
    internal FSharpOption<XliffTarget> unitTarget;
    internal ImmutableArray<XliffNote> unitNotes;

    /// <summary>
    /// Arguments are stored as given; source is not checked, yet comparison, equality and hashing
    /// all dereference it, so a null source makes them throw NullReferenceException.
    /// </summary>
    public XliffTranslationUnit(string id, FSharpValueOption<bool> translate, XliffSource source,
        FSharpOption<XliffTarget> target, ImmutableArray<XliffNote> notes)
    {
        unitId = id;
        unitTranslate = translate;
        unitSource = source;
        unitTarget = target;
        unitNotes = notes;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Id => unitId;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<bool> Translate => unitTranslate;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public XliffSource Source => unitSource;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<XliffTarget> Target => unitTarget;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public ImmutableArray<XliffNote> Notes => unitNotes;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XliffTranslationUnit, string>>(
            new PrintfFormat<FSharpFunc<XliffTranslationUnit, string>, Unit, string, string, XliffTranslationUnit>("%+A")).Invoke(this);

    /// <summary>
    /// Both the typed and the structural overload reduce to CompareFields; this one supplies F#'s
    /// generic comparer and returns 1 for a null argument.
    /// </summary>
    public int CompareTo(XliffTranslationUnit obj)
    {
        if (obj == null)
        {
            return 1;
        }

        return CompareFields(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj) => CompareTo((XliffTranslationUnit)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (XliffTranslationUnit)obj;
        if (other == null)
        {
            return 1;
        }

        return CompareFields(other, comp);
    }

    /// <summary>
    /// Lexicographic order: id ordinally, then the translate flag, then the source's content
    /// ordinally, then target, then notes, returning the first nonzero result. Only the source's
    /// content takes part here. For example, ids "a" and "b" give a negative result before any
    /// other field is read.
    /// </summary>
    private int CompareFields(XliffTranslationUnit other, IComparer comp)
    {
        int result = string.CompareOrdinal(unitId, other.unitId);
        if (result != 0)
        {
            return result;
        }

        result = unitTranslate.CompareTo((object)other.unitTranslate, comp);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(unitSource.content, other.unitSource.content);
        if (result != 0)
        {
            return result;
        }

        // The target option goes through F#'s generic comparison with comp, which also carries
        // comp into the nested target value.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, unitTarget, other.unitTarget);
        if (result != 0)
        {
            return result;
        }

        // Notes decide last, through the same generic comparison with comp; a zero here means
        // every compared field tied.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, unitNotes, other.unitNotes);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Uses the same mixing as the note hash, folding fields from Notes back to Id; the source
        // contributes its own GetHashCode(comp).
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, unitNotes) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, unitTarget) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (unitSource.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (unitTranslate.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        // The id is hashed with string.GetHashCode rather than comp, matching the ordinal id check
        // in Equals; a null id contributes 0.
        int idHash = unitId == null ? 0 : unitId.GetHashCode();
        hash = -1640531527 + (idHash + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null gives false. Id and source content are compared ordinally whatever comp is, while
    /// translate, target and notes go through comp.
    /// </summary>
    public bool Equals(XliffTranslationUnit obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }

        return string.Equals(unitId, obj.unitId)
            && unitTranslate.Equals((object)obj.unitTranslate, comp)
            && string.Equals(unitSource.content, obj.unitSource.content)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, unitTarget, obj.unitTarget)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, unitNotes, obj.unitNotes);
    }

    /// <summary>
    /// Any argument that is not an XliffTranslationUnit, null included, gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is XliffTranslationUnit other && Equals(other, comp);

    /// <summary>
    /// Mirrors the comparer overload field for field but uses F# ER equality for the translate,
    /// target and notes fields; the override Equals below rests on it.
    /// </summary>
    public bool Equals(XliffTranslationUnit obj)
    {
        if (obj == null)
        {
            return false;
        }

        return string.Equals(unitId, obj.unitId)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(unitTranslate, obj.unitTranslate)
            && string.Equals(unitSource.content, obj.unitSource.content)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(unitTarget, obj.unitTarget)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(unitNotes, obj.unitNotes);
    }

    public override bool Equals(object obj) => obj is XliffTranslationUnit other && Equals(other);
}
