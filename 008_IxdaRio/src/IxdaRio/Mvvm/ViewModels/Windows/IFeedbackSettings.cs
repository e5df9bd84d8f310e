namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>The preferences the feedback window remembers across invocations.</summary>
public interface IFeedbackSettings
{
    /// <summary>The address replies should go to.</summary>
    string FeedbackReplyEmail { get; set; }

    /// <summary>Whether to remember the reply address.</summary>
    bool RememberFeedbackReplyEmail { get; set; }

    /// <summary>Persist the settings.</summary>
    void SaveFeedbackSettings();
}
