/*
 * Gives a view model one shared property through which its notification collection can be reached.
 */
namespace IxdaRio.Mvvm.ViewModels.Notification;

public interface INotifiableViewModel
{
    NotificationCollectionViewModel Notifications { get; }
}
