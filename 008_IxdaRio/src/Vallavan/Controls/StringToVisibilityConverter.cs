/*
 * Maps a string to Visibility for bindings. By default non-empty text is shown, and the parameter
 * "WhenEmpty" reverses that.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Vallavan.Controls;

[ValueConversion(typeof(string), typeof(Visibility))]
public sealed class StringToVisibilityConverter : IValueConverter
{
	private enum Parameter
	{
		WhenNotEmpty,
		WhenEmpty
	}

	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// A missing or unparsable parameter falls back to WhenNotEmpty. Parsing is case-sensitive
		// and also accepts numeric strings such as "1".
		Parameter param = !Enum.TryParse((string?)(parameter as string), out Parameter result) ? Parameter.WhenNotEmpty : result;
		if (value is string text)
		{
			return param switch
			{
				Parameter.WhenNotEmpty => text.Length > 0 ? Visibility.Visible : Visibility.Collapsed, 
				Parameter.WhenEmpty => text.Length > 0 ? Visibility.Collapsed : Visibility.Visible, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}
		// A null or non-string value is collapsed whatever the parameter.
		return Visibility.Collapsed;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
