/*
 * Supplies the Invoke bodies and constructors of F# function objects that parse symbol JSON into
 * syntax nodes. Each closure captures the parser as @this, and some also capture F# ref cells
 * shared with other closures built during the same parse. The object thunks walk a JSON element's
 * properties once, matching keys case-insensitively, and keep each value in a local. They then
 * build the node in one call. Keys they do not know go to unhandledProperty, which records an
 * error and lets parsing go on. A few keys are accepted but dropped without an error.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.SymbolReference;
using Vallavan.SymbolReference.Parser;

namespace SymbolParsing;

internal static partial class ParserClosures
{
    internal sealed partial class LazyIdentifierThunk
    {
        /// <summary>Reads the name cell when forced, so the last Name seen is the one used.</summary>
        public override Identifier Invoke(Unit unitVar) => @this.newId(name.contents);
    }

    internal sealed partial class FieldGroupThunk
    {
        /// <summary>
        /// Builds one field group from Name, FieldNames and Properties; symbol field groups carry no
        /// level. Unknown keys are reported under "FieldGroup".
        /// </summary>
        public override FieldGroup Invoke(Unit unitVar0)
        {
            // Stays ValueNone when the element has no Name, and newId then gives an empty
            // identifier at an all-zero position instead of failing.
            var name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            var fieldNames = FSharpList<Identifier>.Empty;
            var properties = Property.PropertyEmpty;
            // Property order does not matter, and if a key appears twice, the later value replaces
            // the earlier one in the local.
            foreach (var property in element.EnumerateObject())
            {
                // Each branch compares with OrdinalIgnoreCase, so "name" and "NAME" both select
                // the Name branch.
                var propertyName = property.Name;
                if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                else if (string.Equals("FieldNames", propertyName, StringComparison.OrdinalIgnoreCase))
                    fieldNames = SeqModule.ToList(@this.ParsePositionedStringArray(property.Value, new IdentifierFunc(@this)));
                else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    properties = @this.ParseProperties(property.Value);
                else if (!string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    @this.unhandledProperty("FieldGroup", property);
            }
            // The level argument is null, and name goes through newId, so an absent Name still
            // yields a group with an empty identifier.
            return FieldGroup.NewFieldGroup(null, @this.newId(name), fieldNames, properties, element.GetExtentPositions());
        }
    }

    internal sealed partial class AlObjectOptionThunk
    {
        /// <summary>
        /// Builds a .NET package: its name, properties and assembly declarations, in array order.
        /// Name is required.
        /// </summary>
        public override FSharpValueOption<AlObject> Invoke(Unit unitVar0)
        {
            // Reading name.Value at the end throws when no Name property was seen, so a package
            // without one fails instead of getting a default name.
            var name = FSharpValueOption<string>.ValueNone;
            var properties = Property.PropertyEmpty;
            // DotNetAssemblyEmpty is both the value kept when AssemblyDeclarations is missing and
            // the seed of the fold below.
            var assemblies = DotNetAssembly.DotNetAssemblyEmpty;
            // Same single pass as the field group: the last duplicate key wins, and
            // ReferenceSourceFileName is the only extra key accepted without being kept.
            foreach (var property in element.EnumerateObject())
            {
                // Each array element is parsed by DotNetAssemblyParseFunc, and
                // NewDotNetAssemblySequence joins each result onto the assemblies collected so
                // far.
                var propertyName = property.Name;
                if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    properties = @this.ParseProperties(property.Value);
                else if (string.Equals("AssemblyDeclarations", propertyName, StringComparison.OrdinalIgnoreCase))
                    assemblies = @this.FoldArray(property.Value, new DotNetAssemblyParseFunc { @this = @this },
                        FuncConvert.FromFunc<DotNetAssembly, DotNetAssembly, DotNetAssembly>(DotNetAssembly.NewDotNetAssemblySequence),
                        DotNetAssembly.DotNetAssemblyEmpty);
                else if (!string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                    @this.unhandledProperty("DotNetPackage", property);
            }
            // Properties and assemblies travel together as one tuple argument of NewDotNet.
            return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewDotNet(name.Value, Tuple.Create(properties, assemblies), element.GetExtentPositions()));
        }
    }

    internal sealed partial class ObjectBuilderPlaceholder
    {
        /// <summary>Builds an entitlement from Name and Properties; an Id is read over. Name is required.</summary>
        public override FSharpValueOption<AlObject> Invoke(Unit unitVar0)
        {
            // As with the package, name.Value throws at the end if the element had no Name.
            var name = FSharpValueOption<string>.ValueNone;
            var properties = Property.PropertyEmpty;
            // Id and ReferenceSourceFileName are both accepted without being stored or reported,
            // and every other unknown key is reported under "Entitlement".
            foreach (var property in element.EnumerateObject())
            {
                var propertyName = property.Name;
                if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    properties = @this.ParseProperties(property.Value);
                else if (!string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase)
                         && !string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                    @this.unhandledProperty("Entitlement", property);
            }
            return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewEntitlement(name.Value, properties, element.GetExtentPositions()));
        }
    }

    internal sealed partial class DeferredReportExtension
    {
        /// <summary>
        /// The parser and the JSON element captured for this closure.
        /// </summary>
        public JsonSymbolObjectAstParser @this;
        public JsonPositionedElement element;
    }

    internal sealed partial class KeywordViewChangeThunk
    {
        /// <summary>
        /// Besides the parser and element, this closure keeps the keyword's JSON key, which carries
        /// both a name and a position.
        /// </summary>
        public JsonSymbolObjectAstParser @this;
        public JsonPositionedElement element;
        public JsonPositionedName keyword;
    }

    /// <summary>The identifier of a view change's keyword, at the keyword's position.</summary>
    [Serializable]
    internal sealed class KeywordIdThunk : FSharpFunc<Unit, Identifier>
    {
        public JsonSymbolObjectAstParser @this;
        public JsonPositionedName keyword;

        /// <summary>
        /// Only stores the captures; the identifier is not built until Invoke is called.
        /// </summary>
        internal KeywordIdThunk(JsonSymbolObjectAstParser @this, JsonPositionedName keyword)
        {
            this.@this = @this;
            this.keyword = keyword;
        }

        /// <summary>
        /// The identifier takes the key's text as its name and its position from the key, so it
        /// points at the keyword rather than at the key's value.
        /// </summary>
        public override Identifier Invoke(Unit unitVar) => @this.newIdByPositionedName(keyword);
    }

    // Constructors of the closures that callers build with their captured values.

    partial class ParsePropertyFunc { internal ParsePropertyFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ParsePermissionFunc { internal ParsePermissionFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ParseAnnotationFunc { internal ParseAnnotationFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ParseVariableFunc { internal ParseVariableFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class IdentifierFunc { internal IdentifierFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ReportDataItemParser2 { internal ReportDataItemParser2(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ReportColumnParser { internal ReportColumnParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ReportLayoutParser { internal ReportLayoutParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ReportLabelParser { internal ReportLabelParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class AddColumnParser { internal AddColumnParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class AddDataItemParser { internal AddDataItemParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class QueryColumnParser { internal QueryColumnParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class QueryFilterParser { internal QueryFilterParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class QueryDataItemParser2 { internal QueryDataItemParser2(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class KeyParseFunc { internal KeyParseFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class FieldGroupParseFunc { internal FieldGroupParseFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class FieldParseFunc { internal FieldParseFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ViewParseFunc { internal ViewParseFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class AnnotationParser { internal AnnotationParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class AreaControlParser { internal AreaControlParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ArgumentValueFunc { internal ArgumentValueFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ControlParser { internal ControlParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class OptionalIdentifierFunc { internal OptionalIdentifierFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class ParameterParser { internal ParameterParser(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class TypeDefinitionParseFunc { internal TypeDefinitionParseFunc(JsonSymbolObjectAstParser @this) => this.@this = @this; }
    partial class LazyIdentifier { internal LazyIdentifier(JsonSymbolObjectAstParser @this, FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> name) { this.@this = @this; this.name = name; } }
    partial class IdentifierFactory { internal IdentifierFactory(JsonSymbolObjectAstParser @this, FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> name) { this.@this = @this; this.name = name; } }
    partial class ParseMethodFunc { internal ParseMethodFunc(JsonSymbolObjectAstParser @this, FSharpValueOption<MethodKind> defaultMethodKind) { this.@this = @this; this.defaultMethodKind = defaultMethodKind; } }
    partial class ParseMethodKindFunc { internal ParseMethodKindFunc(JsonSymbolObjectAstParser @this, FSharpValueOption<MethodKind> defaultMethodKind) { this.@this = @this; this.defaultMethodKind = defaultMethodKind; } }
    partial class ReturnTypeFactory
    {
        /// <summary>
        /// Stores the ref cells themselves, not their current contents, so any assignment made to a
        /// cell after construction, but before this factory is invoked, is what it sees.
        /// </summary>
        internal ReturnTypeFactory(JsonSymbolObjectAstParser @this,
            FSharpRef<FSharpValueOption<TypeDefinition>> returnTypedef,
            FSharpRef<FSharpValueOption<TypeToken>> nav2018ReturnType,
            FSharpRef<FSharpValueOption<string>> nav2018ArrayDimensions,
            FSharpRef<FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype>> nav2018Subtype,
            FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> nav2018OptionMembers)
        {
            this.@this = @this;
            this.returnTypedef = returnTypedef;
            this.nav2018ReturnType = nav2018ReturnType;
            this.nav2018ArrayDimensions = nav2018ArrayDimensions;
            this.nav2018Subtype = nav2018Subtype;
            this.nav2018OptionMembers = nav2018OptionMembers;
        }
    }
}
