using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol
{
	public static partial class McpPortProbe
	{
		/// <summary>
		/// The process (pid and name) listening on the port, if one can be found. Windows reads the
		/// TCP listener tables (IPv4, then IPv6); Linux reads /proc/net/tcp(6) and the socket links of
		/// /proc/*/fd. Elsewhere, or when nothing is found, ValueNone. The name is "" when it cannot
		/// be read.
		/// </summary>
		public static FSharpValueOption<(int, string)> tryGetOwningProcess(int port)
		{
			if(port < 1 || port > 65535)
				return FSharpValueOption<(int, string)>.ValueNone;

			var pid = FSharpValueOption<int>.ValueNone;
			if(OperatingSystem.IsWindows())
			{
				// The tables hold the port in network byte order in the low 16 bits.
				var target = (uint)(((port & 0xFF) << 8) | ((port >> 8) & 0xFF));
				pid = findListener(2u, 24, new Ipv4PortMatcher(target));
				if(pid.IsNone)
					pid = findListener(23u, 56, new Ipv6PortMatcher(target));
			}
			else if(OperatingSystem.IsLinux())
			{
				pid = findLinuxListener(port);
			}

			if(pid.IsNone)
				return FSharpValueOption<(int, string)>.ValueNone;

			return FSharpValueOption<(int, string)>.NewValueSome((pid.Value, processName(pid.Value)));
		}

		internal static string processName(int pid)
		{
			try
			{
				using var process = System.Diagnostics.Process.GetProcessById(pid);
				return process.ProcessName ?? "";
			}
			catch(Exception)
			{
				return "";
			}
		}

		/// <summary>The socket inode of a listener on the port (state 0A) in /proc/net/tcp or tcp6, then the process holding it.</summary>
		internal static FSharpValueOption<int> findLinuxListener(int port)
		{
			string inode = null;
			foreach(var table in new[] { "/proc/net/tcp", "/proc/net/tcp6" })
			{
				if(inode != null || !File.Exists(table))
					continue;
				string[] lines;
				try { lines = File.ReadAllLines(table); }
				catch(Exception) { continue; }

				// The first line is the column header.
				for(var i = 1; i < lines.Length && inode == null; i++)
				{
					var cols = lines[i].Split(' ', StringSplitOptions.RemoveEmptyEntries);
					if(cols.Length < 10 || cols[3] != "0A")
						continue;
					var local = cols[1];
					var colon = local.LastIndexOf(':');
					if(colon < 0 || !int.TryParse(local.AsSpan(colon + 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var localPort))
						continue;
					if(localPort == port && cols[9] != "0")
						inode = cols[9];
				}
			}

			if(inode == null)
				return FSharpValueOption<int>.ValueNone;

			var link = "socket:[" + inode + "]";
			string[] processes;
			try { processes = Directory.GetDirectories("/proc"); }
			catch(Exception) { return FSharpValueOption<int>.ValueNone; }

			foreach(var dir in processes)
			{
				if(!int.TryParse(Path.GetFileName(dir), NumberStyles.None, CultureInfo.InvariantCulture, out var pid))
					continue;
				string[] fds;
				// Processes of other users cannot be read without rights; they are skipped.
				try { fds = Directory.GetFiles(Path.Combine(dir, "fd")); }
				catch(Exception) { continue; }
				foreach(var fd in fds)
				{
					string target;
					try { target = new FileInfo(fd).LinkTarget; }
					catch(Exception) { continue; }
					if(string.Equals(target, link, StringComparison.Ordinal))
						return FSharpValueOption<int>.NewValueSome(pid);
				}
			}

			return FSharpValueOption<int>.ValueNone;
		}
	}
}
