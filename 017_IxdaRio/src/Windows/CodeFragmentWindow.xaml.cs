/*
 * Window with no logic beyond loading its XAML-defined component.
 */
using System.Windows;

namespace IxdaRio.Windows;

public partial class CodeFragmentWindow {
    public CodeFragmentWindow() {
        InitializeComponent();
    }
}
