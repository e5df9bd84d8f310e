/*
 * One display row for an installed license. ToolTip joins the user, company and status tooltip on
 * separate lines and drops any blank parts.
 */
using System;
using System.Linq;
using System.Windows.Media;

namespace IxdaRio.Mvvm.ViewModels.Windows;

public sealed record InstalledLicenseLine(
    string Title,
    string LicensedToUser,
    string LicensedToCompany,
    string Status,
    string StatusTooltip,
    string StatusGlyph,
    bool StatusGlyphIsFilled,
    Brush StatusBrush)
{
    public string ToolTip => string.Join(Environment.NewLine, new[] { LicensedToUser, LicensedToCompany, StatusTooltip }
            .Where(s => !string.IsNullOrWhiteSpace(s)));
}
