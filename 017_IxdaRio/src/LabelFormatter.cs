/*
 * Builds the WPF element that shows a localizable label: Format reads lock, maximum length and
 * comment from the label attributes, resolves the candidate translations, and picks either the
 * source text or the matched translation. AddMarkers then adds the icon markers, and AddInlines
 * adds the text runs with cropping or over-limit highlighting, depending on Options.ShowText.
 * Marker tooltips are passed to LazyViewModel as function objects (MaxLengthTooltip,
 * TranslationsTooltip and a lambda) that capture the Options and the values computed here. The
 * icon font is cached in a static field shared by every label. ShowText, TextVariableSuffix and
 * TextPlaceholder are union-style types whose equality and ordering go by their case tag and
 * payload.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using Vallavan.Index.Xliff;
using IxdaRio.ViewModel;

#nullable enable

namespace IxdaRio;

/// <summary>Utilities to format labels.</summary>
public static partial class LabelFormatter
{
    /// <summary>
    /// Icon font cache shared by all labels; it stays null until the first AddMarkers call fills
    /// it, and it is not reloaded after that.
    /// </summary>
    internal static FontFamily? fluentSystemIconsRegular;

    /// <summary>
    /// Places a cell in the given row and column of a tooltip grid. A cell with an all-zero margin
    /// gets default spacing of 2 above and below and 15 on the right, so columns do not touch; a
    /// cell that already has a margin keeps it.
    /// </summary>
    internal static void AddGridCell(Grid tooltip, FrameworkElement cell, int row, int column)
    {
        Grid.SetRow(cell, row);
        Grid.SetColumn(cell, column);
        if (cell.Margin == default)
        {
            cell.Margin = new Thickness(0, 2, 15, 2);
        }
        _ = tooltip.Children.Add(cell);
    }

    /// <summary>
    /// Fills columns 1 to 4 of the current row with a candidate's module name, the last segment of
    /// its file path, its source text and its target text. Column 0 is left for the caller, and row
    /// is read but never advanced here, since TranslationsTooltip owns the counter.
    /// </summary>
    internal static void AddGridContextItem(Grid tooltip, FSharpRef<int> row, ContextualizedXliffTranslationUnit tu, bool isSourceTextMismatch)
    {
        TextBlock cell = new();
        cell.Inlines.Add(new Run(tu.ContainerModuleName));
        AddGridCell(tooltip, cell, row.Value, 1);
        cell = new TextBlock();
        cell.Inlines.Add(new Run(tu.FilePath.LastName.ToString()));
        AddGridCell(tooltip, cell, row.Value, 2);
        cell = new TextBlock();
        // Strikes through the source text when the match reports a source mismatch, so the reader
        // sees that this unit's source differs from the label.
        if (isSourceTextMismatch) { cell.TextDecorations = TextDecorations.Strikethrough; }

        XliffSource Source = tu.TranslationUnit.Source;

        cell.Inlines.Add(new Run(Source.Text));
        cell.TextWrapping = TextWrapping.Wrap;
        AddGridCell(tooltip, cell, row.Value, 3);
        FSharpOption<XliffTarget>? fstarget = tu.TranslationUnit.Target;
        // An F# None option is null here; a unit without a target returns early, and column 4
        // stays empty for that row.
        if (fstarget == null) { return; }
        XliffTarget target = fstarget.Value;
        cell = new TextBlock();
        cell.TextWrapping = TextWrapping.Wrap;
        cell.Inlines.Add(new Run(target.Text));
        AddGridCell(tooltip, cell, row.Value, 4);
    }

    /// <summary>Add label markers to a text block.</summary>
    internal static void AddMarkers(LabelFormatter.Options options, TextBlock labelTextBlock, bool isLocked, FSharpOption<int>? maxLength, int maxLengthOrUnlimited, FSharpOption<string>? comment, bool hasComment, string textToShow, bool isTranslated, bool textToShowIsDifferentFromSourceText, Unit? unitVar)
    {
        // If Fluent system icons font family is not loaded, attempt to load it.
        if (LabelFormatter.fluentSystemIconsRegular == null)
        {
            // Looks up the font through the application's XAML resources first; if that lookup
            // yields None, a FontFamily with a comma-separated fallback list is used instead.
            FSharpOption<FontFamily>? font = options.Workspace.Application.XamlResources.loader.TryGetResource<FontFamily>("FluentSystemIcons-Regular");
            LabelFormatter.fluentSystemIconsRegular = font != null ? font.Value : new FontFamily("FluentSystemIcons-Regular,Segoe Fluent Icons,Segoe MDL2 Assets");
        }

        // Lock marker. It turns red with a warning when a translation differs from the source
        // text, because the translation is shown even though the label is locked.
        if (isLocked)
        {
            TextBlock lockBlock = CreateIconTextBlock("\uE790 ");
            if (textToShowIsDifferentFromSourceText)
            {
                lockBlock.Foreground = Brushes.Red;
                lockBlock.ToolTip = "Warning! The text is locked but since there is a translation, the translation will still be shown.";
            }
            else
            {
                lockBlock.ToolTip = "The text is locked and there is no translations, so the source text will be shown, as expected.";
            }
            labelTextBlock.Inlines.Add(lockBlock);
        }

        // hasComment is true only when Format found a non-blank comment, so comment is not null
        // inside the tooltip function and the null-forgiving Value access relies on that.
        if (hasComment)
        {
            TextBlock commentBlock = CreateIconTextBlock("\uE3D4 ");
            // The tooltip text block is built inside a function given to LazyViewModel rather than
            // here, so the comment run and its style are created by that function.
            commentBlock.ToolTip = new LazyViewModel(FuncConvert.FromFunc<Unit, object>(
                _ =>
                {
                    TextBlock temporaryTooltipBlock = new();
                    temporaryTooltipBlock.Inlines.Add(new Run("Text has a comment: "));
                    Run subrun = new(comment!.Value);
                    subrun.ApplyStyle(StyleKey.Comment, options.CodeStyle);
                    temporaryTooltipBlock.Inlines.Add(subrun);
                    return temporaryTooltipBlock;
                }));
            labelTextBlock.Inlines.Add(commentBlock);
        }

        // Length marker, shown only when a maximum length attribute exists. It is red when the
        // shown text (the translation if one is used) is longer than the limit. Example: a limit
        // of 20 with a 25-character translation gives red.
        if (maxLength != null)
        {
            TextBlock maxLabelLenBlock = CreateIconTextBlock("\uE139 ");
            if (textToShow.Length > maxLengthOrUnlimited)
            {
                maxLabelLenBlock.Foreground = Brushes.Red;
            }

            maxLabelLenBlock.ToolTip = new LazyViewModel(
                new MaxLengthTooltip(options, maxLength, maxLengthOrUnlimited, textToShow, isTranslated));

            labelTextBlock.Inlines.Add(maxLabelLenBlock);
        }

        // Translation marker. It is green when the shown text is a translation, and red when
        // candidates exist but none is shown, either because translating is off or because no unit
        // resolved to a match.
        if (isTranslated || options.Translations.Length > 0)
        {
            TextBlock translatedBlock = CreateIconTextBlock("\uF4F2 ");
            if (isTranslated)
            {
                translatedBlock.Foreground = Brushes.Green;
            }
            else if (options.Translations.Length > 0)
            {
                translatedBlock.Foreground = Brushes.Red;
            }
            translatedBlock.ToolTip = new LazyViewModel(new TranslationsTooltip(options));

            labelTextBlock.Inlines.Add(translatedBlock);
        }
    }

    /// <summary>Add all inlines to a text block.</summary>
    internal static void AddInlines(LabelFormatter.Options options, TextBlock labelTextBlock, bool isLocked, int maxLengthOrUnlimited, string sourceText, string textToShow, bool isTranslated, Unit? unitVar)
    {
        // crop and content come from ShowText: Cropped uses its maxLength as the display cut, and
        // any other case turns cropping off and leaves content at 0, which is not read then.
        bool crop;
        int content;
        if (options.ShowText is LabelFormatter.ShowText.Cropped)
        {
            LabelFormatter.ShowText.Cropped cropped = (LabelFormatter.ShowText.Cropped)options.ShowText;
            int maxLength = cropped._maxLength;
            crop = true;
            content = maxLength;
        }
        else { crop = false; content = 0; }


        // A single left click copies the shown text (translation or source) to the clipboard. The
        // returned subscriptions are discarded with the discard pattern.
        _ = XamlHelpers.LeftClicks(labelTextBlock).Subscribe(
            _ => { Clipboard.SetText(textToShow); }
);
        // A double click prints the source, the shown text and all candidate translations through
        // PrintTranslations, writes them to a temporary text file and starts the async open at
        // once on the current thread.
        _ = XamlHelpers.DoubleLeftClicks(labelTextBlock).Subscribe(_ =>
        {
            string translationsOutput = LanguageTranslation.PrintTranslations(
                options.Workspace.SymbolIndex, options.TranslationId, sourceText, FSharpOption<string>.Some(textToShow), options.Translations, true);
            FSharpAsync<Unit> opening = Shell.OpenTemporaryTextFileAsync(translationsOutput);
            FSharpAsync.StartImmediate(opening, null);
        }
);

        Run emptyRun = CreateTextRun(options, null);
        Run runForContent;
        Run? runForContentOverflow;
        // Cropped mode cuts the text at the ShowText limit and appends a bold ellipsis run.
        // Example: limit 10, text of 25 characters: num is 9, num2 is 24, num4 is 9, num6 is 10,
        // so the first 10 characters show. A limit of 0 or less gives an empty run.
        if (crop)
        {
            if (textToShow.Length > content)
            {
                int num = content - 1;
                int num2 = 0 + textToShow.Length - 1;

                int num4 = Math.Min(num, num2);
                int num6 = num4 - 0 + 1;

                runForContent = new(num6 <= 0 ? string.Empty : textToShow[..num6]);

                Run runForContentPost = new(" …")
                {
                    FontWeight = FontWeights.DemiBold,
                    ToolTip = @"Some of the label text was omitted for brevity in this context.",
                };

                // The ellipsis run is added last, after runPost, so it follows the whole label
                // content.
                runForContentOverflow = runForContentPost;
            }
            else
            {
                runForContent = new(textToShow);
                runForContentOverflow = null;
            }
        }
        else if (textToShow.Length > maxLengthOrUnlimited)
        {
            int startAt = maxLengthOrUnlimited - 1;
            int num7 = 0 + textToShow.Length - 1;

            int num9 = Math.Min(startAt, num7);
            int num11 = num9 - 0 + 1;

            runForContent = new(num11 <= 0 ? string.Empty : textToShow[..num11]);

            runForContentOverflow = null;
        }
        else
        {
            runForContent = new(textToShow);
            runForContentOverflow = null;
        }

        Run runPost = CreateTextRun(options, null);

        // Translated and untranslated styles apply only while translating and only to unlocked
        // labels; locked or non-translating labels use the plain text literal style.
        if (options.IsTranslating && !isLocked)
        {
            if (isTranslated)
            {
                runForContent.ApplyStyle(StyleKey.Type_TranslatedTextLiteral, options.CodeStyle);
            }
            else
            {
                runForContent.ApplyStyle(StyleKey.Type_UntranslatedTextLiteral, options.CodeStyle);
            }
        }
        else
        {
            runForContent.ApplyStyle(StyleKey.TextLiteral, options.CodeStyle);
        }

        // The order of the inlines is: empty run, content, optional over-limit marker and text,
        // closing run, optional ellipsis. Markers added earlier by AddMarkers come before all of
        // these.
        labelTextBlock.Inlines.Add(emptyRun);
        labelTextBlock.Inlines.Add(runForContent);

        // Only the uncropped path shows overflow, because the cropped path has already cut the
        // text. The tail starts at the limit, clamped to at least 0. Example: limit 5, length 8:
        // num17 is 5, num18 is 7 and num19 is 3, so "fgh" follows the marker in red with a
        // strike-through. A negative limit strikes the whole text.
        if (!crop && textToShow.Length > maxLengthOrUnlimited)
        {
            Run beyondLimitChar = new(@"⦚");
            beyondLimitChar.Foreground = Brushes.Fuchsia;
            int num12 = textToShow.Length;
            int num13 = maxLengthOrUnlimited >= 0 ? maxLengthOrUnlimited : 0;
            int num14 = 0;
            int num15 = 0 + num12 - 1;

            int num17 = Math.Max(num13, num14);
            int num18 = Math.Min(num15, num15);
            int num19 = num18 - num17 + 1;

            Run beyondLimitText = new(num19 <= 0 ? string.Empty : textToShow.Substring(num17, num19));
            beyondLimitText.Foreground = Brushes.Red;
            beyondLimitText.TextDecorations = TextDecorations.Strikethrough;
            labelTextBlock.Inlines.Add(beyondLimitChar);
            labelTextBlock.Inlines.Add(beyondLimitText);
        }

        labelTextBlock.Inlines.Add(runPost);
        if (runForContentOverflow != null)
        {
            labelTextBlock.Inlines.Add(runForContentOverflow);
        }
    }


    /// <summary>Creates a label instance for a flow document.</summary>
    /// @param options - Visualization options.
    /// @returns - A flow content UI element.
    public static UIElement Format(LabelFormatter.Options options)
    {
        // The hand cursor signals that the label reacts to the clicks wired up in AddInlines.
        TextBlock labelTextBlock = new();
        labelTextBlock.Cursor = Cursors.Hand;
        FSharpOption<bool>? fsLock;
        // Each attribute is read from the optional LabelAttributes, where null means None. A
        // missing attribute record, or a missing Locked value, counts as not locked. fsLock itself
        // is kept because AddAttributes receives the option, not the bool.
        bool isLocked; {
            FSharpOption<LabelAttributes>? attributes = options.Attributes;
            fsLock = attributes != null ? attributes.Value.Locked : null;
            isLocked = fsLock != null ? fsLock.Value : false;
        }
        FSharpOption<int>? maxLength; {
            FSharpOption<LabelAttributes>? attributes = options.Attributes;
            FSharpOption<int>? fsLength = attributes != null ? attributes.Value.MaxLength : null;
            maxLength = fsLength;
        }
        // Without a maximum length attribute, a large constant stands in as the limit, so the
        // length comparisons in AddMarkers, AddInlines and the tooltip still work with plain
        // integers.
        int maxLengthOrUnlimited = maxLength != null ? maxLength.Value : 1073741823;
        FSharpOption<string>? comments; {
            FSharpOption<LabelAttributes>? attributes = options.Attributes;
            FSharpOption<string>? fsCommentOpt = attributes != null ? attributes.Value.Comment : null;
            comments = fsCommentOpt;
        }
        // A comment that is present but empty or whitespace-only does not count, so no comment
        // marker is shown for it.
        bool hasComment = comments != null ? !string.IsNullOrWhiteSpace(comments.Value) : false;
        // Line endings in the source are replaced by a visible glyph so the label stays on one
        // line. This replaced text is also what the mismatch test and the double-click output
        // receive.
        string sourceText = options.SourceText.ReplaceLineEndings("⮒");
        TranslationUnitResult translationUnitResult = LanguageTranslation.ResolveTranslation(options.Translations);
        // Only a Match result yields a unit; every other result leaves the label showing source
        // text.
        FSharpValueOption<ContextualizedXliffTranslationUnit> translationUnitOpt = translationUnitResult switch
        {
            TranslationUnitResult.Match tu => FSharpValueOption<ContextualizedXliffTranslationUnit>.NewValueSome(tu.Item),
            _ => FSharpValueOption<ContextualizedXliffTranslationUnit>.ValueNone
        };
        string textToShow = sourceText;
        bool isTranslated = false;
        // A matched unit's target is shown only while translating. The target option is read
        // through Value without a check, so a Match is taken to carry a target.
        if (options.IsTranslating)
        {
            if (translationUnitOpt.IsSome)
            {
                XliffTarget translationUnit = translationUnitOpt.Value.TranslationUnit.Target.Value;
                textToShow = translationUnit.Text;
                isTranslated = true;
            }
        }
        Tuple<string, bool> outputText = new(textToShow, isTranslated);
        string newtextToShow = outputText.Item1;
        bool newisTranslated = outputText.Item2;
        // True whenever the shown text differs from the line-ending-normalized source, which
        // includes every translation that differs from it. AddMarkers uses it to warn on locked
        // labels.
        bool isSourceTextMismatch = !string.Equals(sourceText, newtextToShow);

        // The markers are added only if at least one of them would appear, which matches the
        // conditions checked inside AddMarkers.
        bool showFormatters =
            isLocked ||
            hasComment ||
            maxLength != null ||
            newisTranslated ||
            options.Translations.Length > 0;
        if (showFormatters)
        {
            AddMarkers(options, labelTextBlock, isLocked, maxLength, maxLengthOrUnlimited, comments, hasComment, newtextToShow, newisTranslated, isSourceTextMismatch, null);
        }

        // The note about a missing translation is added only when translating an unlocked label
        // without a usable match; in every other case the tooltip just describes the click
        // actions.
        if (options.IsTranslating && !newisTranslated && !isLocked)
        {
            labelTextBlock.ToolTip = "LeftClick to copy label text to clipboard.\nDouble LeftClick to open in text editor.\n\n" +
                @"Note: a translation could not be found for the label.";
        }
        else
        {
            labelTextBlock.ToolTip = @"LeftClick to copy label text to clipboard." + "\n" +
                @"Double LeftClick to open in text editor.";
        }
        // Cropped and All both render the text and differ only inside AddInlines. With Empty, no
        // text runs are added, and only markers and attributes remain.
        if (options.ShowText is LabelFormatter.ShowText.Cropped)
        {
            AddInlines(options, labelTextBlock, isLocked, maxLengthOrUnlimited, sourceText, newtextToShow, newisTranslated, null);
        }
        else if (options.ShowText is LabelFormatter.ShowText._All)
        {
            AddInlines(options, labelTextBlock, isLocked, maxLengthOrUnlimited, sourceText, newtextToShow, newisTranslated, null);
        }

        if (options.ShowAttributes)
        {
            AddAttributes(options, labelTextBlock, fsLock, maxLength, comments, null);
        }

        return labelTextBlock;
    }

    /// <summary>
    /// Single-case union wrapping an unsigned number. Equality, hashing and ordering all go by that
    /// number alone, and Tag is always 0.
    /// </summary>
    public sealed class TextPlaceholder : IEquatable<TextPlaceholder>, IStructuralEquatable, IComparable<TextPlaceholder>, IComparable, IStructuralComparable
    {
        internal readonly uint item;

        internal TextPlaceholder(uint item)
        {
            this.item = item;
        }

        public static TextPlaceholder NewPlaceholder(uint item) => new(item);

        public uint Item => item;

        public int Tag => 0;

        /// <summary>
        /// A null argument sorts before this instance. The object overloads cast first, so passing
        /// another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(TextPlaceholder? obj) => obj is null ? 1 : item.CompareTo(obj.item);

        public int CompareTo(object? obj) => CompareTo((TextPlaceholder?)obj);

        public int CompareTo(object? obj, IComparer comp) => CompareTo((TextPlaceholder?)obj);

        /// <summary>
        /// Hash is a fixed constant plus the wrapped value, computed unchecked so large values wrap
        /// instead of throwing. The comparer argument is not consulted.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => unchecked(-1640531527 + (int)item);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object? obj, IEqualityComparer comp) => obj is TextPlaceholder other && item == other.item;

        public bool Equals(TextPlaceholder? obj) => obj is not null && item == obj.item;

        public override bool Equals(object? obj) => obj is TextPlaceholder other && Equals(other);
    }

    /// <summary>
    /// Union with six payload-free cases, identified by _tag from 0 to 5. The static properties
    /// return shared instances, while equality and ordering compare tags, so any instance with the
    /// same tag is equal.
    /// </summary>
    public sealed class TextVariableSuffix : IEquatable<TextVariableSuffix>, IStructuralEquatable, IComparable<TextVariableSuffix>, IComparable, IStructuralComparable
    {
        internal readonly int _tag;

        internal static readonly TextVariableSuffix _unique_Msg = new(0);
        internal static readonly TextVariableSuffix _unique_Tok = new(1);
        internal static readonly TextVariableSuffix _unique_Err = new(2);
        internal static readonly TextVariableSuffix _unique_Qst = new(3);
        internal static readonly TextVariableSuffix _unique_Lbl = new(4);
        internal static readonly TextVariableSuffix _unique_Txt = new(5);

        internal TextVariableSuffix(int _tag)
        {
            this._tag = _tag;
        }

        public static TextVariableSuffix Msg => _unique_Msg;
        public bool IsMsg => Tag == 0;

        public static TextVariableSuffix Tok => _unique_Tok;
        public bool IsTok => Tag == 1;

        public static TextVariableSuffix Err => _unique_Err;
        public bool IsErr => Tag == 2;

        public static TextVariableSuffix Qst => _unique_Qst;
        public bool IsQst => Tag == 3;

        public static TextVariableSuffix Lbl => _unique_Lbl;
        public bool IsLbl => Tag == 4;

        public static TextVariableSuffix Txt => _unique_Txt;
        public bool IsTxt => Tag == 5;

        public int Tag => _tag;

        /// <summary>
        /// Maps tags 1 to 5 to readable names. Tag 0, and any tag outside 1 to 5, falls to
        /// "Message".
        /// </summary>
        public string Descriptor => Tag switch
        {
            1 => "Token",
            2 => "Error",
            3 => "StrMenu/Confirm",
            4 => "Label/Caption",
            5 => "Text",
            _ => "Message",
        };

        /// <summary>
        /// Ordering subtracts tags. Tags stay small, so the subtraction cannot overflow, and the
        /// order follows case declaration: Msg &lt; Tok &lt; … &lt; Txt.
        /// </summary>
        public int CompareTo(TextVariableSuffix? obj) => obj is null ? 1 : _tag - obj._tag;

        public int CompareTo(object? obj) => CompareTo((TextVariableSuffix?)obj);

        public int CompareTo(object? obj, IComparer comp) => CompareTo((TextVariableSuffix?)obj);

        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object? obj, IEqualityComparer comp) => obj is TextVariableSuffix other && _tag == other._tag;

        public bool Equals(TextVariableSuffix? obj) => obj is not null && _tag == obj._tag;

        public override bool Equals(object? obj) => obj is TextVariableSuffix other && Equals(other);
    }

    /// <summary>
    /// Union describing how much label text to render: Empty (tag 0), Cropped with a length (tag 1)
    /// or All (tag 2). Empty and All are shared singletons, while Cropped instances are created per
    /// call of NewCropped.
    /// </summary>
    public abstract class ShowText : IEquatable<ShowText>, IStructuralEquatable, IComparable<ShowText>, IComparable, IStructuralComparable
    {
        internal static readonly ShowText _unique_Empty = new _Empty();
        internal static readonly ShowText _unique_All = new _All();

        internal ShowText()
        {
        }

        public static ShowText Empty => _unique_Empty;
        public bool IsEmpty => this is _Empty;

        public static ShowText NewCropped(int _maxLength) => new Cropped(_maxLength);
        public bool IsCropped => this is Cropped;

        public static ShowText All => _unique_All;
        public bool IsAll => this is _All;

        public int Tag => this is _All ? 2 : this is Cropped ? 1 : 0;

        /// <summary>
        /// Cases order by tag first. Two Cropped values then order by their lengths, so Cropped(5)
        /// &lt; Cropped(10) &lt; All.
        /// </summary>
        public int CompareTo(ShowText? obj)
        {
            if (obj is null) { return 1; }
            int tag = Tag;
            int otherTag = obj.Tag;
            if (tag != otherTag) { return tag - otherTag; }
            if (this is Cropped cropped)
            {
                // The cast is valid because equal tags mean obj is also Cropped.
                return cropped._maxLength.CompareTo(((Cropped)obj)._maxLength);
            }
            return 0;
        }

        public int CompareTo(object? obj) => CompareTo((ShowText?)obj);

        public int CompareTo(object? obj, IComparer comp) => CompareTo((ShowText?)obj);

        /// <summary>
        /// Cropped hashes to a constant plus its length plus 64, computed unchecked. The other
        /// cases hash to their tag, so Empty gives 0 and All gives 2.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is Cropped cropped)
            {
                return unchecked(-1640531527 + (cropped._maxLength + 64));
            }
            return Tag;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object? obj, IEqualityComparer comp) => obj is ShowText other && Equals(other);

        /// <summary>
        /// Equal cases with no payload are equal. Cropped values must also have the same length.
        /// </summary>
        public bool Equals(ShowText? obj)
        {
            if (obj is null || Tag != obj.Tag) { return false; }
            if (this is Cropped cropped)
            {
                return cropped._maxLength == ((Cropped)obj)._maxLength;
            }
            return true;
        }

        public override bool Equals(object? obj) => obj is ShowText other && Equals(other);

        internal class _Empty : ShowText
        {
            internal _Empty()
            {
            }
        }

        public class Cropped : ShowText
        {
            internal readonly int _maxLength;

            internal Cropped(int _maxLength)
            {
                this._maxLength = _maxLength;
            }

            public int maxLength => _maxLength;
        }

        internal class _All : ShowText
        {
            internal _All()
            {
            }
        }
    }

    /// <summary>
    /// Immutable bundle of everything Format and its helpers read. Attributes is null for None, and
    /// Translations holds each candidate unit with how it matched; ResolveTranslation reads it, and
    /// the tooltip, the marker color and the double-click output read it directly.
    /// </summary>
    public sealed class Options
    {
        public IAppWorkspace Workspace { get; }
        public TranslationId TranslationId { get; }
        public string SourceText { get; }
        public FSharpOption<LabelAttributes>? Attributes { get; }
        public bool IsTranslating { get; }
        public ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>> Translations { get; }
        public LanguageTag SourceLanguage { get; }
        public FSharpValueOption<LanguageTag> TargetLanguage { get; }
        public CodeStyle CodeStyle { get; }
        public LabelFormatter.ShowText ShowText { get; }
        public bool ShowAttributes { get; }

        public Options(IAppWorkspace workspace, TranslationId translationId, string sourceText, FSharpOption<LabelAttributes>? attributes, bool isTranslating, ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>> translations, LanguageTag sourceLanguage, FSharpValueOption<LanguageTag> targetLanguage, CodeStyle codeStyle, LabelFormatter.ShowText showText, bool showAttributes)
        {
            Workspace = workspace;
            TranslationId = translationId;
            SourceText = sourceText;
            Attributes = attributes;
            IsTranslating = isTranslating;
            Translations = translations;
            SourceLanguage = sourceLanguage;
            TargetLanguage = targetLanguage;
            CodeStyle = codeStyle;
            ShowText = showText;
            ShowAttributes = showAttributes;
        }
    }

    internal sealed partial class MaxLengthTooltip : FSharpFunc<Unit, object>
    {
        public Options options;
        public FSharpOption<int>? maxLength;
        public int maxLengthOrUnlimited;
        public string textToShow;
        public bool isTranslated;

        internal MaxLengthTooltip(Options options, FSharpOption<int>? maxLength, int maxLengthOrUnlimited, string textToShow, bool isTranslated)
        {
            this.options = options;
            this.maxLength = maxLength;
            this.maxLengthOrUnlimited = maxLengthOrUnlimited;
            this.textToShow = textToShow;
            this.isTranslated = isTranslated;
        }

        /// <summary>
        /// Tells the limit and the length of the shown text (translation or source text); the
        /// length turns red when it passes the limit.
        /// </summary>
        public override object Invoke(Unit unitVar)
        {
            TextBlock tooltip = new();
            // The limit is printed as stored, so it is the attribute value whenever this tooltip
            // exists, because the length marker is only added when a maximum length is set.
            tooltip.Inlines.Add(new Run($"Maximum length: {maxLengthOrUnlimited}. "));
            Run lengthRun = new($"Length of the {(isTranslated ? "translation" : "source text")}: {textToShow.Length}");
            if (textToShow.Length > maxLengthOrUnlimited)
            {
                lengthRun.Foreground = Brushes.Red;
            }
            tooltip.Inlines.Add(lengthRun);
            return tooltip;
        }
    }

    internal sealed partial class TranslationsTooltip : FSharpFunc<Unit, object>
    {
        public Options options;

        internal TranslationsTooltip(Options options)
        {
            this.options = options;
        }

        /// <summary>
        /// One grid row per candidate translation unit: how it matched, then module, file,
        /// source text and target text.
        /// </summary>
        public override object Invoke(Unit unitVar)
        {
            Grid tooltip = new();
            // Five auto-sized columns: match description, module, file name, source text and
            // target text.
            for (int column = 0; column < 5; column++)
            {
                tooltip.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            }
            // A shared reference cell so that AddGridContextItem writes into the same row; it is
            // advanced only after both calls for a candidate are done.
            FSharpRef<int> row = new(0);
            // Passed to Title together with each match, so the description can depend on whether
            // this is the only candidate.
            bool hasSingleMatch = options.Translations.Length == 1;
            foreach (Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit> translation in options.Translations.Span)
            {
                tooltip.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                TranslationUnitMatch match = translation.Item1;
                TextBlock matchCell = new();
                matchCell.Inlines.Add(new Run(match.Title(false, hasSingleMatch)));
                // Candidates whose match is not a real match are shown in red.
                if (!match.IsMatch)
                {
                    matchCell.Foreground = Brushes.Red;
                }
                AddGridCell(tooltip, matchCell, row.Value, 0);
                AddGridContextItem(tooltip, row, translation.Item2, match.IsSourceTextMismatch);
                row.Value = row.Value + 1;
            }
            return tooltip;
        }
    }
}
