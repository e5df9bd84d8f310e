using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>A .NET type declared in a dotnet package object: its name, type expression, alias and properties.</summary>
[Serializable]
public sealed class DotNetTypeIndexNode<c> : AbstractMetaContainerIndexNode<c>
{
    internal Expression typeExpression;
    internal FSharpOption<Identifier> alias;

    public DotNetTypeIndexNode(FSharpOption<c> context, Identifier identifier, Expression typeExpression, FSharpOption<Identifier> alias, FSharpList<PropertyIndexNode<c>> properties)
        : base(identifier, context)
    {
        this.typeExpression = typeExpression;
        this.alias = alias;
        this.properties = properties;
    }

    /// <summary>
    /// The name AL code uses for the type: the alias when one is declared, else the declared name.
    /// </summary>
    public static FSharpOption<Identifier> TryReferenceIdentfier(Identifier identifier, FSharpOption<Identifier> alias, Expression typeExpression) =>
        alias ?? FSharpOption<Identifier>.Some(identifier);

    public Identifier Identifier => identifier;
    public FSharpOption<c> Context => context;
    public Expression TypeExpression => typeExpression;
    public FSharpOption<Identifier> Alias => alias;
    public FSharpList<PropertyIndexNode<c>> Properties => properties;
    public FSharpOption<Identifier> ReferenceIdentifier => TryReferenceIdentfier(identifier, alias, typeExpression);

    public override string ToString() => $"DotNetType {identifier.Name}";
}
