// Small working replacement of Zenject's installers and scene context (no registry serves Zenject): the run
// installs the installers in order, initializes, ticks each frame and disposes, as Zenject's scene does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenject {

	public abstract class MonoInstaller : MonoBehaviour, IInstaller {
		[Inject] protected DiContainer Container = null;
		public abstract void InstallBindings();
	}

	public abstract class ScriptableObjectInstaller : ScriptableObject, IInstaller {
		[Inject] protected DiContainer Container = null;
		public abstract void InstallBindings();
	}

	/// <summary>
	/// Unlike Zenject's SceneContext, a MonoBehaviour, this takes its installers as arguments.
	/// </summary>
	public class SceneContext : IDisposable {
		public readonly DiContainer Container = new DiContainer();
		private readonly List<ITickable> tickables;

		public SceneContext(params IInstaller[] installers) {
			foreach(var installer in installers) {
				Container.Inject(installer);
				installer.InstallBindings();
			}
			Container.ResolveAll<IInitializable>().ForEach(i => i.Initialize());
			tickables = Container.ResolveAll<ITickable>();
		}

		public void Tick() { tickables.ForEach(t => t.Tick()); }

		public void Dispose() { Container.ResolveAll<IDisposable>().ForEach(d => d.Dispose()); }
	}
}

namespace ModestTree {
	public static class Assert {
		public static void That(bool condition) {
			if(!condition) { throw CreateException(); }
		}

		public static Exception CreateException() { return new Exception("Assert hit"); }
	}
}
