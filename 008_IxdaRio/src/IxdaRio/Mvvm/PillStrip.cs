using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels.Object;

namespace IxdaRio.Mvvm;

/// <summary>
/// One result's pills as chips in a single row, in priority order, with a badge
/// counting whatever did not fit.
/// </summary>
public sealed class PillStrip : Panel
{
	/// <summary>Where a name stops growing a chip and starts truncating inside it.</summary>
	private const double MaxBadgeTextWidth = 120;

	/// <summary>The pills, most interesting first; what, if anything, does not fit is counted.</summary>
	public static readonly DependencyProperty PillsProperty = DependencyProperty.Register(
		nameof(Pills),
		typeof(IReadOnlyList<ObjectPillViewModel>),
		typeof(PillStrip),
		new PropertyMetadata(
			null,
			(d, e) => ((PillStrip)d).Show((IReadOnlyList<ObjectPillViewModel>?)e.NewValue)));

	private static readonly Style BadgeTextStyle = CreateBadgeTextStyle();

	/// <summary>
	/// Pill chips in order; they are grown as needed and never shrunk, so MeasureOverride only
	/// reads the first PillCount entries.
	/// </summary>
	private readonly List<Border> badges = new();

	// The count the last Measure decided; Arrange reuses it instead of re-deciding.
	private int shown;
	private readonly Border overflow = CreateBadge();

	public PillStrip()
	{
		// Nothing draws past the strip's slot; what does not fit goes to the overflow badge.
		ClipToBounds = true;

		// The overflow count is neutral.
		((TextBlock)overflow.Child).SetResourceReference(TextBlock.ForegroundProperty, AccentBrushKey(PillAccent.Neutral));
	}

	public IReadOnlyList<ObjectPillViewModel>? Pills
	{
		get => (IReadOnlyList<ObjectPillViewModel>?)GetValue(PillsProperty);
		set => SetValue(PillsProperty, value);
	}

	private int PillCount => Pills?.Count ?? 0;

	/// <summary>
	/// Children are ordered as the chips, then the overflow badge, so ArrangeOverride can place
	/// them left to right.
	/// </summary>
	private void Show(IReadOnlyList<ObjectPillViewModel>? pills)
	{
		var count = pills?.Count ?? 0;

		// Reused badges stay; the panel's own children are what the layout measures.
		for (var index = 0; index < count; index++)
		{
			if (index == badges.Count)
			{
				badges.Add(CreateBadge());
			}

			Label(badges[index], pills![index]);
		}

		// The overflow badge always goes last.
		Children.Remove(overflow);

		if (Children.Count > count)
		{
			Children.RemoveRange(count, Children.Count - count);
		}

		for (var index = Children.Count; index < count; index++)
		{
			Children.Add(badges[index]);
		}

		// With no pills there is no overflow badge either.
		if (count > 0)
		{
			Children.Add(overflow);
		}
	}

	/// <summary>
	/// Chips are measured at unbounded width to get their natural size. Example: chips 50, 60, 70
	/// wide in 150 space take 180; dropping the 70 chip with a 30-wide "+1" gives 140, so two are
	/// shown.
	/// </summary>
	protected override Size MeasureOverride(Size availableSize)
	{
		var count = PillCount;
		var wanted = 0.0;
		var height = 0.0;

		for (var index = 0; index < count; index++)
		{
			badges[index].Measure(new Size(double.PositiveInfinity, availableSize.Height));
			wanted += badges[index].DesiredSize.Width;
			height = Math.Max(height, badges[index].DesiredSize.Height);
		}

		shown = count;
		// Everything fits, so the overflow badge is neither measured nor shown.
		if (wanted <= availableSize.Width)
		{
			return new Size(wanted, height);
		}

		// Hide trailing pills until what is shown plus the "+N" badge fits. The "+N"
		// width depends on how many remain, so both change together.
		var width = 0.0;
		while (shown > 0)
		{
			wanted -= badges[--shown].DesiredSize.Width;
			// The badge text and tooltip are rewritten on every pass, so they always match the
			// final count.
			width = MeasureOverflow(count - shown, availableSize.Height);
			if (wanted + width <= availableSize.Width)
			{
				break;
			}
		}

		// At zero shown the "+N" badge stands alone, even where it is wider than the space.
		return new Size(wanted + width, Math.Max(height, overflow.DesiredSize.Height));
	}

	protected override Size ArrangeOverride(Size finalSize)
	{
		var count = PillCount;
		var x = 0.0;
		for (var index = 0; index < count; index++)
		{
			// Hidden chips are arranged at zero size rather than removed, so they stay in
			// Children.
			x += Place(badges[index], index < shown, x, finalSize.Height);
		}

		Place(overflow, shown < count, x, finalSize.Height);
		return finalSize;
	}

	/// <summary>
	/// Returns the width taken, which advances the next chip's x.
	/// </summary>
	private static double Place(Border badge, bool visible, double x, double height)
	{
		var width = visible ? badge.DesiredSize.Width : 0;
		badge.Arrange(new Rect(x, 0, width, visible ? height : 0));
		return width;
	}

	private double MeasureOverflow(int hidden, double height)
	{
		var text = (TextBlock)overflow.Child;
		text.Text = "+" + hidden;

		// The hidden pills' texts, one per line.
		text.ToolTip = string.Join(
			Environment.NewLine,
			Pills!.Skip(PillCount - hidden).Select(p => p.Text));

		overflow.Measure(new Size(double.PositiveInfinity, height));
		return overflow.DesiredSize.Width;
	}

	private static Border CreateBadge()
	{
		var badge = new Border
		{
			CornerRadius = new CornerRadius(3),

			// A gap between the chips in the row.
			Margin = new Thickness(2, 0, 2, 0),
			Padding = new Thickness(4, 1, 4, 1),
			Child = new TextBlock
			{
				FontSize = 12,
				Style = BadgeTextStyle,
				MaxWidth = MaxBadgeTextWidth,
				TextTrimming = TextTrimming.CharacterEllipsis,
			},
		};

		// A theme-keyed, subtle fill, so it follows light and dark.
		badge.SetResourceReference(Border.BackgroundProperty, "SubtleFillColorTertiaryBrush");

		return badge;
	}

	private static void Label(Border badge, ObjectPillViewModel pill)
	{
		var text = (TextBlock)badge.Child;
		text.Text = pill.Text;

		// The tooltip leads with the text unless it already holds it.
		text.ToolTip = pill.ToolTip.Contains(pill.Text, StringComparison.Ordinal)
			? pill.ToolTip
			: pill.Text + Environment.NewLine + pill.ToolTip;

		// Theme-keyed, so the accent follows light and dark.
		text.SetResourceReference(TextBlock.ForegroundProperty, AccentBrushKey(pill.Accent));
	}

	/// <summary>
	/// The theme brush key for an accent; anything else is secondary text.
	/// </summary>
	private static string AccentBrushKey(PillAccent accent)
	{
		return accent switch
		{
			PillAccent.Primary => "AccentTextFillColorPrimaryBrush",
			PillAccent.Caution => "SystemFillColorCautionBrush",
			PillAccent.Success => "SystemFillColorSuccessBrush",
			_ => "TextFillColorSecondaryBrush",
		};
	}

	// One per process, not per element: see CreateKeyTextStyle.
	private static Style CreateBadgeTextStyle()
	{
		var style = new Style(typeof(TextBlock));
		style.Seal();
		return style;
	}
}
