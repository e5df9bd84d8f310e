/*
 * Trigger action that, on each invocation, writes to the property named by PropertyName on
 * TargetObject, or on the associated element when TargetObject is null. The value written is the
 * negation of PropertyValue, and it is written only when PropertyValue is a bool.
 */
using System.Reflection;
using System.Windows;
using Microsoft.Xaml.Behaviors;
namespace Vallavan.Controls;
public sealed class TogglePropertyAction : TriggerAction<FrameworkElement>
{
    public static readonly DependencyProperty PropertyNameProperty =
        DependencyProperty.Register(
            nameof(PropertyName),
            typeof(string),
            typeof(TogglePropertyAction)
        );

    public string PropertyName
    {
        get { return (string)GetValue(PropertyNameProperty); }
        set { SetValue(PropertyNameProperty, value); }
    }

    public static readonly DependencyProperty PropertyValueProperty =
        DependencyProperty.Register(
            nameof(PropertyValue),
            typeof(object),
            typeof(TogglePropertyAction)
        );

    public object PropertyValue
    {
        get { return GetValue(PropertyValueProperty); }
        set { SetValue(PropertyValueProperty, value); }
    }

    public static readonly DependencyProperty TargetObjectProperty =
        DependencyProperty.Register(
            nameof(TargetObject),
            typeof(object),
            typeof(TogglePropertyAction)
        );

    public object TargetObject
    {
        get { return GetValue(TargetObjectProperty); }
        set { SetValue(TargetObjectProperty, value); }
    }

    protected override void Invoke(object parameter)
    {
        var obj = TargetObject ?? AssociatedObject;
        var type = obj.GetType();
        // Public and non-public instance properties are searched, and a name with no match yields
        // null, so the action does nothing.
        var prop = type.GetProperty(
            PropertyName,
            BindingFlags.Instance
                | BindingFlags.Public
                | BindingFlags.NonPublic
                | BindingFlags.InvokeMethod
        );
        // The property's current value is never read and PropertyValue is not changed, so a
        // PropertyValue of true writes false on every invocation.
        if (PropertyValue is bool b)
        {
            prop?.SetValue(obj, !b);
        }
    }
}
