/*
 * Parses free text into lowercase whitespace-separated terms; null, empty or blank text gives an
 * empty query.
 */
namespace Vallavan.Basis;

using System;

[Serializable]
[Microsoft.FSharp.Core.Sealed]
public sealed partial class FuzzyQuery
{
	internal string[] terms;

	public FuzzyQuery(string[] terms)
	{
		this.terms = terms;
	}

	public string[] Terms => terms;
	public bool IsEmpty => terms.Length == 0;

	public static FuzzyQuery Parse(
		string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return new([]);
		}
		else
		{
			// A null separator splits on any whitespace and RemoveEmptyEntries drops runs of it,
			// so "Foo  Bar" gives ["foo","bar"] after lowercasing.
			var array = text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);
			if (array is null) throw new System.ArgumentNullException(nameof(array));
			var clone = new string[array.Length];
			for (var index = 0; index < clone.Length; index++)
				clone[index] = array[index].ToLowerInvariant();
			return new(clone);
		}
	}
}
