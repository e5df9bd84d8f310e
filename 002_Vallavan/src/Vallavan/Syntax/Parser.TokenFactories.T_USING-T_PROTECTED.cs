/*
 * Defines union cases 74 through 108 of the token type, each as a static factory paired with a
 * Tag-based test. A factory takes the case's string payload and returns a new instance of that
 * case's nested class, typed as the base token, so callers can build tokens without naming the
 * subclasses. A test reads the shared Tag and compares it with the case's number, which must match
 * the number in that case's CompilationMapping attribute. Case names run in reverse alphabetical
 * order while the tag numbers rise by one per case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

public static partial class Parser
{
    public partial class token : IEquatable<token>, IStructuralEquatable, IComparable<token>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// CompilationMapping with the UnionCase flag and 74 tells F#-aware tooling and reflection
        /// that this factory builds union case 74. That number must match the one IsT_USING
        /// compares against, or reflection and the test would disagree about which case an instance
        /// is.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 74)]
        [DebuggerNonUserCode]
        public static token NewT_USING(string item) => new T_USING(item);
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this getter. DebuggerBrowsable Never
        /// hides it from variable windows, so inspecting a token does not list every Is property.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_USING => Tag == 74;

        /// <summary>
        /// Tag numbers here rise by one per declared case. A new case needs a number no other case
        /// uses, and both its attribute and its Is test must carry that number.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 75)]
        [DebuggerNonUserCode]
        public static token NewT_USERCONTROL(string item) => new T_USERCONTROL(item);
        /// <summary>
        /// A plain integer comparison with no runtime type check, so it is true for any token whose
        /// Tag is 75.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_USERCONTROL => Tag == 75;

        /// <summary>
        /// The payload string goes straight to the constructor; nothing is checked here. Any
        /// handling of null or empty text happens in T_UPPERLIMIT, if anywhere.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 76)]
        [DebuggerNonUserCode]
        public static token NewT_UPPERLIMIT(string item) => new T_UPPERLIMIT(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_UPPERLIMIT => Tag == 76;

        /// <summary>
        /// Example: NewT_UNTIL("until") returns a value whose static type is token, so callers go
        /// through tests like IsT_UNTIL rather than casts. That test yields true exactly when the
        /// instance's Tag is 77, the same number as this attribute.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 77)]
        [DebuggerNonUserCode]
        public static token NewT_UNTIL(string item) => new T_UNTIL(item);
        /// <summary>
        /// Each call re-reads Tag; nothing is cached per instance.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_UNTIL => Tag == 77;

        /// <summary>
        /// The return type is the base token, not T_TYPE, so all factories can feed the same
        /// token-typed code.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 78)]
        [DebuggerNonUserCode]
        public static token NewT_TYPE(string item) => new T_TYPE(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TYPE => Tag == 78;

        /// <summary>
        /// Case 79 follows the same pattern: the factory builds T_TRUE and IsT_TRUE compares Tag
        /// with 79.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 79)]
        [DebuggerNonUserCode]
        public static token NewT_TRUE(string item) => new T_TRUE(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TRUE => Tag == 79;

        /// <summary>
        /// A new object is allocated on every call, so two tokens made from equal strings are
        /// separate instances.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 80)]
        [DebuggerNonUserCode]
        public static token NewT_TRIGGER(string item) => new T_TRIGGER(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TRIGGER => Tag == 80;

        /// <summary>
        /// This factory builds ToToken rather than a class named after the case. The attribute
        /// still maps it to case 81, and IsT_TO tests 81, so ToToken's Tag must be 81 for the test
        /// to recognise it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 81)]
        [DebuggerNonUserCode]
        public static token NewT_TO(string item) => new ToToken(item);
        /// <summary>
        /// This test only compares Tag, so it does not depend on the instance's class name being
        /// T_TO.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TO => Tag == 81;

        [CompilationMapping(SourceConstructFlags.UnionCase, 82)]
        [DebuggerNonUserCode]
        public static token NewT_THEN(string item) => new T_THEN(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_THEN => Tag == 82;

        /// <summary>
        /// Cases 83 through 85 are adjacent numbers for three cases whose names share a prefix.
        /// Their Is tests must each keep their own number, or one case would answer true for
        /// another.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 83)]
        [DebuggerNonUserCode]
        public static token NewT_TEXTELEMENT(string item) => new T_TEXTELEMENT(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TEXTELEMENT => Tag == 83;

        [CompilationMapping(SourceConstructFlags.UnionCase, 84)]
        [DebuggerNonUserCode]
        public static token NewT_TEXTCONST(string item) => new T_TEXTCONST(item);
        /// <summary>
        /// Compares Tag with 84, the value in the preceding attribute.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TEXTCONST => Tag == 84;

        [CompilationMapping(SourceConstructFlags.UnionCase, 85)]
        [DebuggerNonUserCode]
        public static token NewT_TEXTATTRIBUTE(string item) => new T_TEXTATTRIBUTE(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TEXTATTRIBUTE => Tag == 85;

        /// <summary>
        /// Case 86 pairs with IsT_TESTREQUESTPAGE below; changing either number alone breaks the
        /// match between them.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 86)]
        [DebuggerNonUserCode]
        public static token NewT_TESTREQUESTPAGE(string item) => new T_TESTREQUESTPAGE(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TESTREQUESTPAGE => Tag == 86;

        [CompilationMapping(SourceConstructFlags.UnionCase, 87)]
        [DebuggerNonUserCode]
        public static token NewT_TESTPAGE(string item) => new T_TESTPAGE(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TESTPAGE => Tag == 87;

        [CompilationMapping(SourceConstructFlags.UnionCase, 88)]
        [DebuggerNonUserCode]
        public static token NewT_TEMPORARY(string item) => new T_TEMPORARY(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TEMPORARY => Tag == 88;

        /// <summary>
        /// Cases 89 through 92 are consecutive numbers. Renumbering one means updating both its
        /// attribute and its Is test.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 89)]
        [DebuggerNonUserCode]
        public static token NewT_TABLEEXTENSION(string item) => new T_TABLEEXTENSION(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TABLEEXTENSION => Tag == 89;

        [CompilationMapping(SourceConstructFlags.UnionCase, 90)]
        [DebuggerNonUserCode]
        public static token NewT_TABLEELEMENT(string item) => new T_TABLEELEMENT(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TABLEELEMENT => Tag == 90;

        [CompilationMapping(SourceConstructFlags.UnionCase, 91)]
        [DebuggerNonUserCode]
        public static token NewT_TABLEDATA(string item) => new T_TABLEDATA(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TABLEDATA => Tag == 91;

        [CompilationMapping(SourceConstructFlags.UnionCase, 92)]
        [DebuggerNonUserCode]
        public static token NewT_TABLE(string item) => new T_TABLE(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_TABLE => Tag == 92;

        /// <summary>
        /// Case 93; its factory wraps the string in T_SYSTEMPART and returns it as token.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 93)]
        [DebuggerNonUserCode]
        public static token NewT_SYSTEMPART(string item) => new T_SYSTEMPART(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_SYSTEMPART => Tag == 93;

        [CompilationMapping(SourceConstructFlags.UnionCase, 94)]
        [DebuggerNonUserCode]
        public static token NewT_SYSTEMACTION(string item) => new T_SYSTEMACTION(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_SYSTEMACTION => Tag == 94;

        /// <summary>
        /// Case 95; IsT_SYSTEM tests Tag against 95 only, so tokens built by NewT_SYSTEMPART or
        /// NewT_SYSTEMACTION, numbered 93 and 94, are not matched by it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 95)]
        [DebuggerNonUserCode]
        public static token NewT_SYSTEM(string item) => new T_SYSTEM(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_SYSTEM => Tag == 95;

        [CompilationMapping(SourceConstructFlags.UnionCase, 96)]
        [DebuggerNonUserCode]
        public static token NewT_SUM(string item) => new T_SUM(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_SUM => Tag == 96;

        [CompilationMapping(SourceConstructFlags.UnionCase, 97)]
        [DebuggerNonUserCode]
        public static token NewT_SORTING(string item) => new T_SORTING(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_SORTING => Tag == 97;

        [CompilationMapping(SourceConstructFlags.UnionCase, 98)]
        [DebuggerNonUserCode]
        public static token NewT_SEPARATOR(string item) => new T_SEPARATOR(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_SEPARATOR => Tag == 98;

        /// <summary>
        /// Case 99 is the last two-digit tag here; numbering continues at 100 with the next case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 99)]
        [DebuggerNonUserCode]
        public static token NewT_SCHEMA(string item) => new T_SCHEMA(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_SCHEMA => Tag == 99;

        /// <summary>
        /// Case 100. Attribute and test both use 100, like every earlier pair in this file.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 100)]
        [DebuggerNonUserCode]
        public static token NewT_REQUESTPAGE(string item) => new T_REQUESTPAGE(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_REQUESTPAGE => Tag == 100;

        [CompilationMapping(SourceConstructFlags.UnionCase, 101)]
        [DebuggerNonUserCode]
        public static token NewT_REPORTEXTENSION(string item) => new T_REPORTEXTENSION(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_REPORTEXTENSION => Tag == 101;

        [CompilationMapping(SourceConstructFlags.UnionCase, 102)]
        [DebuggerNonUserCode]
        public static token NewT_REPORT(string item) => new T_REPORT(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_REPORT => Tag == 102;

        /// <summary>
        /// Case 103 and case 104 below have similar names but different numbers. IsT_REPEATER and
        /// IsT_REPEAT each compare Tag with only their own value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 103)]
        [DebuggerNonUserCode]
        public static token NewT_REPEATER(string item) => new T_REPEATER(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_REPEATER => Tag == 103;

        [CompilationMapping(SourceConstructFlags.UnionCase, 104)]
        [DebuggerNonUserCode]
        public static token NewT_REPEAT(string item) => new T_REPEAT(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_REPEAT => Tag == 104;

        [CompilationMapping(SourceConstructFlags.UnionCase, 105)]
        [DebuggerNonUserCode]
        public static token NewT_RENDERING(string item) => new T_RENDERING(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_RENDERING => Tag == 105;

        /// <summary>
        /// Case 106; the factory constructs T_RECORD from the given string.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 106)]
        [DebuggerNonUserCode]
        public static token NewT_RECORD(string item) => new T_RECORD(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_RECORD => Tag == 106;

        /// <summary>
        /// Case 107; IsT_QUERY below compares Tag with 107.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 107)]
        [DebuggerNonUserCode]
        public static token NewT_QUERY(string item) => new T_QUERY(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsT_QUERY => Tag == 107;

        /// <summary>
        /// Case 108 is the highest number in this file. Its factory builds T_PROTECTED and returns
        /// it as token.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 108)]
        [DebuggerNonUserCode]
        public static token NewT_PROTECTED(string item) => new T_PROTECTED(item);
    }
}
