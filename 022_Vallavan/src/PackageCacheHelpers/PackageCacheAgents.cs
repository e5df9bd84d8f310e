/*
 * Implements structural hashing and equality for two F# union types, using a comparer passed in by
 * the caller for nested values. Each hash starts from a per-case seed and folds in every field
 * with the same shift-and-add mix, so cases with identical payloads still hash differently.
 * Equality first rejects null and differing case tags, which is what makes the later casts of the
 * other value to the matching case valid.
 */
namespace PackageCacheHelpers {
  internal static class PackageCacheAgents {
    internal static int GetPackageEventHashCode(global::System.Collections.IEqualityComparer comp, global::Vallavan.Workspace.PackageCacheAgentEvent @this, global::Microsoft.FSharp.Core.Unit unitVar) {
      int hash = 0;
      switch (@this) {
        case global::Vallavan.Workspace.PackageCacheAgentEvent.FoundPackage found:
          hash = 0;
          // The mix adds the field hash to (hash << 6) + (hash >> 2) plus a fixed constant. With
          // seed 0 both shifts are 0, so the result is just the constant plus the agent's hash.
          hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Vallavan.Workspace.IPackageCacheModuleAgent>(comp, found.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        case global::Vallavan.Workspace.PackageCacheAgentEvent.CreatedPackage created:
          hash = 1;
          // Seed 1 contributes 1 << 6 = 64 and 1 >> 2 = 0, so this case lands 64 away from a
          // FoundPackage holding the same agent.
          hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Vallavan.Workspace.IPackageCacheModuleAgent>(comp, created.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        case global::Vallavan.Workspace.PackageCacheAgentEvent.WipedCleanPackage wiped:
          hash = 2;
          hash = -1640531527 + (wiped.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case global::Vallavan.Workspace.PackageCacheAgentEvent.WipeCleanPackageFailed failed:
          hash = 3;
          // The exception is folded in before item1, so the second step mixes the first step's
          // result. In the first step, seed 3 contributes 3 << 6 = 192.
          hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Exception>(comp, failed.item2) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (failed.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        default:
          // Any other case is hashed by its tag alone, with no field data.
          return @this.Tag;
      }
    }
    internal static bool PackageCacheAgentEventsEqual(global::Vallavan.Workspace.PackageCacheAgentEvent @this, global::Vallavan.Workspace.PackageCacheAgentEvent obj, global::System.Collections.IEqualityComparer comp, global::Microsoft.FSharp.Core.Unit unitVar) {
      // A different tag means a different case, so no field comparison is needed. Passing this tag
      // check is also what makes each cast of obj below valid.
      if (obj is null || @this.Tag != obj.Tag) {
        return false;
      }
      switch (@this) {
        case global::Vallavan.Workspace.PackageCacheAgentEvent.FoundPackage found:
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Vallavan.Workspace.IPackageCacheModuleAgent>(comp, found.item, ((global::Vallavan.Workspace.PackageCacheAgentEvent.FoundPackage)obj).item);
        case global::Vallavan.Workspace.PackageCacheAgentEvent.CreatedPackage created:
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Vallavan.Workspace.IPackageCacheModuleAgent>(comp, created.item, ((global::Vallavan.Workspace.PackageCacheAgentEvent.CreatedPackage)obj).item);
        case global::Vallavan.Workspace.PackageCacheAgentEvent.WipedCleanPackage wiped:
          return wiped.item.Equals((object)((global::Vallavan.Workspace.PackageCacheAgentEvent.WipedCleanPackage)obj).item, comp);
        case global::Vallavan.Workspace.PackageCacheAgentEvent.WipeCleanPackageFailed failed: {
          global::Vallavan.Workspace.PackageCacheAgentEvent.WipeCleanPackageFailed otherFailed = (global::Vallavan.Workspace.PackageCacheAgentEvent.WipeCleanPackageFailed)obj;
          // item1 is compared first, and the exceptions are compared only when it matches.
          if (failed.item1.Equals((object)otherFailed.item1, comp)) {
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Exception>(comp, failed.item2, otherFailed.item2);
          }
          return false;
        }
        default:
          // Any other case with matching tags counts as equal without comparing fields.
          return true;
      }
    }
    internal static int GetPackageModuleFailureHashCode(global::System.Collections.IEqualityComparer comp, global::Vallavan.Workspace.PackageCacheModuleAgentFailure @this, global::Microsoft.FSharp.Core.Unit unitVar) {
      int hash = 0;
      switch (@this) {
        case global::Vallavan.Workspace.PackageCacheModuleAgentFailure.OpenPackageError openError:
          hash = 1;
          hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Exception>(comp, openError.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        case global::Vallavan.Workspace.PackageCacheModuleAgentFailure.ParsePackageManifestError parseError:
          hash = 2;
          hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Exception>(comp, parseError.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        case global::Vallavan.Workspace.PackageCacheModuleAgentFailure.CachePollutionError pollutionError:
          hash = 3;
          hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Exception>(comp, pollutionError.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        case global::Vallavan.Workspace.PackageCacheModuleAgentFailure.PackageCommitError commitError:
          hash = 4;
          // Seed 4 gives (4 << 6) + (4 >> 2) = 256 + 1 = 257 before the exception's hash is added.
          hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Exception>(comp, commitError.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        default: {
          // Every value not matched above is treated as Unknown, which is seeded with 0 rather
          // than continuing the 1 to 4 sequence.
          global::Vallavan.Workspace.PackageCacheModuleAgentFailure.Unknown unknown = (global::Vallavan.Workspace.PackageCacheModuleAgentFailure.Unknown)@this;
          hash = 0;
          hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Exception>(comp, unknown.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        }
      }
    }
  }
}
