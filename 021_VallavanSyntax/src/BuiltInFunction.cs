/*
 * Looks up built-in function definitions and turns documentation type names into type definitions.
 * The three Find methods query the shared BuiltInFunctionIndex.Instance and wrap the first match
 * in an F# option, returning null, which F# reads as None, when nothing matches.
 * CreateFromAlMethod builds a BuiltInFunctionDefinition from an ALMethod and maps its optional
 * return value to a TypeDefinition. ResolveTypeDefinition maps a name string to a TypeDefinition
 * case and throws for any name it does not list. The two table properties read their dictionaries
 * straight from BuiltInFunctionRegistry, and HasBuiltInMethods combines an object-type check with
 * the index's instanceMethods map.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Syntax
{
	[AutoOpen]
	public static partial class BuiltInFunction
	{
		/// <summary>
		/// Chooses between two fixed base addresses and appends id unchanged, with no encoding or
		/// trimming. A hyphen anywhere in id selects the first base, so "a-b" goes there and "ab"
		/// goes to the second. A null id throws when Contains is called.
		/// </summary>
		internal static string CreateMsdnLink(string id)
		{
			// Contains("-") matches a hyphen at any position, including the first or last
			// character.
			if (id.Contains("-"))
			{
				return "https://docs.microsoft.com/en-us/dynamics-nav/" + id;
			}
			return "https://msdn.microsoft.com/en-us/library/" + id;
		}

		/// <summary>
		/// Each get reads BuiltInFunctionRegistry.FunctionTable again, so callers see whatever that
		/// field holds at the moment of the call. As a FrozenDictionary it cannot be changed
		/// through this property.
		/// </summary>
		internal static FrozenDictionary<string,FieldArgumentTableFunction> fieldArgumentTableFunctionsByName
		{
			get
			{
				return global::Vallavan.Syntax.StartupCode.BuiltInFunctionRegistry.FunctionTable;
			}
		}

		/// <summary>
		/// Returns the registry's MutableFunctionTable itself rather than a copy, so any change a
		/// caller makes through this property is visible to every later reader of that dictionary.
		/// </summary>
		internal static Dictionary<string,FieldArgumentTableFunction> MutableFieldArgumentTableFunctionsByName
		{
			get
			{
				return global::Vallavan.Syntax.StartupCode.BuiltInFunctionRegistry.MutableFunctionTable;
			}
		}

		/// <summary>
		/// Returns None when the index has no instance method under this type and identifier. When
		/// it has several, only the one at position zero is returned and the others are ignored, so
		/// the index's ordering decides which overload wins.
		/// </summary>
		internal static FSharpOption<BuiltInFunctionDefinition> FindInstanceMethod(TypeId typeId, Identifier id)
		{
			var matchValue = BuiltInFunctionIndex.Instance.InstanceMethods(typeId, id);
			// An empty result means no match. The null return is how an F# option represents None,
			// so F# callers see None here.
			if (matchValue.Length == 0) 
			{
				return null;
			}
			else
			{
				// Only index zero is read, so a lookup with several entries yields the first.
				var m = matchValue[0];
				return FSharpOption<BuiltInFunctionDefinition>.Some(m);
			}
		}

		/// <summary>
		/// Same first-match rule as FindInstanceMethod, but the lookup is keyed by a DataType
		/// rather than a TypeId. An empty result gives None.
		/// </summary>
		internal static FSharpOption<BuiltInFunctionDefinition> FindDataTypeStaticMethod(DataType dt, Identifier id)
		{
			var matchValue = BuiltInFunctionIndex.Instance.DataTypeStaticMethods(dt, id);
			if (matchValue.Length == 0) 
			{
				return null;
			}
			else
			{
				var m = matchValue[0];
				return FSharpOption<BuiltInFunctionDefinition>.Some(m);
			}
		}

		/// <summary>
		/// Looks up a name that has no type qualifier. An empty result gives None, and only the
		/// first of several matches is returned.
		/// </summary>
		internal static FSharpOption<BuiltInFunctionDefinition> FindUnqualifiedStaticMethod(Identifier id)
		{
			var matchValue = BuiltInFunctionIndex.Instance.UnqualifiedStaticMethods(id);
			if (matchValue.Length == 0) 
			{
				return null;
			}
			else
			{
				var m = matchValue[0];
				return FSharpOption<BuiltInFunctionDefinition>.Some(m);
			}
		}

		/// <summary>
		/// Copies the method name and the given typeId into the new definition unchanged. The third
		/// constructor argument is taken from alMethod.uriText. The return type is converted only
		/// when one is present.
		/// </summary>
		public static BuiltInFunctionDefinition CreateFromAlMethod(TypeId typeId, ALMethod alMethod)
		{
			var name = alMethod.methodName;
			var typeId2 = typeId;
			var parameters = alMethod.uriText;
			var matchValue = alMethod.returnValueOption;
			FSharpOption<TypeDefinition> retVal0;
			// A null returnValueOption is F#'s None. It becomes a None return type, so the
			// definition describes a method with no return value instead of failing.
			if (matchValue is not null) 
			{
				var rVal = matchValue.Value;
				// TypeDefinitionOfReturnValue turns the stored return value into a TypeDefinition.
				// It is called only on the Some branch, so it never receives a missing value.
				retVal0 = FSharpOption<TypeDefinition>.Some(TypeDefinitionOfReturnValue(rVal));
			}
			else
			{
				retVal0 = null;
			}
			return new BuiltInFunctionDefinition(name, typeId2, parameters, retVal0);
		}

		public static bool HasBuiltInMethods(TypeId a)
		{
			// A non-null result from ObjectTypeOfTypeId is enough, and the index is not consulted. Only when ObjectTypeOfTypeId
			// gives nothing does the answer depend on instanceMethods having an entry for this
			// type.
			var matchValue = Extensions.SyntaxExtensions.ObjectTypeOfTypeId(a);
			var retVal0 = matchValue is not null;
			if (retVal0) 
			{
				return true;
			}
			else
			{
				// BuiltInFunctionIndex.Instance is the same shared index the Find methods query,
				// so a type counts as having built-ins here exactly when instance methods are
				// registered for its TypeId.
				var b = BuiltInFunctionIndex.Instance;
				return b.instanceMethods.ContainsKey(a);
			}
		}

		/// <summary>
		/// Maps one documentation type name to a TypeDefinition. Matching is exact and case
		/// sensitive, so "text" or " Text" fall to the default branch and throw. A null name also
		/// reaches the default branch. Every definition built here carries an empty position array.
		/// </summary>
		public static TypeDefinition ResolveTypeDefinition(string name)
		{
			// Builds one shared name reference before the switch. Codeunit, Enum, Page, Query,
			// Record, Report, TestPage, TestRequestPage and Xmlport all receive this same
			// reference. The cases that do not use it still pay for building it.
			var x = Reference.NewNameReference(new QualifiedName(ImmutableArray.Create<Identifier>(new Identifier("default".Trim(new[] {'"'}), new Position(0, 0, 0, 0)))));
			switch (name)
			{
				// The bare generic names go to NewTypeGeneric unchanged. Bracketed forms keep
				// their brackets, so "[TKey]" yields a generic named "[TKey]", while "TKey" yields
				// one named "TKey".
				case "T":
				case "TKey":
				case "[TKey]":
				case "TValue":
				case "[TValue]":
					return TypeDefinition.NewTypeGeneric(name);
				// The list forms strip the brackets from the element name. For example, "List of
				// [TKey]" becomes a list of the generic "TKey", not "[TKey]", so it differs from
				// the result for "[TKey]" above.
				case "List of [TKey]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeGeneric("TKey"), ImmutableArray<Position>.Empty);
				case "List of [TValue]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeGeneric("TValue"), ImmutableArray<Position>.Empty);
				case "List of [T]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeGeneric("T"), ImmutableArray<Position>.Empty);
				case "List of [Guid]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeGUID(ImmutableArray<Position>.Empty), ImmutableArray<Position>.Empty);
				case "List of [Text]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeText(null, ImmutableArray<Position>.Empty), ImmutableArray<Position>.Empty);
				case "List of [Integer]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeInteger(ImmutableArray<Position>.Empty), ImmutableArray<Position>.Empty);
				case "List of [JsonToken]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeJsonToken(ImmutableArray<Position>.Empty), ImmutableArray<Position>.Empty);
				case "List of [ModuleDependencyInfo]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeModuleDependencyInfo(ImmutableArray<Position>.Empty), ImmutableArray<Position>.Empty);
				case "List of [ModuleInfo]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeModuleInfo(ImmutableArray<Position>.Empty), ImmutableArray<Position>.Empty);
				case "List of [ErrorInfo]":
					return TypeDefinition.NewTypeList(TypeDefinition.NewTypeErrorInfo(ImmutableArray<Position>.Empty), ImmutableArray<Position>.Empty);
				// This is the only dictionary form with concrete types: both key and value are
				// Text, with a null first argument to NewTypeText. The plain "Dictionary" case
				// below uses TypeAny for both.
				case "Dictionary of [Text, Text]":
					return TypeDefinition.NewTypeDictionary(TypeDefinition.NewTypeText(null, ImmutableArray<Position>.Empty), TypeDefinition.NewTypeText(null, ImmutableArray<Position>.Empty), ImmutableArray<Position>.Empty);
				case "Action":
					return TypeDefinition.NewTypeAction(ImmutableArray<Position>.Empty);
				case "Any":
					return TypeDefinition.TypeAny;
				case "BigInteger":
					return TypeDefinition.NewTypeBigInteger(ImmutableArray<Position>.Empty);
				case "BigText":
					return TypeDefinition.NewTypeBigText(ImmutableArray<Position>.Empty);
				case "Blob":
					return TypeDefinition.NewTypeBlob(ImmutableArray<Position>.Empty);
				case "Boolean":
					return TypeDefinition.NewTypeBoolean(ImmutableArray<Position>.Empty);
				case "Byte":
					return TypeDefinition.NewTypeByte(ImmutableArray<Position>.Empty);
				case "Char":
					return TypeDefinition.NewTypeChar(ImmutableArray<Position>.Empty);
				case "ClientType":
					return TypeDefinition.NewTypeClientType(ImmutableArray<Position>.Empty);
				case "Code":
					// Code is built with 0 as its first argument. The Text cases, by contrast,
					// pass null to NewTypeText.
					return TypeDefinition.NewTypeCode(0, ImmutableArray<Position>.Empty);
				case "Codeunit":
					return TypeDefinition.NewTypeCodeunit(x, ImmutableArray<Position>.Empty);
				case "Cookie":
					return TypeDefinition.NewTypeCookie(ImmutableArray<Position>.Empty);
				case "DataClassification":
					return TypeDefinition.NewTypeDataClassification(ImmutableArray<Position>.Empty);
				case "DataScope":
					return TypeDefinition.NewTypeDataScope(ImmutableArray<Position>.Empty);
				case "DataTransfer":
					return TypeDefinition.NewTypeDataTransfer(ImmutableArray<Position>.Empty);
				case "Date":
					return TypeDefinition.NewTypeDate(ImmutableArray<Position>.Empty);
				case "DateFormula":
					return TypeDefinition.NewTypeDateFormula(ImmutableArray<Position>.Empty);
				case "DateTime":
					return TypeDefinition.NewTypeDateTime(ImmutableArray<Position>.Empty);
				case "Decimal":
					return TypeDefinition.NewTypeDecimal(ImmutableArray<Position>.Empty);
				case "DefaultLayout":
					return TypeDefinition.NewTypeDefaultLayout(ImmutableArray<Position>.Empty);
				case "Dialog":
					return TypeDefinition.NewTypeDialog(ImmutableArray<Position>.Empty);
				case "Dictionary":
					// With no element types named, key and value fall back to TypeAny, matching
					// how the plain "List" case uses TypeAny for its element.
					return TypeDefinition.NewTypeDictionary(TypeDefinition.TypeAny, TypeDefinition.TypeAny, ImmutableArray<Position>.Empty);
				case "DotNet":
					return TypeDefinition.NewTypeDotNet(new QualifiedName(ImmutableArray.Create<Identifier>(new Identifier("", new Position(0, 0, 0, 0)))), ImmutableArray<Position>.Empty);
				case "Duration":
					return TypeDefinition.NewTypeDuration(ImmutableArray<Position>.Empty);
				case "Enum":
					return TypeDefinition.NewTypeEnum(x, ImmutableArray<Position>.Empty);
				case "ErrorInfo":
					return TypeDefinition.NewTypeErrorInfo(ImmutableArray<Position>.Empty);
				case "ErrorType":
					return TypeDefinition.NewTypeErrorType(ImmutableArray<Position>.Empty);
				case "ExecutionContext":
					return TypeDefinition.NewTypeExecutionContext(ImmutableArray<Position>.Empty);
				case "ExecutionMode":
					return TypeDefinition.NewTypeExecutionMode(ImmutableArray<Position>.Empty);
				case "FieldClass":
					return TypeDefinition.NewTypeFieldClass(ImmutableArray<Position>.Empty);
				case "FieldRef":
					return TypeDefinition.NewTypeFieldRef(ImmutableArray<Position>.Empty);
				case "FieldType":
					return TypeDefinition.NewTypeFieldType(ImmutableArray<Position>.Empty);
				case "File":
					return TypeDefinition.NewTypeFile(ImmutableArray<Position>.Empty);
				case "FileUpload":
					return TypeDefinition.NewTypeFileUpload(ImmutableArray<Position>.Empty);
				case "FilterPageBuilder":
					return TypeDefinition.NewTypeFilterPageBuilder(ImmutableArray<Position>.Empty);
				case "Guid":
					return TypeDefinition.NewTypeGUID(ImmutableArray<Position>.Empty);
				case "HttpClient":
					return TypeDefinition.NewTypeHttpClient(ImmutableArray<Position>.Empty);
				case "HttpContent":
					return TypeDefinition.NewTypeHttpContent(ImmutableArray<Position>.Empty);
				case "HttpHeaders":
					return TypeDefinition.NewTypeHttpHeaders(ImmutableArray<Position>.Empty);
				case "HttpRequestType":
					return TypeDefinition.NewTypeHttpRequestType(ImmutableArray<Position>.Empty);
				case "HttpRequestMessage":
					return TypeDefinition.NewTypeHttpRequestMessage(ImmutableArray<Position>.Empty);
				case "HttpResponseMessage":
					return TypeDefinition.NewTypeHttpResponseMessage(ImmutableArray<Position>.Empty);
				case "TestHttpRequestMessage":
					return TypeDefinition.NewTypeTestHttpRequestMessage(ImmutableArray<Position>.Empty);
				case "TestHttpResponseMessage":
					return TypeDefinition.NewTypeTestHttpResponseMessage(ImmutableArray<Position>.Empty);
				case "InStream":
					return TypeDefinition.NewTypeInStream(ImmutableArray<Position>.Empty);
				case "Integer":
					return TypeDefinition.NewTypeInteger(ImmutableArray<Position>.Empty);
				case "IsolationLevel":
					return TypeDefinition.NewTypeIsolationLevel(ImmutableArray<Position>.Empty);
				case "JsonArray":
					return TypeDefinition.NewTypeJsonArray(ImmutableArray<Position>.Empty);
				case "JsonObject":
					return TypeDefinition.NewTypeJsonObject(ImmutableArray<Position>.Empty);
				case "JsonToken":
					return TypeDefinition.NewTypeJsonToken(ImmutableArray<Position>.Empty);
				case "JsonValue":
					return TypeDefinition.NewTypeJsonValue(ImmutableArray<Position>.Empty);
				case "KeyRef":
					return TypeDefinition.NewTypeKeyRef(ImmutableArray<Position>.Empty);
				case "Label":
					// Label gets an empty text and a null second argument, because the name alone
					// gives no label value.
					return TypeDefinition.NewTypeLabel("", null, ImmutableArray<Position>.Empty);
				case "List":
					return TypeDefinition.NewTypeList(TypeDefinition.TypeAny, ImmutableArray<Position>.Empty);
				case "Media":
					return TypeDefinition.NewTypeMedia(ImmutableArray<Position>.Empty);
				case "MediaSet":
					return TypeDefinition.NewTypeMediaSet(ImmutableArray<Position>.Empty);
				case "ModuleDependencyInfo":
					return TypeDefinition.NewTypeModuleDependencyInfo(ImmutableArray<Position>.Empty);
				case "ModuleInfo":
					return TypeDefinition.NewTypeModuleInfo(ImmutableArray<Position>.Empty);
				case "Notification":
					return TypeDefinition.NewTypeNotification(ImmutableArray<Position>.Empty);
				case "NotificationScope":
					return TypeDefinition.NewTypeNotificationScope(ImmutableArray<Position>.Empty);
				case "ObjectType":
					return TypeDefinition.NewTypeObjectType(ImmutableArray<Position>.Empty);
				case "Option":
					// Option is built with an empty member list, since the name carries no option
					// values.
					return TypeDefinition.NewTypeOption(FSharpList<FSharpOption<Identifier>>.Empty, ImmutableArray<Position>.Empty);
				case "OutStream":
					return TypeDefinition.NewTypeOutStream(ImmutableArray<Position>.Empty);
				case "Page":
					return TypeDefinition.NewTypePage(x, ImmutableArray<Position>.Empty);
				case "PageBackgroundTaskErrorLevel":
					return TypeDefinition.NewTypePageBackgroundTaskErrorLevel(ImmutableArray<Position>.Empty);
				case "PageStyle":
					return TypeDefinition.NewTypePageStyle(ImmutableArray<Position>.Empty);
				case "PromptMode":
					return TypeDefinition.NewTypePromptMode(ImmutableArray<Position>.Empty);
				case "Query":
					return TypeDefinition.NewTypeQuery(x, ImmutableArray<Position>.Empty);
				case "Record":
					return TypeDefinition.NewTypeRecord(x, ImmutableArray<Position>.Empty);
				case "RecordId":
					return TypeDefinition.NewTypeRecordID(ImmutableArray<Position>.Empty);
				case "RecordRef":
					return TypeDefinition.NewTypeRecordRef(ImmutableArray<Position>.Empty);
				case "Report":
					return TypeDefinition.NewTypeReport(x, ImmutableArray<Position>.Empty);
				case "ReportFormat":
					return TypeDefinition.NewTypeReportFormat(ImmutableArray<Position>.Empty);
				case "SecretText":
					return TypeDefinition.NewTypeSecretText(null, ImmutableArray<Position>.Empty);
				case "SecurityFilter":
					return TypeDefinition.NewTypeSecurityFilter(ImmutableArray<Position>.Empty);
				case "SessionSettings":
					return TypeDefinition.NewTypeSessionSettings(ImmutableArray<Position>.Empty);
				// "String" and "Text" produce the same definition, NewTypeText with a null first
				// argument, so callers cannot tell them apart afterwards.
				case "String":
					return TypeDefinition.NewTypeText(null, ImmutableArray<Position>.Empty);
				case "TableConnectionType":
					return TypeDefinition.NewTypeTableConnectionType(ImmutableArray<Position>.Empty);
				case "TestPage":
					return TypeDefinition.NewTypeTestPage(x, ImmutableArray<Position>.Empty);
				case "TestPermissions":
					return TypeDefinition.NewTypeTestPermissions(ImmutableArray<Position>.Empty);
				case "TestRequestPage":
					return TypeDefinition.NewTypeTestRequestPage(x, ImmutableArray<Position>.Empty);
				case "Text":
					return TypeDefinition.NewTypeText(null, ImmutableArray<Position>.Empty);
				case "TextBuilder":
					return TypeDefinition.NewTypeTextBuilder(ImmutableArray<Position>.Empty);
				case "TextConst":
					// TextConst starts with an empty list of IdentifierEqualsString entries,
					// because the name supplies none.
					return TypeDefinition.NewTypeTextConst(FSharpList<IdentifierEqualsString>.Empty, ImmutableArray<Position>.Empty);
				case "TextEncoding":
					return TypeDefinition.NewTypeTextEncoding(ImmutableArray<Position>.Empty);
				case "Time":
					return TypeDefinition.NewTypeTime(ImmutableArray<Position>.Empty);
				case "TransactionModel":
					return TypeDefinition.NewTypeTransactionModel(ImmutableArray<Position>.Empty);
				case "TransactionType":
					return TypeDefinition.NewTypeTransactionType(ImmutableArray<Position>.Empty);
				case "Variant":
					return TypeDefinition.NewTypeVariant(ImmutableArray<Position>.Empty);
				case "Verbosity":
					return TypeDefinition.NewTypeVerbosity(ImmutableArray<Position>.Empty);
				case "Version":
					return TypeDefinition.NewTypeVersion(ImmutableArray<Position>.Empty);
				case "WebServiceActionContext":
					return TypeDefinition.NewTypeWebServiceActionContext(ImmutableArray<Position>.Empty);
				case "WebServiceActionResultCode":
					return TypeDefinition.NewTypeWebServiceActionResultCode(ImmutableArray<Position>.Empty);
				case "XmlAttribute":
					return TypeDefinition.NewTypeXmlAttribute(ImmutableArray<Position>.Empty);
				case "XmlAttributeCollection":
					return TypeDefinition.NewTypeXmlAttributeCollection(ImmutableArray<Position>.Empty);
				case "XmlCData":
					return TypeDefinition.NewTypeXmlCData(ImmutableArray<Position>.Empty);
				case "XmlComment":
					return TypeDefinition.NewTypeXmlComment(ImmutableArray<Position>.Empty);
				case "XmlDeclaration":
					return TypeDefinition.NewTypeXmlDeclaration(ImmutableArray<Position>.Empty);
				case "XmlDocument":
					return TypeDefinition.NewTypeXmlDocument(ImmutableArray<Position>.Empty);
				case "XmlDocumentType":
					return TypeDefinition.NewTypeXmlDocumentType(ImmutableArray<Position>.Empty);
				case "XmlElement":
					return TypeDefinition.NewTypeXmlElement(ImmutableArray<Position>.Empty);
				case "XmlNamespaceManager":
					return TypeDefinition.NewTypeXmlNamespaceManager(ImmutableArray<Position>.Empty);
				case "XmlNameTable":
					return TypeDefinition.NewTypeXmlNameTable(ImmutableArray<Position>.Empty);
				case "XmlNode":
					return TypeDefinition.NewTypeXmlNode(ImmutableArray<Position>.Empty);
				case "XmlNodeList":
					return TypeDefinition.NewTypeXmlNodeList(ImmutableArray<Position>.Empty);
				case "Xmlport":
					return TypeDefinition.NewTypeXMLport(x, ImmutableArray<Position>.Empty);
				case "XmlProcessingInstruction":
					return TypeDefinition.NewTypeXmlProcessingInstruction(ImmutableArray<Position>.Empty);
				case "XmlReadOptions":
					return TypeDefinition.NewTypeXmlReadOptions(ImmutableArray<Position>.Empty);
				case "XmlText":
					return TypeDefinition.NewTypeXmlText(ImmutableArray<Position>.Empty);
				case "XmlWriteOptions":
					return TypeDefinition.NewTypeXmlWriteOptions(ImmutableArray<Position>.Empty);
				default:
					// Any name not listed above, including null, ends here. The F# printf helper
					// formats the name into the message and throws instead of returning, so a
					// missing case appears as an exception at the call rather than as a wrong
					// type.
					return PrintfModule.PrintFormatToStringThenFail<TypeDefinition,TypeDefinition>(new PrintfFormat<TypeDefinition, Unit, string, TypeDefinition, string>("No TypeDefinition found for type with documentation name: %s%P()", new object[] { name }, null));
			}
		}
	}
}
