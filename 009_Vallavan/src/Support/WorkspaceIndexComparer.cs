/*
 * Hashes and compares WorkspaceCodeGraphIndex values field by field. ComputeHashCode folds the
 * hashes of eleven index fields into one int with a shift-and-add mix, starting from the
 * name-resolution errors and ending with the module index. IndexesEqualWithComparer and
 * IndexesEqual check the same eleven fields in the opposite order, from the module index down to
 * the name-resolution errors, and return false at the first mismatch. Equal values must hash
 * equally, so a field added to one of the three methods must be added to the other two.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Frozen;

namespace Support
{
  /// <summary>
  /// Holds no state. Each method reads the fields of the indexes passed to it directly, so a null
  /// index throws NullReferenceException on the first field access.
  /// </summary>
  static class WorkspaceIndexComparer
  {
    /// <summary>
    /// The comparer is passed into every field hash and into dispatchIndex's own hash. The result
    /// therefore agrees with IndexesEqualWithComparer only when both are given the same comparer.
    /// </summary>
    internal static int ComputeHashCode(
        System.Collections.IEqualityComparer comp
      , Vallavan.Graph.WorkspaceCodeGraphIndex @this
      , Microsoft.FSharp.Core.Unit unitVar) {
      // The running hash starts at zero, so the first fold reduces to the constant plus the first
      // field hash. A field hash of 4, for example, gives -1640531523.
      int hash = 0;
      int nameResolutionErrorsHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<int, System.Exception>>(
          comp, @this.nameResolutionTranslationErrors);
      // Each step adds four things: the field hash, the previous hash shifted left by 6, the
      // previous hash shifted right by 2, and the fixed constant. The right shift is arithmetic,
      // so the sign is kept. A previous hash of 8 contributes 512 + 2 = 514. Int arithmetic wraps
      // on overflow in C#'s default unchecked context. Earlier values are shifted again at every
      // step, so reordering the fields changes the result.
      hash = -1640531527 + (nameResolutionErrorsHash + ((hash << 6) + (hash >> 2)));
      int syntaxErrorsHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<int, System.Exception>>(comp, @this.syntaxTranslationErrors);
      // Same fold, applied to the syntax errors. Every later step repeats this formula, and only
      // the field being hashed changes from line to line.
      hash = -1640531527 + (syntaxErrorsHash + ((hash << 6) + (hash >> 2)));
      int dotNetHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<int,
              System.Collections.Frozen.FrozenDictionary<string, long>>>(comp, @this.dotNetIndex);
      hash = -1640531527 + (dotNetHash + ((hash << 6) + (hash >> 2)));
      int declarationHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<int, System.Collections.Frozen.FrozenDictionary<int, long>>>(
            comp, @this.declarationIndices);
      hash = -1640531527 + (declarationHash + ((hash << 6) + (hash >> 2)));
      int identifierHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<int, System.Collections.Frozen.FrozenDictionary<int, long>>>(
            comp, @this.identifierIndices);
      hash = -1640531527 + (identifierHash + ((hash << 6) + (hash >> 2)));
      int builtInFunctionHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<Vallavan.Syntax.TypeId,
              System.Collections.Frozen.FrozenDictionary<string, long>>>(comp, @this.builtInFunctionIndex);
      hash = -1640531527 + (builtInFunctionHash + ((hash << 6) + (hash >> 2)));
      // dispatchIndex hashes itself with the comparer instead of going through the F# generic
      // helper. This matches the dispatchIndex.Equals(obj, comp) call in IndexesEqualWithComparer.
      hash = -1640531527 + (@this.dispatchIndex.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      int typeHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<Vallavan.Syntax.TypeId, long>>(comp, @this.typeIndex);
      // Type index, reverse object index, object index and module index follow in that order,
      // which is the reverse of the order both equality methods check them.
      hash = -1640531527 + (typeHash + ((hash << 6) + (hash >> 2)));
      int reverseObjectHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<long, int>>(comp, @this.reverseObjectIndex);
      hash = -1640531527 + (reverseObjectHash + ((hash << 6) + (hash >> 2)));
      int objectHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<int, long>>(comp, @this.objectIndex);
      hash = -1640531527 + (objectHash + ((hash << 6) + (hash >> 2)));
      int moduleHash =
        Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare.GenericHashWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<System.Guid, long>>(comp, @this.moduleIndex);
      hash = -1640531527 + (moduleHash + ((hash << 6) + (hash >> 2)));
      // The result depends on all eleven fields. The module index is folded last, so it is shifted
      // the fewest times.
      return hash;
    }

    /// <summary>
    /// Compares two indexes with the supplied comparer, in reverse of the hashing order, and stops
    /// at the first field that differs. Once an earlier field fails, later fields, including the
    /// two error dictionaries, are never examined.
    /// </summary>
    internal static bool IndexesEqualWithComparer(
        Vallavan.Graph.WorkspaceCodeGraphIndex @this
      , Vallavan.Graph.WorkspaceCodeGraphIndex obj
      , System.Collections.IEqualityComparer comp
      , Microsoft.FSharp.Core.Unit unitVar) {
      // Holds the dispatch index result so the next check can read it. It is assigned only after
      // the module, object, reverse object and type indexes have all matched.
      bool dispatchEqual;
      // The module index is checked first, and each nested if guards the next field. Each return
      // false after a closing brace belongs to the field tested at that nesting depth.
      if (Microsoft.FSharp.Core.LanguagePrimitives
        .HashCompare
        .GenericEqualityWithComparerIntrinsic<
          System.Collections.Frozen.FrozenDictionary<System.Guid, long>>(
          comp, @this.moduleIndex, obj.moduleIndex) ==
        true) {
        if (Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare
          .GenericEqualityWithComparerIntrinsic<
            System.Collections.Frozen.FrozenDictionary<int, long>>(comp, @this.objectIndex, obj.objectIndex) ==
          true) {
          if (Microsoft.FSharp.Core.LanguagePrimitives
            .HashCompare
            .GenericEqualityWithComparerIntrinsic<System.Collections.Frozen.FrozenDictionary<long, int>>(
              comp, @this.reverseObjectIndex, obj.reverseObjectIndex) ==
            true) {
            if (Microsoft.FSharp.Core.LanguagePrimitives
              .HashCompare
              .GenericEqualityWithComparerIntrinsic<
                System.Collections.Frozen.FrozenDictionary<Vallavan.Syntax.TypeId, long>>(
                comp, @this.typeIndex, obj.typeIndex) is
              true
            ) {
              // dispatchIndex uses its own comparer-aware Equals instead of the F# generic helper,
              // mirroring how ComputeHashCode hashes it.
              dispatchEqual =
                @this.dispatchIndex.Equals(
                  obj.dispatchIndex
                , comp);
              if (dispatchEqual is true) {
                if (Microsoft.FSharp.Core.LanguagePrimitives
                  .HashCompare
                  .GenericEqualityWithComparerIntrinsic<
                    System.Collections.Frozen.FrozenDictionary<Vallavan.Syntax.TypeId,
                      System.Collections.Frozen.FrozenDictionary<string, long>>>(comp
                  , @this.builtInFunctionIndex
                  , obj.builtInFunctionIndex) ==
                  true) {
                  if (Microsoft.FSharp.Core.LanguagePrimitives
                    .HashCompare
                    .GenericEqualityWithComparerIntrinsic<
                      System.Collections.Frozen.FrozenDictionary<int,
                        System.Collections.Frozen.FrozenDictionary<int, long>>>(comp, @this.identifierIndices,
                      obj.identifierIndices)
                    is
                    true) {
                    if (Microsoft.FSharp.Core.LanguagePrimitives
                      .HashCompare
                      .GenericEqualityWithComparerIntrinsic<
                        System.Collections.Frozen.FrozenDictionary<int,
                          System.Collections.Frozen.FrozenDictionary<int, long>>>(comp, @this.declarationIndices,
                        obj.declarationIndices)
                      is
                      true) {
                      if (Microsoft.FSharp.Core.LanguagePrimitives
                        .HashCompare
                        .GenericEqualityWithComparerIntrinsic<
                          System.Collections.Frozen.FrozenDictionary<int,
                            System.Collections.Frozen.FrozenDictionary<string, long>>>(comp
                        , @this.dotNetIndex
                        , obj.dotNetIndex) is true) {
                        if (Microsoft.FSharp.Core.LanguagePrimitives
                          .HashCompare
                          .GenericEqualityWithComparerIntrinsic<
                            System.Collections.Frozen.FrozenDictionary<int, System.Exception>>(comp
                          , @this.syntaxTranslationErrors
                          , obj.syntaxTranslationErrors) is true) {
                          // Reached only when the other ten fields match, so the name-resolution
                          // errors alone decide the final result.
                          return Microsoft.FSharp.Core.LanguagePrimitives
                            .HashCompare
                            .GenericEqualityWithComparerIntrinsic<
                              System.Collections.Frozen.FrozenDictionary<int, System.Exception>>(comp
                            , @this.nameResolutionTranslationErrors
                            , obj.nameResolutionTranslationErrors);
                        }

                        // The syntax translation errors differed after the nine earlier fields
                        // matched.
                        return false;
                      }

                      return false;
                    }

                    return false;
                  }

                  return false;
                }

                return false;
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      // The module indexes differed, so no other field was compared.
      return false;
    }

    /// <summary>
    /// Uses the same field order and early exit as IndexesEqualWithComparer. The difference is that
    /// it calls the equivalence-relation form of F# generic equality, which takes no comparer, and
    /// compares dispatchIndex with its plain Equals.
    /// </summary>
    internal static bool IndexesEqual(
        Vallavan.Graph.WorkspaceCodeGraphIndex @this
      , Vallavan.Graph.WorkspaceCodeGraphIndex obj
      , Microsoft.FSharp.Core.Unit unitVar) {
      if (Microsoft.FSharp.Core.LanguagePrimitives
        .HashCompare
        .GenericEqualityERIntrinsic<
          System.Collections.Frozen.FrozenDictionary<System.Guid,
            long>>(
          @this.moduleIndex, obj.moduleIndex) is true) {
        if (Microsoft.FSharp.Core.LanguagePrimitives
          .HashCompare
          .GenericEqualityERIntrinsic<
            System.Collections.Frozen.FrozenDictionary<int, long>>(@this.objectIndex, obj.objectIndex) is
          true) {
          if (Microsoft.FSharp.Core.LanguagePrimitives
            .HashCompare
            .GenericEqualityERIntrinsic<System.Collections.Frozen.FrozenDictionary<long, int>>(
              @this.reverseObjectIndex, obj.reverseObjectIndex) is
            true) {
            if (Microsoft.FSharp.Core.LanguagePrimitives
              .HashCompare
              .GenericEqualityERIntrinsic<
                System.Collections.Frozen.FrozenDictionary<Vallavan.Syntax.TypeId,
                  long>>(
                @this.typeIndex, obj.typeIndex) is
              true) {
              // Plain Equals with no comparer, unlike the comparer-taking overload at the same
              // step of IndexesEqualWithComparer.
              if (@this.dispatchIndex.Equals(obj.dispatchIndex)) {
                if (Microsoft.FSharp.Core.LanguagePrimitives
                  .HashCompare
                  .GenericEqualityERIntrinsic<
                    System.Collections.Frozen.FrozenDictionary<Vallavan.Syntax.TypeId,
                      System.Collections.Frozen.FrozenDictionary<string, long>>>(@this.builtInFunctionIndex
                  , obj.builtInFunctionIndex) is true) {
                  if (Microsoft.FSharp.Core.LanguagePrimitives
                    .HashCompare
                    .GenericEqualityERIntrinsic<
                      System.Collections.Frozen.FrozenDictionary<int,
                        System.Collections.Frozen.FrozenDictionary<int, long>>>(@this.identifierIndices,
                      obj.identifierIndices) is
                    true) {
                    if (Microsoft.FSharp.Core.LanguagePrimitives
                      .HashCompare
                      .GenericEqualityERIntrinsic<
                        System.Collections.Frozen.FrozenDictionary<int,
                          System.Collections.Frozen.FrozenDictionary<int, long>>>(@this.declarationIndices,
                        obj.declarationIndices) is
                      true) {
                      if (Microsoft.FSharp.Core.LanguagePrimitives
                        .HashCompare
                        .GenericEqualityERIntrinsic<
                          System.Collections.Frozen.FrozenDictionary<int,
                            System.Collections.Frozen.FrozenDictionary<string, long>>>(@this.dotNetIndex
                        , obj.dotNetIndex) is true) {
                        if (Microsoft.FSharp.Core.LanguagePrimitives
                          .HashCompare
                          .GenericEqualityERIntrinsic<
                            System.Collections.Frozen.FrozenDictionary<int, System.Exception>>(
                            @this.syntaxTranslationErrors, obj.syntaxTranslationErrors)
                          is
                          true) {
                          // The last field, reached only after the other ten match, so its
                          // equality is the method's result.
                          return Microsoft.FSharp.Core.LanguagePrimitives
                            .HashCompare
                            .GenericEqualityERIntrinsic<
                              System.Collections.Frozen.FrozenDictionary<int, System.Exception>>(
                              @this.nameResolutionTranslationErrors, obj.nameResolutionTranslationErrors);
                        }

                        // The syntax translation errors differed, so the name-resolution errors
                        // are never compared.
                        return false;
                      }

                      return false;
                    }

                    return false;
                  }

                  return false;
                }

                return false;
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      // The module indexes differed. This is the only path that compares just one field.
      return false;
    }
  }
}
