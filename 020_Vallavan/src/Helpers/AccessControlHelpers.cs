/*
 * Defines F# function objects over AccessControl values for use where F# expects function values.
 * Two of them test whether an access is a destructive update. The third writes a log entry about a
 * change to a token's access. AccessChangeLogger reads all four of its public fields inside
 * Invoke, so they must be assigned first; with @this left null, reading its name throws.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Helpers;

internal static class AccessControlHelpers {
  internal sealed class DestructiveUpdateFilter : FSharpFunc<AccessControl, bool> {
    internal DestructiveUpdateFilter() {
    }

    /// <summary>
    /// The answer is taken straight from the access value, so the object keeps no state.
    /// </summary>
    public override bool Invoke(AccessControl access) => access.IsDestructiveUpdate;

    /// <summary>
    /// Because there is no state, this one shared instance can serve every caller.
    /// </summary>
    internal static readonly DestructiveUpdateFilter Instance = new();
  }

  internal sealed class DestructiveUpdateCheck : FSharpFunc<AccessControl, bool> {
    internal DestructiveUpdateCheck() {
    }

    /// <summary>
    /// Makes the same test as DestructiveUpdateFilter.Invoke.
    /// </summary>
    public override bool Invoke(AccessControl access) => access.IsDestructiveUpdate;

    internal static readonly DestructiveUpdateCheck Instance = new();
  }

  internal sealed class AccessChangeLogger : FSharpFunc<ILogCommitter, Unit> {
    public AccessControlTokenSource @this = null!;
    public FSharpSet<AccessControl> CurrentAccess = null!;
    public FSharpSet<AccessControl> granted = null!;
    public FSharpSet<AccessControl> revoked = null!;

    /// <summary>
    /// Writes a header naming the token, then an indented line each for the granted, revoked and
    /// current access. Every line goes through AccessControlToken.Format with the same flags and
    /// the token name.
    /// </summary>
    public override Unit Invoke(ILogCommitter writer) {
      writer.Write(LogInstr.NewText("Changed access to token "), LogVar.Eq("token", this.@this.name));
      writer.Newline();
      writer.Indent();
      writer.Write(LogInstr.NewText("Granted "), LogVar.Eq("granted:l", AccessControlToken.Format(granted, false, true, this.@this.name)), LogInstr.NewText(" access."));
      writer.Newline();
      writer.Write(LogInstr.NewText("Revoked "), LogVar.Eq("revoked:l", AccessControlToken.Format(revoked, false, true, this.@this.name)), LogInstr.NewText(" access."));
      writer.Newline();
      writer.Write(LogInstr.NewText("Now has "), LogVar.Eq("currentAccess:l", AccessControlToken.Format(CurrentAccess, false, true, this.@this.name)), LogInstr.NewText(" access."));
      writer.Newline();
      // A null reference is how the F# unit value is returned.
      return null!;
    }
  }
}
