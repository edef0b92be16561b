/*
 * Unique Ui component holding one GameObject; the Event attribute makes Entitas generate listener
 * support for its changes.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Purchases.UI
{
    [Ui, Event(false)]
    [Unique]
    public class ShopTargetPanelComponent : Entitas.IComponent
    {
        public GameObject go;
    }
}
