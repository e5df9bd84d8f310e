/*
 * Compares two parsed queries by structure for the F# equality protocol. The case tags are checked
 * first, then the fields of the shared case are compared. Generic fields go through the given
 * comparer, the Contains text is compared by ordinal, and any case not listed counts as equal once
 * the tags match.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.WorkspaceQuery {
  public partial class ParsedQuery {
    public bool Equals(ParsedQuery other, IEqualityComparer comp) {
      if (other is null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Checking the tags first is what makes the casts of other to this case's type below
      // succeed.
      if (_tag != other._tag) return false;
      switch (this) {
        case Fuzzy fuzzy:
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, fuzzy._query, ((Fuzzy)other)._query);
        case IdName idName:
          return idName._filter.Equals(((IdName)other)._filter, comp);
        case OfType ofType: {
          var o = (OfType)other;
          return ofType._objectType == o._objectType && ofType._rest.Equals(o._rest, comp) && ofType._whole.Equals(o._whole, comp);
        }
        case Exact exact: {
          var o = (Exact)other;
          return exact._objectType == o._objectType
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, exact._id, o._id)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, exact._name, o._name);
        }
        case Contains contains:
          return string.Equals(contains._text, ((Contains)other)._text, StringComparison.Ordinal);
        default:
          return true;
      }
    }

    /// <summary>
    /// Uses the F# equivalence-relation comparer, under which NaN equals NaN in generic fields.
    /// </summary>
    public bool Equals(ParsedQuery other) => Equals(other, LanguagePrimitives.GenericEqualityERComparer);
  }
}
