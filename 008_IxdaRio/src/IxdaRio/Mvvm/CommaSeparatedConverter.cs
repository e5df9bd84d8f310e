/*
 * Turns a bound sequence into an ObservableList with a separator object between each pair of
 * neighbouring items.
 */
namespace IxdaRio.Mvvm;


using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using IxdaRio.Mvvm.ViewModels;
using System.Windows.Data;

[ValueConversion(typeof(IEnumerable), typeof(ReadOnlyObservableCollection<object>))]
public sealed class CommaSeparatedConverter : IValueConverter
{
    /// <summary>
    /// Lazily calls separator() before every item but the first, so a, b, c yields a, sep, b, sep,
    /// c, and empty input yields nothing.
    /// </summary>
    public static IEnumerable CommaSeparated( IEnumerable items, Func<object> separator )
    {
        bool first = true;

        foreach ( object item in items )
        {
            if ( !first ) yield return separator();

            first = false;
            yield return item;
        }
    }

    public object? Convert( object? value, Type targetType, object? parameter, CultureInfo culture )
    {
        // Null stays null and a non-enumerable value passes through. A given parameter is reused
        // as every separator; otherwise each gap gets a new CommaViewModel, whose text is ", ".
        return value == null
             ? null
             : value is IEnumerable items
             ? ObservableList.Of( CommaSeparated( items, () => parameter ?? new CommaViewModel() ).Cast<object>() )
             : value;
    }

    public object? ConvertBack( object? value, Type targetType, object? parameter, CultureInfo culture )
        => throw new NotSupportedException();
}

public sealed class CommaViewModel
{
    public override string ToString() => ", ";
}
