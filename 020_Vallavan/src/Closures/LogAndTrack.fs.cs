/*
 * F# function objects for access-change logging: one writes a four-line report of a token's access
 * change to an ILogCommitter, and two stateless predicates each return whether an AccessControl is
 * a destructive update. The report object needs its token source and its three AccessControl sets
 * assigned before Invoke runs, since it reads them only then.
 */
using System;
using System.Diagnostics;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.Basis;

namespace Closures;

internal static class AccessControlHelpers
{
    [Serializable]
    internal sealed class AccessChangeLogger : FSharpFunc<ILogCommitter, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AccessControlTokenSource @this;

        public FSharpSet<AccessControl> CurrentAccess;

        public FSharpSet<AccessControl> granted;

        public FSharpSet<AccessControl> revoked;

        /// <summary>
        /// Writes the header line, then indents so the granted, revoked and resulting-access lines
        /// sit under it; each set is rendered through AccessControlToken.Format with this token's
        /// name and logged as a named variable.
        /// </summary>
        public override Unit Invoke(ILogCommitter writer)
        {
            var textArray2 = new LogInstr[2] { LogInstr.NewText("Changed access to token "), LogVar.Eq("token", this.@this.name) };
            writer.Write(textArray2);
            writer.Newline();
            writer.Indent();
            textArray2 = new LogInstr[3] { LogInstr.NewText("Granted "), LogVar.Eq("granted:l", AccessControlToken.Format(granted, false, true, this.@this.name)), LogInstr.NewText(" access.") };
            writer.Write(textArray2);
            writer.Newline();
            textArray2 = new LogInstr[3] { LogInstr.NewText("Revoked "), LogVar.Eq("revoked:l", AccessControlToken.Format(revoked, false, true, this.@this.name)), LogInstr.NewText(" access.") };
            writer.Write(textArray2);
            writer.Newline();
            textArray2 = new LogInstr[3] { LogInstr.NewText("Now has "), LogVar.Eq("currentAccess:l", AccessControlToken.Format(CurrentAccess, false, true, this.@this.name)), LogInstr.NewText(" access.") };
            writer.Write(textArray2);
            writer.Newline();
            // Null serves as the F# unit result.
            return null;
        }
    }

    [Serializable]
    internal sealed class DestructiveUpdateSelector : FSharpFunc<AccessControl, bool>
    {
        [DebuggerNonUserCode]
        internal DestructiveUpdateSelector()
        {
        }

        /// <summary>
        /// Same test as DestructiveUpdateChecker below; either can be passed wherever a predicate
        /// on AccessControl is needed.
        /// </summary>
        public override bool Invoke(AccessControl _arg2)
        {
            return _arg2.IsDestructiveUpdate;
        }

        internal static readonly DestructiveUpdateSelector Instance = new DestructiveUpdateSelector();
    }

    [Serializable]
    internal sealed class DestructiveUpdateChecker : FSharpFunc<AccessControl, bool>
    {
        [DebuggerNonUserCode]
        internal DestructiveUpdateChecker()
        {
        }

        public override bool Invoke(AccessControl _arg3)
        {
            return _arg3.IsDestructiveUpdate;
        }

        internal static readonly DestructiveUpdateChecker Instance = new DestructiveUpdateChecker();
    }

}
