/*
 * Drives the menu UI. After Zenject injection, Initialize hides the panels, builds the
 * level-select grid and enters the LevelChoose state. One MenuState is live at a time: ChangeState
 * stops it, asks MenuStateFactory for a fresh one and starts it, and Tick forwards each frame to
 * it. The grid is built once: the button prefab becomes level 1 and copies become the others,
 * which are laid out in lines, grouped under a holder centred near the top of the scroll content,
 * and followed by sizing the scroll view between two marker rects. States reach shared scene
 * objects, audio and coroutines through this class's properties.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace PushSquares
{
    public class MenuHandler : ITickable, IInitializable
    {
        private readonly Settings settings;
        private readonly SceneObjSettings scSettings;
        private readonly MenuStateFactory stateFactory;

        private MenuState state;
        private float gridHeight;

        /// <summary>
        /// Filled by Zenject field injection after the constructor runs, so these can be used from
        /// Initialize on but not inside the constructor.
        /// </summary>
        [Inject] private GameController gameCtrl;
        [Inject] private LevelManager levelLoader;
        [Inject] private AsyncProcessor async;
        [Inject] private AudioPlayer audioPlayer;

        public MenuHandler(Settings settings, SceneObjSettings sceneSettings, MenuStateFactory stateFactory)
        {
            this.settings = settings;
            scSettings = sceneSettings;
            this.stateFactory = stateFactory;
        }

        public AdsData AdsDataObj => gameCtrl.InitDataObj.Ads;
        public RateData RateDataObj => gameCtrl.InitDataObj.Rate;
        public MenuStates CurrState { get; private set; }
        public SceneObjSettings ScSettings => scSettings;
        public AsyncProcessor Async => async;
        public int CurrentLevel => gameCtrl.CurrentLevel;
        /// <summary>
        /// Null until Initialize runs, and left null when the grid cannot be built;
        /// MenuStateLevelChoose iterates it on every Start.
        /// </summary>
        public List<BtnChooseLevel> BtnsChooseLvl { get; private set; }


        public void Initialize()
        {
            scSettings.PanelInGame.SetActive(false);
            scSettings.PanelLevelComplete.SetActive(false);

            // Must run before the ChangeState call below, because the LevelChoose state's Start
            // iterates BtnsChooseLvl.
            BtnsChooseLvl = ChooseLevelsGrid();

            scSettings.PanelChooseLevel.SetActive(false);

            scSettings.PanelPreInGame.SetActive(false);
            scSettings.PanelRate.SetActive(false);
            scSettings.PanelLine.SetActive(false);
            scSettings.PanelAchievsLeaders.SetActive(false);

            ChangeState(MenuStates.LevelChoose);
        }

        public void Tick()
        {
            // state is first set by the ChangeState call at the end of Initialize, so Tick relies
            // on Initialize having run.
            state.Update();
        }

        public void ChangeState(MenuStates state)
        {
            // CurrState is updated before the old state's Stop, so Stop already sees the new
            // value. The old state is stopped before the new one starts, letting it hide its
            // panels and drop its event subscriptions first; each call builds a new instance, even
            // when switching to the same state.
            CurrState = state;

            if (this.state != null)
            {
                this.state.Stop();
            }

            this.state = stateFactory.Create(state);
            this.state.Start();
        }

        /// <summary>
        /// Leaves play mode in the game controller first, then swaps the menu back to level choice
        /// and plays the click.
        /// </summary>
        public void ResponseBtnHome()
        {
            gameCtrl.SetStateNonPlay();
            ChangeState(MenuStates.LevelChoose);
            PlayMenuClick();
        }

        public void PlayMenuClick()
        {
            audioPlayer.PlayOneShot(settings.AuUIClick);
        }

        private List<BtnChooseLevel> ChooseLevelsGrid()
        {
            // Content is put back at its origin before layout and again after it is resized.
            scSettings.ScrollContent.anchoredPosition = Vector2.zero;

            // Both checks log and return null instead of a list; a zero count here would also
            // divide by zero in the line count below.
            if (settings.QtyBtnInColumns == 0)
            {
                Debug.LogError("QtyBtnInColumns == 0");
                return null;
            }

            if (levelLoader.LevelsQty == 0)
            {
                Debug.LogError("Didn't find any levela");
                return null;
            }

            List<BtnChooseLevel> btns = new List<BtnChooseLevel>();

            // The prefab's own button serves as the first entry, so only LevelsQty - 1 copies are
            // spawned.
            BtnChooseLevel btn = new BtnChooseLevel(scSettings.BtnLevelPrefab);
            btns.Add(btn);

            int levelsQty = levelLoader.LevelsQty;

            // Copy i is named BtnLevel(i+1) but labelled i+2, so with 5 levels the copies read 2
            // to 5. Copies share the prefab's parent and scale.
            for (int i = 0; i < levelsQty - 1; i++)
            {
                Transform tBtn = Tools.SpawnObj(scSettings.BtnLevelPrefab, "BtnLevel" + (i + 1),
                    scSettings.BtnLevelPrefab.parent);
                tBtn.localScale = scSettings.BtnLevelPrefab.transform.localScale;
                BtnChooseLevel bcl = new BtnChooseLevel(tBtn.GetComponent<RectTransform>());
                bcl.SetNumber(i + 2);
                btns.Add(bcl);
            }

            // Ceiling division: 10 levels with QtyBtnInColumns 4 gives 10 % 4 = 2, so 10 / 4 + 1 =
            // 3 lines.
            int qtyCols = levelsQty % settings.QtyBtnInColumns == 0
                ? levelsQty / settings.QtyBtnInColumns
                : levelsQty / settings.QtyBtnInColumns + 1;

            Vector2 levelSize = btns[0].Size;

            // Start x is one button width plus gap left of zero; with width 100 and GapBtnLvl.x 20
            // a line of three runs -120, 0, 120.
            float firstXPos = -1 * (levelSize.x + settings.GapBtnLvl.x);

            Vector3 currLevelPos = new Vector3(firstXPos, 0f, 0f);

            float prevColumnYPos = 0f;
            int btnCount = 0;

            // Each outer pass holds one y value while the inner loop steps x, so a pass lays a
            // horizontal line of up to QtyBtnInColumns buttons.
            for (int i = 0; i < qtyCols; i++)
            {
                float yPos = currLevelPos.y;

                if (i != 0)
                {
                    // Later lines step down from the previous line's y by levelSize.x plus
                    // GapBtnLvl.y.
                    yPos = prevColumnYPos - (levelSize.x + settings.GapBtnLvl.y);
                }

                float prevLevelX = 0f;

                for (int j = 0; j < settings.QtyBtnInColumns; j++)
                {
                    // Stops once every button is placed, leaving the last line short; with 10
                    // levels and 4 per line it holds 2.
                    if (btnCount > btns.Count - 1)
                    {
                        break;
                    }

                    float xPos = currLevelPos.x;
                    if (j != 0)
                    {
                        xPos = prevLevelX + levelSize.x + settings.GapBtnLvl.x;
                    }

                    btns[btnCount].RectTrans.anchoredPosition = new Vector2(xPos, yPos);
                    btns[btnCount].SetActive(true);

                    // The next position is derived from the button just placed, read back from its
                    // anchoredPosition.
                    prevLevelX = btns[btnCount].AnchorPos.x;
                    prevColumnYPos = btns[btnCount].AnchorPos.y;
                    btnCount++;
                }
            }

            // Kept in a field because AlingLevelsGrid reads it to place the holder; with 3 lines,
            // height 100 and GapBtnLvl.y 20 it is 3 * 100 + 3 * 20 = 360.
            gridHeight = qtyCols * levelSize.y + (qtyCols * settings.GapBtnLvl.y);

            AlingLevelsGrid(btns, levelSize);

            // Content height adds one more button height to the grid, so the 360 example becomes
            // 460; width is unchanged.
            scSettings.ScrollContent.sizeDelta = new Vector2(scSettings.ScrollContent.rect.width,
                gridHeight + levelSize.y);
            scSettings.ScrollContent.anchoredPosition = Vector2.zero;

            ScrollViewAlign();

            return btns;
        }

        private void AlingLevelsGrid(List<BtnChooseLevel> btns, Vector2 sizeBtnLevel)
        {
            // Groups all buttons under one holder so the whole grid moves as a unit. The holder is
            // parented to ScrollContent first so its anchoredPosition below is in the same space
            // as the buttons.
            Transform txfBtnsCenter = new GameObject("Btns Holder").transform;
            RectTransform btnsCenter = txfBtnsCenter.gameObject.AddComponent<RectTransform>();
            btnsCenter.SetParent(scSettings.ScrollContent);

            float leftItemX = float.MaxValue;
            float rightItemX = float.MinValue;
            float bottomItemY = float.MaxValue;
            float topItemY = float.MinValue;

            foreach (BtnChooseLevel btn in btns)
            {
                // Reparenting every button to ScrollContent puts all anchored positions in one
                // space before their extremes are compared.
                btn.RectTrans.SetParent(scSettings.ScrollContent.transform);

                if (btn.AnchorPos.x < leftItemX)
                {
                    leftItemX = btn.AnchorPos.x;
                }

                if (btn.AnchorPos.x > rightItemX)
                {
                    rightItemX = btn.AnchorPos.x;
                }

                if (btn.AnchorPos.y > topItemY)
                {
                    topItemY = btn.AnchorPos.y;
                }

                if (btn.AnchorPos.y < bottomItemY)
                {
                    bottomItemY = btn.AnchorPos.y;
                }
            }

            // The holder sits at the centre of the buttons' bounding box; x from -120 to 120 and y
            // from -240 to 0 give (0, -120).
            btnsCenter.anchoredPosition = new Vector2((rightItemX + leftItemX) / 2,
                (topItemY + bottomItemY) / 2);

            foreach (BtnChooseLevel btn in btns)
            {
                // SetParent keeps world position by default, so the buttons stay put and their
                // offsets from the holder preserve the grid's shape.
                btn.RectTrans.SetParent(btnsCenter.transform);
            }

            //Align
            btnsCenter.SetParent(scSettings.ScrollContent);
            // Anchored to the top centre of the content with a centred pivot, the holder drops
            // half the grid height plus half a button below the top; for gridHeight 360 and height
            // 100 that is y = -230.
            btnsCenter.anchorMin = new Vector2(0.5f, 1f);
            btnsCenter.anchorMax = new Vector2(0.5f, 1f);
            btnsCenter.pivot = new Vector2(0.5f, 0.5f);
            btnsCenter.anchoredPosition =
                new Vector2(0f, 0f - gridHeight / 2f - sizeBtnLevel.y / 2f);
        }

        /// <summary>
        /// DotDown's anchors move briefly to its parent's bottom centre to capture that spot's
        /// world position, then move to top centre and the world position is restored, so its
        /// anchored y becomes a distance from the top. DotUp goes to TopObj's y minus half TopObj's
        /// height, and the scroll view's height is the gap between the two, e.g. -50 minus -1000
        /// gives 950. The scroll view is then shifted down by half of TopObj's height.
        /// </summary>
        private void ScrollViewAlign()
        {
            scSettings.DotDown.anchorMin = new Vector2(0.5f, 0f);
            scSettings.DotDown.anchorMax = new Vector2(0.5f, 0f);

            scSettings.DotDown.anchoredPosition = Vector2.zero;
            Vector2 downPos = scSettings.DotDown.position;

            scSettings.DotDown.anchorMin = new Vector2(0.5f, 1f);
            scSettings.DotDown.anchorMax = new Vector2(0.5f, 1f);

            scSettings.DotDown.position = downPos;

            scSettings.DotUp.anchorMin = new Vector2(0.5f, 1f);
            scSettings.DotUp.anchorMax = new Vector2(0.5f, 1f);

            scSettings.DotUp.anchoredPosition = new Vector2(scSettings.DotUp.anchoredPosition.x,
                scSettings.TopObj.anchoredPosition.y - scSettings.TopObj.rect.height / 2f);

            float height = scSettings.DotUp.anchoredPosition.y - scSettings.DotDown.anchoredPosition.y;
            scSettings.ScrollView.sizeDelta = new Vector2(scSettings.ScrollView.rect.width, height);

            scSettings.ScrollView.anchoredPosition = new Vector2(scSettings.ScrollView.anchoredPosition.x,
                0f - scSettings.TopObj.rect.height / 2f);
        }

        /// <summary>
        /// Scene references assigned in the Unity inspector; Initialize toggles the panels, and the
        /// grid and scroll layout use the rect fields.
        /// </summary>
        [System.Serializable]
        public class SceneObjSettings
        {
            [Header("Panels"), SerializeField] private GameObject panelPreInGame;
            [SerializeField] private GameObject panelInGame;
            [SerializeField] private GameObject panelLevelComplete;
            [SerializeField] private GameObject panelChooseLevel;
            [SerializeField] private GameObject panelRate;
            [SerializeField] private GameObject panelLine;
            [SerializeField] private GameObject panelAchievsLeaders;

            [Space(5), SerializeField] private GameObject uiBackGround;
            [SerializeField] private RectTransform scrollContent;
            [SerializeField] private RectTransform scrollView;
            [SerializeField] private RectTransform topObj;
            [SerializeField] private RectTransform dotUp;
            [SerializeField] private RectTransform dotDown;

            /// <summary>
            /// Used both as the template for the copies and as the level 1 button.
            /// </summary>
            [SerializeField] private RectTransform btnLevelPrefab;
            [SerializeField] private GameObject btnRestart;
            [SerializeField] private GameObject btnStepBack;
            [SerializeField] private GameObject btnTrnMaker;
            [SerializeField] private GameObject btnHome;
            
            public GameObject PanelPreInGame => panelPreInGame;
            public GameObject PanelInGame => panelInGame;
            public GameObject PanelLevelComplete => panelLevelComplete;
            public GameObject PanelChooseLevel => panelChooseLevel;
            public GameObject PanelRate => panelRate;
            public GameObject PanelLine => panelLine;
            public GameObject PanelAchievsLeaders => panelAchievsLeaders;
            public GameObject UIBackGround => uiBackGround;
            public RectTransform ScrollContent => scrollContent;
            public RectTransform ScrollView => scrollView;
            public RectTransform BtnLevelPrefab => btnLevelPrefab;
            public GameObject BtnRestart => btnRestart;
            public GameObject BtnStepBack => btnStepBack;
            public GameObject BtnTrnMaker => btnTrnMaker;
            public GameObject BtnHome => btnHome;
            public RectTransform TopObj => topObj;
            public RectTransform DotUp => dotUp;
            public RectTransform DotDown => dotDown;
        }

        [System.Serializable]
        public class Settings
        {
            [Tooltip("Sprite of 'soundOff' button")] [SerializeField]
            private Sprite picSoundOff;

            [Tooltip("Sprite of 'soundOn' button")] [SerializeField]
            private Sprite picSoundOn;

            /// <summary>
            /// x is the horizontal gap inside a line; y is added to the vertical step between lines
            /// and to the grid height.
            /// </summary>
            [Tooltip("Gap beetwen levels' buttons in 'PanelChooseLevels' panel")] [SerializeField]
            private Vector2 gapBtnLvl;

            /// <summary>
            /// Buttons per horizontal line in the level grid; zero makes ChooseLevelsGrid log an
            /// error and return null.
            /// </summary>
            [Tooltip("The quantity of buttons in column")] [SerializeField]
            private int qtyBtnInColumns;

            [Tooltip("Audio clip of menu click")] [SerializeField]
            private AudioClipHolder auUIClick;

            public Sprite PicSoundOff => picSoundOff;
            public Sprite PicSoundOn => picSoundOn;
            public Vector2 GapBtnLvl => gapBtnLvl;
            public int QtyBtnInColumns => qtyBtnInColumns;
            public AudioClipHolder AuUIClick => auUIClick;
        }
    }
}
