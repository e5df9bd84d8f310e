/*
 * Turns "key:value" palette tokens into an immutable PaletteFilter, then uses that filter to test
 * palette objects and members, and builds completion entries for the palette. The add method
 * dispatches on the key. Comma lists are folded word by word through closure classes, and each
 * step returns a new filter with one field extended. Words that are not recognised are kept in
 * filterInvalid instead of being dropped. objectScope and acceptsMember read the finished filter,
 * and the fuzzy and completion helpers turn (group, value, description) triples into
 * PaletteCompletion tokens through the same key:value quoting.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ReloadWorkspaceTasks;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Services.WorkspaceQuery
{
    public static partial class PaletteFilterModule
    {
        /// <summary>
        /// Each of these properties forwards to the shared pattern definitions on every access, so
        /// all filter code here reads one set of tables.
        /// </summary>
        public static PaletteFilter empty => WorkspaceQueryPatterns.DefaultPaletteFilter;

        /// <summary>
        /// Each entry pairs a group word (Item1, compared against the singular of a typed word)
        /// with the member icon keys (Item2) that the group adds to filterMemberIconKeys.
        /// </summary>
        internal static FSharpList<Tuple<string, FSharpList<string>>> memberKindWords => WorkspaceQueryPatterns.CompletionGroups;

        internal static FSharpList<ObjectType> objectTypesInOrder => WorkspaceQueryPatterns.ObjectTypes;

        /// <summary>
        /// The position of a type in this list is the sort rank that ObjectTypeIndexer returns.
        /// </summary>
        internal static FSharpList<ObjectType> IndexedObjectTypes => WorkspaceQueryPatterns.SystemObjectTypes;

        public static FSharpList<PaletteCompletion> kindChoices => WorkspaceQueryPatterns.PaletteCompletions;

        /// <summary>
        /// Item1 is the typed role word after singular, and Item2 is the value RoleWordAdder stores
        /// in filterRoles.
        /// </summary>
        internal static FSharpList<Tuple<string, string>> roleWords => WorkspaceQueryPatterns.KeywordAliases;

        internal static Regex token => WorkspaceQueryPatterns.SearchPattern;

        internal static Regex idRange => WorkspaceQueryPatterns.ColumnPattern;

        internal static Regex finishedToken => WorkspaceQueryPatterns.AttributePattern;

        internal static Regex unfinishedToken => WorkspaceQueryPatterns.ProcedurePattern;

        /// <summary>
        /// The key is matched case-insensitively, so "K:table" acts like "k:table". List values are
        /// split on commas, with empty entries removed and the rest trimmed. For example, "k:
        /// table, ,page" folds ["table"; "page"] left to right into the filter. Every branch builds
        /// a new PaletteFilter by copying all eight fields, so adding a field to PaletteFilter
        /// means updating each constructor call in this file.
        /// </summary>
        internal static PaletteFilter add(PaletteFilter filter, string key, string value)
        {
            switch (key.ToLowerInvariant())
            {
                case "k":
                    return ListModule.Fold<string, PaletteFilter>(ObjectFilterWordAdder.Instance, filter,
                        ListModule.OfArray(value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)));
                // Each "is" word is tried as a role alias first and then as a flag word. Words
                // that match neither end up in filterInvalid.
                case "is":
                    return ListModule.Fold<string, PaletteFilter>(RoleWordAdder.Instance, filter,
                        ListModule.OfArray(value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)));
                // Both keys store "key:word" flag strings, which carries later requires to appear
                // among a member's flag tokens.
                case "subtype":
                case "pagetype":
                    return ListModule.Fold<string, PaletteFilter>(new KeyValueWordAdder(key), filter,
                        ListModule.OfArray(value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)));
                // Only the exact value "view" (in any case) sets filterInView. Any other "in"
                // value is recorded as invalid, using the key as the user typed it.
                case "in":
                    if (string.Equals(value.ToLowerInvariant(), "view"))
                    {
                        return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles, filter.filterFlags,
                            true, filter.filterVersionTags, filter.filterOf, filter.filterInvalid);
                    }
                    return WithRawToken(filter, key, value, null);
                // Version tags are appended, not merged, so repeating a tag keeps both copies.
                // They are turned into wildcard patterns later, in objectScope.
                case "v":
                    return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles, filter.filterFlags,
                        filter.filterInView,
                        ListModule.Append(filter.filterVersionTags,
                            ListModule.OfArray(value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))),
                        filter.filterOf, filter.filterInvalid);
                // The whole trimmed value becomes one owner entry and is not split on commas.
                // Several "of" tokens add several owners, and acceptsMember accepts a member if
                // any one of them matches.
                case "of":
                    return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles, filter.filterFlags,
                        filter.filterInView, filter.filterVersionTags,
                        ListModule.Append(filter.filterOf, ListModule.Singleton(value.Trim())),
                        filter.filterInvalid);
                // Unknown keys do not fail. They are kept as "key:value" in filterInvalid.
                default:
                    return WithRawToken(filter, key, value, null);
            }
        }

        /// <summary>
        /// Wraps the value in double quotes only when it contains a space, so makeToken("of",
        /// "Sales Header") gives of:"Sales Header", while makeToken("k", "table") gives k:table.
        /// </summary>
        public static string makeToken(string key, string value)
        {
            if (value.Contains(' '))
            {
                return key + ":\"" + value + "\"";
            }
            return key + ":" + value;
        }

        /// <summary>
        /// Builds an anchored, case-insensitive regex in which * means any run of characters and ?
        /// means one character. Everything else is literal. For example, "1.2*" escapes to 1\.2\*
        /// and becomes ^1\.2.*$, which matches "1.2" and "1.25" but not "11.2".
        /// </summary>
        internal static Regex wildcard(string pattern)
        {
            return new Regex("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$",
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// The version patterns are compiled once here and captured by the predicate, so the
        /// regexes are not rebuilt for every object tested.
        /// </summary>
        public static FSharpFunc<PaletteObject, bool> objectScope(FSharpFunc<PaletteObject, bool> inView, PaletteFilter filter)
        {
            FSharpList<Regex> versionPatterns = ListModule.Map<string, Regex>(WildcardRegexFactory.Instance, filter.filterVersionTags);
            return new ObjectFilterPredicate(inView, filter, versionPatterns);
        }

        /// <summary>
        /// Three readings are tried in order. A value made only of digits is an exact object ID; a
        /// value that matches idRange and is not ".." is an ID range; anything else, ".." included,
        /// is compared with the object name ignoring case.
        /// </summary>
        internal static bool ownedBy(string value, PaletteObject item)
        {
            Match range = idRange.Match(value);
            // The empty-string check is needed because ForAll over no characters is true, so an
            // empty value would otherwise take the ID path.
            if (!string.Equals(value, "") && SeqModule.ForAll<char>(DigitCharTester.Instance, value))
            {
                // A digit string too large for int, such as "99999999999", fails to parse and
                // matches nothing, rather than falling through to the name test.
                if (int.TryParse(value, out int number))
                {
                    return item.objectId != null && item.objectId.Value == number;
                }
                return false;
            }
            // An object without an ID never matches a range. Both bounds are inclusive and each is
            // optional. For example, with from 10 and until 20, ID 15 passes and ID 21 fails; with
            // only from 10, any ID of 10 or more passes.
            if (range.Success && !string.Equals(value, ".."))
            {
                FSharpOption<int> objectId = item.objectId;
                if (objectId == null)
                {
                    return false;
                }
                int id = objectId.Value;
                FSharpOption<int> from = RangeBound(range, "from");
                if (from != null && from.Value > id)
                {
                    return false;
                }
                FSharpOption<int> until = RangeBound(range, "until");
                if (until == null)
                {
                    return true;
                }
                return id <= until.Value;
            }
            return item.objectName.Equals(value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Every flag in the filter must appear among the tokens, compared exactly and with case.
        /// An empty flag set passes, because ForAll over nothing is true.
        /// </summary>
        internal static bool carries(PaletteFilter filter, FSharpList<string> tokens)
        {
            return SetModule.ForAll<string>(new TokenCarryPredicate(tokens), filter.filterFlags);
        }

        /// <summary>
        /// The checks run in order: kind, role, owner, then flags. The first one that fails rejects
        /// the member, so a later check only sees members that passed the earlier ones.
        /// </summary>
        public static bool acceptsMember(PaletteFilter filter, PaletteMember item)
        {
            bool kindAccepted;
            // Properties members are special: they pass only when "Properties" was asked for
            // explicitly. An empty kind set lets every other kind through but still hides
            // Properties, and the "member" word leaves Properties out on purpose.
            if (string.Equals(item.memberIconKey, "Properties"))
            {
                kindAccepted = filter.filterMemberIconKeys.Contains("Properties");
            }
            else if (filter.filterMemberIconKeys.IsEmpty)
            {
                kindAccepted = true;
            }
            else
            {
                kindAccepted = filter.filterMemberIconKeys.Contains(item.memberIconKey);
            }
            if (!kindAccepted)
            {
                return false;
            }

            // Roles are compared against the member's icon key, and an empty role set accepts
            // every member.
            bool roleAccepted = filter.filterRoles.IsEmpty || filter.filterRoles.Contains(item.memberIconKey);
            if (!roleAccepted)
            {
                return false;
            }

            // Owners combine with OR: the member passes if its owning object satisfies ownedBy for
            // at least one filterOf entry.
            bool ownerAccepted = filter.filterOf.IsEmpty || ListModule.Exists<string>(new OwnerMatcher(item), filter.filterOf);
            if (!ownerAccepted)
            {
                return false;
            }

            // Flag tokens are built only when flags are present, so members skip the PaletteFlags
            // conversion in the common unfiltered case.
            if (filter.filterFlags.IsEmpty)
            {
                return true;
            }
            return carries(filter, PaletteFlags.ofMember(item.memberFlags));
        }

        /// <summary>
        /// Only a space character triggers quoting. The value is otherwise returned unchanged.
        /// </summary>
        internal static string quoteIfNeeded(string value)
        {
            if (value.Contains(' '))
            {
                return "\"" + value + "\"";
            }
            return value;
        }

        /// <summary>
        /// Returns the token text of each palette completion whose group name equals group exactly,
        /// keeping the order of kindChoices.
        /// </summary>
        internal static FSharpList<string> GroupCompletionTexts(string group)
        {
            return ListModule.Map<PaletteCompletion, string>(CompletionTextSelector.Instance,
                ListModule.Filter<PaletteCompletion>(new GroupCompletionFilter(group), kindChoices));
        }

        /// <summary>
        /// The token is rebuilt as "key:value" from the key as passed. A value that add split on
        /// commas is stored here in its original, unsplit form.
        /// </summary>
        internal static PaletteFilter WithRawToken(PaletteFilter filter, string key, string value, Unit unitVar)
        {
            return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles, filter.filterFlags,
                filter.filterInView, filter.filterVersionTags, filter.filterOf,
                ListModule.Append(filter.filterInvalid, ListModule.Singleton(key + ":" + value)));
        }

        /// <summary>
        /// A digit string that cannot be parsed, for example one beyond int range, still yields
        /// Some(int.MaxValue), which in effect means no limit instead of none.
        /// </summary>
        internal static FSharpOption<int> ParseLimit(string digits)
        {
            if (int.TryParse(digits, out int limit))
            {
                return FSharpOption<int>.Some(limit);
            }
            return FSharpOption<int>.Some(int.MaxValue);
        }

        /// <summary>
        /// Walks the F# list from head to tail and stops at the first ordinal, case-sensitive
        /// match. An empty list gives false.
        /// </summary>
        internal static bool ListContains<T>(string wanted, T state, FSharpList<string> items)
        {
            while (!items.IsEmpty)
            {
                if (string.Equals(wanted, items.Head))
                {
                    return true;
                }
                items = items.Tail;
            }
            return false;
        }

        /// <summary>
        /// The value is quoted when needed, so ("of", "Filters", "Sales Header", "Table") produces
        /// a completion in group Filters whose token is of:"Sales Header".
        /// </summary>
        internal static PaletteCompletion CreateCompletion(string key, string group, string value, string description)
        {
            return new PaletteCompletion(group, key + ":" + quoteIfNeeded(value), description);
        }

        internal static FSharpFunc<IEnumerable<Tuple<string, string, string>>, FSharpList<PaletteCompletion>> CreateFuzzySearch(string key, FuzzyQuery fuzzy, int limit)
        {
            return new FuzzyCompletionSearch(key, fuzzy, limit);
        }

        /// <summary>
        /// With nothing typed, every candidate becomes a completion in its given order, and no
        /// scoring is done. Otherwise the search is built with int.MaxValue as the limit, so no cap
        /// is applied on this path.
        /// </summary>
        internal static FSharpList<PaletteCompletion> FuzzyCompletions(string key, string typed, FuzzyQuery fuzzy, FSharpList<Tuple<string, string, string>> candidates)
        {
            if (string.Equals(typed, ""))
            {
                return ListModule.Map<Tuple<string, string, string>, PaletteCompletion>(new CandidateToCompletion(key), candidates);
            }
            return new FuzzyCompletionFactory(key, fuzzy).Invoke(int.MaxValue).Invoke(candidates);
        }

        /// <summary>
        /// Used by ObjectTypeIndexer to find the position of one type in IndexedObjectTypes, by
        /// equality.
        /// </summary>
        internal sealed class ObjectTypeMatcher : FSharpFunc<ObjectType, bool>
        {
            public ObjectType objectType;

            internal ObjectTypeMatcher(ObjectType objectType)
            {
                this.objectType = objectType;
            }

            public override bool Invoke(ObjectType other)
            {
                return objectType == other;
            }
        }

        /// <summary>
        /// Gives a type's position in IndexedObjectTypes, or the list's length when the type is
        /// absent, so unlisted types sort after every listed one. For example, with three listed
        /// types an unlisted one gets rank 3.
        /// </summary>
        internal sealed class ObjectTypeIndexer : FSharpFunc<ObjectType, int>
        {
            internal static readonly ObjectTypeIndexer Instance = new ObjectTypeIndexer();

            internal ObjectTypeIndexer()
            {
            }

            public override int Invoke(ObjectType objectType)
            {
                FSharpOption<int> index = ListModule.TryFindIndex<ObjectType>(new ObjectTypeMatcher(objectType), IndexedObjectTypes);
                int count = IndexedObjectTypes.Length;
                if (index == null)
                {
                    return count;
                }
                return index.Value;
            }
        }

        internal sealed class CompletionTextSelector : FSharpFunc<PaletteCompletion, string>
        {
            internal static readonly CompletionTextSelector Instance = new CompletionTextSelector();

            internal CompletionTextSelector()
            {
            }

            public override string Invoke(PaletteCompletion completion)
            {
                return completion.tokenValue;
            }
        }

        internal sealed class GroupCompletionFilter : FSharpFunc<PaletteCompletion, bool>
        {
            public string group;

            internal GroupCompletionFilter(string group)
            {
                this.group = group;
            }

            public override bool Invoke(PaletteCompletion completion)
            {
                return string.Equals(completion.groupName, group);
            }
        }

        /// <summary>
        /// Used with Collect to flatten the icon keys of all member kind groups into one list.
        /// </summary>
        internal sealed class KindWordsSelector : FSharpFunc<Tuple<string, FSharpList<string>>, FSharpList<string>>
        {
            internal static readonly KindWordsSelector Instance = new KindWordsSelector();

            internal KindWordsSelector()
            {
            }

            public override FSharpList<string> Invoke(Tuple<string, FSharpList<string>> entry)
            {
                return entry.Item2;
            }
        }

        /// <summary>
        /// The typed word is passed through singular before comparison, while the group word is
        /// compared as stored, exactly and with case.
        /// </summary>
        internal sealed class MemberKindWordMatcher : FSharpFunc<Tuple<string, FSharpList<string>>, bool>
        {
            public string word;

            internal MemberKindWordMatcher(string word)
            {
                this.word = word;
            }

            public override bool Invoke(Tuple<string, FSharpList<string>> entry)
            {
                return string.Equals(entry.Item1, singular(word));
            }
        }

        /// <summary>
        /// Fold step for "k" words. It tries, in order, an object type word, the word "object"
        /// (adds every ObjectType enum value), the word "member" (adds every group's icon keys
        /// except Properties), and then a named member group. The first match wins, and a word that
        /// matches nothing is kept as "k:word" in filterInvalid.
        /// </summary>
        internal sealed class ObjectFilterWordAdder : OptimizedClosures.FSharpFunc<PaletteFilter, string, PaletteFilter>
        {
            internal static readonly ObjectFilterWordAdder Instance = new ObjectFilterWordAdder();

            internal ObjectFilterWordAdder()
            {
            }

            public override PaletteFilter Invoke(PaletteFilter filter, string word)
            {
                // The raw word goes to the object type parser here, whereas the later checks
                // compare singular(word).
                FSharpOption<ObjectType> objectType = ParsedQueryModule.tryObjectTypeWord(word);
                if (objectType != null)
                {
                    return new PaletteFilter(filter.filterObjectTypes.Add(objectType.Value), filter.filterMemberIconKeys, filter.filterRoles,
                        filter.filterFlags, filter.filterInView, filter.filterVersionTags, filter.filterOf, filter.filterInvalid);
                }
                if (string.Equals(singular(word), "object"))
                {
                    FSharpSet<ObjectType> allTypes = SetModule.OfArray<ObjectType>(Enum.GetValues<ObjectType>());
                    return new PaletteFilter(filter.filterObjectTypes + allTypes, filter.filterMemberIconKeys, filter.filterRoles,
                        filter.filterFlags, filter.filterInView, filter.filterVersionTags, filter.filterOf, filter.filterInvalid);
                }
                if (string.Equals(singular(word), "member"))
                {
                    FSharpList<string> allWords = ListModule.Collect<Tuple<string, FSharpList<string>>, string>(KindWordsSelector.Instance, memberKindWords);
                    // Properties is removed so that a general "member" request does not show
                    // Properties members. acceptsMember only shows them when the Properties key is
                    // requested on its own.
                    FSharpSet<string> allKinds = new FSharpSet<string>(allWords).Remove("Properties");
                    return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys + allKinds, filter.filterRoles,
                        filter.filterFlags, filter.filterInView, filter.filterVersionTags, filter.filterOf, filter.filterInvalid);
                }
                // A group's icon keys are merged into the set, so asking for overlapping groups
                // adds no duplicate keys.
                FSharpOption<Tuple<string, FSharpList<string>>> kind = ListModule.TryFind<Tuple<string, FSharpList<string>>>(new MemberKindWordMatcher(word), memberKindWords);
                if (kind != null)
                {
                    FSharpSet<string> kinds = new FSharpSet<string>(kind.Value.Item2);
                    return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys + kinds, filter.filterRoles,
                        filter.filterFlags, filter.filterInView, filter.filterVersionTags, filter.filterOf, filter.filterInvalid);
                }
                return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles, filter.filterFlags,
                    filter.filterInView, filter.filterVersionTags, filter.filterOf,
                    ListModule.Append(filter.filterInvalid, ListModule.Singleton("k:" + word)));
            }
        }

        /// <summary>
        /// Looks a word up in roleWords after passing it through singular.
        /// </summary>
        internal sealed class RoleSingularMatcher : FSharpFunc<Tuple<string, string>, bool>
        {
            public string word;

            internal RoleSingularMatcher(string word)
            {
                this.word = word;
            }

            public override bool Invoke(Tuple<string, string> entry)
            {
                return string.Equals(entry.Item1, singular(word));
            }
        }

        /// <summary>
        /// Looks a word up in PaletteFlags.isWords after lowering it, without singular, so it needs
        /// the exact lowercase flag word.
        /// </summary>
        internal sealed class RoleWordMatcher : FSharpFunc<Tuple<string, string>, bool>
        {
            public string word;

            internal RoleWordMatcher(string word)
            {
                this.word = word;
            }

            public override bool Invoke(Tuple<string, string> entry)
            {
                return string.Equals(entry.Item1, word.ToLowerInvariant());
            }
        }

        /// <summary>
        /// Fold step for "is" words. Role aliases are tried before flag words, so a word listed in
        /// both tables becomes a role. Flags are stored lowercased, so "IS:Obsolete"-style casing
        /// still matches the lowercase member tokens that carries compares.
        /// </summary>
        internal sealed class RoleWordAdder : OptimizedClosures.FSharpFunc<PaletteFilter, string, PaletteFilter>
        {
            internal static readonly RoleWordAdder Instance = new RoleWordAdder();

            internal RoleWordAdder()
            {
            }

            public override PaletteFilter Invoke(PaletteFilter filter, string word)
            {
                FSharpOption<Tuple<string, string>> role = ListModule.TryFind<Tuple<string, string>>(new RoleSingularMatcher(word), roleWords);
                if (role != null)
                {
                    return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles.Add(role.Value.Item2),
                        filter.filterFlags, filter.filterInView, filter.filterVersionTags, filter.filterOf, filter.filterInvalid);
                }
                if (ListModule.Exists<Tuple<string, string>>(new RoleWordMatcher(word), PaletteFlags.isWords))
                {
                    return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles,
                        filter.filterFlags.Add(word.ToLowerInvariant()), filter.filterInView, filter.filterVersionTags, filter.filterOf,
                        filter.filterInvalid);
                }
                return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles, filter.filterFlags,
                    filter.filterInView, filter.filterVersionTags, filter.filterOf,
                    ListModule.Append(filter.filterInvalid, ListModule.Singleton("is:" + word)));
            }
        }

        /// <summary>
        /// Both parts are lowercased, so a pagetype token with the word "Card" stores
        /// "pagetype:card" whatever casing was typed.
        /// </summary>
        internal sealed class KeyValueWordAdder : OptimizedClosures.FSharpFunc<PaletteFilter, string, PaletteFilter>
        {
            public string key;

            internal KeyValueWordAdder(string key)
            {
                this.key = key;
            }

            public override PaletteFilter Invoke(PaletteFilter filter, string word)
            {
                return new PaletteFilter(filter.filterObjectTypes, filter.filterMemberIconKeys, filter.filterRoles,
                    filter.filterFlags.Add(key.ToLowerInvariant() + ":" + word.ToLowerInvariant()), filter.filterInView,
                    filter.filterVersionTags, filter.filterOf, filter.filterInvalid);
            }
        }

        /// <summary>
        /// Builds the same anchored, case-insensitive wildcard regex as wildcard, in closure form
        /// for ListModule.Map over the version tags.
        /// </summary>
        internal sealed class WildcardRegexFactory : FSharpFunc<string, Regex>
        {
            internal static readonly WildcardRegexFactory Instance = new WildcardRegexFactory();

            internal WildcardRegexFactory()
            {
            }

            public override Regex Invoke(string pattern)
            {
                return new Regex("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$",
                    RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            }
        }

        internal sealed class TagRegexMatcher : FSharpFunc<Regex, bool>
        {
            public string tag;

            internal TagRegexMatcher(string tag)
            {
                this.tag = tag;
            }

            public override bool Invoke(Regex pattern)
            {
                return pattern.IsMatch(tag);
            }
        }

        /// <summary>
        /// A single object tag passes if any compiled version pattern matches it.
        /// </summary>
        internal sealed class VersionTagMatcher : FSharpFunc<string, bool>
        {
            public FSharpList<Regex> versionPatterns;

            internal VersionTagMatcher(FSharpList<Regex> versionPatterns)
            {
                this.versionPatterns = versionPatterns;
            }

            public override bool Invoke(string tag)
            {
                return ListModule.Exists<Regex>(new TagRegexMatcher(tag), versionPatterns);
            }
        }

        /// <summary>
        /// Tests one object: it is rejected outside the view only when filterInView is set; with no
        /// version patterns it passes; otherwise at least one of its version tags must match at
        /// least one pattern. An object with no tags therefore fails whenever version patterns are
        /// present.
        /// </summary>
        internal sealed class ObjectFilterPredicate : FSharpFunc<PaletteObject, bool>
        {
            public FSharpFunc<PaletteObject, bool> inView;
            public PaletteFilter filter;
            public FSharpList<Regex> versionPatterns;

            internal ObjectFilterPredicate(FSharpFunc<PaletteObject, bool> inView, PaletteFilter filter, FSharpList<Regex> versionPatterns)
            {
                this.inView = inView;
                this.filter = filter;
                this.versionPatterns = versionPatterns;
            }

            public override bool Invoke(PaletteObject item)
            {
                // The inView callback is called only when the filter asks for it, so callers pay
                // for the view test only with "in:view".
                if (filter.filterInView && !inView.Invoke(item))
                {
                    return false;
                }
                if (versionPatterns.IsEmpty)
                {
                    return true;
                }
                return ListModule.Exists<string>(new VersionTagMatcher(versionPatterns), item.objectVersionTags);
            }
        }

        /// <summary>
        /// char.IsDigit also accepts non-ASCII Unicode digits, so such strings reach int.TryParse
        /// and match only if that parse succeeds.
        /// </summary>
        internal sealed class DigitCharTester : FSharpFunc<char, bool>
        {
            internal static readonly DigitCharTester Instance = new DigitCharTester();

            internal DigitCharTester()
            {
            }

            public override bool Invoke(char c)
            {
                return char.IsDigit(c);
            }
        }

        /// <summary>
        /// Checks whether one required flag is among a member's flag tokens. carries applies it to
        /// every flag in the filter.
        /// </summary>
        internal sealed class TokenCarryPredicate : FSharpFunc<string, bool>
        {
            public FSharpList<string> tokens;

            internal TokenCarryPredicate(FSharpList<string> tokens)
            {
                this.tokens = tokens;
            }

            public override bool Invoke(string wanted)
            {
                return ListContains<string>(wanted, wanted, tokens);
            }
        }

        /// <summary>
        /// Adapts ownedBy to test a member's owning object against one owner entry from filterOf.
        /// </summary>
        internal sealed class OwnerMatcher : FSharpFunc<string, bool>
        {
            public PaletteMember item;

            internal OwnerMatcher(PaletteMember item)
            {
                this.item = item;
            }

            public override bool Invoke(string owner)
            {
                return ownedBy(owner, item.memberObject);
            }
        }

        /// <summary>
        /// Sorting by this key in ascending order puts higher scores first, then shorter texts,
        /// then orders by text. For example, "ab" and "abc" with equal scores give "ab" first, and
        /// a score of 7 always sorts before a score of 5.
        /// </summary>
        internal sealed class FuzzyRankKeySelector : FSharpFunc<ValueTuple<int, string, string>, Tuple<int, int, string>>
        {
            internal static readonly FuzzyRankKeySelector Instance = new FuzzyRankKeySelector();

            internal FuzzyRankKeySelector()
            {
            }

            public override Tuple<int, int, string> Invoke(ValueTuple<int, string, string> scored)
            {
                string text = scored.Item2;
                int score = scored.Item1;
                return new Tuple<int, int, string>(-score, text.Length, text);
            }
        }

        /// <summary>
        /// Scores the value (Item2) of a candidate against the fuzzy query. Candidates with no
        /// score give None and drop out; the group (Item1) is not carried into the result.
        /// </summary>
        internal sealed class FuzzyCandidateScorer : FSharpFunc<Tuple<string, string, string>, FSharpOption<ValueTuple<int, string, string>>>
        {
            public FuzzyQuery fuzzy;

            internal FuzzyCandidateScorer(FuzzyQuery fuzzy)
            {
                this.fuzzy = fuzzy;
            }

            public override FSharpOption<ValueTuple<int, string, string>> Invoke(Tuple<string, string, string> candidate)
            {
                string value = candidate.Item2;
                string description = candidate.Item3;
                FSharpValueOption<int> score = FuzzyScore.score(fuzzy, value);
                if (!score.IsSome)
                {
                    return null;
                }
                return FSharpOption<ValueTuple<int, string, string>>.Some(new ValueTuple<int, string, string>(score.Value, value, description));
            }
        }

        internal sealed partial class FuzzyCompletionSearch : FSharpFunc<IEnumerable<Tuple<string, string, string>>, FSharpList<PaletteCompletion>>
        {
            public string key;
            public FuzzyQuery fuzzy;
            public int limit;

            internal FuzzyCompletionSearch(string key, FuzzyQuery fuzzy, int limit)
            {
                this.key = key;
                this.fuzzy = fuzzy;
                this.limit = limit;
            }
        }

        /// <summary>
        /// Maps a (group, value, description) triple to a completion for the captured key, quoting
        /// the value when it contains a space.
        /// </summary>
        internal sealed class CandidateToCompletion : FSharpFunc<Tuple<string, string, string>, PaletteCompletion>
        {
            public string key;

            internal CandidateToCompletion(string key)
            {
                this.key = key;
            }

            public override PaletteCompletion Invoke(Tuple<string, string, string> candidate)
            {
                return CreateCompletion(key, candidate.Item1, candidate.Item2, candidate.Item3);
            }
        }

        /// <summary>
        /// Lets a function over any sequence of triples accept an F# list, which is itself such a
        /// sequence. The list is passed through as is.
        /// </summary>
        internal sealed class CompletionListAdapter : FSharpFunc<FSharpList<Tuple<string, string, string>>, FSharpList<PaletteCompletion>>
        {
            public FSharpFunc<IEnumerable<Tuple<string, string, string>>, FSharpList<PaletteCompletion>> InnerFunction;

            internal CompletionListAdapter(FSharpFunc<IEnumerable<Tuple<string, string, string>>, FSharpList<PaletteCompletion>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override FSharpList<PaletteCompletion> Invoke(FSharpList<Tuple<string, string, string>> candidates)
            {
                return InnerFunction.Invoke(candidates);
            }
        }

        /// <summary>
        /// Curried form of CreateFuzzySearch: the limit comes first, and the function that is
        /// returned takes a candidate list.
        /// </summary>
        internal sealed class FuzzyCompletionFactory : FSharpFunc<int, FSharpFunc<FSharpList<Tuple<string, string, string>>, FSharpList<PaletteCompletion>>>
        {
            public string key;
            public FuzzyQuery fuzzy;

            internal FuzzyCompletionFactory(string key, FuzzyQuery fuzzy)
            {
                this.key = key;
                this.fuzzy = fuzzy;
            }

            public override FSharpFunc<FSharpList<Tuple<string, string, string>>, FSharpList<PaletteCompletion>> Invoke(int limit)
            {
                FSharpFunc<IEnumerable<Tuple<string, string, string>>, FSharpList<PaletteCompletion>> search = CreateFuzzySearch(key, fuzzy, limit);
                return new CompletionListAdapter(search);
            }
        }

        /// <summary>
        /// The "subtype" key is compared exactly and selects the subtype. Any other key, including
        /// "Subtype" with different casing, selects the page type.
        /// </summary>
        internal sealed class ObjectTagSelector : FSharpFunc<PaletteObject, FSharpOption<string>>
        {
            public string key;

            internal ObjectTagSelector(string key)
            {
                this.key = key;
            }

            public override FSharpOption<string> Invoke(PaletteObject item)
            {
                if (string.Equals(key, "subtype"))
                {
                    return item.objectFlags.subType;
                }
                return item.objectFlags.pageType;
            }
        }

        /// <summary>
        /// The group and property are read from their refs each time the function is invoked, not
        /// when it is built, so changes made to the refs in between show up in the tuples. The
        /// description takes the form "property = value".
        /// </summary>
        internal sealed class CompletionTupleFactory : FSharpFunc<Tuple<string, int>, Tuple<string, string, string>>
        {
            public FSharpRef<string> group;
            public FSharpRef<string> property;

            internal CompletionTupleFactory(FSharpRef<string> group, FSharpRef<string> property)
            {
                this.group = group;
                this.property = property;
            }

            public override Tuple<string, string, string> Invoke(Tuple<string, int> entry)
            {
                string value = entry.Item1;
                return new Tuple<string, string, string>(group.contents, value, property.contents + " = " + value);
            }
        }

        /// <summary>
        /// Ascending order on this key puts larger numeric second items first, with ties broken by
        /// text.
        /// </summary>
        internal sealed class SortKeySelector : FSharpFunc<Tuple<string, int>, Tuple<int, string>>
        {
            internal static readonly SortKeySelector Instance = new SortKeySelector();

            internal SortKeySelector()
            {
            }

            public override Tuple<int, string> Invoke(Tuple<string, int> entry)
            {
                return new Tuple<int, string>(-entry.Item2, entry.Item1);
            }
        }

        internal sealed class TextTrimmer : FSharpFunc<string, string>
        {
            internal static readonly TextTrimmer Instance = new TextTrimmer();

            internal TextTrimmer()
            {
            }

            public override string Invoke(string value)
            {
                return value.Trim();
            }
        }

        /// <summary>
        /// Every version tag becomes a Filters candidate whose value is the tag itself.
        /// </summary>
        internal sealed class VersionTagCompletionFactory : FSharpFunc<string, Tuple<string, string, string>>
        {
            internal static readonly VersionTagCompletionFactory Instance = new VersionTagCompletionFactory();

            internal VersionTagCompletionFactory()
            {
            }

            public override Tuple<string, string, string> Invoke(string tag)
            {
                return new Tuple<string, string, string>("Filters", tag, "Version List tag");
            }
        }

        internal sealed class ObjectTagsSelector : FSharpFunc<PaletteObject, FSharpList<string>>
        {
            internal static readonly ObjectTagsSelector Instance = new ObjectTagsSelector();

            internal ObjectTagsSelector()
            {
            }

            public override FSharpList<string> Invoke(PaletteObject item)
            {
                return item.objectVersionTags;
            }
        }

        internal sealed class SecondItemSelector : FSharpFunc<Tuple<string, string, string>, string>
        {
            internal static readonly SecondItemSelector Instance = new SecondItemSelector();

            internal SecondItemSelector()
            {
            }

            public override string Invoke(Tuple<string, string, string> entry)
            {
                return entry.Item2;
            }
        }

        /// <summary>
        /// Builds a Filters candidate from an object, using its name as the value and its kind's
        /// text as the description.
        /// </summary>
        internal sealed class ObjectCompletionBuilder : FSharpFunc<PaletteObject, Tuple<string, string, string>>
        {
            internal static readonly ObjectCompletionBuilder Instance = new ObjectCompletionBuilder();

            internal ObjectCompletionBuilder()
            {
            }

            public override Tuple<string, string, string> Invoke(PaletteObject item)
            {
                return new Tuple<string, string, string>("Filters", item.objectName, item.objectKind.ToString());
            }
        }
    }
}
