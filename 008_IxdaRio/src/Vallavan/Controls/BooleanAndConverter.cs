/*
 * Multi-binding converter that returns true only when every bool among the values is true.
 * Non-bool entries are skipped, so an array with no bools gives true.
 */
using System.Globalization;
using System.Windows.Data;

namespace Vallavan.Controls;

public sealed class BooleanAndConverter : IMultiValueConverter
{
    public object Convert( object[] values , Type targetType , object parameter , CultureInfo? culture )
    {
        return values.OfType<bool>().All( b => b );
    }

    public object[] ConvertBack( object value , Type[] targetTypes , object parameter , CultureInfo? culture )
    {
        throw new NotImplementedException();
    }
}
