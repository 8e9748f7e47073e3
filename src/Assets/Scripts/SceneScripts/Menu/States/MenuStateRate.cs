/*
 * Menu state for the rate-us dialog: Start shows the rate panel and subscribes to its yes, later
 * and no buttons, and Stop undoes both. Yes and No set the status that bans the prompt, and Yes
 * also opens the store URL from the rate data. Later records the completed-level count. Each
 * choice plays the click and returns to the level-complete state.
 */
namespace PushSquares
{
    public class MenuStateRate : MenuState
    {
        public MenuStateRate(MenuHandler menuHandler) : base(menuHandler)
        {
        }

        public override void Start()
        {
            menuHandler.ScSettings.PanelRate.SetActive(true);

            MenuEvents.OnBtnRateYes += ResponseBtnRateYes;
            MenuEvents.OnBtnRateLater += ResponseBtnRateLater;
            MenuEvents.OnBtnRateNo += ResponseBtnRateNo;
        }

        public override void Stop()
        {
            menuHandler.ScSettings.PanelRate.SetActive(false);

            MenuEvents.OnBtnRateYes -= ResponseBtnRateYes;
            MenuEvents.OnBtnRateLater -= ResponseBtnRateLater;
            MenuEvents.OnBtnRateNo -= ResponseBtnRateNo;
        }

        private void ResponseBtnRateYes()
        {
            PrefsCenter.RateUs = PrefsCenter.RateUsStatus.BannedToShow;
            UnityEngine.Application.OpenURL(menuHandler.RateDataObj.storeUrl);
            BackToLevelComplete();
        }

        private void ResponseBtnRateLater()
        {
            PrefsCenter.RateUs = PrefsCenter.RateUsStatus.Later;
            // The count at this moment is stored, e.g. 12 levels complete saves 12.
            PrefsCenter.LaterRateLevelSaved = PrefsCenter.LevelsCompleteQTY;
            BackToLevelComplete();
        }

        private void ResponseBtnRateNo()
        {
            PrefsCenter.RateUs = PrefsCenter.RateUsStatus.BannedToShow;
            BackToLevelComplete();
        }

        private void BackToLevelComplete()
        {
            menuHandler.PlayMenuClick();
            menuHandler.ChangeState(MenuStates.LevelComplete);
        }

        public class Factory : Zenject.Factory<MenuStateRate>
        {
        }
    }
}
