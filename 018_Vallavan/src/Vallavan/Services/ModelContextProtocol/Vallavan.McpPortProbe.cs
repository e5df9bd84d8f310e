/*
 * Checks whether local TCP ports are free by briefly starting listeners on the loopback addresses,
 * and stores each result with a UTC timestamp in a shared concurrent cache. isAvailable probes a
 * port and writes the cache. isAvailableCached reuses a fresh enough entry and otherwise calls
 * isAvailable. tryFindAvailable calls isAvailable on each port of a range in order. Separately,
 * findListener reads the Windows TCP table through GetExtendedTcpTable and passes each row pointer
 * to a matcher, which returns the owning process id when the row's local address and port fit.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol
{
	[RequireQualifiedAccess]
	public static partial class McpPortProbe
	{
		/// <summary>
		/// findListener calls this twice: first with a zero buffer so it only reports the needed
		/// size in pdwSize, then with an allocated buffer, where a return of 0 means success.
		/// </summary>
		[DllImport("iphlpapi.dll", SetLastError = true, EntryPoint = "GetExtendedTcpTable")]
		internal static extern uint GetExtendedTcpTable(
			nint pTcpTable,
			ref uint pdwSize,
			bool bOrder,
			uint ulAf,
			uint TableClass,
			uint Reserved);

		/// <summary>
		/// Forwards to ProbeCacheStore.Entries, so every caller shares one map from port to the UTC
		/// time of its last probe and whether the port was free.
		/// </summary>
		internal static ConcurrentDictionary<int, ValueTuple<DateTime, bool>> cache => ReloadWorkspaceTasks.ProbeCacheStore.Entries;

		/// <summary>
		/// Sequential layout in this field order lets Marshal.PtrToStructure read one native row of
		/// six uints, which is 24 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct MIB_TCPROW_OWNER_PID
		{
			internal uint RawState;
			internal uint RawLocalAddr;
			internal uint RawLocalPort;
			internal uint RawRemoteAddr;
			internal uint RawRemotePort;
			internal uint RawOwningPid;

			internal uint state => RawState;
			internal uint localAddr => RawLocalAddr;
			internal uint localPort => RawLocalPort;
			internal uint remoteAddr => RawRemoteAddr;
			internal uint remotePort => RawRemotePort;
			internal uint owningPid => RawOwningPid;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct MIB_TCP6ROW_OWNER_PID
		{
			/// <summary>
			/// Each address is marshalled as an inline 16-byte array, so PtrToStructure yields a
			/// 16-element managed array.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			internal byte[] RawLocalAddr;
			internal uint RawLocalScopeId;
			internal uint RawLocalPort;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			internal byte[] RawRemoteAddr;
			internal uint RawRemoteScopeId;
			internal uint RawRemotePort;
			internal uint RawState;
			internal uint RawOwningPid;

			internal byte[] localAddr => RawLocalAddr;
			internal uint localScopeId => RawLocalScopeId;
			internal uint localPort => RawLocalPort;
			internal byte[] remoteAddr => RawRemoteAddr;
			internal uint remoteScopeId => RawRemoteScopeId;
			internal uint remotePort => RawRemotePort;
			internal uint state => RawState;
			internal uint owningPid => RawOwningPid;
		}

		/// <summary>
		/// Starts the listener with exclusive address use and stops it at once, so the port is
		/// released again. Any exception counts as busy, and the Stop in the catch is itself
		/// guarded so a second failure cannot escape.
		/// </summary>
		internal static bool canBind(IPAddress address, int port)
		{
			var listener = new TcpListener(address, port);
			listener.ExclusiveAddressUse = true;

			try
			{
				listener.Start();
				listener.Stop();
				return true;
			}
			catch(Exception _) when (_ is not null)
			{
				try { listener.Stop(); } catch (Exception _2) when (_2 is Exception) { }

				return false;
			}
		}

		/// <summary>A port is free when it binds on both loopback addresses (IPv6 only where the OS supports it).</summary>
		internal static bool probeOnce(int port) =>
			canBind(IPAddress.Loopback, port) && (!Socket.OSSupportsIPv6 || canBind(IPAddress.IPv6Loopback, port));

		public static bool isAvailable(int port)
		{
			// Out-of-range ports report unavailable without probing and without touching the
			// cache.
			if(port < 1 || port > 65535)
				return false;

			var ok = probeOnce(port);
			// Each real probe overwrites the entry that isAvailableCached later reads.
			cache[port] = (DateTime.UtcNow, ok);

			return ok;
		}

		public static bool isAvailableCached(int port, TimeSpan maxAge)
		{
			if(port < 1 || port > 65535)
				return false;

			if(cache.TryGetValue(port, out var entry))
			{
				var (ts, ok) = entry;
				// With maxAge 5 s, an entry 3 s old returns its stored result, while a 6 s old
				// entry is probed again and the cache is refreshed.
				return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<TimeSpan>(DateTime.UtcNow - ts, maxAge) ? ok : isAvailable(port);
			}

			return isAvailable(port);
		}

		public static Microsoft.FSharp.Core.FSharpValueOption<int> tryFindAvailable(int low, int high)
		{
			// A bound outside 1..65535 or an inverted range yields ValueNone.
			if(low < 1 || high > 65535 || low > high)
				return Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;

			var candidate = low;
			var found = Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
			// Scans upward and stops at the first free port, so low 5000 and high 5002 with only
			// 5000 busy gives ValueSome 5001.
			while(found.IsNone && candidate <= high)
			{
				if(isAvailable(candidate))
					found = Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome(candidate);
				else
					candidate += 1;
			}

			return found;
		}

		internal static Microsoft.FSharp.Core.FSharpValueOption<int> findListener(uint af, int rowSize, Microsoft.FSharp.Core.FSharpFunc<nint, Microsoft.FSharp.Core.FSharpValueOption<int>> tryMatch)
		{
			var pdwSize = 0u;
			var result = GetExtendedTcpTable(0, ref pdwSize, true, af, 3u, 0u);
			// A size of zero after the sizing call leaves nothing to read, so no buffer is
			// allocated.
			if(pdwSize == 0u)
				return Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;

			var buf = Marshal.AllocHGlobal((int)pdwSize);

			try
			{
				result = GetExtendedTcpTable(buf, ref pdwSize, true, af, 3u, 0u);
				if(result != 0u)
					return Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;

				// The table begins with a 32-bit row count, and rows follow from offset 4. With
				// 24-byte IPv4 rows, row 2 starts at 4 + 2 * 24 = 52.
				var numRows = Marshal.ReadInt32(buf);
				var found = Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
				var i = 0;
				while(found.IsNone && i < numRows)
				{
					found = tryMatch.Invoke(buf + 4 + i * rowSize);
					i++;
				}

				return found;
			}
			finally
			{
				// Freeing in finally releases the unmanaged buffer on every return, including the
				// early one when the call fails.
				Marshal.FreeHGlobal(buf);
			}
		}

		internal sealed class Ipv4PortMatcher : Microsoft.FSharp.Core.FSharpFunc<nint, Microsoft.FSharp.Core.FSharpValueOption<int>>
		{
			public uint target;

			internal Ipv4PortMatcher(uint target)
			{
				this.target = target;
			}

			public override Microsoft.FSharp.Core.FSharpValueOption<int> Invoke(nint p)
			{
				var owner_pid = Marshal.PtrToStructure<MIB_TCPROW_OWNER_PID>(p);

				// Accepts a row bound to either of two fixed local addresses whose raw port field
				// has its low 16 bits equal to target.
				if((owner_pid.localAddr == 16777343u || owner_pid.localAddr == 0u) && (owner_pid.localPort & 65535u) == target)
					return Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome((int)owner_pid.owningPid);

				return Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
			}
		}

		/// <summary>
		/// Stateless predicate, shared through Instance, that the IPv6 matcher uses for its
		/// zero-byte check.
		/// </summary>
		internal sealed class ZeroByteMatcher : Microsoft.FSharp.Core.FSharpFunc<byte, bool>
		{
			internal static readonly ZeroByteMatcher Instance = new ZeroByteMatcher();

			internal ZeroByteMatcher()
			{
			}

			public override bool Invoke(byte y)
			{
				return 0 == y;
			}
		}

		internal sealed class Ipv6PortMatcher : Microsoft.FSharp.Core.FSharpFunc<nint, Microsoft.FSharp.Core.FSharpValueOption<int>>
		{
			public uint target;

			internal Ipv6PortMatcher(uint target)
			{
				this.target = target;
			}

			public override Microsoft.FSharp.Core.FSharpValueOption<int> Invoke(nint p)
			{
				var row = Marshal.PtrToStructure<MIB_TCP6ROW_OWNER_PID>(p);
				var addr = row.localAddr;

				// Matches when the first 15 address bytes are zero and the last is 0 or 1, and the
				// low 16 bits of the port field equal target.
				if(addr.Length == 16 && Microsoft.FSharp.Collections.ArrayModule.ForAll<byte>(ZeroByteMatcher.Instance, addr[0..15])
					&& (addr[15] == 1 || addr[15] == 0) && (row.localPort & 65535u) == target)
					return Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome((int)row.owningPid);

				return Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
			}
		}
	}
}

namespace ReloadWorkspaceTasks
{
	internal static class ProbeCacheStore
	{
		internal static readonly ConcurrentDictionary<int, ValueTuple<DateTime, bool>> Entries = new ConcurrentDictionary<int, ValueTuple<DateTime, bool>>();
		internal static int ProbeCounter;
	}
}
