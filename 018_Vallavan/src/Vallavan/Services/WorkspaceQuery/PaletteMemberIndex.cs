/*
 * Builds the member rows of the palette from a workspace symbol index. The objects are first keyed
 * by their reference. One symbols query, using the matchAll pattern and the memberKinds whitelist,
 * then yields results that are walked in order. Each result with a non-empty member name and a
 * known owner becomes a PaletteMember: its group and label come from describe, and its display
 * line may get a name prefix taken from its path. The cancellation token is polled while the rows
 * build up.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Services.WorkspaceQuery;


namespace Vallavan.Services.WorkspaceQuery {
/// <summary>One hit of the member library paired with the object that owns it.</summary>
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class PaletteMemberIndex {
  internal static Regex matchAll => global::ReloadWorkspaceTasks.WorkspaceQueryPatterns.WhitespacePattern;
  /// The member-library kind whitelist.
  internal static FSharpList<global::Vallavan.Index.SymbolKind> memberKinds => global::ReloadWorkspaceTasks.WorkspaceQueryPatterns.SymbolKinds;
  /// <summary>
  /// Maps a result to a (group, label) pair by its kind tag. For tag 11 the flags split the result
  /// further, and the publisher test runs first, so a result flagged as both publisher and
  /// subscriber lands in EventPublishers. Any tag not listed below falls into Variables.
  /// </summary>
  internal static global::System.ValueTuple<string, string> describe(SymbolsQuery.SymbolsQueryResult result) {
    switch (result.kind.Tag) {
      case 11: {
          if (result.flags.isEventPublisher) {
            return new global::System.ValueTuple<string, string>("EventPublishers", "event publisher");
          }
          if (result.flags.isEventSubscriber) {
            return new global::System.ValueTuple<string, string>("EventSubscribers", "event subscriber");
          }
          return new global::System.ValueTuple<string, string>("Procedures", "procedure");
      }
      case 13: {
          return new global::System.ValueTuple<string, string>("Triggers", "trigger");
      }
      case 14: {
          return new global::System.ValueTuple<string, string>("Fields", "field");
      }
      case 15: {
          return new global::System.ValueTuple<string, string>("Keys", "key");
      }
      case 12: {
          return new global::System.ValueTuple<string, string>("Events", "event");
      }
      case 17: {
          return new global::System.ValueTuple<string, string>("Properties", "property");
      }
      default: {
          return new global::System.ValueTuple<string, string>("Variables", "variable");
      }
    }
  }
  /// <summary>The whitelist-filtered member rows of the workspace index, each paired with its owning
  /// object. Members with an empty name or without a known owner are dropped.</summary>
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1 })]
  public static PaletteMember[] build(global::Vallavan.Index.WorkspaceSymbolIndex symbols, PaletteObject[] objects, global::System.Threading.CancellationToken ct) {
    Dictionary<global::Vallavan.Syntax.ObjectReference, PaletteObject> byReference = new Dictionary<global::Vallavan.Syntax.ObjectReference, PaletteObject>();
    {
      int index = 0;
      while (index < objects.Length) {
        PaletteObject obj = objects[index];
        // This is a keyed assignment, not Add, so two objects that share a reference throw no
        // duplicate-key exception: the later object wins.
        byReference[obj.objectRef] = obj;
        index = index + 1;
      }
    }
    SymbolsQuery.SymbolsQueryOptions options = new SymbolsQuery.SymbolsQueryOptions(symbols, matchAll, memberKinds, null, FSharpList<Tuple<FSharpOption<int>, FSharpOption<int>>>.Empty, null);
    List<PaletteMember> acc = new List<PaletteMember>();
    FSharpList<SymbolsQuery.SymbolsQueryResult> rest = ListModule.OfSeq(SymbolsQuery.run(options));
    FSharpList<SymbolsQuery.SymbolsQueryResult> tl;
    for (; rest.TailOrNull != null; rest = tl) {
      SymbolsQuery.SymbolsQueryResult result = rest.HeadOrDefault;
      // acc.Count grows only when a row is kept. So the token is checked on every result while the
      // count sits at a multiple of 4096, which includes every result before the first row is
      // added. After that it is not checked again until 4096 more rows exist.
      if (acc.Count % 4096 == 0) {
        ct.ThrowIfCancellationRequested();
      }
      FSharpValueOption<string> qualifier = result.memberName2;
      PaletteObject owner = null;
      bool hasOwner = byReference.TryGetValue(result.objectRef, out owner);
      // A result is kept only when memberName2 is ValueSome with a non-empty value and its
      // objectRef belongs to one of the given objects. Every other result is skipped without
      // error.
      if (qualifier.Tag == 1 && hasOwner && !string.Equals(qualifier.Item, "")) {
        string name = qualifier.Item;
        (string sub, string label) = describe(result);
        string line = name;
        Vallavan.Index.SymbolKind kind = result.kind;
        FSharpList<PrismPathStep> steps;
        {
          PrismPath path = result.path;
          // The path is reversed so that the head is its last step and the second element is the
          // step before that.
          steps = ListModule.Reverse<PrismPathStep>(path.Steps);
        }
        switch (kind.Tag) {
          case 12: {
              // The prefix applies only when the reversed path has at least three steps and its
              // second step is a member step with a name. For example, a name step "Sales" gives "Sales :: OnPost".
              if (steps.TailOrNull != null && steps.TailOrNull.TailOrNull != null) {
                // This is the second element of the reversed list, the next-to-last step of the
                // original path. The guard above only needs the list to hold two or more steps.
                PrismPathStep step = steps.TailOrNull.HeadOrDefault;
                if (!PrismPathStepKindExtension.__ne442bfcca69111e702d734a3(step.Kind)) {
                  if (step.Value is PrismPathStepValue.Name stepName) {
                    line = stepName.Value + " :: " + name;
                  }
                }
              }
              break;
          }
          case 13: {
              if (steps.TailOrNull != null && steps.TailOrNull.TailOrNull != null) {
                PrismPathStep step = steps.TailOrNull.HeadOrDefault;
                // The same second-step test as the tag 12 case.
                if (!PrismPathStepKindExtension.__ne442bfcca69111e702d734a3(step.Kind)) {
                  if (step.Value is PrismPathStepValue.Name stepName) {
                    line = stepName.Value + " :: " + name;
                  }
                }
              }
              break;
          }
        }
        // line is the bare member name unless a tag 12 or tag 13 prefix was applied above.
        acc.Add(new PaletteMember(line, sub, label, owner, result.path, result.flags));
      }
      tl = rest.TailOrNull;
    }
    // Row order follows the order in which SymbolsQuery.run returned its results.
    return acc.ToArray();
  }
}
}
