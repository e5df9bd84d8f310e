/*
 * Defines string-carrying token cases as subclasses of the nested token class, each handing a
 * fixed integer tag to the base constructor and storing its text in a readonly field exposed
 * through Item. The tags run contiguously from 128 to 148 across 21 cases, in the order the
 * classes are declared.
 */
namespace Vallavan.Syntax;

using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;


public static partial class Parser
{
    public partial class token
    {
        public partial class T_MODIFY : token
        {
            /// <summary>
            /// Unlike the others, this case has an internal constructor, so only code in the same
            /// assembly can create it; it passes tag 128, the first of this run.
            /// </summary>
            internal T_MODIFY(string item) : base(128) { this.item = item; }
            public string Item => item;
        }
        /// <summary>
        /// Each remaining case uses the same shape: the primary-constructor parameter initialises
        /// an internal readonly field, and the base receives the next tag. For example, T_MOD gets
        /// 129 and T_MIN gets 130.
        /// </summary>
        public class T_MOD(string item) : token(129) { internal readonly string item = item; public string Item => item; }
        public class T_MIN(string item) : token(130) { internal readonly string item = item; public string Item => item; }
        public class T_MAX(string item) : token(131) { internal readonly string item = item; public string Item => item; }
        public class T_LOOKUP(string item) : token(132) { internal readonly string item = item; public string Item => item; }
        public class T_LOCAL(string item) : token(133) { internal readonly string item = item; public string Item => item; }
        public class T_LAYOUT(string item) : token(134) { internal readonly string item = item; public string Item => item; }
        public class T_LABELS(string item) : token(135) { internal readonly string item = item; public string Item => item; }
        public class T_LABEL(string item) : token(136) { internal readonly string item = item; public string Item => item; }
        public class T_KEYS(string item) : token(137) { internal readonly string item = item; public string Item => item; }
        public class T_KEY(string item) : token(138) { internal readonly string item = item; public string Item => item; }
        /// <summary>
        /// IsToken breaks the T_ naming but keeps the sequence with tag 139, as InToken and IfToken
        /// do at 142 and 144.
        /// </summary>
        public class IsToken(string item) : token(139) { internal readonly string item = item; public string Item => item; }
        public class T_INTERNAL(string item) : token(140) { internal readonly string item = item; public string Item => item; }
        public class T_INTERFACE(string item) : token(141) { internal readonly string item = item; public string Item => item; }
        public class InToken(string item) : token(142) { internal readonly string item = item; public string Item => item; }
        public class T_IMPLEMENTS(string item) : token(143) { internal readonly string item = item; public string Item => item; }
        public class IfToken(string item) : token(144) { internal readonly string item = item; public string Item => item; }
        public class T_GROUP(string item) : token(145) { internal readonly string item = item; public string Item => item; }
        public class T_GRID(string item) : token(146) { internal readonly string item = item; public string Item => item; }
        public class T_FOREACH(string item) : token(147) { internal readonly string item = item; public string Item => item; }
        /// <summary>
        /// ForToken closes the run at tag 148.
        /// </summary>
        public class ForToken(string item) : token(148) { internal readonly string item = item; public string Item => item; }
    }
}
