/*
 * A user control that loads its XAML and exposes ItemsSource, a sequence of SettingItem, and
 * ItemMargin, a Thickness, as dependency properties. ItemsSource defaults to null and ItemMargin
 * to zero on all four sides.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio;

public partial class SettingsPresenter : UserControl {
    public SettingsPresenter() {
        InitializeComponent();
    }

    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register(
            "ItemsSource",
            typeof(IEnumerable<SettingItem>),
            typeof(SettingsPresenter),
            new FrameworkPropertyMetadata(null)
        );

    [Category("Content")]
    [Bindable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEnumerable<SettingItem>? ItemsSource {
        get => (IEnumerable<SettingItem>?)GetValue(ItemsSourceProperty);
        // Assigning null calls ClearValue instead of storing null, which removes any local value,
        // including a local binding, so a style value or the null default applies again.
        set { if (value is null) { ClearValue(ItemsSourceProperty); } else SetValue(ItemsSourceProperty, value); }
    }


    public static readonly DependencyProperty ItemMarginProperty =
        DependencyProperty.Register(
            "ItemMargin",
            typeof(Thickness),
            typeof(SettingsPresenter),
            new PropertyMetadata(new Thickness(0, 0, 0, 0))
        );

    [Category("SettingsPresenter")]
    public Thickness ItemMargin {
        get => (Thickness)GetValue(ItemMarginProperty);
        set => SetValue(ItemMarginProperty, value);
    }
}
