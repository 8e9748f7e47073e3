/*
 * Binds the asset-stored menu settings, meaning sprites, values and leaderboard data, by their
 * types. The scene installer supplies the scene-object side.
 */
using UnityEngine;
using Zenject;

namespace PushSquares {

	public class MenuSettingsInstaller : ScriptableObjectInstaller {

		public MenuHandler.Settings menuHandler;
		[SerializeField]
		private BtnSoundCtrl.Settings btnSoundCtrl;
		public LeaderBoardSettings.Settings leaderboards;
		public MenuStatePreInGame.Settings preInGame;
		public MenuStateInGame.Settings inGame;
		public MenuStateLevelComplete.Settings levelsComplete;
		public MenuStateLevelChoose.Settings levelsChoose;

		public override void InstallBindings() {

			Container.BindInstance(menuHandler);
			// The private serialized field is still filled from the asset in the inspector and
			// bound like the public ones.
			Container.BindInstance(btnSoundCtrl);
			Container.BindInstance(leaderboards);
			Container.BindInstance(preInGame);
			Container.BindInstance(inGame);
			Container.BindInstance(levelsComplete);
			Container.BindInstance(levelsChoose);

		}

	}

}
