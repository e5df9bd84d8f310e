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
    /// This turns a table relation property into markup. The ctx, node and key arguments come from
    /// the folder and are not used in the output.
    /// </summary>
    [Serializable]
    internal sealed class ec<b> : FSharpFunc<b, Property, Identifier, Folded<FSharpList<TableRelation>, ls>, ImmutableArray<Position>, ls> {
        /// <summary>
        /// Every property-kind function keeps the position renderer passed in at construction.
        /// Markup for the same node positions then comes out the same way in every kind.
        /// </summary>
        public FSharpFunc<Position, ls> PositionMarkup;
        internal ec(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// Unlike most properties here, this one gets no Name attribute. Only the placeholder note
        /// and the positions go through mj. The folded relation list is not rendered.
        /// </summary>
        public override ls Invoke(b ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, ls> trsacc, ImmutableArray<Position> p) =>
                PositionedElement1(PositionMarkup, "TableRelationProperty", ls.NewAttribute("TODO", "Currently Not Displayed in Supervision"), p);
    }

    /// <summary>
    /// This turns a view property into markup carrying its name and a placeholder note.
    /// </summary>
    [Serializable]
    internal sealed class ed<b> : FSharpFunc<b, Property, Identifier, Folded<ViewExpression, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal ed(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// The folded content is not rendered. Only the property name and a fixed placeholder note
        /// are emitted, so the output keeps the property's position without its value.
        /// </summary>
        public override ls Invoke(b ctx, Property node, Identifier k, Folded<ViewExpression, ls> ve, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "ViewProperty", ls.NewAttribute("Name", k.Name), ls.NewAttribute("TODO", "Currently Not Displayed in Supervision"), p);
    }

    /// <summary>
    /// This turns an order-by property into markup carrying its name and a placeholder note. The
    /// folded sort list is ignored.
    /// </summary>
    [Serializable]
    internal sealed class ee<b> : FSharpFunc<b, Property, Identifier, Folded<FSharpList<OrderByExpression>, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal ee(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        public override ls Invoke(b ctx, Property node, Identifier k, Folded<FSharpList<OrderByExpression>, ls> obes, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "OrderByProperty", ls.NewAttribute("Name", k.Name), ls.NewAttribute("TODO", "Currently Not Displayed in Supervision"), p);
    }

    /// <summary>
    /// This turns a link property into markup carrying its name and a placeholder note. The folded
    /// condition list is ignored.
    /// </summary>
    [Serializable]
    internal sealed class ef<b> : FSharpFunc<b, Property, Identifier, Folded<FSharpList<Condition>, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal ef(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        public override ls Invoke(b ctx, Property node, Identifier k, Folded<FSharpList<Condition>, ls> le, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "LinkProperty", ls.NewAttribute("Name", k.Name), ls.NewAttribute("TODO", "Currently Not Displayed in Supervision"), p);
    }

    /// <summary>
    /// This turns a calculated formula property into a placeholder element.
    /// </summary>
    [Serializable]
    internal sealed class eg<b> : FSharpFunc<b, Property, Identifier, Folded<CalcFormula, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal eg(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// Like the table relation case, the formula property emits no Name attribute, only the
        /// placeholder note. The folded formula markup is ignored.
        /// </summary>
        public override ls Invoke(b ctx, Property node, Identifier k, Folded<CalcFormula, ls> cf, ImmutableArray<Position> p) =>
                PositionedElement1(PositionMarkup, "CalcFormulaProperty", ls.NewAttribute("TODO", "Currently Not Displayed in Supervision"), p);
    }

    /// <summary>
    /// This turns a field list property into markup carrying its name and a placeholder note.
    /// Listed fields are not emitted one by one.
    /// </summary>
    [Serializable]
    internal sealed class eh<b> : FSharpFunc<b, Property, Identifier, Folded<FSharpList<Identifier>, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal eh(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        public override ls Invoke(b ctx, Property node, Identifier k, Folded<FSharpList<Identifier>, ls> ids, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "FieldListProperty", ls.NewAttribute("Name", k.Name), ls.NewAttribute("TODO", "Currently Not Displayed in Supervision"), p);
    }

    /// <summary>
    /// This turns a page field reference into markup carrying its name and a placeholder note. The
    /// referenced identifier is not emitted.
    /// </summary>
    [Serializable]
    internal sealed class ei<b> : FSharpFunc<b, Property, Identifier, Folded<Identifier, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal ei(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        public override ls Invoke(b ctx, Property node, Identifier k, Folded<Identifier, ls> idacc, ImmutableArray<Position> p) =>
                PositionedElement2(PositionMarkup, "PageFieldReferenceProperty", ls.NewAttribute("Name", k.Name), ls.NewAttribute("TODO", "Currently Not Displayed in Supervision"), p);
    }

    /// <summary>
    /// This builds a Trigger element in two stages.
    /// </summary>
    [Serializable]
    internal sealed class ej<b> : FSharpFunc<b, Property, Folded<FSharpList<Annotation>, ls>, Identifier, Folded<ParameterDeclaration, ls>, FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, FSharpFunc<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, ls>, FSharpFunc<ImmutableArray<Position>, ls>>>> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal ej(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// This is a partially applied function. The first five arguments are captured in an ek,
        /// and the returned function waits for the return type, the body and the positions. The
        /// captured values are fixed once this call returns.
        /// </summary>
        public override FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, FSharpFunc<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, ls>, FSharpFunc<ImmutableArray<Position>, ls>>>
            Invoke(b ctx, Property node, Folded<FSharpList<Annotation>, ls> annos, Identifier id, Folded<ParameterDeclaration, ls> paramsacc) => new ek<b>(PositionMarkup, this, ctx, node, annos, id, paramsacc);
    }

    /// <summary>
    /// This holds everything the first stage of ej received, so the second stage can build the
    /// Trigger element without any outer state.
    /// </summary>
    [Serializable]
    internal sealed class ek<b> : FSharpFunc<Folded<FSharpOption<ReturnType>, ls>, Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        public ej<b> parent;
        public b ctx;
        public Property node;
        public Folded<FSharpList<Annotation>, ls> annos;
        public Identifier id;
        public Folded<ParameterDeclaration, ls> paramsacc;

        internal ek(FSharpFunc<Position, ls> PositionMarkup, ej<b> parent, b ctx, Property node, Folded<FSharpList<Annotation>, ls> annos, Identifier id, Folded<ParameterDeclaration, ls> paramsacc) {
            this.PositionMarkup = PositionMarkup;
            this.parent = parent;
            this.ctx = ctx;
            this.node = node;
            this.annos = annos;
            this.id = id;
            this.paramsacc = paramsacc;
        }

        /// <summary>
        /// Only the body's folded markup reaches the output: the return type, annotations and
        /// parameter markup captured by this closure are accepted but dropped. The Id attribute
        /// comes from the trigger identifier, and the positions are the trigger's own, not those
        /// inside the body tuple.
        /// </summary>
        public override ls Invoke(Folded<FSharpOption<ReturnType>, ls> retOpt, Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, ls> pbacc, ImmutableArray<Position> p) =>
                PositionedElement2(parent.PositionMarkup, "Trigger", ls.NewAttribute("Id", id.Name), pbacc.Result, p);
    }

    /// <summary>
    /// This wraps the already folded markup of all properties in one Properties element, at the
    /// positions of the whole property block.
    /// </summary>
    [Serializable]
    internal sealed class el<b> : FSharpFunc<b, Folded<Property, ls>, ImmutableArray<Position>, ls> {
        public FSharpFunc<Position, ls> PositionMarkup;
        internal el(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }
        /// <summary>
        /// pacc.Result is the combined markup of the children. This method adds no per-property
        /// handling.
        /// </summary>
        public override ls Invoke(b ctx, Folded<Property, ls> pacc, ImmutableArray<Position> p) =>
                PositionedElement1(PositionMarkup, "Properties", pacc.Result, p);
    }

    [Serializable]
    internal sealed class em<b> : FSharpFunc<b, Folded<TableRelation, ls>, Folded<FSharpList<TableRelation>, ls>, ls> {
        internal em() {
        }
        public override ls Invoke(b ctx, Folded<TableRelation, ls> tracc, Folded<FSharpList<TableRelation>, ls> trsacc) => throw new Exception("todo");
        /// <summary>
        /// The class holds no state, so one shared instance per type argument serves every call.
        /// </summary>
        internal static readonly em<b> pd = new em<b>();
    }

    [Serializable]
    internal sealed class en<b> : FSharpFunc<b, Folded<FSharpList<Condition>, ls>, Folded<QualifiedName, ls>, Folded<FSharpList<Condition>, ls>, ls> {
        internal en() {
        }
        public override ls Invoke(b ctx, Folded<FSharpList<Condition>, ls> cacc, Folded<QualifiedName, ls> relatedTableFieldAcc, Folded<FSharpList<Condition>, ls> facc) => throw new Exception("todo");
        /// <summary>
        /// This is a stateless shared instance, like the other no-field handlers in this file.
        /// </summary>
        internal static readonly en<b> pf = new en<b>();
    }

    [Serializable]
    internal sealed class eo<b> : FSharpFunc<b, Folded<Condition, ls>, Folded<FSharpList<Condition>, ls>, ls> {
        internal eo() {
        }
        public override ls Invoke(b ctx, Folded<Condition, ls> cacc, Folded<FSharpList<Condition>, ls> csacc) => throw new Exception("todo");
        internal static readonly eo<b> pg = new eo<b>();
    }

    [Serializable]
    internal sealed class ep<b> : FSharpFunc<b, Folded<Identifier, ls>, Folded<ConditionExpression, ls>, ls> {
        internal ep() {
        }
        public override ls Invoke(b ctx, Folded<Identifier, ls> facc, Folded<ConditionExpression, ls> vacc) => throw new Exception("todo");
        /// <summary>
        /// Identifier and condition-expression handlers take no constructor input, so a single
        /// static instance is reused.
        /// </summary>
        internal static readonly ep<b> ph = new ep<b>();
    }

    [Serializable]
    internal sealed class eq<b> : FSharpFunc<b, Folded<Expression, ls>, ls> {
        internal eq() {
        }
        public override ls Invoke(b ctx, Folded<Expression, ls> str) => throw new Exception("todo");
        internal static readonly eq<b> pj = new eq<b>();
    }

    [Serializable]
    internal sealed class er<b> : FSharpFunc<b, Folded<FilterExpression, ls>, ls> {
        internal er() {
        }
        public override ls Invoke(b ctx, Folded<FilterExpression, ls> feacc) => throw new Exception("todo");
        internal static readonly er<b> pk = new er<b>();
    }

    [Serializable]
    internal sealed class es<b> : FSharpFunc<b, Folded<Expression, ls>, ls> {
        internal es() {
        }
        public override ls Invoke(b _ctx, Folded<Expression, ls> eacc) => throw new Exception("todo");
        internal static readonly es<b> pl = new es<b>();
    }

    [Serializable]
    internal sealed class et<b> : FSharpFunc<b, string, Folded<Expression, ls>, ls> {
        internal et() {
        }
        /// <summary>
        /// The operator string is passed in separately from the operand, so one handler serves
        /// every unary operator.
        /// </summary>
        public override ls Invoke(b _ctx, string _op, Folded<Expression, ls> eacc) => throw new Exception("todo");
        internal static readonly et<b> pm = new et<b>();
    }

    [Serializable]
    internal sealed class eu<b> : FSharpFunc<b, Folded<Expression, ls>, ls> {
        internal eu() {
        }
        public override ls Invoke(b _ctx, Folded<Expression, ls> eacc) => throw new Exception("todo");
        internal static readonly eu<b> pn = new eu<b>();
    }

    [Serializable]
    internal sealed class ev<b> : FSharpFunc<b, Folded<Expression, ls>, string, Folded<Expression, ls>, ls> {
        internal ev() {
        }
        /// <summary>
        /// Binary expressions arrive as left operand, operator text, right operand, already folded
        /// in that order.
        /// </summary>
        public override ls Invoke(b _ctx, Folded<Expression, ls> fe1acc, string _op, Folded<Expression, ls> fe2acc) => throw new Exception("todo");
        internal static readonly ev<b> po = new ev<b>();
    }

    [Serializable]
    internal sealed class ew<b> : FSharpFunc<b, Folded<FilterExpression, ls>, string, Folded<FilterExpression, ls>, ls> {
        internal ew() {
        }
        public override ls Invoke(b _ctx, Folded<FilterExpression, ls> _fe1acc, string _op, Folded<FilterExpression, ls> _fe2acc) => throw new Exception("todo");
        internal static readonly ew<b> pp = new ew<b>();
    }

    [Serializable]
    internal sealed class ex<b> : FSharpFunc<b, Folded<Identifier, ls>, FSharpOption<FieldFilterExpressionExtra>, ls> {
        internal ex() {
        }
        public override ls Invoke(b ctx, Folded<Identifier, ls> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt) => throw new Exception("todo");
        internal static readonly ex<b> pq = new ex<b>();
    }

    [Serializable]
    internal sealed class ey<b> : FSharpFunc<b, Folded<Identifier, ls>, Folded<Identifier, ls>, ls> {
        internal ey() {
        }
        public override ls Invoke(b ctx, Folded<Identifier, ls> diacc, Folded<Identifier, ls> fieldacc) => throw new Exception("todo");
        internal static readonly ey<b> pr = new ey<b>();
    }

    /// <summary>
    /// The calculation method and the negation flag arrive unfolded. Only the destination name and
    /// the conditions are folded markup.
    /// </summary>
    [Serializable]
    internal sealed class ez<b> : FSharpFunc<b, CalcMethod, bool, Folded<QualifiedName, ls>, Folded<FSharpList<Condition>, ls>, ls> {
        internal ez() {
        }
        public override ls Invoke(b ctx, CalcMethod cm, bool neg, Folded<QualifiedName, ls> destinationacc, Folded<FSharpList<Condition>, ls> conditionsacc) => throw new Exception("todo");
        internal static readonly ez<b> pt = new ez<b>();
    }

    [Serializable]
    internal sealed partial class fa<b> : FSharpFunc<b, Folded<OrderByExpression, ls>, Folded<FSharpList<OrderByExpression>, ls>, ls> {
        internal fa() {
        }
    }
}
