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
    /// Fold step for a property sequence. Every class here keeps PositionMarkup so it can add
    /// source position attributes for the positions it is given.
    /// </summary>
    [Serializable]
    internal sealed class di<b> : OptimizedClosures.FSharpFunc<b, Folded<Property, ls>, Folded<Property, ls>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal di(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Folded<Property, ls> p1acc, Folded<Property, ls> p2acc, ImmutableArray<Position> p) {
            // A property sequence is two folded halves. Their results are nested in fold order,
            // first half then second, so the XML keeps the source order.
            return PositionedElement2(PositionMarkup, "PropertySequence", p1acc.Result, p2acc.Result, p);
        }
    }

    [Serializable]
    internal sealed class dj<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dj(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, ImmutableArray<Position> p) {
            // A null property has no value, so only the Name attribute is passed, through the
            // single-attribute form.
            return PositionedElement1(PositionMarkup, "PropertyNull", Attr.NewAttribute("Name", k.Name), p);
        }
    }

    [Serializable]
    internal sealed class dk<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, string, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dk(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) {
            // Name and Value go into the output as they are. Any escaping for XML is left to the
            // markup layer.
            return PositionedElement2(PositionMarkup, "StringProperty", Attr.NewAttribute("Name", k.Name), Attr.NewAttribute("Value", v), p);
        }
    }

    [Serializable]
    internal sealed class dl<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, string, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dl(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) {
            // Same shape as a string property. Only the element name tells the two kinds apart.
            return PositionedElement2(PositionMarkup, "EnumLiteralProperty", Attr.NewAttribute("Name", k.Name), Attr.NewAttribute("Value", v), p);
        }
    }

    [Serializable]
    internal sealed class dm<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, FSharpList<string>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dm(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p) {
            // This is the list form of an enum literal property. It emits the same element name as
            // the single form, and Value is the fixed text "..." whatever the list holds, even
            // when the list is empty.
            return PositionedElement2(PositionMarkup, "EnumLiteralProperty", Attr.NewAttribute("Name", k.Name), Attr.NewAttribute("Value", "..."), p);
        }
    }

    [Serializable]
    internal sealed class dn<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, ls>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dn(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, ls> Invoke(b ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) {
            // Returns a closure (dp) instead of markup because this fold step takes the positions
            // in a separate call. The captured context, node and label attributes go with it, and
            // no markup exists until that closure runs.
            return new dp<b>(PositionMarkup, this, ctx, node, k, v, attributes);
        }
    }

    [Serializable]
    internal sealed class dp<b> : FSharpFunc<ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public dn<b> owner;
        /// <summary>
        /// The context, node and attributes are captured but never read when the closure runs. Only
        /// k and v reach the output.
        /// </summary>
        public b ctx;
        public Property node;
        public Identifier k;
        public string v;
        public FSharpOption<LabelAttributes> attributes;

        [DebuggerNonUserCode]
        internal dp(FSharpFunc<Position, ls> PositionMarkup, dn<b> owner, b ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) {
            this.PositionMarkup = PositionMarkup;
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.v = v;
            this.attributes = attributes;
        }

        public override ls Invoke(ImmutableArray<Position> p) {
            dn<b> closure = owner;
            Identifier key = k;
            string value = v;
            // Reads PositionMarkup through the owner, not this instance's own copy. Both are set
            // from the same value in dn.Invoke, so either gives the same position markup as long
            // as neither field is reassigned.
            return PositionedElement2(closure.PositionMarkup, "LabelProperty", Attr.NewAttribute("Name", key.Name), Attr.NewAttribute("Value", value), p);
        }
    }

    [Serializable]
    internal sealed class dq<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dq(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, FSharpList<FSharpOption<Identifier>> vs, ImmutableArray<Position> p) {
            return PositionedElement2(PositionMarkup, "StringProperty", Attr.NewAttribute("Name", k.Name), Attr.NewAttribute("Value", "(values todo)"), p);
        }
    }

    [Serializable]
    internal sealed class dr<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dr(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p) {
            // The texts follow the name, each "ENU = text", as a multi-language label writes them.
            return PositionedElement2(PositionMarkup, "MultiLanguageProperty", Attr.NewAttribute("Name", k.Name),
                Attr.NewAttribute("Value", string.Join(", ", iess.Select(IdentifierEqualsStringText))), p);
        }
    }

    [Serializable]
    internal sealed class ds<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal ds(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, FSharpList<QualifiedNameEqualsQualifiedName> v, ImmutableArray<Position> p) {
            // Only the Name attribute is emitted. The list of qualified name pairs does not appear
            // in the output.
            return PositionedElement1(PositionMarkup, "InterfaceImplementationsProperty", Attr.NewAttribute("Name", k.Name), p);
        }
    }

    [Serializable]
    internal sealed class dt<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, int, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dt(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, int v, ImmutableArray<Position> p) {
            // int.ToString() without arguments formats with the current culture, so the sign of a
            // negative value can change from one machine to another.
            Attr attr2 = Attr.NewAttribute("Value", v.ToString());
            return PositionedElement2(PositionMarkup, "IntProperty", Attr.NewAttribute("Name", k.Name), attr2, p);
        }
    }

    [Serializable]
    internal sealed class du<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, bool, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal du(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p) {
            // bool.ToString() gives "True" or "False" with a capital letter, which is not the
            // lowercase XML boolean form.
            Attr attr2 = Attr.NewAttribute("Value", v.ToString());
            return PositionedElement2(PositionMarkup, "BooleanProperty", Attr.NewAttribute("Name", k.Name), attr2, p);
        }
    }

    [Serializable]
    internal sealed class dv<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, ObjectReference, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dv(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p) {
            FSharpFunc<Position, ls> positionMarkup = PositionMarkup;
            string xn = "ObjectReferenceProperty";
            Attr attr = Attr.NewAttribute("Name", k.Name);
            string attr2 = "Value";
            // The value joins two renderings with a single space, for example "A B": first the
            // object reference, then its inner Reference. A reader that splits the value on the
            // first space gets the two parts only if the first part has no space in it.
            Attr attr3 = Attr.NewAttribute(attr2, ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(v) + " " + ReferenceExtensions.__n1321deec6c0d7efcd062e1b3(v.Reference));
            return PositionedElement2(positionMarkup, xn, attr, attr3, p);
        }
    }

    [Serializable]
    internal sealed class dw<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dw(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p) {
            // The references in order, each as its friendly string, separated by ", ".
            return PositionedElement2(PositionMarkup, "ObjectReferencesProperty", Attr.NewAttribute("Name", k.Name),
                Attr.NewAttribute("Value", string.Join(", ", System.Linq.Enumerable.Select(v, ObjectReferenceExtensions.ToFriendlyString))), p);
        }
    }

    [Serializable]
    internal sealed class dx<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, Folded<Permission, ls>, ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dx(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        public override ls Invoke(b ctx, Property node, Identifier k, Folded<Permission, ls> v, ImmutableArray<Position> p) {
            // The folded permissions follow the property name.
            return PositionedElement2(PositionMarkup, "PermissionProperty", Attr.NewAttribute("Name", k.Name), v.Result, p);
        }
    }

    [Serializable]
    internal sealed class dy<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, Folded<Expression, ls>, Position, FSharpFunc<ImmutableArray<Position>, ls>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal dy(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, ls> Invoke(b ctx, Property node, Identifier k, Folded<Expression, ls> eacc, Position epos) {
            // As with dn, this returns a dz closure that waits for the positions. Both the folded
            // expression and its own position epos are captured, but only the folded result
            // reaches the markup.
            return new dz<b>(PositionMarkup, this, ctx, node, k, eacc, epos);
        }
    }

    [Serializable]
    internal sealed class dz<b> : FSharpFunc<ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public dy<b> owner;
        public b ctx;
        public Property node;
        public Identifier k;
        public Folded<Expression, ls> eacc;
        public Position epos;

        [DebuggerNonUserCode]
        internal dz(FSharpFunc<Position, ls> PositionMarkup, dy<b> owner, b ctx, Property node, Identifier k, Folded<Expression, ls> eacc, Position epos) {
            this.PositionMarkup = PositionMarkup;
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        public override ls Invoke(ImmutableArray<Position> p) {
            dy<b> closure = owner;
            Identifier key = k;
            Folded<Expression, ls> expression = eacc;
            // The element's second part is the already folded markup of the expression, not an
            // attribute. The expression must be folded before this runs.
            return PositionedElement2(closure.PositionMarkup, "ExpressionProperty", Attr.NewAttribute("Name", key.Name), expression.Result, p);
        }
    }

    [Serializable]
    internal sealed class ea<b> : OptimizedClosures.FSharpFunc<b, Property, Identifier, Folded<Expression, ls>, Position, FSharpFunc<ImmutableArray<Position>, ls>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;

        [DebuggerNonUserCode]
        internal ea(FSharpFunc<Position, ls> PositionMarkup) {
            this.PositionMarkup = PositionMarkup;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, ls> Invoke(b ctx, Property node, Identifier k, Folded<Expression, ls> eacc, Position epos) {
            // This matches dy but returns eb, which gives the element a different name. The two
            // cases differ only in the name they emit.
            return new eb<b>(PositionMarkup, this, ctx, node, k, eacc, epos);
        }
    }

    [Serializable]
    internal sealed class eb<b> : FSharpFunc<ImmutableArray<Position>, ls> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Position, ls> PositionMarkup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ea<b> owner;
        public b ctx;
        public Property node;
        public Identifier k;
        public Folded<Expression, ls> eacc;
        public Position epos;

        [DebuggerNonUserCode]
        internal eb(FSharpFunc<Position, ls> PositionMarkup, ea<b> owner, b ctx, Property node, Identifier k, Folded<Expression, ls> eacc, Position epos) {
            this.PositionMarkup = PositionMarkup;
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        public override ls Invoke(ImmutableArray<Position> p) {
            ea<b> closure = owner;
            Identifier key = k;
            Folded<Expression, ls> expression = eacc;
            // The folded expression markup is nested under the element name for literal or enum
            // literal values.
            return PositionedElement2(closure.PositionMarkup, "LiteralOrEnumLiteralProperty", Attr.NewAttribute("Name", key.Name), expression.Result, p);
        }
    }
}
}
