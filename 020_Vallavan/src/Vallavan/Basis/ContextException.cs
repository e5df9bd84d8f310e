/*
 * Exception whose Message is "Context: " plus an internally set context string.
 */
using System;

namespace Vallavan.Basis;

[Serializable]
public class ContextException : ApplicationException
{
    internal string context;

    public string Context => context;

    public override string Message => "Context: " + context;
}
