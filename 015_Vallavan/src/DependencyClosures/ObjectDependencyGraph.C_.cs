/*
 * Defines small F# function objects for working with object dependency graphs. These are
 * predicates over (source, dependency type, target) tuples, and projections that turn such a tuple
 * into a target, an ObjectReference, a QualifiedObjectReference or an ObjectDependency. The file
 * also has converters for aggregate dependencies, curried string-function wrappers and a
 * node-to-string formatter. Each class derives from FSharpFunc, so any instance can be passed to
 * SeqModule and other F# collection functions as an ordinary function value. Stateless classes
 * expose one shared static Instance, while classes that capture a dependency type, an inner
 * function or the graph take it through a constructor or a public field. The neighbour enumerator
 * chains two of them: it searches the graph's links for a node, keeps triples whose property falls
 * in a fixed range, and yields their subjects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace DependencyClosures {
  /// <summary>
  /// Groups the function objects as nested classes. The outer static class holds no state, so every
  /// piece of state lives in an instance field of one of the nested classes.
  /// </summary>
  internal static class DependencyFunctions {
    /// <summary>
    /// Turns one key/value entry into an AggregateObjectDependency, with the reference as the key
    /// and a Flags64 set of dependency types as the value. This lets a collection of such pairs be
    /// projected entry by entry with an F# map function.
    /// </summary>
    [Serializable]
    internal sealed class AggregateDependencyConverter : FSharpFunc<KeyValuePair<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Basis.Flags64<global::Vallavan.Index.ObjectDependencyType>>, global::Vallavan.Index.AggregateObjectDependency> {
      [DebuggerNonUserCode()]
      internal AggregateDependencyConverter() {
      }
      /// <summary>
      /// Copies Key and Value straight into the constructor. No flags are merged or checked here,
      /// so the flag set reaches the result exactly as it was in the entry.
      /// </summary>
      public override global::Vallavan.Index.AggregateObjectDependency Invoke(KeyValuePair<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Basis.Flags64<global::Vallavan.Index.ObjectDependencyType>> kv) {
        return new global::Vallavan.Index.AggregateObjectDependency(kv.Key, kv.Value);
      }
      /// <summary>
      /// Stateless, so one shared instance can be reused instead of allocating a new function
      /// object for each projection.
      /// </summary>
      internal static readonly AggregateDependencyConverter Instance = new AggregateDependencyConverter();
    }
    /// <summary>
    /// Typed as a function from IFormattableObjectReference to string, the same type that
    /// NodeLabelFormatter expects in its Formatter field.
    /// </summary>
    [Serializable]
    internal sealed class FormattableReferenceFormatter : FSharpFunc<global::Vallavan.Syntax.IFormattableObjectReference, string> {
      [DebuggerNonUserCode()]
      internal FormattableReferenceFormatter() {
      }
      /// <summary>
      /// One shared instance of the formatter type.
      /// </summary>
      internal static readonly FormattableReferenceFormatter Instance = new FormattableReferenceFormatter();
    }
    /// <summary>
    /// Adapts any string-to-string F# function by forwarding each call to Inner. It is the
    /// innermost link in the chain that CurriedStringFunctionWrapper3 and
    /// CurriedStringFunctionWrapper build.
    /// </summary>
    [Serializable]
    internal sealed class StringFunctionWrapper : FSharpFunc<string, string> {
      /// <summary>
      /// Hidden from debugger variable windows by the attribute; this has no effect on behaviour. A
      /// null Inner makes Invoke throw NullReferenceException.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, string> Inner;
      [DebuggerNonUserCode()]
      internal StringFunctionWrapper(FSharpFunc<string, string> inner) {
      this.Inner = inner;
      }
      /// <summary>
      /// Returns whatever Inner returns for the same argument, so wrapping never changes a result.
      /// For example, if Inner upper-cases text, Invoke("ab") yields "AB" here too.
      /// </summary>
      public override string Invoke(string argument) {
        return this.Inner.Invoke(argument);
      }
    }
    /// <summary>
    /// Wraps a two-argument curried string function. Applying it to the first string returns a
    /// one-argument function that still forwards through a wrapper rather than exposing Inner's
    /// partial result directly.
    /// </summary>
    [Serializable]
    internal sealed class CurriedStringFunctionWrapper : FSharpFunc<string, FSharpFunc<string, string>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, string>> Inner;
      [DebuggerNonUserCode()]
      internal CurriedStringFunctionWrapper(FSharpFunc<string, FSharpFunc<string, string>> inner) {
      this.Inner = inner;
      }
      /// <summary>
      /// Applies Inner to the first argument and wraps the partially applied function in a
      /// StringFunctionWrapper. The second argument is consumed later, when that wrapper is
      /// invoked. Each call allocates a new wrapper object.
      /// </summary>
      public override FSharpFunc<string, string> Invoke(string argument) {
        FSharpFunc<string, string> inner = this.Inner.Invoke(argument);
        return new StringFunctionWrapper(inner);
      }
    }
    /// <summary>
    /// Three-argument form of the same pattern: each application consumes one string and returns
    /// the next, smaller wrapper.
    /// </summary>
    [Serializable]
    internal sealed class CurriedStringFunctionWrapper3 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> Inner;
      [DebuggerNonUserCode()]
      internal CurriedStringFunctionWrapper3(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> inner) {
      this.Inner = inner;
      }
      /// <summary>
      /// Trace for arguments a, b, c: Invoke(a) gives a CurriedStringFunctionWrapper over Inner(a),
      /// and its Invoke(b) gives a StringFunctionWrapper over Inner(a)(b). That wrapper's Invoke(c)
      /// returns Inner(a)(b)(c), so the final result equals calling Inner directly one argument at
      /// a time.
      /// </summary>
      public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string argument) {
        FSharpFunc<string, FSharpFunc<string, string>> inner = this.Inner.Invoke(argument);
        return new CurriedStringFunctionWrapper(inner);
      }
    }
    /// <summary>
    /// Produces a string for a graph node in two steps. It first passes the node through the
    /// graph's options.arb function, then hands that function's result to Formatter.
    /// </summary>
    [Serializable]
    internal sealed class NodeLabelFormatter : FSharpFunc<global::Vallavan.Workspace.QualifiableObjectReference, string> {
      public global::Vallavan.Index.ObjectDependencyGraph @this;
      public FSharpFunc<global::Vallavan.Syntax.IFormattableObjectReference, string> Formatter;
      /// <summary>
      /// The node is paired with a null FSharpOption&lt;bool&gt;, which F# treats as None, so
      /// options.arb always receives an empty option from this call site. Whatever arb returns goes
      /// to Formatter unchanged, and Formatter's string is the result.
      /// </summary>
      public override string Invoke(global::Vallavan.Workspace.QualifiableObjectReference node) {
        return this.Formatter.Invoke(this.@this.options.arb.Invoke(new Tuple<global::Vallavan.Workspace.QualifiableObjectReference, FSharpOption<bool>>(node, null)));
      }
    }
    /// <summary>
    /// Typed as a function from ObjectDependencyType to string and exposed through one shared
    /// static instance.
    /// </summary>
    [Serializable]
    internal sealed class ObjectDependencyTypeFormatter : FSharpFunc<global::Vallavan.Index.ObjectDependencyType, string> {
      [DebuggerNonUserCode()]
      internal ObjectDependencyTypeFormatter() {
      }
      internal static readonly ObjectDependencyTypeFormatter Instance = new ObjectDependencyTypeFormatter();
    }
    /// <summary>
    /// A predicate over (source, dependency type, target) tuples that keeps every tuple. It fills a
    /// filter argument with a function that excludes nothing.
    /// </summary>
    [Serializable]
    internal sealed class AcceptAllDependencyTriples : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal AcceptAllDependencyTriples() {
      }
      /// <summary>
      /// Ignores all three items, so filtering with it keeps every element of the input, including
      /// tuples whose source has no module.
      /// </summary>
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        return true;
      }
      internal static readonly AcceptAllDependencyTriples Instance = new AcceptAllDependencyTriples();
    }
    /// <summary>
    /// Projects a dependency tuple onto its third item, the target reference, with any module
    /// qualification left in place.
    /// </summary>
    [Serializable]
    internal sealed class TripleTargetSelector : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Workspace.QualifiableObjectReference> {
      [DebuggerNonUserCode()]
      internal TripleTargetSelector() {
      }
      /// <summary>
      /// Deconstructs the tuple but returns only the target, discarding the source and kind.
      /// Projecting (A, k, B) yields B.
      /// </summary>
      public override global::Vallavan.Workspace.QualifiableObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return target;
      }
      internal static readonly TripleTargetSelector Instance = new TripleTargetSelector();
    }
    /// <summary>
    /// Accepts every tuple, with the same behaviour as AcceptAllDependencyTriples.
    /// </summary>
    [Serializable]
    internal sealed class AcceptAllDependencyTriplesAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal AcceptAllDependencyTriplesAlt() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        return true;
      }
      internal static readonly AcceptAllDependencyTriplesAlt Instance = new AcceptAllDependencyTriplesAlt();
    }
    /// <summary>
    /// Builds an ObjectDependency aimed at the tuple's target. It keeps the dependency type and
    /// passes null as the middle constructor argument.
    /// </summary>
    [Serializable]
    internal sealed class CreateTargetDependencyFromTriple : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Index.ObjectDependency> {
      [DebuggerNonUserCode()]
      internal CreateTargetDependencyFromTriple() {
      }
      /// <summary>
      /// Example: for (A, k, B) the result is ObjectDependency(B, null, k). The source A does not
      /// appear in the result at all.
      /// </summary>
      public override global::Vallavan.Index.ObjectDependency Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return new global::Vallavan.Index.ObjectDependency(target, null, kind);
      }
      internal static readonly CreateTargetDependencyFromTriple Instance = new CreateTargetDependencyFromTriple();
    }
    /// <summary>
    /// A predicate that keeps tuples whose dependency type equals the type captured at
    /// construction, regardless of source or target.
    /// </summary>
    [Serializable]
    internal sealed class DependencyTypeMatchFilter : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      /// <summary>
      /// The comparison value, fixed once per filter instance. Matching a different dependency type
      /// needs a separate instance.
      /// </summary>
      public global::Vallavan.Index.ObjectDependencyType dependencyType;
      [DebuggerNonUserCode()]
      internal DependencyTypeMatchFilter(global::Vallavan.Index.ObjectDependencyType dependencyType) {
      this.dependencyType = dependencyType;
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        // Plain enum equality, with no flag or bitwise matching: for a captured type k, (A, k, B)
        // passes and (A, j, B) fails whenever j differs from k.
        return kind == this.@dependencyType;
      }
    }
    /// <summary>
    /// The same projection as TripleTargetSelector: it returns the tuple's target item.
    /// </summary>
    [Serializable]
    internal sealed class TripleTargetSelectorAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Workspace.QualifiableObjectReference> {
      [DebuggerNonUserCode()]
      internal TripleTargetSelectorAlt() {
      }
      public override global::Vallavan.Workspace.QualifiableObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return target;
      }
      internal static readonly TripleTargetSelectorAlt Instance = new TripleTargetSelectorAlt();
    }
    /// <summary>
    /// Another predicate that accepts every tuple unconditionally.
    /// </summary>
    [Serializable]
    internal sealed class AcceptAllDependencyTriplesSecond : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal AcceptAllDependencyTriplesSecond() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        return true;
      }
      internal static readonly AcceptAllDependencyTriplesSecond Instance = new AcceptAllDependencyTriplesSecond();
    }
    /// <summary>
    /// Projects a tuple onto the bare ObjectReference of its target, leaving behind the Module part
    /// of the QualifiableObjectReference.
    /// </summary>
    [Serializable]
    internal sealed class TripleTargetObjectSelector : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Syntax.ObjectReference> {
      [DebuggerNonUserCode()]
      internal TripleTargetObjectSelector() {
      }
      public override global::Vallavan.Syntax.ObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        // Only target.Object is read, so the result carries no module information even when the
        // target had one.
        return target.Object;
      }
      internal static readonly TripleTargetObjectSelector Instance = new TripleTargetObjectSelector();
    }
    /// <summary>
    /// Accepts every tuple, like the other AcceptAllDependencyTriples classes.
    /// </summary>
    [Serializable]
    internal sealed class AcceptAllDependencyTriplesThird : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal AcceptAllDependencyTriplesThird() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        return true;
      }
      internal static readonly AcceptAllDependencyTriplesThird Instance = new AcceptAllDependencyTriplesThird();
    }
    /// <summary>
    /// The same construction as CreateTargetDependencyFromTriple: ObjectDependency(target, null,
    /// kind).
    /// </summary>
    [Serializable]
    internal sealed class CreateTargetDependencyFromTripleAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Index.ObjectDependency> {
      [DebuggerNonUserCode()]
      internal CreateTargetDependencyFromTripleAlt() {
      }
      public override global::Vallavan.Index.ObjectDependency Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return new global::Vallavan.Index.ObjectDependency(target, null, kind);
      }
      internal static readonly CreateTargetDependencyFromTripleAlt Instance = new CreateTargetDependencyFromTripleAlt();
    }
    /// <summary>
    /// Filters on dependency-type equality like DependencyTypeMatchFilter, with its own captured
    /// value.
    /// </summary>
    [Serializable]
    internal sealed class DependencyTypeMatchFilterAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      public global::Vallavan.Index.ObjectDependencyType dependencyType;
      [DebuggerNonUserCode()]
      internal DependencyTypeMatchFilterAlt(global::Vallavan.Index.ObjectDependencyType dependencyType) {
      this.dependencyType = dependencyType;
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return kind == this.@dependencyType;
      }
    }
    /// <summary>
    /// Same as TripleTargetObjectSelector: it returns target.Object.
    /// </summary>
    [Serializable]
    internal sealed class TripleTargetObjectSelectorAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Syntax.ObjectReference> {
      [DebuggerNonUserCode()]
      internal TripleTargetObjectSelectorAlt() {
      }
      public override global::Vallavan.Syntax.ObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return target.Object;
      }
      internal static readonly TripleTargetObjectSelectorAlt Instance = new TripleTargetObjectSelectorAlt();
    }
    /// <summary>
    /// A predicate that keeps only tuples whose source carries a module id. The target and the
    /// dependency type are not examined.
    /// </summary>
    [Serializable]
    internal sealed class ModuleSpecifiedFilter : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal ModuleSpecifiedFilter() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        // Module is an FSharpValueOption<Guid>, where Tag 1 is ValueSome and Tag 0 is ValueNone.
        // The test below is therefore true exactly when a module Guid is present.
        FSharpValueOption<Guid> moduleId = source.Module;
        return moduleId.Tag == 1;
      }
      internal static readonly ModuleSpecifiedFilter Instance = new ModuleSpecifiedFilter();
    }
    /// <summary>
    /// Builds a fully qualified reference from the tuple's first item, the source, not from the
    /// target. Both the module Guid and the Object come from item one.
    /// </summary>
    [Serializable]
    internal sealed class CreateQualifiedTargetFromTriple : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Workspace.QualifiedObjectReference> {
      [DebuggerNonUserCode()]
      internal CreateQualifiedTargetFromTriple() {
      }
      public override global::Vallavan.Workspace.QualifiedObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        // Reading Value on ValueNone throws, so this needs a source that has a module; the
        // ModuleSpecifiedFilter predicates in DependencyFunctions test exactly that. Example: a
        // source with module g and object o gives QualifiedObjectReference(g, o).
        FSharpValueOption<Guid> moduleId = source.Module;
        return new global::Vallavan.Workspace.QualifiedObjectReference(moduleId.Value, source.Object);
      }
      internal static readonly CreateQualifiedTargetFromTriple Instance = new CreateQualifiedTargetFromTriple();
    }
    /// <summary>
    /// Tests for a present source module, like ModuleSpecifiedFilter.
    /// </summary>
    [Serializable]
    internal sealed class ModuleSpecifiedFilterAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal ModuleSpecifiedFilterAlt() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return moduleId.Tag == 1;
      }
      internal static readonly ModuleSpecifiedFilterAlt Instance = new ModuleSpecifiedFilterAlt();
    }
    /// <summary>
    /// Builds an ObjectDependency aimed at the tuple's source instead of its target, keeping the
    /// dependency type. For (A, k, B) the result is ObjectDependency(A, null, k).
    /// </summary>
    [Serializable]
    internal sealed class CreateSourceDependencyFromTriple : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Index.ObjectDependency> {
      [DebuggerNonUserCode()]
      internal CreateSourceDependencyFromTriple() {
      }
      public override global::Vallavan.Index.ObjectDependency Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        // The whole QualifiableObjectReference is handed to the constructor, module or not. Unlike
        // the qualified-reference builders, this one reads no Value and needs no module check.
        return new global::Vallavan.Index.ObjectDependency(source, null, kind);
      }
      internal static readonly CreateSourceDependencyFromTriple Instance = new CreateSourceDependencyFromTriple();
    }
    /// <summary>
    /// Another source-module presence test, the same check as ModuleSpecifiedFilter.
    /// </summary>
    [Serializable]
    internal sealed class ModuleSpecifiedFilterSecond : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal ModuleSpecifiedFilterSecond() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return moduleId.Tag == 1;
      }
      internal static readonly ModuleSpecifiedFilterSecond Instance = new ModuleSpecifiedFilterSecond();
    }
    /// <summary>
    /// Builds on the source side, the same as CreateSourceDependencyFromTriple.
    /// </summary>
    [Serializable]
    internal sealed class CreateSourceDependencyFromTripleAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Index.ObjectDependency> {
      [DebuggerNonUserCode()]
      internal CreateSourceDependencyFromTripleAlt() {
      }
      public override global::Vallavan.Index.ObjectDependency Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return new global::Vallavan.Index.ObjectDependency(source, null, kind);
      }
      internal static readonly CreateSourceDependencyFromTripleAlt Instance = new CreateSourceDependencyFromTripleAlt();
    }
    /// <summary>
    /// Combines two conditions: the source must carry a module id, and the dependency type must
    /// equal the captured one.
    /// </summary>
    [Serializable]
    internal sealed class ModuleMatchingTypeFilter : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      public global::Vallavan.Index.ObjectDependencyType dependencyType;
      [DebuggerNonUserCode()]
      internal ModuleMatchingTypeFilter(global::Vallavan.Index.ObjectDependencyType dependencyType) {
      this.dependencyType = dependencyType;
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        // The module check comes first, so a source without a module fails even when its type
        // matches. With captured type k, (A with module, k, B) passes and (A without module, k, B)
        // fails.
        if (moduleId.Tag == 1) {
          return kind == this.@dependencyType;
        }
        else {
          // Any tuple that passes this filter has a source module present, so it can go through
          // the qualified-reference builders without hitting ValueNone.
          return false;
        }
      }
    }
    /// <summary>
    /// Same as CreateQualifiedTargetFromTriple: it builds a qualified reference from the source's
    /// module and object, and throws if the source has no module.
    /// </summary>
    [Serializable]
    internal sealed class CreateQualifiedTargetFromTripleAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Workspace.QualifiedObjectReference> {
      [DebuggerNonUserCode()]
      internal CreateQualifiedTargetFromTripleAlt() {
      }
      public override global::Vallavan.Workspace.QualifiedObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return new global::Vallavan.Workspace.QualifiedObjectReference(moduleId.Value, source.Object);
      }
      internal static readonly CreateQualifiedTargetFromTripleAlt Instance = new CreateQualifiedTargetFromTripleAlt();
    }
    /// <summary>
    /// A module-and-type filter with the same logic as ModuleMatchingTypeFilter.
    /// </summary>
    [Serializable]
    internal sealed class ModuleMatchingTypeFilterAlt : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      /// <summary>
      /// The captured type compared against each tuple whose source has a module.
      /// </summary>
      public global::Vallavan.Index.ObjectDependencyType dependencyType;
      [DebuggerNonUserCode()]
      internal ModuleMatchingTypeFilterAlt(global::Vallavan.Index.ObjectDependencyType dependencyType) {
      this.dependencyType = dependencyType;
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        if (moduleId.Tag == 1) {
          return kind == this.@dependencyType;
        }
        else {
          return false;
        }
      }
    }
    /// <summary>
    /// Builds a qualified reference from the source, with the same construction and the same need
    /// for a present module as CreateQualifiedTargetFromTriple.
    /// </summary>
    [Serializable]
    internal sealed class CreateQualifiedTargetFromTripleSecond : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Workspace.QualifiedObjectReference> {
      [DebuggerNonUserCode()]
      internal CreateQualifiedTargetFromTripleSecond() {
      }
      public override global::Vallavan.Workspace.QualifiedObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return new global::Vallavan.Workspace.QualifiedObjectReference(moduleId.Value, source.Object);
      }
      internal static readonly CreateQualifiedTargetFromTripleSecond Instance = new CreateQualifiedTargetFromTripleSecond();
    }
    /// <summary>
    /// Source-module presence test, the same check as ModuleSpecifiedFilter.
    /// </summary>
    [Serializable]
    internal sealed class ModuleSpecifiedFilterThird : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal ModuleSpecifiedFilterThird() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return moduleId.Tag == 1;
      }
      internal static readonly ModuleSpecifiedFilterThird Instance = new ModuleSpecifiedFilterThird();
    }
    /// <summary>
    /// Builds a qualified reference from the source module and object; a missing module makes the
    /// Value read throw.
    /// </summary>
    [Serializable]
    internal sealed class CreateQualifiedTargetFromTripleThird : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Workspace.QualifiedObjectReference> {
      [DebuggerNonUserCode()]
      internal CreateQualifiedTargetFromTripleThird() {
      }
      public override global::Vallavan.Workspace.QualifiedObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return new global::Vallavan.Workspace.QualifiedObjectReference(moduleId.Value, source.Object);
      }
      internal static readonly CreateQualifiedTargetFromTripleThird Instance = new CreateQualifiedTargetFromTripleThird();
    }
    /// <summary>
    /// Source-module presence test; the target and kind are ignored.
    /// </summary>
    [Serializable]
    internal sealed class ModuleSpecifiedFilterFourth : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal ModuleSpecifiedFilterFourth() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return moduleId.Tag == 1;
      }
      internal static readonly ModuleSpecifiedFilterFourth Instance = new ModuleSpecifiedFilterFourth();
    }
    /// <summary>
    /// Builds an ObjectDependency on the source side, the same as CreateSourceDependencyFromTriple.
    /// </summary>
    [Serializable]
    internal sealed class CreateSourceDependencyFromTripleSecond : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Index.ObjectDependency> {
      [DebuggerNonUserCode()]
      internal CreateSourceDependencyFromTripleSecond() {
      }
      public override global::Vallavan.Index.ObjectDependency Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return new global::Vallavan.Index.ObjectDependency(source, null, kind);
      }
      internal static readonly CreateSourceDependencyFromTripleSecond Instance = new CreateSourceDependencyFromTripleSecond();
    }
    /// <summary>
    /// Source-module presence test, true only when the source's Module option holds a Guid.
    /// </summary>
    [Serializable]
    internal sealed class ModuleSpecifiedFilterFifth : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      [DebuggerNonUserCode()]
      internal ModuleSpecifiedFilterFifth() {
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return moduleId.Tag == 1;
      }
      internal static readonly ModuleSpecifiedFilterFifth Instance = new ModuleSpecifiedFilterFifth();
    }
    /// <summary>
    /// Builds an ObjectDependency on the source side, keeping the tuple's dependency type.
    /// </summary>
    [Serializable]
    internal sealed class CreateSourceDependencyFromTripleThird : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Index.ObjectDependency> {
      [DebuggerNonUserCode()]
      internal CreateSourceDependencyFromTripleThird() {
      }
      public override global::Vallavan.Index.ObjectDependency Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        return new global::Vallavan.Index.ObjectDependency(source, null, kind);
      }
      internal static readonly CreateSourceDependencyFromTripleThird Instance = new CreateSourceDependencyFromTripleThird();
    }
    /// <summary>
    /// A module-and-type filter with the same logic as ModuleMatchingTypeFilter: the module must be
    /// present first, then the kind must match.
    /// </summary>
    [Serializable]
    internal sealed class ModuleMatchingTypeFilterSecond : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, bool> {
      public global::Vallavan.Index.ObjectDependencyType dependencyType;
      [DebuggerNonUserCode()]
      internal ModuleMatchingTypeFilterSecond(global::Vallavan.Index.ObjectDependencyType dependencyType) {
      this.dependencyType = dependencyType;
      }
      public override bool Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        if (moduleId.Tag == 1) {
          return kind == this.@dependencyType;
        }
        else {
          return false;
        }
      }
    }
    /// <summary>
    /// Builds a qualified reference from the source, as in CreateQualifiedTargetFromTriple, so the
    /// source module must be present.
    /// </summary>
    [Serializable]
    internal sealed class CreateQualifiedTargetFromTripleFourth : FSharpFunc<Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference>, global::Vallavan.Workspace.QualifiedObjectReference> {
      [DebuggerNonUserCode()]
      internal CreateQualifiedTargetFromTripleFourth() {
      }
      public override global::Vallavan.Workspace.QualifiedObjectReference Invoke(Tuple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType, global::Vallavan.Workspace.QualifiableObjectReference> triple) {
        global::Vallavan.Workspace.QualifiableObjectReference source = triple.Item1;
        global::Vallavan.Index.ObjectDependencyType kind = triple.Item2;
        global::Vallavan.Workspace.QualifiableObjectReference target = triple.Item3;
        FSharpValueOption<Guid> moduleId = source.Module;
        return new global::Vallavan.Workspace.QualifiedObjectReference(moduleId.Value, source.Object);
      }
      internal static readonly CreateQualifiedTargetFromTripleFourth Instance = new CreateQualifiedTargetFromTripleFourth();
    }
    /// <summary>
    /// A predicate over a bare dependency type rather than a tuple, true only for the captured
    /// type.
    /// </summary>
    [Serializable]
    internal sealed class DependencyTypeEqualityPredicate : FSharpFunc<global::Vallavan.Index.ObjectDependencyType, bool> {
      public global::Vallavan.Index.ObjectDependencyType dependencyType;
      [DebuggerNonUserCode()]
      internal DependencyTypeEqualityPredicate(global::Vallavan.Index.ObjectDependencyType dependencyType) {
      this.dependencyType = dependencyType;
      }
      /// <summary>
      /// Simple enum equality: with captured type k, Invoke(k) is true and every other value is
      /// false.
      /// </summary>
      public override bool Invoke(global::Vallavan.Index.ObjectDependencyType prop) {
        return prop == this.@dependencyType;
      }
    }
    /// <summary>
    /// A predicate over bare dependency types that accepts every value.
    /// </summary>
    [Serializable]
    internal sealed class AcceptAllDependencyTypes : FSharpFunc<global::Vallavan.Index.ObjectDependencyType, bool> {
      [DebuggerNonUserCode()]
      internal AcceptAllDependencyTypes() {
      }
      public override bool Invoke(global::Vallavan.Index.ObjectDependencyType kind) {
        return true;
      }
      internal static readonly AcceptAllDependencyTypes Instance = new AcceptAllDependencyTypes();
    }
    /// <summary>
    /// Projects a graph Triple onto its Subject. ObjectDependencyNeighbourEnumerator uses it to
    /// turn the triples it keeps into references.
    /// </summary>
    [Serializable]
    internal sealed class TripleSubjectSelector : FSharpFunc<global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType>, global::Vallavan.Workspace.QualifiableObjectReference> {
      [DebuggerNonUserCode()]
      internal TripleSubjectSelector() {
      }
      public override global::Vallavan.Workspace.QualifiableObjectReference Invoke(global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType> triple) {
        return triple.Subject;
      }
      internal static readonly TripleSubjectSelector Instance = new TripleSubjectSelector();
    }
    /// <summary>
    /// Keeps graph triples whose Property falls in a narrow band of the enum's underlying integer
    /// values.
    /// </summary>
    [Serializable]
    internal sealed class DependencyPropertyRangeFilter : FSharpFunc<global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType>, bool> {
      [DebuggerNonUserCode()]
      internal DependencyPropertyRangeFilter() {
      }
      public override bool Invoke(global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType> triple) {
        // Subtracting 9 maps the property's integer value onto the case labels. A value of 9 gives
        // 0 and fails, 10 to 12 give 1 to 3 and pass, and anything else hits default and fails,
        // including values below 9 that turn negative. Example: 11 becomes 2 and is kept, while 13
        // becomes 4 and is dropped.
        switch ((int)triple.Property - 9) {
          case 0: return false;
          case 1: return true;
          case 2: return true;
          case 3: return true;
          default: return false;
        }
      }
      /// <summary>
      /// Stateless, so the same instance serves every ObjectDependencyNeighbourEnumerator call.
      /// </summary>
      internal static readonly DependencyPropertyRangeFilter Instance = new DependencyPropertyRangeFilter();
    }
    /// <summary>
    /// For a node, lists the subjects of the triples that links.SequentialSearchTo returns for it,
    /// keeping only triples that pass DependencyPropertyRangeFilter.
    /// </summary>
    [Serializable]
    internal sealed class ObjectDependencyNeighbourEnumerator : FSharpFunc<global::Vallavan.Workspace.QualifiableObjectReference, IEnumerable<global::Vallavan.Workspace.QualifiableObjectReference>> {
      /// <summary>
      /// Must be set before Invoke, because there is no constructor. A null graph makes Invoke
      /// throw when it reads links.
      /// </summary>
      public global::Vallavan.Index.ObjectDependencyGraph @this;
      public override IEnumerable<global::Vallavan.Workspace.QualifiableObjectReference> Invoke(global::Vallavan.Workspace.QualifiableObjectReference node) {
        // SequentialSearchTo runs when Invoke is called, while SeqModule's filter and map are lazy
        // and run as the caller enumerates the result. Duplicates are not removed: two triples
        // with the same subject and properties 10 and 12 yield that subject twice.
        return SeqModule.Map<global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType>, global::Vallavan.Workspace.QualifiableObjectReference>(TripleSubjectSelector.Instance, SeqModule.Filter<global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType>>(DependencyPropertyRangeFilter.Instance, this.@this.links.SequentialSearchTo(node)));
      }
    }
  }
}
