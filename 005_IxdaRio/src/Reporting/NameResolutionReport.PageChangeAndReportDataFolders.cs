/*
 * Supplies the per-node callbacks that a fold over page-change and report syntax uses to gather
 * name-resolution results into one sequence. Each callback receives the current NodePath plus
 * results already folded for a node's children. Every Invoke here ignores the path and any
 * positions, positioning or keyword identifier, and returns either one child's results unchanged
 * or SeqModule.Append of two children, left before right. Stateless callbacks are shared through
 * static Instance fields, while the EmptyResult classes capture a seed sequence at construction.
 * ReportDataItemFolder works in two steps: its five arguments yield a ReportElementBinding, which
 * builds the combined results once a position array is applied.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace IxdaRio.Reporting {
  public static partial class NameResolutionReport {
    internal sealed partial class ControlChangeAppender : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      /// <summary>
      /// Joins the results already folded for two sibling control changes. The path argument is
      /// unused, so the same two accumulators give the same output wherever in the tree the pair
      /// occurs.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> cc1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> cc2acc) {
        // SeqModule.Append is lazy and keeps order. If cc1acc yields a, b and cc2acc yields c, the
        // result enumerates a, b, c, and neither input is walked until the result itself is
        // enumerated.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(cc1acc.Result, cc2acc.Result);
      }

      /// <summary>
      /// The class holds no fields, so this one shared instance can serve every call; a new
      /// instance would behave identically.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ControlChangeAppender Instance = new global::IxdaRio.Reporting.NameResolutionReport.ControlChangeAppender();
    }

    /// <summary>
    /// Passes a single control change's folded results through unchanged, so the control-change
    /// node adds nothing of its own to the report.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ControlChangeResult : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ControlChangeResult() {
      }

      /// <summary>
      /// Returns the same sequence reference it was given. No copy is made and nothing is
      /// enumerated here, so any laziness in the child's results carries through.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ControlChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> ccacc) {
        return ccacc.Result;
      }

      /// <summary>
      /// Stateless, so one static instance is enough for every use of this callback.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ControlChangeResult Instance = new global::IxdaRio.Reporting.NameResolutionReport.ControlChangeResult();
    }

    /// <summary>
    /// Folds a concrete action change that also carries a position array; only the child's
    /// accumulated results survive into the output.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConcreteActionChangeFolder : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteActionChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConcreteActionChangeFolder() {
      }

      /// <summary>
      /// The position array p is never read. Two nodes that differ only in where they occur
      /// therefore produce the same results from this callback.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteActionChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> cacacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        // Hands back the child's sequence reference directly; nothing is appended for the node
        // itself.
        return cacacc.Result;
      }

      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ConcreteActionChangeFolder Instance = new global::IxdaRio.Reporting.NameResolutionReport.ConcreteActionChangeFolder();
    }

    /// <summary>
    /// Combines the folded results of an action change's identifier with those of its page action,
    /// identifier results first.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionChangePositionFolder : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ActionChangePositionFolder() {
      }

      /// <summary>
      /// The Positioning argument p is accepted to fit the fold's expected shape but plays no part
      /// in the result, and neither does ctx.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Positioning p, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> aidacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> paacc) {
        // Order matters to the report: identifier results come first, then page-action results. If
        // aidacc yields x and paacc yields y, z, the output is x, y, z.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(aidacc.Result, paacc.Result);
      }

      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ActionChangePositionFolder Instance = new global::IxdaRio.Reporting.NameResolutionReport.ActionChangePositionFolder();
    }

    /// <summary>
    /// Combines an action's identifier results with its property results, in that order, and
    /// ignores the node path.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionPropertyFolder : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ActionPropertyFolder() {
      }

      /// <summary>
      /// Uses only the Result of each accumulator. If either accumulator's Result is an empty
      /// sequence, the output is simply the other one.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> aidacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> pacc) {
        // Identifier results precede property results. With aidacc yielding a and pacc yielding b,
        // c, enumeration gives a, b, c.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(aidacc.Result, pacc.Result);
      }

      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ActionPropertyFolder Instance = new global::IxdaRio.Reporting.NameResolutionReport.ActionPropertyFolder();
    }

    /// <summary>
    /// Combines the results for an action change's leading identifier with those folded from a list
    /// of identifiers.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionChangeNamesFolder : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ActionChangeNamesFolder() {
      }

      /// <summary>
      /// The Positioning argument psng is ignored. The list's accumulator already covers every
      /// identifier in the list, so no per-element work happens here.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Positioning psng, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> aidacc, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> idsacc) {
        // Leading identifier results come first. With aidacc empty and idsacc yielding x, y, the
        // result enumerates just x, y.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(aidacc.Result, idsacc.Result);
      }

      /// <summary>
      /// No state, so a single shared instance serves every action-change-names fold.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ActionChangeNamesFolder Instance = new global::IxdaRio.Reporting.NameResolutionReport.ActionChangeNamesFolder();
    }

    /// <summary>
    /// Provides a fixed starting sequence for action changes. Unlike the singleton callbacks it
    /// holds state, so each distinct seed needs its own instance and there is no static Instance.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionChangeEmptyResult : FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      /// <summary>
      /// The field is public and writable: assigning a different sequence after construction
      /// changes what every later Invoke returns.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> initial;

      /// <summary>
      /// Takes the seed sequence whose reference the fold will receive back on each call.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ActionChangeEmptyResult(global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> initial) {
        // Stores the reference only; the sequence is neither enumerated nor copied at
        // construction.
        this.initial = initial;
      }

      /// <summary>
      /// Ignores ctx entirely, so the result is the same whatever path is passed, including null,
      /// because the path is never dereferenced.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        // Returns the captured reference itself. Enumerating the result twice walks the captured
        // sequence twice, since no snapshot is taken.
        return this.initial;
      }
    }

    /// <summary>
    /// Appends the folded results of two sibling action changes, left sibling first.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionChangeAppender : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ActionChangeAppender() {
      }

      /// <summary>
      /// Neither accumulator is inspected beyond its Result, and the path is unused. The output
      /// depends only on the two child sequences and their order.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> ac1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> ac2acc) {
        // Lazy concatenation: if ac1acc yields a and ac2acc yields b, c, the output is a, b, c,
        // and enumeration of either input waits until the caller enumerates the result.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(ac1acc.Result, ac2acc.Result);
      }

      /// <summary>
      /// Stateless, so one static instance serves every pair of action changes.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ActionChangeAppender Instance = new global::IxdaRio.Reporting.NameResolutionReport.ActionChangeAppender();
    }

    /// <summary>
    /// Unwraps one folded action change so its results pass upward unchanged.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionChangeResult : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ActionChangeResult() {
      }

      /// <summary>
      /// Only acacc.Result is used. The node contributes no results of its own beyond what its
      /// children produced.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ActionChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> acacc) {
        // Same reference returned, no copy and no enumeration.
        return acacc.Result;
      }

      /// <summary>
      /// One shared instance suffices because the class has no fields.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ActionChangeResult Instance = new global::IxdaRio.Reporting.NameResolutionReport.ActionChangeResult();
    }

    /// <summary>
    /// Folds a concrete view change carrying a position array; the output is just the child's
    /// accumulated results.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConcreteViewChangeFolder : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteViewChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConcreteViewChangeFolder() {
      }

      /// <summary>
      /// The position array p is not read, so location does not affect the results produced here.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ConcreteViewChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> cvcacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        // Passes the child's sequence through unchanged.
        return cvcacc.Result;
      }

      /// <summary>
      /// Stateless singleton for concrete view changes.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ConcreteViewChangeFolder Instance = new global::IxdaRio.Reporting.NameResolutionReport.ConcreteViewChangeFolder();
    }

    /// <summary>
    /// Combines an optional identifier with a list of view entries. Each entry is a tuple of
    /// identifier, property, optional layout and position array, as the type arguments show.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OptionalIdentifierViewAppender : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal OptionalIdentifierViewAppender() {
      }

      /// <summary>
      /// Only the two accumulators matter. ctx, p and keywordId are dropped, so the keyword
      /// identifier contributes no results of its own here.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Positioning p, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> idOptacc, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> viewacc, global::Vallavan.Syntax.Identifier keywordId) {
        // Optional-identifier results precede the view list's results. Whether the identifier was
        // present is not checked; its accumulator is appended as given.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(idOptacc.Result, viewacc.Result);
      }

      /// <summary>
      /// No fields, so one shared instance serves every call.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.OptionalIdentifierViewAppender Instance = new global::IxdaRio.Reporting.NameResolutionReport.OptionalIdentifierViewAppender();
    }

    /// <summary>
    /// Joins identifier results with property results, identifier first. Its signature and
    /// behaviour match ActionPropertyFolder, but it is a separate class with its own instance.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierPropertyJoin : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal IdentifierPropertyJoin() {
      }

      /// <summary>
      /// ctx is ignored, and the output depends only on the two accumulators' Result values.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> idacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> pacc) {
        // With idacc yielding n and pacc yielding q, r, enumeration yields n, q, r.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(idacc.Result, pacc.Result);
      }

      /// <summary>
      /// Stateless singleton, reusable everywhere this shape is needed.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.IdentifierPropertyJoin Instance = new global::IxdaRio.Reporting.NameResolutionReport.IdentifierPropertyJoin();
    }

    /// <summary>
    /// Combines an optional identifier's results with those folded from a plain list of
    /// identifiers.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OptionalIdentifierListAppender : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal OptionalIdentifierListAppender() {
      }

      /// <summary>
      /// p and keywordId are accepted but unused. The list's accumulator is named viewacc, as in
      /// OptionalIdentifierViewAppender, and its type here is a list of identifiers.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Positioning p, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> idOptacc, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> viewacc, global::Vallavan.Syntax.Identifier keywordId) {
        // Optional-identifier results first, then the list's. If the first accumulator's Result is
        // empty, the output is just the list's results.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(idOptacc.Result, viewacc.Result);
      }

      /// <summary>
      /// One shared instance, as the class holds no state.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.OptionalIdentifierListAppender Instance = new global::IxdaRio.Reporting.NameResolutionReport.OptionalIdentifierListAppender();
    }

    /// <summary>
    /// Behaves exactly like ActionChangeEmptyResult: it always returns the captured sequence, whatever
    /// path is passed in.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewChangeEmptyResult : FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      /// <summary>
      /// Public and writable, so reassigning it after construction changes later results.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> initial;

      /// <summary>
      /// Captures the seed sequence this callback will return for view changes.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ViewChangeEmptyResult(global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> initial) {
        // Keeps the reference without enumerating or copying it.
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        // No snapshot is taken, so any change in what the captured sequence yields shows up in
        // later enumerations of the returned value.
        return this.initial;
      }
    }

    /// <summary>
    /// Appends the folded results of two sibling view changes, left sibling first.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewChangeAppender : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ViewChangeAppender() {
      }

      /// <summary>
      /// The path is unused. The result is fully determined by view1acc and view2acc.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> view1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> view2acc) {
        // If view1acc yields a, b and view2acc yields nothing, the output is a, b. Concatenation
        // is lazy, so neither input is enumerated here.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(view1acc.Result, view2acc.Result);
      }

      /// <summary>
      /// Stateless, shared instance.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ViewChangeAppender Instance = new global::IxdaRio.Reporting.NameResolutionReport.ViewChangeAppender();
    }

    /// <summary>
    /// Passes a single folded view change's results through unchanged.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewChangeResult : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ViewChangeResult() {
      }

      /// <summary>
      /// Only viewacc.Result is read; ctx is ignored.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> viewacc) {
        // Returns the same reference, so no extra results are added for the view-change node.
        return viewacc.Result;
      }

      /// <summary>
      /// Single shared instance, since there is no state.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ViewChangeResult Instance = new global::IxdaRio.Reporting.NameResolutionReport.ViewChangeResult();
    }

    /// <summary>
    /// Folds the report data items node, which carries a position array; only the child's results
    /// are returned.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemsFolder : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReportDataItemsFolder() {
      }

      /// <summary>
      /// The position array p is ignored, so the results do not depend on source location.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> dsiacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        // Hands the child's sequence straight back.
        return dsiacc.Result;
      }

      /// <summary>
      /// Stateless singleton.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ReportDataItemsFolder Instance = new global::IxdaRio.Reporting.NameResolutionReport.ReportDataItemsFolder();
    }

    /// <summary>
    /// Seed callback for report data items, holding a sequence given at construction.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemsEmptyResult : FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      /// <summary>
      /// Public and writable, so later Invoke calls return whatever this field holds at that
      /// moment.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> initial;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReportDataItemsEmptyResult(global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> initial) {
        // Stores the reference only; nothing is enumerated or copied.
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        // Returns the captured sequence for any path, including null, since ctx is never used.
        return this.initial;
      }
    }

    /// <summary>
    /// Appends the folded results of two sibling report data item groups, left first.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemsAppender : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReportDataItemsAppender() {
      }

      /// <summary>
      /// The path is ignored, so output depends only on the two accumulators.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> dsi2acc) {
        // With dsi1acc yielding a and dsi2acc yielding b, enumeration gives a, b. The append is
        // lazy and preserves order.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(dsi1acc.Result, dsi2acc.Result);
      }

      /// <summary>
      /// One shared instance serves every call.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ReportDataItemsAppender Instance = new global::IxdaRio.Reporting.NameResolutionReport.ReportDataItemsAppender();
    }

    /// <summary>
    /// Folds one report data item in two stages. The five-argument Invoke captures its inputs and
    /// returns a ReportElementBinding, which produces results only once a position array is applied
    /// to it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemFolder : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>> {
      /// <summary>
      /// The constructor stores nothing, so the shared Instance can back every data item.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReportDataItemFolder() {
        
      }

      /// <summary>
      /// Does no combining itself. Nothing is enumerated until the returned function is applied to
      /// positions, and id, tref and ctx are only carried along.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> pacc) {
        // Passing this records the creating folder in the binding's Factory field; the binding's
        // Invoke never reads it back.
        return new global::IxdaRio.Reporting.NameResolutionReport.ReportElementBinding(this, ctx, id, tref, eltacc, pacc);
      }

      /// <summary>
      /// Stateless singleton; each call still allocates a fresh ReportElementBinding holding that
      /// call's arguments.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ReportDataItemFolder Instance = new global::IxdaRio.Reporting.NameResolutionReport.ReportDataItemFolder();
    }

    /// <summary>
    /// Function returned by ReportDataItemFolder. It holds the five earlier arguments until the
    /// position array arrives.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportElementBinding : FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      /// <summary>
      /// The folder that created this binding. It is stored but not consulted when the binding
      /// runs.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::IxdaRio.Reporting.NameResolutionReport.ReportDataItemFolder Factory;

      /// <summary>
      /// Node path at binding time; kept but not read by Invoke.
      /// </summary>
      public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

      /// <summary>
      /// The data item's identifier is stored but does not affect the results produced by Invoke.
      /// </summary>
      public global::Vallavan.Syntax.Identifier id;

      /// <summary>
      /// The object reference is stored and likewise not used in computing the results.
      /// </summary>
      public global::Vallavan.Syntax.ObjectReference tref;

      /// <summary>
      /// Folded results of the item's element. Invoke reads its Result only when called, not at
      /// construction.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> eltacc;

      /// <summary>
      /// Folded property results, appended after the element results when the binding is invoked.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> pacc;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReportElementBinding(global::IxdaRio.Reporting.NameResolutionReport.ReportDataItemFolder factory, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> pacc) {
        // Copies every argument into a field so the later single-argument Invoke can reach them.
        this.Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.tref = tref;
        this.eltacc = eltacc;
        this.pacc = pacc;
      }

      /// <summary>
      /// The position array p is ignored. The output depends only on the two stored accumulators.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        // The Result values are taken at call time, so reassigning the public eltacc or pacc
        // fields after construction changes what this returns.
        global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> eltacc = this.eltacc;
        global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> pacc = this.pacc;
        // Element results precede property results. With eltacc yielding e1 and pacc yielding p1,
        // p2, enumeration gives e1, p1, p2.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(eltacc.Result, pacc.Result);
      }
    }

    /// <summary>
    /// Seed callback for report columns, returning a sequence captured at construction.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportColumnsEmptyResult : FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      /// <summary>
      /// Public and writable. Later Invoke calls return whatever this field holds at that moment.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> initial;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReportColumnsEmptyResult(global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> initial) {
        // Stores the reference without enumerating or copying the sequence.
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        // Same captured reference for any path; ctx is never used.
        return this.initial;
      }
    }

    /// <summary>
    /// Appends the folded results of two sibling report column groups, left first.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportColumnsAppender : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReportColumnsAppender() {
      }

      /// <summary>
      /// Although the parameters are named dsi1acc and dsi2acc, their types are folds over
      /// ReportColumns. The path is ignored.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>> dsi2acc) {
        // Lazy, order-preserving concatenation: a from the first and b, c from the second gives a,
        // b, c.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::IxdaRio.Reporting.NameResolutionResult>(dsi1acc.Result, dsi2acc.Result);
      }

      /// <summary>
      /// Stateless singleton for report columns.
      /// </summary>
      internal static readonly global::IxdaRio.Reporting.NameResolutionReport.ReportColumnsAppender Instance = new global::IxdaRio.Reporting.NameResolutionReport.ReportColumnsAppender();
    }

    [global::System.Serializable]
    internal sealed partial class AccessResolverFactory : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>, global::Vallavan.Syntax.Position, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.Reporting.NameResolutionResult>>> {
      /// <summary>
      /// The type signature takes a path, an identifier, a folded expression, a folded property and
      /// a single Position, and returns a function awaiting a position array, the same two-stage
      /// shape as ReportDataItemFolder. The constructor stores nothing.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AccessResolverFactory() {
        
      }
    }
  }
}
