/*
 * Assembly attribute holding a version string, which BuildInfo reads once from the entry assembly
 * and defaults to empty.
 */
using System;

namespace Vallavan.Basis.Build;

[AttributeUsage(AttributeTargets.Assembly)]
public class NetSdkVersion : Attribute
{
    public NetSdkVersion() : this(string.Empty)
    {
    }

    public NetSdkVersion(string version)
    {
        Version = version;
    }

    public string Version { get; private set; }
}
