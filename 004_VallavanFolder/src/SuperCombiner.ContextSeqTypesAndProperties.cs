/*
 * Supplies the node callbacks of a fold that collects a sequence of results of type r from a
 * syntax tree. Each callback is an F# function object. Combining callbacks read ResultValue from
 * the Folded values of children that were already visited. They either pass one of those results
 * through or join several with Seq.append in a fixed order, so the order of elements follows the
 * order of the arguments. Leaf callbacks ignore their node and return the initial sequence they
 * captured when built. Stateless callbacks are shared through a static Instance field, while
 * callbacks that hold initial are constructed by the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Vallavan.Syntax;

namespace Vallavan.Folder {
  public static partial class SuperCombiner {
    internal sealed partial class EventHeaderSelector3<c, r> : FSharpFunc<c, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>> {
      /// <summary>
      /// One shared object, like the Instance fields of the stateless callbacks below, so a single
      /// object serves every fold that needs this callback.
      /// </summary>
      internal static readonly EventHeaderSelector3<c, r> Instance = new EventHeaderSelector3<c, r>();
    }
    /// <summary>
    /// Joins the results of a type's member sections. The captured initial sequence comes first,
    /// then variable declarations, then procedures, then events.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeMembersFold<c, r> : FSharpFunc<c, Folded<FSharpList<VariableDeclarations>, IEnumerable<r>>, Folded<ProcedureDeclaration, IEnumerable<r>>, Folded<EventDeclaration, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      /// <summary>
      /// Sequence placed ahead of every member result. It is public and mutable, so a change after
      /// construction affects later calls.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      /// <summary>
      /// Stores the sequence reference as given and does not enumerate it. A lazy source may
      /// therefore be evaluated again each time a result is walked.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TypeMembersFold(IEnumerable<r> initial) {
        this.initial = initial;
      }
      /// <summary>
      /// The three nested appends are lazy, and no child result is enumerated until the caller
      /// walks the output. Example: initial [a], variable declarations [b, c], procedures empty,
      /// events [d] gives a, b, c, d. The context and the position array are not read.
      /// </summary>
      public override IEnumerable<r> Invoke(c ctx, Folded<FSharpList<VariableDeclarations>, IEnumerable<r>> vdsacc, Folded<ProcedureDeclaration, IEnumerable<r>> pdacc, Folded<EventDeclaration, IEnumerable<r>> edacc, ImmutableArray<Position> p) {
        return SeqModule.Append(SeqModule.Append(SeqModule.Append(initial, vdsacc.ResultValue), pdacc.ResultValue), edacc.ResultValue);
      }
    }
    /// <summary>
    /// Passes through the result already folded from a type definition's qualified name. The
    /// TypeDefinition node and its positions add nothing of their own.
    /// </summary>
    [System.Serializable]
    internal sealed class QualifiedNameFold2<c, r> : FSharpFunc<c, TypeDefinition, Folded<QualifiedName, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal QualifiedNameFold2() {}
      /// <summary>
      /// Returns the child result unchanged, so it yields exactly the elements, in the same order,
      /// that the qualified-name fold produced.
      /// </summary>
      public override IEnumerable<r> Invoke(c ctx, TypeDefinition td, Folded<QualifiedName, IEnumerable<r>> qnacc, ImmutableArray<Position> p) {
        return qnacc.ResultValue;
      }
      internal static readonly QualifiedNameFold2<c, r> Instance = new QualifiedNameFold2<c, r>();
    }
    /// <summary>
    /// Pass-through for a type definition carrying a list of optional identifiers. Only the folded
    /// list result reaches the output.
    /// </summary>
    [System.Serializable]
    internal sealed class OptionalIdentifierListFold<c, r> : FSharpFunc<c, TypeDefinition, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal OptionalIdentifierListFold() {}
      public override IEnumerable<r> Invoke(c ctx, TypeDefinition td, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<r>> valuesacc, ImmutableArray<Position> p) {
        return valuesacc.ResultValue;
      }
      internal static readonly OptionalIdentifierListFold<c, r> Instance = new OptionalIdentifierListFold<c, r>();
    }
    /// <summary>
    /// Leaf callback for an option value. Every call returns the same captured sequence, whatever
    /// the context or the OptionValue passed in.
    /// </summary>
    [System.Serializable]
    internal sealed class OptionValueConstant4<c, r> : FSharpFunc<c, OptionValue, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal OptionValueConstant4(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, OptionValue ov) {
        return initial;
      }
    }
    /// <summary>
    /// Joins the result for the head optional identifier with the result for the rest of the list,
    /// head first. Applied at each list cell, this keeps the source order of the elements.
    /// </summary>
    [System.Serializable]
    internal sealed class IdentifierOptionAppend<c, r> : FSharpFunc<c, Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<r>>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal IdentifierOptionAppend() {}
      /// <summary>
      /// If the rest of the list produced an empty sequence, the output holds only the head's
      /// elements. If the head produced nothing, only the rest appears.
      /// </summary>
      public override IEnumerable<r> Invoke(c ctx, Folded<FSharpOption<Identifier>, IEnumerable<r>> idacc, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<r>> idsacc) {
        return SeqModule.Append(idacc.ResultValue, idsacc.ResultValue);
      }
      internal static readonly IdentifierOptionAppend<c, r> Instance = new IdentifierOptionAppend<c, r>();
    }
    /// <summary>
    /// Takes a type definition with a list of integer dimensions. The dimension numbers and the
    /// outer node add nothing, so only the folded inner type definition's result is returned.
    /// </summary>
    [System.Serializable]
    internal sealed class DimensionsFold<c, r> : FSharpFunc<c, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DimensionsFold() {}
      public override IEnumerable<r> Invoke(c ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, IEnumerable<r>> tdacc, ImmutableArray<Position> p) {
        return tdacc.ResultValue;
      }
      internal static readonly DimensionsFold<c, r> Instance = new DimensionsFold<c, r>();
    }
    /// <summary>
    /// Joins two folded type definitions, keyacc before valueacc. Example: a key result of [x] and
    /// a value result of [y, z] enumerate as x, y, z.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeDefinitionAppend<c, r> : FSharpFunc<c, TypeDefinition, Folded<TypeDefinition, IEnumerable<r>>, Folded<TypeDefinition, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TypeDefinitionAppend() {}
      public override IEnumerable<r> Invoke(c ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<r>> keyacc, Folded<TypeDefinition, IEnumerable<r>> valueacc, ImmutableArray<Position> p) {
        return SeqModule.Append(keyacc.ResultValue, valueacc.ResultValue);
      }
      internal static readonly TypeDefinitionAppend<c, r> Instance = new TypeDefinitionAppend<c, r>();
    }
    /// <summary>
    /// Pass-through for a type definition that wraps one inner type definition. The outer node
    /// contributes no elements.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeDefinitionFold<c, r> : FSharpFunc<c, TypeDefinition, Folded<TypeDefinition, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TypeDefinitionFold() {}
      public override IEnumerable<r> Invoke(c ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<r>> eacc, ImmutableArray<Position> p) {
        return eacc.ResultValue;
      }
      internal static readonly TypeDefinitionFold<c, r> Instance = new TypeDefinitionFold<c, r>();
    }
    /// <summary>
    /// Leaf callback for a type definition. It returns the captured initial sequence for every
    /// node, so each such leaf adds the same elements.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeDefinitionConstant3<c, r> : FSharpFunc<c, TypeDefinition, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TypeDefinitionConstant3(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, TypeDefinition td) {
        return initial;
      }
    }
    /// <summary>
    /// Returns the folded expression result. The Identifier paired with the expression is dropped,
    /// so names contribute nothing at this node.
    /// </summary>
    [System.Serializable]
    internal sealed class ExpressionFold2<c, r> : FSharpFunc<c, Identifier, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ExpressionFold2() {}
      public override IEnumerable<r> Invoke(c ctx, Identifier id, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p) {
        return eacc.ResultValue;
      }
      internal static readonly ExpressionFold2<c, r> Instance = new ExpressionFold2<c, r>();
    }
    /// <summary>
    /// Joins the first annotation's result with the rest of the annotation list, first annotation
    /// first. This is the same head-then-tail pattern used for optional identifiers.
    /// </summary>
    [System.Serializable]
    internal sealed class AnnotationAppend<c, r> : FSharpFunc<c, Folded<Annotation, IEnumerable<r>>, Folded<FSharpList<Annotation>, IEnumerable<r>>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AnnotationAppend() {}
      public override IEnumerable<r> Invoke(c ctx, Folded<Annotation, IEnumerable<r>> aacc, Folded<FSharpList<Annotation>, IEnumerable<r>> asacc) {
        return SeqModule.Append(aacc.ResultValue, asacc.ResultValue);
      }
      internal static readonly AnnotationAppend<c, r> Instance = new AnnotationAppend<c, r>();
    }
    /// <summary>
    /// Returns the captured sequence for any context. It behaves the same as ContextResultThunk
    /// below, which also ignores its argument.
    /// </summary>
    [System.Serializable]
    internal sealed class ContextResultConstant<c, r> : FSharpFunc<c, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ContextResultConstant(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx) {
        return initial;
      }
    }
    /// <summary>
    /// Joins two permission results, the first before the second. The position array is ignored.
    /// </summary>
    [System.Serializable]
    internal sealed class PermissionAppend<c, r> : FSharpFunc<c, Folded<Permission, IEnumerable<r>>, Folded<Permission, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PermissionAppend() {}
      public override IEnumerable<r> Invoke(c ctx, Folded<Permission, IEnumerable<r>> p1acc, Folded<Permission, IEnumerable<r>> p2acc, ImmutableArray<Position> p) {
        return SeqModule.Append(p1acc.ResultValue, p2acc.ResultValue);
      }
      internal static readonly PermissionAppend<c, r> Instance = new PermissionAppend<c, r>();
    }
    /// <summary>
    /// Leaf callback for a property that carries permission information. The Property, the
    /// PermissionInfo and the positions are all ignored in favour of the captured sequence.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyPermissionConstant3<c, r> : FSharpFunc<c, Property, PermissionInfo, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyPermissionConstant3(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Function of the context alone that hands back the sequence captured at construction.
    /// </summary>
    [System.Serializable]
    internal sealed class ContextResultThunk<c, r> : FSharpFunc<c, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ContextResultThunk(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx) {
        return initial;
      }
    }
    /// <summary>
    /// Joins two property results in argument order. For example, [p] and [q, s] give p, q, s.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyAppend<c, r> : FSharpFunc<c, Folded<Property, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyAppend() {}
      public override IEnumerable<r> Invoke(c ctx, Folded<Property, IEnumerable<r>> p1acc, Folded<Property, IEnumerable<r>> p2acc, ImmutableArray<Position> p) {
        return SeqModule.Append(p1acc.ResultValue, p2acc.ResultValue);
      }
      internal static readonly PropertyAppend<c, r> Instance = new PropertyAppend<c, r>();
    }
    /// <summary>
    /// Leaf callback for a property that holds only a key. It returns the captured sequence.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyKeyConstant<c, r> : FSharpFunc<c, Property, Identifier, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyKeyConstant(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, Property node, Identifier k, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Leaf callback for a property with a key and a string value. Neither the key nor the string
    /// affects the result.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyKeyStringConstant<c, r> : FSharpFunc<c, Property, Identifier, string, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyKeyStringConstant(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Same shape and result as the callback above: it ignores the key and the string and returns
    /// the captured sequence.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyKeyStringPairConstant<c, r> : FSharpFunc<c, Property, Identifier, string, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyKeyStringPairConstant(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Leaf callback for a property whose value is a list of strings. An empty list and a long list
    /// give the same result.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyKeyListConstant<c, r> : FSharpFunc<c, Property, Identifier, FSharpList<string>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyKeyListConstant(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Takes five arguments and returns a further function of the position array, so a caller
    /// supplies all six arguments in two steps.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyLabelFactory<c, r> : FSharpFunc<c, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyLabelFactory(IEnumerable<r> initial) {
        this.initial = initial;
      }
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) {
        return new PropertyLabelClosure5<c, r>(initial, this, ctx, node, k, v, attributes);
      }
    }
    /// <summary>
    /// Second stage of the label callback, created only by PropertyLabelFactory.Invoke, which fills
    /// every field.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyLabelClosure5<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public PropertyLabelFactory<c, r> factory;
      /// <summary>
      /// Arguments from the first-stage call, kept with the closure. All of these fields are public
      /// and writable.
      /// </summary>
      public c ctx;
      public Property node;
      public Identifier key;
      public string v;
      public FSharpOption<LabelAttributes> attributes;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyLabelClosure5(IEnumerable<r> initial, PropertyLabelFactory<c, r> factory, c ctx, Property node, Identifier key, string v, FSharpOption<LabelAttributes> attributes) {
        this.initial = initial;
        this.factory = factory;
        this.ctx = ctx;
        this.node = node;
        this.key = key;
        this.v = v;
        this.attributes = attributes;
      }
      /// <summary>
      /// Returns the factory's initial sequence, not this object's own initial field. Because the
      /// factory passes its own initial into the constructor, the two are equal unless one of them
      /// is reassigned later.
      /// </summary>
      public override IEnumerable<r> Invoke(ImmutableArray<Position> p) {
        return factory.initial;
      }
    }
    /// <summary>
    /// Pass-through for a property whose value is a list of optional identifiers. The key and the
    /// node are dropped, and only the folded list result is returned.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyValuesFold<c, r> : FSharpFunc<c, Property, Identifier, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyValuesFold() {}
      /// <summary>
      /// With the IdentifierOptionAppend callback applied along the list, this yields the elements
      /// of each list entry in source order.
      /// </summary>
      public override IEnumerable<r> Invoke(c ctx, Property node, Identifier k, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<r>> valuesacc, ImmutableArray<Position> p) {
        return valuesacc.ResultValue;
      }
      internal static readonly PropertyValuesFold<c, r> Instance = new PropertyValuesFold<c, r>();
    }
    /// <summary>
    /// Leaf callback for a property whose value is a list of identifier-equals-string pairs. The
    /// pairs are not inspected, and the captured sequence is returned.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyIdentifierEqualsConstant3<c, r> : FSharpFunc<c, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyIdentifierEqualsConstant3(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Leaf callback for a property whose value is a list of qualified-name pairs. Like the other
    /// constant callbacks, it returns its captured sequence unchanged.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyQualifiedNameConstant2<c, r> : FSharpFunc<c, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, IEnumerable<r>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PropertyQualifiedNameConstant2(IEnumerable<r> initial) {
        this.initial = initial;
      }
      public override IEnumerable<r> Invoke(c ctx, Property node, Identifier k, FSharpList<QualifiedNameEqualsQualifiedName> v, ImmutableArray<Position> p) {
        return initial;
      }
    }
    [System.Serializable]
    internal sealed partial class ConstantNumberFolder<c, r> : FSharpFunc<c, Property, Identifier, int, ImmutableArray<Position>, IEnumerable<r>> {
      /// <summary>
      /// Captured sequence held by this callback. It is public and mutable, like the initial fields
      /// of the constant callbacks above.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
    }
  }
}
