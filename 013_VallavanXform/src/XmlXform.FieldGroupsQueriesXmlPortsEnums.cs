/*
 * Turns folded syntax for field groups, queries, XML ports, enum values and .NET assembly
 * declarations into Markup.ls trees, with one F# closure class for each syntax case. Each folder's
 * Invoke gets the context and the children that are already folded, whose Result holds their
 * markup, and builds one element from them, so the markup is put together bottom-up as a fold
 * walks the tree. Some folders return a further function that takes the node's position or
 * positions and only then emits the element. Others take the positions as their last argument.
 * Stateless folders are shared through a static Instance for each context type, while folders that
 * need a position-markup function receive it in their constructor.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Xform
{
    public static partial class XmlXform
    {
        internal sealed partial class FieldGroupFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<int>, Identifier, Folder.Folded<FSharpList<Identifier>, Markup.ls>, Folder.Folded<Property, Markup.ls>, FSharpFunc<ImmutableArray<Position>, Markup.ls>>
        {
            /// <summary>
            /// Builds no markup here. It packs the context, the optional number, the group
            /// identifier, the folded field list and the properties, together with this folder and
            /// its PositionMarkup, into a FieldGroupMarkup. That object is the returned function
            /// from positions to markup.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Markup.ls> Invoke(TContext ctx, FSharpOption<int> no, Identifier id, Folder.Folded<FSharpList<Identifier>, Markup.ls> fieldsacc, Folder.Folded<Property, Markup.ls> pacc)
            {
                return new FieldGroupMarkup<TContext>(PositionMarkup, this, ctx, no, id, fieldsacc, pacc);
            }
        }

        internal sealed partial class FieldGroupMarkup<TContext> : FSharpFunc<ImmutableArray<Position>, Markup.ls>
        {
            /// <summary>
            /// Function that turns one position into markup, handed over by FieldGroupFolder when
            /// this object is created.
            /// </summary>
            public FSharpFunc<Position, Markup.ls> PositionMarkup;
            /// <summary>
            /// The folder that created this object, kept next to the captured arguments.
            /// </summary>
            public FieldGroupFolder<TContext> Parent;
            public TContext ctx;
            /// <summary>
            /// Optional group number as received from the fold; None when the syntax gave none.
            /// </summary>
            public FSharpOption<int> no;
            public Identifier id;
            /// <summary>
            /// Folded list of field identifiers: Source is the list itself and Result is its
            /// markup.
            /// </summary>
            public Folder.Folded<FSharpList<Identifier>, Markup.ls> fieldsacc;
            /// <summary>
            /// Folded properties of the group; Result holds their markup.
            /// </summary>
            public Folder.Folded<Property, Markup.ls> pacc;

            /// <summary>
            /// Only stores its arguments, so no markup is built and nothing is checked at
            /// construction.
            /// </summary>
            internal FieldGroupMarkup(FSharpFunc<Position, Markup.ls> PositionMarkup, FieldGroupFolder<TContext> parent, TContext ctx, FSharpOption<int> no, Identifier id, Folder.Folded<FSharpList<Identifier>, Markup.ls> fieldsacc, Folder.Folded<Property, Markup.ls> pacc)
            {
                this.PositionMarkup = PositionMarkup;
                Parent = parent;
                this.ctx = ctx;
                this.no = no;
                this.id = id;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }
        }

        /// <summary>
        /// Folder for a change to a field group. From the context, the folded anchor identifier,
        /// the modification, the folded field list and the folded properties, it yields a function
        /// that takes the change's positions.
        /// </summary>
        internal sealed class FieldGroupModificationFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<Identifier, Markup.ls>, FieldGroupModification, Folder.Folded<FSharpList<Identifier>, Markup.ls>, Folder.Folded<Property, Markup.ls>, FSharpFunc<ImmutableArray<Position>, Markup.ls>>
        {
            /// <summary>
            /// Turns one position into markup. It is passed both as a constructor argument and
            /// through Parent to every FieldGroupModificationMarkup this folder creates.
            /// </summary>
            public FSharpFunc<Position, Markup.ls> PositionMarkup;

            internal FieldGroupModificationFolder(FSharpFunc<Position, Markup.ls> PositionMarkup)
            {
                this.PositionMarkup = PositionMarkup;
            }

            /// <summary>
            /// Packs its arguments and this folder into a FieldGroupModificationMarkup and returns
            /// it. The markup is only produced when that object is called with positions.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Markup.ls> Invoke(TContext ctx, Folder.Folded<Identifier, Markup.ls> idacc, FieldGroupModification fgm, Folder.Folded<FSharpList<Identifier>, Markup.ls> ids, Folder.Folded<Property, Markup.ls> pacc)
            {
                return new FieldGroupModificationMarkup<TContext>(PositionMarkup, this, ctx, idacc, fgm, ids, pacc);
            }
        }

        /// <summary>
        /// Function object that holds one field-group modification until its positions are known,
        /// then emits a FieldGroup element.
        /// </summary>
        internal sealed class FieldGroupModificationMarkup<TContext> : FSharpFunc<ImmutableArray<Position>, Markup.ls>
        {
            public FSharpFunc<Position, Markup.ls> PositionMarkup;
            public FieldGroupModificationFolder<TContext> Parent;
            public TContext ctx;
            /// <summary>
            /// Folded anchor identifier: Invoke reads its Source, the original Identifier, and not
            /// its folded Result.
            /// </summary>
            public Folder.Folded<Identifier, Markup.ls> idacc;
            public FieldGroupModification fgm;
            public Folder.Folded<FSharpList<Identifier>, Markup.ls> ids;
            public Folder.Folded<Property, Markup.ls> pacc;

            internal FieldGroupModificationMarkup(FSharpFunc<Position, Markup.ls> PositionMarkup, FieldGroupModificationFolder<TContext> parent, TContext ctx, Folder.Folded<Identifier, Markup.ls> idacc, FieldGroupModification fgm, Folder.Folded<FSharpList<Identifier>, Markup.ls> ids, Folder.Folded<Property, Markup.ls> pacc)
            {
                this.PositionMarkup = PositionMarkup;
                Parent = parent;
                this.ctx = ctx;
                this.idacc = idacc;
                this.fgm = fgm;
                this.ids = ids;
                this.pacc = pacc;
            }

            /// <summary>
            /// Builds a positioned FieldGroup element from three attributes, the folded property
            /// markup and the positions p.
            /// </summary>
            public override Markup.ls Invoke(ImmutableArray<Position> p)
            {
                // Source gives the anchor Identifier itself, whose Name becomes plain attribute
                // text. For an anchor named Foo the element gets Anchor="Foo",
                // FieldGroup="AddLast" and Fields="(fields)".
                Identifier anchor = idacc.Source;
                // Parent.PositionMarkup is the same function the folder passed to this object's
                // constructor. The last two attributes are fixed strings whatever the modification
                // holds.
                return XmlXform.PositionedElement4(
                    Parent.PositionMarkup,
                    "FieldGroup",
                    Markup.ls.NewAttribute("Anchor", anchor.Name),
                    Markup.ls.NewAttribute("FieldGroup", "AddLast"),
                    Markup.ls.NewAttribute("Fields", "(fields)"),
                    pacc.Result,
                    p);
            }
        }

        /// <summary>
        /// Wraps all folded field groups of one object in a single FieldGroups element placed at
        /// the given positions.
        /// </summary>
        internal sealed class FieldGroupsFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<FieldGroup, Markup.ls>, ImmutableArray<Position>, Markup.ls>
        {
            public FSharpFunc<Position, Markup.ls> PositionMarkup;

            internal FieldGroupsFolder(FSharpFunc<Position, Markup.ls> PositionMarkup)
            {
                this.PositionMarkup = PositionMarkup;
            }

            /// <summary>
            /// fgacc.Result already holds the markup of every group, so this only nests it once.
            /// ctx is not read.
            /// </summary>
            public override Markup.ls Invoke(TContext ctx, Folder.Folded<FieldGroup, Markup.ls> fgacc, ImmutableArray<Position> p)
            {
                return XmlXform.PositionedElement1(PositionMarkup, "FieldGroups", fgacc.Result, p);
            }
        }

        /// <summary>
        /// Same shape as FieldGroupsFolder, but it puts an Elements element around the folded query
        /// elements.
        /// </summary>
        internal sealed class QueryElementsFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<QueryElement, Markup.ls>, ImmutableArray<Position>, Markup.ls>
        {
            public FSharpFunc<Position, Markup.ls> PositionMarkup;

            internal QueryElementsFolder(FSharpFunc<Position, Markup.ls> PositionMarkup)
            {
                this.PositionMarkup = PositionMarkup;
            }

            /// <summary>
            /// Nests eacc.Result once and adds the positions p through the function given to the
            /// constructor. ctx is not read.
            /// </summary>
            public override Markup.ls Invoke(TContext ctx, Folder.Folded<QueryElement, Markup.ls> eacc, ImmutableArray<Position> p)
            {
                return XmlXform.PositionedElement1(PositionMarkup, "Elements", eacc.Result, p);
            }
        }

        /// <summary>
        /// Result for a query with no elements: an ElementsEmpty element with no content, so an
        /// empty list still yields a node in the tree.
        /// </summary>
        internal sealed class QueryElementsEmptyFolder<TContext> : FSharpFunc<TContext, Markup.ls>
        {
            internal QueryElementsEmptyFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx)
            {
                return Markup.ls.NewElement("ElementsEmpty", Markup.ls.Empty);
            }

            /// <summary>
            /// Holds no state, so one instance is shared for each closed TContext type. Static
            /// fields of a generic class are separate for each type argument.
            /// </summary>
            internal static readonly QueryElementsEmptyFolder<TContext> Instance = new QueryElementsEmptyFolder<TContext>();
        }

        /// <summary>
        /// Joins two folded query elements into one ElementSequence element, first argument first.
        /// A run of more than two elements therefore comes out as nested ElementSequence elements.
        /// </summary>
        internal sealed class QueryElementSequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<QueryElement, Markup.ls>, Folder.Folded<QueryElement, Markup.ls>, Markup.ls>
        {
            internal QueryElementSequenceFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx, Folder.Folded<QueryElement, Markup.ls> e1acc, Folder.Folded<QueryElement, Markup.ls> e2acc)
            {
                return XmlXform.Element2("ElementSequence", e1acc.Result, e2acc.Result);
            }

            internal static readonly QueryElementSequenceFolder<TContext> Instance = new QueryElementSequenceFolder<TContext>();
        }

        /// <summary>
        /// Turns an abstract query element into a function that awaits its positions.
        /// </summary>
        internal sealed class AbstractQueryElementFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<AbstractQueryElement, Markup.ls>, FSharpFunc<ImmutableArray<Position>, Markup.ls>>
        {
            internal AbstractQueryElementFolder()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Markup.ls> Invoke(TContext ctx, Folder.Folded<AbstractQueryElement, Markup.ls> aqeacc)
            {
                // The lambda captures aqeacc, so the inner markup is fixed now and the positions
                // come in when the returned function is called. The position markup here is always
                // PositionElementMarkup.Instance, not a function passed in.
                return FuncConvert.FromFunc((ImmutableArray<Position> p) => XmlXform.PositionedElement1(XmlXform.PositionElementMarkup.Instance, "Element", aqeacc.Result, p));
            }

            internal static readonly AbstractQueryElementFolder<TContext> Instance = new AbstractQueryElementFolder<TContext>();
        }

        /// <summary>
        /// Stateless folder for a query data item. It combines the item's name, the referenced
        /// table and the folded nested elements and properties.
        /// </summary>
        internal sealed class QueryDataItemFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folder.Folded<QueryElement, Markup.ls>, Folder.Folded<Property, Markup.ls>, Markup.ls>
        {
            internal QueryDataItemFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx, Identifier id, ObjectReference tref, Folder.Folded<QueryElement, Markup.ls> qeacc, Folder.Folded<Property, Markup.ls> pracc)
            {
                // Child order follows the arguments: the name attribute, a Table reference
                // attribute built from tref, the nested query element markup, then the property
                // markup. No position is attached.
                return XmlXform.Element4("QueryDataItem", XmlXform.NameAttribute(id), XmlXform.ReferenceAttribute("Table", tref), qeacc.Result, pracc.Result);
            }

            internal static readonly QueryDataItemFolder<TContext> Instance = new QueryDataItemFolder<TContext>();
        }

        internal sealed class QueryFilterFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Identifier, Markup.ls>, Folder.Folded<Property, Markup.ls>, Markup.ls>
        {
            internal QueryFilterFolder()
            {
            }

            /// <summary>
            /// Emits a QueryFilter element with the filter's name, the folded field markup and the
            /// folded properties, in that order.
            /// </summary>
            public override Markup.ls Invoke(TContext ctx, Identifier name, Folder.Folded<Identifier, Markup.ls> field, Folder.Folded<Property, Markup.ls> pracc)
            {
                return XmlXform.Element3("QueryFilter", XmlXform.NameAttribute(name), field.Result, pracc.Result);
            }

            internal static readonly QueryFilterFolder<TContext> Instance = new QueryFilterFolder<TContext>();
        }

        internal sealed class QueryColumnFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<FSharpOption<Identifier>, Markup.ls>, Folder.Folded<Property, Markup.ls>, Markup.ls>
        {
            internal QueryColumnFolder()
            {
            }

            /// <summary>
            /// field is optional in the syntax. Whatever markup the fold made for it, including for
            /// an absent field, goes in as given after the name attribute.
            /// </summary>
            public override Markup.ls Invoke(TContext ctx, Identifier name, Folder.Folded<FSharpOption<Identifier>, Markup.ls> field, Folder.Folded<Property, Markup.ls> pracc)
            {
                return XmlXform.Element3("QueryColumn", XmlXform.NameAttribute(name), field.Result, pracc.Result);
            }

            internal static readonly QueryColumnFolder<TContext> Instance = new QueryColumnFolder<TContext>();
        }

        /// <summary>
        /// Wraps the folded XML port nodes in one Schema element at the given positions, using the
        /// position function from the constructor.
        /// </summary>
        internal sealed class XmlPortSchemaFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<XmlPortNode, Markup.ls>, ImmutableArray<Position>, Markup.ls>
        {
            public FSharpFunc<Position, Markup.ls> PositionMarkup;

            internal XmlPortSchemaFolder(FSharpFunc<Position, Markup.ls> PositionMarkup)
            {
                this.PositionMarkup = PositionMarkup;
            }

            public override Markup.ls Invoke(TContext ctx, Folder.Folded<XmlPortNode, Markup.ls> nacc, ImmutableArray<Position> p)
            {
                return XmlXform.PositionedElement1(PositionMarkup, "Schema", nacc.Result, p);
            }
        }

        /// <summary>
        /// Emits the same ElementsEmpty name as QueryElementsEmptyFolder, so an empty node list and
        /// an empty query element list give identical markup.
        /// </summary>
        internal sealed class XmlPortNodesEmptyFolder<TContext> : FSharpFunc<TContext, Markup.ls>
        {
            internal XmlPortNodesEmptyFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx)
            {
                return Markup.ls.NewElement("ElementsEmpty", Markup.ls.Empty);
            }

            internal static readonly XmlPortNodesEmptyFolder<TContext> Instance = new XmlPortNodesEmptyFolder<TContext>();
        }

        /// <summary>
        /// Joins two folded XML port nodes into a NodeSequence element in argument order. Longer
        /// node runs nest the same way as query element sequences.
        /// </summary>
        internal sealed class XmlPortNodeSequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<XmlPortNode, Markup.ls>, Folder.Folded<XmlPortNode, Markup.ls>, Markup.ls>
        {
            internal XmlPortNodeSequenceFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx, Folder.Folded<XmlPortNode, Markup.ls> e1acc, Folder.Folded<XmlPortNode, Markup.ls> e2acc)
            {
                return XmlXform.Element2("NodeSequence", e1acc.Result, e2acc.Result);
            }

            internal static readonly XmlPortNodeSequenceFolder<TContext> Instance = new XmlPortNodeSequenceFolder<TContext>();
        }

        internal sealed class AbstractXmlPortNodeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<AbstractXmlPortNode, Markup.ls>, FSharpFunc<ImmutableArray<Position>, Markup.ls>>
        {
            internal AbstractXmlPortNodeFolder()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Markup.ls> Invoke(TContext ctx, Folder.Folded<AbstractXmlPortNode, Markup.ls> nacc)
            {
                // Like AbstractQueryElementFolder: the folded node markup is captured now and
                // wrapped in a Node element once positions are supplied, always through
                // PositionElementMarkup.Instance.
                return FuncConvert.FromFunc((ImmutableArray<Position> p) => XmlXform.PositionedElement1(XmlXform.PositionElementMarkup.Instance, "Node", nacc.Result, p));
            }

            internal static readonly AbstractXmlPortNodeFolder<TContext> Instance = new AbstractXmlPortNodeFolder<TContext>();
        }

        /// <summary>
        /// Stateless folder for an XML port table element. It has no position.
        /// </summary>
        internal sealed class XmlPortTableElementFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folder.Folded<XmlPortNode, Markup.ls>, Folder.Folded<Property, Markup.ls>, Markup.ls>
        {
            internal XmlPortTableElementFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx, Identifier name, ObjectReference table, Folder.Folded<XmlPortNode, Markup.ls> nacc, Folder.Folded<Property, Markup.ls> pacc)
            {
                // Emits the name attribute, a Table reference attribute for the referenced object,
                // then the child nodes and the properties.
                return XmlXform.Element4("TableElement", XmlXform.NameAttribute(name), XmlXform.ReferenceAttribute("Table", table), nacc.Result, pacc.Result);
            }

            internal static readonly XmlPortTableElementFolder<TContext> Instance = new XmlPortTableElementFolder<TContext>();
        }

        internal sealed class XmlPortTextElementFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<XmlPortNode, Markup.ls>, Folder.Folded<Property, Markup.ls>, Markup.ls>
        {
            internal XmlPortTextElementFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx, Identifier name, Folder.Folded<XmlPortNode, Markup.ls> nacc, Folder.Folded<Property, Markup.ls> pacc)
            {
                // A text element has no table reference: only the name attribute, the folded child
                // nodes and the properties.
                return XmlXform.Element3("TextElement", XmlXform.NameAttribute(name), nacc.Result, pacc.Result);
            }

            internal static readonly XmlPortTextElementFolder<TContext> Instance = new XmlPortTextElementFolder<TContext>();
        }

        internal sealed class XmlPortFieldElementFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Expression, Markup.ls>, Folder.Folded<XmlPortNode, Markup.ls>, Folder.Folded<Property, Markup.ls>, FSharpFunc<Position, Markup.ls>>
        {
            internal XmlPortFieldElementFolder()
            {
            }

            /// <summary>
            /// Unlike the folders that take an array of positions, this one returns a function of a
            /// single Position. ImmutableArray.Create wraps that position, so the element always
            /// carries exactly one position.
            /// </summary>
            public override FSharpFunc<Position, Markup.ls> Invoke(TContext ctx, Identifier name, Folder.Folded<Expression, Markup.ls> eacc, Folder.Folded<XmlPortNode, Markup.ls> nacc, Folder.Folded<Property, Markup.ls> pacc)
            {
                // The position is the one of the source expression.
                return FuncConvert.FromFunc((Position pos) =>
                    XmlXform.PositionedElement4(XmlXform.PositionElementMarkup.Instance, "FieldElement", XmlXform.NameAttribute(name), eacc.Result, nacc.Result, pacc.Result, ImmutableArray.Create(pos)));
            }

            internal static readonly XmlPortFieldElementFolder<TContext> Instance = new XmlPortFieldElementFolder<TContext>();
        }

        internal sealed class XmlPortTextAttributeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Property, Markup.ls>, Markup.ls>
        {
            internal XmlPortTextAttributeFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx, Identifier name, Folder.Folded<Property, Markup.ls> pacc)
            {
                // Builds a TextAttribute element from the name attribute and the properties only.
                // It has no children and no position.
                return XmlXform.Element2("TextAttribute", XmlXform.NameAttribute(name), pacc.Result);
            }

            internal static readonly XmlPortTextAttributeFolder<TContext> Instance = new XmlPortTextAttributeFolder<TContext>();
        }

        internal sealed class XmlPortFieldAttributeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Expression, Markup.ls>, Folder.Folded<Property, Markup.ls>, FSharpFunc<Position, Markup.ls>>
        {
            internal XmlPortFieldAttributeFolder()
            {
            }

            /// <summary>
            /// Like XmlPortFieldElementFolder but without child nodes. The returned function takes
            /// one Position and wraps it in a one-item array before building the FieldAttribute
            /// element.
            /// </summary>
            public override FSharpFunc<Position, Markup.ls> Invoke(TContext ctx, Identifier name, Folder.Folded<Expression, Markup.ls> eacc, Folder.Folded<Property, Markup.ls> pacc)
            {
                return FuncConvert.FromFunc((Position pos) =>
                    XmlXform.PositionedElement3(XmlXform.PositionElementMarkup.Instance, "FieldAttribute", XmlXform.NameAttribute(name), eacc.Result, pacc.Result, ImmutableArray.Create(pos)));
            }

            internal static readonly XmlPortFieldAttributeFolder<TContext> Instance = new XmlPortFieldAttributeFolder<TContext>();
        }

        internal sealed class EnumValuesEmptyFolder<TContext> : FSharpFunc<TContext, Markup.ls>
        {
            internal EnumValuesEmptyFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx)
            {
                // An empty enum value list also yields a bare ElementsEmpty element, the same as
                // empty query element and node lists.
                return Markup.ls.NewElement("ElementsEmpty", Markup.ls.Empty);
            }

            internal static readonly EnumValuesEmptyFolder<TContext> Instance = new EnumValuesEmptyFolder<TContext>();
        }

        internal sealed class EnumValueSequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<EnumValue, Markup.ls>, Folder.Folded<EnumValue, Markup.ls>, Markup.ls>
        {
            internal EnumValueSequenceFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx, Folder.Folded<EnumValue, Markup.ls> ev1acc, Folder.Folded<EnumValue, Markup.ls> ev2acc)
            {
                // Joins two folded enum values into an EnumValueSequence element in argument
                // order.
                return XmlXform.Element2("EnumValueSequence", ev1acc.Result, ev2acc.Result);
            }

            internal static readonly EnumValueSequenceFolder<TContext> Instance = new EnumValueSequenceFolder<TContext>();
        }

        internal sealed class EnumValueFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, int, Identifier, Folder.Folded<Property, Markup.ls>, FSharpFunc<ImmutableArray<Position>, Markup.ls>>
        {
            internal EnumValueFolder()
            {
            }

            /// <summary>
            /// Returns a function of positions. The integer id becomes the Id attribute as text, so
            /// id 3 gives Id="3", followed by the name attribute and the property markup.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Markup.ls> Invoke(TContext ctx, int id, Identifier name, Folder.Folded<Property, Markup.ls> pacc)
            {
                return FuncConvert.FromFunc((ImmutableArray<Position> p) =>
                    XmlXform.PositionedElement3(XmlXform.PositionElementMarkup.Instance, "EnumValue", Markup.ls.NewAttribute("Id", id.ToString()), XmlXform.NameAttribute(name), pacc.Result, p));
            }

            internal static readonly EnumValueFolder<TContext> Instance = new EnumValueFolder<TContext>();
        }

        internal sealed class DotNetAssembliesEmptyFolder<TContext> : FSharpFunc<TContext, Markup.ls>
        {
            internal DotNetAssembliesEmptyFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx)
            {
                // An empty assembly list gets its own element name, DotNetAssemblyEmpty, unlike
                // the shared ElementsEmpty used for queries, nodes and enum values.
                return Markup.ls.NewElement("DotNetAssemblyEmpty", Markup.ls.Empty);
            }

            internal static readonly DotNetAssembliesEmptyFolder<TContext> Instance = new DotNetAssembliesEmptyFolder<TContext>();
        }

        internal sealed class DotNetAssemblySequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<DotNetAssembly, Markup.ls>, Folder.Folded<DotNetAssembly, Markup.ls>, Markup.ls>
        {
            internal DotNetAssemblySequenceFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx, Folder.Folded<DotNetAssembly, Markup.ls> a1acc, Folder.Folded<DotNetAssembly, Markup.ls> a2acc)
            {
                // Joins two folded assembly declarations into a DotNetAssemblySequence element in
                // argument order.
                return XmlXform.Element2("DotNetAssemblySequence", a1acc.Result, a2acc.Result);
            }

            internal static readonly DotNetAssemblySequenceFolder<TContext> Instance = new DotNetAssemblySequenceFolder<TContext>();
        }

        internal sealed class DotNetAssemblyFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Property, Markup.ls>, Folder.Folded<DotNetTypeDeclaration, Markup.ls>, FSharpFunc<ImmutableArray<Position>, Markup.ls>>
        {
            internal DotNetAssemblyFolder()
            {
            }

            /// <summary>
            /// Returns a function of positions. Once called, it emits DotNetAssembly with the name
            /// attribute, then the property markup, then the markup of the declared types.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Markup.ls> Invoke(TContext ctx, Identifier name, Folder.Folded<Property, Markup.ls> pacc, Folder.Folded<DotNetTypeDeclaration, Markup.ls> tacc)
            {
                return FuncConvert.FromFunc((ImmutableArray<Position> p) =>
                    XmlXform.PositionedElement3(XmlXform.PositionElementMarkup.Instance, "DotNetAssembly", XmlXform.NameAttribute(name), pacc.Result, tacc.Result, p));
            }

            internal static readonly DotNetAssemblyFolder<TContext> Instance = new DotNetAssemblyFolder<TContext>();
        }

        internal sealed class DotNetTypeDeclarationsEmptyFolder<TContext> : FSharpFunc<TContext, Markup.ls>
        {
            internal DotNetTypeDeclarationsEmptyFolder()
            {
            }

            public override Markup.ls Invoke(TContext ctx)
            {
                // An empty type declaration list yields a DotNetTypeDeclarationEmpty element with
                // no content.
                return Markup.ls.NewElement("DotNetTypeDeclarationEmpty", Markup.ls.Empty);
            }

            internal static readonly DotNetTypeDeclarationsEmptyFolder<TContext> Instance = new DotNetTypeDeclarationsEmptyFolder<TContext>();
        }

        internal sealed partial class DotNetTypeDeclarationSequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<DotNetTypeDeclaration, Markup.ls>, Folder.Folded<DotNetTypeDeclaration, Markup.ls>, Markup.ls>
        {
            /// <summary>
            /// Takes and stores nothing, so every instance is stateless like the other sequence
            /// folders that combine two folded values.
            /// </summary>
            internal DotNetTypeDeclarationSequenceFolder()
            {
            }
        }
    }
}
