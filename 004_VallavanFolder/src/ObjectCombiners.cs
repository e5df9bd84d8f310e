/*
 * Holds 33 curried F# functions, one per object kind and one per object body, that a fold over
 * syntax objects can call to turn each kind into a result of type r. The constructor stores each
 * argument in an internal field of the matching name, and each get-only public property, tagged
 * with its F# record field index 0 to 32, returns that field. Every function takes a value of type
 * c first and yields r only after its last argument. Body combiners take folded pieces of an
 * object's sections, while object combiners take header values, a folded tuple of sections and an
 * ImmutableArray of Position. The class invokes none of them; ToString prints the record with the
 * F# %+A formatter.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Vallavan.Folder;

/// <summary>
/// Helpers for aggregating the result of folds across objects and object types.
/// </summary>
/// <typeparam name="c">Type of the context passed to each combiner.</typeparam>
/// <typeparam name="r">Type of the folded result.</typeparam>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectCombiners<c, r>
{

    /// <summary>
    /// Creates a set of object combiners.
    /// </summary>
    /// <param name="fCodeunitBody">Folds a codeunit body object into the aggregate.</param>
    /// <param name="fCodeunit">Folds a codeunit object into the aggregate.</param>
    /// <param name="fInterfaceBody">Folds an interface body object into the aggregate.</param>
    /// <param name="fInterface">Folds an interface object into the aggregate.</param>
    /// <param name="fPageBody">Folds a page body object into the aggregate.</param>
    /// <param name="fPage">Folds a page object into the aggregate.</param>
    /// <param name="fPageExtensionBody">Folds a page extension body object into the aggregate.</param>
    /// <param name="fPageExtension">Folds a page extension object into the aggregate.</param>
    /// <param name="fPageCustomizationBody">Folds a page customization body object into the aggregate.</param>
    /// <param name="fPageCustomization">Folds a page customization object into the aggregate.</param>
    /// <param name="fReportBody">Folds a report body object into the aggregate.</param>
    /// <param name="fReport">Folds a report object into the aggregate.</param>
    /// <param name="fReportExtensionBody">Folds a report extension body object into the aggregate.</param>
    /// <param name="fReportExtension">Folds a report extension object into the aggregate.</param>
    /// <param name="fTableBody">Folds a table body object into the aggregate.</param>
    /// <param name="fTable">Folds a table object into the aggregate.</param>
    /// <param name="fTableExtension">Folds a table extension object into the aggregate.</param>
    /// <param name="fQueryBody">Folds a query body object into the aggregate.</param>
    /// <param name="fQuery">Folds a query object into the aggregate.</param>
    /// <param name="fXmlPortBody">Folds an XMLport body object into the aggregate.</param>
    /// <param name="fXmlPort">Folds an XMLport object into the aggregate.</param>
    /// <param name="fControlAddInBody">Folds a control add-in body object into the aggregate.</param>
    /// <param name="fControlAddIn">Folds a control add-in object into the aggregate.</param>
    /// <param name="fEnumBody">Folds an enum body object into the aggregate.</param>
    /// <param name="fEnum">Folds an Enum object into the aggregate.</param>
    /// <param name="fEnumExtension">Folds an EnumExtension object into the aggregate.</param>
    /// <param name="fProfile">Folds a Profile object into the aggregate.</param>
    /// <param name="fProfileExtension">Folds a ProfileExtension object into the aggregate.</param>
    /// <param name="fPermissionSet">Folds a PermissionSet object into the aggregate.</param>
    /// <param name="fPermissionSetExtension">Folds a PermissionSetExtension object into the aggregate.</param>
    /// <param name="fEntitlement">Folds an Entitlement object into the aggregate.</param>
    /// <param name="fDotNetBody">Folds a DotNet body into the aggregate.</param>
    /// <param name="fDotNet">Folds a DotNet object into the aggregate.</param>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectCombiners<,>))]
    public ObjectCombiners(
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>> fCodeunitBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fCodeunit,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, r>>> fInterfaceBody,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fInterface,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.AnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> fPageBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, FSharpOption<Vallavan.Syntax.PageViews>, FSharpOption<Vallavan.Syntax.AnalysisViews>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPage,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionAnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> fPageExtensionBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fPageExtension,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionAnalysisViews, r>>, r>>>>>> fPageCustomizationBody,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPageCustomization,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.DataSet, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Rendering, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> fReportBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSet>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fReport,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.DataSetChanges, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Rendering, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> fReportExtensionBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSetChanges>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fReportExtension,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.Fields, r>, FSharpFunc<Folded<Vallavan.Syntax.Keys, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.FieldGroups, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>> fTableBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.SystemField>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fTable,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fTableExtension,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.QueryElements, r>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>> fQueryBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.QueryElements, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fQuery,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.XmlPortSchema, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>> fXmlPortBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.XmlPortSchema>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fXmlPort,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.EventDeclaration, r>, r>>>> fControlAddInBody,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fControlAddIn,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, r>>> fEnumBody,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fEnum,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fEnumExtension,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fProfile,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fProfileExtension,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPermissionSet,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fPermissionSetExtension,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fEntitlement,
        FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, r>>> fDotNetBody,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.DotNetAssembly>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fDotNet)
    {

        // Each assignment stores its argument unchanged, with no null check, so a null passed in
        // surfaces only later as a NullReferenceException when a caller invokes that combiner. The
        // DynamicDependency on this constructor keeps the fields and properties of
        // ObjectCombiners<,> when the app is trimmed, which the reflection-based %+A formatting in
        // ToString needs.
        this.codeunitBodyCombiner = fCodeunitBody;
        // fCodeunit lands in codeunitCombiner, which backs the property at record index 1. Each
        // line writes a distinct field, so the order of these assignments has no effect on the
        // result.
        this.codeunitCombiner = fCodeunit;
        // The interface body combiner is stored here; its chain ends in r after three arguments.
        this.interfaceBodyCombiner = fInterfaceBody;
        // The interface combiner is kept as given, as the one value later returned by the
        // fInterface property.
        this.interfaceCombiner = fInterface;
        // The page body combiner, with seven arguments the longest chain in the record together
        // with the page extension, report and report extension body combiners.
        this.pageBodyCombiner = fPageBody;
        // The page combiner is stored without wrapping, so reference equality with the argument
        // holds for later reads of fPage.
        this.pageCombiner = fPage;
        // The page extension body combiner, shaped like the page one but with PageExtension
        // section types.
        this.pageExtensionBodyCombiner = fPageExtensionBody;
        // The page extension combiner goes to the field that backs record index 7.
        this.pageExtensionCombiner = fPageExtension;
        // The page customization body combiner is stored; its chain has six arguments.
        this.pageCustomizationBodyCombiner = fPageCustomizationBody;
        // The page customization combiner, whose chain takes no int, unlike the page extension
        // combiner.
        this.pageCustomizationCombiner = fPageCustomization;
        // The report body combiner is stored; it is one of the four seven-argument chains.
        this.reportBodyCombiner = fReportBody;
        // The report combiner, backing record index 11.
        this.reportCombiner = fReport;
        // The report extension body combiner, which takes DataSetChanges where the report body
        // takes DataSet.
        this.reportExtensionBodyCombiner = fReportExtensionBody;
        // The report extension combiner, a six-argument chain, is stored unchanged.
        this.reportExtensionCombiner = fReportExtension;
        // The table body combiner goes into tableBodyCombiner, backing record index 14.
        this.tableBodyCombiner = fTableBody;
        // The table combiner is stored; it alone among the object combiners takes a folded
        // SystemField list.
        this.tableCombiner = fTable;
        // The table extension combiner has no body counterpart among these fields.
        this.tableExtensionCombiner = fTableExtension;
        // The query body combiner, a four-argument chain, is stored as given.
        this.queryBodyCombiner = fQueryBody;
        // The query combiner, backing record index 18.
        this.queryCombiner = fQuery;
        // The XMLport body combiner is stored; its nested optional tuple has the element types the
        // report body uses.
        this.xmlPortBodyCombiner = fXmlPortBody;
        // The XMLport combiner, backing record index 20.
        this.xmlPortCombiner = fXmlPort;
        // The control add-in body combiner, which takes procedure and event declarations as
        // separate folded arguments.
        this.controlAddInBodyCombiner = fControlAddInBody;
        // The control add-in combiner, one of the four-argument object chains, is stored
        // unchanged.
        this.controlAddInCombiner = fControlAddIn;
        // The enum body combiner, a three-argument chain, is stored here.
        this.enumBodyCombiner = fEnumBody;
        // The enum combiner, which takes a list of ObjectReference, backs record index 24.
        this.enumCombiner = fEnum;
        // The enum extension combiner, which takes a single ObjectReference instead of a list.
        this.enumExtensionCombiner = fEnumExtension;
        // The profile combiner is stored; like the entitlement combiner it takes only c, a string,
        // folded properties and positions.
        this.profileCombiner = fProfile;
        // The profile extension combiner adds one ObjectReference to the profile chain.
        this.profileExtensionCombiner = fProfileExtension;
        // The permission set combiner, backing record index 28.
        this.permissionSetCombiner = fPermissionSet;
        // The permission set extension combiner, a six-argument chain, is stored unchanged.
        this.permissionSetExtensionCombiner = fPermissionSetExtension;
        // The entitlement combiner, backing record index 30.
        this.entitlementCombiner = fEntitlement;
        // The DotNet body combiner takes folded properties and folded DotNetAssembly values after
        // c.
        this.dotNetBodyCombiner = fDotNetBody;
        // The last assignment fills dotNetCombiner, backing record index 32; after it every field
        // is set from the arguments.
        this.dotNetCombiner = fDotNet;
    }

    /// <summary>
    /// Hidden from debugger variable windows so each combiner shows once, under its public
    /// property. Holds the codeunit body chain: c, folded properties, then the folded tuple of
    /// variable declarations, procedure and event declarations and positions, ending in r.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>> codeunitBodyCombiner;

    /// <summary>
    /// Backs fCodeunit, a six-argument chain: c, an int, a string, a list of ObjectReference, the
    /// folded pair of a property and the same four-part section tuple codeunitBodyCombiner takes,
    /// then the positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> codeunitCombiner;

    /// <summary>
    /// Backs fInterfaceBody. Its second folded argument is procedure declarations alone, with no
    /// variable or event section tuple.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, r>>> interfaceBodyCombiner;

    /// <summary>
    /// Backs fInterface: c, a string with no preceding int, an ObjectReference list, the folded
    /// pair of property and procedure declaration, then positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> interfaceCombiner;

    /// <summary>
    /// Backs fPageBody, which receives four of its seven arguments as FSharpOption. An absent
    /// option is FSharpOption None, which .NET sees as null, so a combiner has to test it, for
    /// example with IsSome, before reading Value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.AnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> pageBodyCombiner;

    /// <summary>
    /// Backs fPage. Its folded tuple holds the section types pageBodyCombiner takes after c, in the
    /// same order, but the optional ones are FSharpOption of the raw section and not an option of a
    /// folded section.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, FSharpOption<Vallavan.Syntax.PageViews>, FSharpOption<Vallavan.Syntax.AnalysisViews>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> pageCombiner;

    /// <summary>
    /// Backs fPageExtensionBody, shaped like pageBodyCombiner but with the PageExtension layout,
    /// actions, views and analysis-views types in place of the page ones.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionAnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> pageExtensionBodyCombiner;

    /// <summary>
    /// Backs fPageExtension. After c, the int and the string it takes one ObjectReference, not a
    /// list, then the folded tuple and positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> pageExtensionCombiner;

    /// <summary>
    /// Backs fPageCustomizationBody. It takes the same four optional sections as
    /// pageExtensionBodyCombiner but no variable, procedure and event tuple, so its six arguments
    /// end with the optional folded analysis views.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionAnalysisViews, r>>, r>>>>>> pageCustomizationBodyCombiner;

    /// <summary>
    /// Backs fPageCustomization: c, a string, one ObjectReference, the folded five-part tuple and
    /// positions. There is no int argument, unlike fPageExtension.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> pageCustomizationCombiner;

    /// <summary>
    /// Backs fReportBody. Its third argument is an optional folded nested tuple of a property,
    /// optional page layout and actions, the section tuple, an Identifier and positions, all handed
    /// over as one folded unit.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.DataSet, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Rendering, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> reportBodyCombiner;

    /// <summary>
    /// Backs fReport. Inside its folded tuple the same nested tuple appears again, wrapped in
    /// FSharpOption, so where that part is absent the slot holds None.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSet>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> reportCombiner;

    /// <summary>
    /// Backs fReportExtensionBody: DataSetChanges takes the place of DataSet, and the nested tuple
    /// uses the PageExtension layout and actions types.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.DataSetChanges, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Rendering, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> reportExtensionBodyCombiner;

    /// <summary>
    /// Backs fReportExtension. It adds one ObjectReference after the int and string that fReport
    /// takes, making six arguments.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSetChanges>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> reportExtensionCombiner;

    /// <summary>
    /// Backs fTableBody. Fields and keys are required folded arguments while field groups are
    /// optional, so None in the fifth position means the combiner gets no folded field groups.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.Fields, r>, FSharpFunc<Folded<Vallavan.Syntax.Keys, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.FieldGroups, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>> tableBodyCombiner;

    /// <summary>
    /// Backs fTable, the only object combiner with an extra folded argument, a list of SystemField,
    /// placed between the folded section tuple and the positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.SystemField>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> tableCombiner;

    /// <summary>
    /// Backs fTableExtension. Its folded tuple has the same shape as fTable's, but it takes an
    /// ObjectReference and no SystemField list.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> tableExtensionCombiner;

    /// <summary>
    /// Backs fQueryBody: c, folded properties, folded QueryElements and the folded section tuple;
    /// four arguments, none optional.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.QueryElements, r>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>> queryBodyCombiner;

    /// <summary>
    /// Backs fQuery: c, int, string, the folded three-part tuple of property, QueryElements and
    /// section tuple, then positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.QueryElements, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> queryCombiner;

    /// <summary>
    /// Backs fXmlPortBody. Its optional nested tuple has the element types of the one
    /// reportBodyCombiner takes, page layout and actions included.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.XmlPortSchema, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>> xmlPortBodyCombiner;

    /// <summary>
    /// Backs fXmlPort. The schema and the nested tuple are both FSharpOption inside the folded
    /// tuple, while the trailing section tuple is required.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.XmlPortSchema>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> xmlPortCombiner;

    /// <summary>
    /// Backs fControlAddInBody, which receives procedure and event declarations as two separate
    /// folded arguments, not inside the four-part section tuple.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.EventDeclaration, r>, r>>>> controlAddInBodyCombiner;

    /// <summary>
    /// Backs fControlAddIn: c, a string, the folded three-part tuple of property, procedure and
    /// event declaration, then positions; no int and no reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> controlAddInCombiner;

    /// <summary>
    /// Backs fEnumBody: c, folded properties and folded EnumValue, returning r after the third
    /// argument.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, r>>> enumBodyCombiner;

    /// <summary>
    /// Backs fEnum, which, like fCodeunit and fInterface, takes a list of ObjectReference. An enum
    /// with no references is passed FSharpList Empty, whose IsEmpty is true.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> enumCombiner;

    /// <summary>
    /// Backs fEnumExtension, shaped like enumCombiner except that the reference is a single
    /// ObjectReference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> enumExtensionCombiner;

    /// <summary>
    /// Backs fProfile, one of the four-argument object chains: c, a string, folded properties and
    /// positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> profileCombiner;

    /// <summary>
    /// Backs fProfileExtension: fProfile's arguments plus an ObjectReference after the string.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> profileExtensionCombiner;

    /// <summary>
    /// Backs fPermissionSet: c, int, string, folded properties, positions. Its only folded piece is
    /// the properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> permissionSetCombiner;

    /// <summary>
    /// Backs fPermissionSetExtension, the permission set chain with an ObjectReference after the
    /// string, six arguments in all.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> permissionSetExtensionCombiner;

    /// <summary>
    /// Backs fEntitlement. Its argument types and order match profileCombiner: c, string, folded
    /// properties, positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> entitlementCombiner;

    /// <summary>
    /// Backs fDotNetBody: c, folded properties and folded DotNetAssembly values.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, r>>> dotNetBodyCombiner;

    /// <summary>
    /// Backs fDotNet and is the last field, at record index 32: c, a string, the folded pair of
    /// property and assembly, then positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.DotNetAssembly>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> dotNetCombiner;

    /// <summary>
    /// Folds a codeunit body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>> fCodeunitBody
    {
        // Returns the stored reference, so every read gets the same instance the field holds.
        // Applying it takes three Invoke calls, c, folded properties, folded section tuple; the
        // first two return further FSharpFunc values and only the third returns r.
        // DebuggerNonUserCode lets the debugger step past this getter.
        [DebuggerNonUserCode]
        get { return this.codeunitBodyCombiner; }
    }

    /// <summary>
    /// Folds a codeunit object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fCodeunit
    {
        // Six Invoke calls yield r, as in
        // fCodeunit.Invoke(ctx).Invoke(n).Invoke(name).Invoke(refs).Invoke(folded).Invoke(positions).
        // Any shorter prefix returns a partly applied function that can be kept and finished
        // later.
        [DebuggerNonUserCode]
        get { return this.codeunitCombiner; }
    }

    /// <summary>
    /// Folds an interface body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, r>>> fInterfaceBody
    {
        // Three applications: c, folded properties, folded procedure declarations. Supplying only
        // the first two returns an FSharpFunc still waiting for the procedures, not r.
        [DebuggerNonUserCode]
        get { return this.interfaceBodyCombiner; }
    }

    /// <summary>
    /// Folds an interface object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fInterface
    {
        // Five applications and no int: c, string, reference list, folded property and procedure
        // pair, positions. Arguments in fCodeunit's order would not compile, since the second
        // parameter here is a string.
        [DebuggerNonUserCode]
        get { return this.interfaceCombiner; }
    }

    /// <summary>
    /// Folds a page body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.AnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> fPageBody
    {
        // Seven applications. The four optional folded sections sit between the properties and the
        // section tuple, in the order layout, actions, views, analysis views, and passing None for
        // all four still type-checks.
        [DebuggerNonUserCode]
        get { return this.pageBodyCombiner; }
    }

    /// <summary>
    /// Folds a page object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, FSharpOption<Vallavan.Syntax.PageViews>, FSharpOption<Vallavan.Syntax.AnalysisViews>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPage
    {
        // Five applications: c, int, string, folded tuple, positions. The data that fPageBody
        // receives as six section arguments after c arrives here as one folded six-element tuple.
        [DebuggerNonUserCode]
        get { return this.pageCombiner; }
    }

    /// <summary>
    /// Folds a page extension body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionAnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> fPageExtensionBody
    {
        // Seven applications, like fPageBody. Each optional argument is an FSharpOption of a
        // folded PageExtension section, so passing a folded page section in its place does not
        // compile.
        [DebuggerNonUserCode]
        get { return this.pageExtensionBodyCombiner; }
    }

    /// <summary>
    /// Folds a page extension object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fPageExtension
    {
        // Six applications: c, int, string, one ObjectReference, the folded tuple, positions.
        // Passing a list of references as with fCodeunit does not fit this signature.
        [DebuggerNonUserCode]
        get { return this.pageExtensionCombiner; }
    }

    /// <summary>
    /// Folds a page customization body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionViews, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.PageExtensionAnalysisViews, r>>, r>>>>>> fPageCustomizationBody
    {
        // Six applications ending in r: c, folded properties and four optional folded sections. No
        // section tuple follows, so the analysis views come last.
        [DebuggerNonUserCode]
        get { return this.pageCustomizationBodyCombiner; }
    }

    /// <summary>
    /// Folds a page customization object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, FSharpOption<Vallavan.Syntax.PageExtensionViews>, FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPageCustomization
    {
        // Five applications: c, string, ObjectReference, folded five-part tuple, positions. The
        // tuple has the same first five element types as fPageExtension's, without the trailing
        // section tuple.
        [DebuggerNonUserCode]
        get { return this.pageCustomizationCombiner; }
    }

    /// <summary>
    /// Folds a report body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.DataSet, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Rendering, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> fReportBody
    {
        // Seven applications: c, folded properties, optional DataSet, optional nested tuple,
        // optional Rendering, optional Labels, then the required folded section tuple. Only the
        // first two and the last are required.
        [DebuggerNonUserCode]
        get { return this.reportBodyCombiner; }
    }

    /// <summary>
    /// Folds a report object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSet>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fReport
    {
        // Five applications: c, int, string, the folded six-element tuple, positions. Within the
        // tuple, DataSet, the nested tuple, Rendering and Labels are options and may each be None.
        [DebuggerNonUserCode]
        get { return this.reportCombiner; }
    }

    /// <summary>
    /// Folds a report extension body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.DataSetChanges, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Rendering, r>>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>>> fReportExtensionBody
    {
        // Seven applications in the order of fReportBody, with DataSetChanges as the second folded
        // section and PageExtension layout and actions inside the optional nested tuple.
        [DebuggerNonUserCode]
        get { return this.reportExtensionBodyCombiner; }
    }

    /// <summary>
    /// Folds a report extension object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 13)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.DataSetChanges>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, FSharpOption<Vallavan.Syntax.Rendering>, FSharpOption<Vallavan.Syntax.Labels>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fReportExtension
    {
        // Six applications: c, int, string, ObjectReference, folded tuple, positions, one more
        // than fReport because of the reference.
        [DebuggerNonUserCode]
        get { return this.reportExtensionCombiner; }
    }

    /// <summary>
    /// Folds a table body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 14)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.Fields, r>, FSharpFunc<Folded<Vallavan.Syntax.Keys, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.FieldGroups, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>>> fTableBody
    {
        // Six applications: c, folded properties, folded Fields, folded Keys, optional folded
        // FieldGroups, folded section tuple. Swapping Fields and Keys does not compile, since
        // their types differ.
        [DebuggerNonUserCode]
        get { return this.tableBodyCombiner; }
    }

    /// <summary>
    /// Folds a table object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 15)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.SystemField>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fTable
    {
        // Six applications: c, int, string, folded tuple, folded SystemField list, positions. The
        // SystemField list is its own folded argument and not part of the tuple.
        [DebuggerNonUserCode]
        get { return this.tableCombiner; }
    }

    /// <summary>
    /// Folds a table extension object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 16)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fTableExtension
    {
        // Six applications: c, int, string, ObjectReference, folded tuple, positions. Where
        // fTable's fifth argument is the folded SystemField list, this one takes positions as its
        // sixth.
        [DebuggerNonUserCode]
        get { return this.tableExtensionCombiner; }
    }

    /// <summary>
    /// Folds a query body into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 17)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.QueryElements, r>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>> fQueryBody
    {
        // Four applications: c, folded properties, folded QueryElements, folded section tuple;
        // every argument is required.
        [DebuggerNonUserCode]
        get { return this.queryBodyCombiner; }
    }

    /// <summary>
    /// Folds a query into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 18)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.QueryElements, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fQuery
    {
        // Five applications: c, int, string, the folded three-part tuple, positions.
        [DebuggerNonUserCode]
        get { return this.queryCombiner; }
    }

    /// <summary>
    /// Folds an XMLport body into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 19)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<FSharpOption<Folded<Vallavan.Syntax.XmlPortSchema, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, r>>, FSharpFunc<Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, r>>>>> fXmlPortBody
    {
        // Five applications: c, folded properties, optional folded schema, optional folded nested
        // tuple, folded section tuple. Both options may be None, and the r comes from the fifth
        // call.
        [DebuggerNonUserCode]
        get { return this.xmlPortBodyCombiner; }
    }

    /// <summary>
    /// Folds an XMLport object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 20)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.XmlPortSchema>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fXmlPort
    {
        // Five applications: c, int, string, folded tuple, positions. The tuple's second and third
        // elements are FSharpOption, matching the two optional arguments of fXmlPortBody.
        [DebuggerNonUserCode]
        get { return this.xmlPortCombiner; }
    }

    /// <summary>
    /// Folds a control add-in body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 21)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.ProcedureDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.EventDeclaration, r>, r>>>> fControlAddInBody
    {
        // Four applications: c, folded properties, folded procedure declarations, folded event
        // declarations. The two declaration kinds come as separate arguments and in that order.
        [DebuggerNonUserCode]
        get { return this.controlAddInBodyCombiner; }
    }

    /// <summary>
    /// Folds a control add-in object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 22)]
    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fControlAddIn
    {
        // Four applications: c, string, folded three-part tuple, positions; there is no int or
        // reference argument in this chain.
        [DebuggerNonUserCode]
        get { return this.controlAddInCombiner; }
    }

    /// <summary>
    /// Folds an enum body object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 23)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, r>>> fEnumBody
    {
        // Three applications: c, folded properties, folded EnumValue. Invoking only with c returns
        // a function that still needs both folded arguments.
        [DebuggerNonUserCode]
        get { return this.enumBodyCombiner; }
    }

    /// <summary>
    /// Folds an Enum object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 24)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fEnum
    {
        // Six applications: c, int, string, ObjectReference list, folded pair of property and
        // EnumValue, positions.
        [DebuggerNonUserCode]
        get { return this.enumCombiner; }
    }

    /// <summary>
    /// Folds an EnumExtension object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 25)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fEnumExtension
    {
        // Six applications: c, int, string, single ObjectReference, folded pair of property and
        // EnumValue, positions.
        [DebuggerNonUserCode]
        get { return this.enumExtensionCombiner; }
    }

    /// <summary>
    /// Folds a Profile object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 26)]
    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fProfile
    {
        // Four applications: c, string, folded properties, positions. Passing a default
        // ImmutableArray instead of ImmutableArray Empty as positions makes its IsDefault true,
        // and enumerating it throws.
        [DebuggerNonUserCode]
        get { return this.profileCombiner; }
    }

    /// <summary>
    /// Folds a ProfileExtension object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 27)]
    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fProfileExtension
    {
        // Five applications: c, string, ObjectReference, folded properties, positions.
        [DebuggerNonUserCode]
        get { return this.profileExtensionCombiner; }
    }

    /// <summary>
    /// Folds a PermissionSet object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 28)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPermissionSet
    {
        // Five applications: c, int, string, folded properties, positions; the int comes before
        // the string, as in the other chains that take both.
        [DebuggerNonUserCode]
        get { return this.permissionSetCombiner; }
    }

    /// <summary>
    /// Folds a PermissionSetExtension object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 29)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fPermissionSetExtension
    {
        // Six applications: c, int, string, ObjectReference, folded properties, positions.
        [DebuggerNonUserCode]
        get { return this.permissionSetExtensionCombiner; }
    }

    /// <summary>
    /// Folds an Entitlement object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 30)]
    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fEntitlement
    {
        // Four applications: c, string, folded properties, positions, the same types in the same
        // order as fProfile.
        [DebuggerNonUserCode]
        get { return this.entitlementCombiner; }
    }

    /// <summary>
    /// Folds a DotNet body into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 31)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, r>>> fDotNetBody
    {
        // Three applications: c, folded properties, folded DotNetAssembly. The r comes from the
        // third call.
        [DebuggerNonUserCode]
        get { return this.dotNetBodyCombiner; }
    }

    /// <summary>
    /// Folds a DotNet object into the aggregate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 32)]
    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.DotNetAssembly>, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>> fDotNet
    {
        // Four applications: c, string, folded pair of property and DotNetAssembly, positions.
        // This is the last property, and with it all 33 stored combiners can be read.
        [DebuggerNonUserCode]
        get { return this.dotNetCombiner; }
    }

    /// <inheritdoc/>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectCombiners<c, r>, string>, Unit, string, string, ObjectCombiners<c, r>>("%+A")).Invoke(this);
}
