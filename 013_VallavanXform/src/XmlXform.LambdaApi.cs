/*
 * Turns a parsed syntax tree into generic markup nodes by giving Folder.Fold one lambda per node
 * kind, each building an element from its children's already-folded markup. Source positions
 * become Position elements through one F# function value. The Append extension overloads yield
 * fixed child nodes followed by one such element per position. The Children overloads gather three
 * to five nodes into a sequence.
 */
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Folder;
using Vallavan.Syntax;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Vallavan.Xform
{
    public static partial class XmlXform
    {
        /// <summary>
        /// Each Children overload is a lazy iterator: nothing is yielded until the sequence is
        /// enumerated, and nodes come out in argument order.
        /// </summary>
        internal static IEnumerable<Markup.Node> Children(Markup.Node child1, Markup.Node child2, Markup.Node child3)
        {
            yield return child1;
            yield return child2;
            yield return child3;
        }

        internal static IEnumerable<Markup.Node> Children(Markup.Node child1, Markup.Node child2, Markup.Node child3, Markup.Node child4)
        {
            yield return child1;
            yield return child2;
            yield return child3;
            yield return child4;
        }

        internal static IEnumerable<Markup.Node> Children(
            Markup.Node child1, Markup.Node child2, Markup.Node child3, Markup.Node child4, Markup.Node child5
        )
        {
            yield return child1;
            yield return child2;
            yield return child3;
            yield return child4;
            yield return child5;
        }

        /// <summary>
        /// Yields the given child first, then invokes the position function once per entry of p, in
        /// array order; an empty p yields only the child. Because this is an iterator, the function
        /// runs again on every enumeration.
        /// </summary>
        internal static IEnumerable<Markup.Node> Append(this FSharpFunc<Position, Markup.Node> PositionMarkup, Markup.Node child, ImmutableArray<Position> p)
        {
            yield return child;
            foreach (var position in p)
            {
                yield return PositionMarkup.Invoke(position);
            }
        }

        internal static IEnumerable<Markup.Node> Append(
            this FSharpFunc<Position, Markup.Node> PositionMarkup,
            Markup.Node child1, Markup.Node child2, ImmutableArray<Position> p
        )
        {
            yield return child1;
            yield return child2;
            foreach (var position in p)
            {
                yield return PositionMarkup.Invoke(position);
            }
        }

        internal static IEnumerable<Markup.Node> Append(
            this FSharpFunc<Position, Markup.Node> PositionMarkup,
            Markup.Node child1, Markup.Node child2, Markup.Node child3, ImmutableArray<Position> p
        )
        {
            yield return child1;
            yield return child2;
            yield return child3;
            foreach (var position in p)
            {
                yield return PositionMarkup.Invoke(position);
            }
        }

        internal static IEnumerable<Markup.Node> Append(
            this FSharpFunc<Position, Markup.Node> PositionMarkup,
            Markup.Node child1, Markup.Node child2, Markup.Node child3, Markup.Node child4, ImmutableArray<Position> p
        )
        {
            yield return child1;
            yield return child2;
            yield return child3;
            yield return child4;
            foreach (var position in p)
            {
                yield return PositionMarkup.Invoke(position);
            }
        }

        internal static IEnumerable<Markup.Node> Append(
            this FSharpFunc<Position, Markup.Node> PositionMarkup,
            Markup.Node child1, Markup.Node child2, Markup.Node child3, Markup.Node child4, Markup.Node child5, ImmutableArray<Position> p
        )
        {
            yield return child1;
            yield return child2;
            yield return child3;
            yield return child4;
            yield return child5;
            foreach (var position in p)
            {
                yield return PositionMarkup.Invoke(position);
            }
        }

        private static Markup.Node PositionMarkup(Position p)
        {
            return Element4("Position",
                Markup.Node.NewAttribute("StopIndex", p.StopIndex.ToString()),
                Markup.Node.NewAttribute("StartIndex", p.StartIndex.ToString()),
                Markup.Node.NewAttribute("Column", p.Column.ToString()),
                Markup.Node.NewAttribute("Line", p.Line.ToString()));
        }

        public static Funcs<C, Markup.Node> Xform<C>()
        {
            // Converted once so that the same function value is passed to Fold and captured by
            // every lambda that renders positions.
            var positionMarkup = FuncConvert.FromFunc<Position, Markup.Node>(PositionMarkup);
            // Each lambda's .Result holds a child's folded markup. An empty expression becomes
            // ExpressionEmpty wrapping Markup.Node.Empty. An identifier carries a Name attribute
            // and its single position wrapped as a one-element array. A big integer stores its
            // ToString text as Value. The last case returns the inner expression's markup
            // unchanged, so its positions p add no element.
            return Folder.Fold(
                positionMarkup,
                ctx => Markup.Node.NewElement("ExpressionEmpty", Markup.Node.Empty),
                (ctx, id1acc, id2acc) => Element2("IdentifierSequence", id1acc.Result, id2acc.Result),
                (ctx, e1acc, e2acc, p) => PositionedElement2(positionMarkup, "ExpressionSequence", e1acc.Result, e2acc.Result, p),
                (ctx, id) => PositionedElement1(positionMarkup, "Id", Markup.Node.NewAttribute("Name", id.Name), ImmutableArray.Create(id.Position)),
                (ctx, id1acc, id2acc) => Element2("QualifiedName", id1acc.Result, id2acc.Result),
                (ctx, n, p) => PositionedElement1(positionMarkup, "BigInt", Markup.Node.NewAttribute("Value", n.ToString()), p),
                (ctx, e, p) => e.Result
            );
        }
    }
}
