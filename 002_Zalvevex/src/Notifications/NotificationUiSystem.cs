/*
 * Wraps the single system that registers the notification question into a UI feature.
 */
using Entitas;

namespace Zalvevex.Notifications {
  public class NotificationUiSystem : InjectableFeature {
    public NotificationUiSystem(Contexts contexts) {
      Add(new RegisterForNotificationQuestionSystem(contexts));
    }
  }
}
