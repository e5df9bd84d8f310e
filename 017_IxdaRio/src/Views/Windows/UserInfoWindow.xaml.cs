
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows
{
    /// <summary>
    /// Interaction logic for UserInfoWindow.xaml
    /// </summary>
    public partial class UserInfoWindow : Window
    {
        public UserInfoWindow()
        {
            // Loads the XAML; NameField is null until this call returns.
            this.InitializeComponent();
        }
    }
}
