// Stand-in for the Unity engine's frame, input and 2D physics (an engine is not rebuilt): the host steps
// the frames and presses the mouse; the camera maps screen to world 1:1.
namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime;
		public static int frameCount;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Input {
		// set by the host for the one frame of a press
		public static bool pressed;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return pressed && button == 0; }
	}

	public class Camera : Behaviour {
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class SpriteRenderer : Behaviour {
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour {}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D {
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) {
			foreach(var go in GameObject.live) {
				var box = go.GetComponent<BoxCollider2D>();
				var center = go.transform.position;
				if(box != null && box.enabled && go.activeInHierarchy && System.Math.Abs(origin.x - center.x) <= box.size.x / 2f
					&& System.Math.Abs(origin.y - center.y) <= box.size.y / 2f) {
					return new RaycastHit2D { collider = box };
				}
			}
			return new RaycastHit2D();
		}
	}
}
