using System;
using System.Collections.Generic;
using Shared.Enums;

namespace Shared.Interfaces
{
    /// <summary>
    /// A reminder as NotificationAppService and the lists see it. NotificationBase implements it for
    /// the reminder classes and NotificationDetailsModel for the rows of the lists. All members are
    /// get-only because NotificationBase declares most of them that way.
    /// </summary>
    public interface INotification
    {
        int Id { get; }
        string NameId { get; }
        NotificationTypeEnum NotificationType { get; }
        NotificationOwnerEnum NotificationOwner { get; }
        string Name { get; }
        bool DaysBeforeIsCalculated { get; }
        int DaysBefore { get; }
        string MessageTitle { get; }
        string MessageDescription { get; }
        string NotificationDetailsText { get; }
        string NotificationDetailsHtml { get; }
        string NotificationDetailsLastUpdated { get; }
        bool ShowOnNotificationList { get; }

        bool IsImportantDate { get; }
        int ImportantDateDaysOut { get; }
        string BookingDateTitle { get; }
        bool IsPlanningResource { get; }
        string PlanningResourceTitle { get; }
        string PlanningResourceSubTitle { get; }
        int PlanningResourceOrderId { get; }
        string PlanningResourceUrl { get; }

        DateTime? NotificationRemindMeLater { get; }
        bool Delivered { get; }
        DateTime DeliveredDate { get; }
        string DateDueOnString { get; }

        IList<INotification> GetNotificationList();
        bool IsItTimeToNotify(int notifyDaysOut);
    }
}
