/*
 * Gathers the core notification systems into one feature, all built from the same Contexts: setup,
 * asking for notifications, scheduling quest, daily-offer and free-coin notifications, then state
 * handling and registration.
 */
using Entitas;

namespace Zalvevex.Notifications {
  public class NotificationCoreSystem : InjectableFeature {
    public NotificationCoreSystem(Contexts contexts) {
      Add(new InitNotificationSystem(contexts));
      Add(new AskForNotificationsSystem(contexts));
      Add(new ScheduleNewQuestNotificationSystem(contexts));
      Add(new ScheduleDailyOfferNotificationSystem(contexts));
      Add(new ScheduleFreeCoinsNotificationSystem(contexts));
      Add(new NotificationStateSystem(contexts));
      Add(new NotificationStateListenerSystem(contexts));
      Add(new RegisterForNotificationSystem(contexts));
    }
  }
}
