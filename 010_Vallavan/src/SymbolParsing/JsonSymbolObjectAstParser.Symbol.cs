/*
 * Turns positioned JSON objects into syntax-tree values through F# function objects nested in
 * ParserClosures. Each ParseFunc class hands one element to a parse method on the parser held in
 * @this. Each Thunk class holds that parser and an element and, when invoked with unit, walks the
 * element's properties, matching names case-insensitively, and keeps the last value seen for each
 * key. Names are turned into identifiers by newId, and source extents come from
 * GetExtentPositions. Keys it does not recognise go to unhandledProperty with a kind label, so
 * both fields must be set before Invoke runs.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using System.Collections.Immutable;

namespace SymbolParsing;
using static Vallavan.SymbolReference.Extensions;
using Util = Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser;

internal static partial class ParserClosures
{
    internal sealed partial class QueryDataItemDeferredParser : FSharpFunc<Unit, AbstractQueryElement>
    {
        /// <summary>
        /// Reads the Id, Name, Properties and SourceColumn keys and builds a query filter from the
        /// name, the source column and the properties; any other key is reported under the label
        /// "QueryFilter".
        /// </summary>
        public override AbstractQueryElement Invoke(Unit unitVar0)
        {
            FSharpValueOption<int> idSome = FSharpValueOption<int>.ValueNone;
            FSharpValueOption<JsonPositionedValue<string>> nameSome = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            // Stays PropertyEmpty when the object has no Properties key, so the filter always
            // receives a property value.
            Property properties = Property.PropertyEmpty;
            FSharpValueOption<JsonPositionedValue<string>> sourceColumnSome = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            // A repeated key, such as "name" followed by "NAME", overwrites the earlier value
            // because each match simply reassigns the local.
            foreach (var property in element.EnumerateObject())
            {
                string s = property.Name;
                bool isId = "Id".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                if (isId) idSome = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                else
                {
                    bool isName = "Name".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                    if (isName) nameSome = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                    else
                    {
                        bool isProps = "Properties".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                        if (isProps) properties = this.@this.ParseProperties(property.Value);
                        else
                        {
                            bool isSourceColumn = "SourceColumn".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                            if (isSourceColumn) sourceColumnSome = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                            else this.@this.unhandledProperty("QueryFilter", property);
                        }
                    }
                }
            }
            // The source column may still be ValueNone here when the key was absent; newId
            // receives the option as it is.
            Identifier sourceColumn = this.@this.newId(sourceColumnSome);
            return AbstractQueryElement.NewQueryFilter((
                this.@this.newId(nameSome),
                sourceColumn,
                properties
            ));
        }
    }

    [System.Serializable]
    internal sealed class EnumValueParseFunc : FSharpFunc<JsonPositionedElement, EnumValue>
    {
        /// <summary>
        /// Parser whose ParseEnumValue method does the work; this class only forwards the element
        /// to it.
        /// </summary>
        public Util @this;

        public override EnumValue Invoke(JsonPositionedElement element)
        {
            return this.@this.ParseEnumValue(element);
        }
    }
    [System.Serializable]
    internal sealed class EnumValueThunk : FSharpFunc<Unit, EnumValue>
    {
        public Util @this;
        /// <summary>
        /// Element whose properties are read when the thunk is invoked; it is not read earlier.
        /// </summary>
        public JsonPositionedElement element;

        public override EnumValue Invoke(Unit unitVar0)
        {
            FSharpValueOption<JsonPositionedValue<string>> nameSome = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            // The ordinal starts as Some 0, so reading Value below never meets ValueNone; for
            // {"Name":"Open"} the enum value gets ordinal 0.
            FSharpValueOption<int> ordinalSome = FSharpValueOption<int>.NewValueSome(0);
            Property properties = Property.PropertyEmpty;
            foreach (var property in element.EnumerateObject())
            {
                string s = property.Name;
                bool isName = "Name".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                if (isName) nameSome = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                else
                {
                    bool isOrdinal = "Ordinal".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                    if (isOrdinal) ordinalSome = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    else
                    {
                        bool isProps = "Properties".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                        // Properties are parsed by the shared parser, so nested errors surface
                        // through its own handling rather than here.
                        if (isProps) properties = this.@this.ParseProperties(property.Value);
                        else this.@this.unhandledProperty("EnumValue", property);
                    }
                }
            }
            // The tuple order is ordinal, name identifier, properties, then the element's extent.
            return EnumValue.NewEnumValue((
                ordinalSome.Value,
                this.@this.newId(nameSome),
                properties,
                element.GetExtentPositions()
            ));
        }
    }

    [System.Serializable]
    internal sealed class DotNetAssemblyParseFunc : FSharpFunc<JsonPositionedElement, DotNetAssembly>
    {
        /// <summary>
        /// Parser whose ParseDotNetAssemblyDeclaration method does the work for each element passed
        /// in.
        /// </summary>
        public Util @this;

        public override DotNetAssembly Invoke(JsonPositionedElement element)
        {
            return this.@this.ParseDotNetAssemblyDeclaration(element);
        }
    }
    [System.Serializable]
    internal sealed class DotNetAssemblyThunk : FSharpFunc<Unit, DotNetAssembly>
    {
        public Util @this;
        public JsonPositionedElement element;

        /// <summary>
        /// Builds an assembly from Name, TypeDeclarations and Properties, with an empty declaration
        /// list when TypeDeclarations is missing.
        /// </summary>
        public override DotNetAssembly Invoke(Unit unitVar0)
        {
            FSharpValueOption<JsonPositionedValue<string>> nameSome = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            Property properties = Property.PropertyEmpty;
            DotNetTypeDeclaration typeDeclarations = DotNetTypeDeclaration.DotNetTypeDeclarationEmpty;
            foreach (var property in element.EnumerateObject())
            {
                string s = property.Name;
                bool isName = "Name".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                if (isName) nameSome = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                else
                {
                    bool isTypeDeclarations = "TypeDeclarations".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                    if (isTypeDeclarations) typeDeclarations = this.@this.ParseDotNetTypeDeclarations(property.Value);
                    else
                    {
                        bool isProps = "Properties".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                        if (isProps) properties = this.@this.ParseProperties(property.Value);
                        else
                        {
                            bool isRSFileName = "ReferenceSourceFileName".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                            // ReferenceSourceFileName is accepted but ignored; continue skips the
                            // unhandledProperty call so it is not reported.
                            if (isRSFileName) continue;
                            this.@this.unhandledProperty("DotNetAssemblyDeclaration", property);
                        }
                    }
                }
            }
            // The extent covers the whole assembly element, not only its name.
            return DotNetAssembly.NewDotNetAssembly(
                this.@this.newId(nameSome),
                properties,
                typeDeclarations,
                element.GetExtentPositions()
            );
        }
    }

    [System.Serializable]
    internal sealed class DotNetTypeDeclarationParseFunc : FSharpFunc<JsonPositionedElement, DotNetTypeDeclaration>
    {
        public Util @this;

        public override DotNetTypeDeclaration Invoke(JsonPositionedElement element)
        {
            // Forwards to ParseDotNetTypeDeclaration on the shared parser.
            return this.@this.ParseDotNetTypeDeclaration(element);
        }
    }
    [System.Serializable]
    internal sealed class DotNetTypeDeclarationThunk : FSharpFunc<Unit, DotNetTypeDeclaration>
    {
        public Util @this;
        public JsonPositionedElement element;

        /// <summary>
        /// Reads TypeName and AliasName only; a Properties key here falls through to
        /// unhandledProperty because it is not matched.
        /// </summary>
        public override DotNetTypeDeclaration Invoke(Unit unitVar0)
        {
            FSharpValueOption<JsonPositionedValue<string>> typeNameSome = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            FSharpValueOption<JsonPositionedValue<string>> aliasNameSome = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            foreach (var property in element.EnumerateObject())
            {
                string s = property.Name;
                bool isName = "TypeName".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                if (isName) typeNameSome = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                else
                {
                    bool isAlias = "AliasName".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                    if (isAlias) aliasNameSome = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                    else
                    {
                        bool isRSFileName = "ReferenceSourceFileName".Equals(s, System.StringComparison.OrdinalIgnoreCase);
                        if (isRSFileName) continue;
                        this.@this.unhandledProperty("DotNetTypeDeclaration", property);
                    }
                }
            }
            // The same identifier serves both as the declared name and, wrapped in an identifier
            // expression, as the second argument.
            Identifier objectName = this.@this.newId(typeNameSome);
            Identifier name = objectName;
            Expression name2 = Expression.NewIdentifier(objectName);
            FSharpValueOption<Identifier> fSharpValueOption;
            var aliasName = aliasNameSome;
            // The alias becomes an identifier only when AliasName was present; otherwise no newId
            // call is made for it.
            if (aliasName.IsValueSome)
            {
                fSharpValueOption = FSharpValueOption<Identifier>.NewValueSome(this.@this.newId(aliasName));
            }
            else
            {
                fSharpValueOption = FSharpValueOption<Identifier>.ValueNone;
            }
            FSharpValueOption<Identifier> align = fSharpValueOption;
            FSharpOption<Identifier> align2;
            // Converts the value option into a reference FSharpOption, which the declaration
            // constructor takes.
            if (align.IsValueSome)
            {
                FSharpOption<Identifier> value = FSharpOption<Identifier>.Some(align.Value);
                align2 = value;
            }
            else
            {
                // Null is the runtime form of F# None for FSharpOption, so a missing alias reaches
                // the constructor as None.
                align2 = null;
            }
            // Properties are always passed as PropertyEmpty because this parser never reads them
            // from the element.
            return DotNetTypeDeclaration.NewDotNetTypeDeclaration(
                name,
                name2,
                align2,
                Property.PropertyEmpty,
                element.GetExtentPositions()
            );
        }
    }
    /// <summary>
    /// Two-argument F# function that maps a member's position and text within a comma-separated
    /// string to an identifier carrying its start offset.
    /// </summary>
    [System.Serializable]
    internal sealed class OptionalMemberIdFactory : OptimizedClosures.FSharpFunc<int, string, FSharpOption<Identifier>>
    {
        public Util @this;
        public JsonPositionedValue<string> optionMembers;
        /// <summary>
        /// Position of the whole string value; member offsets are computed relative to its
        /// StartIndex.
        /// </summary>
        public JsonPosition stringPos;

        public override FSharpOption<Identifier> Invoke(int memberIndex, string name)
        {
            // Empty or whitespace-only names yield None, so a blank entry such as the middle one
            // in "A,,B" produces no identifier.
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }
            // The first member starts at the string's own start; later members start one past the
            // offset that indexOf returns for a comma and memberIndex, e.g. StartIndex 10 and
            // indexOf result 5 give nameStart 16.
            var nameStart = memberIndex == 0 ?
                stringPos.StartIndex :
                stringPos.StartIndex + 1 + optionMembers.Value.indexOf(',', memberIndex);
            // newIdByNameAndIndex receives the raw name and the computed offset, not a positioned
            // value.
            return FSharpOption<Identifier>.Some(this.@this.newIdByNameAndIndex(name, nameStart));
        }
    }

    [System.Serializable]
    internal sealed partial class AlObjectOptionThunk : FSharpFunc<Unit, FSharpValueOption<AlObject>> {
		/// <summary>
		/// Parser and element held for the deferred parse of an optional object.
		/// </summary>
		public Util @this;
		public JsonPositionedElement element;
	}
	[System.Serializable]
	internal sealed partial class FieldGroupThunk : FSharpFunc<Unit, FieldGroup> {
		/// <summary>
		/// Parser and element held for the deferred parse of a field group.
		/// </summary>
		public Util @this;
		public JsonPositionedElement element;
	}
}
