/*
 * Supplies the fold callbacks that render table relations, views, sort orders, links, calculated
 * formulas, field lists, page field references, triggers, property blocks, conditions and filter
 * expressions as ls markup. Property-level callbacks take the property node and its key
 * Identifier, emit a positioned element whose Name attribute is the key's name, and need a
 * PositionMarkup function at construction. The inner node callbacks keep no state and are shared
 * through one Instance per TContext. List callbacks get a folded head and a folded tail and make
 * one list element per cell. Triggers fold in two stages: TriggerFolder captures five arguments in
 * a TriggerMarkup, which later receives the return type, body and positions.
 */
namespace Vallavan.Xform;

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Vallavan.Folder;
using Vallavan.Syntax;
using ls = Markup.ls;

[AutoOpen]
public static partial class XmlXform {
    /// <summary>
    /// Neither ctx nor node appears in the output; only the key's name, the folded relation list
    /// and the positions p reach the element.
    /// </summary>
    [Serializable]
    internal sealed class TableRelationPropertyMarkup<TContext> : FSharpFunc<TContext, Property, Identifier, Folded<FSharpList<TableRelation>, ls>, ImmutableArray<Position>, ls> {
        /// <summary>
        /// Function from a single Position to markup, forwarded unchanged to PositionedElement2
        /// along with the position list.
        /// </summary>
        public FSharpFunc<Position, ls> PositionMarkup;
        internal TableRelationPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// The property name and the folded relation list.
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, ls> trsacc, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "TableRelationProperty", ls.NewAttribute("Name", k.Name), trsacc.Result, p);
    }

    /// <summary>
    /// This turns a view property into markup carrying its name and the folded view.
    /// </summary>
    [Serializable]
    internal sealed class ViewPropertyMarkup<TContext> : FSharpFunc<TContext, Property, Identifier, Folded<ViewExpression, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal ViewPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// Same shape as the other property callbacks: the Name attribute comes first, then the
        /// folded view markup, with p passed for positioning.
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, Folded<ViewExpression, ls> ve, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "ViewProperty", ls.NewAttribute("Name", k.Name), ve.Result, p);
    }

    /// <summary>
    /// This turns an order-by property into markup carrying its name and the folded sort list.
    /// </summary>
    [Serializable]
    internal sealed class OrderByPropertyMarkup<TContext> : FSharpFunc<TContext, Property, Identifier, Folded<FSharpList<OrderByExpression>, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal OrderByPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// The sort list arrives already folded, so its internal order is whatever the list
        /// callbacks produced; this only wraps it.
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, Folded<FSharpList<OrderByExpression>, ls> obes, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "OrderByProperty", ls.NewAttribute("Name", k.Name), obes.Result, p);
    }

    /// <summary>
    /// This turns a link property into markup carrying its name and the folded condition list.
    /// </summary>
    [Serializable]
    internal sealed class LinkPropertyMarkup<TContext> : FSharpFunc<TContext, Property, Identifier, Folded<FSharpList<Condition>, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal LinkPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// The folded condition list becomes the second child, after the Name attribute.
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, Folded<FSharpList<Condition>, ls> le, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "LinkProperty", ls.NewAttribute("Name", k.Name), le.Result, p);
    }

    /// <summary>
    /// This turns a calculated formula property into markup carrying its name and the folded formula.
    /// </summary>
    [Serializable]
    internal sealed class CalcFormulaPropertyMarkup<TContext> : FSharpFunc<TContext, Property, Identifier, Folded<CalcFormula, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal CalcFormulaPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// The middle child is chosen from cf.Source, the unfolded formula, not from its markup: a
        /// Field attribute holding the field's name is made only when Field is Some, since F# None
        /// is null, and the table name has no qualifiers. Otherwise ls.Empty fills the slot so
        /// PositionedElement3 still receives three parts. For example Field = Some Amount with an
        /// unqualified table gives Field="Amount"; the same field with a qualified table gives
        /// ls.Empty.
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, Folded<CalcFormula, ls> cf, ImmutableArray<Position> p) =>
                PositionedElement3(PositionMarkup, "CalcFormulaProperty", ls.NewAttribute("Name", k.Name),
                    // A C/AL formula holds its field apart from the table.
                    cf.Source.Field != null && !cf.Source.Table.HasQualifiers ? ls.NewAttribute("Field", cf.Source.Field.Value.Name) : ls.Empty, cf.Result, p);
    }

    /// <summary>
    /// This turns a field list property into markup carrying its name and the folded field names.
    /// </summary>
    [Serializable]
    internal sealed class FieldListPropertyMarkup<TContext> : FSharpFunc<TContext, Property, Identifier, Folded<FSharpList<Identifier>, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal FieldListPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// The folded identifiers follow the Name attribute as one child.
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, Folded<FSharpList<Identifier>, ls> ids, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "FieldListProperty", ls.NewAttribute("Name", k.Name), ids.Result, p);
    }

    /// <summary>
    /// This turns a page field reference into markup carrying its name and the referenced identifier.
    /// </summary>
    [Serializable]
    internal sealed class PageFieldReferencePropertyMarkup<TContext> : FSharpFunc<TContext, Property, Identifier, Folded<Identifier, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal PageFieldReferencePropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// The referenced identifier is already folded, so only its markup appears, not a second
        /// Name attribute for it.
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, Folded<Identifier, ls> idacc, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "PageFieldReferenceProperty", ls.NewAttribute("Name", k.Name), idacc.Result, p);
    }

    /// <summary>
    /// First stage of a curried trigger fold: Invoke renders nothing, it only packs its five
    /// arguments and PositionMarkup into a new TriggerMarkup, which yields the markup once return
    /// type, body and positions are applied.
    /// </summary>
    [Serializable]
    internal sealed class TriggerFolder<TContext> : FSharpFunc<TContext, Property, Folded<FSharpList<Annotation>, ls>, Identifier, Folded<ParameterDeclaration, ls>, FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, FSharpFunc<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, ls>, FSharpFunc<ImmutableArray<Position>, ls>>>> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal TriggerFolder(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        public override FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, FSharpFunc<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, ls>, FSharpFunc<ImmutableArray<Position>, ls>>>
            Invoke(TContext ctx, Property node, Folded<FSharpList<Annotation>, ls> annos, Identifier id, Folded<ParameterDeclaration, ls> paramsacc) => new TriggerMarkup<TContext>(PositionMarkup, this, ctx, node, annos, id, paramsacc);
    }

    /// <summary>
    /// Second stage; each TriggerFolder.Invoke call makes a fresh instance, so the captured fields
    /// belong to one trigger only.
    /// </summary>
    [Serializable]
    internal sealed class TriggerMarkup<TContext> : FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        /// <summary>
        /// Back link to the creating folder; Invoke reads PositionMarkup through it, which holds
        /// the same function as this.PositionMarkup because the folder passes its own.
        /// </summary>
        public TriggerFolder<TContext> parent;
        public TContext ctx;
        public Property node;
        public Folded<FSharpList<Annotation>, ls> annos;
        public Identifier id;
        public Folded<ParameterDeclaration, ls> paramsacc;

        internal TriggerMarkup(FSharpFunc<Position, ls> PositionMarkup, TriggerFolder<TContext> parent, TContext ctx, Property node, Folded<FSharpList<Annotation>, ls> annos, Identifier id, Folded<ParameterDeclaration, ls> paramsacc) {
            this.PositionMarkup = PositionMarkup;
            this.parent = parent;
            this.ctx = ctx;
            this.node = node;
            this.annos = annos;
            this.id = id;
            this.paramsacc = paramsacc;
        }

        /// <summary>
        /// Only the trigger's name and the folded body reach the output: retOpt, annos, paramsacc,
        /// node and ctx are captured or received but not written, so two triggers with equal names
        /// and bodies give equal elements whatever their parameters or return types.
        /// </summary>
        public override ls Invoke(Folded<FSharpOption<ReturnType>, ls> retOpt, Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, ls> pbacc, ImmutableArray<Position> p) =>
                PositionedElement2(parent.PositionMarkup, "Trigger", ls.NewAttribute("Id", id.Name), pbacc.Result, p);
    }

    [Serializable]
    internal sealed class PropertiesMarkup<TContext> : FSharpFunc<TContext, Folded<Property, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal PropertiesMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// Each property was already rendered by its own callback; this wraps the folded sequence
        /// in one positioned Properties element.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Property, ls> pacc, ImmutableArray<Position> p) =>
                PositionedElement1(PositionMarkup, "Properties", pacc.Result, p);
    }

    [Serializable]
    internal sealed class TableRelationListMarkup<TContext> : FSharpFunc<TContext, Folded<TableRelation, ls>, Folded<FSharpList<TableRelation>, ls>, ls> {
        internal TableRelationListMarkup() {
        }
        /// <summary>
        /// Handles one cell of a relation list: the head's markup comes first, then the folded
        /// rest, so a list of three relations yields three nested TableRelationList elements, each
        /// holding one relation and the remainder.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<TableRelation, ls> tracc, Folded<FSharpList<TableRelation>, ls> trsacc) =>
            Element2("TableRelationList", tracc.Result, trsacc.Result);
        internal static readonly TableRelationListMarkup<TContext> Instance = new TableRelationListMarkup<TContext>();
    }

    [Serializable]
    internal sealed class TableRelationMarkup<TContext> : FSharpFunc<TContext, Folded<FSharpList<Condition>, ls>, Folded<QualifiedName, ls>, Folded<FSharpList<Condition>, ls>, ls> {
        internal TableRelationMarkup() {
        }
        /// <summary>
        /// Child order is fixed as passed: the first condition list, then the related table or
        /// field name, then the second condition list; ctx is unused.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<FSharpList<Condition>, ls> cacc, Folded<QualifiedName, ls> relatedTableFieldAcc, Folded<FSharpList<Condition>, ls> facc) =>
            Element3("TableRelation", cacc.Result, relatedTableFieldAcc.Result, facc.Result);
        internal static readonly TableRelationMarkup<TContext> Instance = new TableRelationMarkup<TContext>();
    }

    [Serializable]
    internal sealed class ConditionListMarkup<TContext> : FSharpFunc<TContext, Folded<Condition, ls>, Folded<FSharpList<Condition>, ls>, ls> {
        internal ConditionListMarkup() {
        }
        /// <summary>
        /// Same cell pattern as TableRelationListMarkup: the head condition, then the folded rest
        /// of the list.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Condition, ls> cacc, Folded<FSharpList<Condition>, ls> csacc) =>
            Element2("ConditionList", cacc.Result, csacc.Result);
        internal static readonly ConditionListMarkup<TContext> Instance = new ConditionListMarkup<TContext>();
    }

    [Serializable]
    internal sealed class ConditionMarkup<TContext> : FSharpFunc<TContext, Folded<Identifier, ls>, Folded<ConditionExpression, ls>, ls> {
        internal ConditionMarkup() {
        }
        /// <summary>
        /// The field markup precedes the folded condition expression inside the Condition element.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Identifier, ls> facc, Folded<ConditionExpression, ls> vacc) =>
            Element2("Condition", facc.Result, vacc.Result);
        internal static readonly ConditionMarkup<TContext> Instance = new ConditionMarkup<TContext>();
    }

    [Serializable]
    internal sealed class ConditionExpressionConstMarkup<TContext> : FSharpFunc<TContext, Folded<Expression, ls>, ls> {
        internal ConditionExpressionConstMarkup() {
        }
        /// <summary>
        /// Wraps exactly one folded expression and takes no position list, so no positions are
        /// recorded for constants.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Expression, ls> str) => ls.NewElement("ConditionExpressionConst", str.Result);
        internal static readonly ConditionExpressionConstMarkup<TContext> Instance = new ConditionExpressionConstMarkup<TContext>();
    }

    [Serializable]
    internal sealed class ConditionExpressionFilterMarkup<TContext> : FSharpFunc<TContext, Folded<FilterExpression, ls>, ls> {
        internal ConditionExpressionFilterMarkup() {
        }
        /// <summary>
        /// The nested filter expression is already folded; this adds one enclosing element around
        /// it.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<FilterExpression, ls> feacc) => ls.NewElement("ConditionExpressionFilter", feacc.Result);
        internal static readonly ConditionExpressionFilterMarkup<TContext> Instance = new ConditionExpressionFilterMarkup<TContext>();
    }

    [Serializable]
    internal sealed class AtomicFilterExpressionMarkup<TContext> : FSharpFunc<TContext, Folded<Expression, ls>, ls> {
        internal AtomicFilterExpressionMarkup() {
        }
        public override ls Invoke(TContext _ctx, Folded<Expression, ls> eacc) => ls.NewElement("AtomicFilterExpression", eacc.Result);
        internal static readonly AtomicFilterExpressionMarkup<TContext> Instance = new AtomicFilterExpressionMarkup<TContext>();
    }

    [Serializable]
    internal sealed class UnaryFilterExpressionMarkup<TContext> : FSharpFunc<TContext, string, Folded<Expression, ls>, ls> {
        internal UnaryFilterExpressionMarkup() {
        }
        /// <summary>
        /// The operator string is copied as is into an Op attribute placed ahead of the operand;
        /// its value is not checked.
        /// </summary>
        public override ls Invoke(TContext _ctx, string _op, Folded<Expression, ls> eacc) =>
            Element2("UnaryFilterExpression", ls.NewAttribute("Op", _op), eacc.Result);
        internal static readonly UnaryFilterExpressionMarkup<TContext> Instance = new UnaryFilterExpressionMarkup<TContext>();
    }

    [Serializable]
    internal sealed class RangeFromFilterExpressionMarkup<TContext> : FSharpFunc<TContext, Folded<Expression, ls>, ls> {
        internal RangeFromFilterExpressionMarkup() {
        }
        /// <summary>
        /// Only one bound is present, so the element has a single child.
        /// </summary>
        public override ls Invoke(TContext _ctx, Folded<Expression, ls> eacc) => ls.NewElement("RangeFromFilterExpression", eacc.Result);
        internal static readonly RangeFromFilterExpressionMarkup<TContext> Instance = new RangeFromFilterExpressionMarkup<TContext>();
    }

    [Serializable]
    internal sealed class SimpleBinaryFilterExpressionMarkup<TContext> : FSharpFunc<TContext, Folded<Expression, ls>, string, Folded<Expression, ls>, ls> {
        internal SimpleBinaryFilterExpressionMarkup() {
        }
        /// <summary>
        /// Operands here are plain expressions, while CompositeBinaryFilterExpressionMarkup joins
        /// whole filter expressions, which lets composites nest further filters; in both, Op comes
        /// first, then the left and right operands.
        /// </summary>
        public override ls Invoke(TContext _ctx, Folded<Expression, ls> fe1acc, string _op, Folded<Expression, ls> fe2acc) =>
            Element3("SimpleBinaryFilterExpression", ls.NewAttribute("Op", _op), fe1acc.Result, fe2acc.Result);
        internal static readonly SimpleBinaryFilterExpressionMarkup<TContext> Instance = new SimpleBinaryFilterExpressionMarkup<TContext>();
    }

    [Serializable]
    internal sealed class CompositeBinaryFilterExpressionMarkup<TContext> : FSharpFunc<TContext, Folded<FilterExpression, ls>, string, Folded<FilterExpression, ls>, ls> {
        internal CompositeBinaryFilterExpressionMarkup() {
        }
        public override ls Invoke(TContext _ctx, Folded<FilterExpression, ls> _fe1acc, string _op, Folded<FilterExpression, ls> _fe2acc) =>
            Element3("CompositeBinaryFilterExpression", ls.NewAttribute("Op", _op), _fe1acc.Result, _fe2acc.Result);
        internal static readonly CompositeBinaryFilterExpressionMarkup<TContext> Instance = new CompositeBinaryFilterExpressionMarkup<TContext>();
    }

    [Serializable]
    internal sealed class ConditionExpressionFieldMarkup<TContext> : FSharpFunc<TContext, Folded<Identifier, ls>, FSharpOption<FieldFilterExpressionExtra>, ls> {
        internal ConditionExpressionFieldMarkup() {
        }
        /// <summary>
        /// extraOpt is an F# option whose None is null: with None only the field markup is emitted,
        /// and with Some, UpperLimit and Filter become lowercase true or false attributes ahead of
        /// the field, so UpperLimit set and Filter clear give UpperLimit="true" Filter="false".
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Identifier, ls> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt) => extraOpt == null
            ? ls.NewElement("ConditionExpressionField", fieldacc.Result)
            : Element3("ConditionExpressionField", ls.NewAttribute("UpperLimit", extraOpt.Value.UpperLimit ? "true" : "false"),
                ls.NewAttribute("Filter", extraOpt.Value.Filter ? "true" : "false"), fieldacc.Result);
        internal static readonly ConditionExpressionFieldMarkup<TContext> Instance = new ConditionExpressionFieldMarkup<TContext>();
    }

    [Serializable]
    internal sealed class ConditionExpressionDataItemFieldMarkup<TContext> : FSharpFunc<TContext, Folded<Identifier, ls>, Folded<Identifier, ls>, ls> {
        internal ConditionExpressionDataItemFieldMarkup() {
        }
        /// <summary>
        /// The data item markup comes before the field markup.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Identifier, ls> diacc, Folded<Identifier, ls> fieldacc) =>
            Element2("ConditionExpressionDataItemField", diacc.Result, fieldacc.Result);
        internal static readonly ConditionExpressionDataItemFieldMarkup<TContext> Instance = new ConditionExpressionDataItemFieldMarkup<TContext>();
    }

    [Serializable]
    internal sealed class CalcFormulaMarkup<TContext> : FSharpFunc<TContext, CalcMethod, bool, Folded<QualifiedName, ls>, Folded<FSharpList<Condition>, ls>, ls> {
        internal CalcFormulaMarkup() {
        }
        /// <summary>
        /// Method takes cm.Name and neg becomes lowercase true or false in Negated, so neg = true
        /// gives Negated="true"; the folded destination name and then the folded conditions follow
        /// as the third and fourth children.
        /// </summary>
        public override ls Invoke(TContext ctx, CalcMethod cm, bool neg, Folded<QualifiedName, ls> destinationacc, Folded<FSharpList<Condition>, ls> conditionsacc) =>
            Element4("CalcFormula", ls.NewAttribute("Method", cm.Name), ls.NewAttribute("Negated", neg ? "true" : "false"), destinationacc.Result, conditionsacc.Result);
        internal static readonly CalcFormulaMarkup<TContext> Instance = new CalcFormulaMarkup<TContext>();
    }

    [Serializable]
    internal sealed partial class OrderByExpressionListMarkup<TContext> : FSharpFunc<TContext, Folded<OrderByExpression, ls>, Folded<FSharpList<OrderByExpression>, ls>, ls> {
        /// <summary>
        /// Has no fields, so every instance behaves the same.
        /// </summary>
        internal OrderByExpressionListMarkup() {
        }
    }
}
