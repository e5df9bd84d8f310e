/*
 * Builds the markup element for each kind of property while a syntax tree is folded into output.
 * Each nested class is an F# function object that the fold calls for one property node. It keeps
 * the position-rendering function it was constructed with, and when invoked it passes the
 * property's name and value, plus the node's positions, to PositionedElement1 or
 * PositionedElement2. Most classes take every argument in one Invoke. The label, expression and
 * literal-or-enum-literal cases work in two steps: a folder takes the property's parts and returns
 * a second object holding them, which builds the element only when the positions array is applied.
 * Sequence, permission and expression values arrive already folded, and their Result is inserted
 * as child content.
 */
using Markup;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Linq;
using System.Collections.Immutable;
using System.Diagnostics;
namespace Vallavan.Xform {
  using Attr = ls;
  public static partial class XmlXform {

    /// <summary>
    /// Joins two folded property results into one "PropertySequence" element. Each child's Result
    /// is inserted as it is, in the order p1acc then p2acc, so swapping the arguments swaps the
    /// parts in the output. The OptimizedClosures base lets F# callers apply all four arguments in
    /// one call instead of building partial closures.
    /// </summary>
    [Serializable]
    internal sealed class PropertySequenceMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Property, ls>, Folded<Property, ls>, ImmutableArray<Position>, ls> {
        /// <summary>
        /// Turns one Position into markup. Every class here stores one of these and hands it to the
        /// positioned-element helpers, so each element is rendered together with its positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal PropertySequenceMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        /// <summary>
        /// Only the two folded results and the positions reach the output; ctx does not.
        /// </summary>
        public override ls Invoke(TContext ctx, Folded<Property, ls> p1acc, Folded<Property, ls> p2acc, ImmutableArray<Position> p) {
            return PositionedElement2(PositionMarkup, "PropertySequence", p1acc.Result, p2acc.Result, p);
        }
    }

    /// <summary>
    /// A property written without a value produces a single Name attribute, through the one-item
    /// helper PositionedElement1.
    /// </summary>
    [Serializable]
    internal sealed class PropertyNullMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal PropertyNullMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, ImmutableArray<Position> p) {
            // Only k.Name is written, so two null properties with the same name and positions give
            // equal output.
            return PositionedElement1(PositionMarkup, "PropertyNull", Attr.NewAttribute("Name", k.Name), p);
        }
    }

    /// <summary>
    /// A string property produces two attributes, Name and Value. v is passed to Attr.NewAttribute
    /// without change here.
    /// </summary>
    [Serializable]
    internal sealed class StringPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, string, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal StringPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) {
            return PositionedElement2(PositionMarkup, "StringProperty", Attr.NewAttribute("Name", k.Name), Attr.NewAttribute("Value", v), p);
        }
    }

    /// <summary>
    /// Has the same two-attribute shape as StringProperty; only the element name differs.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, string, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal EnumLiteralPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) {
            return PositionedElement2(PositionMarkup, "EnumLiteralProperty", Attr.NewAttribute("Name", k.Name), Attr.NewAttribute("Value", v), p);
        }
    }

    /// <summary>
    /// Takes a list of enum literals but writes the element name EnumLiteralProperty and the
    /// constant Value "...". An empty list and a long list therefore produce the same Value.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralsPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<string>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal EnumLiteralsPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p) {
            return PositionedElement2(PositionMarkup, "EnumLiteralProperty", Attr.NewAttribute("Name", k.Name), Attr.NewAttribute("Value", "..."), p);
        }
    }

    /// <summary>
    /// First step of a two-step function. Invoke takes the context, node, name, label text and
    /// optional label attributes, and returns a LabelPropertyMarkup that waits for the positions
    /// array. Because the F# signature returns a function, callers apply these five arguments first
    /// and the positions afterwards.
    /// </summary>
    [Serializable]
    internal sealed class LabelPropertyFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, ls>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal LabelPropertyFolder(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, ls> Invoke(TContext ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) {
            // Passes this as the owner, so the returned object reaches PositionMarkup through this
            // folder as well as through its own copy.
            return new LabelPropertyMarkup<TContext>(PositionMarkup, this, ctx, node, k, v, attributes);
        }
    }

    /// <summary>
    /// Holds everything LabelPropertyFolder captured until the positions arrive. Invoke then writes
    /// only the name and the label text, as Name and Value attributes; the captured attributes
    /// option does not appear in the element.
    /// </summary>
    [Serializable]
    internal sealed class LabelPropertyMarkup<TContext> : FSharpFunc<ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public LabelPropertyFolder<TContext> owner;
        public TContext ctx;
        public Property node;
        public Identifier k;
        public string v;
        /// <summary>
        /// Optional label attributes as received by the folder; null stands for none in
        /// FSharpOption.
        /// </summary>
        public FSharpOption<LabelAttributes> attributes;

        [DebuggerNonUserCode]
        internal LabelPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup, LabelPropertyFolder<TContext> owner, TContext ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) {
            this.PositionMarkup = PositionMarkup;
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.v = v;
            this.attributes = attributes;
        }

        /// <summary>
        /// Builds the LabelProperty element from the captured key and text plus the positions array
        /// p it is finally applied to.
        /// </summary>
        public override ls Invoke(ImmutableArray<Position> p) {
            // Reads PositionMarkup through the owner rather than from this instance's field. The
            // folder put that same function into both places at construction, so they match unless
            // one of the public fields is reassigned later.
            LabelPropertyFolder<TContext> closure = owner;
            Identifier key = k;
            string value = v;
            return PositionedElement2(closure.PositionMarkup, "LabelProperty", Attr.NewAttribute("Name", key.Name), Attr.NewAttribute("Value", value), p);
        }
    }

    /// <summary>
    /// A list of optional identifiers produces the element name StringProperty, the same as a plain
    /// string property, with a constant Value text. The entries of vs are not written.
    /// </summary>
    [Serializable]
    internal sealed class OptionIdentifiersStringPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal OptionIdentifiersStringPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, FSharpList<FSharpOption<Identifier>> vs, ImmutableArray<Position> p) {
            return PositionedElement2(PositionMarkup, "StringProperty", Attr.NewAttribute("Name", k.Name), Attr.NewAttribute("Value", "(values todo)"), p);
        }
    }

    [Serializable]
    internal sealed class MultiLanguagePropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal MultiLanguagePropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        /// <summary>
        /// string.Join over the converted entries gives an empty Value for an empty list and no
        /// separator for a single entry. Two entries become the first text, ", ", then the second.
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p) {
            // The texts follow the name, each "ENU = text", as a multi-language label writes them.
            return PositionedElement2(PositionMarkup, "MultiLanguageProperty", Attr.NewAttribute("Name", k.Name),
                Attr.NewAttribute("Value", string.Join(", ", iess.Select(IdentifierEqualsStringText))), p);
        }
    }

    /// <summary>
    /// Only the property name is recorded. The list of qualified-name pairs in v does not appear in
    /// the element.
    /// </summary>
    [Serializable]
    internal sealed class InterfaceImplementationsPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal InterfaceImplementationsPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, FSharpList<QualifiedNameEqualsQualifiedName> v, ImmutableArray<Position> p) {
            return PositionedElement1(PositionMarkup, "InterfaceImplementationsProperty", Attr.NewAttribute("Name", k.Name), p);
        }
    }

    /// <summary>
    /// An int property is written with its number as Value text.
    /// </summary>
    [Serializable]
    internal sealed class IntPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, int, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal IntPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, int v, ImmutableArray<Position> p) {
            // int.ToString() formats with the current culture. For example, 42 gives Value "42",
            // and a negative number uses that culture's negative sign.
            Attr attr2 = Attr.NewAttribute("Value", v.ToString());
            return PositionedElement2(PositionMarkup, "IntProperty", Attr.NewAttribute("Name", k.Name), attr2, p);
        }
    }

    [Serializable]
    internal sealed class BooleanPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, bool, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal BooleanPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        /// <summary>
        /// bool.ToString() returns "True" or "False" with a capital letter, so a true flag gives
        /// Value "True", not "true".
        /// </summary>
        public override ls Invoke(TContext ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p) {
            Attr attr2 = Attr.NewAttribute("Value", v.ToString());
            return PositionedElement2(PositionMarkup, "BooleanProperty", Attr.NewAttribute("Name", k.Name), attr2, p);
        }
    }

    /// <summary>
    /// A single object reference is written as a Name attribute and a Value attribute. The Value
    /// joins two texts derived from the reference.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferencePropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, ObjectReference, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal ObjectReferencePropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p) {
            FSharpFunc<Position, ls> positionMarkup = PositionMarkup;
            string xn = "ObjectReferenceProperty";
            Attr attr = Attr.NewAttribute("Name", k.Name);
            string attr2 = "Value";
            // Value is the first extension's text for the whole reference v, then one space, then
            // the second extension's text for v.Reference. v and v.Reference are both
            // dereferenced, so neither may be null here.
            Attr attr3 = Attr.NewAttribute(attr2, ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(v) + " " + ReferenceExtensions.__n1321deec6c0d7efcd062e1b3(v.Reference));
            return PositionedElement2(positionMarkup, xn, attr, attr3, p);
        }
    }

    /// <summary>
    /// A list of object references produces one Value attribute. The list order is kept, and an
    /// empty list gives an empty Value.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferencesPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal ObjectReferencesPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p) {
            // The references in order, each as its friendly string, separated by ", ".
            return PositionedElement2(PositionMarkup, "ObjectReferencesProperty", Attr.NewAttribute("Name", k.Name),
                Attr.NewAttribute("Value", string.Join(", ", System.Linq.Enumerable.Select(v, ObjectReferenceExtensions.ToFriendlyString))), p);
        }
    }

    /// <summary>
    /// Unlike the scalar properties, the second item is not an attribute but the folded permission
    /// markup. The permission fold must therefore have produced v.Result before this object is
    /// invoked.
    /// </summary>
    [Serializable]
    internal sealed class PermissionPropertyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<Permission, ls>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal PermissionPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(TContext ctx, Property node, Identifier k, Folded<Permission, ls> v, ImmutableArray<Position> p) {
            // The folded permissions follow the property name.
            return PositionedElement2(PositionMarkup, "PermissionProperty", Attr.NewAttribute("Name", k.Name), v.Result, p);
        }
    }

    /// <summary>
    /// Works like LabelPropertyFolder, but captures the folded expression eacc and its position
    /// epos. The element is produced only when the returned function is applied to the positions
    /// array.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPropertyFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<Expression, ls>, Position, FSharpFunc<ImmutableArray<Position>, ls>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal ExpressionPropertyFolder(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, ls> Invoke(TContext ctx, Property node, Identifier k, Folded<Expression, ls> eacc, Position epos) {
            // Hands this folder in as the owner; the returned object later reads PositionMarkup
            // through it.
            return new ExpressionPropertyMarkup<TContext>(PositionMarkup, this, ctx, node, k, eacc, epos);
        }
    }

    /// <summary>
    /// Stores the folder's arguments until the positions arrive. Invoke places eacc.Result, the
    /// already-built expression markup, after the Name attribute as the element's second item.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPropertyMarkup<TContext> : FSharpFunc<ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ExpressionPropertyFolder<TContext> owner;
        public TContext ctx;
        public Property node;
        public Identifier k;
        public Folded<Expression, ls> eacc;
        public Position epos;

        [DebuggerNonUserCode]
        internal ExpressionPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup, ExpressionPropertyFolder<TContext> owner, TContext ctx, Property node, Identifier k, Folded<Expression, ls> eacc, Position epos) {
            this.PositionMarkup = PositionMarkup;
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// The element's positions come from p, the array applied in the second step, not from the
        /// stored epos.
        /// </summary>
        public override ls Invoke(ImmutableArray<Position> p) {
            ExpressionPropertyFolder<TContext> closure = owner;
            Identifier key = k;
            Folded<Expression, ls> expression = eacc;
            // closure.PositionMarkup is the function the folder passed in at construction, so it
            // equals this instance's own PositionMarkup unless either field has been reassigned.
            return PositionedElement2(closure.PositionMarkup, "ExpressionProperty", Attr.NewAttribute("Name", key.Name), expression.Result, p);
        }
    }

    /// <summary>
    /// Has the same shape and arguments as ExpressionPropertyFolder; it differs only in the markup
    /// object it returns and therefore in the element name.
    /// </summary>
    [Serializable]
    internal sealed class LiteralOrEnumLiteralPropertyFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<Expression, ls>, Position, FSharpFunc<ImmutableArray<Position>, ls>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal LiteralOrEnumLiteralPropertyFolder(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, ls> Invoke(TContext ctx, Property node, Identifier k, Folded<Expression, ls> eacc, Position epos) {
            return new LiteralOrEnumLiteralPropertyMarkup<TContext>(PositionMarkup, this, ctx, node, k, eacc, epos);
        }
    }

    /// <summary>
    /// Captures the same values as ExpressionPropertyMarkup. Once the positions are applied, it
    /// writes a LiteralOrEnumLiteralProperty element with the name attribute and the folded
    /// expression.
    /// </summary>
    [Serializable]
    internal sealed class LiteralOrEnumLiteralPropertyMarkup<TContext> : FSharpFunc<ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public LiteralOrEnumLiteralPropertyFolder<TContext> owner;
        public TContext ctx;
        public Property node;
        public Identifier k;
        public Folded<Expression, ls> eacc;
        public Position epos;

        [DebuggerNonUserCode]
        internal LiteralOrEnumLiteralPropertyMarkup(FSharpFunc<Position, ls> PositionMarkup, LiteralOrEnumLiteralPropertyFolder<TContext> owner, TContext ctx, Property node, Identifier k, Folded<Expression, ls> eacc, Position epos) {
            this.PositionMarkup = PositionMarkup;
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// Builds the element from the captured key and folded expression, using the positions p
        /// from the second step.
        /// </summary>
        public override ls Invoke(ImmutableArray<Position> p) {
            LiteralOrEnumLiteralPropertyFolder<TContext> closure = owner;
            Identifier key = k;
            Folded<Expression, ls> expression = eacc;
            // Apart from the element name, the output is built exactly as in
            // ExpressionPropertyMarkup, so only the name distinguishes the two kinds of property.
            return PositionedElement2(closure.PositionMarkup, "LiteralOrEnumLiteralProperty", Attr.NewAttribute("Name", key.Name), expression.Result, p);
        }
    }
}
}
