using System.Runtime.InteropServices;
using System.Windows;
using Vallavan.Basis;

namespace IxdaRio.Theming;

/// <summary>
/// <see cref="ResourceDictionary"/> that merges the icon dictionary from
/// <see cref="BaseSource"/> first and, on top of it, the icon master dictionary whose size
/// matches the system DPI (<see cref="Source20"/> at 120 DPI, <see cref="Source24"/> at
/// 144 DPI). Any other DPI, or an omitted slot, leaves the icons to <see cref="BaseSource"/>.
/// </summary>
public sealed class IconMasterResourceDictionary : ResourceDictionary
{
    /// <summary>
    /// System DPI, mapped once per process to the icon master size:
    /// <c>120</c> ⇒ <c>20</c>, <c>144</c> ⇒ <c>24</c>, anything else ⇒ <c>16</c>.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern uint GetDpiForSystem();

    /// <summary>
    /// Evaluated once, when the type is initialised; a later change of DPI is not picked up.
    /// </summary>
    private static readonly int masterSize = GetDpiForSystem() switch
    {
        120 => 20, // 125%
        144 => 24, // 150%
        _ => 16,   // 100% / unknown
    };

    /// <summary>
    /// Fallback icon dictionary, inserted first among the merged dictionaries. Can be set once.
    /// </summary>
    public required Uri BaseSource
    {
        get;
        set
        {
            if (field is not null)
            {
                // A second assignment would insert another base dictionary at index 0.
                throw new System.InvalidOperationException("BaseSource is set once.");
            }

            field = value;
            // Index 0 puts the base dictionary first, so masters added later take precedence on
            // duplicate keys.
            this.MergedDictionaries.Insert(0, new ResourceDictionary {Source = value});
        }
    }

    /// <summary>
    /// Icon master dictionary for 20 px icons, merged only when that is the process's master size.
    /// </summary>
    public Uri? Source20
    {
        get;
        set
        {
            field = value;
            // Any setter that does not match the master size only stores the value; nothing is
            // merged.
            AddMaster(20, value);
        }
    }

    /// <summary>
    /// Icon master dictionary for 24 px icons, merged only when that is the process's master size.
    /// </summary>
    public Uri? Source24
    {
        get;
        set
        {
            field = value;
            AddMaster(24, value);
        }
    }

    private void AddMaster(int size, Uri? source)
    {
        // Setting the matching slot twice merges a second dictionary, which is never removed.
        if (size == masterSize && source is not null)
        {
            this.MergedDictionaries.Add(new ResourceDictionary { Source = source });
        }
    }
}
