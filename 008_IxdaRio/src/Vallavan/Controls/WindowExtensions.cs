using System.Linq;
using System.Windows;

namespace Vallavan.Controls;

public static class WindowExtensions {
    /// <summary>
    /// SingleOrDefault throws if more than one window reports IsActive.
    /// </summary>
    public static Window? ActiveWindowOrDefault =>
        Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

	public static void ForceToFront(this Window? window)
	{
		if (window is null) return;

		//this means the window activated is on top until you swap into another window
		window.Activate();
		// Toggling Topmost lifts the window above others without pinning it there.
		window.Topmost = true;
		window.Topmost = false;
	}
}
