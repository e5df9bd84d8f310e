/*
 * Supplies one slice of the token type: for each keyword case, a static factory that wraps a
 * string in that case's object, and a boolean property that names the case by comparing the shared
 * Tag with a fixed integer. The numbers tested here run without gaps from 108 to 142. They follow
 * the case names in descending alphabetical order, from PROTECTED down to IN. A caller builds
 * tokens through the New methods, receives them typed only as token, and later tells cases apart
 * through the Is properties or by reading Tag directly.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        public partial class token : IEquatable<token>, IStructuralEquatable, IComparable<token>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag 108 is the lowest number in this slice, and each later property adds one, so
            /// PROFILEEXTENSION is 109 and IN is 142; inserting a case in the middle would shift
            /// every literal below it.
            /// </summary>
            public bool IsT_PROTECTED
            {
                get
                {
                    // The test is exact integer equality, so the property reads nothing but Tag
                    // and never inspects any stored text.
                    return Tag == 108;
                }
            }

            /// <summary>
            /// The result is typed as the base token, so the caller loses the concrete case and
            /// must use Tag or an Is property to recover it; the string argument goes unchanged to
            /// the case constructor.
            /// </summary>
            public static token NewT_PROFILEEXTENSION(string item)
            {
                return new T_PROFILEEXTENSION(item);
            }

            public bool IsT_PROFILEEXTENSION
            {
                get
                {
                    return Tag == 109;
                }
            }

            public static token NewT_PROFILE(string item)
            {
                return new T_PROFILE(item);
            }

            /// <summary>
            /// PROFILE and PROFILEEXTENSION are separate cases, tags 110 and 109, so a token made
            /// by NewT_PROFILEEXTENSION answers false here: matching is by number, not by any
            /// prefix of the name.
            /// </summary>
            public bool IsT_PROFILE
            {
                get
                {
                    return Tag == 110;
                }
            }

            public static token NewT_PROCEDURE(string item)
            {
                return new T_PROCEDURE(item);
            }

            public bool IsT_PROCEDURE
            {
                get
                {
                    return Tag == 111;
                }
            }

            /// <summary>
            /// Each factory allocates a fresh object per call, so two tokens built from equal
            /// strings are still distinct instances.
            /// </summary>
            public static token NewT_PERMISSIONSETEXTENSION(string item)
            {
                return new T_PERMISSIONSETEXTENSION(item);
            }

            public bool IsT_PERMISSIONSETEXTENSION
            {
                get
                {
                    return Tag == 112;
                }
            }

            public static token NewT_PERMISSIONSET(string item)
            {
                return new T_PERMISSIONSET(item);
            }

            /// <summary>
            /// PERMISSIONSET (113) and PERMISSIONSETEXTENSION (112) differ by one, so a wrong
            /// literal here would silently report the neighbouring keyword rather than fail.
            /// </summary>
            public bool IsT_PERMISSIONSET
            {
                get
                {
                    return Tag == 113;
                }
            }

            public static token NewT_PART(string item)
            {
                return new T_PART(item);
            }

            public bool IsT_PART
            {
                get
                {
                    return Tag == 114;
                }
            }

            public static token NewT_PAGEEXTENSION(string item)
            {
                return new T_PAGEEXTENSION(item);
            }

            public bool IsT_PAGEEXTENSION
            {
                get
                {
                    return Tag == 115;
                }
            }

            public static token NewT_PAGECUSTOMIZATION(string item)
            {
                return new T_PAGECUSTOMIZATION(item);
            }

            public bool IsT_PAGECUSTOMIZATION
            {
                get
                {
                    return Tag == 116;
                }
            }

            public static token NewT_PAGE(string item)
            {
                return new T_PAGE(item);
            }

            /// <summary>
            /// PAGE, PAGECUSTOMIZATION and PAGEEXTENSION are three distinct cases with tags 117,
            /// 116 and 115, and only a token whose Tag is exactly 117 satisfies this check.
            /// </summary>
            public bool IsT_PAGE
            {
                get
                {
                    return Tag == 117;
                }
            }

            public static token NewT_ORDER(string item)
            {
                return new T_ORDER(item);
            }

            public bool IsT_ORDER
            {
                get
                {
                    return Tag == 118;
                }
            }

            public static token NewT_OR(string item)
            {
                return new T_OR(item);
            }

            /// <summary>
            /// The property name drops the T_ prefix that its factory keeps, so a search for IsT_OR
            /// finds nothing; the case it identifies still sits at tag 119, between ORDER at 118
            /// and OPTION at 120.
            /// </summary>
            public bool IsOr
            {
                get
                {
                    return Tag == 119;
                }
            }

            public static token NewT_OPTION(string item)
            {
                return new T_OPTION(item);
            }

            public bool IsT_OPTION
            {
                get
                {
                    return Tag == 120;
                }
            }

            public static token NewT_OF(string item)
            {
                return new T_OF(item);
            }

            /// <summary>
            /// Like IsOr, this property omits the T_ prefix, and it answers for tag 121, between
            /// OPTION at 120 and NOT at 122.
            /// </summary>
            public bool IsOf
            {
                get
                {
                    return Tag == 121;
                }
            }

            public static token NewT_NOT(string item)
            {
                return new T_NOT(item);
            }

            public bool IsT_NOT
            {
                get
                {
                    return Tag == 122;
                }
            }

            public static token NewT_NAMESPACE(string item)
            {
                return new T_NAMESPACE(item);
            }

            public bool IsT_NAMESPACE
            {
                get
                {
                    return Tag == 123;
                }
            }

            public static token NewT_MOVELAST(string item)
            {
                return new T_MOVELAST(item);
            }

            /// <summary>
            /// The four MOVE cases take consecutive tags in reverse name order: MOVELAST 124,
            /// MOVEFIRST 125, MOVEBEFORE 126, MOVEAFTER 127.
            /// </summary>
            public bool IsT_MOVELAST
            {
                get
                {
                    return Tag == 124;
                }
            }

            public static token NewT_MOVEFIRST(string item)
            {
                return new T_MOVEFIRST(item);
            }

            public bool IsT_MOVEFIRST
            {
                get
                {
                    return Tag == 125;
                }
            }

            public static token NewT_MOVEBEFORE(string item)
            {
                return new T_MOVEBEFORE(item);
            }

            public bool IsT_MOVEBEFORE
            {
                get
                {
                    return Tag == 126;
                }
            }

            public static token NewT_MOVEAFTER(string item)
            {
                return new T_MOVEAFTER(item);
            }

            public bool IsT_MOVEAFTER
            {
                get
                {
                    return Tag == 127;
                }
            }

            public static token NewT_MODIFY(string item)
            {
                return new T_MODIFY(item);
            }

            public bool IsT_MODIFY
            {
                get
                {
                    return Tag == 128;
                }
            }

            public static token NewT_MOD(string item)
            {
                return new T_MOD(item);
            }

            /// <summary>
            /// MOD (129) and MODIFY (128) share a prefix but are told apart only by these two
            /// literals, so each property must keep its own number.
            /// </summary>
            public bool IsT_MOD
            {
                get
                {
                    return Tag == 129;
                }
            }

            public static token NewT_MIN(string item)
            {
                return new T_MIN(item);
            }

            public bool IsT_MIN
            {
                get
                {
                    return Tag == 130;
                }
            }

            public static token NewT_MAX(string item)
            {
                return new T_MAX(item);
            }

            public bool IsT_MAX
            {
                get
                {
                    return Tag == 131;
                }
            }

            public static token NewT_LOOKUP(string item)
            {
                return new T_LOOKUP(item);
            }

            public bool IsT_LOOKUP
            {
                get
                {
                    // Any token whose Tag is not 132 yields false here, including tokens from
                    // cases outside this slice; no property here throws for an unexpected tag.
                    return Tag == 132;
                }
            }

            public static token NewT_LOCAL(string item)
            {
                return new T_LOCAL(item);
            }

            public bool IsT_LOCAL
            {
                get
                {
                    return Tag == 133;
                }
            }

            public static token NewT_LAYOUT(string item)
            {
                return new T_LAYOUT(item);
            }

            public bool IsT_LAYOUT
            {
                get
                {
                    return Tag == 134;
                }
            }

            public static token NewT_LABELS(string item)
            {
                return new T_LABELS(item);
            }

            public bool IsT_LABELS
            {
                get
                {
                    // LABELS (135) and LABEL (136) are distinct cases, so a check for either
                    // spelling needs both properties or a test of Tag against both numbers.
                    return Tag == 135;
                }
            }

            public static token NewT_LABEL(string item)
            {
                return new T_LABEL(item);
            }

            public bool IsT_LABEL
            {
                get
                {
                    return Tag == 136;
                }
            }

            public static token NewT_KEYS(string item)
            {
                return new T_KEYS(item);
            }

            public bool IsT_KEYS
            {
                get
                {
                    return Tag == 137;
                }
            }

            public static token NewT_KEY(string item)
            {
                return new T_KEY(item);
            }

            public bool IsT_KEY
            {
                get
                {
                    return Tag == 138;
                }
            }

            /// <summary>
            /// Unlike most factories in this slice, this one constructs IsToken rather than a class
            /// named after the case; the property below still tests tag 139.
            /// </summary>
            public static token NewT_IS(string item)
            {
                return new IsToken(item);
            }

            /// <summary>
            /// The property name keeps no T_ prefix, which yields the doubled IsIs, and it is true
            /// only for Tag 139.
            /// </summary>
            public bool IsIs
            {
                get
                {
                    return Tag == 139;
                }
            }

            public static token NewT_INTERNAL(string item)
            {
                return new T_INTERNAL(item);
            }

            public bool IsT_INTERNAL
            {
                get
                {
                    return Tag == 140;
                }
            }

            public static token NewT_INTERFACE(string item)
            {
                return new T_INTERFACE(item);
            }

            public bool IsT_INTERFACE
            {
                get
                {
                    return Tag == 141;
                }
            }

            /// <summary>
            /// This factory also constructs a differently named class, InToken, and returns it as a
            /// plain token.
            /// </summary>
            public static token NewT_IN(string item)
            {
                return new InToken(item);
            }

            public bool IsIn
            {
                get
                {
                    // At 142, IN carries the highest number tested here, one above INTERFACE at
                    // 141.
                    return Tag == 142;
                }
            }
        }
    }
}
