/*
 * Stores a request page's context, keyword identifier, properties, triggers, control and action
 * areas, variables and procedures as given, with no later changes. Context, Properties and
 * Triggers are readable through both the class and the IIndexNode, IMetaContainerIndexNode and
 * IContainerIndexNode interfaces. Each path returns the same stored field.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Index {
  [Serializable]
  [Sealed]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public sealed class RequestPageIndexNode<c> : IContainerIndexNode<c>, IMetaContainerIndexNode<c> {
    internal FSharpList<VariableIndexNode<c>> variables;
    internal FSharpList<TriggerIndexNode<c>> triggers;
    internal FSharpList<PropertyIndexNode<c>> properties;
    internal FSharpList<ProcedureIndexNode<c>> procedures;
    internal Identifier keywordId;
    internal FSharpList<PageControlAreaIndexNode<c>> controlAreas;
    internal FSharpOption<c> context;
    internal FSharpList<PageActionAreaIndexNode<c>> actionAreas;

    /// <summary>
    /// Every argument is stored as passed; no copying or checking is done here.
    /// </summary>
    internal RequestPageIndexNode(FSharpOption<c> context, FSharpList<PropertyIndexNode<c>> properties, FSharpList<TriggerIndexNode<c>> triggers,
        FSharpList<PageControlAreaIndexNode<c>> controlAreas, FSharpList<PageActionAreaIndexNode<c>> actionAreas, FSharpList<VariableIndexNode<c>> variables,
        FSharpList<ProcedureIndexNode<c>> procedures, Identifier keywordId)
    {
        this.context = context;
        this.properties = properties;
        this.triggers = triggers;
        this.controlAreas = controlAreas;
        this.actionAreas = actionAreas;
        this.variables = variables;
        this.procedures = procedures;
        this.keywordId = keywordId;
    }
    public FSharpOption<c> Context {
      get {
        // Reads through the explicit IIndexNode implementation, which returns the context field,
        // so class and interface callers get the same value.
        return ((IIndexNode<c>)this).Context;
      }
    }
    public Identifier KeywordId {
      get {
        return keywordId;
      }
    }
    public FSharpList<PropertyIndexNode<c>> Properties {
      get {
        // Goes through the explicit IMetaContainerIndexNode implementation, which returns the
        // properties field, so both views stay identical.
        return ((IMetaContainerIndexNode<c>)this).Properties;
      }
    }
    public FSharpList<TriggerIndexNode<c>> Triggers {
      get {
        return triggers;
      }
    }
    public FSharpList<PageControlAreaIndexNode<c>> ControlAreas {
      get {
        return controlAreas;
      }
    }
    public FSharpList<PageActionAreaIndexNode<c>> ActionAreas {
      get {
        return actionAreas;
      }
    }
    public FSharpList<VariableIndexNode<c>> Variables {
      get {
        return variables;
      }
    }
    public FSharpList<ProcedureIndexNode<c>> Procedures {
      get {
        return procedures;
      }
    }
    FSharpList<PropertyIndexNode<c>> IMetaContainerIndexNode<c>.Properties {
      get {
        return properties;
      }
    }
    FSharpOption<c> IIndexNode<c>.Context {
      get {
        return context;
      }
    }
    FSharpList<TriggerIndexNode<c>> IContainerIndexNode<c>.Triggers {
      get {
        return triggers;
      }
    }
  }
}
