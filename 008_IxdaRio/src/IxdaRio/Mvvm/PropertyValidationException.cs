/*
 * Exception carrying only a message, thrown for invalid property values.
 */
using System;

namespace IxdaRio.Mvvm
{
	public class PropertyValidationException : Exception
	{
		public PropertyValidationException(string message)
			: base(message)
		{
		}
	}
}
