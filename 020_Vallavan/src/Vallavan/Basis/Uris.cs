using System;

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
}
