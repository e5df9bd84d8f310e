using System;

namespace Vallavan.Basis;

/// <summary>
/// Names the command-line switch of a union case, e.g. <c>[ConsoleCommand("--xbeep")]</c>.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field, AllowMultiple = false)]
public sealed class ConsoleCommandAttribute : Attribute
{
    internal string name;

    public ConsoleCommandAttribute(string name)
    {
        this.name = name;
    }

    public string Name => name;
}

/// <summary>
/// Matching of command-line arguments against switch names.
/// </summary>
public static class ConsoleArguments
{
    /// <summary>
    /// True when arg is the name (ignoring case), or, with a separator, the name directly followed
    /// by the separator and a value ("--xlog:Startup").
    /// </summary>
    public static bool Matches(string arg, string name, [Microsoft.FSharp.Core.OptionalArgument] Microsoft.FSharp.Core.FSharpOption<char> separator)
    {
        if (arg is null || name is null || !arg.StartsWith(name, StringComparison.InvariantCultureIgnoreCase))
            return false;
        if (arg.Length == name.Length)
            return true;
        return separator != null && arg[name.Length] == separator.Value;
    }
}
