/*
 * A MonoBehaviour with no members, so it adds no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using Zalvevex;
using Zalvevex.Common.GUI;
using Zenject;
using Zalvevex.Common;

namespace Zalvevex
{
    public class MainMenuRemoteButton : MonoBehaviour
    {
    }
}
