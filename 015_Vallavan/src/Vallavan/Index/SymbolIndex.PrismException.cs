/*
 * Logs the stored message, or the exception's Message when that is null.
 */
namespace Vallavan.Index;

public partial class SymbolIndexingException
{
    void Vallavan.Basis.IPrismException.Write(Vallavan.Basis.ILogWriter writer) => writer.Text(message ?? Message);
}
