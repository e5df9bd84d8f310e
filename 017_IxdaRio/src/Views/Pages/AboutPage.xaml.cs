using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

public partial class AboutPage : Page
{
    // Set once the splash animation has played in this process, so it does not
    // play again when the page is re-created by navigation.
    private static bool splashPlayed;

    public AboutPage()
    {
        InitializeComponent();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        // The About view model is taken from the parent's AppViewModel; with no such parent, the
        // DataContext is left unchanged.
        if (PageExtensions.TryGetParentDataContext<AppViewModel>(this, out var app))
        {
            DataContext = app.About;
        }

        // The storyboard lookup is skipped once the flag is set; if the resource is missing or not
        // a Storyboard, the flag stays false and nothing plays.
        if (!splashPlayed && Resources["SplashAnimation"] is Storyboard storyboard)
        {
            // The flag is set before Begin so a re-entrant Loaded cannot start the animation
            // twice.
            splashPlayed = true;
            storyboard.Begin(this);
        }
    }
}
