namespace IxdaRio.Theming;

using System.Windows;
using System.Windows.Threading;
using IxdaRio.Mvvm;

/// <summary>
/// Prompts once for an app restart when Windows' theme changes mid-session. When the prompt is
/// declined, or the restart does not happen, the new theme is applied in-process and some
/// colours stay in the old theme until the app next starts.
/// </summary>
public static class ThemeChangePrompt
{

  #region Private Fields

  /// <summary>
  /// Set while a prompt is showing or its follow-up is queued, so overlapping theme events show one
  /// dialog.
  /// </summary>
  private static bool isPending;

  #endregion

  #region Public Methods

  /// <summary>
  /// Shows the restart prompt once if <see cref="App.IsThemeChanged"/>, then re-checks it on the
  /// owner's dispatcher before restarting or applying the current theme. Re-entrant calls while
  /// the dialog is up no-op.
  /// </summary>
  public static void Show(Window owner, IApp app)
  {
    if (isPending || !App.IsThemeChanged)
      return;

    isPending = true;

    string theme = ThemeHelper.theme().IsDarkTheme ? "dark" : "light";
    string message = "Windows has switched to the " + theme + " theme, and Prism shows it fully only after a restart. Open object stores will close; you can reopen them from Recent.";
    string detail = "Choose Not now to keep working. Prism switches now, but some colours stay in the old theme until it next starts.";

    bool restart = ContentDialogWindow.Show(owner, "Restart Prism now?", message, detail, "Restart", null, "Not now") == ContentDialogResult.Primary;

    // The check is deferred to the dispatcher because the theme can change back while the dialog
    // is open; if it did, nothing is done.
    owner.Dispatcher.BeginInvoke(() =>
    {
      try
      {
        if (!App.IsThemeChanged)
          return;

        // A declined or failed restart still applies the new theme in-process.
        if (!restart || !app.Restart())
          App.ChangeTheme(ThemeHelper.theme());
      }
      finally
      {
        // Cleared in finally so a failure while applying the theme still lets later changes prompt
        // again.
        isPending = false;
      }
    });
  }

  #endregion

}
