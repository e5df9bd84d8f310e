using System.Windows.Controls;

namespace IxdaRio.Controls
{
    /// <summary>
    /// Interaction logic for DirectoryAppPropsSection.xaml
    /// </summary>
    public partial class DirectoryAppPropsSection : UserControl
    {
        /// <summary>
        /// No code-behind logic here; the layout and bindings live in the XAML.
        /// </summary>
        public DirectoryAppPropsSection()
        {
            InitializeComponent();
        }
    }
}
