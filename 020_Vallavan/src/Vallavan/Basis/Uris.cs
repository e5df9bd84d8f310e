using System;
using System.Collections.Generic;

namespace Vallavan.Basis;

public static class Uris
{
	public static Uri AddParameter(string key, object value, Uri source)
	{
		// A null value becomes an empty string, giving "key=".
		string text = value == null ? "" : value.ToString();
		string escapedKey = Uri.EscapeDataString(key);
		string escapedValue = Uri.EscapeDataString(text);
		// A blank query starts a fresh "?key=value"; otherwise the existing query, which keeps its
		// leading "?", gets "&key=value" appended.
		if (string.IsNullOrWhiteSpace(source.Query))
			return new Uri(source, string.Concat("?", escapedKey, "=", escapedValue));
		return new Uri(source, $"{source.Query}&{escapedKey}={escapedValue}");
	}

	/// <summary>Adds one query parameter: <c>uri &amp;= (key, value)</c>.</summary>
	public static Uri op_AmpEquals(Uri source, string key, object value) => AddParameter(key, value, source);

	/// <summary>Adds the key once for each value, in order: <c>uri &amp;&amp;= (key, values)</c>.</summary>
	public static Uri op_AmpAmpEquals<T>(Uri source, string key, IEnumerable<T> values)
	{
		Uri result = source;
		foreach (T value in values)
			result = AddParameter(key, value, result);
		return result;
	}
}
