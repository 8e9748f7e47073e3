/*
 * Binds the menu controllers, the menu state factories and the scene-object settings into the
 * scene container. Each button controller gets an interface binding, so Zenject calls its
 * Initialize and Dispose, plus a concrete binding for direct injection. The scene references in
 * Settings come from the inspector and are bound by type.
 */
using UnityEngine;
using Zenject;

namespace PushSquares {

	public class MenuInstaller : MonoInstaller {

		[SerializeField] 
		private Settings settings;

		public override void InstallBindings() {

			InstallMenu();
			InstallSettings();

		}


		private void InstallMenu() {

			// AsSingle on the same concrete type shares one instance between the interface binding
			// and the concrete binding below.
			Container.BindAllInterfaces<BtnSoundCtrl>().To<BtnSoundCtrl>().AsSingle();
			Container.Bind<BtnSoundCtrl>().AsSingle();

			Container.BindAllInterfaces<BtnLeaderboardsCtrl>().To<BtnLeaderboardsCtrl>().AsSingle();
			Container.Bind<BtnLeaderboardsCtrl>().AsSingle();

			Container.BindAllInterfaces<BtnAchievsCtrl>().To<BtnAchievsCtrl>().AsSingle();
			Container.Bind<BtnAchievsCtrl>().AsSingle();

			Container.BindAllInterfaces<BtnShareCtrl>().To<BtnShareCtrl>().AsSingle();
			Container.Bind<BtnShareCtrl>().AsSingle();

			Container.Bind<MenuStateFactory>().AsSingle();

			// MenuHandler
			Container.Bind<IInitializable>().To<MenuHandler>().AsSingle();
			Container.Bind<ITickable>().To<MenuHandler>().AsSingle();
			Container.Bind<MenuHandler>().AsSingle();

			// Each factory creates a fresh menu state object when the state is entered.
			Container.BindFactory<MenuStatePreInGame, MenuStatePreInGame.Factory>();
			Container.BindFactory<MenuStateInGame, MenuStateInGame.Factory>();
			Container.BindFactory<MenuStateLevelChoose, MenuStateLevelChoose.Factory>();
			Container.BindFactory<MenuStateLevelComplete, MenuStateLevelComplete.Factory>();
			Container.BindFactory<MenuStateRate, MenuStateRate.Factory>();

		}

		private void InstallSettings() {

			Container.BindInstance(settings.menuHandler);

			Container.BindInstance(settings.btnSoundCtrl);

			// Bound by type, so each SceneObjSettings class needs a distinct type to resolve
			// without ambiguity.
			Container.BindInstance(settings.states.preInGame);
			Container.BindInstance(settings.states.inGame);
			Container.BindInstance(settings.states.levelComplete);
			Container.BindInstance(settings.states.levelChoose);

		}


		[System.Serializable]
		public class Settings {

			public MenuHandler.SceneObjSettings menuHandler;
			public BtnSoundCtrl.SceneSettings btnSoundCtrl;
			public StateSettings states;

			[System.Serializable]
			public class StateSettings {
				public MenuStatePreInGame.SceneObjSettings preInGame;
				public MenuStateInGame.SceneObjSettings inGame;
				public MenuStateLevelComplete.SceneObjSettings levelComplete;
				public MenuStateLevelChoose.SceneObjSettings levelChoose;
			}
		}
	}

}
