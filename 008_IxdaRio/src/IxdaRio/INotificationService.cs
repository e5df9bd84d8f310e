/*
 * Declares toast notifications, one with an icon defaulting to Information and one reporting an
 * exception.
 */
namespace IxdaRio;

using System;
using System.Windows;

public interface INotificationService
{
    void Toast(string caption, string message, MessageBoxImage icon = MessageBoxImage.Information);
    void ExceptionToast(string message, Exception error);
}
