using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Collections.Generic;
using System.Windows;

using Vallavan.Syntax;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Holds a brush and weight for each part of rendered type code; being serializable, every
    /// brush, weight and font family must be serializable along with it.
    /// </summary>
    [Serializable]
    public sealed class TypeCodeStyle
    {
        internal System.Windows.Media.SolidColorBrush bracketForeground;
        internal System.Windows.FontWeight bracketFontWeight;
        internal System.Windows.Media.SolidColorBrush commaForeground;
        internal System.Windows.FontWeight commaFontWeight;
        internal System.Windows.Media.SolidColorBrush typeNameForeground;
        internal System.Windows.FontWeight typeNameFontWeight;
        internal System.Windows.Media.SolidColorBrush objectNameQuoteForeground;
        internal System.Windows.FontWeight objectNameQuoteFontWeight;
        internal System.Windows.Media.SolidColorBrush labelQuoteForeground;
        internal System.Windows.FontWeight labelQuoteFontWeight;
        internal System.Windows.Media.SolidColorBrush modulePropertyForeground;
        internal System.Windows.FontWeight modulePropertyFontWeight;
        /// <summary>
        /// Only module properties carry their own font family; every other part keeps the
        /// surrounding font.
        /// </summary>
        internal System.Windows.Media.FontFamily modulePropertyFontFamily;
        internal System.Windows.Media.SolidColorBrush objectIdForeground;
        internal System.Windows.FontWeight objectIdFontWeight;
        internal System.Windows.Media.SolidColorBrush attributeForeground;
        internal System.Windows.FontWeight attributeFontWeight;
        internal System.Windows.Media.SolidColorBrush untranslatedTextLiteralForeground;
        internal System.Windows.FontWeight untranslatedTextLiteralFontWeight;
        /// <summary>
        /// Translated and untranslated text literals each take a font style, so the two can be told
        /// apart even when their colours match.
        /// </summary>
        internal System.Windows.FontStyle untranslatedTextLiteralFontStyle;
        internal System.Windows.Media.SolidColorBrush translatedTextLiteralForeground;
        internal System.Windows.FontWeight translatedTextLiteralFontWeight;
        internal System.Windows.FontStyle translatedTextLiteralFontStyle;
    }

    /// <summary>
    /// A type to choose whether to filter explorer records for only those that will be visible the workspace tree structure.
    /// </summary>
    [Serializable]
    public enum TemporaryRecordFilterEnum : byte
    {
        /// <summary>
        /// The byte-sized underlying values are 0 and 1; a stored value outside these has no named
        /// member.
        /// </summary>
        All = 0x0,
        ZoomInOnPhysical = 0x1
    }

    /// <summary>
    /// The numbers are explicit, so keep them stable wherever a stored value is read back.
    /// </summary>
    [Serializable]
    public enum SearchScopeEnum
    {
        /// <summary>
        /// Scopes run from widest to narrowest.
        /// </summary>
        AllObjects = 0,
        CurrentObjectFilter = 1,
        CurrentObject = 2
    }

    /// <summary>
    /// The choices of views that can be displayed in the "upper left panel" of the prism window.
    /// Possible states are General, when there is a workspace but the view is neither Discovery nor CodeGraph; Discovery, when the Discovery view is displayed; and CodeGraph, when the code graph is displayed.
    /// </summary>
    [Serializable]
    public enum SolutionViewChoice
    {
        /// <summary>
        /// General applies only while a workspace is open.
        /// </summary>
        General = 0,
        Discovery = 1,
        CodeGraph = 2
    }

    /// <summary>
    /// Each node lists its own children, so a port forms a tree that is walked through SubNodes.
    /// </summary>
    [Serializable]
    public abstract class XmlPortNodeViewModel : DeclarationLinkableViewModel
    {
        /// <summary>
        /// Should be empty rather than null for a leaf, so walkers can enumerate without checking.
        /// </summary>
        public abstract IEnumerable<XmlPortNodeViewModel> SubNodes { get; }
    }

    [Serializable]
    public class TranslationTreeNodeViewModel : TreeNodeViewModel
    {
    }

    [Serializable]
    public abstract class ViewChangeViewModel : DeclarationLinkableViewModel
    {
    }
}
