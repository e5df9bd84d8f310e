/*
 * Immutable value naming a style key for Length characters at Line and Column.
 */
namespace IxdaRio.Mvvm;

public sealed record SnippetStyleSpan(int Line, int Column, int Length, string StyleKey);
