/*
 * Runs a bound ICommand, with a null parameter, when the chosen mouse button is pressed on the
 * attached element; the middle button is the default. The MouseDown handler is added on attach and
 * removed on detach. Because MouseDown bubbles, presses on child elements also count, and the
 * event is not marked handled, so it keeps routing.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace IxdaRio.Mvvm;

public sealed class MouseDownBehavior : Behavior<FrameworkElement>
{
    /// <summary>
    /// Button binds two-way by default, like Command.
    /// </summary>
    public static readonly DependencyProperty ButtonProperty
        = DependencyProperty.Register(
            name: nameof(Button),
            propertyType: typeof(MouseButton),
            ownerType: typeof(MouseDownBehavior),
            typeMetadata: new FrameworkPropertyMetadata(
                defaultValue: MouseButton.Middle,
                flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
            );

    public MouseButton Button
    {
        get => (MouseButton)GetValue(ButtonProperty);
        set => SetValue(ButtonProperty, value);
    }

    public static readonly DependencyProperty CommandProperty
        = DependencyProperty.Register(
            name: nameof(Command),
            propertyType: typeof(ICommand),
            ownerType: typeof(MouseDownBehavior),
            typeMetadata: new FrameworkPropertyMetadata(
                defaultValue: null,
                flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
            );

    public ICommand? Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    protected override void OnAttached()
    {
        AssociatedObject.MouseDown += AssociatedObject_MouseDown;
    }
    private void AssociatedObject_MouseDown(object sender, MouseButtonEventArgs e)
    {
        // ChangedButton is the button whose press raised this event, so other buttons already held
        // down do not matter. A null Command makes the comparison false, and CanExecute must
        // return true before Execute runs.
        if (e.ChangedButton == Button && Command?.CanExecute(null) == true)
        {
            Command.Execute(null);
        }
    }
    protected override void OnDetaching()
    {
        AssociatedObject.MouseDown -= AssociatedObject_MouseDown;
    }
}
