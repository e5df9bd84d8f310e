/*
 * Gives each kind of type definition a short readable name for the debugger, and defines the first
 * eleven variants that carry only an array of positions. DebuggerDisplay reads the instance's Tag
 * and picks a name; for variants that hold data it casts this to the matching subclass and reads
 * its fields, recursing into nested definitions. Each subclass below passes a fixed number to the
 * base constructor, the same number the switch maps to its name, so a subclass and its case must
 * change together. The DebuggerDisplay attribute on each subclass sends the debugger's summary
 * line back to this shared property.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public partial class TypeDefinition
    {
        /// <summary>
        /// Builds the debugger's one-line text for any variant. Plain variants give a fixed word.
        /// Sized variants add the length in brackets. Object variants prefix a keyword to the
        /// nested DebuggerDisplay. Collection variants compose their element names recursively, so
        /// a list of dictionaries from Integer to Text shows as "List of Dictionary of [Integer,
        /// Text]".
        /// </summary>
        public string DebuggerDisplay
        {
            get
            {
                // The cast in each data-carrying case assumes the Tag and the runtime subclass
                // agree. If a subclass reported tag 33 without being TypeCode, the cast would
                // throw InvalidCastException instead of returning text.
                switch (Tag)
                {
                    case 0:
                        return "Action";
                    case 1:
                        return "Blob";
                    case 2:
                        return "Date";
                    case 3:
                        return "Time";
                    case 4:
                        return "Integer";
                    case 5:
                        return "Boolean";
                    case 6:
                        return "DateTime";
                    case 7:
                        return "Decimal";
                    case 8:
                        return "Byte";
                    case 9:
                        return "RecordRef";
                    case 10:
                        return "GUID";
                    case 11:
                        return "Dialog";
                    case 12:
                        return "ExecutionMode";
                    case 13:
                        return "Char";
                    case 14:
                        return "DateFormula";
                    case 15:
                        return "Option";
                    case 16:
                        return "TableFilter";
                    case 17:
                        return "TransactionType";
                    case 18:
                        return "ClientType";
                    case 19:
                        return "Variable";
                    case 20:
                        return "InStream";
                    case 21:
                        return "OutStream";
                    case 22:
                        return "FieldRef";
                    case 23:
                        return "KeyRef";
                    case 24:
                        return "File";
                    case 25:
                        return "RecordID";
                    case 26:
                        return "BigInteger";
                    case 27:
                        return "Duration";
                    case 28:
                        return "BigText";
                    case 29:
                        return "FilterPageBuilder";
                    case 30:
                        return "TextEncoding";
                    case 31:
                        return "TableConnectionType";
                    case 32:
                        return "ReportFormat";
                    case 33:
                        // The length local declared here is shared by the whole switch block, and
                        // cases 34 and 35 assign to it again. Removing or moving this case would
                        // leave those cases referring to an undeclared variable. A Code value with
                        // item1 of 20 displays as "Code[20]".
                        var length = ((TypeCode)this).item1;
                        return $"Code[{length}]";
                    case 34:
                        var text = (TypeText)this;
                        // item1 is optional here, unlike in case 33. A null value gives the bare
                        // word "Text", and a value of 30 gives "Text[30]".
                        if (text.item1 == null)
                            return "Text";
                        length = text.item1.Value;
                        return $"Text[{length}]";
                    case 35:
                        var secretText = (TypeSecretText)this;
                        // The same rule as Text applies: a missing length prints only the keyword,
                        // and any present length is bracketed.
                        if (secretText.item1 == null)
                            return "SecretText";
                        length = secretText.item1.Value;
                        return $"SecretText[{length}]";
                    case 36:
                        // reference is declared once here and reused by every later object-like
                        // case through 57. Those cases therefore need item1 of the same static
                        // type, and each delegates to that value's own DebuggerDisplay after a
                        // fixed prefix. Record and Temporary Record differ only in that prefix.
                        var reference = ((TypeRecord)this).item1;
                        return "Record " + reference.DebuggerDisplay;
                    case 37:
                        reference = ((TypeTemporaryRecord)this).item1;
                        return "Temporary Record " + reference.DebuggerDisplay;
                    case 38:
                        reference = ((TypeCodeunit)this).item1;
                        return "Codeunit " + reference.DebuggerDisplay;
                    case 39:
                        reference = ((TypeInterface)this).item1;
                        return "Interface " + reference.DebuggerDisplay;
                    case 40:
                        reference = ((TypeControlAddIn)this).item1;
                        return "ControlAddIn " + reference.DebuggerDisplay;
                    case 41:
                        reference = ((TypePage)this).item1;
                        return "Page " + reference.DebuggerDisplay;
                    case 42:
                        reference = ((TypeTestPage)this).item1;
                        return "TestPage " + reference.DebuggerDisplay;
                    case 43:
                        reference = ((TypeTestRequestPage)this).item1;
                        return "TestRequestPage " + reference.DebuggerDisplay;
                    case 44:
                        return "TestPermissions";
                    case 45:
                        return "Notification";
                    case 46:
                        return "NotificationScope";
                    case 47:
                        return "Media";
                    case 48:
                        return "MediaSet";
                    case 49:
                        return "SessionSetttings";
                    case 50:
                        return "DataClassification";
                    case 51:
                        return "Verbosity";
                    case 52:
                        reference = ((TypeReport)this).item1;
                        return "Report " + reference.DebuggerDisplay;
                    case 53:
                        reference = ((TypeXMLport)this).item1;
                        return "XmlPort " + reference.DebuggerDisplay;
                    case 54:
                        reference = ((TypeQuery)this).item1;
                        return "Query " + reference.DebuggerDisplay;
                    case 55:
                        var typeName = ((TypeDotNet)this).item1;
                        // Unlike the object cases, DotNet formats its name through ToAlString. It
                        // passes an option holding a single-quote character rather than reading a
                        // DebuggerDisplay property.
                        return "DotNet " + typeName.ToAlString(FSharpOption<char>.Some('\''));
                    case 56:
                        return "Array";
                    case 57:
                        reference = ((TypeEnum)this).item1;
                        return "Enum " + reference.DebuggerDisplay;
                    case 58:
                        return "TextConst";
                    case 59:
                        return "SimpleUnspecified";
                    case 60:
                        // The dictionary's fields are read into locals in reverse order, but the
                        // text prints item1 as the key before item2 as the value. An
                        // Integer-to-Text dictionary shows as "Dictionary of [Integer, Text]".
                        var dictionary = (TypeDictionary)this;
                        TypeDefinition valueType = dictionary.item2;
                        TypeDefinition keyType = dictionary.item1;
                        return $"Dictionary of [{keyType.DebuggerDisplay}, {valueType.DebuggerDisplay}]";
                    case 61:
                        // Recurses into the element definition, so nesting depth in the display
                        // follows the depth of the definition tree.
                        TypeDefinition itemType = ((TypeList)this).item1;
                        return "List of " + itemType.DebuggerDisplay;
                    case 62:
                        // The label's text is placed between single quotes as it is, with no
                        // escaping of quotes it may contain.
                        var label = ((TypeLabel)this).item1;
                        return "Label '" + label + "'";
                    case 63:
                        return "XmlAttribute";
                    case 64:
                        return "XmlAttributeCollection";
                    case 65:
                        return "XmlCData";
                    case 66:
                        return "XmlComment";
                    case 67:
                        return "XmlDeclaration";
                    case 68:
                        return "XmlDocument";
                    case 69:
                        return "XmlDocumentTypwe";
                    case 70:
                        return "XmlElement";
                    case 71:
                        return "XmlNamespaceManager";
                    case 72:
                        return "XmlNameTable";
                    case 73:
                        return "XmlNode";
                    case 74:
                        return "XmlNodeList";
                    case 75:
                        return "XmlProcessingInstruction";
                    case 76:
                        return "XmlReadOptions";
                    case 77:
                        return "XmlText";
                    case 78:
                        return "XmlWriteOptions";
                    case 79:
                        return "JsonArray";
                    case 80:
                        return "JsonObject";
                    case 81:
                        return "JsonToken";
                    case 82:
                        return "JsonValue";
                    case 83:
                        return "HttpHeaders";
                    case 84:
                        return "HttpRequestType";
                    case 85:
                        return "HttpRequestMessage";
                    case 86:
                        return "HttpResponseMessage";
                    case 87:
                        return "TestHttpRequestMessage";
                    case 88:
                        return "TestHttpResponseMessage";
                    case 89:
                        return "HttpClient";
                    case 90:
                        return "HttpContent";
                    case 91:
                        return "ModuleDependencyInfo";
                    case 92:
                        return "ModuleInfo";
                    case 93:
                        return "TextBuilder";
                    case 94:
                        return "Version";
                    case 95:
                        return "WebServiceActionContext";
                    case 96:
                        return "WebServiceActionResultCode";
                    case 97:
                        return "ObjectType";
                    case 98:
                        return "DefaultLayout";
                    case 99:
                        return "SecurityFilter";
                    case 100:
                        return "Any";
                    case 101:
                        // Generic reads a field named _genericName rather than item1 and appends
                        // it after the keyword.
                        var genericName = ((TypeGeneric)this)._genericName;
                        return "Generic " + genericName;
                    case 102:
                        return "DataScope";
                    case 103:
                        return "ErrorInfo";
                    case 104:
                        return "ErrorType";
                    case 105:
                        return "ExecutionContext";
                    case 106:
                        return "FieldClass";
                    case 107:
                        return "FieldType";
                    case 108:
                        return "PageBackgroundTaskErrorLevel";
                    case 109:
                        return "TransactionModel";
                    case 110:
                        return "TelemetryScope";
                    case 111:
                        return "DataTransfer";
                    case 112:
                        return "IsolationLevel";
                    case 113:
                        return "PromptMode";
                    case 114:
                        return "FileUpload";
                    case 115:
                        return "Cookie";
                    case 116:
                        return "PageStyle";
                    case 117:
                        return "ReportLayoutType";
                    // Any tag outside 0 through 117 falls through to here and shows the same text
                    // as tag 0.
                    default:
                        return "Action";
                }
            }
        }

        /// <summary>
        /// Variant for tag 0, shown as "Action". It carries nothing but an immutable array of
        /// Position values, and the attributes make the debugger show DebuggerDisplay and use
        /// TypeActionDebugView in place of the raw fields.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeActionDebugView))]
        public class TypeAction : TypeDefinition
        {
            /// <summary>
            /// Hidden from the debugger's field list so that only the proxy view and the Item
            /// property expose it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Internal, so only code in this assembly can create the variant. The 0 passed to the
            /// base must stay equal to the switch case that returns "Action".
            /// </summary>
            internal TypeAction(ImmutableArray<Position> item) : base(0)
            {
                this.item = item;
            }
            /// <summary>
            /// The FSharp.Core mapping attribute marks Item as field 0 of union case 0, letting F#
            /// reflection treat it as that case's single field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 1, shown as "Blob", with the same single position-array layout as
        /// TypeAction and its own debugger proxy.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeBlobDebugView))]
        public class TypeBlob : TypeDefinition
        {
            /// <summary>
            /// Kept out of the debugger's member list; Item and the proxy type are the visible
            /// routes to it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 1, matching the "Blob" case; changing either side alone makes the display
            /// name disagree with the class.
            /// </summary>
            internal TypeBlob(ImmutableArray<Position> item) : base(1)
            {
                this.item = item;
            }
            /// <summary>
            /// Tagged as field 0 of case 1 for FSharp.Core reflection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 2, shown as "Date"; holds only the position array and uses
        /// TypeDateDebugView in the debugger.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeDateDebugView))]
        public class TypeDate : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// The 2 passed here must match the switch's "Date" case.
            /// </summary>
            internal TypeDate(ImmutableArray<Position> item) : base(2)
            {
                this.item = item;
            }
            /// <summary>
            /// Case number 2 in the mapping matches the tag passed by the constructor.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 3, shown as "Time", built the same way as the Date variant.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeTimeDebugView))]
        public class TypeTime : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 3, the value that DebuggerDisplay turns into "Time".
            /// </summary>
            internal TypeTime(ImmutableArray<Position> item) : base(3)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 4, shown as "Integer"; it stores no range or size, only the position
        /// array.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeIntegerDebugView))]
        public class TypeInteger : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 4, tying this class to the "Integer" case.
            /// </summary>
            internal TypeInteger(ImmutableArray<Position> item) : base(4)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 5, shown as "Boolean", holding only the position array.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeBooleanDebugView))]
        public class TypeBoolean : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 5; the mapping attribute on Item repeats the same case number.
            /// </summary>
            internal TypeBoolean(ImmutableArray<Position> item) : base(5)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 6, shown as "DateTime". It is a separate class from TypeDate and
        /// TypeTime, not built from them.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeDateTimeDebugView))]
        public class TypeDateTime : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 6, the "DateTime" case in the switch.
            /// </summary>
            internal TypeDateTime(ImmutableArray<Position> item) : base(6)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 7, shown as "Decimal"; no precision is stored, only the position array.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeDecimalDebugView))]
        public class TypeDecimal : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 7, the value mapped to "Decimal".
            /// </summary>
            internal TypeDecimal(ImmutableArray<Position> item) : base(7)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 8, shown as "Byte", with the shared single-field layout.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeByteDebugView))]
        public class TypeByte : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 8, matching the "Byte" case.
            /// </summary>
            internal TypeByte(ImmutableArray<Position> item) : base(8)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 9, shown as "RecordRef". Unlike the Record variant at tag 36 it carries
        /// no nested reference, so its display has no suffix.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeRecordRefDebugView))]
        public class TypeRecordRef : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 9, the "RecordRef" case in DebuggerDisplay.
            /// </summary>
            internal TypeRecordRef(ImmutableArray<Position> item) : base(9)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Variant for tag 10, shown as "GUID", the last of the position-only variants defined
        /// here.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        [DebuggerTypeProxy(typeof(TypeGUIDDebugView))]
        public class TypeGUID : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 10, the value that DebuggerDisplay maps to "GUID".
            /// </summary>
            internal TypeGUID(ImmutableArray<Position> item) : base(10)
            {
                this.item = item;
            }
            /// <summary>
            /// Marked as field 0 of case 10, in step with the constructor's tag.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
            public ImmutableArray<Position> Item
            {
                get
                {
                    return item;
                }
            }
        }
    }
}
