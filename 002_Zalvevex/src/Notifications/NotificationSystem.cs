/*
 * Combines the core and UI notification features into one, adding the core feature first.
 */
using Entitas;

namespace Zalvevex.Notifications {
  public class NotificationSystem : InjectableFeature {
    public NotificationSystem(Contexts contexts) {
      Add(new NotificationCoreSystem(contexts));
      Add(new NotificationUiSystem(contexts));
    }
  }
}
