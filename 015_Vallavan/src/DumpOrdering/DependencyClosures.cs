/*
 * Supplies small function objects, each an FSharpFunc subclass, that dependency-ordering code can
 * pass to F# collection functions such as SeqModule.Filter and SeqModule.Map. Most take a (source
 * node, dependency type, successor) tuple and either test it or project it. The tests accept
 * everything, match a dependency type, or require a module on the source node. The projections
 * yield the successor, its Object, a QualifiedObjectReference built from the source's module, or
 * an ObjectDependency. Stateless classes expose one shared Instance, while stateful ones keep
 * their inputs in public fields that must be set before Invoke.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Collections;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace DumpOrdering;

/// <summary>
/// Groups the function classes as nested types so callers reach them as
/// DependencyClosures.X.Instance or by constructing one with its captured value.
/// </summary>
internal static class DependencyClosures
{
    /// <summary>
    /// Turns one entry of a map from reference to Flags64 dependency flags into an
    /// AggregateObjectDependency, passing the key as the reference and the whole flag set
    /// unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ToAggregateDependency : FSharpFunc<KeyValuePair<QualifiableObjectReference, Flags64<ObjectDependencyType>>, AggregateObjectDependency>
    {
        /// <summary>
        /// Shared instance; the class holds no fields, so one object can serve every caller.
        /// </summary>
        internal static readonly ToAggregateDependency Instance = new();

        [DebuggerNonUserCode]
        internal ToAggregateDependency()
        {

        }

        public override AggregateObjectDependency Invoke(KeyValuePair<QualifiableObjectReference, Flags64<ObjectDependencyType>> kv) => new(kv.Key, kv.Value);
    }

    /// <summary>
    /// Renders a formattable reference as one line of text: an optional module prefix in braces,
    /// then the object type, then the standard title. For example, a reference with a module yields
    /// "{" + quoted module name + "} " + type + " " + title, while one without a module yields type
    /// + " " + title.
    /// </summary>
    [Serializable]
    internal sealed class FormatObjectReference : FSharpFunc<IFormattableObjectReference, string>
    {
        internal static readonly FormatObjectReference Instance = new();

        [DebuggerNonUserCode]
        internal FormatObjectReference()
        {

        }

        public override string Invoke(IFormattableObjectReference fmtRef)
        {
            // Built piece by piece because the module prefix is conditional; each Append returns
            // the builder, so the discards only drop that return value.
            var sb = new StringBuilder();

            var module = fmtRef.Module;
            // The braces and their trailing space are written only when a module is present, so
            // unqualified references begin directly with the type name.
            if (module.IsSome)
                _ = sb.Append('{').Append(module.Value.Name.Quote(Text.Quoting.Double)).Append('}').Append(' ');

            // obj type name
            _ = sb.Append(fmtRef.Type.ToString()).Append(' ');

            // The title text comes from ObjectReferenceFormat.standardTitle applied to the same
            // reference, so its exact wording is decided there rather than here.
            _ = sb.Append(ObjectReferenceFormat.standardTitle.ToString(fmtRef));

            return sb.ToString();
        }
    }

    /// <summary>
    /// Innermost layer of the curried string wrappers below: it forwards its single argument to the
    /// function it holds and returns that result unchanged.
    /// </summary>
    [Serializable]
    internal sealed class StringFunctionWrapper : FSharpFunc<string, string>
    {
        /// <summary>
        /// Target function; Invoke calls it with no null check, so it must be supplied at
        /// construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<string, string> Function;
        [DebuggerNonUserCode]
        internal StringFunctionWrapper(FSharpFunc<string, string> function)
        {
            this.Function = function;
        }
        public override string Invoke(string arg30) => Function.Invoke(arg30);
    }

    /// <summary>
    /// Middle layer: applying the first of two remaining string arguments calls the held function
    /// and wraps the partially applied result in a StringFunctionWrapper.
    /// </summary>
    [Serializable]
    internal sealed class StringFunctionCurry : FSharpFunc<string, FSharpFunc<string, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<string, FSharpFunc<string, string>> Function;
        [DebuggerNonUserCode]
        internal StringFunctionCurry(FSharpFunc<string, FSharpFunc<string, string>> function)
        {
            this.Function = function;
        }
        public override FSharpFunc<string, string> Invoke(string arg20)
        {
            var clo3 = Function.Invoke(arg20);
            return new StringFunctionWrapper(clo3);
        }
    }

    /// <summary>
    /// Outer layer of a three-argument curried string function f. Tracing f applied to "a", "b",
    /// "c": Outer.Invoke("a") returns a StringFunctionCurry around f("a"), its Invoke("b") returns
    /// a StringFunctionWrapper around f("a")("b"), and that Invoke("c") returns f("a")("b")("c").
    /// The final string therefore equals calling f directly, while every intermediate stage is a
    /// named, serializable type.
    /// </summary>
    [Serializable]
    internal sealed class StringFunctionCurryOuter : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> Function;
        [DebuggerNonUserCode]
        internal StringFunctionCurryOuter(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> function)
        {
            this.Function = function;
        }

        public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string arg10)
        {
            var clo2 = Function.Invoke(arg10);
            return new StringFunctionCurry(clo2);
        }
    }

    /// <summary>
    /// Formats a graph node in two steps: the graph's options.aim function first turns the node
    /// into a formattable reference, then Formatter turns that into text. Neither public field is
    /// set by a constructor or null-checked, so both must be assigned before Invoke runs.
    /// </summary>
    [Serializable]
    internal sealed class FormatGraphNode : FSharpFunc<QualifiableObjectReference, string>
    {
        /// <summary>
        /// Graph whose options supply the aim function; it is read on every Invoke, so later
        /// changes to those options affect later calls.
        /// </summary>
        public ObjectDependencyGraph @this;

        public FSharpFunc<IFormattableObjectReference, string> Formatter;

        /// <summary>
        /// The second tuple element is default(FSharpOption&lt;bool&gt;), which is null and
        /// therefore None in F#; aim alone decides how that absent flag is treated.
        /// </summary>
        public override string Invoke(QualifiableObjectReference node) => Formatter.Invoke(@this.options.aim.Invoke(Tuple.Create(node, default(FSharpOption<bool>))));
    }

    /// <summary>
    /// Names a dependency type through its ToString, so the text follows whatever that type prints
    /// for the value.
    /// </summary>
    [Serializable]
    internal sealed class DependencyTypeName : FSharpFunc<ObjectDependencyType, string>
    {
        internal static readonly DependencyTypeName Instance = new();

        [DebuggerNonUserCode]
        internal DependencyTypeName()
        {

        }

        public override string Invoke(ObjectDependencyType prop) => prop.ToString();
    }

    /// <summary>
    /// Predicate that accepts every (node, type, successor) tuple, for callers that want no
    /// filtering on an edge.
    /// </summary>
    [Serializable]
    internal sealed class AcceptAnyTriple : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly AcceptAnyTriple Instance = new();

        [DebuggerNonUserCode]
        internal AcceptAnyTriple()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> _arg1) => true;
    }

    /// <summary>
    /// Projects an edge tuple to its successor, the third element; the source node and the
    /// dependency type are ignored.
    /// </summary>
    [Serializable]
    internal sealed class SelectSecondTarget : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, QualifiableObjectReference>
    {
        internal static readonly SelectSecondTarget Instance = new();

        [DebuggerNonUserCode]
        internal SelectSecondTarget()
        {

        }

        public override QualifiableObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return succ;
        }
    }

    /// <summary>
    /// Predicate that returns true for every edge tuple, whatever its contents.
    /// </summary>
    [Serializable]
    internal sealed class AlwaysAccept : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly AlwaysAccept Instance = new();

        [DebuggerNonUserCode]
        internal AlwaysAccept()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> _arg4) => true;
    }

    /// <summary>
    /// Builds an ObjectDependency aimed at the successor, carrying the edge's dependency type and
    /// passing null as the second constructor argument; the source node is not kept.
    /// </summary>
    [Serializable]
    internal sealed class TargetDependencyFactory : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, ObjectDependency>
    {
        internal static readonly TargetDependencyFactory Instance = new();

        [DebuggerNonUserCode]
        internal TargetDependencyFactory()
        {

        }

        public override ObjectDependency Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return new ObjectDependency(succ, null, prop);
        }
    }

    /// <summary>
    /// Keeps only edges whose dependency type equals the captured one. The source node's module is
    /// not looked at, so edges from unqualified nodes pass as long as the type matches.
    /// </summary>
    [Serializable]
    internal sealed class MatchesDependencyType : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        /// <summary>
        /// Dependency type to match, fixed at construction; one instance tests for exactly one
        /// type.
        /// </summary>
        public ObjectDependencyType dependencyType;
        [DebuggerNonUserCode]
        internal MatchesDependencyType(ObjectDependencyType dependencyType)
        {
            this.dependencyType = dependencyType;
        }
        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return prop == dependencyType;
        }
    }

    /// <summary>
    /// Projects an edge tuple to its successor reference, keeping any module qualification the
    /// successor carries.
    /// </summary>
    [Serializable]
    internal sealed class SelectTargetReference : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, QualifiableObjectReference>
    {
        internal static readonly SelectTargetReference Instance = new();

        [DebuggerNonUserCode]
        internal SelectTargetReference()
        {

        }

        public override QualifiableObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return succ;
        }
    }

    /// <summary>
    /// Predicate that returns true for every edge tuple.
    /// </summary>
    [Serializable]
    internal sealed class AlwaysAcceptTriple : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly AlwaysAcceptTriple Instance = new();

        [DebuggerNonUserCode]
        internal AlwaysAcceptTriple()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> _arg10) => true;
    }

    /// <summary>
    /// Projects an edge to its successor's Object, so any module qualification of the successor is
    /// not carried into the result.
    /// </summary>
    [Serializable]
    internal sealed class SelectTargetObject : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, ObjectReference>
    {
        internal static readonly SelectTargetObject Instance = new();

        [DebuggerNonUserCode]
        internal SelectTargetObject()
        {

        }

        public override ObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return succ.Object;
        }
    }

    /// <summary>
    /// Predicate that returns true for every edge tuple.
    /// </summary>
    [Serializable]
    internal sealed class AlwaysAcceptTarget : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly AlwaysAcceptTarget Instance = new();

        [DebuggerNonUserCode]
        internal AlwaysAcceptTarget()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> _arg13) => true;
    }

    /// <summary>
    /// Builds an ObjectDependency on the successor with the edge's dependency type and a null
    /// second argument, dropping the source node.
    /// </summary>
    [Serializable]
    internal sealed class CreateDependencyOnTarget : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, ObjectDependency>
    {
        internal static readonly CreateDependencyOnTarget Instance = new();

        [DebuggerNonUserCode]
        internal CreateDependencyOnTarget()
        {

        }

        public override ObjectDependency Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return new ObjectDependency(succ, null, prop);
        }
    }

    /// <summary>
    /// Keeps edges whose dependency type equals the captured one, without any check on the source
    /// node's module.
    /// </summary>
    [Serializable]
    internal sealed class MatchesDependencyKind : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        /// <summary>
        /// Dependency type to match, set once by the constructor.
        /// </summary>
        public ObjectDependencyType dependencyType;
        [DebuggerNonUserCode]
        internal MatchesDependencyKind(ObjectDependencyType dependencyType)
        {
            this.dependencyType = dependencyType;
        }
        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return prop == dependencyType;
        }
    }

    /// <summary>
    /// Projects an edge to the successor's Object, leaving out any module the successor carries.
    /// </summary>
    [Serializable]
    internal sealed class SelectTargetObjectRef : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, ObjectReference>
    {
        internal static readonly SelectTargetObjectRef Instance = new();

        [DebuggerNonUserCode]
        internal SelectTargetObjectRef()
        {

        }

        public override ObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return succ.Object;
        }
    }

    /// <summary>
    /// Keeps edges whose source node, the first element, has a module. It serves as the guard for
    /// projections that read node.Module.Value.
    /// </summary>
    [Serializable]
    internal sealed class HasModule : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly HasModule Instance = new();

        [DebuggerNonUserCode]
        internal HasModule()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            return x.Module.IsSome;
        }
    }

    /// <summary>
    /// Builds a QualifiedObjectReference from the source node's module and object, ignoring the
    /// successor. Its precondition is that the source's Module is present, so it belongs after a
    /// module-checking filter such as HasModule.
    /// </summary>
    [Serializable]
    internal sealed class ToQualifiedReference : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, QualifiedObjectReference>
    {
        internal static readonly ToQualifiedReference Instance = new();

        [DebuggerNonUserCode]
        internal ToQualifiedReference()
        {

        }

        public override QualifiedObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            // Module.Value is read without a check; the filter run before this projection is what
            // keeps an absent module from reaching here.
            var modNode = node.Module.Value;
            var modObj = node.Object;
            return new QualifiedObjectReference(modNode, modObj);
        }
    }

    /// <summary>
    /// Keeps edges whose source node has a module, the condition the source-qualifying projections
    /// depend on.
    /// </summary>
    [Serializable]
    internal sealed class ModuleIsPresent : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly ModuleIsPresent Instance = new();

        [DebuggerNonUserCode]
        internal ModuleIsPresent()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            return x.Module.IsSome;
        }
    }

    /// <summary>
    /// Builds an ObjectDependency on the source node, the first element, rather than the successor,
    /// with the edge's type and a null second argument.
    /// </summary>
    [Serializable]
    internal sealed class CreateSourceDependency : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, ObjectDependency>
    {
        internal static readonly CreateSourceDependency Instance = new();

        [DebuggerNonUserCode]
        internal CreateSourceDependency()
        {

        }

        public override ObjectDependency Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return new ObjectDependency(node, null, prop);
        }
    }

    /// <summary>
    /// Keeps edges whose source node has a module.
    /// </summary>
    [Serializable]
    internal sealed class HasModuleCheck : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly HasModuleCheck Instance = new();

        [DebuggerNonUserCode]
        internal HasModuleCheck()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            return x.Module.IsSome;
        }
    }

    /// <summary>
    /// Builds an ObjectDependency on the source node with the edge's dependency type and a null
    /// second argument; the successor is dropped.
    /// </summary>
    [Serializable]
    internal sealed class CreateDependencyFromSource : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, ObjectDependency>
    {
        internal static readonly CreateDependencyFromSource Instance = new();

        [DebuggerNonUserCode]
        internal CreateDependencyFromSource()
        {

        }

        public override ObjectDependency Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return new ObjectDependency(node, null, prop);
        }
    }

    /// <summary>
    /// Combines the module guard with a type match, so an edge from a source without a module is
    /// rejected even when its type matches. With captured type T: (n with module, T, s) is kept,
    /// while (n without module, T, s) and (n with module, U, s) are both rejected.
    /// </summary>
    [Serializable]
    internal sealed class MatchesTypeInModule : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        /// <summary>
        /// Dependency type to match; it is compared only after the module check has passed.
        /// </summary>
        public ObjectDependencyType dependencyType;
        [DebuggerNonUserCode]
        internal MatchesTypeInModule(ObjectDependencyType dependencyType)
        {
            this.dependencyType = dependencyType;
        }
        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            if (x.Module.IsSome)
                return prop == dependencyType;

            return false;
        }
    }

    /// <summary>
    /// Pairs the source node's module with its object as a QualifiedObjectReference. The source
    /// must have a module, because Module.Value is read unchecked.
    /// </summary>
    [Serializable]
    internal sealed class QualifyWithModule : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, QualifiedObjectReference>
    {
        internal static readonly QualifyWithModule Instance = new();

        [DebuggerNonUserCode]
        internal QualifyWithModule()
        {

        }

        public override QualifiedObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var modNode = node.Module.Value;
            var modObj = node.Object;
            return new QualifiedObjectReference(modNode, modObj);
        }
    }

    /// <summary>
    /// Accepts an edge only when its source has a module and its dependency type equals the
    /// captured one; edges from unqualified sources always fail.
    /// </summary>
    [Serializable]
    internal sealed class MatchesTypeWithModule : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        public ObjectDependencyType dependencyType;
        [DebuggerNonUserCode]
        internal MatchesTypeWithModule(ObjectDependencyType dependencyType)
        {
            this.dependencyType = dependencyType;
        }
        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            if (x.Module.IsSome)
                return prop == dependencyType;

            return false;
        }
    }

    /// <summary>
    /// Qualifies the source node with its own module. It relies on an earlier filter having
    /// confirmed that the module is present.
    /// </summary>
    [Serializable]
    internal sealed class QualifySource : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, QualifiedObjectReference>
    {
        internal static readonly QualifySource Instance = new();

        [DebuggerNonUserCode]
        internal QualifySource()
        {

        }

        public override QualifiedObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var modNode = node.Module.Value;
            var modObj = node.Object;
            return new QualifiedObjectReference(modNode, modObj);
        }
    }

    /// <summary>
    /// Keeps edges whose source node carries a module.
    /// </summary>
    [Serializable]
    internal sealed class IsModuleTagged : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly IsModuleTagged Instance = new();

        [DebuggerNonUserCode]
        internal IsModuleTagged()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            return x.Module.IsSome;
        }
    }

    /// <summary>
    /// Despite the target-oriented name, it builds the QualifiedObjectReference from the source
    /// node's module and object, and the successor is unused. The source module must be present.
    /// </summary>
    [Serializable]
    internal sealed class QualifyTarget : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, QualifiedObjectReference>
    {
        internal static readonly QualifyTarget Instance = new();

        [DebuggerNonUserCode]
        internal QualifyTarget()
        {

        }

        public override QualifiedObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var modNode = node.Module.Value;
            var modObj = node.Object;
            return new QualifiedObjectReference(modNode, modObj);
        }
    }

    /// <summary>
    /// Keeps edges whose source node carries a module.
    /// </summary>
    [Serializable]
    internal sealed class IsModuleBound : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly IsModuleBound Instance = new();

        [DebuggerNonUserCode]
        internal IsModuleBound()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            return x.Module.IsSome;
        }
    }

    /// <summary>
    /// Builds an ObjectDependency on the source node with the edge's type and a null second
    /// argument.
    /// </summary>
    [Serializable]
    internal sealed class CreateSourceOnlyDependency : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, ObjectDependency>
    {
        internal static readonly CreateSourceOnlyDependency Instance = new();

        [DebuggerNonUserCode]
        internal CreateSourceOnlyDependency()
        {

        }

        public override ObjectDependency Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return new ObjectDependency(node, null, prop);
        }
    }

    /// <summary>
    /// Keeps edges whose source node carries a module.
    /// </summary>
    [Serializable]
    internal sealed class HasModuleFlag : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        internal static readonly HasModuleFlag Instance = new();

        [DebuggerNonUserCode]
        internal HasModuleFlag()
        {

        }

        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            return x.Module.IsSome;
        }
    }

    /// <summary>
    /// Builds an ObjectDependency on the source node with the edge's type; the second constructor
    /// argument is null.
    /// </summary>
    [Serializable]
    internal sealed class CreateDependencyWithoutTarget : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, ObjectDependency>
    {
        internal static readonly CreateDependencyWithoutTarget Instance = new();

        [DebuggerNonUserCode]
        internal CreateDependencyWithoutTarget()
        {

        }

        public override ObjectDependency Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            return new ObjectDependency(node, null, prop);
        }
    }

    /// <summary>
    /// Rejects edges from sources without a module, then keeps the rest only when their dependency
    /// type equals the captured one.
    /// </summary>
    [Serializable]
    internal sealed class MatchesTypeForModule : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, bool>
    {
        public ObjectDependencyType dependencyType;
        [DebuggerNonUserCode]
        internal MatchesTypeForModule(ObjectDependencyType dependencyType)
        {
            this.dependencyType = dependencyType;
        }
        public override bool Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var x = node;
            if (x.Module.IsSome)
                return prop == dependencyType;

            return false;
        }
    }

    /// <summary>
    /// Pairs the source node's module and object into a QualifiedObjectReference; the source module
    /// must be present.
    /// </summary>
    [Serializable]
    internal sealed class QualifyObjectSource : FSharpFunc<Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference>, QualifiedObjectReference>
    {
        internal static readonly QualifyObjectSource Instance = new();

        [DebuggerNonUserCode]
        internal QualifyObjectSource()
        {

        }

        public override QualifiedObjectReference Invoke(Tuple<QualifiableObjectReference, ObjectDependencyType, QualifiableObjectReference> tupledArg)
        {
            var node = tupledArg.Item1;
            var prop = tupledArg.Item2;
            var succ = tupledArg.Item3;
            var modNode = node.Module.Value;
            var modObj = node.Object;
            return new QualifiedObjectReference(modNode, modObj);
        }
    }

    /// <summary>
    /// Type-equality test on a bare dependency type rather than an edge tuple, for callers that
    /// filter dependency types directly.
    /// </summary>
    [Serializable]
    internal sealed class MatchesDependencyTypeOnly : FSharpFunc<ObjectDependencyType, bool>
    {
        public ObjectDependencyType dependencyType;
        [DebuggerNonUserCode]
        internal MatchesDependencyTypeOnly(ObjectDependencyType dependencyType)
        {
            this.dependencyType = dependencyType;
        }
        public override bool Invoke(ObjectDependencyType prop)
        {
            return prop == dependencyType;
        }
    }

    /// <summary>
    /// Accepts every dependency type, the no-filter counterpart of MatchesDependencyTypeOnly.
    /// </summary>
    [Serializable]
    internal sealed class AlwaysAcceptDependencyType : FSharpFunc<ObjectDependencyType, bool>
    {
        internal static readonly AlwaysAcceptDependencyType Instance = new();

        [DebuggerNonUserCode]
        internal AlwaysAcceptDependencyType()
        {

        }

        public override bool Invoke(ObjectDependencyType _arg46) => true;
    }

    /// <summary>
    /// Projects a Triple to its Subject; SequentialTargets uses it to turn matching search results
    /// into nodes.
    /// </summary>
    [Serializable]
    internal sealed class ExtractTripleSubject : FSharpFunc<Triple<QualifiableObjectReference, ObjectDependencyType>, QualifiableObjectReference>
    {
        internal static readonly ExtractTripleSubject Instance = new();

        [DebuggerNonUserCode]
        internal ExtractTripleSubject()
        {

        }

        public override QualifiableObjectReference Invoke(Triple<QualifiableObjectReference, ObjectDependencyType> triple) => triple.Subject;
    }

    /// <summary>
    /// Keeps triples whose Property, read as an integer, is 10, 11 or 12. The value 9 and every
    /// other value are rejected; case 9 gives the same answer as the default.
    /// </summary>
    [Serializable]
    internal sealed class IsSequentialKindTriple : FSharpFunc<Triple<QualifiableObjectReference, ObjectDependencyType>, bool>
    {
        internal static readonly IsSequentialKindTriple Instance = new();

        [DebuggerNonUserCode]
        internal IsSequentialKindTriple()
        {

        }

        public override bool Invoke(Triple<QualifiableObjectReference, ObjectDependencyType> triple)
        {
            // The int cast compares raw numeric values, so the outcome depends on how
            // ObjectDependencyType is numbered; renumbering its members changes which triples
            // pass.
            switch ((int)triple.Property)
            {
                case 9:
                    return false;
                case 10:
                case 11:
                case 12:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// For a given node, yields the subjects of the triples returned by the graph's sequential
    /// search to that node whose property passes IsSequentialKindTriple. For example, a search
    /// giving triples with properties 10, 9 and 12 yields the subjects of the first and third.
    /// </summary>
    [Serializable]
    internal sealed class SequentialTargets : FSharpFunc<QualifiableObjectReference, IEnumerable<QualifiableObjectReference>>
    {
        /// <summary>
        /// Graph whose links field is queried; it has no constructor, so it must be assigned before
        /// Invoke.
        /// </summary>
        public ObjectDependencyGraph @this;

        /// <summary>
        /// SeqModule.Filter and SeqModule.Map are lazy, so the search results are filtered and
        /// mapped only as the returned sequence is enumerated, and each new enumeration walks the
        /// search result again.
        /// </summary>
        public override IEnumerable<QualifiableObjectReference> Invoke(QualifiableObjectReference node) => SeqModule.Map(DependencyClosures.ExtractTripleSubject.Instance, SeqModule.Filter(DependencyClosures.IsSequentialKindTriple.Instance, @this.links.SequentialSearchTo(node)));
    }
}
