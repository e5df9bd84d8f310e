using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using Vallavan.Syntax;

namespace Vallavan.ALParser.Common;

public static partial class PropertyInfos
{
    /// <summary>
    /// Every AlProperty under its name with the kind AlPropertyExtensions gives it. Property names
    /// are matched in any case, as AL does.
    /// </summary>
    internal static FrozenDictionary<string, PropertyInfo> GetProperties()
    {
        var map = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
        foreach (AlProperty property in AlPropertyExtensions.All)
            AddProperty(map, property.ToString(), AlPropertyExtensions.GetKind(property));
        IsInitialized = true;
        return map.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase);
    }
}
