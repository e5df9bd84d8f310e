/*
 * Combines several bound values into one Visibility. Each value is judged by
 * ObjectToVisibilityCollapsedConverter without inversion, and the results are joined by a
 * VisibilityCriteria passed as the parameter, or by All by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace IxdaRio.Mvvm
{

    public sealed class ObjectsToVisibilityCollapsedConverter : IMultiValueConverter
    {
        public VisibilityCriteria DefaultVisibilityCriteria { get; } = VisibilityCriteria.All;

        /// <summary>
        /// One static instance serves every call, since it keeps no per-call state.
        /// </summary>
        private static readonly ObjectToVisibilityCollapsedConverter ValueConverter = new ObjectToVisibilityCollapsedConverter();

        public object Convert(object?[] values, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
        {
            // A null array leaves the element shown.
            if (values is null)
                return Visibility.Visible;

            List<bool> visibilities = [];
            foreach (var value in values)
            {
                var visibility = (Visibility)ValueConverter.Convert(value, typeof(Visibility), null, culture);
                visibilities.Add(visibility == Visibility.Visible);
            }

            VisibilityCriteria visibilityCriteria = DefaultVisibilityCriteria;
            // Only an actual VisibilityCriteria value counts; a string parameter fails the
            // pattern, so All stays.
            if (parameter is VisibilityCriteria userDefinedVisibilityCriteria)
                visibilityCriteria = userDefinedVisibilityCriteria;

            // Starting at false means a criteria value outside the three cases collapses. For
            // [true, "", 3], All and None give Collapsed and Some gives Visible. An empty array
            // gives Visible for All and None, and Collapsed for Some.
            bool result = false;
            switch (visibilityCriteria)
            {
                case VisibilityCriteria.All:
                    result = visibilities.All(x => x);
                    break;
                case VisibilityCriteria.None:
                    result = visibilities.All(x => !x);
                    break;
                case VisibilityCriteria.Some:
                    result = visibilities.Exists(x => x);
                    break;
            }
            return result ? Visibility.Visible : Visibility.Collapsed;
        }

        public object?[] ConvertBack(object? value, Type[] targetTypes, object? parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }


}
