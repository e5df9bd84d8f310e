/*
 * Declares a user control that holds a settings row's data as dependency properties, all
 * defaulting to null: a title, a description with its own brush, an icon given as a font family
 * plus a glyph string, and two free content slots. The ContentProperty attribute routes child
 * content written in markup to SettingContent. Each CLR wrapper only forwards to GetValue or
 * SetValue, and bindings and styles bypass it, so logic tied to a property belongs in metadata
 * callbacks rather than in a setter.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxdaRio.Controls
{
    [ContentProperty(nameof(SettingContent))]
    public partial class Setting : UserControl
    {
        public Setting()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Registered as get-only static properties instead of fields; nameof keeps each registered
        /// name equal to its wrapper's name, which markup and bindings look up.
        /// </summary>
        public static DependencyProperty IconFontFamilyProperty { get; } =
            DependencyProperty.Register(nameof(IconFontFamily), typeof(FontFamily), typeof(Setting),
                new PropertyMetadata(null));

        public static DependencyProperty IconGlyphProperty { get; } =
            DependencyProperty.Register(nameof(IconGlyph), typeof(string), typeof(Setting),
                new PropertyMetadata(null));

        public static DependencyProperty TitleProperty { get; } =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(Setting),
                new PropertyMetadata(null));

        public static DependencyProperty DescriptionProperty { get; } =
            DependencyProperty.Register(nameof(Description), typeof(string), typeof(Setting),
                new PropertyMetadata(null));

        public static DependencyProperty DescriptionForegroundProperty { get; } =
            DependencyProperty.Register(nameof(DescriptionForeground), typeof(Brush), typeof(Setting),
                new PropertyMetadata(null));

        /// <summary>
        /// Typed as object, so it can hold an element tree or plain data.
        /// </summary>
        public static DependencyProperty SettingContentProperty { get; } =
            DependencyProperty.Register(nameof(SettingContent), typeof(object), typeof(Setting),
                new PropertyMetadata(null));

        public static DependencyProperty DescriptionContentProperty { get; } =
            DependencyProperty.Register(nameof(DescriptionContent), typeof(object), typeof(Setting),
                new PropertyMetadata(null));



        /// <summary>
        /// Every property here is grouped under the Setting category in a designer's property grid.
        /// </summary>
        [Category(nameof(Setting))]
        public string Title
        {
            // The default is null despite the non-nullable string type, so the getter returns null
            // until a value is set; the same holds for the other string, brush and font
            // properties.
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        [Category(nameof(Setting))]
        public string Description
        {
            get => (string) GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        [Category(nameof(Setting))]
        public Brush DescriptionForeground
        {
            get => (Brush) GetValue(DescriptionForegroundProperty);
            set => SetValue(DescriptionForegroundProperty, value);
        }

        [Category(nameof(Setting))]
        public FontFamily IconFontFamily
        {
            get => (FontFamily) GetValue(IconFontFamilyProperty);
            set => SetValue(IconFontFamilyProperty, value);
        }

        [Category(nameof(Setting))]
        public string IconGlyph
        {
            get => (string) GetValue(IconGlyphProperty);
            set => SetValue(IconGlyphProperty, value);
        }

        [Category(nameof(Setting))]
        public object? SettingContent
        {
            get => GetValue(SettingContentProperty);
            set => SetValue(SettingContentProperty, value);
        }

        [Category(nameof(Setting))]
        public object? DescriptionContent
        {
            get => GetValue(DescriptionContentProperty);
            set => SetValue(DescriptionContentProperty, value);
        }
    }
}
