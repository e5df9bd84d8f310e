/*
 * Represents a three-level certainty (False, Maybe or True) as a struct that holds a single
 * integer tag of 0, 1 or 2. Equality, hashing and ordering all reduce to that tag, so the levels
 * sort False < Maybe < True and hash to 0, 1 and 2. Text comes in three forms, chosen by
 * CertaintyStringKind: a name, a single letter or a logic symbol.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

#nullable disable

namespace Vallavan.Graph;


/// The degree to which the user can trust a piece of data to be true.
[Struct]
[RequireQualifiedAccess]
public struct Certainty :
    IEquatable<Certainty>,
    IStructuralEquatable,
    IComparable<Certainty>,
    IComparable,
    IStructuralComparable
{

    /// <summary>
    /// Only internal code can build a value from a raw tag, and outside callers use the False,
    /// Maybe and True properties. default(Certainty) has tag 0 and therefore equals False.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Certainty))]
    internal Certainty(int _tag) { this._tag = _tag; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int _tag;

    /// <summary>
    /// Each case property builds a new struct. Because equality compares tags only, values from
    /// separate calls are still equal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Certainty False => new Certainty(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFalse
    {
        [DebuggerNonUserCode]
        get { return (_tag == 0); }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Certainty Maybe => new Certainty(1);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMaybe
    {
        [DebuggerNonUserCode]
        get { return (_tag == 1); }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Certainty True => new Certainty(2);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTrue
    {
        [DebuggerNonUserCode]
        get { return (_tag == 2); }
    }

    [SpecialName]
    internal object __DebugDisplay() { return PrintFormatToString(new PrintfFormat<FSharpFunc<Certainty, string>, Unit, string, string, Certainty>("%+0.8A")).Invoke(this); }

    public override string ToString()
    {
        // Any tag other than 0 or 1 prints as True. ToString(kind) differs here: it throws for a
        // tag outside 0 to 2.
        return Tag switch { 0 => "False", 1 => "Maybe", _ => "True" };
    }


    /// <summary>
    /// The sign comes from the tag difference. True compared with False returns 2 - 0 = 2, and
    /// Maybe compared with True returns 1 - 2 = -1.
    /// </summary>
    public int CompareTo(Certainty obj) {
        var tagThis = this._tag;
        var tagObj = obj._tag;
        if (tagThis == tagObj) { return 0; } else {
            return tagThis - tagObj;
        }
    }

    /// <summary>
    /// The unboxing cast means a null argument or a non-Certainty argument throws instead of
    /// comparing.
    /// </summary>
    public int CompareTo(object obj) {
        return CompareTo((Certainty)obj);
    }

    /// <summary>
    /// The comparer argument is not consulted, so the result always matches CompareTo(Certainty).
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
        var o = (Certainty)obj;
        var tagThis = this._tag;
        var tagObj = o._tag;
        if (tagThis == tagObj) { return 0; } else {
            return tagThis - tagObj;
        }
    }

    /// <summary>
    /// The tag itself is the hash, and the comparer is ignored.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
        return this._tag;
    }

    public override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(Certainty obj, IEqualityComparer comp) {
        var tagThis = this._tag;
        var tagObj = obj._tag;
        return tagThis == tagObj;
    }

    public override bool Equals(object obj) {
        return obj is Certainty o && Equals(o);
    }

    /// <summary>
    /// The nullable cast turns null, or any object that is not a Certainty, into a false result
    /// instead of an exception.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
        var o = obj as Certainty?;
        return o == null ? false : Equals(o.Value, comp);
    }

    /// <summary>
    /// For example, Maybe with Letter gives "?" and True with LogicSymbol gives "⊤". A kind outside
    /// the three handled ones throws MatchFailureException, and so does a tag outside 0 to 2.
    /// </summary>
    public string ToString(CertaintyStringKind kind) {
        var certainty = this;
        switch (certainty._tag) {
            case 0: {
                switch (kind) {
                    case CertaintyStringKind.Name: {
                        return "False";
                    }
                    case CertaintyStringKind.Letter: {
                        return "F";
                    }
                    case CertaintyStringKind.LogicSymbol: {
                        return "⊥";
                    }
                }

                throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Graph\\Classification.fs", 37, 14);
            }
            case 1: {
                switch (kind) {
                    case CertaintyStringKind.Name: {
                        return "Maybe";
                    }
                    case CertaintyStringKind.Letter: {
                        return "?";
                    }
                    case CertaintyStringKind.LogicSymbol: {
                        return "◊";
                    }
                }

                throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Graph\\Classification.fs", 37, 14);
            }
            case 2: {
                switch (kind) {
                    case CertaintyStringKind.Name: {
                        return "True";
                    }
                    case CertaintyStringKind.Letter: {
                        return "T";
                    }
                    case CertaintyStringKind.LogicSymbol: {
                        return "⊤";
                    }
                }

                throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Graph\\Classification.fs", 37, 14);
            }
        }
        throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Graph\\Classification.fs", 37, 14);
    }

    public bool Equals(Certainty obj) {
        var tagThis = this._tag;
        var tagObj = obj._tag;
        return tagThis == tagObj;
    }

}
