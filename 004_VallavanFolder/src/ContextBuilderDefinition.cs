/*
 * Stores 63 handler functions, one per syntax construct from Vallavan.Syntax, in a single record.
 * Each handler takes a construct and returns a function from a value of type parameter c to a new
 * value of the same type, so applying handler after handler threads one context value along. The
 * CompilationMapping attributes make F# code treat the class as a record whose fields are ordered
 * 0 to 62, matching the constructor's parameter order. Composite object bodies arrive as
 * System.Tuple values that embed the same code, request form and request page tuples that have
 * their own handlers. Product builds a builder over a pair of context types from two existing
 * builders.
 */
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

/// <summary>
/// Serialization of an instance under runtime serialization also covers every stored handler
/// object, so it works only when each handler passed to the constructor is itself serializable.
/// </summary>
[System.Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ContextBuilder<c>(
	FSharpFunc<ObjectProperties, FSharpFunc<c, c>> fObjectProperties,
	FSharpFunc<Properties, FSharpFunc<c, c>> fProperties,
	FSharpFunc<Expression, FSharpFunc<c, c>> fExpression,
	FSharpFunc<Statement, FSharpFunc<c, c>> fStatement,
	FSharpFunc<Case, FSharpFunc<c, c>> fCase,
	FSharpFunc<CaseElse, FSharpFunc<c, c>> fCaseElse,
	FSharpFunc<VariableDeclaration, FSharpFunc<c, c>> fVariableDeclaration,
	FSharpFunc<VariableDeclarations, FSharpFunc<c, c>> fVariableDeclarations,
	FSharpFunc<ParameterDeclaration, FSharpFunc<c, c>> fParameterDeclaration,
	FSharpFunc<System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>, FSharpFunc<c, c>> fProcedureBody,
	FSharpFunc<System.Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, FSharpList<Position>>, FSharpFunc<c, c>> fProcedureHeader,
	FSharpFunc<ProcedureDeclaration, FSharpFunc<c, c>> fProcedureDeclaration,
	FSharpFunc<System.Tuple<Identifier, Identifier, ParameterDeclaration, FSharpList<Position>>, FSharpFunc<c, c>> fEventHeader,
	FSharpFunc<EventDeclaration, FSharpFunc<c, c>> fEventDeclaration,
	FSharpFunc<System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, FSharpFunc<c, c>> fCode,
	FSharpFunc<Permission, FSharpFunc<c, c>> fPermission,
	FSharpFunc<Property, FSharpFunc<c, c>> fProperty,
	FSharpFunc<Action, FSharpFunc<c, c>> fAction,
	FSharpFunc<MenuItem, FSharpFunc<c, c>> fMenuItem,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fCodeunitBody,
	FSharpFunc<FormControl, FSharpFunc<c, c>> fFormControl,
	FSharpFunc<FormControls, FSharpFunc<c, c>> fFormControls,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, FormControls, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fFormBody,
	FSharpFunc<PageControl, FSharpFunc<c, c>> fPageControl,
	FSharpFunc<PageControls, FSharpFunc<c, c>> fPageControls,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, PageControls, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fPageBody,
	FSharpFunc<Key, FSharpFunc<c, c>> fKey,
	FSharpFunc<Keys, FSharpFunc<c, c>> fKeys,
	FSharpFunc<Field, FSharpFunc<c, c>> fField,
	FSharpFunc<Fields, FSharpFunc<c, c>> fFields,
	FSharpFunc<FieldGroup, FSharpFunc<c, c>> fFieldGroup,
	FSharpFunc<FieldGroups, FSharpFunc<c, c>> fFieldGroups,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fTableBody,
	FSharpFunc<System.Tuple<Properties, FormControls, FSharpList<Position>>, FSharpFunc<c, c>> fRequestForm,
	FSharpFunc<System.Tuple<Properties, PageControls, FSharpList<Position>>, FSharpFunc<c, c>> fRequestPage,
	FSharpFunc<SectionControl, FSharpFunc<c, c>> fSectionControl,
	FSharpFunc<SectionControls, FSharpFunc<c, c>> fSectionControls,
	FSharpFunc<Section, FSharpFunc<c, c>> fSection,
	FSharpFunc<Sections, FSharpFunc<c, c>> fSections,
	FSharpFunc<DataItem, FSharpFunc<c, c>> fDataItem,
	FSharpFunc<DataItems, FSharpFunc<c, c>> fDataItems,
	FSharpFunc<DataSet, FSharpFunc<c, c>> fDataSet,
	FSharpFunc<DataSetItem, FSharpFunc<c, c>> fDataSetItem,
	FSharpFunc<Labels, FSharpFunc<c, c>> fLabels,
	FSharpFunc<LabelItem, FSharpFunc<c, c>> fLabelItem,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, FSharpOption<DataItems>, FSharpOption<DataSet>, FSharpOption<System.Tuple<Properties, FormControls, FSharpList<Position>>>, FSharpOption<System.Tuple<Properties, PageControls, FSharpList<Position>>>, FSharpOption<Labels>, System.Tuple<System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, FSharpOption<RdlData>, FSharpOption<WordLayout>>>, FSharpFunc<c, c>> fReportBody,
	FSharpFunc<MenuNode, FSharpFunc<c, c>> fMenuNode,
	FSharpFunc<MenuNodes, FSharpFunc<c, c>> fMenuNodes,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, MenuNodes>, FSharpFunc<c, c>> fMenuSuiteBody,
	FSharpFunc<Elements, FSharpFunc<c, c>> fElements,
	FSharpFunc<Element, FSharpFunc<c, c>> fElement,
	FSharpFunc<XmlPortElements, FSharpFunc<c, c>> fXmlPortElements,
	FSharpFunc<XmlPortElement, FSharpFunc<c, c>> fXmlPortElement,
	FSharpFunc<XmlPortEvents, FSharpFunc<c, c>> fXmlPortEvents,
	FSharpFunc<XmlPortEvent, FSharpFunc<c, c>> fXmlPortEvent,
	FSharpFunc<DataportDataItems, FSharpFunc<c, c>> fDataportDataItems,
	FSharpFunc<DataportDataItem, FSharpFunc<c, c>> fDataportDataItem,
	FSharpFunc<DataportFields, FSharpFunc<c, c>> fDataportFields,
	FSharpFunc<DataportField, FSharpFunc<c, c>> fDataportField,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, Elements, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fQueryBody,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, XmlPortElements, XmlPortEvents, FSharpOption<System.Tuple<Properties, PageControls, FSharpList<Position>>>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fXmlPortBody,
	FSharpFunc<System.Tuple<ObjectProperties, Properties, DataportDataItems, System.Tuple<Properties, FormControls, FSharpList<Position>>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fDataportBody,
	FSharpFunc<NavObject, FSharpFunc<c, c>> fNavObject)
{
	// Each handler is held in an internal backing field, initialized from the constructor
	// parameter of the same name. DebuggerBrowsable Never hides these fields in debugger views so
	// that only the public properties appear there. The same pattern repeats for all 63 handlers
	// below.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<ObjectProperties, FSharpFunc<c, c>> _fObjectProperties = fObjectProperties;

	// The Field index is the record field position that F# tooling and structured printing use.
	// The indexes run 0 to 62 in constructor order, so adding, removing or reordering a handler
	// means renumbering every later index to keep it aligned with the constructor parameters.
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public FSharpFunc<ObjectProperties, FSharpFunc<c, c>> fObjectProperties {
		// DebuggerNonUserCode makes the debugger step over this trivial getter instead of stopping
		// inside it.
		[DebuggerNonUserCode]
		get { return _fObjectProperties; }
	}
	// Properties is handled separately from ObjectProperties. Each has its own slot, and neither
	// handler is derived from the other anywhere in this record.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Properties, FSharpFunc<c, c>> _fProperties = fProperties;

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public FSharpFunc<Properties, FSharpFunc<c, c>> fProperties {
		[DebuggerNonUserCode]
		get { return _fProperties; }
	}
	// Expression and Statement handlers are plain single-node slots. Calling Invoke(node) and then
	// Invoke(ctx) on the returned function yields the updated context.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Expression, FSharpFunc<c, c>> _fExpression = fExpression;

	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public FSharpFunc<Expression, FSharpFunc<c, c>> fExpression {
		[DebuggerNonUserCode]
		get { return _fExpression; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Statement, FSharpFunc<c, c>> _fStatement = fStatement;

	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public FSharpFunc<Statement, FSharpFunc<c, c>> fStatement {
		[DebuggerNonUserCode]
		get { return _fStatement; }
	}
	// Case and CaseElse get distinct handlers, so a caller can react differently to an ordinary
	// case branch and to the else branch.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Case, FSharpFunc<c, c>> _fCase = fCase;

	[CompilationMapping(SourceConstructFlags.Field, 4)]
	public FSharpFunc<Case, FSharpFunc<c, c>> fCase {
		[DebuggerNonUserCode]
		get { return _fCase; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<CaseElse, FSharpFunc<c, c>> _fCaseElse = fCaseElse;

	[CompilationMapping(SourceConstructFlags.Field, 5)]
	public FSharpFunc<CaseElse, FSharpFunc<c, c>> fCaseElse {
		[DebuggerNonUserCode]
		get { return _fCaseElse; }
	}
	// The singular VariableDeclaration and plural VariableDeclarations kinds each have their own
	// slot. The plural kind also appears as an optional first component of the procedure body and
	// code tuples below.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<VariableDeclaration, FSharpFunc<c, c>> _fVariableDeclaration = fVariableDeclaration;

	[CompilationMapping(SourceConstructFlags.Field, 6)]
	public FSharpFunc<VariableDeclaration, FSharpFunc<c, c>> fVariableDeclaration {
		[DebuggerNonUserCode]
		get { return _fVariableDeclaration; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<VariableDeclarations, FSharpFunc<c, c>> _fVariableDeclarations = fVariableDeclarations;

	[CompilationMapping(SourceConstructFlags.Field, 7)]
	public FSharpFunc<VariableDeclarations, FSharpFunc<c, c>> fVariableDeclarations {
		[DebuggerNonUserCode]
		get { return _fVariableDeclarations; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<ParameterDeclaration, FSharpFunc<c, c>> _fParameterDeclaration = fParameterDeclaration;

	[CompilationMapping(SourceConstructFlags.Field, 8)]
	public FSharpFunc<ParameterDeclaration, FSharpFunc<c, c>> fParameterDeclaration {
		[DebuggerNonUserCode]
		get { return _fParameterDeclaration; }
	}
	// The procedure body arrives as a three-part tuple: Item1 is an optional VariableDeclarations
	// (None when there are no locals), Item2 is the body Statement, and Item3 is a list of
	// Position values.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>, FSharpFunc<c, c>> _fProcedureBody = fProcedureBody;

	[CompilationMapping(SourceConstructFlags.Field, 9)]
	public FSharpFunc<System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>, FSharpFunc<c, c>> fProcedureBody {
		[DebuggerNonUserCode]
		get { return _fProcedureBody; }
	}
	// The procedure header tuple has six components: a list of Annotation, a ProcedureScope, the
	// Identifier, the ParameterDeclaration, an optional ReturnType (None when no return type is
	// given) and a Position list. The ParameterDeclaration slot at index 8 has its own handler for
	// the same parameter node.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, FSharpList<Position>>, FSharpFunc<c, c>> _fProcedureHeader = fProcedureHeader;

	[CompilationMapping(SourceConstructFlags.Field, 10)]
	public FSharpFunc<System.Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, FSharpList<Position>>, FSharpFunc<c, c>> fProcedureHeader {
		[DebuggerNonUserCode]
		get { return _fProcedureHeader; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<ProcedureDeclaration, FSharpFunc<c, c>> _fProcedureDeclaration = fProcedureDeclaration;

	[CompilationMapping(SourceConstructFlags.Field, 11)]
	public FSharpFunc<ProcedureDeclaration, FSharpFunc<c, c>> fProcedureDeclaration {
		[DebuggerNonUserCode]
		get { return _fProcedureDeclaration; }
	}
	// The event header tuple carries two Identifier values, followed by a ParameterDeclaration and
	// a Position list, and has no optional parts.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<Identifier, Identifier, ParameterDeclaration, FSharpList<Position>>, FSharpFunc<c, c>> _fEventHeader = fEventHeader;

	[CompilationMapping(SourceConstructFlags.Field, 12)]
	public FSharpFunc<System.Tuple<Identifier, Identifier, ParameterDeclaration, FSharpList<Position>>, FSharpFunc<c, c>> fEventHeader {
		[DebuggerNonUserCode]
		get { return _fEventHeader; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<EventDeclaration, FSharpFunc<c, c>> _fEventDeclaration = fEventDeclaration;

	[CompilationMapping(SourceConstructFlags.Field, 13)]
	public FSharpFunc<EventDeclaration, FSharpFunc<c, c>> fEventDeclaration {
		[DebuggerNonUserCode]
		get { return _fEventDeclaration; }
	}
	// This four-part code tuple is optional VariableDeclarations, ProcedureDeclaration,
	// EventDeclaration and a Position list. The same tuple type is embedded as a component of the
	// codeunit, form, page, table, query, XmlPort, dataport and report body tuples, so this
	// handler's input shape stays coupled to all of those slots.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, FSharpFunc<c, c>> _fCode = fCode;

	[CompilationMapping(SourceConstructFlags.Field, 14)]
	public FSharpFunc<System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, FSharpFunc<c, c>> fCode {
		[DebuggerNonUserCode]
		get { return _fCode; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Permission, FSharpFunc<c, c>> _fPermission = fPermission;

	[CompilationMapping(SourceConstructFlags.Field, 15)]
	public FSharpFunc<Permission, FSharpFunc<c, c>> fPermission {
		[DebuggerNonUserCode]
		get { return _fPermission; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Property, FSharpFunc<c, c>> _fProperty = fProperty;

	[CompilationMapping(SourceConstructFlags.Field, 16)]
	public FSharpFunc<Property, FSharpFunc<c, c>> fProperty {
		[DebuggerNonUserCode]
		get { return _fProperty; }
	}
	// Action and MenuItem are separate single-node slots with no tuple wrapping.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Action, FSharpFunc<c, c>> _fAction = fAction;

	[CompilationMapping(SourceConstructFlags.Field, 17)]
	public FSharpFunc<Action, FSharpFunc<c, c>> fAction {
		[DebuggerNonUserCode]
		get { return _fAction; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<MenuItem, FSharpFunc<c, c>> _fMenuItem = fMenuItem;

	[CompilationMapping(SourceConstructFlags.Field, 18)]
	public FSharpFunc<MenuItem, FSharpFunc<c, c>> fMenuItem {
		[DebuggerNonUserCode]
		get { return _fMenuItem; }
	}
	// The codeunit body is the smallest object body: ObjectProperties, Properties and the code
	// tuple as Item3. Changing the code tuple's type would also change this slot's signature.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> _fCodeunitBody = fCodeunitBody;

	[CompilationMapping(SourceConstructFlags.Field, 19)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fCodeunitBody {
		[DebuggerNonUserCode]
		get { return _fCodeunitBody; }
	}
	// FormControl and FormControls are paired single and collection slots. FormControls is also
	// reused as a component of the form body, request form and dataport body tuples.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<FormControl, FSharpFunc<c, c>> _fFormControl = fFormControl;

	[CompilationMapping(SourceConstructFlags.Field, 20)]
	public FSharpFunc<FormControl, FSharpFunc<c, c>> fFormControl {
		[DebuggerNonUserCode]
		get { return _fFormControl; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<FormControls, FSharpFunc<c, c>> _fFormControls = fFormControls;

	[CompilationMapping(SourceConstructFlags.Field, 21)]
	public FSharpFunc<FormControls, FSharpFunc<c, c>> fFormControls {
		[DebuggerNonUserCode]
		get { return _fFormControls; }
	}
	// The form body tuple is ObjectProperties, Properties, FormControls and then the code tuple as
	// Item4.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, FormControls, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> _fFormBody = fFormBody;

	[CompilationMapping(SourceConstructFlags.Field, 22)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, FormControls, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fFormBody {
		[DebuggerNonUserCode]
		get { return _fFormBody; }
	}
	// PageControl and PageControls mirror the form control pair. PageControls also appears in the
	// page body and request page tuples.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<PageControl, FSharpFunc<c, c>> _fPageControl = fPageControl;

	[CompilationMapping(SourceConstructFlags.Field, 23)]
	public FSharpFunc<PageControl, FSharpFunc<c, c>> fPageControl {
		[DebuggerNonUserCode]
		get { return _fPageControl; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<PageControls, FSharpFunc<c, c>> _fPageControls = fPageControls;

	[CompilationMapping(SourceConstructFlags.Field, 24)]
	public FSharpFunc<PageControls, FSharpFunc<c, c>> fPageControls {
		[DebuggerNonUserCode]
		get { return _fPageControls; }
	}
	// The page body has the same four-part layout as the form body, with PageControls in place of
	// FormControls.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, PageControls, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> _fPageBody = fPageBody;

	[CompilationMapping(SourceConstructFlags.Field, 25)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, PageControls, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fPageBody {
		[DebuggerNonUserCode]
		get { return _fPageBody; }
	}
	// Key and Keys, like the Field and FieldGroup pairs that follow, store the single-node handler
	// and the collection handler as independent slots.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Key, FSharpFunc<c, c>> _fKey = fKey;

	[CompilationMapping(SourceConstructFlags.Field, 26)]
	public FSharpFunc<Key, FSharpFunc<c, c>> fKey {
		[DebuggerNonUserCode]
		get { return _fKey; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Keys, FSharpFunc<c, c>> _fKeys = fKeys;

	[CompilationMapping(SourceConstructFlags.Field, 27)]
	public FSharpFunc<Keys, FSharpFunc<c, c>> fKeys {
		[DebuggerNonUserCode]
		get { return _fKeys; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Field, FSharpFunc<c, c>> _fField = fField;

	[CompilationMapping(SourceConstructFlags.Field, 28)]
	public FSharpFunc<Field, FSharpFunc<c, c>> fField {
		[DebuggerNonUserCode]
		get { return _fField; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Fields, FSharpFunc<c, c>> _fFields = fFields;

	[CompilationMapping(SourceConstructFlags.Field, 29)]
	public FSharpFunc<Fields, FSharpFunc<c, c>> fFields {
		[DebuggerNonUserCode]
		get { return _fFields; }
	}
	// FieldGroup and FieldGroups are independent slots. FieldGroups is wrapped in an option only
	// inside the table body tuple.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<FieldGroup, FSharpFunc<c, c>> _fFieldGroup = fFieldGroup;

	[CompilationMapping(SourceConstructFlags.Field, 30)]
	public FSharpFunc<FieldGroup, FSharpFunc<c, c>> fFieldGroup {
		[DebuggerNonUserCode]
		get { return _fFieldGroup; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<FieldGroups, FSharpFunc<c, c>> _fFieldGroups = fFieldGroups;

	[CompilationMapping(SourceConstructFlags.Field, 31)]
	public FSharpFunc<FieldGroups, FSharpFunc<c, c>> fFieldGroups {
		[DebuggerNonUserCode]
		get { return _fFieldGroups; }
	}
	// The table body has six components: ObjectProperties, Properties, Fields, Keys, an optional
	// FieldGroups (None when the table declares no field groups) and the code tuple as Item6.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> _fTableBody = fTableBody;

	[CompilationMapping(SourceConstructFlags.Field, 32)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fTableBody {
		[DebuggerNonUserCode]
		get { return _fTableBody; }
	}
	// The request form tuple (Properties, FormControls, Position list) has its own handler. It is
	// also embedded optionally in the report body and required in the dataport body.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<Properties, FormControls, FSharpList<Position>>, FSharpFunc<c, c>> _fRequestForm = fRequestForm;

	[CompilationMapping(SourceConstructFlags.Field, 33)]
	public FSharpFunc<System.Tuple<Properties, FormControls, FSharpList<Position>>, FSharpFunc<c, c>> fRequestForm {
		[DebuggerNonUserCode]
		get { return _fRequestForm; }
	}
	// The request page tuple (Properties, PageControls, Position list) is embedded optionally in
	// both the report body and the XmlPort body.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<Properties, PageControls, FSharpList<Position>>, FSharpFunc<c, c>> _fRequestPage = fRequestPage;

	[CompilationMapping(SourceConstructFlags.Field, 34)]
	public FSharpFunc<System.Tuple<Properties, PageControls, FSharpList<Position>>, FSharpFunc<c, c>> fRequestPage {
		[DebuggerNonUserCode]
		get { return _fRequestPage; }
	}
	// SectionControl, SectionControls, Section and Sections form two single/collection pairs. None
	// of them appears inside any body tuple in this record.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<SectionControl, FSharpFunc<c, c>> _fSectionControl = fSectionControl;

	[CompilationMapping(SourceConstructFlags.Field, 35)]
	public FSharpFunc<SectionControl, FSharpFunc<c, c>> fSectionControl {
		[DebuggerNonUserCode]
		get { return _fSectionControl; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<SectionControls, FSharpFunc<c, c>> _fSectionControls = fSectionControls;

	[CompilationMapping(SourceConstructFlags.Field, 36)]
	public FSharpFunc<SectionControls, FSharpFunc<c, c>> fSectionControls {
		[DebuggerNonUserCode]
		get { return _fSectionControls; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Section, FSharpFunc<c, c>> _fSection = fSection;

	[CompilationMapping(SourceConstructFlags.Field, 37)]
	public FSharpFunc<Section, FSharpFunc<c, c>> fSection {
		[DebuggerNonUserCode]
		get { return _fSection; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Sections, FSharpFunc<c, c>> _fSections = fSections;

	[CompilationMapping(SourceConstructFlags.Field, 38)]
	public FSharpFunc<Sections, FSharpFunc<c, c>> fSections {
		[DebuggerNonUserCode]
		get { return _fSections; }
	}
	// DataItem and DataItems are paired. DataItems is optional inside the report body tuple, so a
	// report without data items reaches the report handler with None there.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<DataItem, FSharpFunc<c, c>> _fDataItem = fDataItem;

	[CompilationMapping(SourceConstructFlags.Field, 39)]
	public FSharpFunc<DataItem, FSharpFunc<c, c>> fDataItem {
		[DebuggerNonUserCode]
		get { return _fDataItem; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<DataItems, FSharpFunc<c, c>> _fDataItems = fDataItems;

	[CompilationMapping(SourceConstructFlags.Field, 40)]
	public FSharpFunc<DataItems, FSharpFunc<c, c>> fDataItems {
		[DebuggerNonUserCode]
		get { return _fDataItems; }
	}
	// DataSet and DataSetItem are separate slots. DataSet is optional in the report body.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<DataSet, FSharpFunc<c, c>> _fDataSet = fDataSet;

	[CompilationMapping(SourceConstructFlags.Field, 41)]
	public FSharpFunc<DataSet, FSharpFunc<c, c>> fDataSet {
		[DebuggerNonUserCode]
		get { return _fDataSet; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<DataSetItem, FSharpFunc<c, c>> _fDataSetItem = fDataSetItem;

	[CompilationMapping(SourceConstructFlags.Field, 42)]
	public FSharpFunc<DataSetItem, FSharpFunc<c, c>> fDataSetItem {
		[DebuggerNonUserCode]
		get { return _fDataSetItem; }
	}
	// Labels and LabelItem are separate slots. Labels is the seventh, optional component of the
	// report body.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Labels, FSharpFunc<c, c>> _fLabels = fLabels;

	[CompilationMapping(SourceConstructFlags.Field, 43)]
	public FSharpFunc<Labels, FSharpFunc<c, c>> fLabels {
		[DebuggerNonUserCode]
		get { return _fLabels; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<LabelItem, FSharpFunc<c, c>> _fLabelItem = fLabelItem;

	[CompilationMapping(SourceConstructFlags.Field, 44)]
	public FSharpFunc<LabelItem, FSharpFunc<c, c>> fLabelItem {
		[DebuggerNonUserCode]
		get { return _fLabelItem; }
	}
	// The report body type has eight System.Tuple type arguments, and the eighth is the Rest slot.
	// Item1 to Item7 therefore hold ObjectProperties, Properties, optional DataItems, optional
	// DataSet, optional request form, optional request page and optional Labels. Rest.Item1 is the
	// code tuple, Rest.Item2 is an optional RdlData and Rest.Item3 is an optional WordLayout,
	// which makes ten components in all.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, FSharpOption<DataItems>, FSharpOption<DataSet>, FSharpOption<System.Tuple<Properties, FormControls, FSharpList<Position>>>, FSharpOption<System.Tuple<Properties, PageControls, FSharpList<Position>>>, FSharpOption<Labels>, System.Tuple<System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, FSharpOption<RdlData>, FSharpOption<WordLayout>>>, FSharpFunc<c, c>> _fReportBody = fReportBody;

	[CompilationMapping(SourceConstructFlags.Field, 45)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, FSharpOption<DataItems>, FSharpOption<DataSet>, FSharpOption<System.Tuple<Properties, FormControls, FSharpList<Position>>>, FSharpOption<System.Tuple<Properties, PageControls, FSharpList<Position>>>, FSharpOption<Labels>, System.Tuple<System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>, FSharpOption<RdlData>, FSharpOption<WordLayout>>>, FSharpFunc<c, c>> fReportBody {
		[DebuggerNonUserCode]
		get { return _fReportBody; }
	}
	// MenuNode and MenuNodes are paired. MenuNodes is a required part of the menu suite body.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<MenuNode, FSharpFunc<c, c>> _fMenuNode = fMenuNode;

	[CompilationMapping(SourceConstructFlags.Field, 46)]
	public FSharpFunc<MenuNode, FSharpFunc<c, c>> fMenuNode {
		[DebuggerNonUserCode]
		get { return _fMenuNode; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<MenuNodes, FSharpFunc<c, c>> _fMenuNodes = fMenuNodes;

	[CompilationMapping(SourceConstructFlags.Field, 47)]
	public FSharpFunc<MenuNodes, FSharpFunc<c, c>> fMenuNodes {
		[DebuggerNonUserCode]
		get { return _fMenuNodes; }
	}
	// The menu suite body is the only object body here without the code tuple: it has just
	// ObjectProperties, Properties and MenuNodes.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, MenuNodes>, FSharpFunc<c, c>> _fMenuSuiteBody = fMenuSuiteBody;

	[CompilationMapping(SourceConstructFlags.Field, 48)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, MenuNodes>, FSharpFunc<c, c>> fMenuSuiteBody {
		[DebuggerNonUserCode]
		get { return _fMenuSuiteBody; }
	}
	// Unlike the Key/Keys pair, the collection slot Elements (index 49) comes before the single
	// Element slot (index 50). Keep this order in mind when matching constructor arguments by
	// position.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Elements, FSharpFunc<c, c>> _fElements = fElements;

	[CompilationMapping(SourceConstructFlags.Field, 49)]
	public FSharpFunc<Elements, FSharpFunc<c, c>> fElements {
		[DebuggerNonUserCode]
		get { return _fElements; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<Element, FSharpFunc<c, c>> _fElement = fElement;

	[CompilationMapping(SourceConstructFlags.Field, 50)]
	public FSharpFunc<Element, FSharpFunc<c, c>> fElement {
		[DebuggerNonUserCode]
		get { return _fElement; }
	}
	// XmlPortElements, XmlPortElement, XmlPortEvents and XmlPortEvent follow the same
	// collection-then-single order.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<XmlPortElements, FSharpFunc<c, c>> _fXmlPortElements = fXmlPortElements;

	[CompilationMapping(SourceConstructFlags.Field, 51)]
	public FSharpFunc<XmlPortElements, FSharpFunc<c, c>> fXmlPortElements {
		[DebuggerNonUserCode]
		get { return _fXmlPortElements; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<XmlPortElement, FSharpFunc<c, c>> _fXmlPortElement = fXmlPortElement;

	[CompilationMapping(SourceConstructFlags.Field, 52)]
	public FSharpFunc<XmlPortElement, FSharpFunc<c, c>> fXmlPortElement {
		[DebuggerNonUserCode]
		get { return _fXmlPortElement; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<XmlPortEvents, FSharpFunc<c, c>> _fXmlPortEvents = fXmlPortEvents;

	[CompilationMapping(SourceConstructFlags.Field, 53)]
	public FSharpFunc<XmlPortEvents, FSharpFunc<c, c>> fXmlPortEvents {
		[DebuggerNonUserCode]
		get { return _fXmlPortEvents; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<XmlPortEvent, FSharpFunc<c, c>> _fXmlPortEvent = fXmlPortEvent;

	[CompilationMapping(SourceConstructFlags.Field, 54)]
	public FSharpFunc<XmlPortEvent, FSharpFunc<c, c>> fXmlPortEvent {
		[DebuggerNonUserCode]
		get { return _fXmlPortEvent; }
	}
	// The four dataport slots also list each collection before its single item. DataportDataItems
	// is a required part of the dataport body.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<DataportDataItems, FSharpFunc<c, c>> _fDataportDataItems = fDataportDataItems;

	[CompilationMapping(SourceConstructFlags.Field, 55)]
	public FSharpFunc<DataportDataItems, FSharpFunc<c, c>> fDataportDataItems {
		[DebuggerNonUserCode]
		get { return _fDataportDataItems; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<DataportDataItem, FSharpFunc<c, c>> _fDataportDataItem = fDataportDataItem;

	[CompilationMapping(SourceConstructFlags.Field, 56)]
	public FSharpFunc<DataportDataItem, FSharpFunc<c, c>> fDataportDataItem {
		[DebuggerNonUserCode]
		get { return _fDataportDataItem; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<DataportFields, FSharpFunc<c, c>> _fDataportFields = fDataportFields;

	[CompilationMapping(SourceConstructFlags.Field, 57)]
	public FSharpFunc<DataportFields, FSharpFunc<c, c>> fDataportFields {
		[DebuggerNonUserCode]
		get { return _fDataportFields; }
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<DataportField, FSharpFunc<c, c>> _fDataportField = fDataportField;

	[CompilationMapping(SourceConstructFlags.Field, 58)]
	public FSharpFunc<DataportField, FSharpFunc<c, c>> fDataportField {
		[DebuggerNonUserCode]
		get { return _fDataportField; }
	}
	// The query body tuple is ObjectProperties, Properties, Elements and then the code tuple as
	// Item4.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, Elements, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> _fQueryBody = fQueryBody;

	[CompilationMapping(SourceConstructFlags.Field, 59)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, Elements, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fQueryBody {
		[DebuggerNonUserCode]
		get { return _fQueryBody; }
	}
	// The XmlPort body has six components: ObjectProperties, Properties, XmlPortElements,
	// XmlPortEvents, an optional request page and the code tuple.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, XmlPortElements, XmlPortEvents, FSharpOption<System.Tuple<Properties, PageControls, FSharpList<Position>>>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> _fXmlPortBody = fXmlPortBody;

	[CompilationMapping(SourceConstructFlags.Field, 60)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, XmlPortElements, XmlPortEvents, FSharpOption<System.Tuple<Properties, PageControls, FSharpList<Position>>>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fXmlPortBody {
		[DebuggerNonUserCode]
		get { return _fXmlPortBody; }
	}
	// The dataport body holds the request form tuple directly, not wrapped in an option as in the
	// report body. A dataport value therefore always supplies Properties, FormControls and a
	// Position list there.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<System.Tuple<ObjectProperties, Properties, DataportDataItems, System.Tuple<Properties, FormControls, FSharpList<Position>>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> _fDataportBody = fDataportBody;

	[CompilationMapping(SourceConstructFlags.Field, 61)]
	public FSharpFunc<System.Tuple<ObjectProperties, Properties, DataportDataItems, System.Tuple<Properties, FormControls, FSharpList<Position>>, System.Tuple<FSharpOption<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, FSharpList<Position>>>, FSharpFunc<c, c>> fDataportBody {
		[DebuggerNonUserCode]
		get { return _fDataportBody; }
	}
	// The NavObject handler occupies the last slot, index 62, and is the final constructor
	// parameter.
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpFunc<NavObject, FSharpFunc<c, c>> _fNavObject = fNavObject;

	[CompilationMapping(SourceConstructFlags.Field, 62)]
	public FSharpFunc<NavObject, FSharpFunc<c, c>> fNavObject {
		[DebuggerNonUserCode]
		get { return _fNavObject; }
	}
	// Builds an FSharp.Core formatter from the "%+A" structured format, which yields a function
	// from ContextBuilder<c> to string, and invokes that function on this instance. The printed
	// text therefore follows the record field order set by the Field indexes.
	public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ContextBuilder<c>, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ContextBuilder<c>, string>, Microsoft.FSharp.Core.Unit, string, string, ContextBuilder<c>>("%+A")).Invoke(this); }

	// CompilationArgumentCounts with four 1s tells F# callers that the method takes four curried
	// arguments, so F# can call it as Product a builderA b builderB. The result's context type is
	// System.Tuple<a, b>. For example, builders over int and over string combine into a
	// ContextBuilder<Tuple<int, string>>. Each of the 63 constructor slots is filled by a separate
	// object that receives both input builders, and the objects appear in the same order as the
	// Field indexes 0 to 62.
	[CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
	public static ContextBuilder<System.Tuple<a, b>> Product<a, b>(a ctxA, ContextBuilder<a> ctxBuilderA, b ctxB, ContextBuilder<b> ctxBuilderB) { return new ContextBuilder<System.Tuple<a, b>>(new h.xs.xu<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.xv<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.xw<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.xx<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.xy<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.xz<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.ya<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yb<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yc<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yd<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.ye<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yf<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yg<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yh<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yi<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yj<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yk<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yl<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.ym<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yn<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yo<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yp<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yq<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yr<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.ys<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yt<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yu<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yv<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yw<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yx<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yy<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.yz<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.za<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zb<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zc<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zd<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.ze<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zf<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zg<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zh<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zi<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zj<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zk<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zl<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zm<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zn<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zo<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zp<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zq<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zr<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zs<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zt<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zu<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zv<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zw<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zx<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zy<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.zz<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.aaa<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.aab<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.aac<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.aad<a, b>(ctxBuilderA, ctxBuilderB), new h.xs.aae<a, b>(ctxBuilderA, ctxBuilderB));
	}
}
