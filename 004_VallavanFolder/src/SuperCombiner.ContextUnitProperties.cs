/*
 * Supplies the per-property callbacks for a fold over syntax nodes, each an F# function object
 * whose result type is Unit. Each callback either returns null, which is the runtime value of F#
 * unit, or hands back the ResultValue of a folded argument the caller has already computed. Each
 * class holds one shared Instance per TContext, built when the type is initialized. Three of them
 * (PropertyLabelBinder2, PropertyExpressionBinder, PropertyExpressionPositionBinder2) take five
 * arguments and return a binding object that stores them until the position array arrives. Only
 * these binding objects carry per-call state, in fields filled by their constructors.
 */
namespace Vallavan.Folder;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Syntax;
using System.Collections.Immutable;
using System;


public static partial class SuperCombiner
{
  /// <summary>
  /// Four-argument callback whose result is taken only from the folded expression argument. The
  /// context, identifier and positions do not affect what it returns.
  /// </summary>
  [Serializable]
  internal sealed class ExpressionAccumulatorSelector<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
  {
    internal ExpressionAccumulatorSelector()
    {
    }

    /// <summary>
    /// Because the result type is Unit, handing back eacc.ResultValue returns the value the
    /// expression fold already produced and adds no work of its own.
    /// </summary>
    public override Unit Invoke(TContext ctx, Identifier id, Folded<Expression, Unit> eacc, ImmutableArray<Position> p) =>
      eacc.ResultValue;

    /// <summary>
    /// Static fields of a generic class exist once per closed type, so each TContext gets its own
    /// Instance. Callers can share it because the object holds no state.
    /// </summary>
    internal static readonly ExpressionAccumulatorSelector<TContext> Instance = new ExpressionAccumulatorSelector<TContext>();
  }

  /// <summary>
  /// Three-argument callback that combines an annotation result with an annotation-list result. It
  /// returns unit whatever both folded arguments hold, including when the list is empty.
  /// </summary>
  [Serializable]
  internal sealed class AnnotationListFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Folded<Annotation, Unit>, Folded<FSharpList<Annotation>, Unit>, Unit>
  {
    internal AnnotationListFolder()
    {
    }

    /// <summary>
    /// F# represents unit as null at runtime, so this is the C# form of returning () from an F#
    /// lambda.
    /// </summary>
    public override Unit Invoke(TContext ctx, Folded<Annotation, Unit> aacc, Folded<FSharpList<Annotation>, Unit> asacc) =>
      null;

    internal static readonly AnnotationListFolder<TContext> Instance = new AnnotationListFolder<TContext>();
  }

  /// <summary>
  /// One-argument FSharpFunc that maps any context to unit. It behaves the same as
  /// ContextEmptyAction, and the two are interchangeable wherever a TContext -&gt; unit callback is
  /// expected.
  /// </summary>
  [Serializable]
  internal sealed class ContextNoOpFunction<TContext> : FSharpFunc<TContext, Unit>
  {
    internal ContextNoOpFunction()
    {
    }

    public override Unit Invoke(TContext ctx) =>
      null;

    internal static readonly ContextNoOpFunction<TContext> Instance = new ContextNoOpFunction<TContext>();
  }

  /// <summary>
  /// Callback for a node holding two permission sub-results plus positions. It returns unit and
  /// does not read either folded permission.
  /// </summary>
  [Serializable]
  internal sealed class PermissionPairFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Folded<Permission, Unit>, Folded<Permission, Unit>, ImmutableArray<Position>, Unit>
  {
    internal PermissionPairFolder()
    {
    }

    public override Unit Invoke(TContext ctx, Folded<Permission, Unit> p1acc, Folded<Permission, Unit> p2acc, ImmutableArray<Position> p) =>
      null;

    internal static readonly PermissionPairFolder<TContext> Instance = new PermissionPairFolder<TContext>();
  }

  /// <summary>
  /// Callback receiving a property together with its permission info and positions. Every input is
  /// accepted and the result is always unit.
  /// </summary>
  [Serializable]
  internal sealed class PropertyPermissionInfoVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, PermissionInfo, ImmutableArray<Position>, Unit>
  {
    internal PropertyPermissionInfoVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyPermissionInfoVisitor<TContext> Instance = new PropertyPermissionInfoVisitor<TContext>();
  }

  /// <summary>
  /// Single-argument context callback returning unit, matching ContextNoOpFunction in both shape
  /// and result.
  /// </summary>
  [Serializable]
  internal sealed class ContextEmptyAction<TContext> : FSharpFunc<TContext, Unit>
  {
    internal ContextEmptyAction()
    {
    }

    public override Unit Invoke(TContext ctx) =>
      null;

    internal static readonly ContextEmptyAction<TContext> Instance = new ContextEmptyAction<TContext>();
  }

  /// <summary>
  /// Callback combining two folded property results at a position array. It returns unit without
  /// reading either of them.
  /// </summary>
  [Serializable]
  internal sealed class PropertyFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Folded<Property, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
  {
    internal PropertyFolder()
    {
    }

    public override Unit Invoke(TContext ctx, Folded<Property, Unit> p1acc, Folded<Property, Unit> p2acc, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyFolder<TContext> Instance = new PropertyFolder<TContext>();
  }

  /// <summary>
  /// Visitor for a property whose value is just an identifier key. It returns unit.
  /// </summary>
  [Serializable]
  internal sealed class PropertyIdentifierVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, ImmutableArray<Position>, Unit>
  {
    internal PropertyIdentifierVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyIdentifierVisitor<TContext> Instance = new PropertyIdentifierVisitor<TContext>();
  }

  /// <summary>
  /// Visitor for a key paired with a string value. It returns unit, including for a null or empty
  /// string.
  /// </summary>
  [Serializable]
  internal sealed class PropertyStringAssignmentVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, string, ImmutableArray<Position>, Unit>
  {
    internal PropertyStringAssignmentVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyStringAssignmentVisitor<TContext> Instance = new PropertyStringAssignmentVisitor<TContext>();
  }

  /// <summary>
  /// Same signature and result as PropertyStringAssignmentVisitor. Keeping a separate class lets
  /// the fold take a distinct callback for this property form.
  /// </summary>
  [Serializable]
  internal sealed class PropertyStringAttributeVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, string, ImmutableArray<Position>, Unit>
  {
    internal PropertyStringAttributeVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyStringAttributeVisitor<TContext> Instance = new PropertyStringAttributeVisitor<TContext>();
  }

  /// <summary>
  /// Visitor for a key with a list of strings. The list is not walked, so an empty list and a long
  /// one give the same unit result.
  /// </summary>
  [Serializable]
  internal sealed class PropertyStringListVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<string>, ImmutableArray<Position>, Unit>
  {
    internal PropertyStringListVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyStringListVisitor<TContext> Instance = new PropertyStringListVisitor<TContext>();
  }

  /// <summary>
  /// OptimizedClosures supplies base classes for at most five arguments. This callback needs six,
  /// so it takes the first five and returns a function that waits for the sixth, the position
  /// array.
  /// </summary>
  [Serializable]
  internal sealed class PropertyLabelBinder2<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, Unit>>
  {
    internal PropertyLabelBinder2()
    {
    }

    /// <summary>
    /// Unlike the shared Instance, every call allocates a new binding that holds these five
    /// arguments.
    /// </summary>
    public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(TContext ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) =>
      new PropertyLabelBinding<TContext>(this, ctx, node, k, v, attributes);

    internal static readonly PropertyLabelBinder2<TContext> Instance = new PropertyLabelBinder2<TContext>();
  }

  /// <summary>
  /// Closure produced by PropertyLabelBinder2, storing the five arguments given to it until Invoke
  /// receives the position array.
  /// </summary>
  [Serializable]
  internal sealed class PropertyLabelBinding<TContext> : FSharpFunc<ImmutableArray<Position>, Unit>
  {
    /// <summary>
    /// Reference back to the binder instance that created this binding.
    /// </summary>
    public PropertyLabelBinder2<TContext> Owner;
    public TContext ctx;
    public Property node;
    public Identifier Key;
    public string Value;
    public FSharpOption<LabelAttributes> attributes;

    /// <summary>
    /// Copies each argument into its field in order. The option of label attributes is stored as
    /// given, whether it holds a value or not.
    /// </summary>
    internal PropertyLabelBinding(PropertyLabelBinder2<TContext> owner, TContext ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
    {
      Owner = owner;
      this.ctx = ctx;
      this.node = node;
      Key = k;
      Value = v;
      this.attributes = attributes;
    }

    /// <summary>
    /// Returns unit for any position array and reads none of the stored fields.
    /// </summary>
    public override Unit Invoke(ImmutableArray<Position> p) =>
      null;
  }

  /// <summary>
  /// Callback for a key with a folded list of optional identifiers. It returns the list fold's own
  /// ResultValue, so an empty list still yields whatever that fold produced.
  /// </summary>
  [Serializable]
  internal sealed class PropertyValueListFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<FSharpList<FSharpOption<Identifier>>, Unit>, ImmutableArray<Position>, Unit>
  {
    internal PropertyValueListFolder()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, Folded<FSharpList<FSharpOption<Identifier>>, Unit> valuesacc, ImmutableArray<Position> p) =>
      valuesacc.ResultValue;

    internal static readonly PropertyValueListFolder<TContext> Instance = new PropertyValueListFolder<TContext>();
  }

  /// <summary>
  /// Visitor for a key with a list of identifier-equals-string pairs. It returns unit without
  /// walking the list.
  /// </summary>
  [Serializable]
  internal sealed class PropertyIdentifierEqualsVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, Unit>
  {
    internal PropertyIdentifierEqualsVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyIdentifierEqualsVisitor<TContext> Instance = new PropertyIdentifierEqualsVisitor<TContext>();
  }

  /// <summary>
  /// Visitor for a key with a list of qualified-name pairs. It returns unit.
  /// </summary>
  [Serializable]
  internal sealed class PropertyQualifiedNameVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, Unit>
  {
    internal PropertyQualifiedNameVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, FSharpList<QualifiedNameEqualsQualifiedName> v, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyQualifiedNameVisitor<TContext> Instance = new PropertyQualifiedNameVisitor<TContext>();
  }

  /// <summary>
  /// Visitor for a key with an integer value. It returns unit for every value, including zero and
  /// negatives.
  /// </summary>
  [Serializable]
  internal sealed class PropertyIntVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, int, ImmutableArray<Position>, Unit>
  {
    internal PropertyIntVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, int v, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyIntVisitor<TContext> Instance = new PropertyIntVisitor<TContext>();
  }

  /// <summary>
  /// Visitor for a key with a boolean value. It returns unit for both true and false.
  /// </summary>
  [Serializable]
  internal sealed class PropertyBoolVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, bool, ImmutableArray<Position>, Unit>
  {
    internal PropertyBoolVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyBoolVisitor<TContext> Instance = new PropertyBoolVisitor<TContext>();
  }

  /// <summary>
  /// Visitor for a key with a single object reference. It returns unit.
  /// </summary>
  [Serializable]
  internal sealed class PropertyObjectReferenceVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, ObjectReference, ImmutableArray<Position>, Unit>
  {
    internal PropertyObjectReferenceVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyObjectReferenceVisitor<TContext> Instance = new PropertyObjectReferenceVisitor<TContext>();
  }

  /// <summary>
  /// Visitor for a key with a list of object references. It returns unit regardless of the list's
  /// length.
  /// </summary>
  [Serializable]
  internal sealed class PropertyObjectReferenceListVisitor<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, Unit>
  {
    internal PropertyObjectReferenceListVisitor()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p) =>
      null;

    internal static readonly PropertyObjectReferenceListVisitor<TContext> Instance = new PropertyObjectReferenceListVisitor<TContext>();
  }

  /// <summary>
  /// Callback for a key with a folded permission. It passes through that permission's ResultValue.
  /// </summary>
  [Serializable]
  internal sealed class PropertyPermissionFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<Permission, Unit>, ImmutableArray<Position>, Unit>
  {
    internal PropertyPermissionFolder()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, Folded<Permission, Unit> permacc, ImmutableArray<Position> p) =>
      permacc.ResultValue;

    internal static readonly PropertyPermissionFolder<TContext> Instance = new PropertyPermissionFolder<TContext>();
  }

  /// <summary>
  /// Takes the context, property, key, folded expression and the expression's own position. It
  /// returns a binding that completes once the surrounding position array is supplied, the same
  /// five-plus-one split used by PropertyLabelBinder2.
  /// </summary>
  [Serializable]
  internal sealed class PropertyExpressionBinder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<Expression, Unit>, Position, FSharpFunc<ImmutableArray<Position>, Unit>>
  {
    internal PropertyExpressionBinder()
    {
    }

    /// <summary>
    /// Allocates a new binding per call, so the captured eacc belongs to this call alone.
    /// </summary>
    public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(TContext ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos) =>
      new PropertyExpressionBinding<TContext>(this, ctx, node, k, eacc, epos);

    internal static readonly PropertyExpressionBinder<TContext> Instance = new PropertyExpressionBinder<TContext>();
  }

  /// <summary>
  /// Closure holding the five arguments given to PropertyExpressionBinder until the position array
  /// arrives.
  /// </summary>
  [Serializable]
  internal sealed class PropertyExpressionBinding<TContext> : FSharpFunc<ImmutableArray<Position>, Unit>
  {
    public PropertyExpressionBinder<TContext> Owner;
    public TContext ctx;
    public Property node;
    public Identifier Key;
    public Folded<Expression, Unit> eacc;
    public Position epos;

    internal PropertyExpressionBinding(PropertyExpressionBinder<TContext> owner, TContext ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
    {
      Owner = owner;
      this.ctx = ctx;
      this.node = node;
      Key = k;
      this.eacc = eacc;
      this.epos = epos;
    }

    /// <summary>
    /// The result comes from the stored eacc, read when the position array is supplied, so it is
    /// eacc's ResultValue at that moment.
    /// </summary>
    public override Unit Invoke(ImmutableArray<Position> p) =>
      eacc.ResultValue;
  }

  /// <summary>
  /// Same signature and behavior as PropertyExpressionBinder, but it produces its own binding type.
  /// </summary>
  [Serializable]
  internal sealed class PropertyExpressionPositionBinder2<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<Expression, Unit>, Position, FSharpFunc<ImmutableArray<Position>, Unit>>
  {
    internal PropertyExpressionPositionBinder2()
    {
    }

    public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(TContext ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos) =>
      new PropertyExpressionPositionBinding<TContext>(this, ctx, node, k, eacc, epos);

    internal static readonly PropertyExpressionPositionBinder2<TContext> Instance = new PropertyExpressionPositionBinder2<TContext>();
  }

  /// <summary>
  /// Binding created by PropertyExpressionPositionBinder2. Its fields and result match
  /// PropertyExpressionBinding.
  /// </summary>
  [Serializable]
  internal sealed class PropertyExpressionPositionBinding<TContext> : FSharpFunc<ImmutableArray<Position>, Unit>
  {
    public PropertyExpressionPositionBinder2<TContext> Owner;
    public TContext ctx;
    public Property node;
    public Identifier Key;
    public Folded<Expression, Unit> eacc;
    public Position epos;

    internal PropertyExpressionPositionBinding(PropertyExpressionPositionBinder2<TContext> owner, TContext ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
    {
      Owner = owner;
      this.ctx = ctx;
      this.node = node;
      Key = k;
      this.eacc = eacc;
      this.epos = epos;
    }

    /// <summary>
    /// Returns the stored eacc's ResultValue for any position array. Neither epos nor the array
    /// affects the outcome.
    /// </summary>
    public override Unit Invoke(ImmutableArray<Position> p) =>
      eacc.ResultValue;
  }

  /// <summary>
  /// Callback for a key with a folded list of table relations. It passes through the list fold's
  /// ResultValue.
  /// </summary>
  [Serializable]
  internal sealed class PropertyTableRelationFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<FSharpList<TableRelation>, Unit>, ImmutableArray<Position>, Unit>
  {
    internal PropertyTableRelationFolder()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, Unit> trsacc, ImmutableArray<Position> p) =>
      trsacc.ResultValue;

    internal static readonly PropertyTableRelationFolder<TContext> Instance = new PropertyTableRelationFolder<TContext>();
  }

  /// <summary>
  /// Callback for a key with a folded view expression. It passes through that fold's ResultValue.
  /// </summary>
  [Serializable]
  internal sealed class PropertyViewExpressionFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<ViewExpression, Unit>, ImmutableArray<Position>, Unit>
  {
    internal PropertyViewExpressionFolder()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier s, Folded<ViewExpression, Unit> veacc, ImmutableArray<Position> p) =>
      veacc.ResultValue;

    internal static readonly PropertyViewExpressionFolder<TContext> Instance = new PropertyViewExpressionFolder<TContext>();
  }

  /// <summary>
  /// Callback for a key with a folded list of order-by expressions. It passes through that fold's
  /// ResultValue.
  /// </summary>
  [Serializable]
  internal sealed class PropertyOrderByFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<FSharpList<OrderByExpression>, Unit>, ImmutableArray<Position>, Unit>
  {
    internal PropertyOrderByFolder()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>, Unit> obesacc, ImmutableArray<Position> p) =>
      obesacc.ResultValue;

    internal static readonly PropertyOrderByFolder<TContext> Instance = new PropertyOrderByFolder<TContext>();
  }

  /// <summary>
  /// Callback for a key with a folded list of conditions. It passes through that fold's
  /// ResultValue, so an empty list yields whatever that fold produced.
  /// </summary>
  [Serializable]
  internal sealed class PropertyConditionFolder<TContext>
    : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Folded<FSharpList<Condition>, Unit>, ImmutableArray<Position>, Unit>
  {
    internal PropertyConditionFolder()
    {
    }

    public override Unit Invoke(TContext ctx, Property node, Identifier s, Folded<FSharpList<Condition>, Unit> leacc, ImmutableArray<Position> p) =>
      leacc.ResultValue;

    internal static readonly PropertyConditionFolder<TContext> Instance = new PropertyConditionFolder<TContext>();
  }
}
