using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Mvvm;

/// <summary>
/// A chord's keys as a run of bordered caps ("Ctrl" "S").
/// </summary>
public sealed class KeyCapStrip : StackPanel
{
	/// <summary>The keys, one cap each.</summary>
	public static readonly DependencyProperty KeysProperty = DependencyProperty.Register(
		nameof(Keys),
		typeof(IReadOnlyList<string>),
		typeof(KeyCapStrip),
		new PropertyMetadata(
			null,
			(d, e) => ((KeyCapStrip)d).Show((IReadOnlyList<string>?)e.NewValue)));

	/// <summary>
	/// A single style instance is shared by every cap.
	/// </summary>
	private static readonly Style KeyTextStyle = CreateKeyTextStyle();

	private readonly List<Border> caps = new();

	public KeyCapStrip()
	{
		Orientation = Orientation.Horizontal;
	}

	public IReadOnlyList<string>? Keys
	{
		get => (IReadOnlyList<string>?)GetValue(KeysProperty);
		set => SetValue(KeysProperty, value);
	}

	/// <summary>
	/// Caps are created once and kept; a shorter key list detaches the surplus from Children but
	/// never discards it, so a longer list later reuses it.
	/// </summary>
	private void Show(IReadOnlyList<string>? keys)
	{
		// Null shows no caps.
		var count = keys?.Count ?? 0;

		// Reused caps stay; the panel's own children are what the layout measures.
		for (var index = 0; index < count; index++)
		{
			if (index == caps.Count)
			{
				caps.Add(CreateCap());
			}

			((TextBlock)caps[index].Child).Text = keys![index];
		}

		// Trim first, then append, so Children ends up holding exactly caps[0..count).
		if (Children.Count > count)
		{
			Children.RemoveRange(count, Children.Count - count);
		}

		for (var index = Children.Count; index < count; index++)
		{
			Children.Add(caps[index]);
		}
	}

	private static Border CreateCap()
	{
		var label = new TextBlock
		{
			FontSize = 11,
			Style = KeyTextStyle,
			TextAlignment = TextAlignment.Center,
		};

		// Secondary text, from the theme.
		label.SetResourceReference(TextBlock.ForegroundProperty, "TextFillColorSecondaryBrush");

		var cap = new Border
		{
			BorderThickness = new Thickness(1),
			CornerRadius = new CornerRadius(3),
			Margin = new Thickness(3, 0, 0, 0),
			MinWidth = 22,
			Padding = new Thickness(5, 0, 5, 0),
			Child = label,
		};

		cap.SetResourceReference(Border.BorderBrushProperty, "ControlStrokeColorDefaultBrush");

		return cap;
	}

	// One sealed, empty style shared by every cap, so no implicit TextBlock style applies.
	private static Style CreateKeyTextStyle()
	{
		var style = new Style(typeof(TextBlock));
		// Sealing keeps the shared instance from being modified.
		style.Seal();
		return style;
	}
}
