using Zalvevex.Inventory;
using UnityEngine;
using Zenject;

namespace Zalvevex.Gacha
{
    /// <summary>
    /// What a gacha shop item grants: one draw, requested from the gacha systems.
    /// </summary>
    [CreateAssetMenu(menuName = "Gacha/Gacha Item")]
    public class GachaItem : Item
    {
        [Inject] private readonly Contexts _contexts;

        public override void Receive()
        {
            _contexts.requests.CreateEntity().isGachaDrawRequested = true;
        }
    }
}
