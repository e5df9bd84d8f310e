using System;

namespace Vallavan.Workspace;

/// <summary>
/// A package in the runtime format ("NAVX.NEA"): it carries no zip body with sources and symbols.
/// </summary>
[Serializable]
public class RuntimePackageFormatNotSupportedException : Exception
{
    public RuntimePackageFormatNotSupportedException(string message) : base(message) { }
}

/// <summary>
/// A package file in which no zip header was found within the searched range.
/// </summary>
[Serializable]
public class PackageFileZipHeaderNotFoundException : Exception
{
    public PackageFileZipHeaderNotFoundException(string message) : base(message) { }
}
