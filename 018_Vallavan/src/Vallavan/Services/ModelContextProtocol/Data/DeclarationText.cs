/*
 * Produces the source-text forms of declarations: type names, parameter lists and signatures, with
 * automation class names and array dimensions shown in their readable form. declaredType is the
 * hub, mapping each TypeDefinition case to its keyword and recursing into array element types.
 * fieldType and signature build on declaredType, and automationTypeName handles automation
 * identifiers. signature renders each parameter through parameter, using the cached
 * ParameterRenderer function object so it can be passed to F#'s List.map. The automation regex is
 * built once in a static constructor and read through the automationName property.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Index;
using Vallavan.Syntax;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Vallavan.Services.ModelContextProtocol.Data
{
    public static partial class McpDeclarationText
    {
        /// <summary>
        /// Returns the single shared Regex from AutomationPatterns rather than building a new one,
        /// so each call reuses the instance made in that class's static constructor.
        /// </summary>
        internal static Regex automationName
        {
            get { return ReloadWorkspaceTasks.AutomationPatterns.AutomationRegex; }
        }

        /// <summary>
        /// Names that do not match the colon-separated automation form are returned double-quoted
        /// when quoting is required. Names that match are reduced to their "rest" group, e.g.
        /// "x:{AB-12}:Lib.Class" gives "Lib.Class".
        /// </summary>
        public static string automationTypeName(string name)
        {
            Match match = McpDeclarationText.automationName.Match(name);
            string result;
            if (!match.Success)
            {
                result = CalQuoting.quotedWhenRequiredWith(name, '"');
            }
            else
            {
                string value = match.Groups["rest"].Value;
                // When the rest is the literal placeholder pair for an unknown server and class,
                // the braced hex id from the "class" group is the only useful identifier left, so
                // it is returned instead.
                if (string.Equals(value, "Unknown Automation Server.Unknown Class"))
                {
                    result = match.Groups["class"].Value;
                }
                else if (value.StartsWith("''.", StringComparison.Ordinal))
                {
                    // Drops the three-character "''." prefix, i.e. an empty quoted server name and
                    // its dot, so "''.Cls" becomes "Cls".
                    result = value.Substring(3);
                }
                else
                {
                    result = value;
                }
            }
            return result;
        }

        /// <summary>
        /// Flattens a dimension expression into a comma-separated list by recursing into both
        /// halves of each sequence pair. For example, a sequence of Integer 3 and Integer 4 gives
        /// "3,4", and nested sequences give "3,4,5" in left-to-right order.
        /// </summary>
        internal static string arrayDimensions(Expression dims)
        {
            string result;
            if (dims.IsExpressionSequence)
            {
                Expression.ExpressionSequence expressionSequence = (Expression.ExpressionSequence)dims;
                Expression second = expressionSequence.Item.Item2;
                Expression first = expressionSequence.Item.Item1;
                result = McpDeclarationText.arrayDimensions(first) + "," + McpDeclarationText.arrayDimensions(second);
            }
            else if (dims.IsInteger)
            {
                Expression.Integer integer = (Expression.Integer)dims;
                int item = integer.Item.Item1;
                // The invariant culture keeps the digits free of any locale-specific formatting.
                result = item.ToString((string)null, CultureInfo.InvariantCulture);
            }
            else
            {
                // Any other expression kind falls back to F#'s structured %A printing rather than
                // failing.
                result = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Expression>("%A%P()", new object[]{
                    dims
                }, new Type[] { typeof(Expression) }));
            }
            return result;
        }

        /// <summary>
        /// Maps each type case to the keyword and arguments used in declaration text, checking the
        /// cases in a fixed order until one matches. Cases without arguments give a bare keyword.
        /// Sized types put their size in brackets, object references use the reference's quoted
        /// form, and arrays recurse for their element type. A case that matches none of the tests
        /// also yields "Action".
        /// </summary>
        public static string declaredType(TypeDefinition t)
        {
            string result;
            if (t.IsTypeAction)
            {
                result = "Action";
            }
            else if (t.IsTypeBlob)
            {
                result = "BLOB";
            }
            else if (t.IsTypeDate)
            {
                result = "Date";
            }
            else if (t.IsTypeTime)
            {
                result = "Time";
            }
            else if (t.IsTypeInteger)
            {
                result = "Integer";
            }
            else if (t.IsTypeBoolean)
            {
                result = "Boolean";
            }
            else if (t.IsTypeDateTime)
            {
                result = "DateTime";
            }
            else if (t.IsTypeDecimal)
            {
                result = "Decimal";
            }
            else if (t.IsTypeByte)
            {
                result = "Byte";
            }
            else if (t.IsTypeRecordRef)
            {
                TypeDefinition.TypeRecordRef typeRecordRef = (TypeDefinition.TypeRecordRef)t;
                result = "RecordRef";
            }
            else if (t.IsTypeGUID)
            {
                result = "GUID";
            }
            else if (t.IsTypeDialog)
            {
                result = "Dialog";
            }
            else if (t.IsTypeExecutionMode)
            {
                result = "ExecutionMode";
            }
            else if (t.IsTypeChar)
            {
                result = "Char";
            }
            else if (t.IsTypeDateFormula)
            {
                result = "DateFormula";
            }
            else if (t.IsTypeOption)
            {
                result = "Option";
            }
            else if (t.IsTypeTableFilter)
            {
                result = "TableFilter";
            }
            else if (t.IsTypeTransactionType)
            {
                result = "TransactionType";
            }
            else if (t.IsTypeClientType)
            {
                result = "ClientType";
            }
            else if (t.IsTypeVariant)
            {
                result = "Variant";
            }
            else if (t.IsTypeInStream)
            {
                result = "InStream";
            }
            else if (t.IsTypeOutStream)
            {
                result = "OutStream";
            }
            else if (t.IsTypeFieldRef)
            {
                result = "FieldRef";
            }
            else if (t.IsTypeKeyRef)
            {
                result = "KeyRef";
            }
            else if (t.IsTypeFile)
            {
                result = "File";
            }
            else if (t.IsTypeRecordID)
            {
                result = "RecordID";
            }
            else if (t.IsTypeBigInteger)
            {
                result = "BigInteger";
            }
            else if (t.IsTypeDuration)
            {
                result = "Duration";
            }
            else if (t.IsTypeBigText)
            {
                result = "BigText";
            }
            else if (t.IsTypeFilterPageBuilder)
            {
                result = "FilterPageBuilder";
            }
            else if (t.IsTypeTextEncoding)
            {
                result = "TextEncoding";
            }
            else if (t.IsTypeTableConnectionType)
            {
                result = "TableConnectionType";
            }
            else if (t.IsTypeReportFormat)
            {
                result = "ReportFormat";
            }
            else if (t.IsTypeTestPermissions)
            {
                result = "TestPermissions";
            }
            else if (t.IsTypeNotification)
            {
                result = "Notification";
            }
            else if (t.IsTypeMedia)
            {
                result = "Media";
            }
            else if (t.IsTypeMediaSet)
            {
                result = "MediaSet";
            }
            else if (t.IsTypeSessionSettings)
            {
                result = "SessionSettings";
            }
            else if (t.IsTypeDataClassification)
            {
                result = "DataClassification";
            }
            else if (t.IsTypeVerbosity)
            {
                result = "Verbosity";
            }
            else if (t.IsTypeSimpleUnspecified)
            {
                TypeDefinition.TypeSimpleUnspecified typeSimpleUnspecified = (TypeDefinition.TypeSimpleUnspecified)t;
                // Types held only as a name are passed through unchanged, with no keyword or
                // quoting added.
                result = typeSimpleUnspecified.Item1;
            }
            else if (t.IsTypeCode)
            {
                TypeDefinition.TypeCode typeCode = (TypeDefinition.TypeCode)t;
                int item2 = typeCode.Item1;
                // A Code of length 20 renders as "Code[20]".
                result = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Code[%P()]", new object[]{
                    item2
                }, (Type[])null));
            }
            else if (t.IsTypeText)
            {
                TypeDefinition.TypeText typeText = (TypeDefinition.TypeText)t;
                // Text with a length renders as "Text[30]"; without one, as plain "Text".
                if (typeText.Item1 != null)
                {
                    FSharpOption<int> item3 = typeText.Item1;
                    int value = item3.Value;
                    result = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Text[%P()]", new object[]{
                        value
                    }, (Type[])null));
                }
                else
                {
                    result = "Text";
                }
            }
            else if (t.IsTypeBinary)
            {
                TypeDefinition.TypeBinary typeBinary = (TypeDefinition.TypeBinary)t;
                int item6 = typeBinary.Item1;
                // A Binary of length 100 renders as "Binary[100]".
                result = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Binary[%P()]", new object[]{
                    item6
                }, (Type[])null));
            }
            else if (t.IsTypeRecord)
            {
                TypeDefinition.TypeRecord typeRecord = (TypeDefinition.TypeRecord)t;
                Reference item8 = typeRecord.Item1;
                // Object-reference types put the keyword before the reference's FormatQuoted text,
                // and the following branches repeat this pattern with their own keywords.
                result = "Record " + item8.FormatQuoted;
            }
            else if (t.IsTypeTemporaryRecord)
            {
                TypeDefinition.TypeTemporaryRecord typeTemporaryRecord = (TypeDefinition.TypeTemporaryRecord)t;
                Reference item10 = typeTemporaryRecord.Item1;
                result = "TEMPORARY Record " + item10.FormatQuoted;
            }
            else if (t.IsTypeCodeunit)
            {
                TypeDefinition.TypeCodeunit typeCodeunit = (TypeDefinition.TypeCodeunit)t;
                Reference item11 = typeCodeunit.Item1;
                result = "Codeunit " + item11.FormatQuoted;
            }
            else if (t.IsTypeDataport)
            {
                TypeDefinition.TypeDataport typeDataport = (TypeDefinition.TypeDataport)t;
                Reference item12 = typeDataport.Item1;
                result = "Dataport " + item12.FormatQuoted;
            }
            else if (t.IsTypeForm)
            {
                TypeDefinition.TypeForm typeForm = (TypeDefinition.TypeForm)t;
                Reference item13 = typeForm.Item1;
                result = "Form " + item13.FormatQuoted;
            }
            else if (t.IsTypePage)
            {
                TypeDefinition.TypePage typePage = (TypeDefinition.TypePage)t;
                Reference item14 = typePage.Item1;
                result = "Page " + item14.FormatQuoted;
            }
            else if (t.IsTypeTestPage)
            {
                TypeDefinition.TypeTestPage typeTestPage = (TypeDefinition.TypeTestPage)t;
                Reference item15 = typeTestPage.Item1;
                result = "TestPage " + item15.FormatQuoted;
            }
            else if (t.IsTypeTestRequestPage)
            {
                TypeDefinition.TypeTestRequestPage typeTestRequestPage = (TypeDefinition.TypeTestRequestPage)t;
                Reference item16 = typeTestRequestPage.Item1;
                result = "TestRequestPage " + item16.FormatQuoted;
            }
            else if (t.IsTypeReport)
            {
                TypeDefinition.TypeReport typeReport = (TypeDefinition.TypeReport)t;
                Reference item17 = typeReport.Item1;
                result = "Report " + item17.FormatQuoted;
            }
            else if (t.IsTypeXMLport)
            {
                TypeDefinition.TypeXMLport typeXMLport = (TypeDefinition.TypeXMLport)t;
                Reference item18 = typeXMLport.Item1;
                result = "XMLport " + item18.FormatQuoted;
            }
            else if (t.IsTypeQuery)
            {
                TypeDefinition.TypeQuery typeQuery = (TypeDefinition.TypeQuery)t;
                Reference item20 = typeQuery.Item1;
                result = "Query " + item20.FormatQuoted;
            }
            else if (t.IsTypeAutomationEvents)
            {
                TypeDefinition.TypeAutomationEvents typeAutomationEvents = (TypeDefinition.TypeAutomationEvents)t;
                Identifier item21 = typeAutomationEvents.Item1;
                // The WITHEVENTS suffix distinguishes this case from a plain Automation with the
                // same class name, which the next branch renders without it.
                result = "Automation " + McpDeclarationText.automationTypeName(item21.Format) + " WITHEVENTS";
            }
            else if (t.IsTypeAutomation)
            {
                TypeDefinition.TypeAutomation typeAutomation = (TypeDefinition.TypeAutomation)t;
                // A null option is F#'s None, so an automation variable with no class name renders
                // as the bare keyword.
                if (typeAutomation.Item1 != null)
                {
                    FSharpOption<Identifier> item22 = typeAutomation.Item1;
                    Identifier value2 = item22.Value;
                    result = "Automation " + McpDeclarationText.automationTypeName(value2.Format);
                }
                else
                {
                    result = "Automation";
                }
            }
            else if (t.IsTypeDotNet)
            {
                TypeDefinition.TypeDotNet typeDotNet = (TypeDefinition.TypeDotNet)t;
                QualifiedName item24 = typeDotNet.Item1;
                string text = "";
                ListCollector<string> listCollector = new ListCollector<string>();
                // The collector holds exactly one string and is joined with an empty separator, so
                // the result is just "DotNet " followed by the name that dotNetTypeName returns
                // for the qualified name.
                listCollector.Add("DotNet " + McpDeclarationText.dotNetTypeName(item24.ToAlString(null)));
                result = StringModule.Concat(text, listCollector.Close());
            }
            else if (t.IsTypeOCX)
            {
                TypeDefinition.TypeOCX typeOCX = (TypeDefinition.TypeOCX)t;
                Identifier item27 = typeOCX.Item1;
                // The OCX identifier is quoted the same way as parameter names rather than through
                // automationTypeName.
                result = "OCX " + CalQuoting.quotedWhenRequiredWith(item27.Format, '"');
            }
            else if (t.IsTypeArray)
            {
                TypeDefinition.TypeArray typeArray = (TypeDefinition.TypeArray)t;
                TypeDefinition item28 = typeArray.Item2;
                FSharpList<int> item29 = typeArray.Item1;
                // Dimensions [10;2] with Decimal elements give "ARRAY [10,2] OF Decimal". Nested
                // arrays recurse, so each element type gets its own ARRAY prefix.
                result = "ARRAY [" + string.Join(",", item29) + "] OF " + McpDeclarationText.declaredType(item28);
            }
            else if (t.IsTypeEnum)
            {
                TypeDefinition.TypeEnum typeEnum = (TypeDefinition.TypeEnum)t;
                result = "Enum " + typeEnum.Item1.FormatQuoted;
            }
            else if (t.IsTypeTextConst)
            {
                TypeDefinition.TypeTextConst typeTextConst = (TypeDefinition.TypeTextConst)t;
                FSharpList<IdentifierEqualsString> item30 = typeTextConst.Item1;
                // Entries are joined with commas, each rendered as "Name=String" when it carries
                // an identifier and as the bare String otherwise, so two entries give e.g.
                // "TextConst ENU=Yes,DEU=Ja".
                result = "TextConst " + string.Join(",", System.Linq.Enumerable.Select(item30, x => x.Identifier != null ? x.Identifier.Value.Name + "=" + x.String : x.String));
            }
            else
            {
                // Cases not tested above fall through to the same "Action" text as the first
                // branch.
                result = "Action";
            }
            return result;
        }

        /// <summary>
        /// Gives the field-declaration form of a type, where sizes follow the keyword directly with
        /// no brackets. Code 20 gives "Code20" and Text 30 gives "Text30". Text without a length,
        /// and every other case, are delegated to declaredType, so unsized Text still renders as
        /// "Text".
        /// </summary>
        public static string fieldType(TypeDefinition t)
        {
            string result;
            if (t.IsTypeCode)
            {
                TypeDefinition.TypeCode typeCode = (TypeDefinition.TypeCode)t;
                int item = typeCode.Item1;
                result = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Code%P()", new object[]{
                    item
                }, (Type[])null));
            }
            else if (t.IsTypeText && ((TypeDefinition.TypeText)t).Item1 != null)
            {
                // Reached only when the condition above has confirmed that the option holds a
                // length, so reading Value here cannot see None.
                TypeDefinition.TypeText typeText = (TypeDefinition.TypeText)t;
                FSharpOption<int> item2 = typeText.Item1;
                int value = item2.Value;
                result = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Text%P()", new object[]{
                    value
                }, (Type[])null));
            }
            else if (t.IsTypeBinary)
            {
                TypeDefinition.TypeBinary typeBinary = (TypeDefinition.TypeBinary)t;
                int item3 = typeBinary.Item1;
                result = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Binary%P()", new object[]{
                    item3
                }, (Type[])null));
            }
            else
            {
                result = McpDeclarationText.declaredType(t);
            }
            return result;
        }

        /// <summary>
        /// Renders one parameter as an optional "VAR " prefix, the name double-quoted when
        /// required, " : ", then the declared type. For example, a by-reference Decimal named
        /// Amount gives "VAR Amount : Decimal", while a by-value parameter gets no prefix.
        /// </summary>
        internal static string parameter<c>(ObjectIndexNode.ParameterIndexNode<c> p)
        {
            string value;
            if (p.eval.IsByValue)
            {
                value = "";
            }
            else
            {
                value = "VAR ";
            }
            return value + CalQuoting.quotedWhenRequiredWith(((ObjectIndexNode.IDeclarationIndexNode<c>)p).Identifier.Format, '"') + " : " + McpDeclarationText.declaredType(p.typ);
        }

        /// <summary>
        /// Builds "(params)" followed by the return part, with the parameters rendered by parameter
        /// and joined by ";" without spaces. For example, an Integer A, a by-reference Text[30] B
        /// and an unnamed Decimal return give "(A : Integer;VAR B : Text[30]) : Decimal". An empty
        /// parameter list gives "()".
        /// </summary>
        public static string signature<c>(FSharpList<ObjectIndexNode.ParameterIndexNode<c>> parameters, FSharpOption<Identifier> returnName, FSharpOption<TypeDefinition> returnType)
        {
            string value;
            if (returnName != null)
            {
                FSharpOption<Identifier> fsharpOption = returnName;
                if (returnType != null)
                {
                    FSharpOption<TypeDefinition> fsharpOption2 = returnType;
                    // A return identifier whose name is empty is treated as unnamed, so only the "
                    // : Type" part is written.
                    if (fsharpOption.Value.Name.Length != 0)
                    {
                        Identifier value2 = fsharpOption.Value;
                        TypeDefinition value3 = fsharpOption2.Value;
                        value = " " + CalQuoting.quotedWhenRequiredWith(value2.Format, '"') + " : " + McpDeclarationText.declaredType(value3);
                    }
                    else
                    {
                        TypeDefinition value4 = fsharpOption2.Value;
                        value = " : " + McpDeclarationText.declaredType(value4);
                    }
                }
                else
                {
                    // A return name with no return type produces no return part at all.
                    value = "";
                }
            }
            else if (returnType != null)
            {
                FSharpOption<TypeDefinition> fsharpOption3 = returnType;
                TypeDefinition value5 = fsharpOption3.Value;
                value = " : " + McpDeclarationText.declaredType(value5);
            }
            else
            {
                value = "";
            }
            // Mapping through the cached function object turns each parameter into its text while
            // keeping the list order.
            FSharpList<string> renderedParameters = ListModule.Map<ObjectIndexNode.ParameterIndexNode<c>, string>(McpDeclarationText.ParameterRenderer<c>.Instance, parameters);
            return "(" + StringModule.Concat(";", renderedParameters) + ")" + value;
        }

        /// <summary>
        /// Scans forward from i for the single quote that closes a quoted run, skipping doubled
        /// quotes as escaped quote characters. It returns that quote's index, or -1 when the end of
        /// the string is reached first. For example, "a''b'c" from 0 skips the pair at 1 and 2 and
        /// returns 4.
        /// </summary>
        internal static int FindQuoteEnd(string name, int i)
        {
            while (i < name.Length)
            {
                if (name[i] != '\'')
                {
                    i = i + 1;
                }
                else if (i + 1 < name.Length && name[i + 1] == '\'')
                {
                    i = i + 2;
                }
                else
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Wraps parameter as an F# function value so that signature can pass it to ListModule.Map.
        /// </summary>
        [Serializable]
        internal sealed class ParameterRenderer<c> : FSharpFunc<ObjectIndexNode.ParameterIndexNode<c>, string>
        {
            /// <summary>
            /// One instance per type argument c is created once and reused, since the renderer
            /// holds no state.
            /// </summary>
            internal static readonly ParameterRenderer<c> Instance = new ParameterRenderer<c>();

            internal ParameterRenderer()
            {
            }

            public override string Invoke(ObjectIndexNode.ParameterIndexNode<c> p)
            {
                return McpDeclarationText.parameter<c>(p);
            }
        }
    }
}

namespace ReloadWorkspaceTasks
{
    /// <summary>
    /// Holds the automation-name regex shared by automationTypeName through the automationName
    /// property.
    /// </summary>
    internal static class AutomationPatterns
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly static Regex AutomationRegex;

        static AutomationPatterns()
        {
            // Matches a colon-free prefix, a colon, a braced run of hex digits and dashes captured
            // as "class", another colon, then a non-empty "rest". The colon-free prefix means the
            // first colon in the name ends that prefix.
            AutomationPatterns.AutomationRegex = new Regex("^[^:]*:(?<class>\\{[0-9A-Fa-f-]+\\}):(?<rest>.+)$", RegexOptions.CultureInvariant);
        }
    }
}
