/*
 * Turns AL type names from parsed source into TypeDefinition values, and builds object-reference
 * properties and permission entries. Plain type names enter through ParseSimpleType and pass down
 * a chain of ten helpers, each testing eight or nine names while ignoring case and handing the
 * name on to the next. The last helper, ParseSessionAndUiType, logs a warning and returns an
 * unspecified type. Object kinds such as record, page or codeunit are matched case-sensitively by
 * TryParseObjectReferenceType and its helper, which return null (F# None) instead of failing.
 * Sized types, generic types and unknown object-reference properties throw System.Exception on bad
 * input. The class has no fields; apart from the warning log, every result depends only on the
 * arguments.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Serilog;

namespace Vallavan.ALParser.Common;

/// <summary>
/// The AutoOpen and module mapping attributes make F# treat this class as a module that opens with
/// its namespace, so F# callers can write ParseSimpleType without the CommonTypes prefix.
/// </summary>
[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class CommonTypes {
  /// <summary>
  /// Last link of the simple-type chain, reached only after every earlier helper has rejected the
  /// name. It checks eight session and UI names. Any other name is logged as a warning and returned
  /// as an unspecified simple type that keeps the original spelling and positions. The Unit
  /// parameter carries no data, and callers in this file pass null for it. This is the only place
  /// the warning is raised, so a name added to any earlier link stops producing it.
  /// </summary>
  internal static TypeDefinition ParseSessionAndUiType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    // Each block in these helpers follows one pattern: compare the name ignoring case, build the
    // matching TypeDefinition or leave null, and return at once if something was built. A null
    // name matches nothing, because the static string.Equals returns false against null, so it
    // falls through to the warning.
    bool isTelemetryScope = string.Equals("TelemetryScope",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition telemetryScopeDef = isTelemetryScope ? TypeDefinition.NewTypeTelemetryScope(positions) : null;
    // Returning as soon as a definition exists ends the whole search, so later blocks, later links
    // and the fallback warning are all skipped.
    if (!(telemetryScopeDef is null)) {
      return telemetryScopeDef;
    }
    bool isDataTransfer = string.Equals("DataTransfer",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition dataTransferDef = isDataTransfer ? TypeDefinition.NewTypeDataTransfer(positions) : null;
    if (!(dataTransferDef is null)) {
      return dataTransferDef;
    }
    bool isIsolationLevel = string.Equals("IsolationLevel",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition isolationLevelDef = isIsolationLevel ? TypeDefinition.NewTypeIsolationLevel(positions) : null;
    if (!(isolationLevelDef is null)) {
      return isolationLevelDef;
    }
    bool isPromptMode = string.Equals("PromptMode",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition promptModeDef = isPromptMode ? TypeDefinition.NewTypePromptMode(positions) : null;
    if (!(promptModeDef is null)) {
      return promptModeDef;
    }
    bool isFileUpload = string.Equals("FileUpload",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition fileUploadDef = isFileUpload ? TypeDefinition.NewTypeFileUpload(positions) : null;
    if (!(fileUploadDef is null)) {
      return fileUploadDef;
    }
    bool isCookie = string.Equals("Cookie",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition cookieDef = isCookie ? TypeDefinition.NewTypeCookie(positions) : null;
    if (!(cookieDef is null)) {
      return cookieDef;
    }
    bool isPageStyle = string.Equals("PageStyle",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition pageStyleDef = isPageStyle ? TypeDefinition.NewTypePageStyle(positions) : null;
    if (!(pageStyleDef is null)) {
      return pageStyleDef;
    }
    bool isReportLayoutType = string.Equals("ReportLayoutType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition reportLayoutTypeDef = isReportLayoutType ? TypeDefinition.NewTypeReportLayoutType(positions) : null;
    if (!(reportLayoutTypeDef is null)) {
      return reportLayoutTypeDef;
    }
    // Example: an unknown name gets here only after 97 failed comparisons, nine in each of the
    // nine nine-name groups and eight in each of the two eight-name groups. It then logs one
    // warning per call, so a name met many times warns many times.
    Serilog.Log.Warning("Unknown type name '{typeName}'", name);
    // The unspecified type keeps the name exactly as written, casing included, together with the
    // positions it came with.
    return TypeDefinition.NewTypeSimpleUnspecified(name, positions);
  }

  /// <summary>
  /// Tenth link: nine metadata-related names. Any other name, with the same positions, goes to
  /// ParseSessionAndUiType.
  /// </summary>
  internal static TypeDefinition ParseMetadataType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isFieldType = string.Equals("FieldType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition fieldTypeDef = isFieldType ? TypeDefinition.NewTypeFieldType(positions) : null;
    if (!(fieldTypeDef is null)) {
      return fieldTypeDef;
    }
    bool isHttpContent = string.Equals("HttpContent",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition httpContentDef = isHttpContent ? TypeDefinition.NewTypeHttpContent(positions) : null;
    if (!(httpContentDef is null)) {
      return httpContentDef;
    }
    // NotificationScope and Notification sit in different links, but comparison is on whole
    // strings, so neither name can match the other's test.
    bool isNotificationScope = string.Equals("NotificationScope",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition notificationScopeDef = isNotificationScope ? TypeDefinition.NewTypeNotificationScope(positions) : null;
    if (!(notificationScopeDef is null)) {
      return notificationScopeDef;
    }
    bool isPageBackgroundTaskErrorLevel = string.Equals("PageBackgroundTaskErrorLevel",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition pageBackgroundTaskErrorLevelDef = isPageBackgroundTaskErrorLevel ? TypeDefinition.NewTypePageBackgroundTaskErrorLevel(positions) : null;
    if (!(pageBackgroundTaskErrorLevelDef is null)) {
      return pageBackgroundTaskErrorLevelDef;
    }
    bool isDefaultLayout = string.Equals("DefaultLayout",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition defaultLayoutDef = isDefaultLayout ? TypeDefinition.NewTypeDefaultLayout(positions) : null;
    if (!(defaultLayoutDef is null)) {
      return defaultLayoutDef;
    }
    bool isObjectType = string.Equals("ObjectType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition objectTypeDef = isObjectType ? TypeDefinition.NewTypeObjectType(positions) : null;
    if (!(objectTypeDef is null)) {
      return objectTypeDef;
    }
    bool isSecurityFilter = string.Equals("SecurityFilter",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition securityFilterDef = isSecurityFilter ? TypeDefinition.NewTypeSecurityFilter(positions) : null;
    if (!(securityFilterDef is null)) {
      return securityFilterDef;
    }
    bool isTransactionModel = string.Equals("TransactionModel",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition transactionModelDef = isTransactionModel ? TypeDefinition.NewTypeTransactionModel(positions) : null;
    if (!(transactionModelDef is null)) {
      return transactionModelDef;
    }
    bool isWebServiceActionResultCode = string.Equals("WebServiceActionResultCode",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition webServiceActionResultCodeDef = isWebServiceActionResultCode ? TypeDefinition.NewTypeWebServiceActionResultCode(positions) : null;
    if (!(webServiceActionResultCodeDef is null)) {
      return webServiceActionResultCodeDef;
    }
    // The unit argument is passed as null here, as in every link of the chain.
    return CommonTypes.ParseSessionAndUiType(positions, name, null);
  }

  /// <summary>
  /// Ninth link: runtime and context names such as module info, error info and execution context.
  /// Anything else goes on to ParseMetadataType.
  /// </summary>
  internal static TypeDefinition ParseRuntimeInfoType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isModuleInfo = string.Equals("ModuleInfo",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition moduleInfoDef = isModuleInfo ? TypeDefinition.NewTypeModuleInfo(positions) : null;
    if (!(moduleInfoDef is null)) {
      return moduleInfoDef;
    }
    bool isTextBuilder = string.Equals("TextBuilder",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition textBuilderDef = isTextBuilder ? TypeDefinition.NewTypeTextBuilder(positions) : null;
    if (!(textBuilderDef is null)) {
      return textBuilderDef;
    }
    bool isVersion = string.Equals("Version",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition versionDef = isVersion ? TypeDefinition.NewTypeVersion(positions) : null;
    if (!(versionDef is null)) {
      return versionDef;
    }
    bool isWebServiceActionContext = string.Equals("WebServiceActionContext",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition webServiceActionContextDef = isWebServiceActionContext ? TypeDefinition.NewTypeWebServiceActionContext(positions) : null;
    if (!(webServiceActionContextDef is null)) {
      return webServiceActionContextDef;
    }
    bool isDataScope = string.Equals("DataScope",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition dataScopeDef = isDataScope ? TypeDefinition.NewTypeDataScope(positions) : null;
    if (!(dataScopeDef is null)) {
      return dataScopeDef;
    }
    // ErrorInfo and ErrorType share a prefix but need separate whole-name matches, so their
    // relative order does not change which one is returned.
    bool isErrorInfo = string.Equals("ErrorInfo",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition errorInfoDef = isErrorInfo ? TypeDefinition.NewTypeErrorInfo(positions) : null;
    if (!(errorInfoDef is null)) {
      return errorInfoDef;
    }
    bool isErrorType = string.Equals("ErrorType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition errorTypeDef = isErrorType ? TypeDefinition.NewTypeErrorType(positions) : null;
    if (!(errorTypeDef is null)) {
      return errorTypeDef;
    }
    bool isExecutionContext = string.Equals("ExecutionContext",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition executionContextDef = isExecutionContext ? TypeDefinition.NewTypeExecutionContext(positions) : null;
    if (!(executionContextDef is null)) {
      return executionContextDef;
    }
    bool isFieldClass = string.Equals("FieldClass",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition fieldClassDef = isFieldClass ? TypeDefinition.NewTypeFieldClass(positions) : null;
    if (!(fieldClassDef is null)) {
      return fieldClassDef;
    }
    return CommonTypes.ParseMetadataType(positions, name, null);
  }

  /// <summary>
  /// Eighth link: HTTP message and header names and JsonValue. JsonArray, JsonObject and JsonToken
  /// are tested one link earlier. Moving a name between links changes only how many comparisons it
  /// costs, because no two links test the same name.
  /// </summary>
  internal static TypeDefinition ParseHttpAndJsonType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isJsonValue = string.Equals("JsonValue",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition jsonValueDef = isJsonValue ? TypeDefinition.NewTypeJsonValue(positions) : null;
    if (!(jsonValueDef is null)) {
      return jsonValueDef;
    }
    bool isHttpHeaders = string.Equals("HttpHeaders",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition httpHeadersDef = isHttpHeaders ? TypeDefinition.NewTypeHttpHeaders(positions) : null;
    if (!(httpHeadersDef is null)) {
      return httpHeadersDef;
    }
    bool isHttpRequestType = string.Equals("HttpRequestType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition httpRequestTypeDef = isHttpRequestType ? TypeDefinition.NewTypeHttpRequestType(positions) : null;
    if (!(httpRequestTypeDef is null)) {
      return httpRequestTypeDef;
    }
    bool isHttpRequestMessage = string.Equals("HttpRequestMessage",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition httpRequestMessageDef = isHttpRequestMessage ? TypeDefinition.NewTypeHttpRequestMessage(positions) : null;
    if (!(httpRequestMessageDef is null)) {
      return httpRequestMessageDef;
    }
    bool isHttpResponseMessage = string.Equals("HttpResponseMessage",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition httpResponseMessageDef = isHttpResponseMessage ? TypeDefinition.NewTypeHttpResponseMessage(positions) : null;
    if (!(httpResponseMessageDef is null)) {
      return httpResponseMessageDef;
    }
    // The Test variants are distinct names, so "TestHttpRequestMessage" never matches the
    // HttpRequestMessage test above it.
    bool isTestHttpRequestMessage = string.Equals("TestHttpRequestMessage",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition testHttpRequestMessageDef = isTestHttpRequestMessage ? TypeDefinition.NewTypeTestHttpRequestMessage(positions) : null;
    if (!(testHttpRequestMessageDef is null)) {
      return testHttpRequestMessageDef;
    }
    bool isTestHttpResponseMessage = string.Equals("TestHttpResponseMessage",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition testHttpResponseMessageDef = isTestHttpResponseMessage ? TypeDefinition.NewTypeTestHttpResponseMessage(positions) : null;
    if (!(testHttpResponseMessageDef is null)) {
      return testHttpResponseMessageDef;
    }
    bool isHttpClient = string.Equals("HttpClient",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition httpClientDef = isHttpClient ? TypeDefinition.NewTypeHttpClient(positions) : null;
    if (!(httpClientDef is null)) {
      return httpClientDef;
    }
    bool isModuleDependencyInfo = string.Equals("ModuleDependencyInfo",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition moduleDependencyInfoDef = isModuleDependencyInfo ? TypeDefinition.NewTypeModuleDependencyInfo(positions) : null;
    if (!(moduleDependencyInfoDef is null)) {
      return moduleDependencyInfoDef;
    }
    return CommonTypes.ParseRuntimeInfoType(positions, name, null);
  }

  /// <summary>
  /// Seventh link: XML node and option names, followed by the JSON container names. Anything
  /// unmatched goes on to ParseHttpAndJsonType.
  /// </summary>
  internal static TypeDefinition ParseXmlAndJsonNodeType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isXmlNode = string.Equals("XmlNode",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlNodeDef = isXmlNode ? TypeDefinition.NewTypeXmlNode(positions) : null;
    if (!(xmlNodeDef is null)) {
      return xmlNodeDef;
    }
    // XmlNodeList is checked after XmlNode. Because matching is on whole strings, "XmlNodeList"
    // fails the XmlNode test and reaches this one.
    bool isXmlNodeList = string.Equals("XmlNodeList",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlNodeListDef = isXmlNodeList ? TypeDefinition.NewTypeXmlNodeList(positions) : null;
    if (!(xmlNodeListDef is null)) {
      return xmlNodeListDef;
    }
    bool isXmlProcessingInstruction = string.Equals("XmlProcessingInstruction",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlProcessingInstructionDef = isXmlProcessingInstruction ? TypeDefinition.NewTypeXmlProcessingInstruction(positions) : null;
    if (!(xmlProcessingInstructionDef is null)) {
      return xmlProcessingInstructionDef;
    }
    bool isXmlReadOptions = string.Equals("XmlReadOptions",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlReadOptionsDef = isXmlReadOptions ? TypeDefinition.NewTypeXmlReadOptions(positions) : null;
    if (!(xmlReadOptionsDef is null)) {
      return xmlReadOptionsDef;
    }
    bool isXmlText = string.Equals("XmlText",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlTextDef = isXmlText ? TypeDefinition.NewTypeXmlText(positions) : null;
    if (!(xmlTextDef is null)) {
      return xmlTextDef;
    }
    bool isXmlWriteOptions = string.Equals("XmlWriteOptions",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlWriteOptionsDef = isXmlWriteOptions ? TypeDefinition.NewTypeXmlWriteOptions(positions) : null;
    if (!(xmlWriteOptionsDef is null)) {
      return xmlWriteOptionsDef;
    }
    bool isJsonArray = string.Equals("JsonArray",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition jsonArrayDef = isJsonArray ? TypeDefinition.NewTypeJsonArray(positions) : null;
    if (!(jsonArrayDef is null)) {
      return jsonArrayDef;
    }
    bool isJsonObject = string.Equals("JsonObject",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition jsonObjectDef = isJsonObject ? TypeDefinition.NewTypeJsonObject(positions) : null;
    if (!(jsonObjectDef is null)) {
      return jsonObjectDef;
    }
    bool isJsonToken = string.Equals("JsonToken",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition jsonTokenDef = isJsonToken ? TypeDefinition.NewTypeJsonToken(positions) : null;
    if (!(jsonTokenDef is null)) {
      return jsonTokenDef;
    }
    return CommonTypes.ParseHttpAndJsonType(positions, name, null);
  }

  /// <summary>
  /// Sixth link: names for the parts of an XML document. XmlDocument and XmlDocumentType need
  /// separate whole-name matches, so either order between them gives the same result.
  /// </summary>
  internal static TypeDefinition ParseXmlDocumentType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isXmlAttributeCollection = string.Equals("XmlAttributeCollection",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlAttributeCollectionDef = isXmlAttributeCollection ? TypeDefinition.NewTypeXmlAttributeCollection(positions) : null;
    if (!(xmlAttributeCollectionDef is null)) {
      return xmlAttributeCollectionDef;
    }
    bool isXmlCData = string.Equals("XmlCData",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlCDataDef = isXmlCData ? TypeDefinition.NewTypeXmlCData(positions) : null;
    if (!(xmlCDataDef is null)) {
      return xmlCDataDef;
    }
    bool isXmlComment = string.Equals("XmlComment",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlCommentDef = isXmlComment ? TypeDefinition.NewTypeXmlComment(positions) : null;
    if (!(xmlCommentDef is null)) {
      return xmlCommentDef;
    }
    bool isXmlDeclaration = string.Equals("XmlDeclaration",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlDeclarationDef = isXmlDeclaration ? TypeDefinition.NewTypeXmlDeclaration(positions) : null;
    if (!(xmlDeclarationDef is null)) {
      return xmlDeclarationDef;
    }
    bool isXmlDocument = string.Equals("XmlDocument",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlDocumentDef = isXmlDocument ? TypeDefinition.NewTypeXmlDocument(positions) : null;
    if (!(xmlDocumentDef is null)) {
      return xmlDocumentDef;
    }
    bool isXmlDocumentType = string.Equals("XmlDocumentType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlDocumentTypeDef = isXmlDocumentType ? TypeDefinition.NewTypeXmlDocumentType(positions) : null;
    if (!(xmlDocumentTypeDef is null)) {
      return xmlDocumentTypeDef;
    }
    bool isXmlElement = string.Equals("XmlElement",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlElementDef = isXmlElement ? TypeDefinition.NewTypeXmlElement(positions) : null;
    if (!(xmlElementDef is null)) {
      return xmlElementDef;
    }
    bool isXmlNamespaceManager = string.Equals("XmlNamespaceManager",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlNamespaceManagerDef = isXmlNamespaceManager ? TypeDefinition.NewTypeXmlNamespaceManager(positions) : null;
    if (!(xmlNamespaceManagerDef is null)) {
      return xmlNamespaceManagerDef;
    }
    bool isXmlNameTable = string.Equals("XmlNameTable",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlNameTableDef = isXmlNameTable ? TypeDefinition.NewTypeXmlNameTable(positions) : null;
    if (!(xmlNameTableDef is null)) {
      return xmlNameTableDef;
    }
    return CommonTypes.ParseXmlAndJsonNodeType(positions, name, null);
  }

  /// <summary>
  /// Fifth link: text constants, test permissions, notifications, media, session settings, data
  /// classification, verbosity and XmlAttribute. XmlAttribute is tested here, while
  /// XmlAttributeCollection is tested in the next link.
  /// </summary>
  internal static TypeDefinition ParseMediaAndNotificationType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isTextConst = string.Equals("TextConst",name,StringComparison.OrdinalIgnoreCase);
    // TextConst is built with an empty FSharpList of IdentifierEqualsString entries, because this
    // method receives only the name and no values to put in that list.
    TypeDefinition textConstDef = isTextConst ? TypeDefinition.NewTypeTextConst(FSharpList<IdentifierEqualsString>.Empty, positions) : null;
    if (!(textConstDef is null)) {
      return textConstDef;
    }
    bool isTestPermissions = string.Equals("TestPermissions",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition testPermissionsDef = isTestPermissions ? TypeDefinition.NewTypeTestPermissions(positions) : null;
    if (!(testPermissionsDef is null)) {
      return testPermissionsDef;
    }
    bool isNotification = string.Equals("Notification",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition notificationDef = isNotification ? TypeDefinition.NewTypeNotification(positions) : null;
    if (!(notificationDef is null)) {
      return notificationDef;
    }
    bool isMedia = string.Equals("Media",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition mediaDef = isMedia ? TypeDefinition.NewTypeMedia(positions) : null;
    if (!(mediaDef is null)) {
      return mediaDef;
    }
    bool isMediaSet = string.Equals("MediaSet",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition mediaSetDef = isMediaSet ? TypeDefinition.NewTypeMediaSet(positions) : null;
    if (!(mediaSetDef is null)) {
      return mediaSetDef;
    }
    bool isSessionSettings = string.Equals("SessionSettings",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition sessionSettingsDef = isSessionSettings ? TypeDefinition.NewTypeSessionSettings(positions) : null;
    if (!(sessionSettingsDef is null)) {
      return sessionSettingsDef;
    }
    bool isDataClassification = string.Equals("DataClassification",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition dataClassificationDef = isDataClassification ? TypeDefinition.NewTypeDataClassification(positions) : null;
    if (!(dataClassificationDef is null)) {
      return dataClassificationDef;
    }
    bool isVerbosity = string.Equals("Verbosity",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition verbosityDef = isVerbosity ? TypeDefinition.NewTypeVerbosity(positions) : null;
    if (!(verbosityDef is null)) {
      return verbosityDef;
    }
    bool isXmlAttribute = string.Equals("XmlAttribute",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition xmlAttributeDef = isXmlAttribute ? TypeDefinition.NewTypeXmlAttribute(positions) : null;
    if (!(xmlAttributeDef is null)) {
      return xmlAttributeDef;
    }
    return CommonTypes.ParseXmlDocumentType(positions, name, null);
  }

  /// <summary>
  /// Fourth link, one of the two with eight names: durations, text-like types, encodings, table
  /// connections, filter page builders and report formats.
  /// </summary>
  internal static TypeDefinition ParseTextAndDurationType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isDuration = string.Equals("Duration",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition durationDef = isDuration ? TypeDefinition.NewTypeDuration(positions) : null;
    if (!(durationDef is null)) {
      return durationDef;
    }
    bool isBigText = string.Equals("BigText",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition bigTextDef = isBigText ? TypeDefinition.NewTypeBigText(positions) : null;
    if (!(bigTextDef is null)) {
      return bigTextDef;
    }
    bool isTextEncoding = string.Equals("TextEncoding",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition textEncodingDef = isTextEncoding ? TypeDefinition.NewTypeTextEncoding(positions) : null;
    if (!(textEncodingDef is null)) {
      return textEncodingDef;
    }
    bool isTableConnectionType = string.Equals("TableConnectionType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition tableConnectionTypeDef = isTableConnectionType ? TypeDefinition.NewTypeTableConnectionType(positions) : null;
    if (!(tableConnectionTypeDef is null)) {
      return tableConnectionTypeDef;
    }
    bool isFilterPageBuilder = string.Equals("FilterPageBuilder",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition filterPageBuilderDef = isFilterPageBuilder ? TypeDefinition.NewTypeFilterPageBuilder(positions) : null;
    if (!(filterPageBuilderDef is null)) {
      return filterPageBuilderDef;
    }
    bool isReportFormat = string.Equals("ReportFormat",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition reportFormatDef = isReportFormat ? TypeDefinition.NewTypeReportFormat(positions) : null;
    if (!(reportFormatDef is null)) {
      return reportFormatDef;
    }
    bool isText = string.Equals("Text",name,StringComparison.OrdinalIgnoreCase);
    // Text and SecretText found through this chain get a null length, which F# reads as None. Only
    // ParseSizedType below attaches a length, such as the 50 in Text[50].
    TypeDefinition textDef = isText ? TypeDefinition.NewTypeText(null, positions) : null;
    if (!(textDef is null)) {
      return textDef;
    }
    bool isSecretText = string.Equals("SecretText",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition secretTextDef = isSecretText ? TypeDefinition.NewTypeSecretText(null, positions) : null;
    if (!(secretTextDef is null)) {
      return secretTextDef;
    }
    return CommonTypes.ParseMediaAndNotificationType(positions, name, null);
  }

  /// <summary>
  /// Third link: variants, labels, streams, field and key references, files, record IDs and big
  /// integers.
  /// </summary>
  internal static TypeDefinition ParseStreamAndReferenceType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isVariant = string.Equals("Variant",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition variantDef = isVariant ? TypeDefinition.NewTypeVariant(positions) : null;
    if (!(variantDef is null)) {
      return variantDef;
    }
    bool isLabel = string.Equals("Label",name,StringComparison.OrdinalIgnoreCase);
    // Label is the one type in this link whose constructor takes two values besides the positions.
    // Both are fixed, since only the name is known at this point.
    TypeDefinition labelDef = isLabel ? TypeDefinition.NewTypeLabel("", null, positions) : null;
    if (!(labelDef is null)) {
      return labelDef;
    }
    bool isInStream = string.Equals("InStream",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition inStreamDef = isInStream ? TypeDefinition.NewTypeInStream(positions) : null;
    if (!(inStreamDef is null)) {
      return inStreamDef;
    }
    bool isOutStream = string.Equals("OutStream",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition outStreamDef = isOutStream ? TypeDefinition.NewTypeOutStream(positions) : null;
    if (!(outStreamDef is null)) {
      return outStreamDef;
    }
    bool isFieldRef = string.Equals("FieldRef",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition fieldRefDef = isFieldRef ? TypeDefinition.NewTypeFieldRef(positions) : null;
    if (!(fieldRefDef is null)) {
      return fieldRefDef;
    }
    bool isKeyRef = string.Equals("KeyRef",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition keyRefDef = isKeyRef ? TypeDefinition.NewTypeKeyRef(positions) : null;
    if (!(keyRefDef is null)) {
      return keyRefDef;
    }
    bool isFile = string.Equals("File",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition fileDef = isFile ? TypeDefinition.NewTypeFile(positions) : null;
    if (!(fileDef is null)) {
      return fileDef;
    }
    // RecordID is matched as a whole name ignoring case, so "RecordId" and "recordid" give the
    // same type. It is never confused with RecordRef, which is tested in the previous link.
    bool isRecordId = string.Equals("RecordID",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition recordIdDef = isRecordId ? TypeDefinition.NewTypeRecordID(positions) : null;
    if (!(recordIdDef is null)) {
      return recordIdDef;
    }
    bool isBigInteger = string.Equals("BigInteger",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition bigIntegerDef = isBigInteger ? TypeDefinition.NewTypeBigInteger(positions) : null;
    if (!(bigIntegerDef is null)) {
      return bigIntegerDef;
    }
    return CommonTypes.ParseTextAndDurationType(positions, name, null);
  }

  /// <summary>
  /// Second link, called only from ParseSimpleType: record references, GUIDs, dialogs, execution
  /// modes, Char, date formulas, table filters, transaction types and client types.
  /// </summary>
  internal static TypeDefinition ParseDataAndDialogType(ImmutableArray<Position> positions,string name,Unit unitVar) {
    bool isRecordRef = string.Equals("RecordRef",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition recordRefDef = isRecordRef ? TypeDefinition.NewTypeRecordRef(positions) : null;
    if (!(recordRefDef is null)) {
      return recordRefDef;
    }
    bool isGuid = string.Equals("GUID",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition guidDef = isGuid ? TypeDefinition.NewTypeGUID(positions) : null;
    if (!(guidDef is null)) {
      return guidDef;
    }
    bool isDialog = string.Equals("Dialog",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition dialogDef = isDialog ? TypeDefinition.NewTypeDialog(positions) : null;
    if (!(dialogDef is null)) {
      return dialogDef;
    }
    bool isExecutionMode = string.Equals("ExecutionMode",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition executionModeDef = isExecutionMode ? TypeDefinition.NewTypeExecutionMode(positions) : null;
    if (!(executionModeDef is null)) {
      return executionModeDef;
    }
    bool isChar = string.Equals("Char",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition charDef = isChar ? TypeDefinition.NewTypeChar(positions) : null;
    if (!(charDef is null)) {
      return charDef;
    }
    bool isDateFormula = string.Equals("DateFormula",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition dateFormulaDef = isDateFormula ? TypeDefinition.NewTypeDateFormula(positions) : null;
    if (!(dateFormulaDef is null)) {
      return dateFormulaDef;
    }
    bool isTableFilter = string.Equals("TableFilter",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition tableFilterDef = isTableFilter ? TypeDefinition.NewTypeTableFilter(positions) : null;
    if (!(tableFilterDef is null)) {
      return tableFilterDef;
    }
    bool isTransactionType = string.Equals("TransactionType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition transactionTypeDef = isTransactionType ? TypeDefinition.NewTypeTransactionType(positions) : null;
    if (!(transactionTypeDef is null)) {
      return transactionTypeDef;
    }
    bool isClientType = string.Equals("ClientType",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition clientTypeDef = isClientType ? TypeDefinition.NewTypeClientType(positions) : null;
    if (!(clientTypeDef is null)) {
      return clientTypeDef;
    }
    return CommonTypes.ParseStreamAndReferenceType(positions, name, null);
  }

  /// <summary>
  /// Entry point for names written without a length or type arguments. It tests nine common scalar
  /// names, then walks the ten helpers above in order and returns the first match, or the
  /// unspecified fallback. The argument order differs along the chain: this method takes the name
  /// first, while every helper takes the positions first.
  /// </summary>
  public static TypeDefinition ParseSimpleType(string name,ImmutableArray<Position> positions) {
    // Matching ignores case, as AL does ("Blob" and "BLOB", "integer" and "Integer" are one type);
    // an unknown name ends as an unspecified type with a warning.
    bool isAction = string.Equals("Action",name,StringComparison.OrdinalIgnoreCase);
    // Order among these checks affects only how many comparisons a name costs, since each name can
    // pass just one test.
    TypeDefinition actionDef = isAction ? TypeDefinition.NewTypeAction(positions) : null;
    if (!(actionDef is null)) {
      return actionDef;
    }
    bool isBlob = string.Equals("BLOB",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition blobDef = isBlob ? TypeDefinition.NewTypeBlob(positions) : null;
    if (!(blobDef is null)) {
      return blobDef;
    }
    bool isDate = string.Equals("Date",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition dateDef = isDate ? TypeDefinition.NewTypeDate(positions) : null;
    if (!(dateDef is null)) {
      return dateDef;
    }
    bool isTime = string.Equals("Time",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition timeDef = isTime ? TypeDefinition.NewTypeTime(positions) : null;
    if (!(timeDef is null)) {
      return timeDef;
    }
    bool isInteger = string.Equals("Integer",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition integerDef = isInteger ? TypeDefinition.NewTypeInteger(positions) : null;
    if (!(integerDef is null)) {
      return integerDef;
    }
    bool isBoolean = string.Equals("Boolean",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition booleanDef = isBoolean ? TypeDefinition.NewTypeBoolean(positions) : null;
    if (!(booleanDef is null)) {
      return booleanDef;
    }
    bool isByte = string.Equals("Byte",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition byteDef = isByte ? TypeDefinition.NewTypeByte(positions) : null;
    if (!(byteDef is null)) {
      return byteDef;
    }
    // DateTime is tested after Date and Time, but "DateTime" fails both of those whole-string
    // tests, so this order does not decide the result.
    bool isDateTime = string.Equals("DateTime",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition dateTimeDef = isDateTime ? TypeDefinition.NewTypeDateTime(positions) : null;
    if (!(dateTimeDef is null)) {
      return dateTimeDef;
    }
    bool isDecimal = string.Equals("Decimal",name,StringComparison.OrdinalIgnoreCase);
    TypeDefinition decimalDef = isDecimal ? TypeDefinition.NewTypeDecimal(positions) : null;
    if (!(decimalDef is null)) {
      return decimalDef;
    }
    // Example: "guid" fails the nine checks above, and ParseDataAndDialogType matches it against
    // "GUID" on its second test, eleven comparisons in all.
    return CommonTypes.ParseDataAndDialogType(positions, name, null);
  }

  /// <summary>
  /// Second half of TryParseObjectReferenceType, covering xmlport, query, enum, interface and
  /// controladdin. Unlike the simple-type chain, comparison is ordinal, so only these exact
  /// lowercase spellings match; "Enum" does not. Every result gets an empty positions array, so
  /// source positions must be attached elsewhere if needed.
  /// </summary>
  internal static FSharpOption<TypeDefinition> ParseNonPageObjectReferenceType(string typ,Reference reference,Unit unitVar) {
    bool isXmlport = string.Equals("xmlport",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> xmlportDef = isXmlport ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeXMLport(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(xmlportDef is null)) {
      return xmlportDef;
    }
    bool isQuery = string.Equals("query",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> queryDef = isQuery ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeQuery(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(queryDef is null)) {
      return queryDef;
    }
    bool isEnum = string.Equals("enum",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> enumDef = isEnum ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeEnum(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(enumDef is null)) {
      return enumDef;
    }
    bool isInterface = string.Equals("interface",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> interfaceDef = isInterface ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeInterface(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(interfaceDef is null)) {
      return interfaceDef;
    }
    bool isControlAddIn = string.Equals("controladdin",typ,StringComparison.Ordinal);
    // The last check returns its result directly, so a kind that matches nothing yields null. F#
    // reads this as None, and callers get an absent type rather than an exception.
    return isControlAddIn ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeControlAddIn(reference, ImmutableArray<Position>.Empty)) : null;
  }

  /// <summary>
  /// Maps an object-kind word and a referenced object to a reference type, returning Some on a
  /// match and null (None) otherwise, without throwing. isTemporary matters only for record and is
  /// ignored for every other kind. Matching is ordinal, so the kind must already be lowercase:
  /// "record" matches, while "Record" returns None.
  /// </summary>
  public static FSharpOption<TypeDefinition> TryParseObjectReferenceType(string typ,Reference reference,bool isTemporary) {
    bool isRecord = string.Equals("record",typ,StringComparison.Ordinal);
    // Example: typ "record" with isTemporary true gives Some(TemporaryRecord(reference)), and with
    // false gives Some(Record(reference)). The inner conditional picks the case before it is
    // wrapped in Some.
    FSharpOption<TypeDefinition> recordDef = isRecord ? isTemporary ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeTemporaryRecord(reference, ImmutableArray<Position>.Empty)) : FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeRecord(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(recordDef is null)) {
      return recordDef;
    }
    bool isPage = string.Equals("page",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> pageDef = isPage ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypePage(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(pageDef is null)) {
      return pageDef;
    }
    bool isTestPage = string.Equals("testpage",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> testPageDef = isTestPage ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeTestPage(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(testPageDef is null)) {
      return testPageDef;
    }
    bool isTestRequestPage = string.Equals("testrequestpage",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> testRequestPageDef = isTestRequestPage ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeTestRequestPage(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(testRequestPageDef is null)) {
      return testRequestPageDef;
    }
    bool isReport = string.Equals("report",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> reportDef = isReport ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeReport(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(reportDef is null)) {
      return reportDef;
    }
    bool isCodeunit = string.Equals("codeunit",typ,StringComparison.Ordinal);
    FSharpOption<TypeDefinition> codeunitDef = isCodeunit ? FSharpOption<TypeDefinition>.Some(TypeDefinition.NewTypeCodeunit(reference, ImmutableArray<Position>.Empty)) : null;
    if (!(codeunitDef is null)) {
      return codeunitDef;
    }
    // Kinds other than the six above go to the second helper, which returns null when nothing
    // matches.
    return CommonTypes.ParseNonPageObjectReferenceType(typ, reference, null);
  }

  /// <summary>
  /// "Record Customer" or "Record Customer temporary": the record type of the referenced table.
  /// </summary>
  public static TypeDefinition ParseRecordReferenceType(Reference reference,bool isTemporary) {
    // Gives the same TypeDefinition as TryParseObjectReferenceType with "record", but without the
    // option wrapper and with the same empty positions array.
    return isTemporary ? TypeDefinition.NewTypeTemporaryRecord(reference, ImmutableArray<Position>.Empty) : TypeDefinition.NewTypeRecord(reference, ImmutableArray<Position>.Empty);
  }

  /// <summary>
  /// One entry of a Permissions property: the object type as written (tabledata, codeunit, ...),
  /// the object it names (none for the whole type) and its letters (RIMDX), at the type's position.
  /// </summary>
  public static Permission CreatePermission(Identifier objectType,FSharpOption<Reference> reference,string permissions) {
    // The Permission case takes one tuple, so the info and its positions travel together. The
    // positions hold exactly one entry, the object type identifier's own position; none comes from
    // the reference.
    return Permission.NewPermission((new PermissionInfo(objectType, reference, permissions), ImmutableArray.Create(objectType.Position)));
  }

  /// <summary>
  /// Builds an ObjectReferenceProperty from a property identifier, choosing table or page by the
  /// property's name and keeping the given positions unchanged. Example: LookupPageId with
  /// reference r gives ObjectReference(Page, r), and SourceTable with r gives
  /// ObjectReference(Table, r).
  /// </summary>
  public static Property CreateObjectReferenceProperty(Identifier propertyId,Reference reference,ImmutableArray<Position> pos) {
    ObjectReference objectReference;
    string propertyName = propertyId.Name;
    // Property names are compared ignoring case, as AL writes them either way (LookupPageID,
    // LookupPageId). A new property must go into exactly one branch, which decides whether it
    // refers to a table or a page.
    if (string.Equals("TableNo",propertyName,StringComparison.OrdinalIgnoreCase)
        || string.Equals("SourceTable",propertyName,StringComparison.OrdinalIgnoreCase)) {
      objectReference = new ObjectReference(ObjectType.Table, reference);
    }
    else if (string.Equals("DrillDownPageID",propertyName,StringComparison.OrdinalIgnoreCase)
        || string.Equals("LookupPageID",propertyName,StringComparison.OrdinalIgnoreCase)
        || string.Equals("CardPageID",propertyName,StringComparison.OrdinalIgnoreCase)
        || string.Equals("RoleCenter",propertyName,StringComparison.OrdinalIgnoreCase)
        || string.Equals("NavigationPageId",propertyName,StringComparison.OrdinalIgnoreCase)) {
      objectReference = new ObjectReference(ObjectType.Page, reference);
    }
    else {
      // failwithf throws System.Exception with the property name in its message. An unknown name
      // therefore never reaches the return below, and no default object type is assumed.
      objectReference = PrintfModule.PrintFormatToStringThenFail<ObjectReference, ObjectReference>(new PrintfFormat<ObjectReference, Unit, string, ObjectReference, string>("Unhandled object reference property: %s%P() ", new object[]{ propertyId.Name }, null));
    }
    // The property stores the identifier as written, so its original casing survives even though
    // the branches ignored case.
    return Property.NewObjectReferenceProperty(new ValueTuple<Identifier, ObjectReference, ImmutableArray<Position>>(propertyId, objectReference, pos));
  }

  /// <summary>
  /// Builds Code, Text or SecretText from a type identifier and an optional length, giving every
  /// result an empty positions array. Code needs a length: Code[20] yields Code(20), while a bare
  /// Code throws. Text and SecretText accept both forms and pass lenOpt through unchanged, so
  /// Text[100] keeps Some 100 and a bare Text keeps null (None).
  /// </summary>
  public static TypeDefinition ParseSizedType(Identifier typ,FSharpOption<int> lenOpt) {
    string typeName = typ.Name;
    bool isCode = string.Equals("code",typeName,StringComparison.OrdinalIgnoreCase);
    // An F# option is null when it is None, so a non-null lenOpt means a length was written after
    // the type name.
    if (isCode && !(lenOpt is null)) {
      // Value is read only after the null check. Code stores the length as a plain int, while Text
      // and SecretText keep the option.
      int len = lenOpt.Value;
      return TypeDefinition.NewTypeCode(len, ImmutableArray<Position>.Empty);
    }
    bool isCodeUnsized = string.Equals("code",typeName,StringComparison.OrdinalIgnoreCase);
    // Reached only for Code with no length, because the sized case has already returned.
    if (isCodeUnsized && lenOpt is null) {
      throw new Exception("Code type is expected to have a length");
    }
    bool isText = string.Equals("text",typeName,StringComparison.OrdinalIgnoreCase);
    if (isText && !(lenOpt is null)) {
      // lenOpt itself is stored, so the Text type holds an option that is known to be Some at this
      // point.
      return TypeDefinition.NewTypeText(lenOpt, ImmutableArray<Position>.Empty);
    }
    bool isTextUnsized = string.Equals("text",typeName,StringComparison.OrdinalIgnoreCase);
    if (isTextUnsized && lenOpt is null) {
      // Same TypeText with a null length that ParseTextAndDurationType gives for the name Text,
      // except that the positions array here is empty.
      return TypeDefinition.NewTypeText(null, ImmutableArray<Position>.Empty);
    }
    bool isSecretText = string.Equals("secrettext",typeName,StringComparison.OrdinalIgnoreCase);
    if (isSecretText && !(lenOpt is null)) {
      return TypeDefinition.NewTypeSecretText(lenOpt, ImmutableArray<Position>.Empty);
    }
    bool isSecretTextUnsized = string.Equals("secrettext",typeName,StringComparison.OrdinalIgnoreCase);
    if (isSecretTextUnsized && lenOpt is null) {
      return TypeDefinition.NewTypeSecretText(null, ImmutableArray<Position>.Empty);
    }
    // AL type names are matched in any case ("Code", "code"); any other name ends here, and
    // failwithf throws System.Exception with this message.
    return PrintfModule.PrintFormatToStringThenFail<TypeDefinition, TypeDefinition>(new PrintfFormat<TypeDefinition, Unit, string, TypeDefinition, string>("Unknown type of sized data type: %s%P()", new object[]{ typ.Name }, null));
  }

  /// <summary>
  /// Builds Dictionary or List from a name matched ignoring case and from already-parsed argument
  /// types. The argument count is checked before any indexing: Dictionary needs exactly two, taken
  /// as key then value in list order, and List needs exactly one. Any other count, or any other
  /// name, throws System.Exception. Results carry an empty positions array.
  /// </summary>
  public static TypeDefinition ParseGenericType(string typ,FSharpList<TypeDefinition> arguments) {
    bool isDictionary = string.Equals("dictionary",typ,StringComparison.OrdinalIgnoreCase);
    if (isDictionary) {
      if (arguments.Length != 2) {
        throw new Exception("Dictionary type must have 2 args");
      }
      // Example: Dictionary with [Code, Integer] passes the Length check and gives
      // Dictionary(Code, Integer). Dictionary with only [Integer] throws above, before
      // arguments[1] would be read.
      return TypeDefinition.NewTypeDictionary(arguments[0], arguments[1], ImmutableArray<Position>.Empty);
    }
    bool isList = string.Equals("list",typ,StringComparison.OrdinalIgnoreCase);
    if (isList) {
      if (arguments.Length == 1) {
        // List with [Text] gives List(Text) via Head. An empty argument list fails the count test
        // and throws the message below rather than failing on Head.
        return TypeDefinition.NewTypeList(arguments.Head, ImmutableArray<Position>.Empty);
      }
      else {
        throw new Exception("List must have 1 arg");
      }
    }
    // Any other generic name ends here: failwithf throws System.Exception whose message includes
    // the name as written.
    return PrintfModule.PrintFormatToStringThenFail<TypeDefinition, TypeDefinition>(new PrintfFormat<TypeDefinition, Unit, string, TypeDefinition, string>("Unknown Generic Type: %s%P()", new object[]{ typ }, null));
  }
}
