/*
 * Holds fixed word tables and one pattern for lexical checks: sets of special type names, document
 * kinds and uppercase keywords, a name set built by mapping and filtering a sequence, and a regex.
 * All fields are static and initialize in textual order when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Vallavan.Syntax;
using static Vallavan.Services.WorkspaceQuery.LexicalColoring;
using String = System.String;

namespace ReloadWorkspaceTasks
{
  static class ReservedWords
  {
    /// <summary>
    /// An F# set compares strings ordinally, so lookups here are case-sensitive, unlike the
    /// HashSets below.
    /// </summary>
    internal static readonly FSharpSet<String> SpecialTypeNames = new FSharpSet<String>((IEnumerable<String>) (FSharpList<String>.Cons("TemporaryRecord", FSharpList<String>.Cons("SimpleUnspecified", FSharpList<String>.Cons("AutomationEvents", FSharpList<String>.Cons("Array", FSharpList<String>.Cons("Enum", FSharpList<String>.Empty)))))));
    /// <summary>
    /// Reflection yields TypeDefinition's union cases in declaration order.
    /// </summary>
    internal static readonly UnionCaseInfo[] TypeDefinitionCases = FSharpType.GetUnionCases((typeof(TypeDefinition)),FSharpOption<System.Reflection.BindingFlags>.None);
    /// <summary>
    /// The pipeline runs innermost first: map, filter, map, filter. It keeps the result
    /// case-insensitive.
    /// </summary>
    internal static readonly HashSet<String> TypeDefinitionNames = (new HashSet<String>((IEnumerable<String>) Microsoft.FSharp.Collections.SeqModule.Filter(NameFilter.Instance, Microsoft.FSharp.Collections.SeqModule.Map(NameMapper.Instance, Microsoft.FSharp.Collections.SeqModule.Filter(NonEmptyFilter.Instance, Microsoft.FSharp.Collections.SeqModule.Map(UnionCaseNameMapper.Instance, TypeDefinitionUnionCases)))), (IEqualityComparer<String>) StringComparer.OrdinalIgnoreCase));

    /// <summary>
    /// OrdinalIgnoreCase makes "code" and "CODE" both members.
    /// </summary>
    internal static readonly HashSet<String> DocumentKinds = (new HashSet<String>((IEnumerable<String>) (FSharpList<String>.Cons("Code", FSharpList<String>.Cons("Text", FSharpList<String>.Cons("Binary", FSharpList<String>.Empty)))), (IEqualityComparer<String>) StringComparer.OrdinalIgnoreCase));
    /// <summary>
    /// Case-sensitive: "var" is not a member, only "VAR".
    /// </summary>
    internal static readonly FSharpSet<String> ReservedKeywords = new FSharpSet<String>((IEnumerable<String>) (FSharpList<String>.Cons("PROCEDURE", FSharpList<String>.Cons("LOCAL", FSharpList<String>.Cons("VAR", FSharpList<String>.Cons("TEMPORARY", FSharpList<String>.Cons("ARRAY", FSharpList<String>.Cons("OF", FSharpList<String>.Cons("EVENT", FSharpList<String>.Cons("WITHEVENTS", FSharpList<String>.Cons("RUNONCLIENT", FSharpList<String>.Cons("SECURITYFILTERING", FSharpList<String>.Cons("SUPPRESSDISPOSE", FSharpList<String>.Cons("INDATASET", FSharpList<String>.Empty))))))))))))));
    /// <summary>
    /// \G anchors at the match start, so "{ 12 ;" and "{;" match but "{x;" does not.
    /// </summary>
    internal static readonly Regex BracePragmaPattern = new Regex("\\G\\{[ \\t]*\\d*[ \\t]*;", RegexOptions.Compiled);
    internal static int Counter = 0;
  }
}
