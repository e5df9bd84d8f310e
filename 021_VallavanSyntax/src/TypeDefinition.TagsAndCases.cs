/*
 * Models a family of type definitions as subclasses of the partial class TypeDefinition, in the
 * shape FSharp.Core expects for a discriminated union. Each case class passes a fixed integer tag
 * to the base constructor, keeps its payload in readonly fields, and exposes each field through a
 * property whose CompilationMapping attribute gives its tag and field index. The nested Tags class
 * names those integers from 0 to 123. Every constructor shown is internal, so only this assembly
 * can build cases, and none of them can change after construction. The View and DebugView classes
 * each wrap one case object and show its stored field to a debugger.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public partial class TypeDefinition
    {
        /// <summary>
        /// Names every tag integer from 0 to 123, each used exactly once and in rising order, so
        /// code can switch on a tag without writing literals. Each case constructor below passes
        /// the literal equal to its constant here; for example, TypeForm passes 118, the value of
        /// Tags.TypeForm. A new case needs an unused value to keep tags unique. Renumbering an
        /// existing constant would separate it from the literal in its constructor and in its
        /// CompilationMapping attributes.
        /// </summary>
        public static class Tags
        {
            /// <summary>
            /// These are const, so their values are copied into calling code when that code is
            /// built. A changed value here reaches that code only after it is rebuilt.
            /// </summary>
            public const int TypeAction = 0;
            public const int TypeBlob = 1;
            public const int TypeDate = 2;
            public const int TypeTime = 3;
            public const int TypeInteger = 4;
            public const int TypeBoolean = 5;
            public const int TypeDateTime = 6;
            public const int TypeDecimal = 7;
            public const int TypeByte = 8;
            public const int TypeRecordRef = 9;
            public const int TypeGUID = 10;
            public const int TypeDialog = 11;
            public const int TypeExecutionMode = 12;
            public const int TypeChar = 13;
            public const int TypeDateFormula = 14;
            public const int TypeOption = 15;
            public const int TypeTableFilter = 16;
            public const int TypeTransactionType = 17;
            public const int TypeClientType = 18;
            public const int TypeVariant = 19;
            public const int TypeInStream = 20;
            public const int TypeOutStream = 21;
            public const int TypeFieldRef = 22;
            public const int TypeKeyRef = 23;
            public const int TypeFile = 24;
            public const int TypeRecordID = 25;
            public const int TypeBigInteger = 26;
            public const int TypeDuration = 27;
            public const int TypeBigText = 28;
            public const int TypeFilterPageBuilder = 29;
            public const int TypeTextEncoding = 30;
            public const int TypeTableConnectionType = 31;
            public const int TypeReportFormat = 32;
            /// <summary>
            /// TypeCode (33) and TypeBinary (123) are the two cases in this file whose first field
            /// is a plain int. TypeText (34) and TypeSecretText (35) hold an optional int instead.
            /// </summary>
            public const int TypeCode = 33;
            public const int TypeText = 34;
            public const int TypeSecretText = 35;
            /// <summary>
            /// Tags 36 to 43 belong to cases whose first field is a Reference, the same shape used
            /// by tags 52 to 54, 57, 118 and 119.
            /// </summary>
            public const int TypeRecord = 36;
            public const int TypeTemporaryRecord = 37;
            public const int TypeCodeunit = 38;
            public const int TypeInterface = 39;
            public const int TypeControlAddIn = 40;
            public const int TypePage = 41;
            public const int TypeTestPage = 42;
            public const int TypeTestRequestPage = 43;
            /// <summary>
            /// Tags 44 to 51 belong to cases whose only payload is a Position array, exposed as
            /// Item rather than Item1.
            /// </summary>
            public const int TypeTestPermissions = 44;
            public const int TypeNotification = 45;
            public const int TypeNotificationScope = 46;
            public const int TypeMedia = 47;
            public const int TypeMediaSet = 48;
            public const int TypeSessionSettings = 49;
            public const int TypeDataClassification = 50;
            public const int TypeVerbosity = 51;
            public const int TypeReport = 52;
            public const int TypeXMLport = 53;
            public const int TypeQuery = 54;
            public const int TypeDotNet = 55;
            /// <summary>
            /// TypeArray (56), TypeDictionary (60) and TypeList (61) hold further TypeDefinition
            /// values in their fields, so a definition can nest to any depth through them.
            /// </summary>
            public const int TypeArray = 56;
            public const int TypeEnum = 57;
            public const int TypeTextConst = 58;
            /// <summary>
            /// TypeSimpleUnspecified keeps 59 here, and its class passes 59 even though it is
            /// declared after TypeBinary. Where a class sits in this file has no bearing on its
            /// tag.
            /// </summary>
            public const int TypeSimpleUnspecified = 59;
            public const int TypeDictionary = 60;
            public const int TypeList = 61;
            public const int TypeLabel = 62;
            /// <summary>
            /// Tags 63 to 72 cover ten cases whose classes in this file each carry only a Position
            /// array.
            /// </summary>
            public const int TypeXmlAttribute = 63;
            public const int TypeXmlAttributeCollection = 64;
            public const int TypeXmlCData = 65;
            public const int TypeXmlComment = 66;
            public const int TypeXmlDeclaration = 67;
            public const int TypeXmlDocument = 68;
            public const int TypeXmlDocumentType = 69;
            public const int TypeXmlElement = 70;
            public const int TypeXmlNamespaceManager = 71;
            public const int TypeXmlNameTable = 72;
            public const int TypeXmlNode = 73;
            public const int TypeXmlNodeList = 74;
            public const int TypeXmlProcessingInstruction = 75;
            public const int TypeXmlReadOptions = 76;
            public const int TypeXmlText = 77;
            public const int TypeXmlWriteOptions = 78;
            public const int TypeJsonArray = 79;
            public const int TypeJsonObject = 80;
            public const int TypeJsonToken = 81;
            public const int TypeJsonValue = 82;
            public const int TypeHttpHeaders = 83;
            public const int TypeHttpRequestType = 84;
            public const int TypeHttpRequestMessage = 85;
            public const int TypeHttpResponseMessage = 86;
            public const int TypeTestHttpRequestMessage = 87;
            public const int TypeTestHttpResponseMessage = 88;
            public const int TypeHttpClient = 89;
            public const int TypeHttpContent = 90;
            public const int TypeModuleDependencyInfo = 91;
            public const int TypeModuleInfo = 92;
            public const int TypeTextBuilder = 93;
            public const int TypeVersion = 94;
            public const int TypeWebServiceActionContext = 95;
            public const int TypeWebServiceActionResultCode = 96;
            public const int TypeObjectType = 97;
            public const int TypeDefaultLayout = 98;
            public const int TypeSecurityFilter = 99;
            /// <summary>
            /// Tag 112 starts a run, up to 117, of cases that carry only positions and also name a
            /// debugger proxy class.
            /// </summary>
            public const int TypeAny = 100;
            public const int TypeGeneric = 101;
            public const int TypeDataScope = 102;
            public const int TypeErrorInfo = 103;
            public const int TypeErrorType = 104;
            public const int TypeExecutionContext = 105;
            public const int TypeFieldClass = 106;
            public const int TypeFieldType = 107;
            public const int TypePageBackgroundTaskErrorLevel = 108;
            public const int TypeTransactionModel = 109;
            public const int TypeTelemetryScope = 110;
            public const int TypeDataTransfer = 111;
            public const int TypeIsolationLevel = 112;
            public const int TypePromptMode = 113;
            public const int TypeFileUpload = 114;
            public const int TypeCookie = 115;
            public const int TypePageStyle = 116;
            public const int TypeReportLayoutType = 117;
            /// <summary>
            /// Tags 118 to 123 continue the numbering after TypeReportLayoutType. Their classes
            /// carry a Reference, an optional Identifier, a required Identifier or an int alongside
            /// their positions.
            /// </summary>
            public const int TypeForm = 118;
            public const int TypeDataport = 119;
            public const int TypeAutomation = 120;
            public const int TypeAutomationEvents = 121;
            public const int TypeOCX = 122;
            /// <summary>
            /// With values 0 through 123 there are 124 distinct tags. An array indexed by tag would
            /// need length 124, and any new case would take 124 or more.
            /// </summary>
            public const int TypeBinary = 123;
        }

        /// <summary>
        /// Case with tag 30 whose only payload is an array of Position values. Serializable lets
        /// serializers that honour the attribute write its readonly field. DebuggerDisplay makes
        /// the debugger evaluate a member named DebuggerDisplay for its one-line summary.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTextEncoding : TypeDefinition
        {
            /// <summary>
            /// Hidden from the debugger so the same array is not listed twice beside Item.
            /// ImmutableArray is a struct, so this field is never null. A default ImmutableArray
            /// stored here keeps IsDefault true and throws when its Length is read or it is
            /// enumerated.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// The literal 30 equals Tags.TypeTextEncoding and must keep matching both that
            /// constant and the CompilationMapping tag below. The array is stored without a copy.
            /// Because an ImmutableArray cannot be altered, the caller cannot change this case
            /// afterwards.
            /// </summary>
            internal TypeTextEncoding(ImmutableArray<Position> item) : base(30) { this.item = item; }
            /// <summary>
            /// The arguments (Field, 30, 0) mark this property, for FSharp.Core reflection, as
            /// field 0 of the union case with tag 30. The tag here must therefore equal the one
            /// passed to the base constructor.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 30, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 31 case with the same single-array payload as tag 30. The two differ only in class
        /// and tag, so code tells them apart by type test or tag, not by payload.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTableConnectionType : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 31, the value of Tags.TypeTableConnectionType, and keeps the array by
            /// reference.
            /// </summary>
            internal TypeTableConnectionType(ImmutableArray<Position> item) : base(31) { this.item = item; }
            /// <summary>
            /// Field index 0 of tag 31. Single-field cases in this file use index 0 and name the
            /// property Item.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 31, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 32 case carrying nothing but its Position array.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeReportFormat : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// 32 here, Tags.TypeReportFormat and the attribute below must all stay the same
            /// number.
            /// </summary>
            internal TypeReportFormat(ImmutableArray<Position> item) : base(32) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 32, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 33 case pairing an int with the Position array. The int is stored as given; no code
        /// shown checks its range, so zero or negative values pass through unchanged.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeCode : TypeDefinition
        {
            /// <summary>
            /// A plain int rather than an option, so a value is always present. A caller that meant
            /// "none" has no way to say so here; 0 is just 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Parameters arrive in field order, so item1 maps to field index 0 and item2 to index
            /// 1 in the attributes below.
            /// </summary>
            internal TypeCode(int item1, ImmutableArray<Position> item2) : base(33)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            /// <summary>
            /// Field index 0 of tag 33, backed by item1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 33, 0)]
            public int Item1 => item1;
            /// <summary>
            /// Field index 1 of tag 33. In every multi-field case in this file, the Position array
            /// is the last field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 33, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 34 case whose first field is an optional int and whose second is the Position array.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeText : TypeDefinition
        {
            /// <summary>
            /// FSharp.Core represents None of FSharpOption&lt;int&gt; as null, so this field is
            /// null when no number was given and Some(n) otherwise. Test it with
            /// FSharpOption&lt;int&gt;.get_IsSome rather than calling instance members, which throw
            /// on null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FSharpOption<int> item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Stores both arguments unchanged. A null item1 is accepted and means None:
            /// TypeText(null, positions) yields Item1 == null, and
            /// TypeText(FSharpOption&lt;int&gt;.Some(30), positions) yields an Item1 whose Value is
            /// 30.
            /// </summary>
            internal TypeText(FSharpOption<int> item1, ImmutableArray<Position> item2) : base(34)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            /// <summary>
            /// Returns the option as stored, so callers receive null for None rather than an
            /// exception or a default number.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 34, 0)]
            public FSharpOption<int> Item1 => item1;
            /// <summary>
            /// Field index 1 of tag 34, the Position array.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 34, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 35 case with exactly the shape of TypeText (tag 34): an optional int and the
        /// Position array. Only class and tag distinguish them.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeSecretText : TypeDefinition
        {
            /// <summary>
            /// Null again stands for None, so the same get_IsSome check applies before reading
            /// Value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FSharpOption<int> item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 35, Tags.TypeSecretText, and stores both values unchanged.
            /// </summary>
            internal TypeSecretText(FSharpOption<int> item1, ImmutableArray<Position> item2) : base(35)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 35, 0)]
            public FSharpOption<int> Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 35, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 36 case holding a Reference and the Position array. Fourteen case classes in this
        /// file share this two-field shape: tags 36 to 43, 52 to 54, 57, 118 and 119.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeRecord : TypeDefinition
        {
            /// <summary>
            /// The Reference is kept exactly as passed. The constructor has no null check, so
            /// whatever the caller supplied comes back from Item1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Tag 36 equals Tags.TypeRecord. Arguments map to field indices 0 and 1 in order.
            /// </summary>
            internal TypeRecord(Reference item1, ImmutableArray<Position> item2) : base(36)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 36, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 36, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 37 case with the same fields as TypeRecord. Only the class and the tag 37 set the
        /// two apart, so matching on the Reference alone cannot distinguish them.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTemporaryRecord : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 37, Tags.TypeTemporaryRecord.
            /// </summary>
            internal TypeTemporaryRecord(Reference item1, ImmutableArray<Position> item2) : base(37)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 37, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 37, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 38 case holding a Reference and positions. Matching on it in F# yields Item1 then
        /// Item2, in the order given by the attribute indices.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeCodeunit : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 38, Tags.TypeCodeunit.
            /// </summary>
            internal TypeCodeunit(Reference item1, ImmutableArray<Position> item2) : base(38)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 38, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 38, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 39 case, again a Reference with its positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeInterface : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 39, Tags.TypeInterface. Both arguments are stored by reference without
            /// validation.
            /// </summary>
            internal TypeInterface(Reference item1, ImmutableArray<Position> item2) : base(39)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 39, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 39, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 40 case with a Reference and positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeControlAddIn : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 40, Tags.TypeControlAddIn.
            /// </summary>
            internal TypeControlAddIn(Reference item1, ImmutableArray<Position> item2) : base(40)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 40, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 40, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 41 case with a Reference and positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypePage : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 41, Tags.TypePage.
            /// </summary>
            internal TypePage(Reference item1, ImmutableArray<Position> item2) : base(41)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 41, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 41, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 42 case. Its fields match TypePage's (41), so only the class and tag separate the
        /// two.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTestPage : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            internal TypeTestPage(Reference item1, ImmutableArray<Position> item2) : base(42)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 42, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 42, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 43 case, the last of the consecutive Reference-based tags 36 to 43.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTestRequestPage : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 43, Tags.TypeTestRequestPage.
            /// </summary>
            internal TypeTestRequestPage(Reference item1, ImmutableArray<Position> item2) : base(43)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 43, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 43, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 44 case with only a Position array. Tags 44 to 51 all take this single-field shape
        /// in this file.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTestPermissions : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Single-argument constructor: passes 44, Tags.TypeTestPermissions, and stores the
            /// array in item, which Item returns unchanged.
            /// </summary>
            internal TypeTestPermissions(ImmutableArray<Position> item) : base(44) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 44, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 45 case carrying only positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeNotification : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeNotification(ImmutableArray<Position> item) : base(45) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 45, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 46 case carrying only positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeNotificationScope : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeNotificationScope(ImmutableArray<Position> item) : base(46) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 46, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 47 case carrying only positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeMedia : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeMedia(ImmutableArray<Position> item) : base(47) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 47, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 48 case. Its payload is the same as TypeMedia's (47), so it is identified only by
        /// class and tag.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeMediaSet : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeMediaSet(ImmutableArray<Position> item) : base(48) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 48, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 49 case carrying only positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeSessionSettings : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeSessionSettings(ImmutableArray<Position> item) : base(49) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 49, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 50 case carrying only positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeDataClassification : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeDataClassification(ImmutableArray<Position> item) : base(50) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 50, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 51 case, the last of the single-array run 44 to 51.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeVerbosity : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeVerbosity(ImmutableArray<Position> item) : base(51) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 51, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 52 case with a Reference and positions, resuming the Reference-based shape after the
        /// single-array run.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeReport : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 52, Tags.TypeReport.
            /// </summary>
            internal TypeReport(Reference item1, ImmutableArray<Position> item2) : base(52)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 52, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 52, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 53 case with a Reference and positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXMLport : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            internal TypeXMLport(Reference item1, ImmutableArray<Position> item2) : base(53)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 53, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 53, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 54 case with a Reference and positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeQuery : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            internal TypeQuery(Reference item1, ImmutableArray<Position> item2) : base(54)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 54, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 54, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 55 case whose first field is a QualifiedName rather than a Reference, followed by
        /// the Position array.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeDotNet : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly QualifiedName item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 55, Tags.TypeDotNet. The QualifiedName is stored as given.
            /// </summary>
            internal TypeDotNet(QualifiedName item1, ImmutableArray<Position> item2) : base(55)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 55, 0)]
            public QualifiedName Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 55, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 56 case with three fields: a list of ints, a nested TypeDefinition and the Position
        /// array. item2 may itself be a TypeArray, so code walking a definition must recurse until
        /// it reaches a case with no nested definition.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeArray : TypeDefinition
        {
            /// <summary>
            /// An FSharpList is an immutable linked list, so the integers keep the order the caller
            /// built, head first, and cannot be changed later.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FSharpList<int> item1;
            /// <summary>
            /// The nested definition is stored by reference, so the same TypeDefinition object can
            /// be shared between several enclosing cases.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition item2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item3;
            /// <summary>
            /// Argument order matches field indices 0, 1 and 2 in the attributes below.
            /// </summary>
            internal TypeArray(FSharpList<int> item1, TypeDefinition item2, ImmutableArray<Position> item3) : base(56)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
            [CompilationMapping(SourceConstructFlags.Field, 56, 0)]
            public FSharpList<int> Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 56, 1)]
            public TypeDefinition Item2 => item2;
            /// <summary>
            /// Field index 2 of tag 56. The Position array comes last here too, after the two
            /// payload fields.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 56, 2)]
            public ImmutableArray<Position> Item3 => item3;
        }

        /// <summary>
        /// Tag 57 case with a Reference and positions, the same shape as TypeRecord.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeEnum : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 57, Tags.TypeEnum.
            /// </summary>
            internal TypeEnum(Reference item1, ImmutableArray<Position> item2) : base(57)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 57, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 57, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 58 case holding a list of IdentifierEqualsString values and positions. The list
        /// keeps the order given, and nothing shown prevents it from being empty.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTextConst : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FSharpList<IdentifierEqualsString> item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 58, Tags.TypeTextConst, and stores the list without copying it.
            /// </summary>
            internal TypeTextConst(FSharpList<IdentifierEqualsString> item1, ImmutableArray<Position> item2) : base(58)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 58, 0)]
            public FSharpList<IdentifierEqualsString> Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 58, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 118 case with a Reference and positions. Its number lies far from its place in this
        /// file, which changes nothing, because the tag comes only from the literal passed here.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeForm : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 118, Tags.TypeForm. The attributes below repeat 118 for both field indices.
            /// </summary>
            internal TypeForm(Reference item1, ImmutableArray<Position> item2) : base(118)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 118, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 118, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 119 case with a Reference and positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeDataport : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Reference item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            internal TypeDataport(Reference item1, ImmutableArray<Position> item2) : base(119)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 119, 0)]
            public Reference Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 119, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 120 case whose first field is an optional Identifier. Null stands for None, so
        /// unlike TypeAutomationEvents and TypeOCX, this case may have no identifier at all.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeAutomation : TypeDefinition
        {
            /// <summary>
            /// Check for None with FSharpOption&lt;Identifier&gt;.get_IsSome before reading Value,
            /// since None is null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FSharpOption<Identifier> item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 120, Tags.TypeAutomation. Both fields are stored as given.
            /// </summary>
            internal TypeAutomation(FSharpOption<Identifier> item1, ImmutableArray<Position> item2) : base(120)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 120, 0)]
            public FSharpOption<Identifier> Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 120, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 121 case whose Identifier is not wrapped in an option, so its type promises a value.
        /// The constructor does not check for null.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeAutomationEvents : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Identifier item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 121, Tags.TypeAutomationEvents.
            /// </summary>
            internal TypeAutomationEvents(Identifier item1, ImmutableArray<Position> item2) : base(121)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 121, 0)]
            public Identifier Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 121, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 122 case with the same Identifier-plus-positions shape as tag 121.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeOCX : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Identifier item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 122, Tags.TypeOCX.
            /// </summary>
            internal TypeOCX(Identifier item1, ImmutableArray<Position> item2) : base(122)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 122, 0)]
            public Identifier Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 122, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 123, the highest tag. It has the same int-plus-positions shape as TypeCode (33), so
        /// the two are told apart only by class and tag.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeBinary : TypeDefinition
        {
            /// <summary>
            /// Stored without any range check. Whatever int the caller passes is returned unchanged
            /// by Item1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 123, Tags.TypeBinary.
            /// </summary>
            internal TypeBinary(int item1, ImmutableArray<Position> item2) : base(123)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 123, 0)]
            public int Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 123, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 59 case whose first field is a string, stored verbatim. A null or empty string is
        /// kept as is, and no trimming or case change happens here.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeSimpleUnspecified : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 59, Tags.TypeSimpleUnspecified, even though this class follows the 118 to 123
            /// cases in the file.
            /// </summary>
            internal TypeSimpleUnspecified(string item1, ImmutableArray<Position> item2) : base(59)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 59, 0)]
            public string Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 59, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 60 case holding two nested definitions and positions. Either nested value can itself
        /// be a TypeDictionary, TypeList or TypeArray, so code walking a definition must recurse
        /// into both Item1 and Item2.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeDictionary : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition item2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item3;
            /// <summary>
            /// Arguments map in order to field indices 0, 1 and 2. Swapping the first two would
            /// swap Item1 and Item2 for every consumer.
            /// </summary>
            internal TypeDictionary(TypeDefinition item1, TypeDefinition item2, ImmutableArray<Position> item3) : base(60)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
            [CompilationMapping(SourceConstructFlags.Field, 60, 0)]
            public TypeDefinition Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 60, 1)]
            public TypeDefinition Item2 => item2;
            [CompilationMapping(SourceConstructFlags.Field, 60, 2)]
            public ImmutableArray<Position> Item3 => item3;
        }

        /// <summary>
        /// Tag 61 case holding one nested definition and positions. It is the single-child
        /// counterpart of TypeDictionary.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeList : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item2;
            /// <summary>
            /// Passes 61, Tags.TypeList, and stores the nested definition by reference.
            /// </summary>
            internal TypeList(TypeDefinition item1, ImmutableArray<Position> item2) : base(61)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 61, 0)]
            public TypeDefinition Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 61, 1)]
            public ImmutableArray<Position> Item2 => item2;
        }

        /// <summary>
        /// Tag 62 case with three fields: a string, an optional LabelAttributes (null when None)
        /// and positions, at field indices 0, 1 and 2.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeLabel : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string item1;
            /// <summary>
            /// As with other FSharpOption fields, None is null here, so callers must check it
            /// before reading Value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly FSharpOption<LabelAttributes> item2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item3;
            /// <summary>
            /// Passes 62, Tags.TypeLabel. The string and option are kept exactly as given.
            /// </summary>
            internal TypeLabel(string item1, FSharpOption<LabelAttributes> item2, ImmutableArray<Position> item3) : base(62)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
            [CompilationMapping(SourceConstructFlags.Field, 62, 0)]
            public string Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 62, 1)]
            public FSharpOption<LabelAttributes> Item2 => item2;
            [CompilationMapping(SourceConstructFlags.Field, 62, 2)]
            public ImmutableArray<Position> Item3 => item3;
        }

        /// <summary>
        /// Tag 63 case, the first of ten single-array cases numbered 63 to 72 in this file.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlAttribute : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 63, Tags.TypeXmlAttribute.
            /// </summary>
            internal TypeXmlAttribute(ImmutableArray<Position> item) : base(63) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 63, 0)]
            public ImmutableArray<Position> Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlAttributeCollection : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlAttributeCollection(ImmutableArray<Position> item) : base(64) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 64, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 65 case carrying only positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlCData : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlCData(ImmutableArray<Position> item) : base(65) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 65, 0)]
            public ImmutableArray<Position> Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlComment : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlComment(ImmutableArray<Position> item) : base(66) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 66, 0)]
            public ImmutableArray<Position> Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlDeclaration : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlDeclaration(ImmutableArray<Position> item) : base(67) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 67, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 68 case carrying only positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlDocument : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlDocument(ImmutableArray<Position> item) : base(68) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 68, 0)]
            public ImmutableArray<Position> Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlDocumentType : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlDocumentType(ImmutableArray<Position> item) : base(69) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 69, 0)]
            public ImmutableArray<Position> Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlElement : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlElement(ImmutableArray<Position> item) : base(70) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 70, 0)]
            public ImmutableArray<Position> Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlNamespaceManager : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlNamespaceManager(ImmutableArray<Position> item) : base(71) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 71, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 72 case, the last of the 63 to 72 run in this file.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlNameTable : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeXmlNameTable(ImmutableArray<Position> item) : base(72) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 72, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 112 case with only positions. DebuggerTypeProxy makes the debugger display an
        /// IsolationLevelCase built for this object instead of the object's own members.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.IsolationLevelCase))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeIsolationLevel : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 112, Tags.TypeIsolationLevel.
            /// </summary>
            internal TypeIsolationLevel(ImmutableArray<Position> item) : base(112) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 112, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 113 case with only positions, shown in the debugger through PromptModeCase.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.PromptModeCase))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypePromptMode : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypePromptMode(ImmutableArray<Position> item) : base(113) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 113, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 114 case with only positions, shown in the debugger through FileUploadCase.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.FileUploadCase))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeFileUpload : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeFileUpload(ImmutableArray<Position> item) : base(114) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 114, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 115 case with only positions, shown in the debugger through CookieCase.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.CookieCase))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeCookie : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypeCookie(ImmutableArray<Position> item) : base(115) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 115, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 116 case with only positions, shown in the debugger through PageStyleCase.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.PageStyleCase))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypePageStyle : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            internal TypePageStyle(ImmutableArray<Position> item) : base(116) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 116, 0)]
            public ImmutableArray<Position> Item => item;
        }

        /// <summary>
        /// Tag 117 case with only positions, shown in the debugger through ReportLayoutTypeCase.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.ReportLayoutTypeCase))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeReportLayoutType : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
            /// <summary>
            /// Passes 117, Tags.TypeReportLayoutType, the last tag before the 118 to 123 group.
            /// </summary>
            internal TypeReportLayoutType(ImmutableArray<Position> item) : base(117) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 117, 0)]
            public ImmutableArray<Position> Item => item;
        }

        [DebuggerNonUserCode]
        internal partial class DefaultLayoutCase
        {
            /// <summary>
            /// Holds the one TypeDefaultLayout this view was made for. It is hidden so the debugger
            /// does not list the wrapped object as a member of its own view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeDefaultLayout _obj;
            /// <summary>
            /// Stores the object the debugger is inspecting; one view instance serves one case
            /// object.
            /// </summary>
            public DefaultLayoutCase(TypeDefinition.TypeDefaultLayout obj) { this._obj = obj; }
        }
        /// <summary>
        /// Debugger view for TypeOption that exposes its two fields as Item1 and Item2, mirroring
        /// the property names of the two-field cases.
        /// </summary>
        [DebuggerNonUserCode]
        internal class TypeOptionDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeOption _obj;
            public TypeOptionDebugView(TypeDefinition.TypeOption obj) { this._obj = obj; }
            /// <summary>
            /// A list of optional identifiers: any element may be null, which stands for None. The
            /// getter reads the field on each evaluation, so the debugger shows the case's current
            /// list without copying it.
            /// </summary>
            public FSharpList<FSharpOption<Identifier>> Item1 => this._obj.item1;
            public ImmutableArray<Position> Item2 => this._obj.item2;
        }
        /// <summary>
        /// Debugger view that shows a TypeXmlNodeList's Position array as Item. DebuggerNonUserCode
        /// keeps the debugger from stepping into these members.
        /// </summary>
        [DebuggerNonUserCode]
        internal class XmlNodeListView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeXmlNodeList _obj;
            public XmlNodeListView(TypeDefinition.TypeXmlNodeList obj) { this._obj = obj; }
            /// <summary>
            /// Reads the case's field on every evaluation rather than caching it, so the view
            /// cannot fall out of step with the object it wraps.
            /// </summary>
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// Same wrapper pattern for TypeXmlProcessingInstruction: one hidden reference to the case
        /// and one Item property.
        /// </summary>
        [DebuggerNonUserCode]
        internal class XmlProcessingInstructionView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeXmlProcessingInstruction _obj;
            public XmlProcessingInstructionView(TypeDefinition.TypeXmlProcessingInstruction obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class XmlReadOptionsView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeXmlReadOptions _obj;
            public XmlReadOptionsView(TypeDefinition.TypeXmlReadOptions obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class XmlTextView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeXmlText _obj;
            public XmlTextView(TypeDefinition.TypeXmlText obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class XmlWriteOptionsView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeXmlWriteOptions _obj;
            public XmlWriteOptionsView(TypeDefinition.TypeXmlWriteOptions obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeJsonArray, exposing only its Position array.
        /// </summary>
        [DebuggerNonUserCode]
        internal class JsonArrayView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeJsonArray _obj;
            public JsonArrayView(TypeDefinition.TypeJsonArray obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class JsonObjectView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeJsonObject _obj;
            public JsonObjectView(TypeDefinition.TypeJsonObject obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class JsonTokenView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeJsonToken _obj;
            public JsonTokenView(TypeDefinition.TypeJsonToken obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class JsonValueView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeJsonValue _obj;
            public JsonValueView(TypeDefinition.TypeJsonValue obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeHttpHeaders, exposing only its Position array.
        /// </summary>
        [DebuggerNonUserCode]
        internal class HttpHeadersView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeHttpHeaders _obj;
            public HttpHeadersView(TypeDefinition.TypeHttpHeaders obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class HttpRequestTypeView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeHttpRequestType _obj;
            public HttpRequestTypeView(TypeDefinition.TypeHttpRequestType obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class HttpRequestMessageView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeHttpRequestMessage _obj;
            public HttpRequestMessageView(TypeDefinition.TypeHttpRequestMessage obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class HttpResponseMessageView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeHttpResponseMessage _obj;
            public HttpResponseMessageView(TypeDefinition.TypeHttpResponseMessage obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeTestHttpRequestMessage, exposing only its Position array.
        /// </summary>
        [DebuggerNonUserCode]
        internal class TestHttpRequestMessageView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeTestHttpRequestMessage _obj;
            public TestHttpRequestMessageView(TypeDefinition.TypeTestHttpRequestMessage obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TestHttpResponseMessageView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeTestHttpResponseMessage _obj;
            public TestHttpResponseMessageView(TypeDefinition.TypeTestHttpResponseMessage obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class HttpClientView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeHttpClient _obj;
            public HttpClientView(TypeDefinition.TypeHttpClient obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class HttpContentView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeHttpContent _obj;
            public HttpContentView(TypeDefinition.TypeHttpContent obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeModuleDependencyInfo, exposing only its Position array.
        /// </summary>
        [DebuggerNonUserCode]
        internal class ModuleDependencyInfoView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeModuleDependencyInfo _obj;
            public ModuleDependencyInfoView(TypeDefinition.TypeModuleDependencyInfo obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class ModuleInfoView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeModuleInfo _obj;
            public ModuleInfoView(TypeDefinition.TypeModuleInfo obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TextBuilderView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeTextBuilder _obj;
            public TextBuilderView(TypeDefinition.TypeTextBuilder obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeVersion, exposing only its Position array.
        /// </summary>
        [DebuggerNonUserCode]
        internal class VersionView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeVersion _obj;
            public VersionView(TypeDefinition.TypeVersion obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class WebServiceActionContextView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeWebServiceActionContext _obj;
            public WebServiceActionContextView(TypeDefinition.TypeWebServiceActionContext obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class WebServiceActionResultCodeView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeWebServiceActionResultCode _obj;
            public WebServiceActionResultCodeView(TypeDefinition.TypeWebServiceActionResultCode obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeObjectType, exposing only its Position array.
        /// </summary>
        [DebuggerNonUserCode]
        internal class ObjectTypeView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeObjectType _obj;
            public ObjectTypeView(TypeDefinition.TypeObjectType obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// From here on, the views wrap the low-numbered cases starting at tag 0. Each one still
        /// shows only the Position array under the name Item.
        /// </summary>
        [DebuggerNonUserCode]
        internal class TypeActionDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeAction _obj;
            public TypeActionDebugView(TypeDefinition.TypeAction obj) { this._obj = obj; }
            /// <summary>
            /// Returns the stored array itself. A default ImmutableArray would appear as default
            /// here rather than as an empty list.
            /// </summary>
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeBlobDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeBlob _obj;
            public TypeBlobDebugView(TypeDefinition.TypeBlob obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeDateDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeDate _obj;
            public TypeDateDebugView(TypeDefinition.TypeDate obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeTimeDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeTime _obj;
            public TypeTimeDebugView(TypeDefinition.TypeTime obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeIntegerDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeInteger _obj;
            public TypeIntegerDebugView(TypeDefinition.TypeInteger obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeBooleanDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeBoolean _obj;
            public TypeBooleanDebugView(TypeDefinition.TypeBoolean obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeDateTimeDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeDateTime _obj;
            public TypeDateTimeDebugView(TypeDefinition.TypeDateTime obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeDecimalDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeDecimal _obj;
            public TypeDecimalDebugView(TypeDefinition.TypeDecimal obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeByteDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeByte _obj;
            public TypeByteDebugView(TypeDefinition.TypeByte obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeRecordRef. Unlike TypeRecord, that case is read here through a single
        /// item field, with no Reference.
        /// </summary>
        [DebuggerNonUserCode]
        internal class TypeRecordRefDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeRecordRef _obj;
            public TypeRecordRefDebugView(TypeDefinition.TypeRecordRef obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeGUIDDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeGUID _obj;
            public TypeGUIDDebugView(TypeDefinition.TypeGUID obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeDialogDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeDialog _obj;
            public TypeDialogDebugView(TypeDefinition.TypeDialog obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeExecutionModeDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeExecutionMode _obj;
            public TypeExecutionModeDebugView(TypeDefinition.TypeExecutionMode obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeCharDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeChar _obj;
            public TypeCharDebugView(TypeDefinition.TypeChar obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeDateFormulaDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeDateFormula _obj;
            public TypeDateFormulaDebugView(TypeDefinition.TypeDateFormula obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeTableFilterDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeTableFilter _obj;
            public TypeTableFilterDebugView(TypeDefinition.TypeTableFilter obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeTransactionTypeDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeTransactionType _obj;
            public TypeTransactionTypeDebugView(TypeDefinition.TypeTransactionType obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeClientTypeDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeClientType _obj;
            public TypeClientTypeDebugView(TypeDefinition.TypeClientType obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeVariant, exposing only its Position array.
        /// </summary>
        [DebuggerNonUserCode]
        internal class TypeVariantDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeVariant _obj;
            public TypeVariantDebugView(TypeDefinition.TypeVariant obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeInStreamDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeInStream _obj;
            public TypeInStreamDebugView(TypeDefinition.TypeInStream obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeOutStreamDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeOutStream _obj;
            public TypeOutStreamDebugView(TypeDefinition.TypeOutStream obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeFieldRefDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeFieldRef _obj;
            public TypeFieldRefDebugView(TypeDefinition.TypeFieldRef obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeKeyRefDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeKeyRef _obj;
            public TypeKeyRefDebugView(TypeDefinition.TypeKeyRef obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeFileDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeFile _obj;
            public TypeFileDebugView(TypeDefinition.TypeFile obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeRecordIDDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeRecordID _obj;
            public TypeRecordIDDebugView(TypeDefinition.TypeRecordID obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeBigIntegerDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeBigInteger _obj;
            public TypeBigIntegerDebugView(TypeDefinition.TypeBigInteger obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeDurationDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeDuration _obj;
            public TypeDurationDebugView(TypeDefinition.TypeDuration obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        [DebuggerNonUserCode]
        internal class TypeBigTextDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeBigText _obj;
            public TypeBigTextDebugView(TypeDefinition.TypeBigText obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }
        /// <summary>
        /// View over a TypeFilterPageBuilder, whose constructor and Item property follow below.
        /// </summary>
        [DebuggerNonUserCode]
        internal class TypeFilterPageBuilderDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly TypeDefinition.TypeFilterPageBuilder _obj;
            public TypeFilterPageBuilderDebugView(TypeDefinition.TypeFilterPageBuilder obj) { this._obj = obj; }
            public ImmutableArray<Position> Item => this._obj.item; }

        public partial class TypeFilterPageBuilder
        {
            /// <summary>
            /// Passes 29, equal to Tags.TypeFilterPageBuilder, and stores the array in item, which
            /// the view above and Item both read.
            /// </summary>
            internal TypeFilterPageBuilder(ImmutableArray<Position> item) : base(29) { this.item = item; }
            /// <summary>
            /// Field index 0 of tag 29, matching the constructor's literal.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 29, 0)]
            public ImmutableArray<Position> Item => item;
        }

        public partial class TypeXmlNode
        {
            /// <summary>
            /// Position array for a TypeXmlNode. It is hidden from the debugger like the item
            /// fields of the other cases, and is readonly, so it is set only during construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly ImmutableArray<Position> item;
        }
    }
}
