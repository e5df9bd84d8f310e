/*
 * Defines the T_REAL token case, which carries one string, and a set of small wrapper classes.
 * Each wrapper holds a single T_PROPERTYTYPE_* token and exposes that token's string payload
 * through an Item property for the debugger. A wrapper is built with the token instance and keeps
 * only a reference to it. Every read of Item then goes straight to the token's internal item
 * field, so the wrapper never holds a separate copy of the value. The CompilationMapping
 * attributes from FSharp.Core record, for each Item, a variant number and a field position of 0.
 * Within this file those variant numbers are 212 for T_REAL and 30 through 51 for the wrappers.
 */
namespace Vallavan.Syntax {
    using System;
    using System.Collections;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    public static partial class Parser {
        public partial class token : IEquatable<token>, IStructuralEquatable, IComparable<token>, IComparable, IStructuralComparable {
            /// <summary>
            /// A token case whose whole payload is one string. The debugger shows the RealCase type
            /// in place of this object, and the DebuggerDisplay text comes from calling
            /// __DebugDisplay(). The nq specifier drops the quotes around that text.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(RealCase))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class T_REAL : token {
                /// <summary>
                /// Set only in the constructor and marked readonly, so a T_REAL's payload can't
                /// change after it is built. It is hidden from the debugger so that the payload
                /// appears once, through Item, and not twice.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;

                /// <summary>
                /// Tells the trimmer to keep all public and non-public fields and properties of
                /// token whenever this constructor is kept. Members that are reached only through
                /// reflection would otherwise be removed from a trimmed build.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                internal T_REAL(string item) : base(212) {
                    // The value is stored exactly as given, with no check. A null or empty string
                    // is accepted and later returned unchanged by Item. Because the constructor is
                    // internal, only code in this assembly can create a T_REAL.
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of variant 212, which is the same number this class passes
                /// to its base constructor. If either number is changed, change the other to match.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 212, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // DebuggerNonUserCode lets the debugger step over this getter when Just My
                    // Code is enabled.
                    [DebuggerNonUserCode]
                    get {
                        // Returns the stored reference itself. Strings are immutable, so a caller
                        // can't alter the token through the returned value.
                        return item;
                    }
                }
            }
            /// <summary>
            /// Debugger view of a T_PROPERTYTYPE_TEXTEXPRESSION token. The classes that follow use
            /// the same shape: one hidden reference, one constructor that stores it, and one Item
            /// getter that reads the token's item field.
            /// </summary>
            [SpecialName]
            internal class TextExpressionCase {
                /// <summary>
                /// Hidden from the debugger so that the wrapped token appears only through Item and
                /// its own fields are not listed as well.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_TEXTEXPRESSION _obj;

                /// <summary>
                /// Same trimming rule as the T_REAL constructor. Keeping token's fields and
                /// properties also keeps the item field that Item reads below.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public TextExpressionCase(Parser.token.T_PROPERTYTYPE_TEXTEXPRESSION obj) {
                    // No null check is done here. If a null token is passed, the failure happens
                    // later, when Item is read and dereferences _obj, and the result is a
                    // NullReferenceException.
                    this._obj = obj;
                }
                /// <summary>
                /// Variant 30, field 0. It is the lowest number among the wrappers, and each
                /// wrapper below it goes up by one, ending at 51.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 30, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    // Reads through _obj on every call and caches nothing, so the getter returns
                    // whatever the wrapped token holds at the time of the call.
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class TableViewCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_TABLEVIEW _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public TableViewCase(Parser.token.T_PROPERTYTYPE_TABLEVIEW obj) {
                    this._obj = obj;
                }
                /// <summary>
                /// Variant 31, field 0. The number is only metadata, and no code shown compares it
                /// with the wrapped token.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 31, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class TableRelationCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_TABLERELATION _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public TableRelationCase(Parser.token.T_PROPERTYTYPE_TABLERELATION obj) {
                    // Like the other wrappers, this only stores the reference. A null token causes
                    // an exception on the first read of Item, not here.
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 32, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class TableFilterCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_TABLEFILTER _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public TableFilterCase(Parser.token.T_PROPERTYTYPE_TABLEFILTER obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 33, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class StyleExpressionCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_STYLEEXPRESSION _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public StyleExpressionCase(Parser.token.T_PROPERTYTYPE_STYLEEXPRESSION obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 34, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        // Returns the token's string as it is, so a null payload comes back as
                        // null.
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class StringLiteralCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_STRINGLITERAL _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public StringLiteralCase(Parser.token.T_PROPERTYTYPE_STRINGLITERAL obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 35, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class ReferenceCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_REFERENCE _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public ReferenceCase(Parser.token.T_PROPERTYTYPE_REFERENCE obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 36, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class PermissionCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_PERMISSION _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public PermissionCase(Parser.token.T_PROPERTYTYPE_PERMISSION obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 37, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class PageFieldReferenceCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_PAGEFIELDREFERENCE _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public PageFieldReferenceCase(Parser.token.T_PROPERTYTYPE_PAGEFIELDREFERENCE obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 38, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class OrderByCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_ORDERBY _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public OrderByCase(Parser.token.T_PROPERTYTYPE_ORDERBY obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 39, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class OptionValuesCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_OPTIONVALUES _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public OptionValuesCase(Parser.token.T_PROPERTYTYPE_OPTIONVALUES obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 40, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class ObjectReferenceCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_OBJECTREFERENCE _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public ObjectReferenceCase(Parser.token.T_PROPERTYTYPE_OBJECTREFERENCE obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 41, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class MultiLanguageCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_MULTILANGUAGE _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public MultiLanguageCase(Parser.token.T_PROPERTYTYPE_MULTILANGUAGE obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 42, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class MemberReferenceCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public MemberReferenceCase(Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 43, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class LiteralOrEnumLiteralCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public LiteralOrEnumLiteralCase(Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 44, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class LiteralCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_LITERAL _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public LiteralCase(Parser.token.T_PROPERTYTYPE_LITERAL obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 45, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class LabelOrEnumLiteralCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public LabelOrEnumLiteralCase(Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 46, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class LabelCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_LABEL _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public LabelCase(Parser.token.T_PROPERTYTYPE_LABEL obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 47, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class InterfaceImplementationsCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public InterfaceImplementationsCase(Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 48, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class IntegerExpressionCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public IntegerExpressionCase(Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 49, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class Int32LiteralCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_INT32LITERAL _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public Int32LiteralCase(Parser.token.T_PROPERTYTYPE_INT32LITERAL obj) {
                    this._obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 50, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        // The payload is returned as a string and is not parsed into a number
                        // here, so text that is not a valid Int32 passes through unchanged.
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class ImageCase {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Parser.token.T_PROPERTYTYPE_IMAGE _obj;

                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
                [DebuggerNonUserCode]
                public ImageCase(Parser.token.T_PROPERTYTYPE_IMAGE obj) {
                    this._obj = obj;
                }
                /// <summary>
                /// Variant 51, field 0. That is 30 + 21, so it closes the run of 22 consecutive
                /// variant numbers used by the wrappers in this file.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 51, 0)]
                [DebuggerNonUserCode]
                public string Item {
                    [DebuggerNonUserCode]
                    get {
                        // Reads the wrapped token's item field on every call. Like every wrapper
                        // here, it throws if _obj was null when the wrapper was built.
                        return _obj.item;
                    }
                }
            }
        }
    }
}
