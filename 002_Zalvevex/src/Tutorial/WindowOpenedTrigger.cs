/*
 * Tutorial trigger asset that fires its milestones when a window whose GameObject name equals
 * menuName opens. Init registers it as a window-initialized listener, and each matching window
 * gets TriggerMilestones added to its Opened handlers.
 */
using System;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex.Tutorial
{
    [CreateAssetMenu(menuName = "Tutorial/Window Opened Trigger")]
    public class WindowOpenedTrigger : MilestoneTrigger, IWindowInitializedListener
    {
        public string menuName;

        public override void Init(Contexts contexts, Action milestoneCallback)
        {
            base.Init(contexts, milestoneCallback);
            contexts.core.CreateEntity().AddWindowInitializedListener(this);
        }

        public void OnWindowInitialized(Common.GUI.Window window)
        {
            if (window.gameObject.name == menuName)
            {
                window.Opened.Add(TriggerMilestones);
            }
        }
    }
}
