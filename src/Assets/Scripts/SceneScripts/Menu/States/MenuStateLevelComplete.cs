/*
 * Menu state after a level ends. Start shows the level-complete panel, fills its text with the
 * level number, and shows the next-level button unless this is the last level. It also subscribes
 * to the next-level and select-level buttons. Stop unsubscribes and hides the panel unless the
 * rate state is current. Next level plays the click and fires the next-level signal. Text settings
 * come through the constructor; the in-game settings, the trigger and the level manager come by
 * field injection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace PushSquares
{
    public class MenuStateLevelComplete : MenuState
    {
        private readonly Settings settings;
        private readonly SceneObjSettings scSettings;

        /// <summary>
        /// Zenject fills these fields after the constructor runs, so the constructor cannot read
        /// them.
        /// </summary>
        [Inject] private MenuStateInGame.Settings inGameSettings;
        [Inject] private NextLevelSignal.Trigger triggerNextLevel;
        [Inject] private LevelManager levelManager;

        public MenuStateLevelComplete(MenuHandler menuHandler, Settings settings, SceneObjSettings scSettings) : base(
            menuHandler)
        {
            this.settings = settings;
            this.scSettings = scSettings;
        }

        public override void Start()
        {
            menuHandler.ScSettings.PanelLevelComplete.SetActive(true);
            // IsAdsWatched picks the skipped text; {0} becomes the level number, e.g. 5.
            scSettings.TxtLevelComplete.text = string.Format(
                inGameSettings.IsAdsWatched ? settings.TextSkipped : settings.TextPassed, menuHandler.CurrentLevel);
            // With 30 level files, level 29 shows the button and level 30 hides it.
            scSettings.BtnNextLevel.SetActive(menuHandler.CurrentLevel < levelManager.LevelsQty);

            MenuEvents.OnBtnNextLevel += ResponseBtnNextLevel;
            MenuEvents.OnBtnSelectLevel += menuHandler.ResponseBtnHome;
        }

        public override void Stop()
        {
            // *the rate dialog is shown over this panel
            if (menuHandler.CurrState != MenuStates.Rate)
            {
                menuHandler.ScSettings.PanelLevelComplete.SetActive(false);
            }

            // Removing the same delegates keeps a later Start from adding second handlers.
            MenuEvents.OnBtnNextLevel -= ResponseBtnNextLevel;
            MenuEvents.OnBtnSelectLevel -= menuHandler.ResponseBtnHome;
        }

        private void ResponseBtnNextLevel()
        {
            menuHandler.PlayMenuClick();
            triggerNextLevel.Fire();
        }

        [Serializable]
        public class SceneObjSettings
        {
            [Tooltip("Text, which tells a passed level from a skipped one"), SerializeField]
            private Text txtLevelComplete;

            [Tooltip("Button gameobject 'BtnNextLevel'"), SerializeField]
            private GameObject btnNextLevel;

            public Text TxtLevelComplete => txtLevelComplete;
            public GameObject BtnNextLevel => btnNextLevel;
        }

        [Serializable]
        public class Settings
        {
            [Tooltip("Text of a passed level, {0} is its number"), SerializeField]
            private string textPassed;

            [Tooltip("Text of a level skipped by the rewarded video, {0} is its number"), SerializeField]
            private string textSkipped;

            public string TextPassed => textPassed;
            public string TextSkipped => textSkipped;
        }

        public class Factory : Factory<MenuStateLevelComplete>
        {
        }
    }
}
