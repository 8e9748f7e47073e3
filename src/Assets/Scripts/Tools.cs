/*
 * Helpers for spawning a named prefab clone under a parent, fading a UI graphic's color by
 * coroutine, and replacing only a color's alpha.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace PushSquares {

	public static class Tools {

		public static Transform SpawnObj(Transform prefab, string name, Transform parent) {
			Transform obj = Object.Instantiate(prefab, parent);
			obj.name = name;
			return obj;
		}

		public static IEnumerator ChangeColor(Graphic graphic, Color color, float time) {
			Color startColor = graphic.color;
			// A time of 0.5 with 0.1-second frames lerps at about 0, 0.2 … 0.8 before the exact
			// color is set; a time of 0 skips the loop and avoids t / 0.
			for(float t = 0f; t < time; t += Time.deltaTime) {
				graphic.color = Color.Lerp(startColor, color, t / time);
				yield return null;
			}
			graphic.color = color;
		}

		public static void ColorSetAlpha(this Graphic graphic, float alpha) {
			graphic.color = graphic.color.RetungWithAlpha(alpha);
		}

		public static Color RetungWithAlpha(this Color color, float alpha) {
			// Color is a struct, so this edits a copy that the caller must assign.
			color.a = alpha;
			return color;
		}
	}

	// *runs coroutines for classes, which aren't MonoBehaviours
	public class AsyncProcessor : MonoBehaviour {}
}
