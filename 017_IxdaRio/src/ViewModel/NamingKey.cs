using System;

namespace IxdaRio.ViewModel;

/// <summary>
/// Names the UI command that started an action, for the log: an identifier where the caller gives
/// one, else the descriptor (e.g. application name and command method) the command passes.
/// </summary>
public sealed class NamingKey
{
    private NamingKey(string identifier, object descriptor, bool identified)
    {
        Identifier = identifier;
        Descriptor = descriptor;
        IsIdentified = identified;
    }

    public string Identifier { get; }

    public object Descriptor { get; }

    /// False when the caller gave up naming the command (the reason is the descriptor).
    public bool IsIdentified { get; }

    public static NamingKey New(bool giveUpOnIdentification = false, string reason = null) =>
        new NamingKey(null, reason, !giveUpOnIdentification);

    public static NamingKey S(object descriptor, string identifier = null) =>
        new NamingKey(identifier, descriptor, true);

    public override string ToString() => Identifier ?? Descriptor?.ToString() ?? "(unnamed command)";
}
