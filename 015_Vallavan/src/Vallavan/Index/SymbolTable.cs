/*
 * Index nodes built from parsed syntax, each passing a name and an optional context of type c to
 * its base class. ProcedureIndexNode holds a procedure's scope, annotations, parameters, local
 * variables, optional return type, parsed header and positions. From these it derives IsGlobal,
 * the event flags and the returned type definition. ReportColumnIndexNode holds a report column's
 * identifier and source expression, and Key orders columns by the identifier's start offset.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
  [Serializable]
  [Sealed]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public sealed class ProcedureIndexNode<c> : AbstractDeclarationIndexNode<c>
  {
    /// <summary>
    /// Each field is set once by the constructor and exposed read-only through a matching property.
    /// </summary>
    internal FSharpList<VariableIndexNode<c>> variables;
    internal ProcedureScope scope;
    internal FSharpOption<ReturnTypeIndexNode<c>> returnType;
    internal ImmutableArray<Position> positions;
    internal FSharpList<ParameterIndexNode<c>> parameters;
    internal FSharpOption<ProcedureDeclaration> node;
    internal Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> header;
    internal FSharpList<AnnotationIndexNode<c>> annotations;

    /// <summary>
    /// Parameter and field names differ: localVariables is stored as variables, partitionStatement
    /// as node, source as header and parserPositions as positions. All values are stored as given,
    /// with no checks.
    /// </summary>
    internal ProcedureIndexNode(FSharpOption<c> indexContext, Identifier name, ProcedureScope scope, FSharpList<AnnotationIndexNode<c>> annotations,
        FSharpList<ParameterIndexNode<c>> parameters, FSharpList<VariableIndexNode<c>> localVariables, FSharpOption<ReturnTypeIndexNode<c>> returnType,
        FSharpOption<ProcedureDeclaration> partitionStatement,
        Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> source,
        ImmutableArray<Position> parserPositions) : base(name, indexContext)
    {
        this.scope = scope;
        this.annotations = annotations;
        this.parameters = parameters;
        this.variables = localVariables;
        this.returnType = returnType;
        this.node = partitionStatement;
        this.header = source;
        this.positions = parserPositions;
    }

    /// <summary>
    /// Only the Global scope is visible outside the object (Local, Internal and Protected are not).
    /// </summary>
    public bool IsGlobal
    {
      get
      {
        return scope.IsGlobal;
      }
    }

    /// <summary>The type the procedure returns; none for a procedure without a return value.</summary>
    public FSharpOption<TypeDefinitionIndexNode<c>> TryTypeDefinition =>
        returnType == null ? null : FSharpOption<TypeDefinitionIndexNode<c>>.Some(returnType.Value.ReturnDefinition);

    public bool IsEventSubscriber
    {
      get
      {
        // True when any annotation's Name compares equal to "EVENTSUBSCRIBER". An empty annotation
        // list yields false.
        return ListModule.Exists(FuncConvert.FromFunc<AnnotationIndexNode<c>, bool>(a => a.Name == "EVENTSUBSCRIBER"), annotations);
      }
    }

    public bool IsEventPublisher
    {
      get
      {
        // Same scan as IsEventSubscriber, but against "EVENTPUBLISHER". A procedure can carry both
        // flags at once.
        return ListModule.Exists(FuncConvert.FromFunc<AnnotationIndexNode<c>, bool>(a => a.Name == "EVENTPUBLISHER"), annotations);
      }
    }

    /// <summary>
    /// Tuple order: annotations, scope, name, parameter declaration, optional return type,
    /// positions.
    /// </summary>
    public Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> Header => header;
    public ProcedureScope Scope => scope;
    public FSharpList<ParameterIndexNode<c>> Parameters => parameters;
    public FSharpList<VariableIndexNode<c>> Variables => variables;
    public FSharpList<AnnotationIndexNode<c>> Annotations => annotations;
    public ImmutableArray<Position> Positions => positions;
    public FSharpOption<ProcedureDeclaration> Node => node;
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ReportColumnIndexNode<c> : AbstractContainerIndexNode<c>
  {
    /// <summary>
    /// The identifier is passed to the base and also kept in id, because Key reads its position.
    /// </summary>
    internal ReportColumnIndexNode(Identifier identifier, FSharpOption<c> context) : base(identifier, context)
    {
      id = identifier;
    }

    /// <summary>
    /// The constructor leaves these two fields at their default values. ExpressionPosition and
    /// SourceExpression return those defaults until the fields are assigned.
    /// </summary>
    internal Position sourceExpressionPosition;
    internal Expression sourceExpression;
    internal Identifier id;

    public Position ExpressionPosition => sourceExpressionPosition;
    public Expression SourceExpression => sourceExpression;

    public int Key
    {
      get
      {
        // Key is the identifier's start offset: a column whose name starts at offset 120 gets Key
        // 120. Two columns starting at the same offset share a key.
        Position position = id.Position;
        return position.StartIndex;
      }
    }
  }
}
