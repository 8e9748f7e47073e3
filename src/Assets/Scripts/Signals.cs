/*
 * Declares the Zenject signals that decouple senders from listeners. Each has a nested Trigger for
 * firing, and listeners subscribe through Event. A generic argument is the payload, such as the
 * level number sent with LoadChoosenLevelSignal.
 */
using Zenject;

namespace PushSquares {
	

	public class StarHoverSignal : Signal {
		public class Trigger : TriggerBase {}
	}

	public class StarUnHoverSignal : Signal {
		public class Trigger : TriggerBase {}
	}

	public class CompleteLevelSignal : Signal {
		public class Trigger : TriggerBase {}
	}

	/// <summary>
	/// GameController receives the int as the level to load and sets it as CurrentLevel.
	/// </summary>
	public class LoadChoosenLevelSignal : Signal<int> {
		public class Trigger : TriggerBase {}
	}

	public class RestartSignal : Signal {
		public class Trigger : TriggerBase {}
	}

	/// <summary>
	/// The bool is the on/off value for the squares' transparency.
	/// </summary>
	public class SquaresTransparentSignal : Signal<bool> {
		public class Trigger : TriggerBase {}
	}

	public class FinishedRewardedAd : Signal {
		public class Trigger : TriggerBase {}
	}

	public class MakeStepSignal : Signal {
		public class Trigger : TriggerBase {}
	}

	public class ReturnStepSignal : Signal {
		public class Trigger : TriggerBase {}
	}

	public class NextLevelSignal : Signal {
		public class Trigger : TriggerBase {}
	}
}
