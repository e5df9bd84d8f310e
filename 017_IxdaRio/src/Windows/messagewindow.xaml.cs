/*
 * Loads the markup of a message window, and does nothing more. Content and behavior come entirely
 * from that markup and its DataContext.
 */
using IxdaRio.Mvvm.ViewModels.Windows;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;

namespace IxdaRio.Windows
{
    /// <summary>
    /// Interaction logic for MessageWindow.xaml
    /// </summary>
    public partial class MessageWindow : Window
    {
        public MessageWindow()
        {
            this.InitializeComponent();
        }
    }
}
