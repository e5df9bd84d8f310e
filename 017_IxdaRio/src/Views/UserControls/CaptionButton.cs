using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls;

/// <summary>
/// Title-bar caption/action button with a configurable <see cref="IconMargin"/>.
/// </summary>
public class CaptionButton : Button
{
	/// <summary>Margin applied to the icon glyph.</summary>
	public static readonly DependencyProperty IconMarginProperty
		= DependencyProperty.Register(
			nameof(IconMargin),
			typeof(Thickness),
			typeof(CaptionButton),
			new PropertyMetadata(default(Thickness)));

	/// <summary>
	/// Default is a zero thickness.
	/// </summary>
	public Thickness IconMargin
	{
		get => (Thickness)GetValue(IconMarginProperty);
		set => SetValue(IconMarginProperty, value);
	}
}
