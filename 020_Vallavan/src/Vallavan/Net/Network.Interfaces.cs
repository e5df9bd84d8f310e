using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Vallavan.Net {
  public static partial class Network {
    /// <summary>
    /// True for an interface that is up and is not the loopback or a tunnel.
    /// </summary>
    public static bool IsNetworkInterfaceUp(NetworkInterface networkInterface) =>
      networkInterface.OperationalStatus == OperationalStatus.Up
      && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
      && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel;

    /// <summary>
    /// True when the interface has both sent and received bytes; false where the platform gives no
    /// statistics.
    /// </summary>
    public static bool HasNetworkTraffic(NetworkInterface networkInterface) {
      try {
        IPInterfaceStatistics statistics = networkInterface.GetIPStatistics();
        return statistics.BytesReceived > 0 && statistics.BytesSent > 0;
      } catch (Exception ex) when (ex is PlatformNotSupportedException || ex is NetworkInformationException) {
        return false;
      }
    }

    public static bool HasInternetCandidateNetworkInterfaces() =>
      InternetCandidateNetworkInterfaces().Any();

    /// <summary>
    /// A port of the dynamic range (49152 to 65535) that no listener holds, tried in random order.
    /// </summary>
    public static Microsoft.FSharp.Core.FSharpOption<int> TryFindRandomFreePort(Random random) =>
      TryFindFreePortInRange(Enumerable.Range(49152, 65536 - 49152), Microsoft.FSharp.Core.FSharpOption<Random>.Some(random));
  }
}
