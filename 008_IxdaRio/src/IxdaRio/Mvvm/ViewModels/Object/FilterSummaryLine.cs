/*
 * An immutable label and value pair forming one summary line.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Object;

public sealed record FilterSummaryLine(string Label, string Value);
