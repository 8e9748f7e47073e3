/*
 * Runs the play loop as a Zenject tickable state machine. Each Tick dispatches on state, and the
 * entry work for a state runs once, when state differs from stateCheck. Signal handlers only set
 * state or fields, and the next Tick acts on them. A round goes PreGame (load the level and clear
 * the steps), then Playing (handle clicks on squares), then PostGame (wait, show the
 * level-complete menu, then either the rate prompt or an interstitial). Progress counters and
 * level statuses are read from and written to PrefsCenter.
 */
using UnityEngine;
using Zenject;
using ModestTree;
using System.Collections;


namespace PushSquares {
	
	public class GameController : IInitializable, ITickable, System.IDisposable {

		[Inject] private MenuHandler menuHandler;
		[System.Serializable]
		public class Settings {
			/// <summary>
			/// Seconds between a normal level completion and the LevelComplete menu; the test and
			/// rewarded-ad paths use 0 instead.
			/// </summary>
			[Tooltip("Wait time, after completion of the level")]
			[SerializeField] private float waitTimeAfterCom;
			public float WaitTimeAfterComplete {get {return waitTimeAfterCom;}}
		}

		private readonly Settings settings;
		private readonly SquareManager sqManager;
		private readonly GameFieldManager gfManager;
		private readonly LevelManager levelManager;
		private readonly StepManager stepManager;
		private readonly AsyncProcessor async;
		private readonly CompleteLevelSignal signalCompleteLvl;
		private readonly RestartSignal signalRestart;
		private readonly NextLevelSignal signalNextLevel;
		private readonly LoadChoosenLevelSignal signalLevelLoad;
		private readonly FinishedRewardedAd signalFinishedRewAd;
		private GameStates state;
		/// <summary>
		/// Starts as PostGame so that a first state of PreGame counts as a change and loads the
		/// level.
		/// </summary>
		private GameStates stateCheck = GameStates.PostGame;
		private InitData initData;
		/// <summary>
		/// The completed-level count at the last interstitial, or at startup; InterstitialAdShow
		/// compares the current count against it.
		/// </summary>
		private int interAdCount;
		private float postGameWaitTime;


		public GameController(Settings settings, SquareManager sqManager, GameFieldManager gfManager, LevelManager levelManager,
			StepManager stepManager, AsyncProcessor async, CompleteLevelSignal signalCompleteLvl, 
			RestartSignal signalRestart, NextLevelSignal signalNextLevel, LoadChoosenLevelSignal signalLevelLoad, FinishedRewardedAd signalFinishedRewAd) {

			this.settings = settings;
			this.sqManager = sqManager;
			this.gfManager = gfManager;
			this.levelManager = levelManager;
			this.stepManager = stepManager;
			this.async = async;
			this.signalCompleteLvl = signalCompleteLvl;
			this.signalRestart = signalRestart;
			this.signalNextLevel = signalNextLevel;
			this.signalLevelLoad = signalLevelLoad;
			this.signalFinishedRewAd = signalFinishedRewAd;

		}
			

		public int CurrentLevel {get; private set;}
		public InitData InitDataObj {get {return initData;}}


		public void Initialize() {

			CurrentLevel = 1;
			initData = new InitData();
			// *start initialization of monetization
			if(initData.Ads.isAdmobEnabled) { AdsCtrl.GetInstance().InitAdmob(initData); }

			if(PrefsCenter.IsTestLevel) {

				state = GameStates.PreGame;

			}


			// Seeded from the stored count so the ad spacing is measured from this session's
			// start.
			interAdCount = PrefsCenter.LevelsCompleteQTY;


			// *first init crutch
			if(PrefsCenter.GameEnterCount == 0) {
				
				// Runs only when GameEnterCount is 0; the increment below keeps it from running
				// again while that stored value holds.
				PrefsCenter.SetLevelStatus(1, BtnChooseLevel.Status.UnLocked);

				PrefsCenter.IsSoundOn = true;
				PrefsCenter.GameEnterCount++;
			}

			signalRestart.Event += ResponseRestart;
			signalCompleteLvl.Event += ResponseCompleteLvl;
			signalNextLevel.Event += ResponseNextLevel;
			signalLevelLoad.Event += ResponseLevelLoad;
			signalFinishedRewAd.Event += ReponseFinishedRewAd;

			// TEST
			GameTestEvent.OnLevelComplete += ResponseTestCompleteLvl;
			GameTestEvent.OnRateUsShow += ResponceTestRateUs;

		}

		public void Dispose() {

			signalRestart.Event -= ResponseRestart;
			signalCompleteLvl.Event -= ResponseCompleteLvl;
			signalNextLevel.Event -= ResponseNextLevel;
			signalLevelLoad.Event -= ResponseLevelLoad;
			signalFinishedRewAd.Event -= ReponseFinishedRewAd;


			// TEST
			GameTestEvent.OnLevelComplete -= ResponseTestCompleteLvl;
			GameTestEvent.OnRateUsShow -= ResponceTestRateUs;

		}


		public void Tick() {
			switch (state) {
				case GameStates.PreGame:
				StatePreGame(); break;
				case GameStates.Playing:
				StatePlaying(); Click(); break;
				case GameStates.PostGame:
				StatePostGame(); break;
				case GameStates.NonPlay:
				break; // nothing to load, etc

				default:
				Assert.That(false);
				break;
			}
			
		}

		public void SetStateNonPlay() {
			state = GameStates.NonPlay;
		}

		private void StatePreGame() {
			
			// Guard pattern: the entry work runs once per change of state, so setting the same
			// state again does nothing.
			if(stateCheck != state) {
				stateCheck = state;

				LoadLevel();
				stepManager.ClearSteps();
				menuHandler.ChangeState(MenuStates.PreInGame);
				// Changing to Playing here means the next Tick syncs stateCheck in StatePlaying,
				// so a later PreGame, for example from NextLevel, again counts as a change.
				state = GameStates.Playing;
			}
		}

		private void StatePlaying() {

			if(stateCheck != state) {
				stateCheck = state;
			}

		}

		private void StatePostGame() {

			if(stateCheck != state) {
				stateCheck = state;

				async.StartCoroutine(WaitAndLevelComplete(postGameWaitTime));
			}

		}

		private IEnumerator WaitAndLevelComplete(float waitTime) {

			// The menu change and ad logic are deferred on the AsyncProcessor so the finished
			// board stays visible for the wait time.
			yield return new WaitForSeconds(waitTime);

			menuHandler.ChangeState(MenuStates.LevelComplete);
			// Only one popup per completion: an interstitial is tried only when the rate prompt
			// was not shown.
			if(!RateUsShow()) {
				InterstitialAdShow();
			}

		}

		private void LoadLevel() {

			int tempLevelNumber = 0;
			if(PrefsCenter.IsTestLevel) {
				tempLevelNumber = PrefsCenter.TestLevelNumber;
				// The test number is used once; clearing the flag makes later loads follow
				// CurrentLevel.
				PrefsCenter.IsTestLevel = false;
			} else {
				tempLevelNumber = CurrentLevel;
			}

			CurrentLevel = tempLevelNumber;
			levelManager.LoadLevel(tempLevelNumber);

		}

		// *signals responses
		private void ResponseRestart() {
			
			stepManager.ClearSteps();
			levelManager.RestartLevel(CurrentLevel);
	
			// Stays Playing without passing through PreGame, so the level is reset by RestartLevel
			// instead of LoadLevel.
			state = GameStates.Playing;
		}
		
		private void ResponseCompleteLvl() {

			CompleteLevel();
			postGameWaitTime = settings.WaitTimeAfterComplete;
			state = GameStates.PostGame;
		}

		private void ResponseTestCompleteLvl() { // TEST

			CompleteLevel();
			postGameWaitTime = 0f;
			state = GameStates.PostGame;
		}

		private void ReponseFinishedRewAd() {
			
			// Counts the level as completed and unlocks the next one like CompleteLevel, but does
			// not mark the current level Passed.
			PrefsCenter.LevelsCompleteQTY++;
			if(PrefsCenter.GetLevelStatus(CurrentLevel+1) == BtnChooseLevel.Status.Locked) {
				PrefsCenter.SetLevelStatus(CurrentLevel+1, BtnChooseLevel.Status.UnLocked);
			}
			postGameWaitTime = 0f;
			state = GameStates.PostGame;

		}

		private void ResponseNextLevel() {

			CurrentLevel++;
			state = GameStates.PreGame;
		}


		private void ResponseLevelLoad(int levelNumber) {

			CurrentLevel = levelNumber;
			state = GameStates.PreGame;
		}

		private void ResponceTestRateUs() {
			menuHandler.ChangeState(MenuStates.Rate);
		}
		// *signals responses end



		private void Click() {

			if(Input.GetMouseButtonDown(0)) {

				var sqPoint = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
				// A zero direction with zero distance returns whichever collider contains the
				// point, turning the raycast into a point test.
				var hit = Physics2D.Raycast(sqPoint, Vector2.zero, 0f);
				if(hit) {
					if(hit.collider.name.Contains(Constants._nameSquare)) {
						var squareDefined = (Square)gfManager.DefineFieldObj(hit.collider.transform, FieldObjectTypes.PushedSquare);
						
						if(squareDefined != null) {
							sqManager.Move(squareDefined);
						} else {
							Debug.LogError("squareDefined can't be defined");
						}
					}
				}
			}
		}

		private void InterstitialAdShow() {

			// Example: interAdCount 4, LevelsCompleteQTY 7, interAdFreq 3 gives |7-4| = 3 >= 3, so
			// the ad shows and interAdCount becomes 7.
			if(Mathf.Abs(PrefsCenter.LevelsCompleteQTY - interAdCount) >= InitDataObj.Ads.interAdFreq && InitDataObj.Ads.isAdmobEnabled) {

				AdsCtrl.GetInstance().AdmobShowinterstitial();
				interAdCount = PrefsCenter.LevelsCompleteQTY;

			}

		}

		private bool RateUsShow() {

			if(InitDataObj.Rate.isEnabled) {
				switch(PrefsCenter.RateUs) {
					case PrefsCenter.RateUsStatus.NotShownYet:
						if(CurrentLevel >= InitDataObj.Rate.afterLevel) {

							menuHandler.ChangeState(MenuStates.Rate);
							return true;

						}
						break;
					case PrefsCenter.RateUsStatus.Later:

						// Example: 10 completions, 7 saved at "later", laterGamesCount 3 gives 3
						// >= 3, so the prompt shows again.
						if(PrefsCenter.LevelsCompleteQTY - PrefsCenter.LaterRateLevelSaved >= InitDataObj.Rate.laterGamesCount) {

							menuHandler.ChangeState(MenuStates.Rate);
							return true;
						}
						break;
					case PrefsCenter.RateUsStatus.BannedToShow:
						return false;
				}
			}

			return false;
		}

		private void CompleteLevel() {

			PrefsCenter.LevelsCompleteQTY++;
			PrefsCenter.SetLevelStatus(CurrentLevel, BtnChooseLevel.Status.Passed);
			// Unlocks the next level only if it is still Locked, so a next level already Passed
			// keeps its status.
			if(PrefsCenter.GetLevelStatus(CurrentLevel+1) == BtnChooseLevel.Status.Locked) {
				PrefsCenter.SetLevelStatus(CurrentLevel+1, BtnChooseLevel.Status.UnLocked);
			}

		}
	}
}
