using System.Windows;
using System.Windows.Data;

namespace Vallavan.Controls;

/// <summary>
/// Converts a boolean value to a Visibility value for use in data binding scenarios in WPF.
/// </summary>
/// <remarks>This converter enables mapping a <see langword="true"/> boolean value to
/// Visibility.Visible,  and a <see langword="false"/> boolean value to Visibility.Hidden. It is typically used to
/// bind the Visibility property of WPF elements to a boolean property in the view model.</remarks>
[ValueConversion(typeof(bool), typeof(Visibility))]
public sealed class BooleanToVisibilityHiddenConverter() : BooleanConverter<Visibility>(Visibility.Visible, Visibility.Hidden);
