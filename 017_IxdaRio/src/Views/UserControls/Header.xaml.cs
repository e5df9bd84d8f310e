/*
 * Defines a header control that builds no visual tree of its own but takes a ControlTemplate from
 * a ResourceDictionary loaded once by the static HeaderTemplates class, which also supplies the
 * IndexedHeader template. Its dependency properties hold the syntax name, tooltip, brushes and
 * declaration flag; of these, only IsDeclarationEnabled is read by this class. The read-only
 * HasRightContent flag is recomputed whenever Content or IsDeclarationEnabled changes and is true
 * when there is content or the declaration is disabled.
 */
using IxdaRio.Mvvm.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls;

/// <summary>
/// Static field initializers run in textual order, so Templates is loaded before the two template
/// fields look up their keys. If loading or a cast fails, the type initializer fails and every
/// later Header or IndexedHeader construction throws TypeInitializationException.
/// </summary>
static class HeaderTemplates
{
    /// <summary>
    /// The URI names the assembly IxdaRio, so the dictionary has to be compiled into that
    /// assembly at this path.
    /// </summary>
    static readonly ResourceDictionary Templates = new() { Source = new Uri("pack://application:,,,/IxdaRio;component/Views/UserControls/HeaderTemplates.xaml") };
    /// <summary>
    /// One template instance, stored under the key HeaderTemplate, shared by every Header.
    /// </summary>
    public static readonly ControlTemplate Header = (ControlTemplate)Templates["HeaderTemplate"];
    public static readonly ControlTemplate IndexedHeader = (ControlTemplate)Templates["IndexedHeaderTemplate"];
}

public class Header : UserControl
{
    #region SyntaxName

    /// <summary>
    ///     Identifies SyntaxName dependency property.
    /// </summary>
    public static readonly DependencyProperty SyntaxNameProperty = DependencyProperty.Register(
        nameof(SyntaxName),
        typeof(string),
        typeof(Header),
        new PropertyMetadata()
    );

    /// <summary>
    ///     Gets or sets value of SyntaxName dependency property.
    /// </summary>
    public string SyntaxName
    {
        get => (string)GetValue(SyntaxNameProperty);
        set => SetValue(SyntaxNameProperty, value);
    }

    #endregion

    #region ShowSyntaxName

    /// <summary>
    ///     Identifies ShowSyntaxName dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowSyntaxNameProperty = DependencyProperty.Register(
        nameof(ShowSyntaxName),
        typeof(bool),
        typeof(Header),
        new PropertyMetadata(true)
    );

    /// <summary>
    ///     Gets or sets value of ShowSyntaxName dependency property.
    /// </summary>
    public bool ShowSyntaxName
    {
        get => (bool)GetValue(ShowSyntaxNameProperty);
        set => SetValue(ShowSyntaxNameProperty, value);
    }

    #endregion

    #region SyntaxNameToolTip

    public static readonly DependencyProperty SyntaxNameToolTipProperty = DependencyProperty.Register(
        nameof(SyntaxNameToolTip),
        typeof(object),
        typeof(Header),
        new PropertyMetadata()
    );

    /// <summary>
    ///     Gets or sets value of SyntaxNameToolTip dependency property.
    /// </summary>
    public object SyntaxNameToolTip
    {
        get => GetValue(SyntaxNameToolTipProperty);
        set => SetValue(SyntaxNameToolTipProperty, value);
    }

    #endregion

    #region IsDeclarationEnabled

    /// <summary>
    /// Defaults to true; its change callback keeps HasRightContent in step.
    /// </summary>
    public static readonly DependencyProperty IsDeclarationEnabledProperty = DependencyProperty.Register(
        nameof(IsDeclarationEnabled),
        typeof(bool),
        typeof(Header),
        new PropertyMetadata(true, OnIsDeclarationEnabledChanged)
    );

    public bool IsDeclarationEnabled
    {
        get => (bool)GetValue(IsDeclarationEnabledProperty);
        set => SetValue(IsDeclarationEnabledProperty, value);
    }
    
    /// <summary>
    /// WPF calls this only on an actual value change, so assigning the current value again does not
    /// recompute HasRightContent.
    /// </summary>
    static void OnIsDeclarationEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((Header)d).UpdateHasRightContent();
    }

    #endregion

    #region SyntaxNameBackground

    /// <summary>
    ///     Identifies SyntaxNameBackground dependency property.
    /// </summary>
    [Obsolete("No longer in use")]
    public static readonly DependencyProperty SyntaxNameBackgroundProperty = DependencyProperty.Register(
        nameof(SyntaxNameBackground),
        typeof(Brush),
        typeof(Header),
        new PropertyMetadata()
    );

    /// <summary>
    ///     Gets or sets value of SyntaxNameBackground dependency property.
    /// </summary>
    [Obsolete("No longer in use")]
    public Brush SyntaxNameBackground
    {
        get => (Brush)GetValue(SyntaxNameBackgroundProperty);
        set => SetValue(SyntaxNameBackgroundProperty, value);
    }

    #endregion

    #region ControlBackgroundBrush

    /// <summary>
    ///     Identifies ControlBackgroundBrush dependency property.
    /// </summary>
    [Obsolete("Use SemanticBrush instead")]
    public static readonly DependencyProperty ControlBackgroundBrushProperty = DependencyProperty.Register(
        nameof(ControlBackgroundBrush),
        typeof(Brush),
        typeof(Header),
        new PropertyMetadata(System.Windows.Media.Brushes.Gray)
    );

    /// <summary>
    /// Defaults to the shared frozen Brushes.Gray, like SemanticBrush.
    /// </summary>
    [Obsolete("Use SemanticBrush instead")]
    public Brush ControlBackgroundBrush
    {
        get => (Brush)GetValue(ControlBackgroundBrushProperty);
        set => SetValue(ControlBackgroundBrushProperty, value);
    }

    #endregion

    #region SemanticBrush

    /// <summary>
    ///     Identifies SemanticBrush dependency property.
    /// </summary>
    public static readonly DependencyProperty SemanticBrushProperty = DependencyProperty.Register(
        nameof(SemanticBrush),
        typeof(Brush),
        typeof(Header),
        new PropertyMetadata(System.Windows.Media.Brushes.Gray)
    );

    /// <summary>
    /// Defaults to Brushes.Gray, a frozen brush shared by every Header that leaves it unset.
    /// </summary>
    public Brush SemanticBrush
    {
        get => (Brush)GetValue(SemanticBrushProperty);
        set => SetValue(SemanticBrushProperty, value);
    }

    #endregion

    #region HasRightContent

    /// <summary>
    /// Private key: only this class can write HasRightContent, through SetValue with the key, while
    /// outside code sees the read-only property.
    /// </summary>
    static readonly DependencyPropertyKey HasRightContentPropertyKey = DependencyProperty.RegisterReadOnly(
        "HasRightContent",
        typeof(bool),
        typeof(Header),
        new PropertyMetadata(false)
    );

    /// <summary>
    /// Must come after the key field, since it reads the key during static initialization.
    /// </summary>
    public static readonly DependencyProperty HasRightContentProperty = HasRightContentPropertyKey.DependencyProperty;

    /// <summary>
    /// Getter only. The default false matches the starting state of no content with
    /// IsDeclarationEnabled true.
    /// </summary>
    public bool HasRightContent
    {
        get => (bool)GetValue(HasRightContentProperty);
    }

    #endregion

    public Header()
    {
        // A local value, so it outranks any Template setter in a Style.
        Template = HeaderTemplates.Header;
    }

    void UpdateHasRightContent()
    {
        // Content already holds the new value when this runs from OnContentChanged.
        bool hasContent = ConverterHelper.ObjectToBoolean(Content, System.Globalization.CultureInfo.InvariantCulture);
        // Content that ObjectToBoolean maps to false with IsDeclarationEnabled true gives false;
        // true content or a false IsDeclarationEnabled gives true.
        SetValue(HasRightContentPropertyKey, (hasContent || !IsDeclarationEnabled));
    }

    protected override void OnContentChanged(object oldContent, object newContent)
    {
        base.OnContentChanged(oldContent, newContent);
        UpdateHasRightContent();
    }
}
