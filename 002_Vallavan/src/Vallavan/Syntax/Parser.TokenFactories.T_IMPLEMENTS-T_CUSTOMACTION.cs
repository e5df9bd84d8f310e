/*
 * Builds values of the parser's token union for the keyword cases numbered 143 through 177, and
 * lets callers test which case a token holds. Each static New method takes the token's text and
 * wraps it in a nested subclass of token, returning it typed as the base token. Each Is property
 * compares Tag with the number that the matching factory's CompilationMapping attribute gives, so
 * FSharp.Core reflection and these C# checks agree on case numbers. Nothing here keeps state: a
 * token is built by a factory, then inspected through Tag or an Is property.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;

namespace Vallavan.Syntax;

public static partial class Parser
{
    public partial class token : global::System.IEquatable<global::Vallavan.Syntax.Parser.token>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Syntax.Parser.token>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// CompilationMapping marks this as the union-case constructor for index 143, which
        /// FSharp.Core reflection reads to identify the case. The string goes to the T_IMPLEMENTS
        /// constructor unchanged, with no null or empty check in this method.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 143)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_IMPLEMENTS(string item)
            => new Vallavan.Syntax.Parser.token.T_IMPLEMENTS(item);

        /// <summary>
        /// True only when Tag is 143, the index on NewT_IMPLEMENTS. DebuggerBrowsable Never keeps
        /// this flag and its many siblings out of debugger variable views, so they do not crowd a
        /// token's display.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_IMPLEMENTS
            => Tag == 143;

        /// <summary>
        /// Case 144 is built from the nested IfToken type rather than a T_-prefixed class, so
        /// searching for a T_IF class will not find its payload type. The attribute index, not the
        /// class name, ties the value to this case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 144)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_IF(string item)
            => new Vallavan.Syntax.Parser.token.IfToken(item);

        /// <summary>
        /// A token whose Tag is 144 gives true. One tagged 145, the number on NewT_GROUP, gives
        /// false, because the test is a plain equality on a single value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_IF
            => Tag == 144;

        /// <summary>
        /// Index 145 follows 144 without a gap, and the numbers in this file rise by one per case.
        /// Inserting a case here would shift every later number in both the attributes and the Is
        /// checks.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 145)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_GROUP(string item)
            => new Vallavan.Syntax.Parser.token.T_GROUP(item);

        /// <summary>
        /// Only the equality with 145 decides the result and no other token state is read, so two
        /// T_GROUP tokens with different text both give true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_GROUP
            => Tag == 145;

        /// <summary>
        /// Wraps the given text in a T_GRID instance under case 146. Because the return type is the
        /// base token, callers need IsT_GRID or Tag to tell it apart from other cases.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 146)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_GRID(string item)
            => new Vallavan.Syntax.Parser.token.T_GRID(item);

        /// <summary>
        /// Reads Tag on every access and compares it with 146. No cached flag is kept, so the
        /// result cannot drift from the token's tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_GRID
            => Tag == 146;

        /// <summary>
        /// Case 147. The factory does nothing beyond construction, so any trimming or case folding
        /// of the keyword text is left to the caller or to the T_FOREACH constructor.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 147)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FOREACH(string item)
            => new Vallavan.Syntax.Parser.token.T_FOREACH(item);

        /// <summary>
        /// Tag 147 here and 148 for IsT_FOR keep FOREACH and FOR apart, even though one name begins
        /// with the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FOREACH
            => Tag == 147;

        /// <summary>
        /// Case 148 is built from ForToken, another payload type that drops the T_ prefix. As with
        /// IfToken, the attribute index is what links it to T_FOR.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 148)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FOR(string item)
            => new Vallavan.Syntax.Parser.token.ForToken(item);

        /// <summary>
        /// True for tag 148 only. A token made by NewT_FOREACH, numbered 147, gives false here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FOR
            => Tag == 148;

        /// <summary>
        /// Builds case 149 around the supplied string. The item is the only argument, so this
        /// factory records no position or line data.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 149)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FIXED(string item)
            => new Vallavan.Syntax.Parser.token.T_FIXED(item);

        /// <summary>
        /// Compares Tag with 149, the number on NewT_FIXED. Renumbering one without the other would
        /// make this flag report the wrong case.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FIXED
            => Tag == 149;

        /// <summary>
        /// Case 150 wraps the text in a T_FILTER instance. A new object is allocated on each call;
        /// no instance is reused.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 150)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FILTER(string item)
            => new Vallavan.Syntax.Parser.token.T_FILTER(item);

        /// <summary>
        /// True for Tag 150. DebuggerNonUserCode lets the debugger step over this property rather
        /// than into it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FILTER
            => Tag == 150;

        /// <summary>
        /// Case 151 passes the item to the T_FILEUPLOADACTION constructor and returns the result as
        /// a plain token.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 151)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FILEUPLOADACTION(string item)
            => new Vallavan.Syntax.Parser.token.T_FILEUPLOADACTION(item);

        /// <summary>
        /// Equality with 151; any other tag, including the neighbouring 150 and 152, gives false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FILEUPLOADACTION
            => Tag == 151;

        /// <summary>
        /// Cases 152 to 157 form the FIELD family: FIELDS, FIELDGROUPS, FIELDGROUP, FIELDELEMENT,
        /// FIELDATTRIBUTE and FIELD. Each has its own number, so a parser must test the exact case
        /// rather than a shared prefix.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 152)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FIELDS(string item)
            => new Vallavan.Syntax.Parser.token.T_FIELDS(item);

        /// <summary>
        /// Tag 152 only. IsT_FIELD, which tests 157, does not match a token built here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FIELDS
            => Tag == 152;

        /// <summary>
        /// Builds case 153, the plural FIELDGROUPS, from the given string.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 153)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FIELDGROUPS(string item)
            => new Vallavan.Syntax.Parser.token.T_FIELDGROUPS(item);

        /// <summary>
        /// Tag 153 means FIELDGROUPS. The singular FIELDGROUP is 154, one number higher, so the two
        /// flags never agree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FIELDGROUPS
            => Tag == 153;

        /// <summary>
        /// Case 154, the singular form, has its own T_FIELDGROUP payload type separate from the
        /// plural case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 154)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FIELDGROUP(string item)
            => new Vallavan.Syntax.Parser.token.T_FIELDGROUP(item);

        /// <summary>
        /// Compares Tag with 154 and reads nothing else.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FIELDGROUP
            => Tag == 154;

        /// <summary>
        /// Case 155 passes the item to the T_FIELDELEMENT constructor.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 155)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FIELDELEMENT(string item)
            => new Vallavan.Syntax.Parser.token.T_FIELDELEMENT(item);

        /// <summary>
        /// True only for Tag 155.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FIELDELEMENT
            => Tag == 155;

        /// <summary>
        /// Case 156 wraps the text in a T_FIELDATTRIBUTE instance.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 156)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FIELDATTRIBUTE(string item)
            => new Vallavan.Syntax.Parser.token.T_FIELDATTRIBUTE(item);

        /// <summary>
        /// Compares Tag with 156, the index on NewT_FIELDATTRIBUTE.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FIELDATTRIBUTE
            => Tag == 156;

        /// <summary>
        /// Case 157 closes the FIELD family. The shortest name takes the highest number in the
        /// group, so the order of the cases does not follow name length.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 157)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FIELD(string item)
            => new Vallavan.Syntax.Parser.token.T_FIELD(item);

        /// <summary>
        /// Tag 157 gives true. Tokens from the other FIELD factories, 152 to 156, give false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FIELD
            => Tag == 157;

        /// <summary>
        /// Case 158 accepts only a string, so the keyword's text is passed in and no bool value is
        /// given to the T_FALSE constructor.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 158)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_FALSE(string item)
            => new Vallavan.Syntax.Parser.token.T_FALSE(item);

        /// <summary>
        /// Compares Tag with 158.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_FALSE
            => Tag == 158;

        /// <summary>
        /// Case 159 wraps the text in a T_EXTENDS instance and returns it as a token.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 159)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_EXTENDS(string item)
            => new Vallavan.Syntax.Parser.token.T_EXTENDS(item);

        /// <summary>
        /// True for Tag 159 only.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_EXTENDS
            => Tag == 159;

        /// <summary>
        /// Case 160. T_EXIT and T_EXIST below differ by one letter but have separate numbers and
        /// payload types.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 160)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_EXIT(string item)
            => new Vallavan.Syntax.Parser.token.T_EXIT(item);

        /// <summary>
        /// Compares with 160. An EXIST token, numbered 161, gives false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_EXIT
            => Tag == 160;

        /// <summary>
        /// Case 161 builds a T_EXIST instance from the given text.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 161)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_EXIST(string item)
            => new Vallavan.Syntax.Parser.token.T_EXIST(item);

        /// <summary>
        /// True only for Tag 161.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_EXIST
            => Tag == 161;

        /// <summary>
        /// Case 162 wraps the text in a T_EVENT instance.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 162)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_EVENT(string item)
            => new Vallavan.Syntax.Parser.token.T_EVENT(item);

        /// <summary>
        /// Equality with 162.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_EVENT
            => Tag == 162;

        /// <summary>
        /// Case 163. ENUMEXTENSION and ENUM at 164 are separate cases, so a check for one does not
        /// match the other.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 163)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_ENUMEXTENSION(string item)
            => new Vallavan.Syntax.Parser.token.T_ENUMEXTENSION(item);

        /// <summary>
        /// True for Tag 163 only; an ENUM token tagged 164 gives false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_ENUMEXTENSION
            => Tag == 163;

        /// <summary>
        /// Case 164 passes the item to the T_ENUM constructor.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 164)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_ENUM(string item)
            => new Vallavan.Syntax.Parser.token.T_ENUM(item);

        /// <summary>
        /// Compares Tag with 164.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_ENUM
            => Tag == 164;

        /// <summary>
        /// Case 165 wraps the text in a T_ENTITLEMENT instance.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 165)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_ENTITLEMENT(string item)
            => new Vallavan.Syntax.Parser.token.T_ENTITLEMENT(item);

        /// <summary>
        /// True only for Tag 165.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_ENTITLEMENT
            => Tag == 165;

        /// <summary>
        /// Case 166 builds a T_END instance around the given string.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 166)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_END(string item)
            => new Vallavan.Syntax.Parser.token.T_END(item);

        /// <summary>
        /// Compares with 166. ELSE at 167 and ELEMENTS at 168 have their own tests.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_END
            => Tag == 166;

        /// <summary>
        /// Case 167 passes the item to the T_ELSE constructor.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 167)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_ELSE(string item)
            => new Vallavan.Syntax.Parser.token.T_ELSE(item);

        /// <summary>
        /// True for Tag 167 only.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_ELSE
            => Tag == 167;

        /// <summary>
        /// Case 168 wraps the text in a T_ELEMENTS instance.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 168)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_ELEMENTS(string item)
            => new Vallavan.Syntax.Parser.token.T_ELEMENTS(item);

        /// <summary>
        /// Equality with 168.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_ELEMENTS
            => Tag == 168;

        /// <summary>
        /// Case 169 builds a T_DOWNTO instance from the given text.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 169)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_DOWNTO(string item)
            => new Vallavan.Syntax.Parser.token.T_DOWNTO(item);

        /// <summary>
        /// Compares Tag with 169. A DO token, numbered 171, gives false even though its name begins
        /// DOWNTO's.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_DOWNTO
            => Tag == 169;

        /// <summary>
        /// Case 170 wraps the item in a T_DOTNET instance.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 170)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_DOTNET(string item)
            => new Vallavan.Syntax.Parser.token.T_DOTNET(item);

        /// <summary>
        /// True only for Tag 170.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_DOTNET
            => Tag == 170;

        /// <summary>
        /// Case 171 is built from DoToken, the third payload type here without the T_ prefix, after
        /// IfToken and ForToken.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 171)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_DO(string item)
            => new Vallavan.Syntax.Parser.token.DoToken(item);

        /// <summary>
        /// Compares Tag with 171, the index in NewT_DO's attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_DO
            => Tag == 171;

        /// <summary>
        /// Case 172 passes the item to the T_DIV constructor.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 172)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_DIV(string item)
            => new Vallavan.Syntax.Parser.token.T_DIV(item);

        /// <summary>
        /// True for Tag 172 only.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_DIV
            => Tag == 172;

        /// <summary>
        /// Case 173 wraps the text in a T_DESCENDING instance.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 173)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_DESCENDING(string item)
            => new Vallavan.Syntax.Parser.token.T_DESCENDING(item);

        /// <summary>
        /// Equality with 173.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_DESCENDING
            => Tag == 173;

        /// <summary>
        /// Case 174 builds a T_DATASET instance. DATAITEM at 175 is a separate case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 174)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_DATASET(string item)
            => new Vallavan.Syntax.Parser.token.T_DATASET(item);

        /// <summary>
        /// Compares Tag with 174; a DATAITEM token gives false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_DATASET
            => Tag == 174;

        /// <summary>
        /// Case 175 wraps the given string in a T_DATAITEM instance.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 175)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_DATAITEM(string item)
            => new Vallavan.Syntax.Parser.token.T_DATAITEM(item);

        /// <summary>
        /// True only for Tag 175.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_DATAITEM
            => Tag == 175;

        /// <summary>
        /// Case 176 passes the item to the T_CUSTOMIZES constructor.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 176)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_CUSTOMIZES(string item)
            => new Vallavan.Syntax.Parser.token.T_CUSTOMIZES(item);

        /// <summary>
        /// Compares Tag with 176. CUSTOMACTION, created below, carries 177.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsT_CUSTOMIZES
            => Tag == 176;

        /// <summary>
        /// Case 177 is the highest index built here. It wraps the item in a T_CUSTOMACTION instance
        /// in the same way as every other factory in this file.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 177)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Syntax.Parser.token NewT_CUSTOMACTION(string item)
            => new Vallavan.Syntax.Parser.token.T_CUSTOMACTION(item);
    }
}
