/*
 * Makes a WebBrowser's HTML bindable: setting the attached SourceText on a WebBrowser first sets
 * the underlying COM browser's Silent property through reflection, then navigates the control to
 * the new string.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Mvvm;

/// <summary>
/// Binds a WebBrowser's HTML content (<see cref="SourceTextProperty"/>), which the control doesn't otherwise expose as data-bindable.
/// </summary>
public static class Browser
{
    public static readonly DependencyProperty SourceTextProperty =
        DependencyProperty.RegisterAttached("SourceText", typeof(string), typeof(Browser),
            new FrameworkPropertyMetadata("", new PropertyChangedCallback(OnSourceTextChanged)));

    public static string GetSourceText(DependencyObject d) => (string)d.GetValue(SourceTextProperty);
    public static void SetSourceText(DependencyObject d, string value) => d.SetValue(SourceTextProperty, value);

    private static void OnSourceTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is WebBrowser wb)
        {
            try
            {
                // Any exception from the reflection path is swallowed, so a failure to set Silent
                // never stops the navigation below.
                SetHideScriptErrorsOrRetryOnLoad(wb, true);
            }
            catch (Exception)
            {
                //ignored
            }

            // A null new value navigates to an empty string.
            wb.NavigateToString(e.NewValue?.ToString() ?? "");
        }
    }

    private static void SetHideScriptErrorsOrRetryOnLoad(WebBrowser wb, bool hide)
    {
        // Reads the private COM browser field of WebBrowser by reflection; if that field isn't
        // found, the method returns without setting anything.
        var fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
        if (fiComWebBrowser == null)
        {
            return;
        }

        var objComWebBrowser = fiComWebBrowser.GetValue(wb);
        if (objComWebBrowser is null)
        {
            // The COM object doesn't exist yet, so the same call is retried when the control
            // raises Loaded.
            wb.Loaded += delegate { SetHideScriptErrorsOrRetryOnLoad(wb, hide); };
            return;
        }

        objComWebBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objComWebBrowser, new object[] { hide });
    }

    /// <summary>
    /// Same reflection steps as above but without the Loaded retry: if the COM object is still
    /// null, it does nothing.
    /// </summary>
    private static void SetHideScriptErrors(WebBrowser wb, bool hide)
    {
        FieldInfo? fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
        if (fiComWebBrowser == null)
        {
            return;
        }

        object? objComWebBrowser = fiComWebBrowser.GetValue(wb);
        if (objComWebBrowser is null)
        {
            return;
        }

        objComWebBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objComWebBrowser, new object[] { hide });
    }
}
