using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Vallavan.Controls
{
	/// <summary>
	/// This is a simple boolean converter template to wrap up common converter
	/// patterns. For example, if you need to convert a boolean to a color you
	/// might do so like:
	/// 
	///		public class BooleanToColorConverter : BooleanConverter{Color}
	///		{
	///			public BooleanToColorConverter() : base(Colors.Red, Colors.Green) { }
	///		}
	/// </summary>
	/// <typeparam name="T">the type to return when the value is true or false</typeparam>
	public class BooleanConverter<T> : IValueConverter
	{
		/// <summary>
		/// Both values are settable after construction, so a XAML resource can override the
		/// defaults given to the base constructor.
		/// </summary>
		public T False { get; set; }
		public T True { get; set; }

		/// <summary>
		/// base constructor used to the initialize the converter's True and False values.
		/// </summary>
		/// <param name="trueValue">value to use when the IValueConvert value is True</param>
		/// <param name="falseValue">value to use when the IValueConvert value is False</param>
		public BooleanConverter(T trueValue, T falseValue)
		{
			True  = trueValue;
			False = falseValue;
		}

		/// <summary>
		/// This is the main implemetation of the IValueConverter. Based on the boolean value
		/// it will return one of the two converter values. If the value is not of type boolean
		/// it is treated as false.
		/// </summary>
		/// <param name="value">The value to be converted</param>
		/// <param name="targetType"></param>
		/// <param name="parameter">This is an object parameter. If the string value of the parameter 
		/// is equal to "NOT" the converter will reverse the value that is returned. (i.e.
		/// when the value is True it will return False and vice-versa)</param>
		/// <param name="culture"></param>
		/// <returns>If the value is of a type other than Bool it is treated as False. Otherwise the 
		/// return value is based on the value and the option reverse flag as described above</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only the exact, case-sensitive string "NOT" reverses the result; a null or
			// non-string parameter is treated as no parameter, so any other value gives the normal
			// mapping.
			if ("NOT" == ((parameter as string) ?? ""))
				return value is Boolean && ((Boolean)value) ? False : True;

			// A null, a non-bool or a boxed false all give False, so a binding that has not
			// resolved yet shows the False value.
			return value is Boolean && ((Boolean)value)? True : False;
		}

		/// <summary>
		/// Converts back by checking whether the value equals the True value
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Anything that is not a T, or any T other than True, converts back to false,
			// including a value that matches neither True nor False.
			return value is T && EqualityComparer<T>.Default.Equals((T)value, True);
		}
	}
}
