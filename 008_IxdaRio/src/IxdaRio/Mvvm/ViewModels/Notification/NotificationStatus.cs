/*
 * Levels a notification can carry; declared order gives Success the value 0 and Error the value 4.
 */
namespace IxdaRio.Mvvm.ViewModels.Notification;

public enum NotificationStatus
{
    Success,
    Tip,
    Information,
    Warning,
    Error,
}
