using System;
using Microsoft.FSharp.Core;

/// <summary>
/// A row of an XLIFF note table: the columns annotates, from, language, priority and text, in
/// that order.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
internal sealed class cjp<TAnnotates, TFrom, TLanguage, TPriority, TText>
{
    public cjp(TAnnotates annotates, TFrom from, TLanguage language, TPriority priority, TText text)
    {
        Annotates = annotates;
        From = from;
        Language = language;
        Priority = priority;
        Text = text;
    }

    public TAnnotates Annotates { get; }

    public TFrom From { get; }

    public TLanguage Language { get; }

    public TPriority Priority { get; }

    public TText Text { get; }
}
