/*
 * Holds one slice of the tokenId union nested in Parser: token kinds from tag 124 up to tag 149.
 * Each kind is a static property that returns a stored instance, and most kinds also have an
 * instance test that compares Tag with the same number. Code that produces a token reads the
 * static property. Code that classifies a token reads an Is property or checks Tag. The
 * CompilationMapping attribute on each static property gives FSharp.Core reflection the case
 * index, so that index must equal the number tested by the matching Is property.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

public static partial class Parser
{
    public sealed partial class tokenId : IEquatable<tokenId>, IStructuralEquatable, IComparable<tokenId>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this accessor, and DebuggerBrowsable
        /// Never hides it from variable windows. The UnionCase mapping with 124 is what FSharp.Core
        /// reflection reads to treat this property as union case 124.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 124)]
        public static tokenId TOKEN_T_MOVELAST
        {
            [DebuggerNonUserCode]
            get
            {
                // Returns the value stored in a static field instead of building a new object.
                // Every read of TOKEN_T_MOVELAST therefore yields the same reference for as long
                // as that field keeps its value.
                return _unique_TOKEN_T_MOVELAST;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_MOVELAST
        {
            [DebuggerNonUserCode]
            get
            {
                // True only when Tag is exactly 124, the index given in the CompilationMapping on
                // TOKEN_T_MOVELAST. If one of the two numbers is changed without the other,
                // reflection and this test disagree about which case an instance is.
                return Tag == 124;
            }
        }

        /// <summary>
        /// Tags rise by one per case in this file, from MOVELAST at 124 through MOVEFIRST at 125 to
        /// FIXED at 149. Case names run in descending alphabetical order over the same span, so the
        /// tag order is not alphabetical.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 125)]
        public static tokenId TOKEN_T_MOVEFIRST
        {
            [DebuggerNonUserCode]
            get
            {
                // Like the other static getters here, this reads a static field. It does no work
                // beyond the field read, so it is cheap enough to call in tight lexer or parser
                // loops.
                return _unique_TOKEN_T_MOVEFIRST;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_MOVEFIRST
        {
            [DebuggerNonUserCode]
            get
            {
                // The Is properties are instance members and the case getters are static. Reading
                // IsTOKEN_T_MOVEFIRST through a null tokenId reference throws
                // NullReferenceException, while TOKEN_T_MOVEFIRST itself needs no instance.
                return Tag == 125;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 126)]
        public static tokenId TOKEN_T_MOVEBEFORE
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_MOVEBEFORE;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_MOVEBEFORE
        {
            [DebuggerNonUserCode]
            get
            {
                // The test compares whole integers, so only one of the Is properties in this file
                // can be true for a given token. For a token whose Tag is 126,
                // IsTOKEN_T_MOVEBEFORE is true and IsTOKEN_T_MOVEAFTER, which tests 127, is false.
                return Tag == 126;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 127)]
        public static tokenId TOKEN_T_MOVEAFTER
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_MOVEAFTER;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_MOVEAFTER
        {
            [DebuggerNonUserCode]
            get
            {
                // Any Tag outside 124 to 148 makes every Is property in this file return false. An
                // instance from another slice of the union does not match any of these checks.
                return Tag == 127;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 128)]
        public static tokenId TOKEN_T_MODIFY
        {
            [DebuggerNonUserCode]
            get
            {
                // TOKEN_T_MODIFY and TOKEN_T_MOD share a name prefix but are separate cases, 128
                // and 129. Each has its own stored instance and its own Tag check, so no prefix
                // relation links them.
                return _unique_TOKEN_T_MODIFY;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_MODIFY
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 128 only. A token tagged 129 (MOD) reports false here even though the
                // names overlap.
                return Tag == 128;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 129)]
        public static tokenId TOKEN_T_MOD
        {
            [DebuggerNonUserCode]
            get
            {
                // The MOD case sits at index 129, one above MODIFY. Its stored instance is
                // returned unchanged on every read.
                return _unique_TOKEN_T_MOD;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_MOD
        {
            [DebuggerNonUserCode]
            get
            {
                // A token with Tag 129 makes this true, and IsTOKEN_T_MIN (130) and
                // IsTOKEN_T_MODIFY (128) false for the same token.
                return Tag == 129;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 130)]
        public static tokenId TOKEN_T_MIN
        {
            [DebuggerNonUserCode]
            get
            {
                // MIN is case 130 and MAX is case 131. Where values of this type are ordered,
                // those two cases are told apart only by their tags and instances, not by their
                // names.
                return _unique_TOKEN_T_MIN;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_MIN
        {
            [DebuggerNonUserCode]
            get
            {
                // Equal to 130 only. The checks next to it test 129 and 131, which are one above
                // and one below.
                return Tag == 130;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 131)]
        public static tokenId TOKEN_T_MAX
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_MAX;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_MAX
        {
            [DebuggerNonUserCode]
            get
            {
                // True for Tag 131. For example, a token tagged 131 answers true here and false to
                // IsTOKEN_T_LOOKUP, which tests 132.
                return Tag == 131;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 132)]
        public static tokenId TOKEN_T_LOOKUP
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_LOOKUP;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_LOOKUP
        {
            [DebuggerNonUserCode]
            get
            {
                // Index 132 must match the CompilationMapping number on TOKEN_T_LOOKUP above. The
                // same pairing rule applies to every case in this file.
                return Tag == 132;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 133)]
        public static tokenId TOKEN_T_LOCAL
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_LOCAL;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_LOCAL
        {
            [DebuggerNonUserCode]
            get
            {
                // Tag 133 identifies LOCAL. The check is a single integer comparison, with no
                // string or name matching.
                return Tag == 133;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 134)]
        public static tokenId TOKEN_T_LAYOUT
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_LAYOUT;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_LAYOUT
        {
            [DebuggerNonUserCode]
            get
            {
                // LAYOUT is 134. The next two cases, LABELS at 135 and LABEL at 136, again differ
                // only by a suffix in their names and by their numbers.
                return Tag == 134;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 135)]
        public static tokenId TOKEN_T_LABELS
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_LABELS;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_LABELS
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 135 only, so a LABEL token at 136 is false here. Callers must not rely
                // on IsTOKEN_T_LABELS to cover both forms.
                return Tag == 135;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 136)]
        public static tokenId TOKEN_T_LABEL
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_LABEL;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_LABEL
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for 136. To accept both LABEL and LABELS, test both properties or both
                // tag values.
                return Tag == 136;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 137)]
        public static tokenId TOKEN_T_KEYS
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_KEYS;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_KEYS
        {
            [DebuggerNonUserCode]
            get
            {
                // KEYS is 137 and KEY is 138. As with LABELS and LABEL, the plural form comes
                // first and has the lower tag.
                return Tag == 137;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 138)]
        public static tokenId TOKEN_T_KEY
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_KEY;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_KEY
        {
            [DebuggerNonUserCode]
            get
            {
                // Equal to 138 only. For Tag 137 this is false and IsTOKEN_T_KEYS is true.
                return Tag == 138;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 139)]
        public static tokenId TOKEN_T_IS
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_IS;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_IS
        {
            [DebuggerNonUserCode]
            get
            {
                // IS is 139. A token with this tag answers false to IsTOKEN_T_INTERNAL (140) and
                // IsTOKEN_T_IN (142).
                return Tag == 139;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 140)]
        public static tokenId TOKEN_T_INTERNAL
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_INTERNAL;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_INTERNAL
        {
            [DebuggerNonUserCode]
            get
            {
                // INTERNAL, INTERFACE and IN take 140, 141 and 142. All three begin with the same
                // letters but are matched only by their exact tags.
                return Tag == 140;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 141)]
        public static tokenId TOKEN_T_INTERFACE
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_INTERFACE;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_INTERFACE
        {
            [DebuggerNonUserCode]
            get
            {
                // True only when Tag is 141. An INTERNAL token at 140 or an IN token at 142 gives
                // false here.
                return Tag == 141;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 142)]
        public static tokenId TOKEN_T_IN
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_IN;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_IN
        {
            [DebuggerNonUserCode]
            get
            {
                // IN is 142. Even though the other two names start with IN, the INTERFACE and
                // INTERNAL tokens never make this true.
                return Tag == 142;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 143)]
        public static tokenId TOKEN_T_IMPLEMENTS
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_IMPLEMENTS;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_IMPLEMENTS
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 143 only. IMPLEMENTS sits between IN at 142 and IF at 144.
                return Tag == 143;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 144)]
        public static tokenId TOKEN_T_IF
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_IF;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_IF
        {
            [DebuggerNonUserCode]
            get
            {
                // IF is 144. As with every check in this file, the result depends only on Tag and
                // not on any other state in the instance.
                return Tag == 144;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 145)]
        public static tokenId TOKEN_T_GROUP
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_GROUP;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_GROUP
        {
            [DebuggerNonUserCode]
            get
            {
                // GROUP at 145 and GRID at 146 are adjacent cases, each with its own check.
                return Tag == 145;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 146)]
        public static tokenId TOKEN_T_GRID
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_GRID;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_GRID
        {
            [DebuggerNonUserCode]
            get
            {
                // Equal to 146 only. For example, a token tagged 145 is false here and true for
                // IsTOKEN_T_GROUP.
                return Tag == 146;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 147)]
        public static tokenId TOKEN_T_FOREACH
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_FOREACH;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_FOREACH
        {
            [DebuggerNonUserCode]
            get
            {
                // FOREACH is 147 and FOR is 148. The longer name has the lower tag, and neither
                // check matches the other.
                return Tag == 147;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 148)]
        public static tokenId TOKEN_T_FOR
        {
            [DebuggerNonUserCode]
            get
            {
                return _unique_TOKEN_T_FOR;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTOKEN_T_FOR
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for 148, so a FOREACH token at 147 is false here. A loop keyword test
                // that should accept both must check both properties.
                return Tag == 148;
            }
        }

        /// <summary>
        /// FIXED takes union case index 149, the highest index in this file and one above FOR.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CompilationMapping(SourceConstructFlags.UnionCase, 149)]
        public static tokenId TOKEN_T_FIXED
        {
            [DebuggerNonUserCode]
            get
            {
                // Reads the stored FIXED instance in the same way as the other case getters,
                // returning the field's current reference without allocating.
                return _unique_TOKEN_T_FIXED;
            }
        }
    }
}
