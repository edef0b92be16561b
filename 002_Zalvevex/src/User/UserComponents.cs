/*
 * A Meta context component storing the user's id as a string.
 */
using Entitas;

namespace Zalvevex.User
{
    [Meta]
    public class UserIdComponent : IComponent
    {
        public string value;
    }
}
