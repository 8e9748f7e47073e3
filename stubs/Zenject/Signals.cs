// Small working replacement of Zenject's signals (no registry serves Zenject): a signal is an event, and the
// Trigger declared in it fires the container's instance of that signal.
using System;

namespace Zenject {

	public class Signal {
		public event Action Event;

		public class TriggerBase {
			[Inject] private DiContainer container = null;

			public void Fire() { ((Signal)container.Resolve(GetType().DeclaringType)).Event?.Invoke(); }
		}
	}

	public class Signal<TParam> {
		public event Action<TParam> Event;

		public class TriggerBase {
			[Inject] private DiContainer container = null;

			public void Fire(TParam value) { ((Signal<TParam>)container.Resolve(GetType().DeclaringType)).Event?.Invoke(value); }
		}
	}
}
