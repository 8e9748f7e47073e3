/*
 * Binds the sharing settings stored in this asset so share code can receive them by injection.
 */
using UnityEngine;
using Zenject;

namespace PushSquares {

	/// <summary>
	/// Adds a menu entry so the asset can be created in the editor.
	/// </summary>
	[CreateAssetMenu(fileName = "SharingSettingsInstaller", menuName = "Installers/SharingSettingsInstaller")]
	public class SharingSettingsInstaller : ScriptableObjectInstaller {

		[SerializeField]
		private ShareSettings.Settings shareSettings;

		public override void InstallBindings() {

			Container.BindInstance(shareSettings);

		}

	}

}
