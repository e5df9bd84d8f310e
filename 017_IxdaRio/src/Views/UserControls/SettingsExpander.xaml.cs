/*
 * Settings control that, once loaded, removes the border of the first SettingsCard found in its
 * content. The search walks the logical tree depth-first from Content, so a card deep inside an
 * earlier child wins over a later sibling card. The icon, title and description properties have no
 * callbacks and run no code here.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls;

/// <summary>
/// Interaction logic for SettingsExpander.xaml
/// </summary>
[ContentProperty(nameof(Content))]
public partial class SettingsExpander
{
  public SettingsExpander()
  {
    InitializeComponent();
    // Loaded can fire again when the control re-enters the tree; the handler then sets the same
    // zero border once more.
    Loaded += OnLoaded;
  }

  /// <summary>
  /// 内容に含まれる最初の <c>SettingsCard</c> の枠線を消す。
  /// </summary>
  private void OnLoaded(object sender, RoutedEventArgs e)
  {
    var settingCard = FindFirstLogicalDescendant<SettingsCard>(Content);
    // SetCurrentValue zeroes the border without replacing any binding on BorderThickness. Nothing
    // happens when no card is found.
    settingCard?.SetCurrentValue(System.Windows.Controls.Control.BorderThicknessProperty, new Thickness(0));
  }

  /// <summary>
  /// Depth-first search over logical children that returns the first T, checking a child before
  /// anything inside it. Example: content StackPanel [Grid [SettingsCard A], SettingsCard B] yields
  /// A, because the Grid is searched before B. It returns null for a root that is not a
  /// DependencyObject or when nothing matches.
  /// </summary>
  private static T? FindFirstLogicalDescendant<T>(object? root) where T : DependencyObject
  {
    if (root is not DependencyObject dependencyObject) return null;
    foreach (var child in LogicalTreeHelper.GetChildren(dependencyObject))
    {
      if (child is T typed) return typed;
      if (child is DependencyObject childObject && FindFirstLogicalDescendant<T>(childObject) is { } found)
        return found;
    }

    return null;
  }

  public static DependencyProperty IconFontFamilyProperty { get; } = DependencyProperty.Register(
    nameof(IconFontFamily), typeof(FontFamily), typeof(SettingsExpander), new PropertyMetadata(default(FontFamily))
  );

  [Category("Setting")]
  public FontFamily IconFontFamily
  {
    get => (FontFamily)GetValue(IconFontFamilyProperty);
    set => SetValue(IconFontFamilyProperty, value);
  }

  public static DependencyProperty IconGlyphProperty { get; } = DependencyProperty.Register(
    nameof(IconGlyph), typeof(string), typeof(SettingsExpander), new PropertyMetadata(default(string))
  );

  [Category("Setting")]
  public string IconGlyph
  {
    get => (string)GetValue(IconGlyphProperty);
    set => SetValue(IconGlyphProperty, value);
  }


  public static DependencyProperty TitleProperty { get; } = DependencyProperty.Register(
    nameof(Title), typeof(string), typeof(SettingsExpander), new PropertyMetadata(default(string))
  );

  [Category("Setting")]
  public string Title
  {
    get => (string)GetValue(TitleProperty);
    set => SetValue(TitleProperty, value);
  }

  public static DependencyProperty DescriptionProperty { get; } = DependencyProperty.Register(
    nameof(Description), typeof(string), typeof(SettingsExpander), new PropertyMetadata(default(string))
  );

  [Category("Setting")]
  public string Description
  {
    get => (string)GetValue(DescriptionProperty);
    set => SetValue(DescriptionProperty, value);
  }
}
