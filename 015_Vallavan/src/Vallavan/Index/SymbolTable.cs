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
    internal FSharpList<VariableIndexNode<c>> variables;
    internal ProcedureScope scope;
    internal FSharpOption<ReturnTypeIndexNode<c>> returnType;
    internal ImmutableArray<Position> positions;
    internal FSharpList<ParameterIndexNode<c>> parameters;
    internal FSharpOption<ProcedureDeclaration> node;
    internal Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> header;
    internal FSharpList<AnnotationIndexNode<c>> annotations;

    /// <summary>
    /// The Subscriber and Publisher scopes also count as global, so a procedure in either scope is
    /// visible outside its object as Global ones are.
    /// </summary>
    public bool IsGlobal
    {
      get
      {
        switch (scope.Tag)
        {
          case ProcedureScope.Tags.Global:
          case ProcedureScope.Tags.Subscriber:
          case ProcedureScope.Tags.Publisher:
            return true;
          default:
            return false;
        }
      }
    }

    public bool IsEventSubscriber
    {
      get
      {
        // Reads the annotation list, not the scope. The name must match "EVENTSUBSCRIBER" exactly
        // in case, and an empty list gives false.
        return ListModule.Exists(FuncConvert.FromFunc<AnnotationIndexNode<c>, bool>(a => a.Name == "EVENTSUBSCRIBER"), annotations);
      }
    }

    public bool IsEventPublisher
    {
      get
      {
        // Works the same way as IsEventSubscriber, with an exact, case-sensitive match on
        // "EVENTPUBLISHER".
        return ListModule.Exists(FuncConvert.FromFunc<AnnotationIndexNode<c>, bool>(a => a.Name == "EVENTPUBLISHER"), annotations);
      }
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ReportColumnIndexNode<c> : AbstractContainerIndexNode<c>
  {
    internal Position sourceExpressionPosition;
    internal Expression sourceExpression;
    internal Identifier id;

    /// <summary>
    /// The key is the identifier's start offset in the source, so two columns whose names start at
    /// the same index get the same key. For example, a column named at offset 120 gets key 120.
    /// </summary>
    public int Key
    {
      get
      {
        Position position = id.Position;
        return position.StartIndex;
      }
    }
  }
}
