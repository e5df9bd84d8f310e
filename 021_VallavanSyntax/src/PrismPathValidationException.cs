using System;

namespace Vallavan.Syntax;

/// <summary>
/// Thrown when a parsed prism path breaks a structural rule (first step not an object, too few
/// steps, adjacent duplicate kinds).
/// </summary>
[Serializable]
public class PrismPathValidationException : Exception
{
    public PrismPathValidationException(string message) : base(message) { }
    public PrismPathValidationException() { }
}
