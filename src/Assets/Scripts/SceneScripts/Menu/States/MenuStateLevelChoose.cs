/*
 * Runs the level-select screen. Start shows the choose, line and achievements panels with the
 * background, hides the in-game panel and level text, recolours every level button from its saved
 * status and listens for level button presses. A press parses the button's label into a level
 * number and fires the load signal; Stop hides this screen's panels and removes the listener.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace PushSquares
{
    public class MenuStateLevelChoose : MenuState
    {
        private readonly SceneObjSettings scSettings;
        private readonly Settings settings;

        [Inject] private LoadChoosenLevelSignal.Trigger triggerLoadLevel;

        public MenuStateLevelChoose(MenuHandler menuHandler, SceneObjSettings scSettings, Settings settings) : base(
            menuHandler)
        {
            this.scSettings = scSettings;
            this.settings = settings;
        }

        public override void Start()
        {
            menuHandler.ScSettings.PanelChooseLevel.SetActive(true);
            menuHandler.ScSettings.PanelLine.SetActive(true);
            menuHandler.ScSettings.PanelAchievsLeaders.SetActive(true);

            menuHandler.ScSettings.PanelInGame.SetActive(false);
            menuHandler.ScSettings.UIBackGround.SetActive(true);
            scSettings.TxtLevel.SetActive(false);

            // Recoloured on every entry, since the button list is built once but level statuses
            // can change between visits.
            foreach (BtnChooseLevel bcl in menuHandler.BtnsChooseLvl)
            {
                bcl.SetUpButton(settings.PassedLevel, settings.UnclockedLevel, settings.LockedLevel);
            }

            MenuEvents.OnBtnLevelLoad += ResponseOnLevelLoad;
        }

        public override void Update()
        {
        }

        public override void Stop()
        {
            menuHandler.ScSettings.PanelChooseLevel.SetActive(false);
            // Stop turns PanelInGame on while leaving PanelLine as it is.
            menuHandler.ScSettings.PanelInGame.SetActive(true);
            menuHandler.ScSettings.PanelAchievsLeaders.SetActive(false);
            menuHandler.ScSettings.UIBackGround.SetActive(false);
            
            MenuEvents.OnBtnLevelLoad -= ResponseOnLevelLoad;
        }

        private void ResponseOnLevelLoad(Text text)
        {
            menuHandler.PlayMenuClick();
            // The label holds the level number, as written by BtnChooseLevel.SetNumber; int.Parse
            // throws FormatException if it holds anything else.
            int number = int.Parse(text.text);
            triggerLoadLevel.Fire(number);
        }
        

        [Serializable]
        public class SceneObjSettings
        {
            [Tooltip("Text, which shows Level number"), SerializeField]
            private GameObject txtLevel;

            public GameObject TxtLevel => txtLevel;
        }

        [Serializable]
        public class Settings
        {            
            /// <summary>
            /// These three colours go to BtnChooseLevel.SetUpButton in status order: passed,
            /// unlocked, locked.
            /// </summary>
            [Tooltip("Color of button, when button's corresponding level is passed"), SerializeField]
            private Color passedLevel;

            [Tooltip("Color of button, when button's corresponding level is unlocked"), SerializeField]
            private Color unclockedLevel;

            [Tooltip("Color of button, when button's corresponding level is locked"), SerializeField]
            private Color lockedLevel;

            public Color PassedLevel => passedLevel;
            public Color UnclockedLevel => unclockedLevel;
            public Color LockedLevel => lockedLevel;
        }

        public class Factory : Factory<MenuStateLevelChoose>
        {
        }
    }
}
