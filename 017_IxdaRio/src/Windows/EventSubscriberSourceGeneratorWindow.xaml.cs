/*
 * Window that loads its XAML component and has an empty Loaded handler.
 */
using System.Windows;

namespace IxdaRio.Windows;

public partial class EventSubscriberSourceGeneratorWindow {
    public EventSubscriberSourceGeneratorWindow() {
        InitializeComponent();
    }

    void EventSubscriberTemplateWindow_OnLoaded(object sender, RoutedEventArgs e) {
    }
}
