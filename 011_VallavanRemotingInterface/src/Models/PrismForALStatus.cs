/*
 * Status returned by most server operations: either Ok or Busy.
 */
namespace Vallavan.Remoting.Interface.Models;

public enum PrismForALStatus
{
    Ok,
    Busy
}
