/*
 * Gives IAccessControlTokenSource two shorthands: one revokes AccessControl.All, the other sets it
 * as the desired state.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class AccessControlTokenSourceExtensions {
  [CompilationArgumentCounts(new[] { 1, 0 })]
  public static void RevokeAll(IAccessControlTokenSource self) {
    self.Revoke(AccessControl.All);
  }

  [CompilationArgumentCounts(new[] { 1, 0 })]
  public static void SetAllDesiredState(IAccessControlTokenSource self) {
    self.SetDesiredState(AccessControl.All);
  }
}
