/*
 * Runs the game-over sequence. Opening the window shows the first panel in panelsFlow whose
 * CanBeShown is true, and each panel's close moves on to the next showable one. After the last
 * panel, the run end is recorded for analytics, the game switches to onExitDestinationState and
 * the per-run flags are cleared. Panels receive this object in Start, so they can report closes
 * and read or set HasWatchedAd and HasShownCompletedQuests.
 */
using System;
using System.Collections.Generic;
using Zalvevex.Analytics.TreasureData;
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;
using Window = Zalvevex.Common.GUI.Window;

namespace Zalvevex.GameOverWindow
{
    [RequireComponent(typeof(Window))]
    public class GameOverWindowBehaviour : MonoBehaviour
    {
        public List<GameOverPanelBehaviour> panelsFlow;
        public GameState onExitDestinationState;

        private global::Zalvevex.Common.GUI.Window _window;
        private bool _hasWatchedAd;
        private bool _hasShownCompletedQuests;

        public bool HasWatchedAd
        {
            get => _hasWatchedAd;
            set => _hasWatchedAd = value;
        }

        public bool HasShownCompletedQuests
        {
            get => _hasShownCompletedQuests;
            set => _hasShownCompletedQuests = value;
        }

        [Inject]
        private readonly GameStateService _gameStateService;
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly TDService _tdService;

        private void Awake()
        {
            _window = GetComponent<global::Zalvevex.Common.GUI.Window>();
            _window.Opened.Add(OnWindowOpened);
            _window.Closed.Add(OnWindowClosed);
        }

        private void Start()
        {
            InjectSelfToPanels();
        }

        /// <summary>
        /// A panel that is not in the list gives IndexOf -1, so the flow restarts at index 0.
        /// </summary>
        public void OnPanelClose(GameOverPanelBehaviour panel)
        {
            var panelIndex = panelsFlow.IndexOf(panel);
            TryToShowNextPanel(panelIndex + 1);
        }

        /// <summary>
        /// Panels that decline are skipped by recursing to the next index. For example, with three
        /// panels where panel 1 declines, closing panel 0 shows panel 2, and closing panel 2
        /// reaches index 3 and ends the flow. An empty list ends the flow as soon as the window
        /// opens.
        /// </summary>
        private void TryToShowNextPanel(int nextPanelIndex)
        {
            if (nextPanelIndex < panelsFlow.Count)
            {
                var nextPanel = panelsFlow[nextPanelIndex];
                
                if (nextPanel.CanBeShown())
                {
                    ShowPanel(nextPanel);
                }
                else
                {
                    TryToShowNextPanel(nextPanelIndex + 1);
                }
            }
            else
            {
                _tdService.CreateRunEnd();
                ChangeState();
            }
        }

        private void ChangeState()
        {
            _gameStateService.SetState(onExitDestinationState);
            // Cleared after the state change, so the next game over starts with both flags false.
            _hasWatchedAd = false;
            _hasShownCompletedQuests = false;
        }

        private void ShowPanel(GameOverPanelBehaviour panel)
        {
            panel.Show();
        }

        private void InjectSelfToPanels()
        {
            foreach (var panel in panelsFlow)
            {
                panel.InjectGameOverWindow(this);
            }
        }

        private void OnWindowClosed()
        {
        }

        private void OnWindowOpened()
        {
            TryToShowNextPanel(0);
            // Stamps the current unbiased time as the last time quests were visible.
            _contexts.meta.ReplaceLastTimeQuestsVisibleDate(UnbiasedTime.Instance.Now());
        }
    }
}
