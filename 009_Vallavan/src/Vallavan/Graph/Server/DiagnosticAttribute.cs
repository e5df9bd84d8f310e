using System;

namespace Vallavan.Graph.Server;

/// <summary>
/// Marks a property whose value is shown when the server's state is diagnosed.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class DiagnosticAttribute : Attribute
{
}
