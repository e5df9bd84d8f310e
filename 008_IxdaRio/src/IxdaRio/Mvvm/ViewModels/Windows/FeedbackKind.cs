namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>What the user is writing about.</summary>
public enum FeedbackKind
{
    /// <summary>
    /// Problem is the default (zero) kind for new feedback.
    /// </summary>
    Problem,

    Idea,

    Question,

    Praise,
}
