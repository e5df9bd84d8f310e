/*
 * Turns a product version check result into at most one notification for each distinct site
 * notice. Announce asks ToRaise for a notice that is not yet in its shown list and records that
 * notice. It then posts the notice to the shared notification collection, with a status mapped
 * from the notice's severity. When the notice carries a link, it also attaches a hyperlink element
 * that calls the supplied browse action.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CommunityToolkit.Mvvm.Input;
using Microsoft.FSharp.Core;
using Vallavan.License;

namespace IxdaRio.Mvvm.Notification;

public sealed class SiteNoticeAnnouncer
{
    private readonly NotificationCollectionViewModel notifications;
    private readonly Action<Uri> browse;
    private readonly List<SiteNotice> shown;

    public SiteNoticeAnnouncer(NotificationCollectionViewModel notifications, Action<Uri> browse)
    {
        this.notifications = notifications;
        this.browse = browse;
        this.shown = [];
    }

    public void Announce(ProductVersionStatus status)
    {
        // A notice already in shown, as judged by Contains, yields null, so repeated checks do not
        // announce it again.
        SiteNotice? notice = ToRaise(shown, status);

        if (notice is null)
        {
            return;
        }

        shown.Add(notice);

        notifications.Notify(new NotificationViewModel
        {
            Title = notice.Title,
            Message = notice.Message,
            MessageUI = OptionModule.ToObj(notice.Link) is { } link ? LinkContent(link) : null,
            Status = StatusOf(notice.Severity)
        });
    }

    /// <summary>
    /// An unknown severity tag throws ArgumentOutOfRangeException instead of falling back to a
    /// default status.
    /// </summary>
    public static NotificationStatus StatusOf(NoticeSeverity severity) => severity.Tag switch
    {
        NoticeSeverity.Tags.Information => NotificationStatus.Information,
        NoticeSeverity.Tags.Warning => NotificationStatus.Warning,
        NoticeSeverity.Tags.Error => NotificationStatus.Error,
        _ => throw new ArgumentOutOfRangeException(nameof(severity), severity, null)
    };

    public static SiteNotice? ToRaise(IEnumerable<SiteNotice> shown, ProductVersionStatus status) => status switch
    {
        ProductVersionStatus.Checked { product: var product }
            when OptionModule.ToObj(product.Notice) is { } notice && !shown.Contains(notice) => notice,
        _ => null
    };

    private TextBlock LinkContent(NoticeLink link)
    {
        TextBlock content = new(
            new Hyperlink(new Run(link.Text))
            {
                Command = new RelayCommand(() => browse(link.Url))
            })
        {
            Margin = new Thickness(0, 8, 0, 0),
        };
        // The style is looked up by key at run time, so the text follows later changes to that
        // resource.
        content.SetResourceReference(FrameworkElement.StyleProperty, "BodyTextBlockStyle");
        return content;
    }
}
