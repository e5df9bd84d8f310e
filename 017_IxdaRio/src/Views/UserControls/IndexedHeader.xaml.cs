using IxdaRio.Mvvm.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaRio.Views.UserControls;

/// <summary>
/// This is the variant of Header that has an index badge. Like Header, it has no XAML of its own
/// and gets its look from the shared IndexedHeader template.
/// </summary>
public class IndexedHeader : UserControl
{
    #region SyntaxName

    /// <summary>
    ///     Identifies SyntaxName dependency property.
    /// </summary>
    public static readonly DependencyProperty SyntaxNameProperty = DependencyProperty.Register(
        nameof(SyntaxName),
        typeof(string),
        typeof(IndexedHeader),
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
        typeof(IndexedHeader),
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

    /// <summary>
    /// This is typed as object so the tooltip can be plain text or any element.
    /// </summary>
    public static readonly DependencyProperty SyntaxNameToolTipProperty = DependencyProperty.Register(
        nameof(SyntaxNameToolTip),
        typeof(object),
        typeof(IndexedHeader),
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

    #region IndexName

    /// <summary>
    ///     Identifies IndexName dependency property.
    /// </summary>
    public static readonly DependencyProperty IndexNameProperty = DependencyProperty.Register(
        nameof(IndexName),
        typeof(string),
        typeof(IndexedHeader),
        new PropertyMetadata()
    );

    /// <summary>
    ///     Gets or sets value of IndexName dependency property.
    /// </summary>
    public string IndexName
    {
        get => (string)GetValue(IndexNameProperty);
        set => SetValue(IndexNameProperty, value);
    }

    #endregion

    #region IsNumericIndexName

    /// <summary>
    ///     Identifies IsNumericIndexName dependency property.
    /// </summary>
    public static readonly DependencyProperty IsNumericIndexNameProperty = DependencyProperty.Register(
        nameof(IsNumericIndexName),
        typeof(bool),
        typeof(IndexedHeader),
        new PropertyMetadata(false)
    );

    /// <summary>
    ///     Gets or sets value of IsNumericIndexName dependency property.
    /// </summary>
    public bool IsNumericIndexName
    {
        get => (bool)GetValue(IsNumericIndexNameProperty);
        set => SetValue(IsNumericIndexNameProperty, value);
    }

    #endregion

    #region ShowIndexName

    /// <summary>
    ///     Identifies ShowIndexName dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowIndexNameProperty = DependencyProperty.Register(
        nameof(ShowIndexName),
        typeof(bool),
        typeof(IndexedHeader),
        new PropertyMetadata(true)
    );

    /// <summary>
    ///     Gets or sets value of ShowIndexName dependency property.
    /// </summary>
    public bool ShowIndexName
    {
        get => (bool)GetValue(ShowIndexNameProperty);
        set => SetValue(ShowIndexNameProperty, value);
    }

    #endregion

    #region IndexNameBackground

    /// <summary>
    ///     Identifies IndexNameBackground dependency property.
    /// </summary>
    public static readonly DependencyProperty IndexNameBackgroundProperty = DependencyProperty.Register(
        nameof(IndexNameBackground),
        typeof(Brush),
        typeof(IndexedHeader),
        new PropertyMetadata(Brushes.Yellow)
    );

    /// <summary>
    ///     Gets or sets value of IndexNameBackground dependency property.
    /// </summary>
    public Brush IndexNameBackground
    {
        get => (Brush)GetValue(IndexNameBackgroundProperty);
        set => SetValue(IndexNameBackgroundProperty, value);
    }

    #endregion

    #region IsDeclarationEnabled

    /// <summary>
    /// Unlike Header, this property has no change callback, and this class defines no
    /// HasRightContent. Changing it only affects what the template binds to it.
    /// </summary>
    public static readonly DependencyProperty IsDeclarationEnabledProperty = DependencyProperty.Register(
        nameof(IsDeclarationEnabled),
        typeof(bool),
        typeof(IndexedHeader),
        new PropertyMetadata(true)
    );

    public bool IsDeclarationEnabled
    {
        get => (bool)GetValue(IsDeclarationEnabledProperty);
        set => SetValue(IsDeclarationEnabledProperty, value);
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
        typeof(IndexedHeader),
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
        typeof(IndexedHeader),
        new PropertyMetadata(System.Windows.Media.Brushes.Gray)
    );

    /// <summary>
    ///     Gets or sets value of ControlBackgroundBrush dependency property.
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
        typeof(IndexedHeader),
        new PropertyMetadata(System.Windows.Media.Brushes.Gray)
    );

    /// <summary>
    ///     Gets or sets value of SemanticBrush dependency property.
    /// </summary>
    public Brush SemanticBrush
    {
        get => (Brush)GetValue(SemanticBrushProperty);
        set => SetValue(SemanticBrushProperty, value);
    }

    #endregion

    /// <summary>
    /// The control has no InitializeComponent. The shared template is the only visual tree it gets.
    /// </summary>
    public IndexedHeader()
    {
        // A locally set Template takes precedence over any style template, and every instance
        // reuses the same template object.
        Template = HeaderTemplates.IndexedHeader;
    }
}
