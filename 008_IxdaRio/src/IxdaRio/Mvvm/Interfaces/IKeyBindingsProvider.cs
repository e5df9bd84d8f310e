/*
 * Exposes an immutable array of WPF key bindings.
 */
namespace IxdaRio.Mvvm.Interfaces;

using System.Collections.Immutable;
using System.Windows.Input;

public interface IKeyBindingsProvider
{
    ImmutableArray<KeyBinding> KeyBindings { get; }
}
