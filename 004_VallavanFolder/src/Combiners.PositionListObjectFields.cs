/*
 * Holds one curried function per kind of object declaration, each taking a context value of type c
 * first and returning a result of type r. Most kinds have a body function that takes each section
 * as its own Folded value, and a header function that takes the name, sometimes an integer and
 * object references, one Folded value over a tuple of the same section types, then a Position
 * list. An FSharpOption in a signature marks a section that may be absent. Every field is a chain
 * of single-argument FSharpFunc values, so arguments are applied in the declared order.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
namespace Vallavan.Folder
{
	[AutoOpen]
	[CompilationMapping(SourceConstructFlags.Module)]
	public static partial class Combiners
	{
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed partial class ObjectCombiners<c, r>
		{
			/// <summary>
			/// Takes properties and the code section as two separate Folded values; the code
			/// section is a tuple of variable declaration lists, procedure and event declarations
			/// and a Position list, a shape that recurs in many fields below.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, r>, r>>> codeunitBody;
			
			/// <summary>
			/// After the context come an integer, the name, a list of ObjectReference values, one
			/// Folded value over the properties paired with the code tuple, and a Position list;
			/// the tuple element types match the two Folded parameters of codeunitBody.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>>> codeunit;
			
			/// <summary>
			/// Procedures are folded here as their own section rather than inside the code tuple,
			/// and no variables or events appear.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, r>>> interfaceBody;
			
			/// <summary>
			/// Has no integer argument, only the name; its Folded tuple pairs Property with
			/// ProcedureDeclaration, matching interfaceBody.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, ProcedureDeclaration>, r>, FSharpFunc<FSharpList<Position>, r>>>> interfaceDefinition;
			
			/// <summary>
			/// Layout, actions and views are each optional: when the object has none of one, that
			/// slot gets an FSharpOption with no value and the function must still produce r.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageLayout, r>>, FSharpFunc<FSharpOption<Folded<PageActions, r>>, FSharpFunc<FSharpOption<Folded<PageViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, r>, r>>>>>> pageBody;
			
			/// <summary>
			/// Inside the header tuple the three page sections stay optional as FSharpOption
			/// values, while one Folded wrapper covers the whole tuple.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>> page;
			
			/// <summary>
			/// Same shape as pageBody but over the extension layout, actions and views types, so a
			/// change to one signature does not carry to the other.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, r>, r>>>>>> pageExtensionBody;
			
			/// <summary>
			/// Takes one ObjectReference after the name, unlike codeunit, which takes a list.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>>> pageExtension;
			
			/// <summary>
			/// Has no code-section parameter, so the chain ends after the optional views.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionViews, r>>, r>>>>> pageCustomizationBody;
			
			/// <summary>
			/// No integer argument; the name and one ObjectReference come first, and the Folded
			/// tuple has four elements with no code tuple.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, r>, FSharpFunc<FSharpList<Position>, r>>>>> pageCustomization;
			
			/// <summary>
			/// The request-page slot is an optional Folded over a six-element tuple: properties,
			/// optional layout and actions, the code tuple, an Identifier and a Position list.
			/// Dataset, rendering and labels are optional too; only properties and code are
			/// required.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<DataSet, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, Identifier, FSharpList<Position>>, r>>, FSharpFunc<FSharpOption<Folded<Rendering, r>>, FSharpFunc<FSharpOption<Folded<Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, r>, r>>>>>>> reportBody;
			
			/// <summary>
			/// The header tuple nests the request page as an FSharpOption of the same six-element
			/// tuple that reportBody folds, so a change to that tuple has to be matched in both
			/// fields.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, Identifier, FSharpList<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>> report;
			
			/// <summary>
			/// Swaps DataSet for DataSetChanges and the request page's layout and actions for their
			/// extension types; rendering and labels keep the report types.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<DataSetChanges, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, Identifier, FSharpList<Position>>, r>>, FSharpFunc<FSharpOption<Folded<Rendering, r>>, FSharpFunc<FSharpOption<Folded<Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, r>, r>>>>>>> reportExtensionBody;
			
			/// <summary>
			/// Adds one ObjectReference between the name and the Folded value, and otherwise
			/// mirrors reportExtensionBody's section types inside the tuple.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, Identifier, FSharpList<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>>> reportExtension;
			
			/// <summary>
			/// Properties, fields and keys are required sections here; only field groups are
			/// optional.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Fields, r>, FSharpFunc<Folded<Keys, r>, FSharpFunc<FSharpOption<Folded<FieldGroups, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, r>, r>>>>>> tableBody;
			
			/// <summary>
			/// The Folded tuple holds Fields and Keys directly, with FieldGroups as an
			/// FSharpOption.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>> table;
			
			/// <summary>
			/// Its Folded parameter has exactly the same type as table's, so both accept the same
			/// folded value; only the extra ObjectReference after the name differs.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>>> tableExtension;
			
			/// <summary>
			/// Query elements form a single required section between properties and code.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<QueryElements, r>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, r>, r>>>> queryBody;
			
			/// <summary>
			/// The Folded tuple holds Property, QueryElements and the code tuple.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>> query;
			
			/// <summary>
			/// The schema is optional, and the request page uses the same six-element tuple as
			/// reportBody's request page.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<XmlPortSchema, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, Identifier, FSharpList<Position>>, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, r>, r>>>>> xmlPortBody;
			
			/// <summary>
			/// The optional request page inside this tuple has the same type as report's, so both
			/// share one request-page shape.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, Identifier, FSharpList<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, r>, FSharpFunc<FSharpList<Position>, r>>>>> xmlPort;
			
			/// <summary>
			/// Procedures and events are folded as separate sections, with no variable declarations
			/// or Position lists among them.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, FSharpFunc<Folded<EventDeclaration, r>, r>>>> controlAddInBody;
			
			/// <summary>
			/// No integer argument; the Folded tuple has three elements and no code tuple.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, r>, FSharpFunc<FSharpList<Position>, r>>>> controlAddIn;
			
			/// <summary>
			/// Folds properties and enum values as two sections.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<EnumValue, r>, r>>> enumBody;
			
			/// <summary>
			/// Takes a list of ObjectReference values, where enumExtension takes a single one.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<Tuple<Property, EnumValue>, r>, FSharpFunc<FSharpList<Position>, r>>>>>> enumType;
			
			/// <summary>
			/// Shares the Folded tuple type with enumType, so both accept the same folded value.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, EnumValue>, r>, FSharpFunc<FSharpList<Position>, r>>>>>> enumExtension;
			
			/// <summary>
			/// Takes only the name, and its Folded value is over Property alone rather than over a
			/// tuple.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> profile;
			
			/// <summary>
			/// Takes an integer and the name, with a Folded value over Property alone.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>>> permissionSet;
			
			/// <summary>
			/// Same as permissionSet plus one ObjectReference after the name.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>>>> permissionSetExtension;
			
			/// <summary>
			/// Has the same type as profile: context, name, Folded properties and a Position list.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> entitlement;
			
			/// <summary>
			/// Folds properties and .NET assembly declarations as two sections.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<DotNetAssembly, r>, r>>> dotNetBody;
			
			/// <summary>
			/// No integer argument; the Folded tuple pairs Property with DotNetAssembly, matching
			/// dotNetBody.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, DotNetAssembly>, r>, FSharpFunc<FSharpList<Position>, r>>>> dotNet;
		}
	}
}
