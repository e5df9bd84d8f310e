using System.Windows;

namespace IxdaRio.Mvvm;

/// <summary>
/// Attached columns a host can opt into for an object chooser's items: caption, source table, modified,
/// date, version list and a trailing column.
///
/// Two parts: an IsShown flag (opt-in; off by default, keeping the plain layout) and a width per column.
/// A host gives the widths a settings home by binding these properties.
/// </summary>
public static class ObjectIndexColumns
{
    // Inheritable, like ObjectTypeIcon.IsHidden -- one setting on the object chooser
    // root reaches every cell descended from it.

    public static readonly DependencyProperty IsShownProperty =
        DependencyProperty.RegisterAttached("IsShown", typeof(bool), typeof(ObjectIndexColumns),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// Every width defaults to 0.0 and inherits, so a value set on the chooser root reaches every
    /// cell below it.
    /// </summary>
    public static readonly DependencyProperty CaptionWidthProperty = RegisterWidth("CaptionWidth");
    public static readonly DependencyProperty SourceTableWidthProperty = RegisterWidth("SourceTableWidth");
    public static readonly DependencyProperty ModifiedWidthProperty = RegisterWidth("ModifiedWidth");
    public static readonly DependencyProperty DateWidthProperty = RegisterWidth("DateWidth");
    public static readonly DependencyProperty VersionListWidthProperty = RegisterWidth("VersionListWidth");
    public static readonly DependencyProperty TrailingWidthProperty = RegisterWidth("TrailingWidth");

    /// <summary>
    /// All widths share one registration shape: a double, inherited, defaulting to 0.0.
    /// </summary>
    private static DependencyProperty RegisterWidth(string name) =>
        DependencyProperty.RegisterAttached(name, typeof(double), typeof(ObjectIndexColumns),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// False unless set on the element or an ancestor. Cells read the nearest value set above them.
    /// </summary>
    public static bool GetIsShown(DependencyObject element) => (bool)element.GetValue(IsShownProperty);
    public static void SetIsShown(DependencyObject element, bool value) => element.SetValue(IsShownProperty, value);

    /// <summary>
    /// Read on a cell, this returns the nearest ancestor's value, or 0.0 when none set it. The
    /// other width getters behave the same way.
    /// </summary>
    public static double GetCaptionWidth(DependencyObject element) => (double)element.GetValue(CaptionWidthProperty);
    public static void SetCaptionWidth(DependencyObject element, double value) => element.SetValue(CaptionWidthProperty, value);

    public static double GetSourceTableWidth(DependencyObject element) => (double)element.GetValue(SourceTableWidthProperty);
    public static void SetSourceTableWidth(DependencyObject element, double value) => element.SetValue(SourceTableWidthProperty, value);

    public static double GetModifiedWidth(DependencyObject element) => (double)element.GetValue(ModifiedWidthProperty);
    public static void SetModifiedWidth(DependencyObject element, double value) => element.SetValue(ModifiedWidthProperty, value);

    public static double GetDateWidth(DependencyObject element) => (double)element.GetValue(DateWidthProperty);
    public static void SetDateWidth(DependencyObject element, double value) => element.SetValue(DateWidthProperty, value);

    public static double GetVersionListWidth(DependencyObject element) => (double)element.GetValue(VersionListWidthProperty);
    public static void SetVersionListWidth(DependencyObject element, double value) => element.SetValue(VersionListWidthProperty, value);

    public static double GetTrailingWidth(DependencyObject element) => (double)element.GetValue(TrailingWidthProperty);
    public static void SetTrailingWidth(DependencyObject element, double value) => element.SetValue(TrailingWidthProperty, value);
}
