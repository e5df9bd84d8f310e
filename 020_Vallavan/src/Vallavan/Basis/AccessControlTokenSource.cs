/*
 * Owns one access token and changes the set of controls it allows. Grant, Revoke and
 * SetDesiredState each work out a new set and pass it to Change. Change swaps it into the token
 * under a lock and then logs, at Debug level, what was granted, what was revoked and what the
 * token now holds. Dispose sets the empty set. The extension methods throw
 * UnauthorizedAccessException when a token lacks a control.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;

namespace Vallavan.Basis;

/// <summary>
/// Owns an <see cref="AccessControlToken"/> and changes what it allows; every change is logged.
/// After Dispose the token allows nothing.
/// </summary>
[Serializable]
public sealed class AccessControlTokenSource : IAccessControlTokenSource
{
    internal string name;
    internal AccessControlToken token;
    internal ILogger logger;

    /// <summary>
    /// Only the factory methods below call this constructor.
    /// </summary>
    internal AccessControlTokenSource(string name, FSharpSet<AccessControl> initial, ILogger logger)
    {
        this.name = name;
        this.token = new AccessControlToken(name, initial);
        this.logger = logger;
    }

    /// <summary>
    /// A source whose token starts with read access only.
    /// </summary>
    public static IAccessControlTokenSource NewReadOnly(string name, ILogger logger) =>
        new AccessControlTokenSource(name, SetModule.Singleton(AccessControl.Read), logger);

    /// <summary>
    /// The list becomes a set, so duplicate controls collapse into one.
    /// </summary>
    public static IAccessControlTokenSource New(string name, FSharpList<AccessControl> initial, ILogger logger) =>
        new AccessControlTokenSource(name, new FSharpSet<AccessControl>(initial), logger);

    public IAccessControlToken Token => token;

    /// <summary>
    /// Adds to the current set; granting controls the token already has changes nothing, so nothing
    /// is logged.
    /// </summary>
    public void Grant(FSharpList<AccessControl> controls) =>
        Change(SetModule.Union(token.controls.contents, new FSharpSet<AccessControl>(controls)));

    public void Revoke(FSharpList<AccessControl> controls) =>
        Change(SetModule.Difference(token.controls.contents, new FSharpSet<AccessControl>(controls)));

    /// <summary>
    /// Replaces the whole set no matter what it held before.
    /// </summary>
    public void SetDesiredState(FSharpList<AccessControl> desiredState) =>
        Change(new FSharpSet<AccessControl>(desiredState));

    internal void Change(FSharpSet<AccessControl> next)
    {
        FSharpSet<AccessControl> previous;
        // Reading the old set and writing the new one under one lock on the token keeps the swap
        // whole with respect to other Change calls.
        lock (token)
        {
            previous = token.controls.contents;
            token.controls.contents = next;
        }

        // For example, with previous {Read} and next {Read, Write}, granted is {Write} and revoked
        // is empty, so a message is written.
        var granted = SetModule.Difference(next, previous);
        var revoked = SetModule.Difference(previous, next);
        // Because && binds tighter than ||, this returns when the set is unchanged or when there
        // is no logger. The swap above has already happened either way.
        if (granted.IsEmpty && revoked.IsEmpty || logger is null)
            return;
        // Writes one Debug entry: a heading line naming the token, followed by three indented
        // lines for granted, revoked and current access.
        var writer = new LogProgramWriter(logger, LogEventLevel.Debug);
        writer.Write(LogInstr.NewText("Changed access to token "), LogVar.Eq("token", name));
        writer.Newline();
        writer.Indent();
        writer.Write(LogInstr.NewText("Granted "), LogVar.Eq("granted:l", AccessControlToken.Format(granted, false, true, name)), LogInstr.NewText(" access."));
        writer.Newline();
        writer.Write(LogInstr.NewText("Revoked "), LogVar.Eq("revoked:l", AccessControlToken.Format(revoked, false, true, name)), LogInstr.NewText(" access."));
        writer.Newline();
        writer.Write(LogInstr.NewText("Now has "), LogVar.Eq("currentAccess:l", AccessControlToken.Format(next, false, true, name)), LogInstr.NewText(" access."));
        writer.WriteToLog();
    }

    /// <summary>
    /// Revokes everything the token held. If it held any controls, the revocation is logged.
    /// </summary>
    public void Dispose() => Change(SetModule.Empty<AccessControl>());
}

/// <summary>
/// Checks against an <see cref="IAccessControlToken"/> that throw when the access is not allowed.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class IAccessControlTokenExtensions
{
    public static void DemandAccess(this IAccessControlToken token, AccessControl control)
    {
        if (!token.Allows(control))
            throw new UnauthorizedAccessException($"Token {token.Name} does not allow {control} access.");
    }

    /// <summary>
    /// Same check as DemandAccess, but the message also names the path.
    /// </summary>
    public static void CheckControl<TPath>(this IAccessControlToken token, AccessControl control, TPath path)
    {
        if (!token.Allows(control))
            throw new UnauthorizedAccessException($"Token {token.Name} does not allow {control} access to {path}.");
    }
}
