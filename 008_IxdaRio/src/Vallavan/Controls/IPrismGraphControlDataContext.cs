/*
 * Contract for data contexts that receive a PrismGraphControl along with a cancellation token.
 */
using System.Threading;

namespace Vallavan.Controls;

public interface IPrismGraphControlDataContext
{
    void UseGraphControl(PrismGraphControl control, CancellationToken cancellationToken);
}
