/*
 * Gives the conditional directive expression union structural equality: the one-argument Equals
 * passes F#'s generic equality comparer to the two-argument form, which rejects null or a
 * different case and then compares the children of the matching case recursively with that
 * comparer.
 */
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public abstract partial class ConditionalDirectiveExpression
    {
        public bool Equals(ConditionalDirectiveExpression obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Equal when both are the same case with structurally equal children.
        /// </summary>
        public bool Equals(ConditionalDirectiveExpression obj, IEqualityComparer comp)
        {
            // Checking the tag first is what makes each cast below succeed, since obj is then the
            // same case as this.
            if (obj is null || _tag != obj._tag) return false;
            return this switch
            {
                Bracketed b => b.item.Equals(((Bracketed)obj).item, comp),
                Or o => o.item1.Equals(((Or)obj).item1, comp) && o.item2.Equals(((Or)obj).item2, comp),
                And a => a.item1.Equals(((And)obj).item1, comp) && a.item2.Equals(((And)obj).item2, comp),
                Not n => n.item.Equals(((Not)obj).item, comp),
                _ => ((Symbol)this).item.Equals(((Symbol)obj).item),
            };
        }

        /// <summary>
        /// The comparer is ignored; a non-null obj of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((ConditionalDirectiveExpression)obj);
    }
}
