/*
 * Holds a partial class that bundles 39 curried callbacks returning a common result type r, with
 * one callback for each shape of permission, property, trigger, table relation, condition, calc
 * formula, order-by and view node. Every callback takes a value of type c first. Most also take a
 * final FSharpList<Position>. Child parts usually arrive as Folded<X, r> values, not as raw
 * syntax. The constructor only stores each callback in a field, and ToString prints the whole
 * instance through F# formatting.
 */
using System;
using Microsoft;
using Microsoft.FSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan;
using Vallavan.Syntax;
namespace Vallavan
{
  namespace Folder
  {
    public static partial class Combiners
    {
      public sealed partial class PropertyCombiners<c, r>
      {
        /// <summary>
        /// PrintFormatToString turns the "%+A" format into an F# function from this type to string,
        /// and Invoke(this) applies it to this instance. The plus flag asks F# structured
        /// formatting to include non-public members, so the stored callbacks appear in the output.
        /// </summary>
        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PropertyCombiners<c, r>, String>>(new PrintfFormat<FSharpFunc<PropertyCombiners<c, r>, String>, Unit, String, String, PropertyCombiners<c, r>>("%+A")).Invoke(this);

        /// <summary>
        /// Parameters are positional and many share the same curried type, for example
        /// fExpressionProperty and fLiteralOrEnumLiteralProperty. Swapping two of them still
        /// compiles, so callers must keep this exact order.
        /// </summary>
        public PropertyCombiners(FSharpFunc<c, r> fPermissionEmpty, FSharpFunc<c, FSharpFunc<Folded<Permission, r>, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>> fPermissionSequence, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<PermissionInfo, FSharpFunc<FSharpList<Position>, r>>>> fPermission, FSharpFunc<c, r> fPropertyEmpty, FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fPropertySequence, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<Position>, r>>>> fPropertyNull, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<String, FSharpFunc<FSharpList<Position>, r>>>>> fStringProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<String, FSharpFunc<FSharpOption<LabelAttributes>, FSharpFunc<FSharpList<Position>, r>>>>>> fLabelProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<FSharpOption<Identifier>>, FSharpFunc<FSharpList<Position>, r>>>>> fOptionStringProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<FSharpList<Position>, r>>>>> fMultiLanguageProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsIdentifier>, FSharpFunc<FSharpList<Position>, r>>>>> fInterfaceImplementationsProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<int, FSharpFunc<FSharpList<Position>, r>>>>> fIntProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<bool, FSharpFunc<FSharpList<Position>, r>>>>> fBooleanProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<FSharpList<Position>, r>>>>> fObjectReferenceProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<FSharpList<Position>, r>>>>> fObjectReferencesProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>>> fPermissionProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Position, FSharpFunc<FSharpList<Position>, r>>>>>> fExpressionProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Position, FSharpFunc<FSharpList<Position>, r>>>>>> fLiteralOrEnumLiteralProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<TableRelation>, r>, FSharpFunc<FSharpList<Position>, r>>>>> fTableRelationProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<ViewExpression, r>, FSharpFunc<FSharpList<Position>, r>>>>> fViewProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<OrderByExpression>, r>, FSharpFunc<FSharpList<Position>, r>>>>> fOrderByProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Condition>, r>, FSharpFunc<FSharpList<Position>, r>>>>> fLinkProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<CalcFormula, r>, FSharpFunc<FSharpList<Position>, r>>>>> fCalcFormulaProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<FSharpList<Position>, r>>>>> fFieldListProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FSharpList<Position>, r>>>>> fPageFieldReferenceProperty, FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<ReturnType>, r>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>, r>, FSharpFunc<FSharpList<Position>, r>>>>>>>> fTrigger, FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>> fProperties, FSharpFunc<c, FSharpFunc<Folded<TableRelation, r>, FSharpFunc<Folded<FSharpList<TableRelation>, r>, r>>> fTableRelationList, FSharpFunc<c, FSharpFunc<Folded<FSharpList<Condition>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>>> fTableRelation, FSharpFunc<c, FSharpFunc<Folded<Condition, r>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>> fConditionList, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ConditionExpression, r>, r>>> fCondition, FSharpFunc<c, FSharpFunc<String, r>> fConditionExpressionConst, FSharpFunc<c, FSharpFunc<FilterExpression, r>> fConditionExpressionFilter, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FSharpOption<FieldFilterExpressionExtra>, r>>> fConditionExpressionField, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Identifier, r>, r>>> fConditionExpressionDataItemField, FSharpFunc<c, FSharpFunc<CalcMethod, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<FSharpOption<Folded<Identifier, r>>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>>>> fCalcFormula, FSharpFunc<c, FSharpFunc<Folded<OrderByExpression, r>, FSharpFunc<Folded<FSharpList<OrderByExpression>, r>, r>>> fOrderByExpressionList, FSharpFunc<c, FSharpFunc<SortDirection, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>> fOrderByExpression, FSharpFunc<c, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<FSharpOption<SortDirection>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>> fViewExpression)
        {
          // Field names run glk through gmw in the same order as the parameters. Each argument is
          // stored as given, with no null check or wrapping.
          this.glk = fPermissionEmpty;
          // This sequence shape takes two Folded<Permission, r> values plus positions, unlike the
          // empty case above, which takes only c.
          this.gll = fPermissionSequence;
          this.glm = fPermission;
          // Like fPermissionEmpty, this empty-property case maps c straight to r with no
          // positions.
          this.gln = fPropertyEmpty;
          this.glo = fPropertySequence;
          // The null-property case receives the Property and its Identifier but no value argument,
          // unlike the typed property cases that follow.
          this.glp = fPropertyNull;
          this.glq = fStringProperty;
          // The label case adds an FSharpOption<LabelAttributes> after the string, so a label
          // without attributes arrives as None.
          this.glr = fLabelProperty;
          this.gls = fOptionStringProperty;
          this.glt = fMultiLanguageProperty;
          this.glu = fInterfaceImplementationsProperty;
          this.glv = fIntProperty;
          this.glw = fBooleanProperty;
          this.glx = fObjectReferenceProperty;
          this.gly = fObjectReferencesProperty;
          // fPermissionProperty is one of the typed property cases that receives its value already
          // folded, here a Folded<Permission, r>.
          this.glz = fPermissionProperty;
          // These two expression cases are the only ones that take a single extra Position between
          // the folded expression and the position list.
          this.gma = fExpressionProperty;
          this.gmb = fLiteralOrEnumLiteralProperty;
          // From here to fPageFieldReferenceProperty, each property case also receives its value
          // as a Folded<…, r>, not as a raw value.
          this.gmc = fTableRelationProperty;
          this.gmd = fViewProperty;
          this.gme = fOrderByProperty;
          this.gmf = fLinkProperty;
          this.gmg = fCalcFormulaProperty;
          this.gmh = fFieldListProperty;
          this.gmi = fPageFieldReferenceProperty;
          // fTrigger has the longest chain: Property, folded annotations, Identifier, folded
          // parameters, folded optional return type, then a folded tuple of optional variable
          // declarations, Statement and positions, and finally the trigger's own positions.
          this.gmj = fTrigger;
          this.gmk = fProperties;
          // The three list callbacks (table relations, conditions and order-by expressions) take a
          // folded head element and a folded remaining list, and none of them takes positions.
          this.gml = fTableRelationList;
          this.gmm = fTableRelation;
          this.gmn = fConditionList;
          this.gmo = fCondition;
          // The constant and filter condition cases get a raw String and a raw FilterExpression,
          // not folded values.
          this.gmp = fConditionExpressionConst;
          this.gmq = fConditionExpressionFilter;
          // The field condition case takes an optional FieldFilterExpressionExtra unfolded, while
          // the data-item field case takes two folded Identifiers.
          this.gmr = fConditionExpressionField;
          this.gms = fConditionExpressionDataItemField;
          // fCalcFormula gets CalcMethod, a bool and an Identifier unfolded. It then takes an
          // optional folded Identifier and a folded condition list.
          this.gmt = fCalcFormula;
          this.gmu = fOrderByExpressionList;
          this.gmv = fOrderByExpression;
          // fViewExpression combines a folded identifier list, an optional SortDirection and a
          // folded condition list. This is the last assignment, so every field is set once the
          // constructor returns.
          this.gmw = fViewExpression;
        }
      }
    }
  }
}
