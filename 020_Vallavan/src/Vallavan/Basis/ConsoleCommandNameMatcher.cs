/*
 * Resolves a console argument to a command by testing each known name with
 * ConsoleArguments.Matches and taking the first matching entry.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Linq;

namespace Vallavan.Basis;

[Serializable]
public class ConsoleCommandNameMatcher<TCommand> {

    internal FSharpList<TCommand> commands;
    internal FSharpMap<string, TCommand> namesToCommands;

    public FSharpList<TCommand> Commands => commands;

    public FSharpOption<TCommand> TryMatch(string arg, [Microsoft.FSharp.Core.OptionalArgument] FSharpOption<char> separator) {
        return SeqModule.TryHead(
            from kv in namesToCommands
            where
            ConsoleArguments.Matches(arg, kv.Key, separator)
            select kv.Value);
    }

    public FSharpOption<Unit> IsMatch(string arg, TCommand cmd, [Microsoft.FSharp.Core.OptionalArgument] FSharpOption<char> separator) {
        // Only the first match in the map's key order is compared, so this is None when an earlier
        // name also matches arg, even if cmd's own name does.
        return TryMatch(arg, separator) is FSharpOption<TCommand> loc && Object.Equals(cmd, loc.Value) ? FSharpOption<Unit>.Some(null) : null;
    }
}
