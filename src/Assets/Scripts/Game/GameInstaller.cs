/*
 * Zenject installer for the game scene. It binds the game controller, the field, level, step and
 * square managers and the audio player as singles. It adds an AsyncProcessor to this GameObject
 * and binds it as an instance. It binds each signal with its trigger.
 */
using UnityEngine;
using Zenject;

namespace PushSquares {

	public class GameInstaller : MonoInstaller {

		public override void InstallBindings() {

			InstallGame();
			InstallSignals();

		}


		private void InstallGame() {

			// GameController is bound both through its interfaces and as itself; AsSingle on the
			// same type gives one shared instance.
			Container.BindAllInterfaces<GameController>().To<GameController>().AsSingle();
			Container.Bind<GameController>().AsSingle();

			Container.Bind<SquareManager>().AsSingle();
			Container.Bind<GameFieldManager>().AsSingle();
			Container.Bind<LevelManager>().AsSingle();
			Container.Bind<StepManager>().AsSingle();
			Container.Bind<AudioPlayer>().AsSingle();
			Container.BindInstance(gameObject.AddComponent<AsyncProcessor>());

		}

		private void InstallSignals() {

			BindSignal<CompleteLevelSignal, CompleteLevelSignal.Trigger>();
			BindSignal<LoadChoosenLevelSignal, LoadChoosenLevelSignal.Trigger>();
			BindSignal<RestartSignal, RestartSignal.Trigger>();
			BindSignal<SquaresTransparentSignal, SquaresTransparentSignal.Trigger>();
			BindSignal<FinishedRewardedAd, FinishedRewardedAd.Trigger>();
			BindSignal<MakeStepSignal, MakeStepSignal.Trigger>();
			BindSignal<ReturnStepSignal, ReturnStepSignal.Trigger>();
			BindSignal<NextLevelSignal, NextLevelSignal.Trigger>();

		}

		/// <summary>
		/// Signal and trigger each get their own single binding, so every injection site receives
		/// the same signal or the same trigger.
		/// </summary>
		private void BindSignal<TSignal, TTrigger>() {
			Container.Bind<TSignal>().AsSingle();
			Container.Bind<TTrigger>().AsSingle();
		}
	}

}
