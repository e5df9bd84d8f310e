/*
 * Wraps a .NET Action<string> as an F# function from string to unit, passing each line straight to
 * the action and returning null as unit.
 */
using System;
using System.Diagnostics;

using Microsoft.FSharp.Core;

namespace Closures;

internal static class Output
{
    [Serializable]
    internal sealed class LineWriter : FSharpFunc<string, Unit>
    {
        public Action<string> writeLine;

        [DebuggerNonUserCode]
        internal LineWriter(Action<string> writeLine)
        {
            this.writeLine = writeLine;
        }

        public override Unit Invoke(string line)
        {
            writeLine.Invoke(line);
            return null;
        }
    }
}
