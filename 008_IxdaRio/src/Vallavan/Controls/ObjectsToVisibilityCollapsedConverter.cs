/*
 * Combines several bound values into one Visibility. Each value is judged visible or not by the
 * single-value collapsed converter. A VisibilityCriteria decides how those flags combine: the
 * parameter when given, else All.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Vallavan.Controls
{
    public sealed class ObjectsToVisibilityCollapsedConverter : System.Windows.Data.IMultiValueConverter
    {
        private static readonly ObjectToVisibilityCollapsedConverter ValueConverter = new ();
        public VisibilityCriteria DefaultVisibilityCriteria { get; } = VisibilityCriteria.All;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null values array counts as visible without applying any criteria.
            if (values == null)
                return Visibility.Visible;

            var visibilities = new List<bool>();

            foreach (var value in values)
            {
                var visibility = (Visibility)ValueConverter.Convert(value, typeof(Visibility), null, culture);
                visibilities.Add(visibility == Visibility.Visible);
            }

            var visibilityCriteria = DefaultVisibilityCriteria;
        
            if (parameter is VisibilityCriteria requestedCriteria)
                visibilityCriteria = requestedCriteria;

            // All needs every flag set, None needs no flag set, and Some needs at least one. For
            // example, values (true, 0) give Collapsed for All and None but Visible for Some. An
            // empty array gives Visible for All and None but Collapsed for Some.
            var result = visibilityCriteria switch
                            {
                                VisibilityCriteria.All  => visibilities.All(x => x),
                                VisibilityCriteria.None => visibilities.All(x => !x),
                                VisibilityCriteria.Some => visibilities.Exists(x => x),
                                _                       => false
                            };

            return result ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => 
            throw new NotImplementedException();
    }
}
