/*
 * Holds what an index records for one trigger: its header, annotations, parameters, optional
 * return type, local variables and, optionally, its syntax node, all exposed read-only.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>A trigger of an AL object or of one of its members, as its header declares it.</summary>
[Serializable]
public sealed class TriggerIndexNode<c> : AbstractDeclarationIndexNode<c>
{
    internal TriggerHeader header;
    internal FSharpList<AnnotationIndexNode<c>> annotations;
    internal FSharpList<ParameterIndexNode<c>> parameters;
    internal FSharpOption<ReturnTypeIndexNode<c>> returnType;
    internal FSharpList<VariableIndexNode<c>> variables;
    /// <summary>
    /// Optional, so readers must allow for a trigger whose syntax node is absent.
    /// </summary>
    internal FSharpOption<Trigger> node;

    /// <summary>
    /// The base receives header.Identifier, so Identifier and Name echo the header's identifier.
    /// </summary>
    public TriggerIndexNode(
        FSharpOption<c> context,
        TriggerHeader header,
        FSharpList<AnnotationIndexNode<c>> annotations,
        FSharpList<ParameterIndexNode<c>> parameters,
        FSharpOption<ReturnTypeIndexNode<c>> returnType,
        FSharpList<VariableIndexNode<c>> variables,
        FSharpOption<Trigger> node)
        : base(header.Identifier, context)
    {
        this.header = header;
        this.annotations = annotations;
        this.parameters = parameters;
        this.returnType = returnType;
        this.variables = variables;
        this.node = node;
    }

    public Identifier Identifier => identifier;
    public FSharpOption<c> Context => context;
    public string Name => identifier.Name;
    public TriggerHeader Header => header;
    public FSharpList<AnnotationIndexNode<c>> Annotations => annotations;
    public FSharpList<ParameterIndexNode<c>> Parameters => parameters;
    public FSharpOption<ReturnTypeIndexNode<c>> ReturnType => returnType;
    public FSharpList<VariableIndexNode<c>> Variables => variables;
    public FSharpOption<Trigger> Node => node;

    /// <summary>
    /// Prints only the name, so two triggers with the same name look identical in logs.
    /// </summary>
    public override string ToString() => $"Trigger {identifier.Name}";
}
