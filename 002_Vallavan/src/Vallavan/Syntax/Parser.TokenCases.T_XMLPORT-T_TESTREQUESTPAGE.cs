/*
 * Defines twenty-one token cases of the parser's token union, each a subclass of Parser.token
 * holding one string. Each case passes a fixed number, 66 through 86 in file order, to the base
 * constructor and repeats that number in the CompilationMapping attribute on its Item property. An
 * instance is built only inside the assembly through its internal constructor, which stores the
 * string in a readonly field. That string is then read back through Item. Debugger attributes hide
 * the raw field and route the debugger display through __DebugDisplay and a per-case proxy type.
 */
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 261

#pragma warning disable 164
#pragma warning disable 504
#pragma warning disable 9203

namespace Vallavan.Syntax
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;

    public static partial class Parser
    {
        public partial class token : IEquatable<token>, IStructuralEquatable, IComparable<token>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case 66, the first in this file. Like every case here it carries exactly one string,
            /// and callers read it through Item because the field itself is internal and hidden
            /// from the debugger.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.XmlPortCase))]
            public class T_XMLPORT : Parser.token
            {
                /// <summary>
                /// Hidden from debugger variable windows so the text shows once, through Item,
                /// instead of twice. Being readonly, it is fixed once the constructor body has run.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;
                /// <summary>
                /// DynamicDependency tells the .NET trimmer to keep all public and non-public
                /// fields and properties of Parser.token whenever this constructor is kept. Members
                /// reached only by reflection or by the debugger display therefore survive
                /// trimming.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_XMLPORT(string item) : base(66) {
                    // No null check is made, so a null argument is stored as is and later returned
                    // unchanged by Item.
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of union case 66, the same number passed to base(66)
                /// above. F# reflection reads the case number from this attribute, so the two
                /// numbers must stay equal.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 66, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // Returns the stored reference with no work done. For example, an instance
                    // built with "xmlport" gives "xmlport" on every read.
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 67. The numbers rise by one per class down the file, so each class's number is
            /// one more than the class before it.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.WithCase))]
            public class T_WITH : Parser.token
            {
                /// <summary>
                /// DebuggerBrowsableState.Never only affects debugger windows. Code in the same
                /// assembly can still read this internal field directly.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                /// <summary>
                /// The dependency names the base type Parser.token, not T_WITH itself, so it is the
                /// shared base members that are kept from trimming.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_WITH(string item) : base(67) {
                    this.item = item;
                }
                /// <summary>
                /// Sequence number 0 says Item is the first and only field of case 67. A second
                /// field added to this case would need sequence number 1.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 67, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 68. DebuggerDisplay with the nq specifier shows the result of __DebugDisplay()
            /// without surrounding quotes; that method is not declared in this class, so it must be
            /// reachable from the instance through its base.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.WhileCase))]
            public class T_WHILE : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_WHILE(string item) : base(68) {
                    // The base(68) call has already finished when this line runs, so the base
                    // constructor runs while item is still null.
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 68, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 69. DebuggerTypeProxy makes the debugger show a Parser.token.WhereCase view in
            /// place of this object. The proxy is named WhereCase, not after T_WHERE, so a search
            /// by the class name will not find it.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.WhereCase))]
            public class T_WHERE : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_WHERE(string item) : base(69) {
                    this.item = item;
                }
                /// <summary>
                /// Case number 69 here must match the base(69) call in the constructor above.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 69, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 70. T_VIEWS and T_VIEW, the next class, are distinct cases with distinct
            /// numbers 70 and 71 even though their names differ by one letter. A match on one never
            /// catches the other.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.ViewsCase))]
            public class T_VIEWS : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_VIEWS(string item) : base(70) {
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 70, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // Each read returns the same string the constructor received, since nothing
                    // else assigns item.
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 71, the singular form next to T_VIEWS. Its proxy is ViewCase while T_VIEWS uses
            /// ViewsCase.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.ViewCase))]
            public class T_VIEW : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_VIEW(string item) : base(71) {
                    // Any string is accepted, including an empty one, because the constructor
                    // performs no validation.
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 71, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 72. Its constructor is internal, so code in other assemblies cannot create a
            /// T_VAR directly and can only receive instances made inside this assembly.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.VarCase))]
            public class T_VAR : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_VAR(string item) : base(72) {
                    this.item = item;
                }
                /// <summary>
                /// Ties Item to field 0 of case 72, matching base(72).
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 72, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 73, built the same way as its neighbours. new T_VALUE("x") first runs base(73),
            /// then stores "x", and Item then returns "x".
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.ValueCase))]
            public class T_VALUE : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_VALUE(string item) : base(73) {
                    this.item = item;
                }
                /// <summary>
                /// Case 73 in this attribute must change together with base(73) if the case is
                /// renumbered.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 73, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 74. Serializable lets serializers that honour this attribute include item, the
            /// only state this class adds to its base.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.UsingCase))]
            public class T_USING : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_USING(string item) : base(74) {
                    // Assigns the single stored value; no other member of this class writes it
                    // afterwards.
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 74, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 75. Its proxy type is UserControlCase, written in mixed case unlike the class
            /// name.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.UserControlCase))]
            public class T_USERCONTROL : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_USERCONTROL(string item) : base(75) {
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 75, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // For example, an instance made with "UserControl" returns exactly that text,
                    // with its casing unchanged, since no conversion happens here.
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 76, with the proxy type UpperLimitCase.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.UpperLimitCase))]
            public class T_UPPERLIMIT : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_UPPERLIMIT(string item) : base(76) {
                    // Stores the text only. Interpreting it in any way is left to whoever reads
                    // Item.
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 76, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 77, one below T_TYPE and one above T_UPPERLIMIT in the numbering.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.UntilCase))]
            public class T_UNTIL : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_UNTIL(string item) : base(77) {
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of case 77.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 77, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 78. The proxy type named in DebuggerTypeProxy is TypeCase.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.TypeCase))]
            public class T_TYPE : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_TYPE(string item) : base(78) {
                    // A null item is stored without complaint, the same as in every other case in
                    // this file.
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 78, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 79. Even this case stores a string rather than a bool, so any boolean meaning
            /// has to be worked out by the code that reads Item.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.TrueCase))]
            public class T_TRUE : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_TRUE(string item) : base(79) {
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 79, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // Returns the string unchanged, never a parsed value.
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 80, whose proxy is TriggerCase.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.TriggerCase))]
            public class T_TRIGGER : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_TRIGGER(string item) : base(80) {
                    // Runs after base(80) returns, so the base sees no text during its own
                    // construction.
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 80, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 81, declared as ToToken rather than with the T_ prefix of its neighbours. It is
            /// built and read exactly like them, and its proxy is ToCase.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.ToCase))]
            public class ToToken : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal ToToken(string item) : base(81) {
                    this.item = item;
                }
                /// <summary>
                /// The 81 here must stay equal to the base(81) call above for reflection to agree
                /// with the runtime case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 81, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 82, with the proxy type ThenCase.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.ThenCase))]
            public class T_THEN : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_THEN(string item) : base(82) {
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 82, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // Read-only: the property has no setter, so a token's text cannot change after
                    // construction.
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 83. TEXTELEMENT, TEXTCONST and TEXTATTRIBUTE are three separate cases numbered
            /// 83, 84 and 85.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.TextElementCase))]
            public class T_TEXTELEMENT : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_TEXTELEMENT(string item) : base(83) {
                    // Stores the constructor argument as the only data of case 83.
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 83, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 84, whose proxy type is TextConstCase.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.TextConstCase))]
            public class T_TEXTCONST : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_TEXTCONST(string item) : base(84) {
                    this.item = item;
                }
                /// <summary>
                /// Field 0 of case 84, consistent with base(84).
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 84, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 85, the last of the three TEXT cases in this file.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.TextAttributeCase))]
            public class T_TEXTATTRIBUTE : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_TEXTATTRIBUTE(string item) : base(85) {
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 85, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // For example, an instance built with "attr" returns "attr"; the getter adds
                    // no formatting.
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Case 86, the highest number in this file. Like the other cases it holds a single
            /// string and is read through Item.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(Parser.token.TestRequestPageCase))]
            public class T_TESTREQUESTPAGE : Parser.token
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Parser.token))]
                [DebuggerNonUserCode]
                internal T_TESTREQUESTPAGE(string item) : base(86) {
                    // Completes construction by storing the text after base(86) has run; no other
                    // state is set up.
                    this.item = item;
                }
                /// <summary>
                /// Binds Item to field 0 of case 86, matching base(86).
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 86, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // Returns the stored string directly, null included if null was passed to the
                    // constructor.
                    [DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
        }
    }
}
