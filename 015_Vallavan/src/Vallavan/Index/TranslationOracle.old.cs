/*
 * Counts how many multi-language caption properties an object carries and, for each language code,
 * how many of those properties hold non-empty text in it. scan takes the library's default fold
 * combiners, swaps in two property handlers that turn a caption value into a LangTally, and folds
 * the whole object tree, merging results with combine from zero. A caption may arrive as raw text,
 * which goes through stripBrackets and parseBody, or as parsed entries that are filtered directly.
 * Both reduce to a set of language codes passed to tally. LangTally is an immutable record of a
 * total and a code-to-count map, with structural equality, hashing and ordering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class TranslationOracle
    {
        /// <summary>
        /// Property names that scan treats as captions. A new set is built on every read, and F#
        /// set lookup on strings is ordinal, so "captionml" does not match.
        /// </summary>
        internal static FSharpSet<string> MlPropertyNames =>
            new FSharpSet<string>(new[] { "CaptionML", "OptionCaptionML", "ToolTipML" });

        /// <summary>
        /// A fixed list of eight codes in this order. Being expression-bodied, it is rebuilt on
        /// each access.
        /// </summary>
        internal static FSharpList<string> knownLanguages => ListModule.OfArray<string>(new[] { "ENU", "ENG", "DAN", "DEU", "FRA", "NLD", "NOR", "SVE" });

        /// <summary>
        /// The identity for combine: combining any tally with zero returns an equal tally.
        /// </summary>
        internal static TranslationOracle.LangTally zero => TranslationOracle.empty;

        /// <summary>
        /// A tally with Total 0 and no languages. It is the starting value of the fold and the
        /// result for any non-caption property.
        /// </summary>
        public static TranslationOracle.LangTally empty => new TranslationOracle.LangTally(0, MapModule.Empty<string, int>());

        /// <summary>
        /// Adds b's counts into a key by key. Keys found in both maps are summed, and keys found in
        /// only one are kept. Example: a={ENU:2} and b={ENU:1,DEU:1} give {DEU:1,ENU:3}. Neither
        /// input changes, since F# maps are immutable.
        /// </summary>
        internal static FSharpMap<string, int> mergeMaps(FSharpMap<string, int> a, FSharpMap<string, int> b) =>
            MapModule.Fold<string, int, FSharpMap<string, int>>(
                FuncConvert.FromFunc<FSharpMap<string, int>, string, int, FSharpMap<string, int>>((acc, k, v) =>
                    MapModule.TryFind<string, int>(k, acc) is var tv
                    && !OptionModule.IsNone<int>(tv)
                        ? acc.Add(k, tv.Value + v)
                        : acc.Add(k, v)),
                a, b);

        /// <summary>
        /// Sums two tallies field by field, so the fold's result does not depend on the order in
        /// which children are merged. Example: (1,{ENU:1}) with (1,{ENU:1,DEU:1}) gives
        /// (2,{DEU:1,ENU:2}).
        /// </summary>
        internal static TranslationOracle.LangTally combine(TranslationOracle.LangTally a, TranslationOracle.LangTally b) =>
            new TranslationOracle.LangTally(
                a.Total + b.Total,
                TranslationOracle.mergeMaps(a.PerLang, b.PerLang));

        /// <summary>
        /// A language key is two or more characters, all uppercase ASCII letters. "ENU" and "EN"
        /// pass. "enu", "E", "EN1" and "" fail.
        /// </summary>
        internal static bool isLangToken(string s) =>
            s.Length >= 2
            && SeqModule.ForAll<char>(FuncConvert.FromFunc<char, bool>(c => c >= 'A' && c <= 'Z'), s);

        /// <summary>
        /// Returns each language code at most once. "DEU=a;DEU=b" yields {DEU}, so one property
        /// counts a language once however often it repeats it.
        /// </summary>
        /// <summary>One caption property: Total 1, and 1 for each language it carries text for.</summary>
        internal static TranslationOracle.LangTally tally(FSharpSet<string> languages) =>
            new TranslationOracle.LangTally(1, SetModule.Fold<string, FSharpMap<string, int>>(
                FuncConvert.FromFunc<FSharpMap<string, int>, string, FSharpMap<string, int>>((m, l) => m.Add(l, 1)),
                MapModule.Empty<string, int>(), languages));

        /// <summary>The text between the outer brackets of "[ENU=...;DEU=...]"; text without them stays as it is.</summary>
        internal static string stripBrackets(string v)
        {
            // Trimming first lets surrounding whitespace around the brackets be ignored.
            string t = v.Trim();
            // The length check keeps a lone "[" unchanged. "[]" becomes "", which parseBody turns
            // into an empty set.
            return t.Length >= 2 && t[0] == '[' && t[t.Length - 1] == ']' ? t.Substring(1, t.Length - 2) : t;
        }

        /// <summary>
        /// Turns "ENU=a;DEU=b" into the set of keys that have a value. Each ';'-separated segment
        /// is trimmed. Segments with no '=', with '=' first, or with '=' last are skipped.
        /// Otherwise the trimmed key must pass isLangToken and the trimmed value must be non-empty.
        /// Example: "ENU=Name; DEU= ;x=y;=z" yields {ENU}, because "DEU=" ends in '=', "x" is
        /// lowercase and "=z" has no key.
        /// </summary>
        internal static FSharpSet<string> parseBody(string body)
        {
            string[] array = body.Split(new[] { ';' });
            return ArrayModule.Fold<string, FSharpSet<string>>(
                FuncConvert.FromFunc<FSharpSet<string>, string, FSharpSet<string>>((acc, segment) =>
                {
                    string strA = segment.Trim();
                    // Only the first '=' splits key from value, so "ENU=a=b" has the value "a=b".
                    int iB = strA.IndexOf('=');
                    if (iB <= 0 || iB >= strA.Length - 1)
                        return acc;
                    string strA2 = strA.Substring(0, iB).Trim();
                    return TranslationOracle.isLangToken(strA2) && strA.Substring(iB + 1).Trim().Length > 0
                        ? acc.Add(strA2)
                        : acc;
                }),
                SetModule.Empty<string>(), array);
        }

        /// <summary>
        /// Folds the whole object and returns one LangTally covering every caption property found
        /// at any depth.
        /// </summary>
        public static TranslationOracle.LangTally scan(NavObject no)
        {
            // combine in curried form, the shape the combiner factory expects for merging child
            // results.
            FSharpFunc<TranslationOracle.LangTally, FSharpFunc<TranslationOracle.LangTally, TranslationOracle.LangTally>> fSharpFunc =
                FuncConvert.FromFunc<TranslationOracle.LangTally, TranslationOracle.LangTally, TranslationOracle.LangTally>(
                    (a, b) => TranslationOracle.combine(a, b));

            // Default combiners built from zero and combine. Every handler that is not replaced
            // below keeps the library's default behaviour.
            Combiners<Unit, TranslationOracle.LangTally> combiners = SuperCombiner.CreateCombiners<Unit, TranslationOracle.LangTally>(
                null, TranslationOracle.zero, fSharpFunc);

            // The statement, expression and code groups are reused unchanged in the new
            // configuration.
            StmtCombiners<Unit, LangTally> stmtCombiners = combiners.StmtCombiners;
            ExpCombiners<Unit, LangTally> expCombiners = combiners.ExpCombiners;
            CodeCombiners<Unit, LangTally> codeCombiners = combiners.CodeCombiners;

            // Kept so its existing handlers can be copied, slot by slot, into the new property
            // group.
            PropertyCombiners<Unit, LangTally> propertyCombiners = combiners.PropertyCombiners;

            // A caption property written as text ("[ENU=...;DEU=...]") and one already split into
            // language entries tally the same way.
            FSharpFunc<Unit, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, LangTally>>>>> fString =
                FuncConvert.FromFunc<Unit, Property, Identifier, string, System.Collections.Immutable.ImmutableArray<Position>, TranslationOracle.LangTally>(
                    (_ctx, _node, k, v, _p) =>
                        TranslationOracle.MlPropertyNames.Contains(k.Name)
                            ? TranslationOracle.tally(TranslationOracle.parseBody(TranslationOracle.stripBrackets(v)))
                            : TranslationOracle.zero);
            // Handles a caption that was already split into entries. An entry counts only if it
            // has an identifier that is a language key and a string that is not null or
            // whitespace. The set collapses repeated codes, so "DEU=a;DEU=b" counts DEU once.
            FSharpFunc<Unit, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, LangTally>>>>> fMl =
                FuncConvert.FromFunc<Unit, Property, Identifier, FSharpList<IdentifierEqualsString>, System.Collections.Immutable.ImmutableArray<Position>, TranslationOracle.LangTally>(
                    (_ctx, _node, k, entries, _p) =>
                        TranslationOracle.MlPropertyNames.Contains(k.Name)
                            ? TranslationOracle.tally(SetModule.OfSeq(entries
                                .Where(e => e.Identifier != null && TranslationOracle.isLangToken(e.Identifier.Value.Name) && !string.IsNullOrWhiteSpace(e.String))
                                .Select(e => e.Identifier.Value.Name)))
                            : TranslationOracle.zero);

            // Identical to the defaults except for the fString and fMl slots. The constructor is
            // positional, so moving either argument would put a handler in the wrong slot with no
            // compile error whenever the delegate types line up.
            Combiners<Unit, TranslationOracle.LangTally> foldConfigProperty = new Combiners<Unit, TranslationOracle.LangTally>(
                stmtCombiners,
                expCombiners,
                codeCombiners,
                new PropertyCombiners<Unit, TranslationOracle.LangTally>(
                    propertyCombiners.fPermissionEmpty, propertyCombiners.fPermissionSequence, propertyCombiners.fPermission,
                    propertyCombiners.fPropertyEmpty, propertyCombiners.fPropertySequence, propertyCombiners.fPropertyNull,
                    fString,
                    propertyCombiners.fEnumLiteralProperty, propertyCombiners.fEnumLiteralsProperty, propertyCombiners.fLabelProperty,
                    propertyCombiners.fOptionValuesProperty,
                    fMl,
                    propertyCombiners.fInterfaceImplementationsProperty, propertyCombiners.fIntProperty, propertyCombiners.fBooleanProperty,
                    propertyCombiners.fObjectReferenceProperty, propertyCombiners.fObjectReferencesProperty, propertyCombiners.fPermissionProperty,
                    propertyCombiners.fExpressionProperty, propertyCombiners.fLiteralOrEnumLiteralProperty, propertyCombiners.fTableRelationProperty,
                    propertyCombiners.fViewProperty, propertyCombiners.fOrderByProperty, propertyCombiners.fLinkProperty,
                    propertyCombiners.fCalcFormulaProperty, propertyCombiners.fFieldListProperty, propertyCombiners.fPageFieldReferenceProperty,
                    propertyCombiners.fTrigger, propertyCombiners.fProperties, propertyCombiners.fTableRelationList,
                    propertyCombiners.fTableRelation, propertyCombiners.fConditionList, propertyCombiners.fCondition,
                    propertyCombiners.fConditionExpressionConst, propertyCombiners.fConditionExpressionFilter, propertyCombiners.fAtomicFilterExpression,
                    propertyCombiners.fUnaryFilterExpression, propertyCombiners.fRangeFromFilterExpression, propertyCombiners.fSimpleBinaryFilterExpression,
                    propertyCombiners.fCompositeBinaryFilterExpression, propertyCombiners.fConditionExpressionField, propertyCombiners.fConditionExpressionDataItemField,
                    propertyCombiners.fCalcFormula, propertyCombiners.fOrderByExpressionList, propertyCombiners.fOrderByExpression,
                    propertyCombiners.fViewExpression),
                combiners.PageCombiners,
                combiners.ReportCombiners,
                combiners.TableCombiners,
                combiners.QueryCombiners,
                combiners.XmlPortCombiners,
                combiners.EnumCombiners,
                combiners.DotNetCombiners,
                combiners.ObjectCombiners);

            // Fully recursive, so properties nested at any depth are visited.
            return Vallavan.Folder.Folder.Fold(no, (Unit)null, ContextBuilder.IdentityContextBuilder<Unit>(),
                RecursionControl.FullyRecursive<Unit>(), TranslationOracle.zero, foldConfigProperty);
        }

        /// <summary>
        /// Immutable result of a scan. Total counts caption properties, and PerLang maps each
        /// language code to the number of those properties that have text in it. For any tally
        /// produced by scan, each PerLang value is at most Total.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        [Struct]
        public readonly struct LangTally : IEquatable<TranslationOracle.LangTally>, IStructuralEquatable, IComparable<TranslationOracle.LangTally>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing field for Total. It is set only by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int total;

            /// <summary>
            /// Backing field for PerLang, an F# map kept in key order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpMap<string, int> perLang;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int Total
            {
                [DebuggerNonUserCode]
                get { return this.total; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpMap<string, int> PerLang
            {
                [DebuggerNonUserCode]
                get { return this.perLang; }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationOracle.LangTally))]
            public LangTally(int total, FSharpMap<string, int> perLang)
            {
                this.total = total;
                this.perLang = perLang;
            }

            /// <summary>
            /// Prints the record in F# structured "%+A" form, with field names and the map
            /// contents.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TranslationOracle.LangTally, string>>(
                new PrintfFormat<FSharpFunc<TranslationOracle.LangTally, string>, Unit, string, string, TranslationOracle.LangTally>("%+A")).Invoke(this);

            /// <summary>
            /// Totals decide the order first. Only when totals are equal are the maps compared,
            /// using F# generic comparison.
            /// </summary>
            public int CompareTo(TranslationOracle.LangTally obj)
            {
                int compare = this.total < obj.total ? -1 :
                              this.total > obj.total ? 1 : 0;
                if (compare < 0) return compare;
                if (compare > 0) return compare;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                    LanguagePrimitives.GenericComparer, this.perLang, obj.perLang);
            }

            /// <summary>
            /// Unboxes obj to LangTally. A value of another type throws InvalidCastException, and
            /// unboxing null also throws.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((TranslationOracle.LangTally)obj);

            /// <summary>
            /// Same ordering as the typed overload, except that the supplied comparer is used for
            /// the maps.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                TranslationOracle.LangTally tally = (TranslationOracle.LangTally)obj;
                int compare = this.total < tally.total ? -1 :
                              this.total > tally.total ? 1 : 0;
                if (compare < 0) return compare;
                if (compare > 0) return compare;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                    comp, this.perLang, tally.perLang);
            }

            /// <summary>
            /// Mixes the map's hash first and then the total into the accumulator, so tallies that
            /// are equal under the same comparer hash equally.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int acc = 0;
                acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.perLang)
                      + ((acc << 6) + (acc >> 2)));
                acc = -1640531527 + (this.total + ((acc << 6) + (acc >> 2)));
                return acc;
            }

            /// <summary>
            /// Uses the F# generic equality comparer, which matches the typed Equals.
            /// </summary>
            public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Equal only when both the totals and the map contents match under comp.
            /// </summary>
            public bool Equals(TranslationOracle.LangTally obj, IEqualityComparer comp)
            {
                return this.total == obj.total
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.perLang, obj.perLang);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Anything that is not a LangTally, including null, is unequal.
                if (!(obj is TranslationOracle.LangTally tally)) return false;
                return this.Equals(tally, comp);
            }

            /// <summary>
            /// Uses F# ER structural equality on the maps. For integer counts this gives the same
            /// result as the comparer overload.
            /// </summary>
            public bool Equals(TranslationOracle.LangTally obj)
            {
                return this.total == obj.total
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.perLang, obj.perLang);
            }

            /// <summary>
            /// A boxed LangTally with the same total and map compares equal. Any other object does
            /// not.
            /// </summary>
            public override bool Equals(object obj) => obj is TranslationOracle.LangTally tally && this.Equals(tally);
        }
    }
}
