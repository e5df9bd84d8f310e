/*
 * Settings row control built only from dependency properties for its icon, texts, description
 * brush and two content slots. Content written inside the element in XAML goes to SettingContent.
 * No property has a change callback, so setting one runs no code in this class.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls;

[ContentProperty(nameof(SettingContent))]
public partial class Setting
{
  public Setting()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Registered as a get-only static property; like the other properties here it defaults to null.
  /// </summary>
  public static DependencyProperty IconFontFamilyProperty { get; } = DependencyProperty.Register(
    nameof(IconFontFamily), typeof(FontFamily), typeof(Setting), new PropertyMetadata(default(FontFamily))
  );

  [Category("Setting")]
  public FontFamily IconFontFamily
  {
    get => (FontFamily)GetValue(IconFontFamilyProperty);
    set => SetValue(IconFontFamilyProperty, value);
  }

  public static DependencyProperty IconGlyphProperty { get; } = DependencyProperty.Register(
    nameof(IconGlyph), typeof(string), typeof(Setting), new PropertyMetadata(default(string))
  );

  [Category("Setting")]
  public string IconGlyph
  {
    get => (string)GetValue(IconGlyphProperty);
    set => SetValue(IconGlyphProperty, value);
  }

  public static DependencyProperty TitleProperty { get; } = DependencyProperty.Register(
    nameof(Title), typeof(string), typeof(Setting), new PropertyMetadata(default(string))
  );

  [Category("Setting")]
  public string Title
  {
    get => (string)GetValue(TitleProperty);
    set => SetValue(TitleProperty, value);
  }

  /// <summary>
  /// Plain description text; DescriptionContent below takes any object and is stored separately
  /// from this string.
  /// </summary>
  public static DependencyProperty DescriptionProperty { get; } = DependencyProperty.Register(
    nameof(Description), typeof(string), typeof(Setting), new PropertyMetadata(default(string))
  );

  [Category("Setting")]
  public string Description
  {
    get => (string)GetValue(DescriptionProperty);
    set => SetValue(DescriptionProperty, value);
  }


  /// <summary>
  /// 説明の前景ブラシ。
  /// </summary>
  public static DependencyProperty DescriptionForegroundProperty { get; } = DependencyProperty.Register(
    nameof(DescriptionForeground), typeof(Brush), typeof(Setting), new PropertyMetadata(default(Brush))
  );

  /// <inheritdoc cref="DescriptionForegroundProperty"/>
  [Category("Setting")]
  public Brush DescriptionForeground
  {
    get => (Brush)GetValue(DescriptionForegroundProperty);
    set => SetValue(DescriptionForegroundProperty, value);
  }

  /// <summary>
  /// Receives the XAML child content through the ContentProperty attribute on the class; its
  /// default is null.
  /// </summary>
  public static DependencyProperty SettingContentProperty { get; } = DependencyProperty.Register(
    nameof(SettingContent), typeof(object), typeof(Setting), new PropertyMetadata()
  );

  [Category("Setting")]
  public object SettingContent
  {
    get => GetValue(SettingContentProperty);
    set => SetValue(SettingContentProperty, value);
  }

  public static DependencyProperty DescriptionContentProperty { get; } = DependencyProperty.Register(
    nameof(DescriptionContent), typeof(object), typeof(Setting), new PropertyMetadata()
  );

  [Category("Setting")]
  public object DescriptionContent
  {
    get => GetValue(DescriptionContentProperty);
    set => SetValue(DescriptionContentProperty, value);
  }
}
