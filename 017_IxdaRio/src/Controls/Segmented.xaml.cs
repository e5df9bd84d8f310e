/*
 * Keeps a read-only attached ShowsDivider flag on each realized ListBoxItem of this list selector.
 * The flag is recomputed whenever item containers finish generating and after every selection
 * change, so a divider shows only on items that neither hold nor follow the selection. When the
 * control is not focusable, a left press on an item selects it during the preview phase.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GeneratorStatus = System.Windows.Controls.Primitives.GeneratorStatus;

namespace IxdaRio.Controls
{
    public partial class Segmented
    {
        /// <summary>
        /// The key stays private so only UpdateDividers can write the flag; other code reads it
        /// through ShowsDividerProperty or GetShowsDivider.
        /// </summary>
        private static readonly DependencyPropertyKey ShowsDividerPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("ShowsDivider", typeof(bool), typeof(Segmented),
                new PropertyMetadata(false));

        public static readonly DependencyProperty ShowsDividerProperty = ShowsDividerPropertyKey.DependencyProperty;

        public static readonly DependencyProperty IsCompactProperty =
            DependencyProperty.Register(nameof(IsCompact), typeof(bool), typeof(Segmented),
                new PropertyMetadata(false));

        public static readonly DependencyProperty SegmentPaddingProperty =
            DependencyProperty.Register(nameof(SegmentPadding), typeof(Thickness), typeof(Segmented),
                new PropertyMetadata(new Thickness(12, 3, 12, 5)));

        public Segmented()
        {
            InitializeComponent();
            // Containers do not exist yet during construction, so the first pass waits until
            // generation reports ContainersGenerated.
            ItemContainerGenerator.StatusChanged += delegate
            {
                if (ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                {
                    UpdateDividers();
                }
            };
        }

        public static bool GetShowsDivider(DependencyObject element)
        {
            return (bool) element.GetValue(ShowsDividerProperty);
        }


        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateDividers();
        }

        private void UpdateDividers()
        {
            var selectedIndex = SelectedIndex;
            for (var i = 0; i < Items.Count; i++)
            {
                // Items with no generated container are skipped and keep their previous flag.
                if (ItemContainerGenerator.ContainerFromIndex(i) is not ListBoxItem listBoxItem)
                {
                    continue;
                }

                // With four items and index 1 selected, only index 3 gets a divider; with no
                // selection (-1), every item but the first does.
                var showsDivider = i > 0 && i != selectedIndex && (i - 1) != selectedIndex;

                listBoxItem.SetValue(ShowsDividerPropertyKey, showsDivider);
            }
        }


        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Applies only when Focusable is false: the hit element is mapped to its ListBoxItem,
            // which is selected directly, and Handled is set on the press.
            if (!Focusable && e.OriginalSource is DependencyObject dependencyObject && ContainerFromElement(this, dependencyObject) is ListBoxItem listBoxItem)
            {
                listBoxItem.IsSelected = true;
                e.Handled = true;
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }


        public bool IsCompact
        {
            get => (bool) GetValue(IsCompactProperty);
            set => SetValue(IsCompactProperty, value);
        }

        public Thickness SegmentPadding
        {
            get => (Thickness) GetValue(SegmentPaddingProperty);
            set => SetValue(SegmentPaddingProperty, value);
        }
    }
}
