using System.Linq;
using System.Windows;

namespace IxdaRio.ViewModel
{
    public partial class TrialLicenseRequestViewModel
    {
        /// <summary>Optional; sent with the request as given.</summary>
        public string Phone
        {
            get => this.phone;
            set
            {
                this.phone = value;
                this.OnPropertyChanged(nameof(Phone));
            }
        }

        /// <summary>Optional; how the user learnt of the product.</summary>
        public string HowDidYouLearn
        {
            get => this.howDidYouLearn;
            set
            {
                this.howDidYouLearn = value;
                this.OnPropertyChanged(nameof(HowDidYouLearn));
            }
        }

        /// <summary>Closes the request window(s) showing this view model.</summary>
        internal void CloseWindow()
        {
            foreach (var window in Application.Current?.Windows.OfType<Window>().Where(w => ReferenceEquals(w.DataContext, this)).ToList() ?? [])
                window.Close();
        }
    }
}
