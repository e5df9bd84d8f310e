/*
 * Pairs a FeedbackKind with four strings: title, glyph, label and placeholder.
 */
using Vallavan.Services.Feedback;

namespace IxdaRio.Mvvm.ViewModels.Windows;

public sealed record FeedbackKindOption(FeedbackKind Kind, string Title, string Glyph, string Label, string Placeholder);
