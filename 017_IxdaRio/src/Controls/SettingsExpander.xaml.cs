/*
 * Extends Expander with header data held as dependency properties: title, description, icon font
 * and glyph, and a HeaderContent slot. Once loaded, it walks the logical tree under its Content
 * depth first, takes the first SettingsCard it finds and sets that card's BorderThickness to zero,
 * so a card placed inside the expander loses its border.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxdaRio.Controls
{
    [ContentProperty(nameof(Content))]
    public partial class SettingsExpander : Expander
    {
        public SettingsExpander()
        {
            InitializeComponent();
            // The search runs on Loaded, when content set in markup is in place; Loaded can fire
            // again if the control re-enters a tree, and a rerun only writes the same zero
            // thickness.
            Loaded += OnLoaded;
        }

        #region Methods

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var card = FindFirstLogicalDescendant<SettingsCard>(Content);
            // SetCurrentValue changes the effective value without discarding a binding on the
            // card; when no card is found, nothing happens.
            card?.SetCurrentValue(Control.BorderThicknessProperty, new Thickness(0));
        }

        /// <summary>
        /// Pre-order depth-first search over logical children. The root itself is never tested,
        /// only what lies beneath it. A root that is not a DependencyObject, such as a string or
        /// null, gives null.
        /// </summary>
        private static T? FindFirstLogicalDescendant<T>(object? root) where T : DependencyObject
        {
            if (root is not DependencyObject dependencyObject)
            {
                return null;
            }

            foreach (var child in LogicalTreeHelper.GetChildren(dependencyObject))
            {
                switch (child)
                {
                    // A match is returned at once, before the general case below would descend
                    // into it.
                    case T match:
                        return match;
                    // Children that are not DependencyObjects, such as text strings, fall through
                    // both cases and are skipped.
                    case DependencyObject childDependencyObject:
                        var nested = FindFirstLogicalDescendant<T>(childDependencyObject);
                        if (nested is not null)
                        {
                            return nested;
                        }
                        // A subtree without a match hands over to the next sibling.
                        break;
                }
            }

            return null;
        }
        #endregion

        #region Dependency properties

        public static DependencyProperty IconFontFamilyProperty { get; } =
            DependencyProperty.Register(nameof(IconFontFamily), typeof(FontFamily), typeof(SettingsExpander),
                new PropertyMetadata(null));

        public static DependencyProperty IconGlyphProperty { get; } =
            DependencyProperty.Register(nameof(IconGlyph), typeof(string), typeof(SettingsExpander),
                new PropertyMetadata(null));

        public static DependencyProperty TitleProperty { get; } =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(SettingsExpander),
                new PropertyMetadata(null));

        public static DependencyProperty DescriptionProperty { get; } =
            DependencyProperty.Register(nameof(Description), typeof(string), typeof(SettingsExpander),
                new PropertyMetadata(null));

        public static DependencyProperty HeaderContentProperty { get; } =
            DependencyProperty.Register(nameof(HeaderContent), typeof(object), typeof(SettingsExpander),
                new PropertyMetadata(null));
        #endregion

        #region Public properties

        [Category(nameof(Setting))]
        public object? HeaderContent
        {
            get => GetValue(HeaderContentProperty);
            set => SetValue(HeaderContentProperty, value);
        }

        [Category(nameof(Setting))]
        public string Title
        {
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
        #endregion
    }
}
