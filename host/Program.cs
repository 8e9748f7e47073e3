// The start: does the Unity host's part and no more. It builds the scene, runs the installers through the
// Zenject replacement, then reads commands from standard input, runs two seconds of frames after each and
// prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using PushSquares;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

/// <summary>
/// Builds the scene, runs commands and prints the screen. The screen is a tree of active objects,
/// one line each, indented under the nearest shown ancestor.
/// </summary>
public class Game : IDisposable {
	// the panels and the children of theirs that the screen shows, as the scene holds them
	private static readonly string[][] panels = {
		new[] {"panelPreInGame", "txtLevelNumber"},
		new[] {"panelInGame", "txtLevel", "imgStepBack", "imgTrnMaker", "btnRewVideo"},
		new[] {"panelLevelComplete", "txtLevelComplete", "btnNextLevel"},
		new[] {"panelChooseLevel", "scrollContent"}
	};
	private const float frameTime = 1f / 30f;

	public readonly SceneContext Context;
	private readonly MenuEvents menuEvents;
	private readonly GameTestEvent testEvents;

	// testLevel: the editor's "test this level", 0 for none
	public Game(int testLevel = 0) {
		if(testLevel > 0) {
			PrefsCenter.IsTestLevel = true;
			PrefsCenter.TestLevelNumber = testLevel;
		}
		// The scene objects are made before the SceneContext, because its constructor already
		// installs and runs Initialize on every IInitializable.
		foreach(string[] names in panels) {
			var panel = new GameObject(names[0]).AddComponent<RectTransform>();
			foreach(string name in names.Skip(1)) {
				var child = new GameObject(name);
				child.AddComponent<RectTransform>().SetParent(panel);
				// Only children named "btn..." get a Button, so only these can be printed as
				// "disabled".
				if(name.StartsWith("btn")) { child.AddComponent<Button>(); }
			}
		}
		// BtnChooseLevel reads the Text of child 0 and parses it as the level number. The child
		// must come first and hold an integer.
		var btnLevel = new GameObject("btnLevelPrefab").AddComponent<RectTransform>();
		btnLevel.sizeDelta = new Vector2(100f, 100f);
		btnLevel.gameObject.AddComponent<Image>();
		btnLevel.gameObject.AddComponent<Button>();
		var number = new GameObject("Text");
		number.AddComponent<RectTransform>().SetParent(btnLevel);
		number.AddComponent<Text>().text = "1";

		var scene = new GameObject("SceneContext");
		var menuInstaller = scene.AddComponent<MenuInstaller>();
		Scene.Fill(menuInstaller);
		menuEvents = scene.AddComponent<MenuEvents>();
		testEvents = scene.AddComponent<GameTestEvent>();
		// The installers are installed in this argument order: the game's, the menu's, then the
		// three settings assets.
		Context = new SceneContext(scene.AddComponent<GameInstaller>(), menuInstaller,
			Resources.Load<MenuSettingsInstaller>("MenuSettingsInstaller"), Resources.Load<GameSettingsInstaller>("GameSettingsInstaller"),
			Resources.Load<SharingSettingsInstaller>("SharingSettingsInstaller"));
	}

	// runs one command, then frames for that much game time, and returns the screen
	public string Do(string command, float seconds = 2f) {
		// An empty or blank command gives no words and only runs frames. This is how the first
		// screen is made.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// DeclaredOnly keeps methods inherited from MonoBehaviour from being commands. EmptyTypes
		// allows only parameterless handlers.
		var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		if(words.Length == 0) {
		} else if(words[0] == "click" && words.Length == 3) {
			Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);
			Input.pressed = true;
		} else if(words[0] == "BtnLevelLoad" && words.Length == 2) {
			// A button whose Button is disabled (a locked level) ignores the command, as a
			// player's click would.
			var btn = Context.Container.Resolve<MenuHandler>().BtnsChooseLvl.Find(b => b.Number.ToString() == words[1]);
			if(btn != null && btn.RectTrans.GetComponent<Button>().enabled) {
				menuEvents.BtnLevelLoad(btn.RectTrans.GetChild(0).GetComponent<Text>());
			}
		} else if(typeof(MenuEvents).GetMethod(words[0], flags, Type.EmptyTypes) is MethodInfo menuMethod) {
			menuMethod.Invoke(menuEvents, null);
		} else if(typeof(GameTestEvent).GetMethod(words[0], flags, Type.EmptyTypes) is MethodInfo testMethod) {
			testMethod.Invoke(testEvents, null);
		} else {
			Console.WriteLine("Unknown command: " + command);
		}
		// 2 s / (1/30 s) rounds to 60 frames, 0.5 s to 15, and 0.1 s to 3.
		for(int i = 0; i < Math.Round(seconds / frameTime); i++) {
			Time.deltaTime = frameTime;
			Time.time += frameTime;
			Time.frameCount++;
			Context.Tick();
			MonoBehaviour.RunCoroutines();
			Input.pressed = false;
		}
		return Screen();
	}

	// the active panels with their shown children, the images and texts outside panels, the field's squares and targets
	public string Screen() {
		var screen = new StringBuilder();
		foreach(GameObject go in GameObject.live.Where(go => go.transform.parent == null).ToList()) {
			Print(go.transform, "", screen);
		}
		return screen.ToString();
	}

	private static void Print(Transform obj, string indent, StringBuilder screen) {
		// An inactive object hides its whole subtree, not just its own line.
		if(!obj.gameObject.activeSelf) {
			return;
		}
		var text = obj.GetComponent<Text>();
		var image = obj.GetComponent<Image>();
		var button = obj.GetComponent<Button>();
		var sr = obj.GetComponent<SpriteRenderer>();
		// An object that is not shown prints nothing, but its children still print at its indent.
		bool shown = obj.name.StartsWith("panel") || text != null || image != null || button != null || sr != null;
		if(shown) {
			var line = new StringBuilder(indent + obj.name);
			if(text != null) { line.Append(" \"" + text.text + "\""); }
			if(image != null) { line.Append((image.sprite != null ? " " + image.sprite.name : "") + " #" + ColorUtility.ToHtmlStringRGB(image.color)); }
			var color = sr != null ? sr.color : text != null ? text.color : image != null ? image.color : Color.white;
			if(sr != null) { line.Append(" (" + obj.position.x + "," + obj.position.y + ") #" + ColorUtility.ToHtmlStringRGB(color)); }
			// Alpha is printed only when it is not 1, with at most two decimals, e.g. " alpha
			// 0.5".
			if(color.a != 1f) { line.Append(" alpha " + color.a.ToString("0.##", CultureInfo.InvariantCulture)); }
			if(sr != null && obj.GetComponent<BoxCollider2D>() != null) {
				// A nonzero y of up decides Up or Down before x is looked at. An up of (1,0) gives
				// Right.
				line.Append(obj.up.y > 0 ? " Up" : obj.up.y < 0 ? " Down" : obj.up.x < 0 ? " Left" : " Right");
			}
			if(button != null && !button.enabled) { line.Append(" disabled"); }
			screen.AppendLine(line.ToString());
		}
		for(int i = 0; i < obj.childCount; i++) {
			Print(obj.GetChild(i), shown ? indent + "  " : indent, screen);
		}
	}

	public void Dispose() {
		Context.Dispose();
		// The next Game must start on an empty scene.
		GameObject.live.Clear();
	}
}

public static class Program {
	public static void Main(string[] args) {
		// Only the exact form "--test-level N" starts a test level. A non-integer N throws.
		int testLevel = args.Length == 2 && args[0] == "--test-level" ? int.Parse(args[1]) : 0;
		using(var game = new Game(testLevel)) {
			Console.Write(game.Do(""));
			for(string line; (line = Console.ReadLine()) != null;) {
				// The command is echoed so the output reads as a transcript.
				Console.WriteLine("> " + line);
				Console.Write(game.Do(line));
			}
		}
	}
}
