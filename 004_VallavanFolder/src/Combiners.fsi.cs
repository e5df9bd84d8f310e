/*
 * Stores a set of curried F# functions that each take a context of type c plus the data of one
 * syntax case and produce a result of type r. Child parts reach these functions already reduced,
 * as Folded<…, r> values, and most property-level cases also receive a source-position array as
 * their last argument. The constructor does nothing but store its arguments, so which functions
 * the caller supplies fixes how each case is turned into r. ToString renders the instance through
 * F#'s structured printer.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class Combiners
  {
    public sealed partial class PropertyCombiners<c, r>
    {
      /// <summary>
      /// Every argument is curried. From C# a call is a chain such as
      /// fIntProperty.Invoke(ctx).Invoke(property).Invoke(name).Invoke(value).Invoke(positions),
      /// where each Invoke returns the next FSharpFunc until the last one yields r. No argument is
      /// checked for null here.
      /// </summary>
      public PropertyCombiners(
        FSharpFunc<c, r> fPermissionEmpty,
        FSharpFunc<c, FSharpFunc<Folded<Permission, r>, FSharpFunc<Folded<Permission, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fPermissionSequence,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<PermissionInfo, FSharpFunc<ImmutableArray<Position>, r>>>> fPermission,
        FSharpFunc<c, r> fPropertyEmpty,
        FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fPropertySequence,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, r>>>> fPropertyNull,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>>>> fStringProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fLabelProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<FSharpOption<Identifier>>, FSharpFunc<ImmutableArray<Position>, r>>>>> fOptionStringProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<ImmutableArray<Position>, r>>>>> fMultiLanguageProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsIdentifier>, FSharpFunc<ImmutableArray<Position>, r>>>>> fInterfaceImplementationsProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<int, FSharpFunc<ImmutableArray<Position>, r>>>>> fIntProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<bool, FSharpFunc<ImmutableArray<Position>, r>>>>> fBooleanProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<ImmutableArray<Position>, r>>>>> fObjectReferenceProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<ImmutableArray<Position>, r>>>>> fObjectReferencesProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Permission, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fPermissionProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Position, FSharpFunc<ImmutableArray<Position>, r>>>>>> fExpressionProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Position, FSharpFunc<ImmutableArray<Position>, r>>>>>> fLiteralOrEnumLiteralProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<TableRelation>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fTableRelationProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<ViewExpression, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fViewProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<OrderByExpression>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fOrderByProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Condition>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fLinkProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<CalcFormula, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fCalcFormulaProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fFieldListProperty,
        FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fPageFieldReferenceProperty,
        FSharpFunc<c, FSharpFunc<
          Property,
          FSharpFunc<
            Folded<FSharpList<Annotation>, r>,
            FSharpFunc<
              Identifier,
              FSharpFunc<
                Folded<ParameterDeclaration, r>,
                FSharpFunc<
                  Folded<FSharpOption<ReturnType>, r>,
                  FSharpFunc<
                    Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, r>,
                    FSharpFunc<
                      ImmutableArray<Position>, r>>>>>>>> fTrigger,
        FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>> fProperties,
        FSharpFunc<c, FSharpFunc<Folded<TableRelation, r>, FSharpFunc<Folded<FSharpList<TableRelation>, r>, r>>> fTableRelationList,
        FSharpFunc<c, FSharpFunc<Folded<FSharpList<Condition>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>>> fTableRelation,
        FSharpFunc<c, FSharpFunc<Folded<Condition, r>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>> fConditionList,
        FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ConditionExpression, r>, r>>> fCondition,
        FSharpFunc<c, FSharpFunc<string, r>> fConditionExpressionConst,
        FSharpFunc<c, FSharpFunc<FilterExpression, r>> fConditionExpressionFilter,
        FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FSharpOption<FieldFilterExpressionExtra>, r>>> fConditionExpressionField,
        FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Identifier, r>, r>>> fConditionExpressionDataItemField,
        FSharpFunc<c, FSharpFunc<CalcMethod, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<FSharpOption<Folded<Identifier, r>>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>>>> fCalcFormula,
        FSharpFunc<c, FSharpFunc<Folded<OrderByExpression, r>, FSharpFunc<Folded<FSharpList<OrderByExpression>, r>, r>>> fOrderByExpressionList,
        FSharpFunc<c, FSharpFunc<SortDirection, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>> fOrderByExpression,
        FSharpFunc<c, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<FSharpOption<SortDirection>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>> fViewExpression)
      {
        // The permission cases come in a pair. fPermissionEmpty receives only the context.
        // fPermissionSequence combines two already-folded halves plus positions rather than
        // walking a list.
        this.fPermissionEmpty = fPermissionEmpty;
        this.fPermissionSequence = fPermissionSequence;
        this.fPermission = fPermission;
        // The property cases follow the same empty/sequence pairing as the permission cases, with
        // Folded<Property, r> halves.
        this.fPropertyEmpty = fPropertyEmpty;
        this.fPropertySequence = fPropertySequence;
        // The per-property functions below share a prefix: context, the Property node, its
        // Identifier, then the value and positions. fPropertyNull has no value and goes straight
        // from the Identifier to the positions.
        this.fPropertyNull = fPropertyNull;
        this.fStringProperty = fStringProperty;
        this.fLabelProperty = fLabelProperty;
        // The list handed to fOptionStringProperty may hold None entries, which F# represents as
        // null at runtime.
        this.fOptionStringProperty = fOptionStringProperty;
        this.fMultiLanguageProperty = fMultiLanguageProperty;
        this.fInterfaceImplementationsProperty = fInterfaceImplementationsProperty;
        this.fIntProperty = fIntProperty;
        this.fBooleanProperty = fBooleanProperty;
        this.fObjectReferenceProperty = fObjectReferenceProperty;
        this.fObjectReferencesProperty = fObjectReferencesProperty;
        // This is the first per-property case whose value arrives folded (Folded<Permission, r>)
        // rather than raw.
        this.fPermissionProperty = fPermissionProperty;
        // fExpressionProperty and fLiteralOrEnumLiteralProperty have identical signatures,
        // including a single Position before the positions array. Swapping the two arguments still
        // compiles, so their order must be kept by hand.
        this.fExpressionProperty = fExpressionProperty;
        this.fLiteralOrEnumLiteralProperty = fLiteralOrEnumLiteralProperty;
        this.fTableRelationProperty = fTableRelationProperty;
        this.fViewProperty = fViewProperty;
        this.fOrderByProperty = fOrderByProperty;
        this.fLinkProperty = fLinkProperty;
        this.fCalcFormulaProperty = fCalcFormulaProperty;
        this.fFieldListProperty = fFieldListProperty;
        this.fPageFieldReferenceProperty = fPageFieldReferenceProperty;
        // fTrigger receives, in order: context, Property, folded annotations, Identifier, folded
        // parameter declaration, folded optional return type, and a folded tuple of optional
        // variable declarations, statement and positions, followed by the trigger's own positions.
        this.fTrigger = fTrigger;
        // fProperties takes a single folded Property plus positions and returns r.
        this.fProperties = fProperties;
        // fTableRelationList, fConditionList and fOrderByExpressionList share a head-and-tail
        // shape: one folded element followed by the folded remainder of the list.
        this.fTableRelationList = fTableRelationList;
        // fTableRelation receives a folded condition list, an Identifier, a folded optional
        // Identifier, and then a second folded condition list.
        this.fTableRelation = fTableRelation;
        this.fConditionList = fConditionList;
        this.fCondition = fCondition;
        // fConditionExpressionConst and fConditionExpressionFilter receive raw, unfolded data (a
        // string or a FilterExpression). The field variants that follow receive folded identifiers
        // instead.
        this.fConditionExpressionConst = fConditionExpressionConst;
        this.fConditionExpressionFilter = fConditionExpressionFilter;
        this.fConditionExpressionField = fConditionExpressionField;
        this.fConditionExpressionDataItemField = fConditionExpressionDataItemField;
        // In fCalcFormula the option wraps the Folded value (FSharpOption<Folded<Identifier, r>>),
        // unlike elsewhere where Folded wraps the option. An absent value therefore arrives as
        // None, which is null, not as a folded result.
        this.fCalcFormula = fCalcFormula;
        this.fOrderByExpressionList = fOrderByExpressionList;
        this.fOrderByExpression = fOrderByExpression;
        // fViewExpression receives folded identifiers, an optional SortDirection and folded
        // conditions, and has no positions argument.
        this.fViewExpression = fViewExpression;
      }

      /// <summary>
      /// Output depends on F#'s structured formatting of this instance, not on a hand-written
      /// layout.
      /// </summary>
      public override string ToString()
      {
        // PrintFormatToString builds a printer from the "%+A" format, where the plus flag asks the
        // structured printer for extra detail. That printer is a function from
        // PropertyCombiners<c, r> to string, which Invoke then applies to this instance.
        return ExtraTopLevelOperators.PrintFormatToString(
          new PrintfFormat<FSharpFunc<PropertyCombiners<c, r>, string>, Unit, string, string, PropertyCombiners<c, r>>("%+A")).Invoke(this);
      }
    }
  }
}
