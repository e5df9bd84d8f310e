namespace Vallavan.Workspace;

/// <summary>Identity comparison of references.</summary>
internal static class Unsafe
{
    internal static bool referenceEquals(object a, object b) => ReferenceEquals(a, b);
}
