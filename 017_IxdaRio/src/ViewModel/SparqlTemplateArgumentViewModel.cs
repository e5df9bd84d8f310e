#nullable enable
using System;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel;

/// <summary>
/// The base class for copies of the shape and binding of an argument to a <see cref="SparqlTemplate"/>.
/// </summary>
[Serializable]
public abstract class SparqlTemplateArgumentViewModel : ViewModel
{
    /// <summary>
    /// The argument's name, set by derived types; this base class only stores it.
    /// </summary>
    internal string name;
    internal string? typeError;

    public string Name => this.name;

    /// <summary>
    /// Legibly decodable text of the value.
    /// </summary>
    public abstract string Value { get; set; }

    /// <summary>
    /// The null-forgiving ref lets a nullable value pass through Set; clearing the error with null
    /// is expected.
    /// </summary>
    public string? TypeError { get => this.typeError; set => this.Set(ref this.typeError!, value); }

    /// <summary>
    /// Typed variable binding of the <see cref="Value"/>, if it can produce one.
    /// </summary>
    public abstract FSharpOption<Vallavan.Graph.Sparql.TypedVariableBinding> Binding { get; }
}
