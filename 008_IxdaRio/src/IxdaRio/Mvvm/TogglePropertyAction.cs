/*
 * Trigger action that writes the negation of its PropertyValue into a named property of
 * TargetObject, or of the associated element when TargetObject is null, found by reflection. It
 * never reads the property's current value, so it toggles only when PropertyValue is bound to that
 * same property.
 */
using System.Reflection;
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace IxdaRio.Mvvm
{
    public sealed class TogglePropertyAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty PropertyNameProperty
            = DependencyProperty.Register("PropertyName",
                                          typeof(string),
                                          typeof(TogglePropertyAction));

        public static readonly DependencyProperty PropertyValueProperty
            = DependencyProperty.Register("PropertyValue",
                                          typeof(object),
                                          typeof(TogglePropertyAction));

        public static readonly DependencyProperty TargetObjectProperty
            = DependencyProperty.Register("TargetObject",
                                          typeof(object),
                                          typeof(TogglePropertyAction));

        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        public object PropertyValue
        {
            get => GetValue(PropertyValueProperty);
            set => SetValue(PropertyValueProperty, value);
        }

        public object TargetObject
        {
            get => GetValue(TargetObjectProperty);
            set => SetValue(TargetObjectProperty, value);
        }

        protected override void Invoke(object parameter)
        {
            var target = TargetObject ?? AssociatedObject;

            // Public and non-public instance properties are both searched; a missing property
            // gives null and the write is skipped.
            var propertyObj = target.GetType().GetProperty(PropertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
            // A non-bool PropertyValue, null included, makes the action do nothing; PropertyValue
            // true writes false.
            if (PropertyValue is bool boolProperty)
                propertyObj?.SetValue(target, !boolProperty);
        }
    }
}
