using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// How a name is put between quote characters when it is written out.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public enum Quoting
{
    /// <summary>The text is written as it is.</summary>
    None = 0,
    /// <summary>Quotes are added unless the text already starts and ends with the quote character.</summary>
    WhenNotQuoted = 1,
    /// <summary>Quotes are added when the text holds a space.</summary>
    WhenRequired = 2,
    /// <summary>Quotes are always added (a text already quoted stays as it is).</summary>
    Always = 3,
    /// <summary>Quotes are added when the text holds a space.</summary>
    IfNeeded = 4,
    /// <summary>Single quote characters.</summary>
    Single = 5,
    /// <summary>Double quote characters.</summary>
    Double = 6,
    /// <summary>Always between double quote characters.</summary>
    DoubleQuoted = 7,
}
