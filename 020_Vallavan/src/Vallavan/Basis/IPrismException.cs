namespace Vallavan.Basis;

/// <summary>
/// An exception that can describe itself as a structured log program.
/// </summary>
public interface IPrismException
{
    void Write(ILogWriter writer);
}
