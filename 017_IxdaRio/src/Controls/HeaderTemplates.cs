using System;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Controls;

/// <summary>
/// Defines a type that lazy-loads the control templates.
/// </summary>
internal static class HeaderTemplates
{
    /// <summary>
    /// Loading the dictionary from a pack URI needs the IxdaRio assembly to hold the compiled
    /// HeaderTemplates.xaml.
    /// </summary>
    private static readonly ResourceDictionary Templates = new()
    {
        Source = new Uri("pack://application:,,,/IxdaRio;component/Controls/HeaderTemplates.xaml", UriKind.Absolute)
    };

    /// <summary>
    /// The static fields load on first use of the class; a missing key throws there, and a cast to
    /// ControlTemplate fails for any other resource type.
    /// </summary>
    public static readonly ControlTemplate Header = (ControlTemplate)Templates["HeaderTemplate"];
    public static readonly ControlTemplate IndexedHeader = (ControlTemplate)Templates["IndexedHeaderTemplate"];
}
