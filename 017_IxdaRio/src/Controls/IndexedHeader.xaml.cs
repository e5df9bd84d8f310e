using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace IxdaRio.Controls;

/// <summary>
/// Defines an indexed header
/// </summary>
public class IndexedHeader
    : UserControl
{
    /// <summary>
    /// Identifies the <see cref="SyntaxName"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SyntaxNameProperty =
        DependencyProperty.Register(
            nameof(SyntaxName), typeof(string), typeof(IndexedHeader));

    /// <summary>
    /// Identifies the <see cref="ShowSyntaxName"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowSyntaxNameProperty =
        DependencyProperty.Register(
            nameof(ShowSyntaxName), typeof(bool), typeof(IndexedHeader),
            new PropertyMetadata(true));

    /// <summary>
    /// Identifies the <see cref="SyntaxNameToolTip"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SyntaxNameToolTipProperty =
        DependencyProperty.Register(
            nameof(SyntaxNameToolTip), typeof(object), typeof(IndexedHeader));

    /// <summary>
    /// Identifies the <see cref="IndexName"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IndexNameProperty =
        DependencyProperty.Register(
            nameof(IndexName), typeof(string), typeof(IndexedHeader));

    /// <summary>
    /// Identifies the <see cref="IsNumericIndexName"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsNumericIndexNameProperty =
        DependencyProperty.Register(
            nameof(IsNumericIndexName), typeof(bool), typeof(IndexedHeader),
            new PropertyMetadata(false));

    /// <summary>
    /// Identifies the <see cref="ShowIndexName"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowIndexNameProperty =
        DependencyProperty.Register(
            nameof(ShowIndexName), typeof(bool), typeof(IndexedHeader),
            new PropertyMetadata(true));

    /// <summary>
    /// Identifies the <see cref="IsDeclarationEnabled"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsDeclarationEnabledProperty =
        DependencyProperty.Register(
            nameof(IsDeclarationEnabled), typeof(bool), typeof(IndexedHeader),
            new PropertyMetadata(true));

    /// <summary>
    /// Identifies the <see cref="SyntaxNameBackground"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SyntaxNameBackgroundProperty =
        DependencyProperty.Register(
            nameof(SyntaxNameBackground), typeof(Brush), typeof(IndexedHeader));

    /// <summary>
    /// Identifies the <see cref="ExtensionToolTip"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ExtensionToolTipProperty =
        DependencyProperty.Register(
            nameof(ExtensionToolTip), typeof(object), typeof(IndexedHeader));

    /// <summary>
    /// Identifies the <see cref="IsVisualExtensionImport"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsVisualExtensionImportProperty =
        DependencyProperty.Register(
            nameof(IsVisualExtensionImport), typeof(bool), typeof(IndexedHeader),
            new PropertyMetadata(false));

    /// <summary>
    /// Identifies the <see cref="GoToExtensionDeclarationCommand"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty GoToExtensionDeclarationCommandProperty =
        DependencyProperty.Register(
            nameof(GoToExtensionDeclarationCommand), typeof(ICommand), typeof(IndexedHeader));

    /// <summary>
    /// Identifies the <see cref="SemanticBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SemanticBrushProperty =
        DependencyProperty.Register(
            nameof(SemanticBrush), typeof(Brush), typeof(IndexedHeader),
            new PropertyMetadata(Brushes.Gray));

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexedHeader"/> class.
    /// </summary>
    public IndexedHeader() : base()
    {
        // The template is assigned in code because this class has no XAML of its own.
        Template = HeaderTemplates.IndexedHeader;
    }

    /// <summary>
    /// Gets or sets the property value that represents the syntax name
    /// </summary>
    [Category("Syntax")]
    public string SyntaxName
    {
        get => (string)GetValue(SyntaxNameProperty);
        set => SetValue(SyntaxNameProperty, value);
    }

    /// <summary>
    /// Gets or sets whether the syntax name is visible or not.
    /// </summary>
    [Category("Syntax")]
    public bool ShowSyntaxName
    {
        get => (bool)GetValue(ShowSyntaxNameProperty);
        set => SetValue(ShowSyntaxNameProperty, value);
    }

    /// <summary>
    /// Gets or sets the property value that represents the syntax name tooltip
    /// </summary>
    [Category("Syntax")]
    public object SyntaxNameToolTip
    {
        get => GetValue(SyntaxNameToolTipProperty);
        set => SetValue(SyntaxNameToolTipProperty, value);
    }

    /// <summary>
    /// Gets or sets the property value that represents the index name
    /// </summary>
    [Category("Syntax")]
    public string? IndexName
    {
        // This may be null, unlike SyntaxName, and no default is registered.
        get => (string?)GetValue(IndexNameProperty);
        set => SetValue(IndexNameProperty, value);
    }

    /// <summary>
    /// Gets or sets whether the index name is a numeric index or not.
    /// </summary>
    [Category("Syntax")]
    public bool IsNumericIndexName
    {
        // Defaults to false, so an index name is handled as non-numeric unless the caller says
        // otherwise.
        get => (bool)GetValue(IsNumericIndexNameProperty);
        set => SetValue(IsNumericIndexNameProperty, value);
    }

    /// <summary>
    /// Gets or sets whether the index name is visible or not.
    /// </summary>
    [Category("Syntax")]
    public bool ShowIndexName
    {
        get => (bool)GetValue(ShowIndexNameProperty);
        set => SetValue(ShowIndexNameProperty, value);
    }

    /// <summary>
    /// Gets or sets whether the syntax member is a declaration or not.
    /// </summary>
    [Category("Syntax")]
    public bool IsDeclarationEnabled
    {
        // Unlike Header, no change callback is registered here, so this flag feeds no computed
        // property.
        get => (bool)GetValue(IsDeclarationEnabledProperty);
        set => SetValue(IsDeclarationEnabledProperty, value);
    }

    /// <summary>
    /// Gets or sets the property value that represents the syntax name background
    /// </summary>
    [Category("Syntax")]
    public Brush? SyntaxNameBackground
    {
        // This property is not marked obsolete here, unlike the same property on Header.
        get => (Brush?)GetValue(SyntaxNameBackgroundProperty);
        set => SetValue(SyntaxNameBackgroundProperty, value);
    }

    /// <summary>
    /// Gets or sets the property value that represents the referenced extension tooltip
    /// </summary>
    [Category("Syntax")]
    public object ExtensionToolTip
    {
        get => GetValue(ExtensionToolTipProperty);
        set => SetValue(ExtensionToolTipProperty, value);
    }

    /// <summary>
    /// Gets or sets whether a visual extension is imported or not.
    /// </summary>
    [Category("Syntax")]
    public bool IsVisualExtensionImport
    {
        // No change callback is registered, so this value affects only what the template binds to
        // it.
        get => (bool)GetValue(IsVisualExtensionImportProperty);
        set => SetValue(IsVisualExtensionImportProperty, value);
    }

    /// <summary>
    /// Gets or sets the property value that represents the Go To extension declaration command
    /// </summary>
    [Category("Syntax")]
    public ICommand? GoToExtensionDeclarationCommand
    {
        get => (ICommand?)GetValue(GoToExtensionDeclarationCommandProperty);
        set => SetValue(GoToExtensionDeclarationCommandProperty, value);
    }

    /// <summary>
    /// Gets or sets the semantic brush
    /// </summary>
    [Category("Syntax")]
    public Brush SemanticBrush
    {
        get => (Brush)GetValue(SemanticBrushProperty);
        set => SetValue(SemanticBrushProperty, value);
    }
}
