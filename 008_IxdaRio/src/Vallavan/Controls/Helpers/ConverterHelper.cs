/*
 * Helpers for value converters: one turns any object into a truth value, and the others flip a
 * result when the parameter is "not" or "!", in any case.
 */
using System;
using System.Globalization;

namespace Vallavan.Controls.Helpers;

public static class ConverterHelper
{
	public static bool ObjectToBoolean(object? value, CultureInfo _)
	{
		// A decimal is false only when zero. Unlisted types, such as float or long, are always
		// true, even when zero.
		return value switch
		{
			bool flag => flag, 
			string text => !string.IsNullOrWhiteSpace(text), 
			int integer => integer != 0, 
			double real => real != 0.0, 
			decimal amount when amount == 0m => false, 
			null => false, 
			_ => true, 
		};
	}

	public static bool IsNotParameter(object? parameter, CultureInfo _)
	{
		string text = ((parameter?.ToString()) ?? "");
		if (!text.Equals("not", StringComparison.OrdinalIgnoreCase))
		{
			return text.Equals("!", StringComparison.OrdinalIgnoreCase);
		}
		return true;
	}

	public static bool ApplyNotParameter(bool value, object? parameter, CultureInfo culture)
	{
		if (!IsNotParameter(parameter, culture))
		{
			return value;
		}
		return !value;
	}
}
