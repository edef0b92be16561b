using UnityEngine;
using UnityEngine.UI;
using Zalvevex;
using Zalvevex.Buildings;
using Zalvevex.Common.Configs;
using Zalvevex.Common.GUI;
using Zenject;
using Zalvevex.Common;

namespace Zalvevex
{
    public class MainMenuRemoteButton : MonoBehaviour
    {
    }
}
