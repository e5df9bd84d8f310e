/*
 * Enumerates three kinds, Name, Letter and LogicSymbol, numbered 0, 1 and 2 by default.
 */
using Microsoft.FSharp.Core;
using System;
using String = System.String;

namespace Vallavan.Graph;

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public enum CertaintyStringKind
{
    Name,
    Letter,
    LogicSymbol
}
