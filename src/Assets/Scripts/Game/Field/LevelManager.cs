/*
 * LoadLevel clears the field, then turns each line of the numbered text asset into a GameObject
 * with a colored SpriteRenderer and registers it as a square or a target; squares also get a
 * BoxCollider2D and a facing direction. LevelsQty counts the assets in the Levels folder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PushSquares {

	// *a level file in Resources/Levels, one object a line: "Square x y #RRGGBB Up|Down|Left|Right" or "Target x y #RRGGBB"
	public class LevelManager {

		private static readonly Dictionary<string, Vector3> directions = new Dictionary<string, Vector3> {
			{"Up", new Vector3(0f, 1f, 0f)}, {"Down", new Vector3(0f, -1f, 0f)},
			{"Left", new Vector3(-1f, 0f, 0f)}, {"Right", new Vector3(1f, 0f, 0f)}
		};

		private readonly GameFieldManager gfManager;

		public LevelManager(GameFieldManager gfManager) {
			this.gfManager = gfManager;
		}

		public int LevelsQty {get {return Resources.LoadAll<TextAsset>("Levels").Length;}}

		public void LoadLevel(int levelNumber) {

			gfManager.Clear();

			foreach(string line in Resources.Load<TextAsset>("Levels/" + levelNumber).text.Split('\n')) {
				// Dropping '\r' and empty entries lets CRLF files and extra spaces parse; blank
				// lines then have fewer than four words and are skipped.
				string[] words = line.Split(new[] {' ', '\r'}, StringSplitOptions.RemoveEmptyEntries);
				if(words.Length < 4) {
					continue;
				}

				// Any first word other than "Square" makes a target.
				bool isSquare = words[0] == "Square";
				var obj = new GameObject(isSquare ? Constants._nameSquare : "Target");
				obj.transform.position = new Vector3(int.Parse(words[1]), int.Parse(words[2]), 0f);
				Color color;
				ColorUtility.TryParseHtmlString(words[3], out color);
				obj.AddComponent<SpriteRenderer>().color = color;

				if(isSquare) {
					obj.AddComponent<BoxCollider2D>();
					// "Square 2 3 #FF0000 Left" gives position (2,3,0) and up (-1,0,0); a missing
					// or unknown fifth word throws.
					obj.transform.up = directions[words[4]];
					gfManager.Add(new Square(obj.transform, color));
				} else {
					gfManager.Add(new FieldObject(obj.transform, FieldObjectTypes.Target, color));
				}
			}
		}

		public void RestartLevel(int levelNumber) {
			LoadLevel(levelNumber);
		}
	}
}
