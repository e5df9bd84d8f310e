/*
 * Holds curried F# functions, one per kind of top-level object, that each take a context of type c
 * first and build a result of type r. Most kinds come in pairs. A ...Body function combines the
 * separately folded results of an object's sections, such as properties, optional layouts and
 * members, into r. The matching object-level function takes header values, then one Folded value
 * over a tuple of those same section types, then the positions, and returns r. The fields are
 * plain internal references, so any field a caller invokes must be assigned beforehand, because an
 * unassigned reference field is null.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder {
  public static partial class Combiners {
    #pragma warning disable IDE1006 // Naming Styles
    [Serializable]
    public sealed partial class ObjectCombiners<c, r> {
      /// <summary>
      /// Each FSharpFunc layer takes one argument, so the call is applied step by step, as in
      /// CodeunitBody.Invoke(ctx).Invoke(props).Invoke(members). The members part is a tuple of a
      /// variable-declaration list, a procedure, an event and positions.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>> CodeunitBody;
      /// <summary>
      /// After an int, a string and an ObjectReference list, it takes one Folded value whose tuple
      /// pairs Property with the same member tuple that CodeunitBody receives as a separate
      /// argument.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> Codeunit;
      /// <summary>
      /// Here the member part folds over ProcedureDeclaration alone, with no variable-list, event
      /// or position slots.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, r>>> InterfaceBody;
      /// <summary>
      /// Takes no int argument, only a string, so its call shape differs from the int-taking
      /// combiners such as Codeunit.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, ProcedureDeclaration>, r>, FSharpFunc<ImmutableArray<Position>, r>>>> Interface;
      /// <summary>
      /// Layout, actions and views each arrive as FSharpOption of a Folded value, so the body can
      /// tell a missing section (None) from a present one.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageLayout, r>>, FSharpFunc<FSharpOption<Folded<PageActions, r>>, FSharpFunc<FSharpOption<Folded<PageViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>>>> PageBody;
      /// <summary>
      /// In this tuple the options wrap the raw PageLayout, PageActions and PageViews, whereas
      /// PageBody receives options around already folded values.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> Page;
      /// <summary>
      /// Has the same shape as PageBodyBody's arguments, with the extension variants of layout,
      /// actions and views in place of the page ones.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>>>> PageExtensionBody;
      /// <summary>
      /// Takes a single ObjectReference where Codeunit takes a list.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> PageExtension;
      /// <summary>
      /// Has no member slot, so the curried chain ends at the optional views and returns r.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionViews, r>>, r>>>>> PageCustomizationBody;
      /// <summary>
      /// Takes a string and an ObjectReference but no int.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> PageCustomization;
      /// <summary>
      /// The fourth argument is an optional Folded over a nested tuple of property, optional page
      /// layout and actions, the member tuple, an Identifier and positions. XmlPortBody takes this
      /// same shape.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<DataSet, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, r>>, FSharpFunc<FSharpOption<Folded<Rendering, r>>, FSharpFunc<FSharpOption<Folded<Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>>>>> ReportBody;
      /// <summary>
      /// The six-part tuple follows ReportBody's argument order: property, dataset, nested page
      /// tuple, rendering, labels and members.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> Report;
      /// <summary>
      /// Differs from ReportBody in two places: it takes DataSetChanges instead of DataSet, and its
      /// nested tuple uses the extension layout and actions.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<DataSetChanges, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, r>>, FSharpFunc<FSharpOption<Folded<Rendering, r>>, FSharpFunc<FSharpOption<Folded<Labels, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>>>>> ReportExtensionBody;
      /// <summary>
      /// Has the Report shape with an ObjectReference inserted after the string, and with the
      /// extension types inside the tuple.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> ReportExtension;
      /// <summary>
      /// Fields and Keys are required Folded arguments, while only FieldGroups is optional.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Fields, r>, FSharpFunc<Folded<Keys, r>, FSharpFunc<FSharpOption<Folded<FieldGroups, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>>>> TableBody;
      /// <summary>
      /// Table and TableExtension fold the same tuple type and differ only by TableExtension's
      /// extra ObjectReference.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> Table;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> TableExtension;
      /// <summary>
      /// Has no optional parts; properties, query elements and members are all required.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<QueryElements, r>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>> QueryBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> Query;
      /// <summary>
      /// Pairs an optional schema with the same optional nested page tuple that ReportBody takes.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<XmlPortSchema, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>>> XmlPortBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> XmlPort;
      /// <summary>
      /// Procedures and events are folded as separate arguments, and there is no
      /// variable-declaration list.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, FSharpFunc<Folded<EventDeclaration, r>, r>>>> ControlAddInBody;
      /// <summary>
      /// Its tuple has three parts and no positions inside, unlike the member tuples of the other
      /// objects.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, r>, FSharpFunc<ImmutableArray<Position>, r>>>> ControlAddIn;
      /// <summary>
      /// Values are folded as one EnumValue stream alongside the properties.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<EnumValue, r>, r>>> EnumBody;
      /// <summary>
      /// Enum takes an ObjectReference list, while EnumExtension below takes a single
      /// ObjectReference; both fold the same Property and EnumValue tuple.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<Tuple<Property, EnumValue>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> Enum;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, EnumValue>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> EnumExtension;
      /// <summary>
      /// Has no Body counterpart, so the properties are folded directly into this call, after a
      /// string and before the positions.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>> Profile;
      /// <summary>
      /// Takes an int before the string, unlike Profile and Entitlement.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> PermissionSet;
      /// <summary>
      /// Adds an ObjectReference after the string to PermissionSet's shape.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> PermissionSetExtension;
      /// <summary>
      /// Takes the same argument types as Profile.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>> Entitlement;
      /// <summary>
      /// Properties and assemblies are folded separately here, and DotNet below folds them as one
      /// tuple.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<DotNetAssembly, r>, r>>> DotNetBody;
      internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, DotNetAssembly>, r>, FSharpFunc<ImmutableArray<Position>, r>>>> DotNet;
    }
    #pragma warning restore IDE1006 // Naming Styles
  }
}
