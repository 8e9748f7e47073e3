/*
 * Asset, made from the Assets menu, whose serialized GameController and SquareManager settings are
 * bound as instances for injection into their owners.
 */
using UnityEngine;
using Zenject;

namespace PushSquares {

	[CreateAssetMenu(fileName = "GameSettingsInstaller", menuName = "Installers/GameSettingsInstaller")]
	public class GameSettingsInstaller : ScriptableObjectInstaller {

		public GameController.Settings gameController;
		public SquareManager.Settings squareManager;

		public override void InstallBindings() {

			Container.BindInstance(gameController);
			Container.BindInstance(squareManager);

		}

	}

}
