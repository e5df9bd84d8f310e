/*
 * Represents the result of matching a translation file against an object as a tagged value with
 * six cases. Matched carries whether the match is exclusive to the container module. The other
 * five cases cover a missing object, an empty or mismatched target language, a mismatched source
 * language, and a file that is not the original. The integer tag fixes the case: tag 0 is the
 * Matched subclass, and tags 1 to 5 are single shared instances returned by static properties.
 * Equality, hashing and ordering compare tags first and look at the flag only when both sides are
 * Matched.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Index.Xliff;

/// <summary>
/// Callers pick the case by reading Tag or an Is property; only a Tag of 0 permits casting to
/// Matched to read its flag.
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class TranslationFileMatch : IEquatable<TranslationFileMatch>, IComparable<TranslationFileMatch>, IComparable, IStructuralEquatable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int @_tag;

    /// <summary>
    /// Each data-free case is created once during static initialisation, and its static property
    /// always returns that same instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TranslationFileMatch _unique_ObjectNotFound = new TranslationFileMatch(1);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TranslationFileMatch _unique_EmptyTargetLanguage = new TranslationFileMatch(2);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TranslationFileMatch _unique_MismatchedTargetLanguage = new TranslationFileMatch(3);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TranslationFileMatch _unique_MismatchedSourceLanguage = new TranslationFileMatch(4);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TranslationFileMatch _unique_NotOriginal = new TranslationFileMatch(5);

    /// <summary>
    /// The only case with data; each NewMatched call creates a new instance, so two equal Matched
    /// values are separate objects.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(MatchedDebugView))]
    public class Matched : TranslationFileMatch
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _isExclusiveToContainerModule;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationFileMatch))]
        [DebuggerNonUserCode]
        internal Matched(bool _isExclusiveToContainerModule): base(0)
        {
            this._isExclusiveToContainerModule = _isExclusiveToContainerModule;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public bool isExclusiveToContainerModule => _isExclusiveToContainerModule;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationFileMatch))]
    [DebuggerNonUserCode]
    internal TranslationFileMatch(int _tag)
    {
        @_tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static TranslationFileMatch NewMatched (bool _isExclusiveToContainerModule) => new TranslationFileMatch.Matched (_isExclusiveToContainerModule);

    /// <summary>
    /// IsMatch below runs the same Tag == 0 test.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsMatched => Tag == 0;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static TranslationFileMatch ObjectNotFound
    {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get { return _unique_ObjectNotFound; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsObjectNotFound => Tag == 1;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static TranslationFileMatch EmptyTargetLanguage
    {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get { return _unique_EmptyTargetLanguage; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsEmptyTargetLanguage => Tag == 2;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static TranslationFileMatch MismatchedTargetLanguage
    {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get { return _unique_MismatchedTargetLanguage; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsMismatchedTargetLanguage => Tag == 3;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static TranslationFileMatch MismatchedSourceLanguage
    {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        get { return _unique_MismatchedSourceLanguage; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsMismatchedSourceLanguage => Tag == 4;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static TranslationFileMatch NotOriginal
    {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        get { return _unique_NotOriginal; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsNotOriginal => Tag == 5;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag => @_tag;

    /// <summary>
    /// The debugger shows the value through the F# Core structured printer with the "%+0.8A"
    /// format.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay ()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TranslationFileMatch, string>>(
          new PrintfFormat<FSharpFunc<TranslationFileMatch, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Prints the case name, plus the flag for Matched, using the F# Core "%+A" format.
    /// </summary>
    public override string ToString ()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TranslationFileMatch, string>> (new PrintfFormat<FSharpFunc<TranslationFileMatch, string>, Unit, string, string, TranslationFileMatch>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by tag, so Matched comes before ObjectNotFound, and so on up to NotOriginal:
    /// ObjectNotFound against NotOriginal gives 1 - 5 = -4. Two Matched values compare their flags
    /// as 1 or 0, so Matched(true) against Matched(false) gives 1. A null argument sorts before any
    /// value.
    /// </summary>
    public int CompareTo (TranslationFileMatch? obj)
    {
        return this == null ? obj == null ? 0 : -1 :
         obj == null ? 1 :
         _tag == obj._tag ? Tag == 0 ? (((TranslationFileMatch.Matched)((object)this))._isExclusiveToContainerModule ? 1 : 0) - (((TranslationFileMatch.Matched)((object)obj))._isExclusiveToContainerModule ? 1 : 0) : 0 :
         _tag - obj._tag;
    }

    /// <summary>
    /// Any argument that is not a TranslationFileMatch throws InvalidCastException at the cast;
    /// null passes through and compares as 1.
    /// </summary>
    public int CompareTo (object obj)
    {
        return CompareTo((TranslationFileMatch)obj);
    }

    /// <summary>
    /// Gives the same order as the typed overload, comparing tags and then, for two Matched values,
    /// their flags.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var target = (TranslationFileMatch)obj;
        return this == null ? (object)((TranslationFileMatch)obj) == null ? 0 : -1 :
         (object)((TranslationFileMatch)obj) == null ? 1 :
         _tag == 
        target._tag ? Tag == 0 ? (((TranslationFileMatch.Matched)((object)this))._isExclusiveToContainerModule ? 1 : 0)
         - (((TranslationFileMatch.Matched)((object)target))._isExclusiveToContainerModule ? 1 : 0) : 0 : _tag - 
        target._tag;
    }

    /// <summary>
    /// For Matched, hash starts at 0, so the shifts add nothing. The result is -1640531527 when the
    /// flag is false and -1640531526 when it is true.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int hash = 0;
            if (Tag == 0)
            {
                var matchValue = (TranslationFileMatch.Matched)((object)this);
                hash = 0;
                hash = -1640531527 + (
                 matchValue._isExclusiveToContainerModule ? 1 : 0) + (hash << 6) + (hash >> 2);
                return hash;
            }
            else
            {
                // Each data-free case hashes to its tag, 1 to 5, which never collides with the two
                // Matched hashes.
                return _tag;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Delegates to the comparer-taking overload, so both hash overloads give the same number.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Values are equal when their tags match; two Matched values must also agree on the flag. A
    /// null argument gives false.
    /// </summary>
    public bool Equals(TranslationFileMatch obj, IEqualityComparer comp)
    {
        return this == null ? (object)obj == null :
         (object)obj != null ? _tag == obj._tag ? Tag == 0 ?
        
         ((TranslationFileMatch.Matched)((object)this))._isExclusiveToContainerModule == ((TranslationFileMatch.Matched)((object)obj))._isExclusiveToContainerModule : true : false : false;
    }

    /// <summary>
    /// Any object that is not a TranslationFileMatch, including null, is unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        var source = this;
        return (bool)(obj is TranslationFileMatch target ? source.Equals(target, comp) : false);
    }

    /// <summary>
    /// Equivalent to IsMatched: true only for the Matched case, whatever its flag.
    /// </summary>
    public bool IsMatch
    {
        get
        {
            if (Tag != 0)
            {
                return false;
            }
            
            return true;
        }
    }

    /// <summary>
    /// Uses the same rule as the comparer overload, so Matched(true) and Matched(false) are
    /// unequal, while two ObjectNotFound values are equal.
    /// </summary>
    public bool Equals(TranslationFileMatch obj)
    {
        return this == null ? (object)obj == null :
         (object)obj != null ? _tag == obj._tag ? Tag == 0 ?
        
         ((TranslationFileMatch.Matched)((object)this))._isExclusiveToContainerModule == ((TranslationFileMatch.Matched)((object)obj))._isExclusiveToContainerModule : true : false : false;
    }

    /// <summary>
    /// Null or another type gives false; otherwise the typed Equals decides.
    /// </summary>
    public sealed override bool Equals(object? obj)
    {
        TranslationFileMatch target = obj as TranslationFileMatch;
        return target != null ? Equals (target) : false;
    }

    /// <summary>
    /// Gives the debugger a view of a Matched value that shows only its flag.
    /// </summary>
    [SpecialName]
    internal class MatchedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TranslationFileMatch.Matched _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationFileMatch))]
        [DebuggerNonUserCode]
        public MatchedDebugView(TranslationFileMatch.Matched obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public bool isExclusiveToContainerModule => _obj._isExclusiveToContainerModule;
    }
}
