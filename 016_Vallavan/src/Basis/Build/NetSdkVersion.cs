/*
 * Assembly-level attribute that stores the string passed to its constructor and returns it
 * unchanged through Version.
 */
using System;

namespace Basis.Build;

[AttributeUsage(AttributeTargets.Assembly)]
public class NetSdkVersion: Attribute
{
    public NetSdkVersion(string version) => Version = version;

    public string Version { get; private set; }

    public NetSdkVersion(): this(string.Empty) { }
}
