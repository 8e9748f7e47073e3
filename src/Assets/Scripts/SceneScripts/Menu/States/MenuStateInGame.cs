/*
 * Runs the in-game HUD. Start shows the game panels, writes the level label, resets button alphas,
 * shows the rewarded-video button only when Unity ads are enabled and ready, and subscribes its
 * handlers; Stop hides the same UI and removes every subscription. Button presses become Zenject
 * signal triggers for restart, transparency, step back and the ad reward. The alpha of the
 * transparency and step-back images doubles as their state: the first marks whether transparency
 * mode is on, the second whether a step back is possible.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace PushSquares
{
    public class MenuStateInGame : MenuState
    {
        private readonly Settings settings;
        private readonly SceneObjSettings scSettings;

        [Inject] private RestartSignal.Trigger triggerRestart;
        [Inject] private SquaresTransparentSignal.Trigger triggerSquareTrn;
        [Inject] private ReturnStepSignal.Trigger triggerReturnStep;
        [Inject] private FinishedRewardedAd.Trigger triggerFinishedRewAd;

        [Inject] private StepManager stepManager;
        [Inject] private MakeStepSignal signalMakeStep;

        public MenuStateInGame(MenuHandler menuHandler, Settings settings, SceneObjSettings scSettings) : base(
            menuHandler)
        {
            this.settings = settings;
            this.scSettings = scSettings;
        }

        public override void Start()
        {
            // Cleared on every entry; only ResponceVideoFinished sets it back to true.
            settings.IsAdsWatched = false;
            
            menuHandler.ScSettings.PanelInGame.SetActive(true);
            menuHandler.ScSettings.PanelLine.SetActive(true);
            menuHandler.ScSettings.UIBackGround.SetActive(false);

            scSettings.TxtLevel.gameObject.SetActive(true);
            scSettings.TxtLevel.ColorSetAlpha(1f);
            scSettings.TxtLevel.text = "LEVEL " + menuHandler.CurrentLevel;

            scSettings.ImgTrnMaker.ColorSetAlpha(1f);
            scSettings.ImgStepBack.ColorSetAlpha(settings.AlphaBtnStepBack);

            if (menuHandler.AdsDataObj.isUnityEnabled && AdsCtrl.GetInstance().IsUnityAdsReady())
            {
                scSettings.BtnRewVideo.SetActive(true);
            }
            else
            {
                scSettings.BtnRewVideo.SetActive(false);
            }

            // MenuEvents and AdsCtrl events are reached through the type and outlive this
            // instance, and ChangeState creates a new state each time, so Stop must remove each
            // handler or older instances would keep responding.
            signalMakeStep.Event += ResponceSignalMakeStep;

            MenuEvents.OnBtnRestart += ResponseBtnRestart;
            MenuEvents.OnBtnTransparentMaker += ResponseBtnTrnMaker;
            MenuEvents.OnBtnStepBack += ResponceBtnStepBack;
            // Removing menuHandler.ResponseBtnHome in Stop works because delegates for the same
            // method and target compare equal.
            MenuEvents.OnBtnHome += menuHandler.ResponseBtnHome;
            MenuEvents.OnBtnRewVideo += ResponceBtnRewVideo;
            AdsCtrl.OnRewVideoFinished += ResponceVideoFinished;
        }

        public override void Stop()
        {
            menuHandler.ScSettings.PanelInGame.SetActive(false);
            menuHandler.ScSettings.PanelLine.SetActive(false);
            menuHandler.ScSettings.UIBackGround.SetActive(false);

            scSettings.BtnRewVideo.SetActive(false);
            scSettings.TxtLevel.gameObject.SetActive(false);

            signalMakeStep.Event -= ResponceSignalMakeStep;

            MenuEvents.OnBtnRestart -= ResponseBtnRestart;
            MenuEvents.OnBtnTransparentMaker -= ResponseBtnTrnMaker;
            MenuEvents.OnBtnStepBack -= ResponceBtnStepBack;
            MenuEvents.OnBtnHome -= menuHandler.ResponseBtnHome;
            MenuEvents.OnBtnRewVideo -= ResponceBtnRewVideo;
            AdsCtrl.OnRewVideoFinished -= ResponceVideoFinished;
        }

        public override void Update()
        {
        }

        /// <summary>
        /// Restart also switches transparency off so the image alpha and the squares agree, and
        /// flashes the level text: it fades to alpha 0 over RestartFlashTime and, after the same
        /// wait, fades back to 1, so with 0.3 the flash lasts 0.6 seconds.
        /// </summary>
        private void ResponseBtnRestart()
        {
            menuHandler.PlayMenuClick();
            triggerRestart.Fire();
            triggerSquareTrn.Fire(false);

            scSettings.ImgTrnMaker.ColorSetAlpha(1f);
            scSettings.ImgStepBack.ColorSetAlpha(settings.AlphaBtnStepBack);
            // Coroutines run through menuHandler.Async because this state is a plain class without
            // StartCoroutine of its own.
            menuHandler.Async.StartCoroutine(Tools.ChangeColor(scSettings.TxtLevel,
                scSettings.TxtLevel.color.RetungWithAlpha(0f), settings.RestartFlashTime));
            menuHandler.Async.StartCoroutine(WaitAndFadeBack(settings.RestartFlashTime));
        }

        private void ResponseBtnTrnMaker()
        {
            menuHandler.PlayMenuClick();
            // Exact comparison works because this alpha is only set to 1 or to AlphaBtnTrn, whose
            // inspector Range stops at 0.9.
            if (scSettings.ImgTrnMaker.color.a == 1f)
            {
                triggerSquareTrn.Fire(true);
                scSettings.ImgTrnMaker.ColorSetAlpha(settings.AlphaBtnTrn);
            }
            else
            {
                triggerSquareTrn.Fire(false);
                scSettings.ImgTrnMaker.ColorSetAlpha(1f);
            }
        }

        private void ResponceBtnStepBack()
        {
            menuHandler.PlayMenuClick();

            // A step back is requested only when StepManager allows one, but the button alpha is
            // refreshed either way.
            if (stepManager.CanStepBack)
            {
                triggerReturnStep.Fire();
            }

            TransparencyBtnStepBack();
        }

        /// <summary>
        /// Runs after each step, so the step-back image brightens once a step exists to undo.
        /// </summary>
        private void ResponceSignalMakeStep()
        {
            TransparencyBtnStepBack();
        }

        private void ResponceBtnRewVideo()
        {
            AdsCtrl.GetInstance().RewardedVideo();
        }

        /// <summary>
        /// Sets the flag before firing the reward signal, so listeners already see IsAdsWatched as
        /// true.
        /// </summary>
        private void ResponceVideoFinished()
        {
            settings.IsAdsWatched = true;
            triggerFinishedRewAd.Fire();
        }

        private IEnumerator WaitAndFadeBack(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            menuHandler.Async.StartCoroutine(Tools.ChangeColor(scSettings.TxtLevel,
                scSettings.TxtLevel.color.RetungWithAlpha(1f), settings.RestartFlashTime));
        }

        /// <summary>
        /// Full alpha means a step back is available; otherwise the dimmer AlphaBtnStepBack is
        /// used.
        /// </summary>
        private void TransparencyBtnStepBack()
        {
            scSettings.ImgStepBack.ColorSetAlpha(stepManager.CanStepBack ? 1f : settings.AlphaBtnStepBack);
        }

        [Serializable]
        public class SceneObjSettings
        {
            [Tooltip("Image of button BtnTransparentMaker"), SerializeField]
            private Image imgTrnMaker;

            [Space(5), Tooltip("Text, which shows the level number"), SerializeField]
            private Text txtLevel;

            [Tooltip("Image of button BtnStepBack"), SerializeField]
            private Image imgStepBack;

            [Tooltip("Button gameobject 'BtnRewardedVideo'")] [SerializeField]
            private GameObject btnRewVideo;

            public Image ImgStepBack => imgStepBack;
            public Image ImgTrnMaker => imgTrnMaker;
            public Text TxtLevel => txtLevel;
            public GameObject BtnRewVideo => btnRewVideo;
        }

        [Serializable]
        public class Settings
        {
            [Tooltip("Alpha channel of BtnTransparentMaker button's image, when transparency mode is on"),
             SerializeField,
             Range(0f, 0.9f)]
            private float alphaBtnTrn;

            [Tooltip("Alpha channel of BtnStepBack button's image, when isn't any stepbacks"),
             SerializeField,
             Range(0f, 1f)]
            private float alphaBtnStepBack;

            [Tooltip("Duration of RestartFlash effect"), Space(5), SerializeField]
            private float restartFlashTime;

            public float AlphaBtnTrn => alphaBtnTrn;
            public float AlphaBtnStepBack => alphaBtnStepBack;
            public float RestartFlashTime => restartFlashTime;
            /// <summary>
            /// Runtime flag; Unity does not serialize auto-properties, so it never comes from the
            /// inspector.
            /// </summary>
            public bool IsAdsWatched { get; set; }
        }

        /// <summary>
        /// Zenject factory that builds instances with their [Inject] fields filled;
        /// MenuStateFactory calls it.
        /// </summary>
        public class Factory : Factory<MenuStateInGame>
        {
        }
    }
}
