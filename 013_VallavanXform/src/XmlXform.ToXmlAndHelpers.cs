/*
 * Turns a parsed AL object into an ls tree by running Folder.Fold with a set of combiners. Each
 * combiner is a curried F# function that receives the context, the already folded results of child
 * nodes (read through Result) and, for most node kinds, the node's positions as P, and returns the
 * ls for that node. Combiners that hold no state are shared through a static Instance, while the
 * rest capture a PositionMarkup renderer so that positioned elements can add position markup. The
 * generic builders further down make whole families of slots from just an element name. Fun6,
 * Fun7, the WithPositions adapters and TableMarkup bend C# lambdas into the exact curried shapes
 * the fold expects.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Collections.Generic;
using P = System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>;
using Members = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
    Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration,
    System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using Markup;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Xform;

public static partial class XmlXform
{
    /// <summary>
    /// The markup of one AL object: ObjectMarkupCombiners folded over the object by 004's walker,
    /// with no context (unit) and every statement and expression visited.
    /// </summary>
    public static ls toXml(NavObject navObject) =>
        Vallavan.Folder.Folder.Fold(navObject, (Unit)null, ContextBuilder.IdentityContextBuilder<Unit>(),
            RecursionControl.FullyRecursive<Unit>(), ls.Empty, ObjectMarkupCombiners<Unit>());

    /// <summary>A positioned element whose only child is its position markup.</summary>
    internal static ls PositionOnlyElement(FSharpFunc<Position, ls> PositionMarkup, string name, ImmutableArray<Position> p) =>
        ls.NewElement(name, PositionMarkup.Invoke(p.FirstOrDefault()));

    /// <summary>A type written as a "Type" element naming its kind (the union case), e.g. &lt;Type Name="TypeCode"/&gt;.</summary>
    internal static ls TypeKindMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup, TContext ctx, TypeDefinition td) =>
        ls.NewElement("Type", ls.NewAttribute("Name", td == null ? "" : td.GetType() == typeof(TypeDefinition) ? $"Tag{td.Tag}" : td.GetType().Name));

    /// <summary>Position element: StopIndex, StartIndex, Column and Line attributes.</summary>
    internal sealed class PositionElementMarkup : FSharpFunc<Position, ls>
    {
        /// <summary>
        /// The class has no fields, so this one shared object can serve wherever a
        /// FSharpFunc&lt;Position, ls&gt; position renderer is needed.
        /// </summary>
        internal static readonly PositionElementMarkup Instance = new PositionElementMarkup();

        public override ls Invoke(Position p) =>
            Element4("Position",
                ls.NewAttribute("StopIndex", p.StopIndex.ToString()),
                ls.NewAttribute("StartIndex", p.StartIndex.ToString()),
                ls.NewAttribute("Column", p.Column.ToString()),
                ls.NewAttribute("Line", p.Line.ToString()));
    }

    internal sealed partial class PropertyPermissionMarkup<TContext>
    {
        /// <summary>
        /// When there is no Reference, the second slot gets ls.Empty instead of a Reference
        /// attribute. Permissions is written as the string it holds, and the positions p are passed
        /// to PositionedElement3 together with the three slots.
        /// </summary>
        public override ls Invoke(TContext ctx, Property prop, PermissionInfo pi, ImmutableArray<Position> p) =>
            PositionedElement3(PositionMarkup, "Permission",
                ls.NewAttribute("Object", pi.Identifier.Name),
                pi.Reference == null ? ls.Empty : ls.NewAttribute("Reference", pi.Reference.Value.Format),
                ls.NewAttribute("Permissions", pi.Permissions), p);
    }

    internal sealed partial class OrderByExpressionListMarkup<TContext>
    {
        /// <summary>
        /// The combiner keeps no state, so one object per context type is enough for every fold.
        /// </summary>
        internal static readonly OrderByExpressionListMarkup<TContext> Instance = new OrderByExpressionListMarkup<TContext>();

        /// <summary>
        /// The result for the first ordering expression comes before the result for the remaining
        /// list, both inside one OrderByExpressionList element.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<OrderByExpression, ls> obacc, Folded<FSharpList<OrderByExpression>, ls> obsacc) =>
            Element2("OrderByExpressionList", obacc.Result, obsacc.Result);
    }

    internal sealed partial class ReportColumnMarkup<TContext>
    {
        /// <summary>
        /// This class has no state of its own, so a single shared instance per context type is
        /// used.
        /// </summary>
        internal static readonly ReportColumnMarkup<TContext> Instance = new ReportColumnMarkup<TContext>();

        /// <summary>
        /// Returns a function instead of an ls. The fold first supplies the context, name, folded
        /// expression, folded properties and single position, and passes the positions array later.
        /// The ReportColumn element, made of the name attribute, the expression result and the
        /// property result, is built only at that later call.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, ls> Invoke(TContext ctx, Identifier id, Folded<Expression, ls> eacc, Folded<Property, ls> pacc, Position pos) =>
            FuncConvert.FromFunc((ImmutableArray<Position> p) =>
                Element3("ReportColumn", ls.NewAttribute("Name", id.Name), eacc.Result, pacc.Result));
    }

    internal sealed partial class FieldGroupFolder<TContext>
    {
        /// <summary>
        /// Position renderer that FieldGroupMarkup reads through its Parent, so every field group
        /// built from this folder renders positions with the same function.
        /// </summary>
        public FSharpFunc<Position, ls> PositionMarkup;

        internal FieldGroupFolder(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }
    }

    internal sealed partial class FieldGroupMarkup<TContext>
    {
        /// <summary>
        /// Runs last, once the positions arrive. The name, folded field list and folded properties
        /// were captured earlier, and the renderer comes from the owning folder.
        /// </summary>
        public override ls Invoke(ImmutableArray<Position> p) =>
            PositionedElement3(Parent.PositionMarkup, "FieldGroup",
                ls.NewAttribute("Name", id.Name), fieldsacc.Result, pacc.Result, p);
    }

    internal sealed partial class DotNetTypeDeclarationSequenceFolder<TContext>
    {
        internal static readonly DotNetTypeDeclarationSequenceFolder<TContext> Instance = new DotNetTypeDeclarationSequenceFolder<TContext>();

        /// <summary>
        /// Places the folded first declaration before the folded second one inside a single
        /// sequence element.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<DotNetTypeDeclaration, ls> d1acc, Folded<DotNetTypeDeclaration, ls> d2acc) =>
            Element2("DotNetTypeDeclarationSequence", d1acc.Result, d2acc.Result);
    }

    // ---- expression closures (the first six slots of ExpCombiners, built by ExpMarkupCombinersFunc)

    internal sealed class ExpressionEmptyMarkup<TContext> : FSharpFunc<TContext, ls>
    {
        /// <summary>
        /// Without state, one shared instance per context type serves all folds.
        /// </summary>
        internal static readonly ExpressionEmptyMarkup<TContext> Instance = new ExpressionEmptyMarkup<TContext>();

        /// <summary>
        /// The empty expression carries no data, so the element has no children and no position.
        /// </summary>
        public override ls Invoke(TContext ctx) => ls.NewElement("ExpressionEmpty", ls.Empty);
    }

    /// <summary>
    /// Based on OptimizedClosures, so the fold can hand over context, head and tail in one
    /// InvokeFast call instead of applying three curried arguments one at a time.
    /// </summary>
    internal sealed class IdentifierSequenceMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, ls>, Folded<FSharpList<Identifier>, ls>, ls>
    {
        internal static readonly IdentifierSequenceMarkup<TContext> Instance = new IdentifierSequenceMarkup<TContext>();

        /// <summary>
        /// The head identifier's markup comes first, then the markup of the rest of the sequence.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Identifier, ls> idacc, Folded<FSharpList<Identifier>, ls> idsacc) =>
            Element2("IdentifierSequence", idacc.Result, idsacc.Result);
    }

    /// <summary>
    /// Takes the position renderer through its primary constructor. Because of that it is created
    /// per renderer instead of being a shared singleton like the position-free combiners.
    /// </summary>
    internal sealed class ExpressionSequenceMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) : OptimizedClosures.FSharpFunc<TContext, Folded<Expression, ls>, Folded<Expression, ls>, P, ls>
    {
        /// <summary>
        /// Both folded operands are passed in order, together with the positions, to
        /// PositionedElement2.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Expression, ls> e1acc, Folded<Expression, ls> e2acc, P p) =>
            PositionedElement2(PositionMarkup, "ExpressionSequence", e1acc.Result, e2acc.Result, p);
    }

    internal sealed class IdentifierMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) : OptimizedClosures.FSharpFunc<TContext, Identifier, ls>
    {
        /// <summary>
        /// An identifier holds a single Position, so it is wrapped in a one-element array. This
        /// lets it use the same positioned builder as the slots that receive P from the fold.
        /// </summary>
        public override ls Invoke(TContext ctx, Identifier id) =>
            PositionedElement1(PositionMarkup, "Id", ls.NewAttribute("Name", id.Name), ImmutableArray.Create(id.Position));
    }

    internal sealed class QualifiedNameMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, ls>, Folded<QualifiedName, ls>, ls>
    {
        internal static readonly QualifiedNameMarkup<TContext> Instance = new QualifiedNameMarkup<TContext>();

        /// <summary>
        /// Joins the first identifier's markup with the folded markup of the rest of the qualified
        /// name.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Identifier, ls> idacc, Folded<QualifiedName, ls> qnacc) =>
            Element2("QualifiedName", idacc.Result, qnacc.Result);
    }

    internal sealed class BigIntMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) : OptimizedClosures.FSharpFunc<TContext, string, P, ls>
    {
        /// <summary>
        /// The number arrives as text and is written without parsing, so a value of any size keeps
        /// all its digits in the Value attribute.
        /// </summary>
        public override ls Invoke(TContext ctx, string n, P p) =>
            PositionedElement1(PositionMarkup, "BigInt", ls.NewAttribute("Value", n), p);
    }

    internal sealed partial class BracketedExpMarkup<TContext>
    {
        /// <summary>
        /// Position renderer, set once by the constructor and used when the bracketed expression's
        /// element is built.
        /// </summary>
        public FSharpFunc<Position, ls> PositionMarkup;

        internal BracketedExpMarkup(FSharpFunc<Position, ls> PositionMarkup)
        {
            this.PositionMarkup = PositionMarkup;
        }
    }

    // ---- small builders shared by many slots

    static ls Optional<T>(FSharpOption<Folded<T, ls>> acc) => acc == null ? ls.Empty : acc.Value.Result;

    /// <summary>
    /// Every Name attribute built from an Identifier goes through here, so the text is id.Name
    /// exactly as it is.
    /// </summary>
    static ls NameAttribute(Identifier id) => ls.NewAttribute("Name", id.Name);

    /// <summary>
    /// Writes an object reference under the given attribute name, such as Extends or Table, using
    /// its ObjectReferenceExtensions.ToFriendlyString text.
    /// </summary>
    static ls ReferenceAttribute(string name, ObjectReference oref) => ls.NewAttribute(name, ObjectReferenceExtensions.ToFriendlyString(oref));

    /// <summary>
    /// Wraps any number of children as one sequence inside the named element. Below it is used for
    /// bodies of five and six parts, beyond what the fixed ElementN builders take.
    /// </summary>
    static ls Elements(string name, params ls[] children) => ls.NewElement(name, ls.NewSequence(children));

    /// <summary>
    /// FuncConvert.FromFunc accepts at most five arguments, so the first five are curried by one
    /// FromFunc and the sixth by a second, inner FromFunc. f runs only after all six have arrived,
    /// and the nesting matches the declared return type exactly.
    /// </summary>
    static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, FSharpFunc<T6, R>>>>>> Fun6<T1, T2, T3, T4, T5, T6, R>(Func<T1, T2, T3, T4, T5, T6, R> f) =>
        FuncConvert.FromFunc((T1 a, T2 b, T3 c, T4 d, T5 e) => FuncConvert.FromFunc((T6 g) => f(a, b, c, d, e, g)));

    /// <summary>
    /// Splits the arguments the same way as Fun6: five go through the first FromFunc, then T6 and
    /// T7 go through a two-argument FromFunc. f(a, b, c, d, e, g, h) runs once the seventh argument
    /// is applied.
    /// </summary>
    static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, FSharpFunc<T5, FSharpFunc<T6, FSharpFunc<T7, R>>>>>>> Fun7<T1, T2, T3, T4, T5, T6, T7, R>(Func<T1, T2, T3, T4, T5, T6, T7, R> f) =>
        FuncConvert.FromFunc((T1 a, T2 b, T3 c, T4 d, T5 e) => FuncConvert.FromFunc((T6 g, T7 h) => f(a, b, c, d, e, g, h)));

    /// <summary>Gives a combiner of the older shape (no positions) the trailing positions argument the fold passes now.</summary>
    static FSharpFunc<TContext, FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, FSharpFunc<P, ls>>>>> WithPositions<TContext, A, B, C>(FSharpFunc<TContext, FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, ls>>>> f) =>
        FuncConvert.FromFunc((TContext ctx, A a, B b, C cc, P p) => FSharpFunc<TContext, A>.InvokeFast(f, ctx, a, b, cc));

    /// <summary>
    /// Four-value form of the adapter. Context, four values and the positions make six parameters,
    /// so it is built with Fun6. f receives the context and the four values, but not p.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, FSharpFunc<D, FSharpFunc<P, ls>>>>>> WithPositions<TContext, A, B, C, D>(FSharpFunc<TContext, FSharpFunc<A, FSharpFunc<B, FSharpFunc<C, FSharpFunc<D, ls>>>>> f) =>
        Fun6((TContext ctx, A a, B b, C cc, D d, P p) => FSharpFunc<TContext, A>.InvokeFast(f, ctx, a, b, cc, d));

    /// <summary>
    /// The element name is captured when the slot is built, and every call returns that element
    /// with no children.
    /// </summary>
    static FSharpFunc<TContext, ls> EmptyMarkup<TContext>(string name) =>
        FuncConvert.FromFunc((TContext ctx) => ls.NewElement(name, ls.Empty));

    /// <summary>
    /// Wraps one folded child in the named element; no positions are taken.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<A, ls>, ls>> WrapMarkup<TContext, A>(string name) =>
        FuncConvert.FromFunc((TContext ctx, Folded<A, ls> acc) => ls.NewElement(name, acc.Result));

    /// <summary>
    /// Places two folded children in order inside the named element, with no positions.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<A, ls>, FSharpFunc<Folded<B, ls>, ls>>> PairMarkup<TContext, A, B>(string name) =>
        FuncConvert.FromFunc((TContext ctx, Folded<A, ls> aacc, Folded<B, ls> bacc) => Element2(name, aacc.Result, bacc.Result));

    /// <summary>
    /// Works like WrapMarkup, but also takes the positions and passes them, along with the child,
    /// to PositionedElement1.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<A, ls>, FSharpFunc<P, ls>>> PositionedMarkup<TContext, A>(FSharpFunc<Position, ls> PositionMarkup, string name) =>
        FuncConvert.FromFunc((TContext ctx, Folded<A, ls> acc, P p) => PositionedElement1(PositionMarkup, name, acc.Result, p));

    /// <summary>
    /// Positioned form of PairMarkup: both folded children and p go to PositionedElement2.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<A, ls>, FSharpFunc<Folded<B, ls>, FSharpFunc<P, ls>>>> PositionedPairMarkup<TContext, A, B>(FSharpFunc<Position, ls> PositionMarkup, string name) =>
        FuncConvert.FromFunc((TContext ctx, Folded<A, ls> aacc, Folded<B, ls> bacc, P p) => PositionedElement2(PositionMarkup, name, aacc.Result, bacc.Result, p));

    /// <summary>
    /// Writes the Name attribute from the identifier first, then the folded properties.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, ls>>> NamedMarkup<TContext>(string name) =>
        FuncConvert.FromFunc((TContext ctx, Identifier id, Folded<Property, ls> pacc) => Element2(name, NameAttribute(id), pacc.Result));

    /// <summary>
    /// Same as NamedMarkup, with the trailing positions passed to PositionedElement2.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Folded<Property, ls>, FSharpFunc<P, ls>>>> PositionedNamedMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup, string name) =>
        FuncConvert.FromFunc((TContext ctx, Identifier id, Folded<Property, ls> pacc, P p) => PositionedElement2(PositionMarkup, name, NameAttribute(id), pacc.Result, p));

    /// <summary>An add or move change of a page or data set extension: where, relative to which anchor, what.</summary>
    static FSharpFunc<TContext, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, ls>, FSharpFunc<Folded<A, ls>, ls>>>> ChangeMarkup<TContext, A>(string name) =>
        FuncConvert.FromFunc((TContext ctx, Positioning where, Folded<Identifier, ls> anchor, Folded<A, ls> acc) =>
            Element3(name, ls.NewAttribute("Positioning", where.ToString()), anchor.Result, acc.Result));

    /// <summary>
    /// The element has the same layout as ChangeMarkup: the Positioning text, then the anchor
    /// result, then the folded change. The anchor here is an optional identifier, and the fold
    /// passes one extra trailing Identifier argument.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, ls>, FSharpFunc<Folded<A, ls>, FSharpFunc<Identifier, ls>>>>> AnchoredChangeMarkup<TContext, A>(string name) =>
        FuncConvert.FromFunc((TContext ctx, Positioning where, Folded<FSharpOption<Identifier>, ls> anchor, Folded<A, ls> acc, Identifier keyword) =>
            Element3(name, ls.NewAttribute("Positioning", where.ToString()), anchor.Result, acc.Result));

    /// <summary>
    /// Builds an object known only by name: kind becomes the element name, name becomes the Name
    /// attribute, and the folded properties follow.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<string, FSharpFunc<Folded<Property, ls>, FSharpFunc<P, ls>>>> NamedObjectMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup, string kind) =>
        FuncConvert.FromFunc((TContext ctx, string name, Folded<Property, ls> pacc, P p) =>
            PositionedElement2(PositionMarkup, kind, ls.NewAttribute("Name", name), pacc.Result, p));

    /// <summary>
    /// Id goes through int.ToString. For example, id 50100 and name Sales Ext give Id="50100" and
    /// Name="Sales Ext", followed by the folded body.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<B, ls>, FSharpFunc<P, ls>>>>> ObjectMarkup<TContext, B>(FSharpFunc<Position, ls> PositionMarkup, string kind) =>
        FuncConvert.FromFunc((TContext ctx, int id, string name, Folded<B, ls> bacc, P p) =>
            PositionedElement3(PositionMarkup, kind, ls.NewAttribute("Id", id.ToString()), ls.NewAttribute("Name", name), bacc.Result, p));

    /// <summary>
    /// Six parameters require Fun6. An Extends attribute, taken from the extended object's
    /// reference, is added after Id and Name.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<B, ls>, FSharpFunc<P, ls>>>>>> ExtensionMarkup<TContext, B>(FSharpFunc<Position, ls> PositionMarkup, string kind) =>
        Fun6((TContext ctx, int id, string name, ObjectReference oref, Folded<B, ls> bacc, P p) =>
            PositionedElement4(PositionMarkup, kind, ls.NewAttribute("Id", id.ToString()), ls.NewAttribute("Name", name), ReferenceAttribute("Extends", oref), bacc.Result, p));

    // ---- slots of one kind only

    static FSharpFunc<TContext, FSharpFunc<TypeDefinition, FSharpFunc<Folded<FSharpList<FSharpOption<Identifier>>, ls>, FSharpFunc<P, ls>>>> OptionTypeMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, TypeDefinition td, Folded<FSharpList<FSharpOption<Identifier>>, ls> vacc, P p) =>
            PositionedElement1(PositionMarkup, "OptionType", vacc.Result, p));

    /// <summary>
    /// Option values are not folded, so the Name comes straight from ov.Item through
    /// OptionalIdentifierText, and no position is attached.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<OptionValue, ls>> OptionValueMarkup<TContext>() =>
        FuncConvert.FromFunc((TContext ctx, OptionValue ov) => ls.NewElement("OptionValue", ls.NewAttribute("Name", OptionalIdentifierText(ov.Item))));

    /// <summary>
    /// The Name attribute comes from the property keyword identifier k, followed by the folded list
    /// of option values.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<FSharpOption<Identifier>>, ls>, FSharpFunc<P, ls>>>>> OptionValuesPropertyMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, Property prop, Identifier k, Folded<FSharpList<FSharpOption<Identifier>>, ls> vacc, P p) =>
            PositionedElement2(PositionMarkup, "OptionValuesProperty", NameAttribute(k), vacc.Result, p));

    /// <summary>
    /// Seven parameters require Fun7. Layout and actions may be absent: Optional turns a None,
    /// which F# represents as null, into ls.Empty. PositionedElement4 therefore always gets four
    /// child values, for example ls.Empty when a request page has no actions.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<Property, ls>, FSharpFunc<FSharpOption<Folded<L, ls>>, FSharpFunc<FSharpOption<Folded<A, ls>>, FSharpFunc<Folded<Members, ls>, FSharpFunc<Identifier, FSharpFunc<P, ls>>>>>>> RequestPageMarkup<TContext, L, A>(FSharpFunc<Position, ls> PositionMarkup, string name) =>
        Fun7((TContext ctx, Folded<Property, ls> pacc, FSharpOption<Folded<L, ls>> layout, FSharpOption<Folded<A, ls>> actions, Folded<Members, ls> macc, Identifier keyword, P p) =>
            PositionedElement4(PositionMarkup, name, pacc.Result, Optional(layout), Optional(actions), macc.Result, p));

    /// <summary>
    /// Puts the properties, four optional sections and the members into one Elements sequence, with
    /// each absent section contributing ls.Empty in its place.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<Property, ls>, FSharpFunc<FSharpOption<Folded<L, ls>>, FSharpFunc<FSharpOption<Folded<A, ls>>, FSharpFunc<FSharpOption<Folded<V, ls>>, FSharpFunc<FSharpOption<Folded<AV, ls>>, FSharpFunc<Folded<Members, ls>, ls>>>>>>> PageBodyMarkup<TContext, L, A, V, AV>(string name) =>
        Fun7((TContext ctx, Folded<Property, ls> pacc, FSharpOption<Folded<L, ls>> layout, FSharpOption<Folded<A, ls>> actions, FSharpOption<Folded<V, ls>> views, FSharpOption<Folded<AV, ls>> analysisViews, Folded<Members, ls> macc) =>
            Elements(name, pacc.Result, Optional(layout), Optional(actions), Optional(views), Optional(analysisViews), macc.Result));

    /// <summary>
    /// Same layout as PageBodyMarkup but without members. The context plus five parts make six
    /// parameters, hence Fun6.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Folded<Property, ls>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, ls>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, ls>>, FSharpFunc<FSharpOption<Folded<PageExtensionViews, ls>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, ls>>, ls>>>>>> PageCustomizationBodyMarkup<TContext>() =>
        Fun6((TContext ctx, Folded<Property, ls> pacc, FSharpOption<Folded<PageExtensionLayout, ls>> layout, FSharpOption<Folded<PageExtensionActions, ls>> actions, FSharpOption<Folded<PageExtensionViews, ls>> views, FSharpOption<Folded<PageExtensionAnalysisViews, ls>> analysisViews) =>
            Elements("PageCustomizationBody", pacc.Result, Optional(layout), Optional(actions), Optional(views), Optional(analysisViews)));

    /// <summary>
    /// Writes Name plus an Extends reference, for extension objects that have no numeric Id.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<B, ls>, FSharpFunc<P, ls>>>>> NamedExtensionMarkup<TContext, B>(FSharpFunc<Position, ls> PositionMarkup, string kind) =>
        FuncConvert.FromFunc((TContext ctx, string name, ObjectReference oref, Folded<B, ls> bacc, P p) =>
            PositionedElement3(PositionMarkup, kind, ls.NewAttribute("Name", name), ReferenceAttribute("Extends", oref), bacc.Result, p));

    /// <summary>Codeunit: Id and Name attributes, the implemented interfaces (if any) in Implements, and the folded body.</summary>
    static FSharpFunc<TContext, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<B, ls>, FSharpFunc<P, ls>>>>>> ImplementingObjectMarkup<TContext, B>(FSharpFunc<Position, ls> PositionMarkup, string kind) =>
        Fun6((TContext ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<B, ls> bacc, P p) =>
            PositionedElement4(PositionMarkup, kind, ls.NewAttribute("Id", id.ToString()), ls.NewAttribute("Name", name),
                interfaces.IsEmpty ? ls.Empty : ls.NewAttribute("Implements", string.Join(", ", System.Linq.Enumerable.Select(interfaces, ObjectReferenceExtensions.ToFriendlyString))), bacc.Result, p));

    /// <summary>
    /// Builds an Interface element from the Name attribute, the folded body and the positions.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<B, ls>, FSharpFunc<P, ls>>>>> InterfaceMarkup<TContext, B>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, string name, FSharpList<ObjectReference> extends, Folded<B, ls> bacc, P p) =>
            PositionedElement2(PositionMarkup, "Interface", ls.NewAttribute("Name", name), bacc.Result, p));

    /// <summary>
    /// Generic name-and-body element, with kind used as the element name.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<string, FSharpFunc<Folded<B, ls>, FSharpFunc<P, ls>>>> NamedBodyMarkup<TContext, B>(FSharpFunc<Position, ls> PositionMarkup, string kind) =>
        FuncConvert.FromFunc((TContext ctx, string name, Folded<B, ls> bacc, P p) =>
            PositionedElement2(PositionMarkup, kind, ls.NewAttribute("Name", name), bacc.Result, p));

    /// <summary>The table combiner TableDeclarationMarkup predates the system-field argument; the system fields are left out of the markup.</summary>
    static FSharpFunc<TContext, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<T, ls>, FSharpFunc<Folded<FSharpList<SystemField>, ls>, FSharpFunc<P, ls>>>>>> TableMarkup<TContext, T>(FSharpFunc<TContext, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<T, ls>, FSharpFunc<P, ls>>>>> table) =>
        Fun6((TContext ctx, int id, string name, Folded<T, ls> tbacc, Folded<FSharpList<SystemField>, ls> sfacc, P p) =>
            FSharpFunc<TContext, int>.InvokeFast(table, ctx, id, name, tbacc, p));

    /// <summary>
    /// Enabled is spelled as lowercase true or false, whereas bool.ToString would give True or
    /// False. The children come in this order: Name, Enabled, the folded key fields, then the
    /// folded properties.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, ls>, FSharpFunc<Folded<Property, ls>, FSharpFunc<P, ls>>>>>> KeyMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        Fun6((TContext ctx, bool enabled, Identifier id, Folded<FSharpList<Identifier>, ls> fieldsacc, Folded<Property, ls> pacc, P p) =>
            PositionedElement4(PositionMarkup, "Key", NameAttribute(id), ls.NewAttribute("Enabled", enabled ? "true" : "false"), fieldsacc.Result, pacc.Result, p));

    /// <summary>
    /// The field tuple holds the number, name and type: Item1 becomes Id, Item2 becomes Name, and
    /// the type is written from its folded result tdacc instead of from Item3.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Tuple<int, Identifier, TypeDefinition>, FSharpFunc<Folded<TypeDefinition, ls>, FSharpFunc<Folded<Property, ls>, FSharpFunc<P, ls>>>>> FieldMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, Tuple<int, Identifier, TypeDefinition> f, Folded<TypeDefinition, ls> tdacc, Folded<Property, ls> pacc, P p) =>
            PositionedElement4(PositionMarkup, "Field", ls.NewAttribute("Id", f.Item1.ToString()), NameAttribute(f.Item2), tdacc.Result, pacc.Result, p));

    /// <summary>
    /// System fields are not folded, so their type markup is built directly by TypeKindMarkup from
    /// sf.Item.Item2, giving a Type element named after its kind.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<SystemField, ls>> SystemFieldMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, SystemField sf) => Element2("SystemField", NameAttribute(sf.Item.Item1), TypeKindMarkup(PositionMarkup, ctx, sf.Item.Item2)));

    /// <summary>
    /// The data item's source table is written as a Table attribute after Name, followed by the
    /// folded child elements and then the folded properties.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<ReportDataItemElement, ls>, FSharpFunc<Folded<Property, ls>, FSharpFunc<P, ls>>>>>> ReportDataItemMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        Fun6((TContext ctx, Identifier id, ObjectReference table, Folded<ReportDataItemElement, ls> eacc, Folded<Property, ls> pacc, P p) =>
            PositionedElement4(PositionMarkup, "DataItem", NameAttribute(id), ReferenceAttribute("Table", table), eacc.Result, pacc.Result, p));

    /// <summary>
    /// Builds a single-language label from Name and the label text, written as Value.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<LabelAttributes>, FSharpFunc<P, ls>>>>> ReportLabelMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, Identifier id, string text, FSharpOption<LabelAttributes> attributes, P p) =>
            PositionedElement2(PositionMarkup, "Label", NameAttribute(id), ls.NewAttribute("Value", text), p));

    /// <summary>
    /// Each translation is rendered by IdentifierEqualsStringText and the results are joined with a
    /// comma and a space. Two entries give "first, second", and an empty list gives Value="".
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<P, ls>>>> MultilanguageReportLabelMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        FuncConvert.FromFunc((TContext ctx, Identifier id, FSharpList<IdentifierEqualsString> texts, P p) =>
            PositionedElement2(PositionMarkup, "Label", NameAttribute(id), ls.NewAttribute("Value", string.Join(", ", texts.Select(IdentifierEqualsStringText))), p));

    /// <summary>
    /// The alias text is trimmed before it is written, so leading or trailing whitespace in what
    /// OptionalIdentifierText returns never reaches the Alias attribute.
    /// </summary>
    static FSharpFunc<TContext, FSharpFunc<Identifier, FSharpFunc<Expression, FSharpFunc<FSharpOption<Identifier>, FSharpFunc<Folded<Property, ls>, FSharpFunc<P, ls>>>>>> DotNetTypeDeclarationMarkup<TContext>(FSharpFunc<Position, ls> PositionMarkup) =>
        Fun6((TContext ctx, Identifier id, Expression typeName, FSharpOption<Identifier> alias, Folded<Property, ls> pacc, P p) =>
            PositionedElement3(PositionMarkup, "DotNetTypeDeclaration", NameAttribute(id), ls.NewAttribute("Alias", OptionalIdentifierText(alias).Trim()), pacc.Result, p));
}
