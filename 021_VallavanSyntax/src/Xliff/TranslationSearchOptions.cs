/*
 * Defines the source-text criterion of a translation search and the record that groups it with
 * four other criteria. AcceptedSourceTexts is a two-case union: All, one shared instance returned
 * by the All property, and Single, which wraps one string and is built by NewSingle. Accepts turns
 * either case into a yes/no test on a candidate span. TranslationSearchOptions holds five
 * criteria, set once in its constructor and exposed read-only, and AcceptAll builds a record whose
 * criteria are all All. Both types give value equality, hashing and F#-style printing, and
 * AcceptedSourceTexts also orders its values: null first, then All, then Singles by ordinal text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using System.Collections;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Vallavan.Syntax.Xliff
{
    /// <summary>
    /// Cases are told apart by runtime type, since _All and Single both derive from this class. The
    /// internal constructor keeps code in other assemblies from adding further cases.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Represents a union of patterns for matching the source texts of translation units.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class AcceptedSourceTexts : IEquatable<AcceptedSourceTexts>, IStructuralEquatable, IComparable<AcceptedSourceTexts>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The All case carries no data. The All property always returns the single instance cached
        /// in _unique_All.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(AllCaseDebugProxy))]
        internal class _All : AcceptedSourceTexts
        {
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedSourceTexts))]
            internal _All() 
            { 
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(SingleCaseDebugProxy))]
        public class Single : AcceptedSourceTexts
        {
            /// <summary>
            /// Holds the exact string a Single accepts. Nothing checks it for null, and equality,
            /// ordering and hashing each handle a null item without throwing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedSourceTexts))]
            internal Single(string item) 
            { 
                this.item = item; 
            }
            
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        
        /// <summary>
        /// Debugger view for the All case. It keeps the object in a hidden field and shows nothing,
        /// because All has no data to display.
        /// </summary>
        [SpecialName]
        internal class AllCaseDebugProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AcceptedSourceTexts._All _obj;
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedSourceTexts))]
            public AllCaseDebugProxy(AcceptedSourceTexts._All obj)
            {
                this._obj = obj;
            }
        }

        
        /// <summary>
        /// Debugger view for Single. It shows only Item, read straight from the wrapped case's
        /// field.
        /// </summary>
        [SpecialName]
        internal class SingleCaseDebugProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AcceptedSourceTexts.Single _obj;
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedSourceTexts))]
            public SingleCaseDebugProxy(AcceptedSourceTexts.Single obj)
            {
                this._obj = obj;
            }
            
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// The one All instance, created when the class is first used and returned by every call to
        /// All.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AcceptedSourceTexts _unique_All = new AcceptedSourceTexts._All();

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedSourceTexts))]
        [DebuggerNonUserCode]
        internal AcceptedSourceTexts() 
        { 
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static AcceptedSourceTexts All
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get
            {
                return AcceptedSourceTexts._unique_All;
            }
        }
        

        /// <summary>
        /// Answers by a runtime type test, so it agrees with Tag and with the case checks in Equals
        /// and CompareTo.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsAll
        {
            [DebuggerNonUserCode]
            get
            {
                return this is AcceptedSourceTexts._All;
            }
        }
        
        /// <summary>
        /// Wraps the string as given. There is no validation, so null and empty strings both become
        /// Single values.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static AcceptedSourceTexts NewSingle(string item)
        {
            return new AcceptedSourceTexts.Single(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsSingle
        {
            [DebuggerNonUserCode]
            get
            {
                return this is AcceptedSourceTexts.Single;
            }
        }
        
        /// <summary>
        /// Numbers the cases in declaration order, All as 0 and Single as 1. CompareTo subtracts
        /// tags, so this numbering is what sorts All before any Single.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                if (this is AcceptedSourceTexts.Single)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Backs the DebuggerDisplay attributes. It formats the value with F# structured printing,
        /// using a flagged variant of the %+A format that ToString uses.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AcceptedSourceTexts, string>>(new PrintfFormat<FSharpFunc<AcceptedSourceTexts, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// %+A prints the case name and, for Single, its item.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AcceptedSourceTexts, string>>(new PrintfFormat<FSharpFunc<AcceptedSourceTexts, string>, Unit, string, string, AcceptedSourceTexts>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders null before any value, then by Tag, then compares two Singles with
        /// string.CompareOrdinal on their items, so culture never affects the order. For example,
        /// All against Single("a") gives 0 - 1 = -1, and Single("B") against Single("a") is
        /// negative because 'B' (66) comes before 'a' (97) ordinally.
        /// </summary>
        public int CompareTo(AcceptedSourceTexts obj)
        {
            int result;
            if (this != null)
            {
                if (obj != null)
                {
                    int x = this.Tag;
                    int y = obj.Tag;
                    if (x == y)
                    {
                        // Equal tags here are both Single or both All. Only Singles hold data to
                        // compare.
                        if (this is AcceptedSourceTexts.Single)
                        {
                            AcceptedSourceTexts.Single left = (AcceptedSourceTexts.Single)this;
                            AcceptedSourceTexts.Single right = (AcceptedSourceTexts.Single)obj;
                            result = string.CompareOrdinal(left.item, right.item);
                        }
                        else
                        {
                            result = 0;
                        }
                    }
                    else
                    {
                        // Tags are only 0 or 1, so this difference is always -1 or 1.
                        result = x - y;
                    }
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Casts without a type test. An argument that is not an AcceptedSourceTexts throws
        /// InvalidCastException, while a null argument becomes null and compares as 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((AcceptedSourceTexts)obj);
        }

        /// <summary>
        /// Gives the same order as CompareTo(AcceptedSourceTexts). comp is never consulted, because
        /// items are compared ordinally.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AcceptedSourceTexts other = (AcceptedSourceTexts)obj;
            int result;
            if (this != null)
            {
                if ((AcceptedSourceTexts)obj != null)
                {
                    int x = this.Tag;
                    int y = other.Tag;
                    if (x == y)
                    {
                        if (this is AcceptedSourceTexts.Single)
                        {
                            AcceptedSourceTexts.Single left = (AcceptedSourceTexts.Single)this;
                            AcceptedSourceTexts.Single right = (AcceptedSourceTexts.Single)other;
                            result = string.CompareOrdinal(left.item, right.item);
                        }
                        else
                        {
                            result = 0;
                        }
                    }
                    else
                    {
                        result = x - y;
                    }
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                if ((AcceptedSourceTexts)obj != null)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// All hashes to its Tag, 0. A Single adds a fixed constant, its item's string hash (0 for
        /// a null item) and 64, the (num &lt;&lt; 6) + (num &gt;&gt; 2) term with num set to 1.
        /// comp is not used. For example, a null item gives -1640531527 + 0 + 64 = -1640531463.
        /// string.GetHashCode is randomized per process on modern .NET, so Single hashes are not
        /// stable across runs.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int result;
            if (this != null)
            {
                int num = 0;
                AcceptedSourceTexts.Single single;
                if (this is AcceptedSourceTexts.Single)
                {
                    single = (AcceptedSourceTexts.Single)this;
                    num = 1;
                    int tag = -1640531527;
                    string item = single.item;
                    int itemHash = item == null ? 0 : item.GetHashCode();
                    return tag + (itemHash + ((num << 6) + (num >> 2)));
                }
                result = this.Tag;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Routes through the comparer overload, so both hash entry points give the same value.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Values with different tags are unequal. Two All values are always equal, whichever
        /// instances they are. Two Singles are equal when their items match exactly under ordinal
        /// string.Equals. comp is ignored.
        /// </summary>
        public bool Equals(AcceptedSourceTexts obj, IEqualityComparer comp)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    int x = this.Tag;
                    int y = obj.Tag;
                    if (x == y)
                    {
                        if (this is AcceptedSourceTexts.Single)
                        {
                            AcceptedSourceTexts.Single left = (AcceptedSourceTexts.Single)this;
                            AcceptedSourceTexts.Single right = (AcceptedSourceTexts.Single)obj;
                            result = string.Equals(left.item, right.item);
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = obj == null;
            }
            return result;
        }

        /// <summary>
        /// Returns false for null and for any object that is not an AcceptedSourceTexts.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            AcceptedSourceTexts acceptedSourceTexts;
            if ((acceptedSourceTexts = (obj as AcceptedSourceTexts)) != null)
            {
                return this.Equals(acceptedSourceTexts, comp);
            }
            return false;
        }

        /// <summary>
        /// All accepts every candidate. Single compares the whole candidate with its item under the
        /// invariant culture, so case still matters but the test is culture-aware rather than
        /// ordinal. Strings that the invariant culture treats as equal, such as different Unicode
        /// composition forms of the same text, are accepted even though Equals would call such
        /// items different.
        /// </summary>
        public bool Accepts(System.ReadOnlySpan<char> candidate)
        {
            if (this is AcceptedSourceTexts.Single singleCaseValue)
            {
                var patternValue = singleCaseValue.item;
                return patternValue.AsSpan().Equals(candidate, StringComparison.InvariantCulture);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Gives the same result as Equals(AcceptedSourceTexts, IEqualityComparer): tags first,
        /// then ordinal comparison of the items for two Singles.
        /// </summary>
        public bool Equals(AcceptedSourceTexts obj)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    int x = this.Tag;
                    int y = obj.Tag;
                    if (x == y)
                    {
                        if (this is AcceptedSourceTexts.Single)
                        {
                            AcceptedSourceTexts.Single left = (AcceptedSourceTexts.Single)this;
                            AcceptedSourceTexts.Single right = (AcceptedSourceTexts.Single)obj;
                            result = string.Equals(left.item, right.item);
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = obj == null;
            }
            return result;
        }

        /// <summary>
        /// Returns false for null and for any object of another type. Because it is sealed, both
        /// cases share this equality.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            AcceptedSourceTexts acceptedSourceTexts;
            if ((acceptedSourceTexts = (obj as AcceptedSourceTexts)) != null)
            {
                return this.Equals(acceptedSourceTexts);
            }
            return false;
        }
    }

    /// <summary>
    /// Immutable record of five search criteria. sourceLanguages and targetLanguages share the
    /// AcceptedLanguages type, so passing them in swapped order still compiles.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Represents a collection of optional search criteria to be applied during a search.
    /// 
    /// If *any* of the members accepts all values on this instance of
    /// `TranslationSearchOptions`, then the results will not be filtered by the
    /// member in question.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TranslationSearchOptions : IEquatable<TranslationSearchOptions>, IStructuralEquatable
    {
        /// <summary>
        /// Each field is set only by the constructor, and the properties below return them
        /// unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AcceptedOriginals originals;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AcceptedTranslationIds translationIds;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AcceptedSourceTexts sourceTexts;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AcceptedLanguages sourceLanguages;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AcceptedLanguages targetLanguages;

        /// <summary>
        /// Stores each criterion exactly as given, with no null checks or defaults. Use AcceptAll
        /// for the all-accepting values.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationSearchOptions))]
        public TranslationSearchOptions(AcceptedOriginals originals, AcceptedTranslationIds translationIds, AcceptedSourceTexts sourceTexts, AcceptedLanguages sourceLanguages, AcceptedLanguages targetLanguages)
        {
            this.originals = originals;
            this.translationIds = translationIds;
            this.sourceTexts = sourceTexts;
            this.sourceLanguages = sourceLanguages;
            this.targetLanguages = targetLanguages;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public AcceptedOriginals Originals
        {
            [DebuggerNonUserCode]
            get
            {
                return this.originals;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public AcceptedTranslationIds TranslationIds
        {
            [DebuggerNonUserCode]
            get
            {
                return this.translationIds;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public AcceptedSourceTexts SourceTexts
        {
            [DebuggerNonUserCode]
            get
            {
                return this.sourceTexts;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public AcceptedLanguages SourceLanguages
        {
            [DebuggerNonUserCode]
            get
            {
                return this.sourceLanguages;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public AcceptedLanguages TargetLanguages
        {
            [DebuggerNonUserCode]
            get
            {
                return this.targetLanguages;
            }
        }

        /// <summary>
        /// %+A prints each of the five fields by name, using each criterion's own printed form.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TranslationSearchOptions, string>>(new PrintfFormat<FSharpFunc<TranslationSearchOptions, string>, Unit, string, string, TranslationSearchOptions>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds the five field hashes from targetLanguages back to originals. Each step is num = C
        /// + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), where C is the same fixed constant.
        /// Because the shifts depend on position, moving one criterion into a different field
        /// changes the hash, for example when source and target languages are swapped. Each field's
        /// own hash receives comp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int result;
            if (this != null)
            {
                int num = 0;
                // On this first step num is 0, so the mixing term is 0 and num becomes C plus the
                // target-language hash.
                num = -1640531527 + (this.targetLanguages.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.sourceLanguages.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.sourceTexts.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.translationIds.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                result = -1640531527 + (this.originals.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            else
            {
                result = 0;
            }
            return result;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the fields in declaration order and stops at the first unequal one through
        /// &amp;&amp;, so targetLanguages is checked only when the other four match. comp is passed
        /// into each field's comparison.
        /// </summary>
        public bool Equals(TranslationSearchOptions obj, IEqualityComparer comp)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    if (this.originals.Equals(obj.originals, comp) && this.translationIds.Equals(obj.translationIds, comp) && this.sourceTexts.Equals(obj.sourceTexts, comp) && this.sourceLanguages.Equals(obj.sourceLanguages, comp))
                    {
                        result = this.targetLanguages.Equals(obj.targetLanguages, comp);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = obj == null;
            }
            return result;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            TranslationSearchOptions translationSearchOptions;
            if ((translationSearchOptions = (obj as TranslationSearchOptions)) != null)
            {
                return this.Equals(translationSearchOptions, comp);
            }
            return false;
        }

        /// <summary>
        /// Builds a new record on each call. It is equal by value to any other record whose five
        /// criteria are all All.
        /// </summary>
        public static TranslationSearchOptions AcceptAll
        {
            get
            {
                return new TranslationSearchOptions(AcceptedOriginals.All, AcceptedTranslationIds.All, AcceptedSourceTexts.All, AcceptedLanguages.All, AcceptedLanguages.All);
            }
        }

        /// <summary>
        /// Uses the same field order and short-circuit as the comparer overload, but calls each
        /// field's own Equals.
        /// </summary>
        public bool Equals(TranslationSearchOptions obj)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    if (this.originals.Equals(obj.originals) && this.translationIds.Equals(obj.translationIds) && this.sourceTexts.Equals(obj.sourceTexts) && this.sourceLanguages.Equals(obj.sourceLanguages))
                    {
                        result = this.targetLanguages.Equals(obj.targetLanguages);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = obj == null;
            }
            return result;
        }

        /// <summary>
        /// Returns false for null and for objects of any other type.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            TranslationSearchOptions translationSearchOptions;
            if ((translationSearchOptions = (obj as TranslationSearchOptions)) != null)
            {
                return this.Equals(translationSearchOptions);
            }
            return false;
        }
    }
}
