namespace IxdaRio.Mvvm.Notification;

/// <summary>
/// Represents the visual status of a notification.
/// </summary>
public enum NotificationStatus
{
    /// <summary>
    /// Ordered from least to most severe.
    /// </summary>
    Success,
    Tip,
    Information,
    Warning,
    Error
}
