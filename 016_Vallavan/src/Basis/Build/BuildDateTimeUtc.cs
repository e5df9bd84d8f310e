/*
 * Assembly-level attribute that stores the string passed to its constructor and returns it
 * unchanged through Utc.
 */
using System;

namespace Basis.Build;

[AttributeUsage(AttributeTargets.Assembly)]
public class BuildDateTimeUtc: Attribute
{
    public BuildDateTimeUtc(string dateString) => Utc = dateString;

    public string Utc { get; private set; }

    public BuildDateTimeUtc(): this(string.Empty) { }
}
