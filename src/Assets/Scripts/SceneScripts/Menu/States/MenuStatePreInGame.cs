/*
 * Menu state before play: Start shows the pre-game panel with the level number and starts a
 * coroutine on the handler's Async object; the coroutine waits ShowTime seconds, then switches the
 * menu to InGame. Stop hides the panel.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace PushSquares
{
    public class MenuStatePreInGame : MenuState
    {
        private readonly Settings settings;
        private readonly SceneObjSettings scSettings;

        public MenuStatePreInGame(MenuHandler menuHandler, Settings settings, SceneObjSettings scSettings) : base(
            menuHandler)
        {
            this.settings = settings;
            this.scSettings = scSettings;
        }

        public override void Start()
        {
            menuHandler.ScSettings.PanelPreInGame.SetActive(true);
            // Level 3 shows "LEVEL 3".
            scSettings.TxtLevelNumber.text = "LEVEL " + menuHandler.CurrentLevel;

            // StartCoroutine belongs to MonoBehaviour, which this class is not, so a host object
            // runs the coroutine.
            menuHandler.Async.StartCoroutine(WaitAndPlay(settings.ShowTime));
        }

        public override void Stop()
        {
            menuHandler.ScSettings.PanelPreInGame.SetActive(false);
        }

        /// <summary>
        /// The switch comes only after the wait, so the panel stays up for ShowTime seconds;
        /// WaitForSeconds counts scaled game time.
        /// </summary>
        private IEnumerator WaitAndPlay(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            menuHandler.ChangeState(MenuStates.InGame);
        }

        [Serializable]
        public class SceneObjSettings
        {
            [Tooltip("Text, which shows the level number before the game"), SerializeField]
            private Text txtLevelNumber;

            public Text TxtLevelNumber => txtLevelNumber;
        }

        [Serializable]
        public class Settings
        {
            [Tooltip("How long the level number is shown before the game"), SerializeField]
            private float showTime;

            public float ShowTime => showTime;
        }

        public class Factory : Factory<MenuStatePreInGame>
        {
        }
    }
}
