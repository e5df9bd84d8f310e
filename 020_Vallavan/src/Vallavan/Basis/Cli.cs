/*
 * Defines a closed set of log instructions and a record for named values that one of them carries.
 * LogInstr is a tagged union: each instance stores an integer tag from 0 to 8. Text and Var are
 * nested subclasses that each add one payload, and the seven layout cases are shared instances
 * handed out by static properties. LogVar pairs an identifier and a boxed value with an optional
 * operator character, and its static helpers build a LogVar and wrap it straight into a Var
 * instruction. Both types print themselves through F# structured formatting.
 */
using System;

namespace Vallavan.Basis
{
    /// <summary>
    /// Auto layout lets the runtime order the fields. The sum-type mapping attribute makes F#
    /// reflection and %A printing treat the class as a union. NoEquality and NoComparison stop F#
    /// code from using = or compare on it, and since Equals is not overridden, C# callers get
    /// reference equality.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Auto,
        CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [Microsoft.FSharp.Core.NoComparisonAttribute]
    [Microsoft.FSharp.Core.NoEqualityAttribute]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(
        Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public class LogInstr
    {
        /// <summary>
        /// Holds the case number: 0 Text, 1 Var, 2 Newline, 3 EnsureNewline, 4 Space, 5 Indent, 6
        /// Tab, 7 Unindent, 8 Noindent. It is set once in the constructor, and every Is* property
        /// and Tag read it, so each subclass must pass its matching number to base.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Holds one shared instance per payload-free case, created when the type is first
        /// initialised. The static properties below return these, so every Newline obtained through
        /// its property is the same object and no allocation happens per use.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LogInstr _unique_Newline = new LogInstr(2);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LogInstr _unique_EnsureNewline = new LogInstr(3);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LogInstr _unique_Space = new LogInstr(4);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LogInstr _unique_Indent = new LogInstr(5);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LogInstr _unique_Tab = new LogInstr(6);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LogInstr _unique_Unindent = new LogInstr(7);

        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly LogInstr
            _unique_Noindent = new LogInstr(8);

        /// <summary>
        /// The constructor is internal, so outside the assembly instances come only from NewText,
        /// NewVar and the static case properties. DynamicDependency keeps the listed members of
        /// LogInstr when the app is trimmed, so reflection over them, as %A printing does, still
        /// finds them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes
                .NonPublicProperties, typeof(global::Vallavan.Basis.LogInstr))]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LogInstr(int _tag)
        {
            // There is no range check, so a tag outside 0 to 8 would make every Is* property
            // false.
            this._tag = _tag;
        }

        /// <summary>
        /// Creates the Text case, tag 0. The string is stored as given, so a null or empty string
        /// is not rejected here.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(
            Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static LogInstr NewText(string item)
        {
            return new global::Vallavan.Basis.LogInstr.Text(item);
        }

        /// <summary>
        /// True only for tag 0. To read the string, callers must still cast to LogInstr.Text and
        /// use Item.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsText
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (0)); }
        }

        /// <summary>
        /// Wraps a LogVar in the Var case, tag 1. LogVar is a struct, so the instruction holds its
        /// own copy and later changes to the caller's variable do not reach it.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(
            Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static LogInstr NewVar(LogVar item)
        {
            return new global::Vallavan.Basis.LogInstr.Var(item);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsVar
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (1)); }
        }

        /// <summary>
        /// Returns the cached tag-2 instance. The mapping attribute on the getter gives F# the case
        /// index 2, which must stay equal to the tag passed to the constructor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public static LogInstr Newline
        {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return global::Vallavan.Basis.LogInstr._unique_Newline; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNewline
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (2)); }
        }

        /// <summary>
        /// Tag 3. EnsureNewline and Newline are separate cases here; this type only records which
        /// one was chosen and does nothing with either.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public static LogInstr EnsureNewline
        {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return global::Vallavan.Basis.LogInstr._unique_EnsureNewline; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEnsureNewline
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (3)); }
        }

        /// <summary>
        /// Tag 4, returned as the shared instance like the other payload-free cases.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public static LogInstr Space
        {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return global::Vallavan.Basis.LogInstr._unique_Space; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSpace
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (4)); }
        }

        /// <summary>
        /// Tag 5. LogInstr keeps no depth or pairing count, so nothing here checks that Indent and
        /// Unindent (tag 7) are balanced in a sequence.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public static LogInstr Indent
        {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return global::Vallavan.Basis.LogInstr._unique_Indent; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsIndent
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (5)); }
        }

        /// <summary>
        /// Tag 6, a case separate from Space and Indent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public static LogInstr Tab
        {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return global::Vallavan.Basis.LogInstr._unique_Tab; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsTab
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (6)); }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public static LogInstr Unindent
        {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return global::Vallavan.Basis.LogInstr._unique_Unindent; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsUnindent
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (7)); }
        }

        /// <summary>
        /// The last case, tag 8. Adding a case after it needs a new tag, a new cached instance, a
        /// new Is* property and a matching index in the mapping attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public static LogInstr Noindent
        {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return global::Vallavan.Basis.LogInstr._unique_Noindent; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNoindent
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return ((this._tag) == (8)); }
        }

        /// <summary>
        /// Exposes the raw case number so callers can switch on an integer instead of testing each
        /// Is* property. The values are the ones listed at _tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag; }
        }

        /// <summary>
        /// Called through the DebuggerDisplay attribute on this class and on Text and Var. It
        /// builds an F# printf formatter from its own format string, which differs from the one
        /// ToString uses, and applies it to this instance.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal object __DebugDisplay()
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators
                .PrintFormatToString(
                    new
                        Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc
                        < global::Vallavan.Basis.LogInstr, string
                        >, Microsoft.FSharp.Core.Unit, string, string, string>(
                        "%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the case with F# %A structured printing, so the output names the case and shows
        /// its payload. For example, NewText("ok") prints as the case name Text followed by the
        /// quoted string.
        /// </summary>
        public override string ToString()
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators
                .PrintFormatToString(
                    new
                        Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc
                        < global::Vallavan.Basis.LogInstr, string
                        >, Microsoft.FSharp.Core.Unit, string, string,
                        global::Vallavan.Basis.LogInstr>(
                        "%+A")).Invoke(this);
        }

        /// <summary>
        /// The subclass for case 0. It passes 0 to the base constructor so IsText and Tag agree
        /// with its runtime type. The type proxy lets a debugger show Item in place of the hidden
        /// field.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(TextDebugProxy))]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class Text : LogInstr
        {
            [System.Diagnostics.DebuggerBrowsable(
                System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string item;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes
                    .NonPublicProperties,
                typeof(global::Vallavan.Basis.LogInstr))]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal Text(string item) : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// The mapping attribute marks this as field 0 of case 0, which F# reflection uses to
            /// read the payload back out.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public string Item
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return item; }
            }
        }

        /// <summary>
        /// The subclass for case 1. It follows the same pattern as Text, calling base(1) and
        /// carrying a LogVar payload.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(VarDebugProxy))]
        [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class Var : LogInstr
        {
            /// <summary>
            /// Stored by value, so reading Item returns a copy of the struct, not a reference into
            /// this instance.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(
                System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Vallavan.Basis.LogVar item;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes
                    .NonPublicProperties,
                typeof(global::Vallavan.Basis.LogInstr))]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal Var(global::Vallavan.Basis.LogVar item) : base(1)
            {
                this.item = item;
            }

            /// <summary>
            /// Marked as field 0 of case 1 for F# reflection and printing.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Vallavan.Basis.LogVar Item
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return item; }
            }
        }

        /// <summary>
        /// Shown by the debugger in place of a Text. It keeps the instance and re-exposes its
        /// string by reading the internal field directly.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class TextDebugProxy
        {
            [System.Diagnostics.DebuggerBrowsable(
                System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.Basis.LogInstr.Text _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes
                    .NonPublicProperties,
                typeof(global::Vallavan.Basis.LogInstr))]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public TextDebugProxy(global::Vallavan.Basis.LogInstr.Text obj)
            {
                _obj = obj;
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public string Item
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// The debugger counterpart for Var. It wraps the instance and exposes the stored LogVar
        /// through Item.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class VarDebugProxy
        {
            [System.Diagnostics.DebuggerBrowsable(
                System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.Basis.LogInstr.Var _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes
                    .NonPublicProperties,
                typeof(global::Vallavan.Basis.LogInstr))]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public VarDebugProxy(global::Vallavan.Basis.LogInstr.Var obj)
            {
                _obj = obj;
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(
                Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Vallavan.Basis.LogVar Item
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _obj.item; }
            }
        }
    }

    /// <summary>
    /// A struct record that F# treats as having no structural equality or comparison. Its fields
    /// are internal and not readonly but are written here only by the constructor. The properties
    /// are readonly members, so reading them on a readonly copy needs no defensive copy.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.NoComparisonAttribute]
    [Microsoft.FSharp.Core.NoEqualityAttribute]
    [Microsoft.FSharp.Core.StructAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(
        Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public struct LogVar
    {
        /// <summary>
        /// The name the value is reported under. Nothing checks it for null or empty.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string identifier;

        /// <summary>
        /// Stored as object, so value-type arguments are boxed on entry. Null is accepted.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        internal object payload;

        /// <summary>
        /// ValueNone when built by Of. Otherwise it holds the one relation character set by Eq, Gt,
        /// Lt, GtEq or LtEq, though the public constructor accepts any char.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(
            System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Microsoft.FSharp.Core.FSharpValueOption<char> operatorChar;

        /// <summary>
        /// The parameter names differ from the property names (id and Id, value and Value, op and
        /// Op), so named-argument calls must use the parameter names. A default(LogVar) skips this
        /// constructor and has null Id and Value.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes
                .NonPublicProperties, typeof(global::Vallavan.Basis.LogVar))]
        public LogVar(
            string id,
            object value,
            Microsoft.FSharp.Core.FSharpValueOption<char> op)
        {
            identifier = id;
            payload = value;
            operatorChar = op;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(
            Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public readonly string Id
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return identifier; }
        }

        /// <summary>
        /// Returns the boxed value as stored. Callers must cast or pattern-match to use its type.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(
            Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public readonly object Value
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return payload; }
        }

        /// <summary>
        /// The single operator character, if any. Callers must test for ValueSome before reading
        /// it.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(
            Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public readonly Microsoft.FSharp.Core.FSharpValueOption<char> Op
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return operatorChar; }
        }

        /// <summary>
        /// Prints the record with %A, listing its fields by their property names Id, Value and Op.
        /// </summary>
        public override string ToString()
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators
                .PrintFormatToString(
                    new
                        Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc
                        < global::Vallavan.Basis.LogVar, string
                        >, Microsoft.FSharp.Core.Unit, string, string,
                        global::Vallavan.Basis.LogVar>(
                        "%+A")).Invoke(this);
        }

        /// <summary>
        /// Builds a Var instruction with no operator. For example, Of("count", 3) boxes 3 and
        /// yields a LogInstr whose Tag is 1 and whose LogVar has Op equal to ValueNone.
        /// </summary>
        public static global::Vallavan.Basis.LogInstr Of(
            string id,
            object value)
        {
            return global::Vallavan.Basis.LogInstr.NewVar(
                new LogVar(
                    id,
                    value,
                    Microsoft.FSharp.Core.FSharpValueOption<char>.ValueNone));
        }

        /// <summary>
        /// Works like Of but sets Op to '='. For example, Eq("count", 3) gives Id "count", Value a
        /// boxed int 3 and Op ValueSome('=').
        /// </summary>
        public static global::Vallavan.Basis.LogInstr Eq(
            string id,
            object value)
        {
            return global::Vallavan.Basis.LogInstr.NewVar(
                new LogVar(
                    id,
                    value,
                    Microsoft.FSharp.Core.FSharpValueOption<char>.NewValueSome(
                        '=')));
        }

        /// <summary>
        /// Works like Eq but with '&gt;' as the operator, for example Gt("retries", 5).
        /// </summary>
        public static global::Vallavan.Basis.LogInstr Gt(
            string id,
            object value)
        {
            return global::Vallavan.Basis.LogInstr.NewVar(
                new LogVar(
                    id,
                    value,
                    Microsoft.FSharp.Core.FSharpValueOption<char>.NewValueSome(
                        '>')));
        }

        /// <summary>
        /// Works like Eq but with '&lt;' as the operator.
        /// </summary>
        public static global::Vallavan.Basis.LogInstr Lt(
            string id,
            object value)
        {
            return global::Vallavan.Basis.LogInstr.NewVar(
                new LogVar(
                    id,
                    value,
                    Microsoft.FSharp.Core.FSharpValueOption<char>.NewValueSome(
                        '<')));
        }

        /// <summary>
        /// Uses the single character '≥' rather than the two-character '&gt;=', because Op holds
        /// exactly one char. Any text written with it needs an output encoding that can represent
        /// that character.
        /// </summary>
        public static global::Vallavan.Basis.LogInstr GtEq(
            string id,
            object value)
        {
            return global::Vallavan.Basis.LogInstr.NewVar(
                new LogVar(
                    id,
                    value,
                    Microsoft.FSharp.Core.FSharpValueOption<char>.NewValueSome(
                        '≥')));
        }

        /// <summary>
        /// Uses the single character '≤' for the same reason as GtEq. This completes the five
        /// operator helpers, all of which return the Var case.
        /// </summary>
        public static global::Vallavan.Basis.LogInstr LtEq(
            string id,
            object value)
        {
            return global::Vallavan.Basis.LogInstr.NewVar(
                new LogVar(
                    id,
                    value,
                    Microsoft.FSharp.Core.FSharpValueOption<char>.NewValueSome(
                        '≤')));
        }
    }
}
