/*
 * Assembly attribute holding a build timestamp as unparsed text, later parsed as UTC by
 * BuildInfo.ReadBuildDateTimeUtc.
 */
using System;

namespace Vallavan.Basis.Build;

[AttributeUsage(AttributeTargets.Assembly)]
public class BuildDateTimeUtc : Attribute
{
    public BuildDateTimeUtc() : this(string.Empty)
    {
    }

    public BuildDateTimeUtc(string dateString)
    {
        Utc = dateString;
    }

    public string Utc { get; private set; }
}
