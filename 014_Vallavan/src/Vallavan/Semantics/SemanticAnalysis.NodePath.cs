using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    /// <summary>One step of a node path: the node of the step, the path of its parent and, for a field or key (whose
    /// node does not hold them), the source positions of its declaration.</summary>
    [Serializable]
    public sealed class Step<T>
    {
      internal readonly T node;
      internal readonly NodePath context;
      internal readonly ImmutableArray<Position> positions;

      public Step(T node, NodePath context, ImmutableArray<Position> positions = default)
      {
        this.node = node;
        this.context = context;
        this.positions = positions;
      }

      public T Node => node;
      public T Value => node;
      public T value => node;
      public NodePath Context => context;
      public ImmutableArray<Position> Positions => positions;
    }

    /// <summary>The root of every node path: the module and the symbol of the object walked.</summary>
    [Serializable]
    public sealed record ObjectMetadataStep(Guid ModuleId, int ObjectSymbol);

    [Serializable]
    public sealed record ModuleWorkspacePath(Identifier Name, Guid ModuleId);

    /// <summary>A node named by a prism-path step that the walk does not reach; Rest holds the steps below it.</summary>
    [Serializable]
    public sealed record Node(Vallavan.Syntax.AlPrismPath.PrismPathStepKind Kind, Identifier Identifier, object Symbol, Vallavan.Syntax.AlPrismPath.PrismPath Rest);

    [Serializable]
    public sealed record VariableStep(TypedIdentifier TypedIdentifier, VariableScope Scope)
    {
      public TypedIdentifier Variable => TypedIdentifier;
    }

    [Serializable]
    public sealed record ParameterStep(TypedIdentifier TypedIdentifier, ParameterEvaluation Evaluation)
    {
      public TypedIdentifier Parameter => TypedIdentifier;
    }

    [Serializable]
    public sealed record KeyStep(Identifier Identifier, FSharpList<Identifier> Fields);

    [Serializable]
    public sealed record FieldGroupStep(Identifier Identifier, FSharpList<Identifier> Fields);

    [Serializable]
    public sealed record FieldGroupModificationStep(Identifier Anchor, FSharpList<Identifier> Fields)
    {
      public Identifier Identifier => Anchor;
    }

    [Serializable]
    public sealed record CalcFormulaPropertyStep(Property Property, CalcFormula CalcFormula);

    [Serializable]
    public sealed record EnumLiteralPropertyStep(Property Property, Reference Reference);

    [Serializable]
    public sealed record RequestPageStep(Identifier Keyword, FSharpList<VariableDeclarations> Variables, Property SourceTable);

    [Serializable]
    public sealed record ReportDataItemStep(Identifier Identifier, ObjectReference TableReference, FSharpValueOption<bool> UseTemporary)
    {
      public Identifier DataItem => Identifier;
    }

    [Serializable]
    public sealed record ReportAddColumnsStep(Identifier Anchor, FSharpValueOption<ObjectReference> TableReference)
    {
      public Identifier Identifier => Anchor;
    }

    [Serializable]
    public sealed record ReportAddDataItemsStep(Identifier Anchor, Positioning positioning)
    {
      public Identifier Identifier => Anchor;
      public Identifier dataItems => Anchor;
    }

    [Serializable]
    public sealed record PageControlStep(ConcretePageControl Control, FSharpOption<ObjectReference> Target);

    [Serializable]
    public sealed record PageControlChangeStep(ConcreteControlChange Change, FSharpList<Identifier> Descendants);

    [Serializable]
    public sealed record PageActionStep(ConcretePageAction Action, FSharpOption<ObjectReference> Target);

    [Serializable]
    public sealed record PageActionRefStep(ConcretePageAction Action, Identifier Target);

    [Serializable]
    public sealed record PageActionChangeStep(ConcreteActionChange Change, FSharpList<Identifier> Descendants);

    [Serializable]
    public sealed record PageViewChangeStep(ConcreteViewChange Change, FSharpList<Identifier> Descendants, object Columns)
    {
      /// <summary>The view the change is linked by: its anchor, else the first view it adds or moves.</summary>
      public Identifier LinkId => PrismPath.PrismPathResolution.ViewChangeName(this);
    }

    [Serializable]
    public sealed record XmlPortTableElementStep(Identifier Identifier, ObjectReference TableReference, Property TableProperty);

    [Serializable]
    public sealed record QueryDataItemStep(Identifier dataItem, ObjectReference TableReference)
    {
      public Identifier Identifier => dataItem;
      public Identifier Name => dataItem;
    }

    [Serializable]
    public sealed record QueryColumnStep(Identifier column, FSharpValueOption<ObjectReference> DataItemTable, object ColumnSource, FSharpOption<Identifier> Method)
    {
      public Identifier Identifier => column;
    }

    /// <summary>A call met in code: the called function and its arguments.</summary>
    [Serializable]
    public sealed record CallExpression(Expression Function, FSharpList<Expression> Arguments);

    /// <summary>A member access <c>Lhs.Rhs</c> met in code.</summary>
    [Serializable]
    public sealed record DotExpression(Expression Lhs, Expression Rhs);

    /// <summary>A scope access <c>Lhs::Rhs</c> met in code.</summary>
    [Serializable]
    public sealed record ScopeExpression(Expression Lhs, Expression Rhs);

    [Serializable]
    public sealed record DotNetTypeStep(Identifier dotnetType, Identifier Alias);

    /// <summary>
    /// Where a fold stands in an object: a chain of steps from the object metadata at the top
    /// down to the node being visited. Each case holds its node and the path of its parent.
    /// </summary>
    [Serializable]
    public abstract partial class NodePath
    {
      internal NodePath() { }

      public abstract int Tag { get; }

      /// <summary>The step above this one; None at the top.</summary>
      public FSharpOption<NodePath> TryUp => Parent is { } p ? FSharpOption<NodePath>.Some(p) : null;

      public NodePath Up => Parent ?? throw new InvalidOperationException("The top of a node path has no parent.");

      internal abstract NodePath Parent { get; }

      ObjectMetadataStep Metadata
      {
        get
        {
          var cursor = this;
          while (cursor is not Top)
          {
            cursor = cursor.Parent;
          }
          return ((Top)cursor).Item;
        }
      }

      public Guid ModuleId => Metadata.ModuleId;

      public int ObjectSymbol => Metadata.ObjectSymbol;

      /// <summary>The object of the nearest object step above (or at) this step.</summary>
      public AlObject Object
      {
        get
        {
          for (var cursor = this; cursor != null; cursor = cursor.Parent)
          {
            if (cursor is ObjectStep o) return o.Item.Node;
          }
          throw new InvalidOperationException("The node path holds no object step.");
        }
      }

      /// <summary>Number of steps from the top down to this one, the top counted.</summary>
      public int NodePathLength
      {
        get
        {
          var n = 0;
          for (var cursor = this; cursor != null; cursor = cursor.Parent) n++;
          return n;
        }
      }

      public static NodePath NewTop(ObjectMetadataStep item) => new Top(item);

      public bool IsTop => this is Top;

      [Serializable]
      public sealed class Top : NodePath
      {
        public Top(ObjectMetadataStep item) { Item = item; }
        public ObjectMetadataStep Item { get; }
        public ObjectMetadataStep item => Item;
        public override int Tag => 0;
        internal override NodePath Parent => null;
      }

      /// <summary>Base of every case below the top: the step's node and its parent path.</summary>
      [Serializable]
      public abstract class StepCase<T> : NodePath
      {
        internal StepCase(Step<T> item) { Item = item; }
        public Step<T> Item { get; }
        public Step<T> item => Item;
        internal override NodePath Parent => Item.Context;
      }
    }
  }
}
