using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IxdaRio.Mvvm.Helpers;

namespace IxdaRio.Controls;

/// <summary>
/// Defines a header
/// </summary>
public class Header
    : UserControl
{
    /// <summary>
    /// Identifies the <see cref="SyntaxName"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SyntaxNameProperty =
        DependencyProperty.Register(
            nameof(SyntaxName), typeof(string), typeof(Header));

    /// <summary>
    /// Identifies the <see cref="ShowSyntaxName"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowSyntaxNameProperty =
        DependencyProperty.Register(
            nameof(ShowSyntaxName), typeof(bool), typeof(Header),
            new PropertyMetadata(true));

    /// <summary>
    /// Identifies the <see cref="SyntaxNameToolTip"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SyntaxNameToolTipProperty =
        DependencyProperty.Register(
            nameof(SyntaxNameToolTip), typeof(object), typeof(Header));

    /// <summary>
    /// Identifies the <see cref="IsDeclarationEnabled"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsDeclarationEnabledProperty =
        DependencyProperty.Register(
            nameof(IsDeclarationEnabled), typeof(bool), typeof(Header),
            new PropertyMetadata(true, OnIsDeclarationEnabledChanged));

    /// <summary>
    /// Identifies the <see cref="SyntaxNameBackground"/> dependency property.
    /// </summary>
    [Obsolete("No longer in use")]
    public static readonly DependencyProperty SyntaxNameBackgroundProperty =
        DependencyProperty.Register(
            nameof(SyntaxNameBackground), typeof(Brush), typeof(Header));

    /// <summary>
    /// Identifies the <see cref="ExtensionToolTip"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ExtensionToolTipProperty =
        DependencyProperty.Register(
            nameof(ExtensionToolTip), typeof(object), typeof(Header));

    /// <summary>
    /// Identifies the <see cref="IsVisualExtensionImport"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsVisualExtensionImportProperty =
        DependencyProperty.Register(
            nameof(IsVisualExtensionImport), typeof(bool), typeof(Header),
            new PropertyMetadata(false, OnIsVisualExtensionImportChanged));

    /// <summary>
    /// Identifies the <see cref="GoToExtensionDeclarationCommand"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty GoToExtensionDeclarationCommandProperty =
        DependencyProperty.Register(
            nameof(GoToExtensionDeclarationCommand), typeof(ICommand), typeof(Header));

    /// <summary>
    /// Identifies the <see cref="SemanticBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SemanticBrushProperty =
        DependencyProperty.Register(
            nameof(SemanticBrush), typeof(Brush), typeof(Header),
            new PropertyMetadata(Brushes.Gray));

    /// <summary>
    /// The key is private so only this class can set HasRightContent; callers see the read-only
    /// HasRightContentProperty.
    /// </summary>
    private static readonly DependencyPropertyKey HasRightContentPropertyKey =
        DependencyProperty.RegisterReadOnly(
            nameof(HasRightContent), typeof(bool), typeof(Header),
            new PropertyMetadata(false));

    /// <summary>
    /// Identifies the <see cref="HasRightContent"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty HasRightContentProperty =
        HasRightContentPropertyKey.DependencyProperty;

    /// <summary>
    /// Initializes a new instance of the <see cref="Header"/> class.
    /// </summary>
    public Header() : base()
    {
        // The template is shared from a static dictionary, so every Header uses one
        // ControlTemplate instance.
        Template = HeaderTemplates.Header;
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
    /// Gets or sets whether the syntax member is a declaration or not.
    /// </summary>
    [Category("Syntax")]
    public bool IsDeclarationEnabled
    {
        get => (bool)GetValue(IsDeclarationEnabledProperty);
        set => SetValue(IsDeclarationEnabledProperty, value);
    }

    /// <summary>
    /// Turning off the declaration flag can make the right area appear even with no content.
    /// </summary>
    private static void OnIsDeclarationEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((Header)d).UpdateHasRightContent();
    }


    /// <summary>
    /// Gets or sets the property value that represents the syntax name background
    /// </summary>
    [Category("Syntax")]
    [Obsolete("No longer in use")]
    public Brush? SyntaxNameBackground
    {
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
        get => (bool)GetValue(IsVisualExtensionImportProperty);
        set => SetValue(IsVisualExtensionImportProperty, value);
    }

    /// <summary>
    /// Importing a visual extension also counts as right content.
    /// </summary>
    private static void OnIsVisualExtensionImportChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((Header)d).UpdateHasRightContent();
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

    /// <summary>
    /// Gets whether the control has right content or not.
    /// </summary>
    [Category("Syntax")]
    public bool HasRightContent => (bool)GetValue(HasRightContentProperty);

    /// <summary>
    /// HasRightContent is true when there is content, the declaration flag is off, or a visual
    /// extension is imported.
    /// </summary>
    private void UpdateHasRightContent()
    {
        // Content is turned into a bool with the invariant culture so the result does not depend
        // on the user's locale.
        bool hasContent = ConverterHelper.ObjectToBoolean(Content, CultureInfo.InvariantCulture);
        // Only the private key may write the read-only property; writing through
        // HasRightContentProperty would throw.
        SetValue(HasRightContentPropertyKey, hasContent || !IsDeclarationEnabled || IsVisualExtensionImport);
    }

    /// <inheritdoc />
    protected override void OnContentChanged(object oldContent, object newContent)
    {
        // The base call runs first so the content state has settled before the flag is computed
        // again.
        base.OnContentChanged(oldContent, newContent);
        // The flag is computed again on each content change as well as on the two flag changes.
        UpdateHasRightContent();
    }
}
