using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Xform
{
    public static partial class XmlXform
    {
        internal sealed partial class FieldGroupFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<int>, Identifier, Folder.Folded<FSharpList<Identifier>, Markup.Node>, Folder.Folded<Property, Markup.Node>, FSharpFunc<ImmutableArray<Position>, Markup.Node>>
        {
            /// <summary>
            /// The first five arguments are taken together, and the positions come later through
            /// the returned function, so the element's positions are attached only after its
            /// children are folded.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Markup.Node> Invoke(TContext ctx, FSharpOption<int> no, Identifier id, Folder.Folded<FSharpList<Identifier>, Markup.Node> fieldsacc, Folder.Folded<Property, Markup.Node> pacc)
            {
                // Everything is captured by value into a new closure per call. The parent is
                // passed along so the closure can reach the folder's state.
                return new FieldGroupMarkup<TContext>(PositionMarkup, this, ctx, no, id, fieldsacc, pacc);
            }
        }

        internal sealed partial class FieldGroupMarkup<TContext> : FSharpFunc<ImmutableArray<Position>, Markup.Node>
        {
            /// <summary>
            /// This is a copy of the folder's PositionMarkup taken at construction. The copy and
            /// Parent.PositionMarkup stay equal only while nobody reassigns either public field.
            /// </summary>
            public FSharpFunc<Position, Markup.Node> PositionMarkup;
            public FieldGroupFolder<TContext> Parent;
            public TContext ctx;
            public FSharpOption<int> no;
            public Identifier id;
            public Folder.Folded<FSharpList<Identifier>, Markup.Node> fieldsacc;
            public Folder.Folded<Property, Markup.Node> pacc;

            /// <summary>
            /// Only assigns fields. No argument is checked, so null references are stored as given.
            /// </summary>
            internal FieldGroupMarkup(FSharpFunc<Position, Markup.Node> PositionMarkup, FieldGroupFolder<TContext> parent, TContext ctx, FSharpOption<int> no, Identifier id, Folder.Folded<FSharpList<Identifier>, Markup.Node> fieldsacc, Folder.Folded<Property, Markup.Node> pacc)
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
        /// Deriving from OptimizedClosures lets F# callers that supply all five arguments at once
        /// reach Invoke directly, without building a chain of partially applied functions.
        /// </summary>
        internal sealed class FieldGroupModificationFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<Identifier, Markup.Node>, FieldGroupModification, Folder.Folded<FSharpList<Identifier>, Markup.Node>, Folder.Folded<Property, Markup.Node>, FSharpFunc<ImmutableArray<Position>, Markup.Node>>
        {
            public FSharpFunc<Position, Markup.Node> PositionMarkup;

            internal FieldGroupModificationFolder(FSharpFunc<Position, Markup.Node> PositionMarkup)
            {
                this.PositionMarkup = PositionMarkup;
            }

            /// <summary>
            /// Returns a function of the positions instead of a node, matching FieldGroupFolder, so
            /// both field-group shapes are finished the same way once positions are known.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, Markup.Node> Invoke(TContext ctx, Folder.Folded<Identifier, Markup.Node> idacc, FieldGroupModification fgm, Folder.Folded<FSharpList<Identifier>, Markup.Node> ids, Folder.Folded<Property, Markup.Node> pacc)
            {
                return new FieldGroupModificationMarkup<TContext>(PositionMarkup, this, ctx, idacc, fgm, ids, pacc);
            }
        }

        internal sealed class FieldGroupModificationMarkup<TContext> : FSharpFunc<ImmutableArray<Position>, Markup.Node>
        {
            public FSharpFunc<Position, Markup.Node> PositionMarkup;
            public FieldGroupModificationFolder<TContext> Parent;
            public TContext ctx;
            public Folder.Folded<Identifier, Markup.Node> idacc;
            public FieldGroupModification fgm;
            public Folder.Folded<FSharpList<Identifier>, Markup.Node> ids;
            public Folder.Folded<Property, Markup.Node> pacc;

            internal FieldGroupModificationMarkup(FSharpFunc<Position, Markup.Node> PositionMarkup, FieldGroupModificationFolder<TContext> parent, TContext ctx, Folder.Folded<Identifier, Markup.Node> idacc, FieldGroupModification fgm, Folder.Folded<FSharpList<Identifier>, Markup.Node> ids, Folder.Folded<Property, Markup.Node> pacc)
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
            /// Runs once per application. Nothing is cached, so calling it twice with the same
            /// positions builds two separate node trees.
            /// </summary>
            public override Markup.Node Invoke(ImmutableArray<Position> p)
            {
                // The anchor comes from the folded identifier's Source, which is the parsed
                // Identifier, not from its Result markup. The Name therefore goes in as raw
                // attribute text.
                Identifier anchor = idacc.Source;
                // This uses Parent.PositionMarkup, not this instance's own copy, so replacing the
                // parent's field after construction changes the output here.
                return XmlXform.PositionedElementWithAttributes(
                    Parent.PositionMarkup,
                    "FieldGroup",
                    Markup.Node.NewAttribute("Anchor", anchor.Name),
                    Markup.Node.NewAttribute("FieldGroup", "AddLast"),
                    Markup.Node.NewAttribute("Fields", "(fields)"),
                    pacc.Result,
                    p);
            }
        }

        /// <summary>
        /// Wraps the already folded field-group list in a single "FieldGroups" element. The context
        /// is accepted only to fit the folder's signature and is not read.
        /// </summary>
        internal sealed class FieldGroupsFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<FieldGroup, Markup.Node>, ImmutableArray<Position>, Markup.Node>
        {
            public FSharpFunc<Position, Markup.Node> PositionMarkup;

            internal FieldGroupsFolder(FSharpFunc<Position, Markup.Node> PositionMarkup)
            {
                this.PositionMarkup = PositionMarkup;
            }

            /// <summary>
            /// If fgacc.Result is an empty-list marker, it still gets wrapped, so the output always
            /// has one "FieldGroups" element per call.
            /// </summary>
            public override Markup.Node Invoke(TContext ctx, Folder.Folded<FieldGroup, Markup.Node> fgacc, ImmutableArray<Position> p)
            {
                return XmlXform.PositionedElement(PositionMarkup, "FieldGroups", fgacc.Result, p);
            }
        }

        /// <summary>
        /// Same shape as FieldGroupsFolder, but for a query's element list under the tag
        /// "Elements".
        /// </summary>
        internal sealed class QueryElementsFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<QueryElement, Markup.Node>, ImmutableArray<Position>, Markup.Node>
        {
            public FSharpFunc<Position, Markup.Node> PositionMarkup;

            internal QueryElementsFolder(FSharpFunc<Position, Markup.Node> PositionMarkup)
            {
                this.PositionMarkup = PositionMarkup;
            }

            public override Markup.Node Invoke(TContext ctx, Folder.Folded<QueryElement, Markup.Node> eacc, ImmutableArray<Position> p)
            {
                return XmlXform.PositionedElement(PositionMarkup, "Elements", eacc.Result, p);
            }
        }

        /// <summary>
        /// Produces the leaf for an empty query element list. Query, XmlPort node and enum value
        /// lists all use the same "ElementsEmpty" tag, so the tag alone does not tell which kind of
        /// list was empty.
        /// </summary>
        internal sealed class QueryElementsEmptyFolder<TContext> : FSharpFunc<TContext, Markup.Node>
        {
            internal QueryElementsEmptyFolder()
            {
            }

            /// <summary>
            /// The context is ignored and the result does not depend on input, so every call yields
            /// an equal node.
            /// </summary>
            public override Markup.Node Invoke(TContext ctx)
            {
                return Markup.Node.NewElement("ElementsEmpty", Markup.Node.Empty);
            }

            /// <summary>
            /// One shared instance exists per closed TContext type, because static fields of a
            /// generic class are separate for each type argument. Sharing it is sound only while
            /// the class holds no state.
            /// </summary>
            internal static readonly QueryElementsEmptyFolder<TContext> Instance = new QueryElementsEmptyFolder<TContext>();
        }

        /// <summary>
        /// Joins two folded neighbours into one binary "ElementSequence" node. A list of n elements
        /// therefore becomes n-1 nested sequence nodes, plus whatever the empty case adds at the
        /// end.
        /// </summary>
        internal sealed class QueryElementSequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<QueryElement, Markup.Node>, Folder.Folded<QueryElement, Markup.Node>, Markup.Node>
        {
            internal QueryElementSequenceFolder()
            {
            }

            /// <summary>
            /// Only the Result markups are used. The source elements behind e1acc and e2acc are not
            /// consulted.
            /// </summary>
            public override Markup.Node Invoke(TContext ctx, Folder.Folded<QueryElement, Markup.Node> e1acc, Folder.Folded<QueryElement, Markup.Node> e2acc)
            {
                // The order of the arguments is preserved: e1acc's result comes first and e2acc's
                // second. Swapping them would reverse document order in the output.
                return XmlXform.Sequence("ElementSequence", e1acc.Result, e2acc.Result);
            }

            internal static readonly QueryElementSequenceFolder<TContext> Instance = new QueryElementSequenceFolder<TContext>();
        }

        internal sealed class AbstractQueryElementFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<AbstractQueryElement, Markup.Node>, FSharpFunc<ImmutableArray<Position>, Markup.Node>>
        {
            internal AbstractQueryElementFolder()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Markup.Node> Invoke(TContext ctx, Folder.Folded<AbstractQueryElement, Markup.Node> aqeacc)
            {
                throw new Exception("todo");
            }

            internal static readonly AbstractQueryElementFolder<TContext> Instance = new AbstractQueryElementFolder<TContext>();
        }

        internal sealed class QueryDataItemFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folder.Folded<QueryElement, Markup.Node>, Folder.Folded<Property, Markup.Node>, Markup.Node>
        {
            internal QueryDataItemFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Identifier id, ObjectReference tref, Folder.Folded<QueryElement, Markup.Node> qeacc, Folder.Folded<Property, Markup.Node> pracc)
            {
                throw new Exception("todo");
            }

            internal static readonly QueryDataItemFolder<TContext> Instance = new QueryDataItemFolder<TContext>();
        }

        internal sealed class QueryFilterFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<FSharpOption<Identifier>, Markup.Node>, Folder.Folded<Property, Markup.Node>, Markup.Node>
        {
            internal QueryFilterFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Identifier name, Folder.Folded<FSharpOption<Identifier>, Markup.Node> field, Folder.Folded<Property, Markup.Node> pracc)
            {
                throw new Exception("todo");
            }

            internal static readonly QueryFilterFolder<TContext> Instance = new QueryFilterFolder<TContext>();
        }

        internal sealed class QueryColumnFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Identifier, Markup.Node>, Folder.Folded<Property, Markup.Node>, Markup.Node>
        {
            internal QueryColumnFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Identifier name, Folder.Folded<Identifier, Markup.Node> field, Folder.Folded<Property, Markup.Node> pracc)
            {
                throw new Exception("todo");
            }

            internal static readonly QueryColumnFolder<TContext> Instance = new QueryColumnFolder<TContext>();
        }

        /// <summary>
        /// Wraps the folded XmlPort node tree in one positioned "Schema" element, mirroring
        /// FieldGroupsFolder and QueryElementsFolder.
        /// </summary>
        internal sealed class XmlPortSchemaFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<XmlPortNode, Markup.Node>, ImmutableArray<Position>, Markup.Node>
        {
            public FSharpFunc<Position, Markup.Node> PositionMarkup;

            internal XmlPortSchemaFolder(FSharpFunc<Position, Markup.Node> PositionMarkup)
            {
                this.PositionMarkup = PositionMarkup;
            }

            /// <summary>
            /// The positions are supplied by the caller together with the folded nodes, so no
            /// closure is returned here, unlike the field-group folders.
            /// </summary>
            public override Markup.Node Invoke(TContext ctx, Folder.Folded<XmlPortNode, Markup.Node> nacc, ImmutableArray<Position> p)
            {
                return XmlXform.PositionedElement(PositionMarkup, "Schema", nacc.Result, p);
            }
        }

        /// <summary>
        /// This is the empty-list leaf for XmlPort nodes. It uses the same tag as the query and
        /// enum-value empty leaves.
        /// </summary>
        internal sealed class XmlPortNodesEmptyFolder<TContext> : FSharpFunc<TContext, Markup.Node>
        {
            internal XmlPortNodesEmptyFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx)
            {
                return Markup.Node.NewElement("ElementsEmpty", Markup.Node.Empty);
            }

            internal static readonly XmlPortNodesEmptyFolder<TContext> Instance = new XmlPortNodesEmptyFolder<TContext>();
        }

        /// <summary>
        /// Joins two folded XmlPort nodes under "NodeSequence". The left operand comes first in the
        /// output.
        /// </summary>
        internal sealed class XmlPortNodeSequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<XmlPortNode, Markup.Node>, Folder.Folded<XmlPortNode, Markup.Node>, Markup.Node>
        {
            internal XmlPortNodeSequenceFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Folder.Folded<XmlPortNode, Markup.Node> e1acc, Folder.Folded<XmlPortNode, Markup.Node> e2acc)
            {
                return XmlXform.Sequence("NodeSequence", e1acc.Result, e2acc.Result);
            }

            internal static readonly XmlPortNodeSequenceFolder<TContext> Instance = new XmlPortNodeSequenceFolder<TContext>();
        }

        internal sealed class AbstractXmlPortNodeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<AbstractXmlPortNode, Markup.Node>, FSharpFunc<ImmutableArray<Position>, Markup.Node>>
        {
            internal AbstractXmlPortNodeFolder()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Markup.Node> Invoke(TContext ctx, Folder.Folded<AbstractXmlPortNode, Markup.Node> nacc)
            {
                throw new Exception("todo");
            }

            internal static readonly AbstractXmlPortNodeFolder<TContext> Instance = new AbstractXmlPortNodeFolder<TContext>();
        }

        internal sealed class XmlPortTableElementFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folder.Folded<XmlPortNode, Markup.Node>, Folder.Folded<Property, Markup.Node>, Markup.Node>
        {
            internal XmlPortTableElementFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Identifier name, ObjectReference table, Folder.Folded<XmlPortNode, Markup.Node> nacc, Folder.Folded<Property, Markup.Node> pacc)
            {
                throw new Exception("todo");
            }

            internal static readonly XmlPortTableElementFolder<TContext> Instance = new XmlPortTableElementFolder<TContext>();
        }

        internal sealed class XmlPortTextElementFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<XmlPortNode, Markup.Node>, Folder.Folded<Property, Markup.Node>, Markup.Node>
        {
            internal XmlPortTextElementFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Identifier name, Folder.Folded<XmlPortNode, Markup.Node> nacc, Folder.Folded<Property, Markup.Node> pacc)
            {
                throw new Exception("todo");
            }

            internal static readonly XmlPortTextElementFolder<TContext> Instance = new XmlPortTextElementFolder<TContext>();
        }

        internal sealed class XmlPortFieldElementFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Expression, Markup.Node>, Folder.Folded<XmlPortNode, Markup.Node>, Folder.Folded<Property, Markup.Node>, FSharpFunc<Position, Markup.Node>>
        {
            internal XmlPortFieldElementFolder()
            {
            }

            public override FSharpFunc<Position, Markup.Node> Invoke(TContext ctx, Identifier name, Folder.Folded<Expression, Markup.Node> eacc, Folder.Folded<XmlPortNode, Markup.Node> nacc, Folder.Folded<Property, Markup.Node> pacc)
            {
                throw new Exception("todo");
            }

            internal static readonly XmlPortFieldElementFolder<TContext> Instance = new XmlPortFieldElementFolder<TContext>();
        }

        internal sealed class XmlPortTextAttributeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Property, Markup.Node>, Markup.Node>
        {
            internal XmlPortTextAttributeFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Identifier name, Folder.Folded<Property, Markup.Node> pacc)
            {
                throw new Exception("todo");
            }

            internal static readonly XmlPortTextAttributeFolder<TContext> Instance = new XmlPortTextAttributeFolder<TContext>();
        }

        internal sealed class XmlPortFieldAttributeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Expression, Markup.Node>, Folder.Folded<Property, Markup.Node>, FSharpFunc<Position, Markup.Node>>
        {
            internal XmlPortFieldAttributeFolder()
            {
            }

            public override FSharpFunc<Position, Markup.Node> Invoke(TContext ctx, Identifier name, Folder.Folded<Expression, Markup.Node> eacc, Folder.Folded<Property, Markup.Node> pacc)
            {
                throw new Exception("todo");
            }

            internal static readonly XmlPortFieldAttributeFolder<TContext> Instance = new XmlPortFieldAttributeFolder<TContext>();
        }

        /// <summary>
        /// This is the empty-list leaf for enum values. Its markup is identical to the other
        /// "ElementsEmpty" leaves.
        /// </summary>
        internal sealed class EnumValuesEmptyFolder<TContext> : FSharpFunc<TContext, Markup.Node>
        {
            internal EnumValuesEmptyFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx)
            {
                return Markup.Node.NewElement("ElementsEmpty", Markup.Node.Empty);
            }

            internal static readonly EnumValuesEmptyFolder<TContext> Instance = new EnumValuesEmptyFolder<TContext>();
        }

        /// <summary>
        /// Joins two folded enum values under "EnumValueSequence", keeping ev1acc before ev2acc.
        /// </summary>
        internal sealed class EnumValueSequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<EnumValue, Markup.Node>, Folder.Folded<EnumValue, Markup.Node>, Markup.Node>
        {
            internal EnumValueSequenceFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Folder.Folded<EnumValue, Markup.Node> ev1acc, Folder.Folded<EnumValue, Markup.Node> ev2acc)
            {
                return XmlXform.Sequence("EnumValueSequence", ev1acc.Result, ev2acc.Result);
            }

            internal static readonly EnumValueSequenceFolder<TContext> Instance = new EnumValueSequenceFolder<TContext>();
        }

        internal sealed class EnumValueFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, int, Identifier, Folder.Folded<Property, Markup.Node>, FSharpFunc<ImmutableArray<Position>, Markup.Node>>
        {
            internal EnumValueFolder()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Markup.Node> Invoke(TContext ctx, int id, Identifier name, Folder.Folded<Property, Markup.Node> pacc)
            {
                throw new Exception("TODO");
            }

            internal static readonly EnumValueFolder<TContext> Instance = new EnumValueFolder<TContext>();
        }

        internal sealed class DotNetAssembliesEmptyFolder<TContext> : FSharpFunc<TContext, Markup.Node>
        {
            internal DotNetAssembliesEmptyFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx)
            {
                throw new Exception("TODO");
            }

            internal static readonly DotNetAssembliesEmptyFolder<TContext> Instance = new DotNetAssembliesEmptyFolder<TContext>();
        }

        internal sealed class DotNetAssemblySequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<DotNetAssembly, Markup.Node>, Folder.Folded<DotNetAssembly, Markup.Node>, Markup.Node>
        {
            internal DotNetAssemblySequenceFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx, Folder.Folded<DotNetAssembly, Markup.Node> a1acc, Folder.Folded<DotNetAssembly, Markup.Node> a2acc)
            {
                throw new Exception("TODO");
            }

            internal static readonly DotNetAssemblySequenceFolder<TContext> Instance = new DotNetAssemblySequenceFolder<TContext>();
        }

        internal sealed class DotNetAssemblyFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folder.Folded<Property, Markup.Node>, Folder.Folded<DotNetTypeDeclaration, Markup.Node>, FSharpFunc<ImmutableArray<Position>, Markup.Node>>
        {
            internal DotNetAssemblyFolder()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Markup.Node> Invoke(TContext ctx, Identifier name, Folder.Folded<Property, Markup.Node> pacc, Folder.Folded<DotNetTypeDeclaration, Markup.Node> tacc)
            {
                throw new Exception("TODO");
            }

            internal static readonly DotNetAssemblyFolder<TContext> Instance = new DotNetAssemblyFolder<TContext>();
        }

        internal sealed class DotNetTypeDeclarationsEmptyFolder<TContext> : FSharpFunc<TContext, Markup.Node>
        {
            internal DotNetTypeDeclarationsEmptyFolder()
            {
            }

            public override Markup.Node Invoke(TContext ctx)
            {
                throw new Exception("TODO");
            }

            internal static readonly DotNetTypeDeclarationsEmptyFolder<TContext> Instance = new DotNetTypeDeclarationsEmptyFolder<TContext>();
        }

        internal sealed partial class DotNetTypeDeclarationSequenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folder.Folded<DotNetTypeDeclaration, Markup.Node>, Folder.Folded<DotNetTypeDeclaration, Markup.Node>, Markup.Node>
        {
            /// <summary>
            /// The constructor takes nothing, so any shared instance of this folder carries no
            /// per-call state.
            /// </summary>
            internal DotNetTypeDeclarationSequenceFolder()
            {
            }
        }
    }
}
