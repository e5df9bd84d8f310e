/*
 * Wraps an optional integer limit and exposes it as a nullable int: an absent option maps to null
 * and Some n maps to n.
 */
using System;
using Vallavan.Graph;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
	[Serializable]
	public class QueryLimit
	{
		internal FSharpOption<int> limit;

		public int? NullableLimit
		{
			get
			{
				FSharpOption<int> _limit = limit;
				if (_limit == null)
				{
					return null;
				}
				FSharpOption<int> fSharpOption = _limit;
				return fSharpOption.Value;
			}
		}
	}
}
