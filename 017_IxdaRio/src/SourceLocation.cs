/*
 * Pairs a qualified object reference with a position as an immutable, serializable value.
 */
#nullable enable
using System;
using System.Diagnostics.CodeAnalysis;
using Vallavan.Syntax;

namespace IxdaRio;

[Serializable]
public readonly struct SourceLocation
{
    /// <summary>
    /// Keeps all fields and properties of this struct from being trimmed whenever this constructor
    /// is kept.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.AllFields | DynamicallyAccessedMemberTypes.AllProperties, typeof(SourceLocation))]
    public SourceLocation(Vallavan.Workspace.QualifiedObjectReference @object, Position position)
    {
        this.Object = @object;
        this.Position = position;
    }

    public Vallavan.Workspace.QualifiedObjectReference Object { get; }
    public Position Position { get; }

    /// <summary>
    /// The doubled braces print as literal braces.
    /// </summary>
    public override string ToString() => $"{{ Object = {this.Object}\n  Position = {this.Position} }}";
}
