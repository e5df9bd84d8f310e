/*
 * Dispatches one symbol object to a parser chosen by its object type, and gives one entry point
 * for each kind of JSON element in that object. Each entry point packs this parser and its inputs
 * into a closure object, then hands that closure and the element to parseElement, so every piece
 * of parsing runs inside that shared wrapper. ParseSymbolObject runs the whole chain: it re-reads
 * the object with positions, builds a parser, takes the deferred object parse and invokes it. The
 * type helpers at the end build type definitions from type tokens, subtypes, option member strings
 * and array dimension strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using SymbolParsing;
using Vallavan.ALParser.Common;
using Vallavan.Basis;
using Vallavan.Syntax;
using ViewEntry = System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using Members = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using Subtype = Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype;

namespace Vallavan.SymbolReference.Parser;

/// <summary>
/// Turns one object of a SymbolReference.json into its AST. Each Parse* member reads one kind of
/// JSON element; failures name the element's position (see JsonAstParser.parseElement).
/// </summary>
public sealed partial class JsonSymbolObjectAstParser
{
    /// <summary>
    /// The symbol object and the logger go to the base constructor; nothing else is set here.
    /// </summary>
    public JsonSymbolObjectAstParser(JsonSymbolObject symbolObject, ILogger logger) : base(symbolObject, logger)
    {
    }

    /// <summary>
    /// Uses a Serilog logger taken from the static Log when the parser is built, tagged with this
    /// class as its source context.
    /// </summary>
    public JsonSymbolObjectAstParser(JsonSymbolObject symbolObject)
        : this(symbolObject, Serilog.Log.ForContext<JsonSymbolObjectAstParser>())
    {
    }

    /// <summary>The pseudo property of a field control that holds its source expression.</summary>
    internal string SOURCE_EXPRESSION => "SourceExpression";

    /// <summary>
    /// Builds the error the base reports for a property it did not read; TryExtent becomes the
    /// position, so the error's text shows an offset only when the property has an extent.
    /// </summary>
    protected override JsonSymbolObjectParseError UnhandledPropertyError(string construct, JsonPositionedProperty property) =>
        new JsonSymbolObjectParseError(construct, property.Name, property.TryExtent);

    /// <summary>The deferred AST of the source object: nothing is read until it is invoked.</summary>
    public FSharpFunc<Unit, FSharpValueOption<AlObject>> Parse() => ParseObject(source.Type, source.Element);

    /// <summary>Parses one object that JsonSymbolStructureParser.Parse listed.</summary>
    public static FSharpValueOption<AlObject> ParseSymbolObject(SymbolReferenceObject symbolObject) =>
        new JsonSymbolObjectAstParser(JsonSymbolObject.Of(symbolObject)).Parse().Invoke(null);

    /// <summary>
    /// Returns a thunk, but the object type is checked at once: a type not listed below throws
    /// ArgumentException when ParseObject is called, not when the thunk is invoked.
    /// </summary>
    public FSharpFunc<Unit, FSharpValueOption<AlObject>> ParseObject(ObjectType objectType, JsonPositionedElement element)
    {
        // Most cases only build closure objects that do no work yet. PageExtension,
        // PageCustomization and Report call their parse methods right here to get the function.
        // ReportExtension wraps a call to ParsePageReport, so that call runs only on invoke.
        FSharpFunc<Unit, FSharpValueOption<AlObject>> parse = objectType switch
        {
            ObjectType.Table => new ParserClosures.TableObjectBuilder { @this = this, element = element },
            ObjectType.TableExtension => new ParserClosures.TableExtensionObjectBuilder { @this = this, element = element },
            ObjectType.Page => new ParserClosures.PageObjectBuilder { @this = this, element = element },
            ObjectType.PageExtension => ParsePageExtension(element),
            ObjectType.PageCustomization => ParsePageCustomization(element),
            ObjectType.Report => ParseReport(element),
            ObjectType.ReportExtension => FuncConvert.FromFunc<Unit, FSharpValueOption<AlObject>>(_ => ParsePageReport(element)),
            ObjectType.Codeunit => new ParserClosures.CodeunitParser { @this = this, element = element },
            ObjectType.Interface => new ParserClosures.InterfaceParser { @this = this, element = element },
            ObjectType.Query => new ParserClosures.QueryObjectParser { @this = this, element = element },
            ObjectType.XmlPort => new ParserClosures.XmlPortParser { @this = this, element = element },
            ObjectType.Profile => new ParserClosures.ProfileParser { @this = this, element = element },
            ObjectType.ProfileExtension => new ParserClosures.ProfileExtensionParser { @this = this, element = element },
            ObjectType.PermissionSet => new ParserClosures.DeferredObjectParser { @this = this, element = element },
            ObjectType.PermissionSetExtension => new ParserClosures.PermissionSetExtensionParser { @this = this, element = element },
            ObjectType.ControlAddIn => new ParserClosures.ControlAddInParser { @this = this, element = element },
            ObjectType.Enum => new ParserClosures.EnumTypeParser { @this = this, element = element },
            ObjectType.EnumExtension => new ParserClosures.EnumExtensionTypeParser { @this = this, element = element },
            ObjectType.DotNet => new ParserClosures.AlObjectOptionThunk { @this = this, element = element },
            ObjectType.Entitlement => new ParserClosures.ObjectBuilderPlaceholder { @this = this, element = element },
            _ => throw new ArgumentException($"Symbol objects of type {objectType} are not parsed.", nameof(objectType)),
        };
        // The chosen parse runs inside parseElement with this object's element, so a failure in
        // any object kind goes through the same wrapper.
        return FuncConvert.FromFunc<Unit, FSharpValueOption<AlObject>>(_ => parseElement(element, parse));
    }

    /// <summary>Folds the parsed elements of an array from empty with combine, in array order.</summary>
    internal T FoldArray<T>(JsonPositionedElement array, FSharpFunc<JsonPositionedElement, T> parse, FSharpFunc<T, FSharpFunc<T, T>> combine, T empty) =>
        parseElement(array, new ParserClosures.ArrayFoldThunk<T> { @this = this, array = array, parse = parse, combine = combine, empty = empty });

    /// <summary>
    /// Every member below has the same shape: a closure holding this parser and its inputs goes to
    /// parseElement together with the element, and the member returns whatever parseElement yields.
    /// </summary>
    internal Property ParseProperty(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.PropertyFromElementThunk { @this = this, element = element });

    internal Property ParseProperties(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.PropertyArrayThunk { @this = this, element = element });

    internal Permission ParsePermission(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.PermissionParseThunk { @this = this, element = element });

    internal Permission ParsePermissions(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.PermissionArrayThunk { @this = this, element = element });

    internal Annotation ParseAnnotation(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.AnnotationFunc { @this = this, element = element });

    internal Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>> ParseVariable(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.VariableParseThunk { @this = this, element = element });

    internal FSharpList<VariableDeclarations> ParseVariables(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.VariableDeclarationsListThunk { @this = this, element = element });

    internal ParameterDeclaration ParseParameter(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.ParameterDeclarationThunk { @this = this, element = element });

    /// <summary>
    /// defaultMethodKind travels in the closure next to the element; ParseMethods and ParseEvents
    /// each pass their own list closure instead of taking this argument.
    /// </summary>
    internal MethodChoice ParseMethod(FSharpValueOption<MethodKind> defaultMethodKind, JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.MethodChoiceParser { @this = this, defaultMethodKind = defaultMethodKind, element = element });

    internal FSharpList<MethodChoice> ParseMethods(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.MethodListDefaultFunc { @this = this, element = element });

    /// <summary>Like ParseMethods, but an entry without MethodKind is an event.</summary>
    internal FSharpList<MethodChoice> ParseEvents(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.MethodListKindSevenFunc { @this = this, element = element });

    /// <summary>
    /// Unlike most members here, the result is optional, so a caller must handle a missing type
    /// definition.
    /// </summary>
    internal FSharpValueOption<TypeDefinition> ParseTypeDefinition(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.TypeDefinitionFunc { @this = this, element = element });

    internal Subtype ParseSubtypeDefinition(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.SubtypeDefinitionFunc { @this = this, element = element });

    internal Key ParseKey(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.KeyBuilder { @this = this, element = element });

    internal Field ParseField(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.FieldBuilder { @this = this, element = element });

    internal FieldGroup ParseFieldGroup(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.FieldGroupThunk { @this = this, element = element });

    internal ViewEntry ParseView(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.PageViewBuilder { @this = this, element = element });

    /// <summary>
    /// The keyword rides in the closure with the element, so the view change can use it, while only
    /// the element goes to parseElement.
    /// </summary>
    internal ViewChange ParseViewChange(JsonPositionedName keyword, JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.KeywordViewChangeThunk { @this = this, element = element, keyword = keyword });

    internal ControlChoice ParseControl(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.ControlChoiceBuilder { @this = this, element = element });

    internal PageControlArea ParseControlAreas(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.PageAreaBuilder { @this = this, element = element });

    internal PageControl ParseControls(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.PageControlBuilder { @this = this, element = element });

    internal EnumValue ParseEnumValue(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.EnumValueThunk { @this = this, element = element });

    /// <summary>
    /// The fold starts from EnumValueEmpty and pairs the running value with each new one, nesting
    /// to the left: values a, b, c give Sequence(Sequence(Sequence(Empty, a), b), c). An empty
    /// array yields EnumValueEmpty.
    /// </summary>
    internal EnumValue ParseEnumValues(JsonPositionedElement element) =>
        FoldArray(element, new ParserClosures.EnumValueParseFunc { @this = this },
            FuncConvert.FromFunc<EnumValue, EnumValue, EnumValue>((values, value) => EnumValue.NewEnumValueSequence((values, value))),
            EnumValue.EnumValueEmpty);

    internal DotNetAssembly ParseDotNetAssemblyDeclaration(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.DotNetAssemblyThunk { @this = this, element = element });

    internal DotNetTypeDeclaration ParseDotNetTypeDeclaration(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.DotNetTypeDeclarationThunk { @this = this, element = element });

    /// <summary>
    /// Uses the same left-nested fold as ParseEnumValues, built from the DotNetTypeDeclaration
    /// sequence case and its empty case.
    /// </summary>
    internal DotNetTypeDeclaration ParseDotNetTypeDeclarations(JsonPositionedElement element) =>
        FoldArray(element, new ParserClosures.DotNetTypeDeclarationParseFunc { @this = this },
            FuncConvert.FromFunc<DotNetTypeDeclaration, DotNetTypeDeclaration, DotNetTypeDeclaration>(DotNetTypeDeclaration.NewDotNetTypeDeclarationSequence),
            DotNetTypeDeclaration.DotNetTypeDeclarationEmpty);

    internal ReportDataItem ParseReportDataItem(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.ReportDataItemBuilder { @this = this, element = element });

    internal ReportDataItems ParseReportDataItems(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.ReportDataItemsBuilder { @this = this, element = element });

    internal ReportColumn ParseReportColumn(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.ReportColumnBuilder { @this = this, element = element });

    internal ReportColumns ParseReportColumns(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.ReportColumnsBuilder { @this = this, element = element });

    internal ReportLayout ParseReportLayout(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.ReportLayoutBuilder { @this = this, element = element });

    internal Rendering ParseReportLayouts(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.RenderingBuilder { @this = this, element = element });

    internal ReportLabel ParseReportLabel(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.ReportLabelBuilder { @this = this, element = element });

    internal Labels ParseReportLabels(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.LabelsBuilder { @this = this, element = element });

    /// <summary>
    /// The optional result holds the page properties, an optional layout and optional actions, the
    /// members tuple, an identifier and positions; the keyword goes along in the closure.
    /// </summary>
    internal FSharpValueOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Members, Identifier, ImmutableArray<Position>>> ParseRequestPage(JsonPositionedElement element, JsonPositionedName keyword) =>
        parseElement(element, new ParserClosures.RequestPageBuilder { @this = this, element = element, keyword = keyword });

    /// <summary>
    /// The extension form of the request page: it has the same tuple shape, but with extension
    /// layout and extension actions, and it takes no keyword.
    /// </summary>
    internal FSharpValueOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Members, Identifier, ImmutableArray<Position>>> ParseRequestPageExtension(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.DeferredReportExtension { @this = this, element = element });

    internal AbstractQueryElement ParseQueryDataItem(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.QueryDataItemObjectParser { @this = this, element = element });

    internal AbstractQueryElement ParseQueryColumn(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.QueryColumnObjectParser { @this = this, element = element });

    internal AbstractQueryElement ParseQueryFilter(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.QueryDataItemDeferredParser { @this = this, element = element });

    internal JsonSymbolAstParserBaseHelperExtensions.AddDataItem ParseDataSetChangeAddDataItem(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.DataSetChangeAddDataItemParser { @this = this, element = element });

    /// <summary>
    /// Reads a whole array of add-data-item changes into a sequence; ParseDataSetChangeAddDataItem
    /// reads a single one.
    /// </summary>
    internal IEnumerable<JsonSymbolAstParserBaseHelperExtensions.AddDataItem> ParseDataSetChangeAddDataItems(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.AddDataItemsArrayParser { @this = this, element = element });

    internal JsonSymbolAstParserBaseHelperExtensions.AddColumn ParseDataSetAddColumnsChange(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.AddColumnObjectParser { @this = this, element = element });

    internal IEnumerable<JsonSymbolAstParserBaseHelperExtensions.AddColumn> ParseDataSetAddColumnsChanges(JsonPositionedElement element) =>
        parseElement(element, new ParserClosures.AddColumnsArrayParser { @this = this, element = element });

    /// <summary>
    /// The identifier named by the string property propertyName (PartType, ChartPartId); an empty
    /// identifier when the property is absent or not a string.
    /// </summary>
    internal Identifier valueIdentifierByStringProperty(Property properties, string propertyName)
    {
        // Looks propertyName up among the properties; the result is an F# option, which is null
        // when nothing is found.
        FSharpOption<Property> found = Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(properties, propertyName);
        // A property that is present but of another kind falls through to the empty identifier,
        // just like an absent one.
        if (found != null && found.Value is Property.StringProperty stringProperty)
        {
            // Item3 of the string property holds its positions and Item2 holds the text.
            var positions = stringProperty.Item.Item3;
            var value = stringProperty.Item.Item2;
            // With no positions the identifier gets a zero position; otherwise the first
            // position's StartIndex places it. For example, value "Card" at StartIndex 40 gives
            // newIdByNameAndIndex("Card", 40).
            return positions.IsDefaultOrEmpty
                ? new Identifier(value, new Position(0, 0, 0, 0))
                : newIdByNameAndIndex(value, positions[0].StartIndex);
        }
        // An absent or non-string property gives an empty name at a zero position, so callers
        // always get an Identifier and never an option.
        return new Identifier("", new Position(0, 0, 0, 0));
    }

    /// <summary>
    /// A type read from its name token alone: Code, Text and SecretText take the token's length,
    /// every other name is a simple type.
    /// </summary>
    internal FSharpValueOption<TypeDefinition> ParseBaseType(TypeToken token)
    {
        // Matching on the lowercased name means "Text", "TEXT" and "text" all take the sized
        // branch.
        var lowerName = token.typeName.ToLowerInvariant();
        // The sized branch passes the lowercased name with a zero position and DimensionOpt; the
        // simple branch keeps the original casing of typeName and no positions.
        var typeDefinition = lowerName is "code" or "text" or "secrettext"
            ? CommonTypes.ParseSizedType(new Identifier(lowerName, new Position(0, 0, 0, 0)), token.DimensionOpt)
            : CommonTypes.ParseSimpleType(token.typeName, ImmutableArray<Position>.Empty);
        // Always Some, whichever branch was taken.
        return FSharpValueOption<TypeDefinition>.NewValueSome(typeDefinition);
    }

    /// <summary>
    /// The type of the older symbol form: a Type token with, as needed, a Subtype (object or .NET
    /// type), OptionMembers ("A,B,C") and ArrayDimensions ("10" or "2,3").
    /// </summary>
    internal TypeDefinition Nav2018TypeDefinition(TypeToken token, FSharpValueOption<string> arrayDimensions, FSharpValueOption<Subtype> subtype, FSharpValueOption<JsonPositionedValue<string>> optionMembers)
    {
        // The branches are tried in this order, so a DotNet token that has a subtype never reaches
        // the object-reference check, and a subtype always wins over option members.
        TypeDefinition baseType;
        if (subtype.IsSome && string.Equals("DotNet", token.typeName, StringComparison.OrdinalIgnoreCase))
        {
            // The subtype's positioned name becomes a one-part qualified name.
            baseType = TypeDefinition.NewTypeDotNet(new QualifiedName(ImmutableArray.Create(newId(subtype.Item.PositionedName))), ImmutableArray<Position>.Empty);
        }
        else if (subtype.IsSome && subtype.Item.TryReference.IsSome)
        {
            // Takes the parse result's value directly, so this branch counts on
            // TryParseObjectReferenceType recognizing the lowercased type name together with the
            // reference.
            baseType = CommonTypes.TryParseObjectReferenceType(token.typeName.ToLowerInvariant(), subtype.Item.TryReference.Item, false).Value;
        }
        else if (optionMembers.IsSome && string.Equals("Option", token.typeName, StringComparison.OrdinalIgnoreCase))
        {
            var members = optionMembers.Item;
            var memberId = new ParserClosures.OptionalMemberIdFactory { @this = this, optionMembers = members, stringPos = members.Position };
            // OptionMembers "A,B,C" splits into A, B and C without trimming. Each member, with its
            // index and the string's position held in the factory, becomes an identifier.
            baseType = TypeDefinition.NewTypeOption(ListModule.MapIndexed(memberId, ListModule.OfArray(members.Value.Split(','))), ImmutableArray<Position>.Empty);
        }
        else
        {
            // Any other token lands here as a base type; this includes Option with no members and
            // any type whose subtype has no reference.
            baseType = ParseBaseType(token).Value;
        }

        // Absent, empty or whitespace dimensions leave the base type unwrapped.
        if (arrayDimensions.IsNone || string.IsNullOrWhiteSpace(arrayDimensions.Item))
        {
            return baseType;
        }
        // Each comma-separated part is trimmed and parsed as an invariant integer: "2, 3" gives
        // [2; 3] and "10" gives [10]. A part that is not an integer throws FormatException.
        var dimensions = ListModule.OfArray(System.Array.ConvertAll<string, int>(arrayDimensions.Item.Split(','), d => int.Parse(d.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture)));
        // A single array type wraps the base type with the whole dimension list, rather than
        // nesting one array per dimension.
        return TypeDefinition.NewTypeArray(dimensions, baseType, ImmutableArray<Position>.Empty);
    }
}
