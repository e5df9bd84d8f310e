using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Extensions;

/// <summary>
/// One letter of a permission value: read, insert, modify, delete or execute, granted directly
/// (upper case) or indirectly (lower case).
/// </summary>
[Serializable]
public sealed class PermissionKind : IEquatable<PermissionKind>
{
    const string Letters = "RIMDX";
    static readonly string[] Names = { "Read", "Insert", "Modify", "Delete", "Execute" };

    internal readonly int kind;
    internal readonly bool indirect;

    internal PermissionKind(int kind, bool indirect)
    {
        this.kind = kind;
        this.indirect = indirect;
    }

    /// <summary>The letter as written in a permission value.</summary>
    public char Character => indirect ? char.ToLowerInvariant(Letters[kind]) : Letters[kind];

    /// <summary>The permission in words, such as "Read (indirect)".</summary>
    public string Descriptor => indirect ? Names[kind] + " (indirect)" : Names[kind];

    public bool IsIndirect => indirect;

    /// <summary>
    /// The letters of a permission value such as "RIMdx" in order; white space is skipped. Any
    /// other character makes the whole value an error naming that character.
    /// </summary>
    public static FSharpResult<ImmutableArray<PermissionKind>, string> TryParsePermissions(string permissions)
    {
        var kinds = ImmutableArray.CreateBuilder<PermissionKind>();
        foreach (char c in permissions ?? "")
        {
            if (char.IsWhiteSpace(c)) continue;
            int kind = Letters.IndexOf(char.ToUpperInvariant(c));
            if (kind < 0)
                return FSharpResult<ImmutableArray<PermissionKind>, string>.NewError($"Unknown permission '{c}' in '{permissions}'.");
            kinds.Add(new PermissionKind(kind, char.IsLower(c)));
        }
        return FSharpResult<ImmutableArray<PermissionKind>, string>.NewOk(kinds.ToImmutable());
    }

    public bool Equals(PermissionKind other) => other is not null && other.kind == kind && other.indirect == indirect;
    public override bool Equals(object obj) => obj is PermissionKind other && Equals(other);
    public override int GetHashCode() => kind * 2 + (indirect ? 1 : 0);
    public override string ToString() => Character.ToString();
}
