/*
 * Supplies the per-node callbacks for a fold over syntax nodes that looks for a NodePath, with
 * each callback returning an FSharpValueOption<NodePath>. Combining callbacks read the Result of
 * children that have already been folded and return the first one that IsSome, in a fixed order,
 * so the earliest match in that order wins and ValueNone comes back only when every consulted
 * child is ValueNone. Leaf callbacks ignore their arguments and answer with a value captured when
 * they were built. Callbacks without state are shared through static instance fields. Callbacks
 * that capture a value, or the arguments of a curried call, keep them in public fields that their
 * constructors set.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using Vallavan.Syntax;
using Vallavan.Semantics;
using Vallavan.Folder;
namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions {
  internal sealed partial class ConditionalPathSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Single shared instance; the selector has no fields, so one object can serve every
    /// conditional expression the fold visits.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.ConditionalPathSelector ConditionalPathSelectorInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.ConditionalPathSelector();
    
    /// <summary>
    /// Combines the folded condition and both branches of a conditional expression. It returns the
    /// first result that holds a path, checking the condition first, then the true branch, then the
    /// false branch. Example: condition ValueNone, ifTrue Some(a) and ifFalse Some(b) give Some(a).
    /// If all three are ValueNone, the false branch's ValueNone is what comes back.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> condition, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> ifTrue, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> ifFalse, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      // The condition is checked first, so a path found inside it shadows any path found in either
      // branch.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> conditionResult = condition.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> ifTrueResult = ifTrue.Result;
      // firstFound holds the condition's path when it has one, otherwise whatever the true branch
      // produced, which can itself be ValueNone.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> firstFound = conditionResult.IsSome ? conditionResult : ifTrueResult;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> ifFalseResult = ifFalse.Result;
      // The false branch is only the fallback: its result is used just when neither the condition
      // nor the true branch produced a path.
      return firstFound.IsSome ? firstFound : ifFalseResult;
    }
  }
  
  /// <summary>
  /// Joins two folded child expressions plus a position array into one optional path, giving
  /// priority to the first child.
  /// </summary>
  internal sealed class FirstSomePathCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// The type has no fields, so the constructor has nothing to initialise; callers use the shared
    /// instance below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal FirstSomePathCombiner() {
      
    }
    /// <summary>
    /// Shared stateless instance, reused for every pair of expressions this callback combines.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.FirstSomePathCombiner FirstSomePathCombinerInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.FirstSomePathCombiner();
    
    /// <summary>
    /// Left-first choice: e1acc's result wins when it holds a path, otherwise e2acc's result is
    /// returned unchanged. Example: e1 ValueNone and e2 Some(q) give Some(q). When both hold paths,
    /// e1's is kept and e2's is dropped. ctx and p do not affect the outcome.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> e1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> e2acc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = e1acc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = e2acc.Result;
      return first.IsSome ? first : second;
    }
  }
  
  /// <summary>
  /// Takes the same arguments as FirstSomePathCombiner and makes the same left-first choice between
  /// two folded expressions.
  /// </summary>
  internal sealed class PathChoiceCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Constructor with no state to set up; the static instance below is the shared copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PathChoiceCombiner() {
      
    }
    /// <summary>
    /// One shared instance is enough because Invoke depends only on its arguments.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.PathChoiceCombiner PathChoiceCombinerInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.PathChoiceCombiner();
    
    /// <summary>
    /// Whichever child is passed first takes priority. Swapping the two arguments at a call site
    /// would change which path is reported when both children contain one.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> e1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> e2acc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = e1acc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = e2acc.Result;
      return first.IsSome ? first : second;
    }
  }
  
  /// <summary>
  /// Leaf callback for nodes that carry a string. It takes a NodePath, the string and positions,
  /// and answers with the value stored at construction.
  /// </summary>
  internal sealed class ConstantPathResolver : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// DebuggerBrowsable Never hides this field from debugger variable windows; it stays public and
    /// can still be read and written from code.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
    
    /// <summary>
    /// Captures the result this leaf will report; a ValueNone here makes the leaf contribute
    /// nothing to the search.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantPathResolver(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
      // The field is set only here within this type, so each instance reports one fixed answer.
      this.initial = initial;
    }
    
    /// <summary>
    /// Neither the string s nor ctx nor p is inspected, so two leaves with different text give the
    /// same result.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string s, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      return initial;
    }
  }
  
  /// <summary>
  /// Has the same shape and behaviour as ConstantPathResolver: a three-argument leaf callback
  /// (NodePath, string, positions) that answers with its stored initial value.
  /// </summary>
  internal sealed class ConstantPathLookup : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Hidden from debugger views like the other captured fields; it holds the answer this callback
    /// gives.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
    
    /// <summary>
    /// Stores the captured value; nothing in this type derives or changes it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantPathLookup(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
      this.initial = initial;
    }
    
    /// <summary>
    /// Because the result does not depend on ctx, s or p, the outcome for any leaf using this
    /// callback is fixed when the object is built.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string s, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      return initial;
    }
  }
  
  /// <summary>
  /// Another three-argument leaf callback over a NodePath, a string and positions. It returns its
  /// captured initial value unchanged.
  /// </summary>
  internal sealed class ConstantPathBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
    
    /// <summary>
    /// Keeps the constructor argument as the value every call returns.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantPathBinder(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
      this.initial = initial;
    }
    
    /// <summary>
    /// Returns the captured value directly, whatever the string and positions are.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string s, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      return initial;
    }
  }
  
  /// <summary>
  /// Leaf callback for nodes that carry only positions: it takes a NodePath and a position array
  /// and returns the captured initial value.
  /// </summary>
  internal sealed class ConstantPathProvider : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
    
    /// <summary>
    /// Records the value to hand back; a Some here means every leaf routed through this callback
    /// reports that same path.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantPathProvider(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
      this.initial = initial;
    }
    
    /// <summary>
    /// ctx and p are accepted to fit the fold's signature but play no part in the result.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      return initial;
    }
  }
  
  /// <summary>
  /// Single-argument leaf callback. It derives directly from FSharpFunc rather than an
  /// OptimizedClosures type because it takes only the NodePath.
  /// </summary>
  internal sealed class ConstantPathSupplier : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
    
    /// <summary>
    /// Captures the one value every invocation returns.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantPathSupplier(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
      this.initial = initial;
    }
    
    /// <summary>
    /// Returns the stored value for any ctx, so the result never varies between calls on the same
    /// instance.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
      return initial;
    }
  }
  
  /// <summary>
  /// Joins two folded (VariableDeclaration, VariableScope) pairs. Unlike the expression combiners,
  /// it takes no position array.
  /// </summary>
  internal sealed class VariableDeclarationPathCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<global::System.Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, Folded<global::System.Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Stateless constructor; the shared instance below is the copy in use.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal VariableDeclarationPathCombiner() {
      
    }
    
    /// <summary>
    /// Shared instance; the combiner keeps no per-call state, so reuse across declarations is
    /// possible.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationPathCombiner VariableDeclarationPathCombinerInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationPathCombiner();
    
    /// <summary>
    /// The first pair's result wins when it holds a path. Example: d1 ValueNone and d2 Some(v) give
    /// Some(v); d1 Some(u) gives Some(u) whatever d2 holds. With both ValueNone, the result is
    /// ValueNone.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<global::System.Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> d1acc, Folded<global::System.Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> d2acc) {
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = d1acc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = d2acc.Result;
      return first.IsSome ? first : second;
    }
  }
  
  /// <summary>
  /// Curried callback: its Invoke takes five arguments (context, folded annotations, identifier,
  /// folded type, scope) and returns a function that still awaits a position array.
  /// </summary>
  internal sealed class VariableDeclarationBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.TypeDefinition, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, Vallavan.Syntax.VariableScope, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>> {
    /// <summary>
    /// The binder has no fields; all per-call data is moved into the VariableDeclarationBinding it
    /// creates.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal VariableDeclarationBinder() {
      
    }
    
    /// <summary>
    /// Does no searching itself. It packs its arguments into a VariableDeclarationBinding, and the
    /// choice between annotations and type is made only when that binding is applied to positions.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> annosacc, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.TypeDefinition, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> tacc, Vallavan.Syntax.VariableScope scope) {
      return new global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationBinding(this, ctx, annosacc, id, tacc, scope);
    }
    
    /// <summary>
    /// Shared binder instance; every binding it creates points back to it through Owner.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationBinder VariableDeclarationBinderInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationBinder();
  }
  
  /// <summary>
  /// Function value that holds the five arguments given to VariableDeclarationBinder.Invoke until
  /// the position array arrives. Only then does it choose a result.
  /// </summary>
  internal sealed class VariableDeclarationBinding : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Back-reference to the binder that created this binding; Invoke below does not consult it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationBinder Owner;
    
    /// <summary>
    /// NodePath passed to the binder, kept with the other arguments; the path choice below does not
    /// read it.
    /// </summary>
    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
    
    /// <summary>
    /// Folded annotation list; its Result is checked first when the binding is applied.
    /// </summary>
    public Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> annosacc;
    
    /// <summary>
    /// Declared identifier as passed to the binder; the returned path does not depend on it.
    /// </summary>
    public global::Vallavan.Syntax.Identifier id;
    
    /// <summary>
    /// Folded type definition; its Result is used only when the annotations yield no path.
    /// </summary>
    public Folded<Vallavan.Syntax.TypeDefinition, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> tacc;
    
    /// <summary>
    /// Variable scope as passed in; it does not take part in choosing the result.
    /// </summary>
    public global::Vallavan.Syntax.VariableScope scope;
    
    /// <summary>
    /// Copies each argument into its matching field, with no checks or transformation; the binding
    /// reads these fields later in Invoke.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal VariableDeclarationBinding(global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationBinder owner, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> annosacc, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.TypeDefinition, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> tacc, Vallavan.Syntax.VariableScope scope) {
      this.Owner = owner;
      this.ctx = ctx;
      this.annosacc = annosacc;
      this.id = id;
      this.tacc = tacc;
      this.scope = scope;
    }
    
    /// <summary>
    /// The positions p are not used. The answer depends only on annosacc and tacc, with annotations
    /// taking priority over the type. Example: annotations ValueNone and type Some(t) give Some(t);
    /// annotations Some(n) give Some(n) whatever the type holds.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> annotationsResult = this.annosacc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> typeResult = this.tacc.Result;
      return annotationsResult.IsSome ? annotationsResult : typeResult;
    }
  }
  
  /// <summary>
  /// Callback for a variable declaration that may carry an access modifier. It forwards the folded
  /// declaration's result.
  /// </summary>
  internal sealed class VariableAccessPathSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier>, Folded<Vallavan.Syntax.VariableDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// No fields to initialise; the static instance below is shared.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal VariableAccessPathSelector() {
      
    }
    /// <summary>
    /// Shared stateless instance for every variable declaration node with an optional access
    /// modifier.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableAccessPathSelector VariableAccessPathSelectorInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableAccessPathSelector();
    
    /// <summary>
    /// vam is an F# option. Whether or not an access modifier is present, the result is the
    /// declaration's own, so a modifier never contributes a path.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier> vam, Folded<Vallavan.Syntax.VariableDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> vacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      return vacc.Result;
    }
  }
  
  /// <summary>
  /// Joins one folded group of variable declarations with the folded list of the following groups,
  /// giving priority to the single group.
  /// </summary>
  internal sealed class VariableDeclarationsPathCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<global::Vallavan.Syntax.VariableDeclarations, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Stateless constructor; the instance below is shared.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal VariableDeclarationsPathCombiner() {
      
    }
    /// <summary>
    /// One shared instance serves every group-and-rest pair.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationsPathCombiner VariableDeclarationsPathCombinerInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.VariableDeclarationsPathCombiner();
    
    /// <summary>
    /// vdsacc is the folded single group and vdssacc the folded remaining list. Example: the group
    /// ValueNone with the rest Some(w) gives Some(w). If both hold paths, the single group's path
    /// wins, so the group supplied as vdsacc takes precedence over any in the list.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<global::Vallavan.Syntax.VariableDeclarations, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> vdsacc, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> vdssacc) {
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = vdsacc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = vdssacc.Result;
      return first.IsSome ? first : second;
    }
  }
  
  /// <summary>
  /// Single-argument callback that ignores the NodePath it receives and returns the value it
  /// captured. It behaves like ConstantPathSupplier.
  /// </summary>
  internal sealed class InitialPathProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// The captured answer, hidden from debugger variable views.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
    
    /// <summary>
    /// Stores the value that Invoke will return for every call.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal InitialPathProvider(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
      this.initial = initial;
    }
    
    /// <summary>
    /// Answers identically for every ctx, so callers get back exactly what was given to the
    /// constructor.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
      return initial;
    }
  }
  
  /// <summary>
  /// Joins two folded parameter declarations plus a position array, giving priority to the first
  /// declaration.
  /// </summary>
  internal sealed class ParameterDeclarationPathCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<global::Vallavan.Syntax.ParameterDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, Folded<global::Vallavan.Syntax.ParameterDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// No state; the shared instance below is used.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ParameterDeclarationPathCombiner() {
      
    }
    /// <summary>
    /// Shared stateless instance for all parameter declaration pairs.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.ParameterDeclarationPathCombiner ParameterDeclarationPathCombinerInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.ParameterDeclarationPathCombiner();
    
    /// <summary>
    /// d1acc wins when it holds a path. Example: d1 ValueNone and d2 Some(r) give Some(r); with
    /// both ValueNone the result is ValueNone. ctx and p do not influence the choice.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<global::Vallavan.Syntax.ParameterDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> d1acc, Folded<global::Vallavan.Syntax.ParameterDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> d2acc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = d1acc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = d2acc.Result;
      return first.IsSome ? first : second;
    }
  }
  
  /// <summary>
  /// Callback for a single parameter declaration that has an evaluation mode, an identifier and a
  /// folded type. The result comes from the type alone.
  /// </summary>
  internal sealed class ParameterEvaluationTypePathSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.ParameterEvaluation, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.TypeDefinition, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Nothing to initialise; callers go through the static instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ParameterEvaluationTypePathSelector() {
      
    }
    /// <summary>
    /// Shared instance, safe to reuse because Invoke reads only its arguments.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.ParameterEvaluationTypePathSelector ParameterEvaluationTypePathSelectorInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.ParameterEvaluationTypePathSelector();
    
    /// <summary>
    /// pe, id, ctx and p are accepted but not read, so two parameters with the same folded type
    /// give the same result regardless of their names or evaluation mode.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.ParameterEvaluation pe, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.TypeDefinition, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> tacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      return tacc.Result;
    }
  }
  
  /// <summary>
  /// Combines an optional folded group of variable declarations with a folded statement. It also
  /// captures an initial value that outranks both.
  /// </summary>
  internal sealed class StatementPathCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, Microsoft.FSharp.Core.FSharpOption<Folded<Vallavan.Syntax.VariableDeclarations, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>>, Folded<Vallavan.Syntax.Statement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Captured value consulted before either child; a Some here decides the result on its own.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
    
    /// <summary>
    /// Stores the value that takes priority in Invoke.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal StatementPathCombiner(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
      this.initial = initial;
    }
    
    /// <summary>
    /// Priority order is the captured initial value, then the declarations (when present), then the
    /// statement.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Microsoft.FSharp.Core.FSharpOption<Folded<Vallavan.Syntax.VariableDeclarations, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>> vacc, Folded<Vallavan.Syntax.Statement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> sacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
      // Starts from the captured value, so with no declarations the statement is compared against
      // initial alone.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> declarationsResult = this.initial;
      // vacc is an F# option, whose None case is represented as null, so this test checks for
      // Some. Without declarations, declarationsResult stays at initial.
      if (vacc != null) {
        // Reads the folded declarations' result from inside the option.
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> variablesResult = vacc.Value.Result;
        // A path already held by initial shadows the declarations' result.
        declarationsResult = this.initial.IsSome ? this.initial : variablesResult;
      }
      
      // The statement's result is the last fallback.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> statementResult = sacc.Result;
      // Example: with initial ValueNone, vacc None and sacc Some(s), declarationsResult stays
      // ValueNone and Some(s) is returned. With initial ValueNone and a vacc whose result is
      // Some(x), Some(x) is returned. With initial Some(i), Some(i) is returned whatever vacc and
      // sacc hold.
      return declarationsResult.IsSome ? declarationsResult : statementResult;
    }
  }
  
  /// <summary>
  /// Callback for a type definition with an optional identifier. It forwards the folded
  /// definition's result.
  /// </summary>
  internal sealed class TypeDefinitionPathSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>, Folded<Vallavan.Syntax.TypeDefinition, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
    /// <summary>
    /// Stateless constructor; the shared instance below is used.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal TypeDefinitionPathSelector() {
      
    }
    /// <summary>
    /// Shared instance for all type definition nodes with an optional name.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.TypeDefinitionPathSelector TypeDefinitionPathSelectorInstance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.TypeDefinitionPathSelector();
    
    /// <summary>
    /// idOpt, present or not, has no effect: the result is exactly the folded definition's Result,
    /// ValueNone included.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> idOpt, Folded<Vallavan.Syntax.TypeDefinition, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> tdacc) {
      return tdacc.Result;
    }
  }
}
