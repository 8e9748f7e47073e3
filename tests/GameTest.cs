using System;
using System.IO;
using System.Linq;
using System.Reflection;
using PushSquares;
using UnityEngine;
using Xunit;

// the game keeps static state (MenuEvents, PrefsCenter): one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// starts the game through the host, as a player does, on fresh PlayerPrefs, and keeps what it prints
public abstract class GameTest : IDisposable {
	// the static handlers as the program starts with them: a finished game's menu state leaves its own behind
	private static readonly (FieldInfo field, object value)[] handlers = new[] {typeof(MenuEvents), typeof(GameTestEvent), typeof(AdsCtrl)}
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(field => typeof(Delegate).IsAssignableFrom(field.FieldType)).Select(field => (field, field.GetValue(null))).ToArray();
	/// <summary>
	/// This collects everything written to the console during the test.
	/// </summary>
	protected readonly StringWriter log = new StringWriter();
	protected Game game;

	protected GameTest() {
		// Each test starts with no progress. Start does not clear it, so progress is kept between
		// Start calls within one test.
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
	}

	protected string Start(int testLevel = 0) {
		game?.Dispose();
		// These fields are captured before any game runs. Restoring them drops the subscribers
		// left by a disposed game.
		foreach(var (field, value) in handlers) { field.SetValue(null, value); }
		game = new Game(testLevel);
		return game.Do("");
	}

	// the screen after the commands, each followed by two seconds of frames
	protected string Do(params string[] commands) {
		// With no commands this is null.
		string screen = null;
		foreach(string command in commands) { screen = game.Do(command); }
		return screen;
	}

	public void Dispose() {
		game?.Dispose();
	}
}
