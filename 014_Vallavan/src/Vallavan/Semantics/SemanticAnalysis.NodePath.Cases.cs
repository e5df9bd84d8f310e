/*
 * Defines the cases of the NodePath union. Each case is a sealed subclass of StepCase over the
 * kind of node one path step holds, and comes with three things: a static factory that returns it
 * typed as NodePath, an Is property that tests the runtime class, and a fixed integer Tag. A step
 * pairs its node with the parent path, as AddTypeDefinitionStep builds it with `new Step<T>(node,
 * this)`, so chaining cases leads from the top down to the innermost node. Steps follows Parent
 * links to list them outermost first. TryStepDeclarationReference switches on these classes to
 * turn some of them into declaration references and returns null for the rest.
 */
using System;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public abstract partial class NodePath
    {
      /// <summary>
      /// Like every factory here, it returns the base NodePath rather than the case class, so
      /// callers can build paths without naming case classes. The switch in
      /// TryStepDeclarationReference has no arm for ModulePath, so a module step adds nothing to
      /// DeclarationReferences.
      /// </summary>
      public static NodePath NewModulePath(Step<SemanticAnalysis.ModuleWorkspacePath> item) => new ModulePath(item);
      /// <summary>
      /// Every Is property tests the runtime class with a type pattern, so none of them depends on
      /// the Tag numbers.
      /// </summary>
      public bool IsModulePath => this is ModulePath;
      /// <summary>
      /// Tags run from 1 here to 61 on the last case, one per case in declaration order with no
      /// gaps or repeats. A new case should take the next unused number, 62, to keep the tags
      /// distinct.
      /// </summary>
      [Serializable] public sealed class ModulePath : StepCase<SemanticAnalysis.ModuleWorkspacePath> { public ModulePath(Step<SemanticAnalysis.ModuleWorkspacePath> item) : base(item) { } public override int Tag => 1; }

      /// <summary>
      /// TryStepDeclarationReference turns an object step into an object reference. With an index
      /// that finds the object by module id and the node's name reference, it uses the index's
      /// qualified reference. Otherwise, and always when no index is passed, it builds the
      /// reference from the module id and that same name reference.
      /// </summary>
      public static NodePath NewObjectStep(Step<AlObject> item) => new ObjectStep(item);
      public bool IsObjectStep => this is ObjectStep;
      [Serializable] public sealed class ObjectStep : StepCase<AlObject> { public ObjectStep(Step<AlObject> item) : base(item) { } public override int Tag => 2; }

      /// <summary>
      /// Holds a generic node and has no switch arm, so it is skipped when declaration references
      /// are collected.
      /// </summary>
      public static NodePath NewNodeStep(Step<SemanticAnalysis.Node> item) => new NodeStep(item);
      public bool IsNodeStep => this is NodeStep;
      [Serializable] public sealed class NodeStep : StepCase<SemanticAnalysis.Node> { public NodeStep(Step<SemanticAnalysis.Node> item) : base(item) { } public override int Tag => 3; }

      /// <summary>
      /// Only the single-variable case below yields a declaration reference; this case for a whole
      /// declarations block falls to the switch's default and gives null.
      /// </summary>
      public static NodePath NewVariableDeclarationsStep(Step<VariableDeclarations> item) => new VariableDeclarationsStep(item);
      public bool IsVariableDeclarationsStep => this is VariableDeclarationsStep;
      [Serializable] public sealed class VariableDeclarationsStep : StepCase<VariableDeclarations> { public VariableDeclarationsStep(Step<VariableDeclarations> item) : base(item) { } public override int Tag => 4; }

      /// <summary>
      /// Inside NodePath the simple name VariableStep means this nested case class, which hides the
      /// outer SemanticAnalysis.VariableStep. That is why the payload type is written fully
      /// qualified here, and the same holds for every case that shares its payload's name.
      /// </summary>
      public static NodePath NewVariableStep(Step<SemanticAnalysis.VariableStep> item) => new VariableStep(item);
      public bool IsVariableStep => this is VariableStep;
      /// <summary>
      /// Its declaration reference is built from the payload's TypedIdentifier and Scope.
      /// </summary>
      [Serializable] public sealed class VariableStep : StepCase<SemanticAnalysis.VariableStep> { public VariableStep(Step<SemanticAnalysis.VariableStep> item) : base(item) { } public override int Tag => 5; }

      public static NodePath NewParameterStep(Step<SemanticAnalysis.ParameterStep> item) => new ParameterStep(item);
      public bool IsParameterStep => this is ParameterStep;
      /// <summary>
      /// Its declaration reference is built from the payload's TypedIdentifier and Evaluation.
      /// </summary>
      [Serializable] public sealed class ParameterStep : StepCase<SemanticAnalysis.ParameterStep> { public ParameterStep(Step<SemanticAnalysis.ParameterStep> item) : base(item) { } public override int Tag => 6; }

      /// <summary>
      /// GetProcedureIdentifier returns the default Identifier for any declaration that is not a
      /// ProcedureDefinition. Its Name is then null, and the procedure step yields no declaration
      /// reference. A ProcedureDefinition yields one from the identifier in Item.Item1.Item3.
      /// </summary>
      public static NodePath NewProcedureStep(Step<ProcedureDeclaration> item) => new ProcedureStep(item);
      public bool IsProcedureStep => this is ProcedureStep;
      [Serializable] public sealed class ProcedureStep : StepCase<ProcedureDeclaration> { public ProcedureStep(Step<ProcedureDeclaration> item) : base(item) { } public override int Tag => 7; }

      /// <summary>
      /// Event and event-subscriber steps hold only an identifier and have no switch arm, so they
      /// are left out of DeclarationReferences even though they name something.
      /// </summary>
      public static NodePath NewEventStep(Step<Identifier> item) => new EventStep(item);
      public bool IsEventStep => this is EventStep;
      [Serializable] public sealed class EventStep : StepCase<Identifier> { public EventStep(Step<Identifier> item) : base(item) { } public override int Tag => 8; }

      public static NodePath NewEventSubscriberStep(Step<Identifier> item) => new EventSubscriberStep(item);
      public bool IsEventSubscriberStep => this is EventSubscriberStep;
      [Serializable] public sealed class EventSubscriberStep : StepCase<Identifier> { public EventSubscriberStep(Step<Identifier> item) : base(item) { } public override int Tag => 9; }

      /// <summary>
      /// AddTypeDefinitionStep creates this case with the current path as parent. It contributes no
      /// declaration reference.
      /// </summary>
      public static NodePath NewTypeDefinitionStep(Step<TypeDefinition> item) => new TypeDefinitionStep(item);
      public bool IsTypeDefinitionStep => this is TypeDefinitionStep;
      [Serializable] public sealed class TypeDefinitionStep : StepCase<TypeDefinition> { public TypeDefinitionStep(Step<TypeDefinition> item) : base(item) { } public override int Tag => 10; }

      /// <summary>
      /// AddExpressionContext creates this case for a BinaryOp whose operator is Dot. It keeps the
      /// left and right operands (Item1 and Item3) in a DotExpression and drops the operator
      /// itself.
      /// </summary>
      public static NodePath NewDotStep(Step<SemanticAnalysis.DotExpression> item) => new DotStep(item);
      public bool IsDotStep => this is DotStep;
      [Serializable] public sealed class DotStep : StepCase<SemanticAnalysis.DotExpression> { public DotStep(Step<SemanticAnalysis.DotExpression> item) : base(item) { } public override int Tag => 11; }

      /// <summary>
      /// AddExpressionContext creates this case from a Call. The callee identifier is wrapped as an
      /// identifier expression, and the argument sequence is flattened left before right. For
      /// example, sequence(a, sequence(b, c)) becomes [a, b, c], and a null argument part gives an
      /// empty list.
      /// </summary>
      public static NodePath NewCallStep(Step<SemanticAnalysis.CallExpression> item) => new CallStep(item);
      public bool IsCallStep => this is CallStep;
      [Serializable] public sealed class CallStep : StepCase<SemanticAnalysis.CallExpression> { public CallStep(Step<SemanticAnalysis.CallExpression> item) : base(item) { } public override int Tag => 12; }

      /// <summary>
      /// Built the same way as a dot step, but for a BinaryOp whose operator is Scope, the `a::b`
      /// form.
      /// </summary>
      public static NodePath NewScopeStep(Step<SemanticAnalysis.ScopeExpression> item) => new ScopeStep(item);
      public bool IsScopeStep => this is ScopeStep;
      [Serializable] public sealed class ScopeStep : StepCase<SemanticAnalysis.ScopeExpression> { public ScopeStep(Step<SemanticAnalysis.ScopeExpression> item) : base(item) { } public override int Tag => 13; }

      /// <summary>
      /// The with-do and assignment cases both hold a plain Expression. AddExpressionContext never
      /// creates them, and the switch has no arm for them.
      /// </summary>
      public static NodePath NewWithDoStep(Step<Expression> item) => new WithDoStep(item);
      public bool IsWithDoStep => this is WithDoStep;
      [Serializable] public sealed class WithDoStep : StepCase<Expression> { public WithDoStep(Step<Expression> item) : base(item) { } public override int Tag => 14; }

      public static NodePath NewAssignStep(Step<Expression> item) => new AssignStep(item);
      public bool IsAssignStep => this is AssignStep;
      [Serializable] public sealed class AssignStep : StepCase<Expression> { public AssignStep(Step<Expression> item) : base(item) { } public override int Tag => 15; }

      /// <summary>
      /// Its declaration reference pairs TriggerType.OfName applied to the identifier's name with
      /// the identifier itself. The trigger kind is therefore derived from the name text.
      /// </summary>
      public static NodePath NewTriggerStep(Step<Trigger> item) => new TriggerStep(item);
      public bool IsTriggerStep => this is TriggerStep;
      [Serializable] public sealed class TriggerStep : StepCase<Trigger> { public TriggerStep(Step<Trigger> item) : base(item) { } public override int Tag => 16; }

      /// <summary>
      /// The tuple has four parts, but TryStepDeclarationReference reads only Item3, the
      /// identifier, and Item4, the type definition, and combines them into a TypedIdentifier. The
      /// int in Item1 and the bool in Item2 play no part there.
      /// </summary>
      public static NodePath NewFieldStep(Step<Tuple<int, bool, Identifier, TypeDefinition>> item) => new FieldStep(item);
      public bool IsFieldStep => this is FieldStep;
      [Serializable] public sealed class FieldStep : StepCase<Tuple<int, bool, Identifier, TypeDefinition>> { public FieldStep(Step<Tuple<int, bool, Identifier, TypeDefinition>> item) : base(item) { } public override int Tag => 17; }

      /// <summary>
      /// Unlike FieldStep, a field modification has no switch arm and yields no declaration
      /// reference.
      /// </summary>
      public static NodePath NewFieldModificationStep(Step<Identifier> item) => new FieldModificationStep(item);
      public bool IsFieldModificationStep => this is FieldModificationStep;
      [Serializable] public sealed class FieldModificationStep : StepCase<Identifier> { public FieldModificationStep(Step<Identifier> item) : base(item) { } public override int Tag => 18; }

      /// <summary>
      /// Key and field-group steps yield references from their payload's Identifier. The
      /// field-group modification case below uses the payload's Anchor instead.
      /// </summary>
      public static NodePath NewKeyStep(Step<SemanticAnalysis.KeyStep> item) => new KeyStep(item);
      public bool IsKeyStep => this is KeyStep;
      [Serializable] public sealed class KeyStep : StepCase<SemanticAnalysis.KeyStep> { public KeyStep(Step<SemanticAnalysis.KeyStep> item) : base(item) { } public override int Tag => 19; }

      public static NodePath NewFieldGroupStep(Step<SemanticAnalysis.FieldGroupStep> item) => new FieldGroupStep(item);
      public bool IsFieldGroupStep => this is FieldGroupStep;
      [Serializable] public sealed class FieldGroupStep : StepCase<SemanticAnalysis.FieldGroupStep> { public FieldGroupStep(Step<SemanticAnalysis.FieldGroupStep> item) : base(item) { } public override int Tag => 20; }

      public static NodePath NewFieldGroupModificationStep(Step<SemanticAnalysis.FieldGroupModificationStep> item) => new FieldGroupModificationStep(item);
      public bool IsFieldGroupModificationStep => this is FieldGroupModificationStep;
      [Serializable] public sealed class FieldGroupModificationStep : StepCase<SemanticAnalysis.FieldGroupModificationStep> { public FieldGroupModificationStep(Step<SemanticAnalysis.FieldGroupModificationStep> item) : base(item) { } public override int Tag => 21; }

      /// <summary>
      /// Eight cases hold a Property, but only PropertyStep has a switch arm. Root, link,
      /// expression, page-field-reference, order-by, view and field-list property steps give null.
      /// The case class, not the payload type, decides whether a reference is produced.
      /// </summary>
      public static NodePath NewRootPropertyStep(Step<Property> item) => new RootPropertyStep(item);
      public bool IsRootPropertyStep => this is RootPropertyStep;
      [Serializable] public sealed class RootPropertyStep : StepCase<Property> { public RootPropertyStep(Step<Property> item) : base(item) { } public override int Tag => 22; }

      /// <summary>
      /// The whole Property node is passed to the declaration reference unchanged.
      /// </summary>
      public static NodePath NewPropertyStep(Step<Property> item) => new PropertyStep(item);
      public bool IsPropertyStep => this is PropertyStep;
      [Serializable] public sealed class PropertyStep : StepCase<Property> { public PropertyStep(Step<Property> item) : base(item) { } public override int Tag => 23; }

      public static NodePath NewLinkPropertyStep(Step<Property> item) => new LinkPropertyStep(item);
      public bool IsLinkPropertyStep => this is LinkPropertyStep;
      [Serializable] public sealed class LinkPropertyStep : StepCase<Property> { public LinkPropertyStep(Step<Property> item) : base(item) { } public override int Tag => 24; }

      /// <summary>
      /// The calc-formula and enum-literal property cases carry their own payload types and, like
      /// the other non-plain property cases, produce no declaration reference.
      /// </summary>
      public static NodePath NewCalcFormulaPropertyStep(Step<SemanticAnalysis.CalcFormulaPropertyStep> item) => new CalcFormulaPropertyStep(item);
      public bool IsCalcFormulaPropertyStep => this is CalcFormulaPropertyStep;
      [Serializable] public sealed class CalcFormulaPropertyStep : StepCase<SemanticAnalysis.CalcFormulaPropertyStep> { public CalcFormulaPropertyStep(Step<SemanticAnalysis.CalcFormulaPropertyStep> item) : base(item) { } public override int Tag => 25; }

      public static NodePath NewExpressionPropertyStep(Step<Property> item) => new ExpressionPropertyStep(item);
      public bool IsExpressionPropertyStep => this is ExpressionPropertyStep;
      [Serializable] public sealed class ExpressionPropertyStep : StepCase<Property> { public ExpressionPropertyStep(Step<Property> item) : base(item) { } public override int Tag => 26; }

      public static NodePath NewEnumLiteralPropertyStep(Step<SemanticAnalysis.EnumLiteralPropertyStep> item) => new EnumLiteralPropertyStep(item);
      public bool IsEnumLiteralPropertyStep => this is EnumLiteralPropertyStep;
      [Serializable] public sealed class EnumLiteralPropertyStep : StepCase<SemanticAnalysis.EnumLiteralPropertyStep> { public EnumLiteralPropertyStep(Step<SemanticAnalysis.EnumLiteralPropertyStep> item) : base(item) { } public override int Tag => 27; }

      public static NodePath NewPageFieldReferencePropertyStep(Step<Property> item) => new PageFieldReferencePropertyStep(item);
      public bool IsPageFieldReferencePropertyStep => this is PageFieldReferencePropertyStep;
      [Serializable] public sealed class PageFieldReferencePropertyStep : StepCase<Property> { public PageFieldReferencePropertyStep(Step<Property> item) : base(item) { } public override int Tag => 28; }

      public static NodePath NewOrderByPropertyStep(Step<Property> item) => new OrderByPropertyStep(item);
      public bool IsOrderByPropertyStep => this is OrderByPropertyStep;
      [Serializable] public sealed class OrderByPropertyStep : StepCase<Property> { public OrderByPropertyStep(Step<Property> item) : base(item) { } public override int Tag => 29; }

      public static NodePath NewViewPropertyStep(Step<Property> item) => new ViewPropertyStep(item);
      public bool IsViewPropertyStep => this is ViewPropertyStep;
      [Serializable] public sealed class ViewPropertyStep : StepCase<Property> { public ViewPropertyStep(Step<Property> item) : base(item) { } public override int Tag => 30; }

      public static NodePath NewFieldListPropertyStep(Step<Property> item) => new FieldListPropertyStep(item);
      public bool IsFieldListPropertyStep => this is FieldListPropertyStep;
      [Serializable] public sealed class FieldListPropertyStep : StepCase<Property> { public FieldListPropertyStep(Step<Property> item) : base(item) { } public override int Tag => 31; }

      /// <summary>
      /// Table-relation and condition steps have no switch arm and add nothing to
      /// DeclarationReferences.
      /// </summary>
      public static NodePath NewTableRelationStep(Step<TableRelation> item) => new TableRelationStep(item);
      public bool IsTableRelationStep => this is TableRelationStep;
      [Serializable] public sealed class TableRelationStep : StepCase<TableRelation> { public TableRelationStep(Step<TableRelation> item) : base(item) { } public override int Tag => 32; }

      public static NodePath NewConditionStep(Step<Condition> item) => new ConditionStep(item);
      public bool IsConditionStep => this is ConditionStep;
      [Serializable] public sealed class ConditionStep : StepCase<Condition> { public ConditionStep(Step<Condition> item) : base(item) { } public override int Tag => 33; }

      /// <summary>
      /// Its declaration reference is built from the payload's Keyword.
      /// </summary>
      public static NodePath NewRequestPageStep(Step<SemanticAnalysis.RequestPageStep> item) => new RequestPageStep(item);
      public bool IsRequestPageStep => this is RequestPageStep;
      [Serializable] public sealed class RequestPageStep : StepCase<SemanticAnalysis.RequestPageStep> { public RequestPageStep(Step<SemanticAnalysis.RequestPageStep> item) : base(item) { } public override int Tag => 34; }

      /// <summary>
      /// Its declaration reference wraps both the data item's name and its table reference in Some.
      /// </summary>
      public static NodePath NewReportDataItemStep(Step<SemanticAnalysis.ReportDataItemStep> item) => new ReportDataItemStep(item);
      public bool IsReportDataItemStep => this is ReportDataItemStep;
      [Serializable] public sealed class ReportDataItemStep : StepCase<SemanticAnalysis.ReportDataItemStep> { public ReportDataItemStep(Step<SemanticAnalysis.ReportDataItemStep> item) : base(item) { } public override int Tag => 35; }

      /// <summary>
      /// Only the identifier's Name is passed, wrapped in Some. The layout and label cases below
      /// pass the whole identifier instead.
      /// </summary>
      public static NodePath NewReportColumnStep(Step<Identifier> item) => new ReportColumnStep(item);
      public bool IsReportColumnStep => this is ReportColumnStep;
      [Serializable] public sealed class ReportColumnStep : StepCase<Identifier> { public ReportColumnStep(Step<Identifier> item) : base(item) { } public override int Tag => 36; }

      public static NodePath NewReportLayoutStep(Step<Identifier> item) => new ReportLayoutStep(item);
      public bool IsReportLayoutStep => this is ReportLayoutStep;
      [Serializable] public sealed class ReportLayoutStep : StepCase<Identifier> { public ReportLayoutStep(Step<Identifier> item) : base(item) { } public override int Tag => 37; }

      public static NodePath NewReportLabelStep(Step<Identifier> item) => new ReportLabelStep(item);
      public bool IsReportLabelStep => this is ReportLabelStep;
      [Serializable] public sealed class ReportLabelStep : StepCase<Identifier> { public ReportLabelStep(Step<Identifier> item) : base(item) { } public override int Tag => 38; }

      /// <summary>
      /// The report add-columns, add-data-items and modify-element cases have no switch arm.
      /// </summary>
      public static NodePath NewReportAddColumnsStep(Step<SemanticAnalysis.ReportAddColumnsStep> item) => new ReportAddColumnsStep(item);
      public bool IsReportAddColumnsStep => this is ReportAddColumnsStep;
      [Serializable] public sealed class ReportAddColumnsStep : StepCase<SemanticAnalysis.ReportAddColumnsStep> { public ReportAddColumnsStep(Step<SemanticAnalysis.ReportAddColumnsStep> item) : base(item) { } public override int Tag => 39; }

      public static NodePath NewReportAddDataItemsStep(Step<SemanticAnalysis.ReportAddDataItemsStep> item) => new ReportAddDataItemsStep(item);
      public bool IsReportAddDataItemsStep => this is ReportAddDataItemsStep;
      [Serializable] public sealed class ReportAddDataItemsStep : StepCase<SemanticAnalysis.ReportAddDataItemsStep> { public ReportAddDataItemsStep(Step<SemanticAnalysis.ReportAddDataItemsStep> item) : base(item) { } public override int Tag => 40; }

      public static NodePath NewReportModifyElementStep(Step<Identifier> item) => new ReportModifyElementStep(item);
      public bool IsReportModifyElementStep => this is ReportModifyElementStep;
      [Serializable] public sealed class ReportModifyElementStep : StepCase<Identifier> { public ReportModifyElementStep(Step<Identifier> item) : base(item) { } public override int Tag => 41; }

      /// <summary>
      /// None of the page control and page action cases, tags 42 to 48, has a switch arm, so none
      /// of them yields a declaration reference.
      /// </summary>
      public static NodePath NewPageControlAreaStep(Step<Identifier> item) => new PageControlAreaStep(item);
      public bool IsPageControlAreaStep => this is PageControlAreaStep;
      [Serializable] public sealed class PageControlAreaStep : StepCase<Identifier> { public PageControlAreaStep(Step<Identifier> item) : base(item) { } public override int Tag => 42; }

      public static NodePath NewPageControlStep(Step<SemanticAnalysis.PageControlStep> item) => new PageControlStep(item);
      public bool IsPageControlStep => this is PageControlStep;
      [Serializable] public sealed class PageControlStep : StepCase<SemanticAnalysis.PageControlStep> { public PageControlStep(Step<SemanticAnalysis.PageControlStep> item) : base(item) { } public override int Tag => 43; }

      public static NodePath NewPageControlChangeStep(Step<SemanticAnalysis.PageControlChangeStep> item) => new PageControlChangeStep(item);
      public bool IsPageControlChangeStep => this is PageControlChangeStep;
      [Serializable] public sealed class PageControlChangeStep : StepCase<SemanticAnalysis.PageControlChangeStep> { public PageControlChangeStep(Step<SemanticAnalysis.PageControlChangeStep> item) : base(item) { } public override int Tag => 44; }

      public static NodePath NewPageActionAreaStep(Step<Identifier> item) => new PageActionAreaStep(item);
      public bool IsPageActionAreaStep => this is PageActionAreaStep;
      [Serializable] public sealed class PageActionAreaStep : StepCase<Identifier> { public PageActionAreaStep(Step<Identifier> item) : base(item) { } public override int Tag => 45; }

      public static NodePath NewPageActionStep(Step<SemanticAnalysis.PageActionStep> item) => new PageActionStep(item);
      public bool IsPageActionStep => this is PageActionStep;
      [Serializable] public sealed class PageActionStep : StepCase<SemanticAnalysis.PageActionStep> { public PageActionStep(Step<SemanticAnalysis.PageActionStep> item) : base(item) { } public override int Tag => 46; }

      public static NodePath NewPageActionRefStep(Step<SemanticAnalysis.PageActionRefStep> item) => new PageActionRefStep(item);
      public bool IsPageActionRefStep => this is PageActionRefStep;
      [Serializable] public sealed class PageActionRefStep : StepCase<SemanticAnalysis.PageActionRefStep> { public PageActionRefStep(Step<SemanticAnalysis.PageActionRefStep> item) : base(item) { } public override int Tag => 47; }

      public static NodePath NewPageActionChangeStep(Step<SemanticAnalysis.PageActionChangeStep> item) => new PageActionChangeStep(item);
      public bool IsPageActionChangeStep => this is PageActionChangeStep;
      [Serializable] public sealed class PageActionChangeStep : StepCase<SemanticAnalysis.PageActionChangeStep> { public PageActionChangeStep(Step<SemanticAnalysis.PageActionChangeStep> item) : base(item) { } public override int Tag => 48; }

      /// <summary>
      /// Unlike the page control and action cases, a page view yields a declaration reference from
      /// its identifier. The view-change case below does not.
      /// </summary>
      public static NodePath NewPageViewStep(Step<Identifier> item) => new PageViewStep(item);
      public bool IsPageViewStep => this is PageViewStep;
      [Serializable] public sealed class PageViewStep : StepCase<Identifier> { public PageViewStep(Step<Identifier> item) : base(item) { } public override int Tag => 49; }

      public static NodePath NewPageViewChangeStep(Step<SemanticAnalysis.PageViewChangeStep> item) => new PageViewChangeStep(item);
      public bool IsPageViewChangeStep => this is PageViewChangeStep;
      [Serializable] public sealed class PageViewChangeStep : StepCase<SemanticAnalysis.PageViewChangeStep> { public PageViewChangeStep(Step<SemanticAnalysis.PageViewChangeStep> item) : base(item) { } public override int Tag => 50; }

      /// <summary>
      /// All five XmlPort cases have switch arms. Each passes its node unchanged to the matching
      /// reference constructor.
      /// </summary>
      public static NodePath NewXmlPortTableElementStep(Step<SemanticAnalysis.XmlPortTableElementStep> item) => new XmlPortTableElementStep(item);
      public bool IsXmlPortTableElementStep => this is XmlPortTableElementStep;
      [Serializable] public sealed class XmlPortTableElementStep : StepCase<SemanticAnalysis.XmlPortTableElementStep> { public XmlPortTableElementStep(Step<SemanticAnalysis.XmlPortTableElementStep> item) : base(item) { } public override int Tag => 51; }

      public static NodePath NewXmlPortTextElementStep(Step<Identifier> item) => new XmlPortTextElementStep(item);
      public bool IsXmlPortTextElementStep => this is XmlPortTextElementStep;
      [Serializable] public sealed class XmlPortTextElementStep : StepCase<Identifier> { public XmlPortTextElementStep(Step<Identifier> item) : base(item) { } public override int Tag => 52; }

      public static NodePath NewXmlPortFieldElementStep(Step<Identifier> item) => new XmlPortFieldElementStep(item);
      public bool IsXmlPortFieldElementStep => this is XmlPortFieldElementStep;
      [Serializable] public sealed class XmlPortFieldElementStep : StepCase<Identifier> { public XmlPortFieldElementStep(Step<Identifier> item) : base(item) { } public override int Tag => 53; }

      public static NodePath NewXmlPortTextAttributeStep(Step<Identifier> item) => new XmlPortTextAttributeStep(item);
      public bool IsXmlPortTextAttributeStep => this is XmlPortTextAttributeStep;
      [Serializable] public sealed class XmlPortTextAttributeStep : StepCase<Identifier> { public XmlPortTextAttributeStep(Step<Identifier> item) : base(item) { } public override int Tag => 54; }

      public static NodePath NewXmlPortFieldAttributeStep(Step<Identifier> item) => new XmlPortFieldAttributeStep(item);
      public bool IsXmlPortFieldAttributeStep => this is XmlPortFieldAttributeStep;
      [Serializable] public sealed class XmlPortFieldAttributeStep : StepCase<Identifier> { public XmlPortFieldAttributeStep(Step<Identifier> item) : base(item) { } public override int Tag => 55; }

      /// <summary>
      /// TryFindQueryDataItemTable walks up from a step and returns the table of the first query
      /// data item it meets, so an inner data item wins over an outer one. For example, a path
      /// column → inner item → outer item gives the inner item's table. When no such step is found,
      /// the result is ValueNone.
      /// </summary>
      public static NodePath NewQueryDataItemStep(Step<SemanticAnalysis.QueryDataItemStep> item) => new QueryDataItemStep(item);
      public bool IsQueryDataItemStep => this is QueryDataItemStep;
      [Serializable] public sealed class QueryDataItemStep : StepCase<SemanticAnalysis.QueryDataItemStep> { public QueryDataItemStep(Step<SemanticAnalysis.QueryDataItemStep> item) : base(item) { } public override int Tag => 56; }

      /// <summary>
      /// When the payload's DataItemTable is present, it is rewrapped as an FSharpOption for the
      /// reference. When it is absent, null is passed, which is how F# represents None.
      /// </summary>
      public static NodePath NewQueryColumnStep(Step<SemanticAnalysis.QueryColumnStep> item) => new QueryColumnStep(item);
      public bool IsQueryColumnStep => this is QueryColumnStep;
      [Serializable] public sealed class QueryColumnStep : StepCase<SemanticAnalysis.QueryColumnStep> { public QueryColumnStep(Step<SemanticAnalysis.QueryColumnStep> item) : base(item) { } public override int Tag => 57; }

      /// <summary>
      /// The filter's identifier is passed unchanged to its reference constructor.
      /// </summary>
      public static NodePath NewQueryFilterStep(Step<Identifier> item) => new QueryFilterStep(item);
      public bool IsQueryFilterStep => this is QueryFilterStep;
      [Serializable] public sealed class QueryFilterStep : StepCase<Identifier> { public QueryFilterStep(Step<Identifier> item) : base(item) { } public override int Tag => 58; }

      /// <summary>
      /// The enum value's identifier is passed unchanged to its reference constructor.
      /// </summary>
      public static NodePath NewEnumValueStep(Step<Identifier> item) => new EnumValueStep(item);
      public bool IsEnumValueStep => this is EnumValueStep;
      [Serializable] public sealed class EnumValueStep : StepCase<Identifier> { public EnumValueStep(Step<Identifier> item) : base(item) { } public override int Tag => 59; }

      /// <summary>
      /// The two .NET cases, assembly and type, have no switch arm and add nothing to
      /// DeclarationReferences.
      /// </summary>
      public static NodePath NewDotNetAssemblyStep(Step<Identifier> item) => new DotNetAssemblyStep(item);
      public bool IsDotNetAssemblyStep => this is DotNetAssemblyStep;
      [Serializable] public sealed class DotNetAssemblyStep : StepCase<Identifier> { public DotNetAssemblyStep(Step<Identifier> item) : base(item) { } public override int Tag => 60; }

      public static NodePath NewDotNetTypeStep(Step<SemanticAnalysis.DotNetTypeStep> item) => new DotNetTypeStep(item);
      public bool IsDotNetTypeStep => this is DotNetTypeStep;
      [Serializable] public sealed class DotNetTypeStep : StepCase<SemanticAnalysis.DotNetTypeStep> { public DotNetTypeStep(Step<SemanticAnalysis.DotNetTypeStep> item) : base(item) { } public override int Tag => 61; }
    }
  }
}
