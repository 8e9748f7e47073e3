// Stand-in for the Unity engine's objects (an engine is not rebuilt): GameObjects with their components,
// the transform hierarchy and coroutines, in the plainest form that lets the project's code run.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		// clones the component's GameObject with its components and children
		public static T Instantiate<T>(T original, Transform parent) where T : Component {
			return (T)Clone(original.gameObject, parent).GetComponent(original.GetType());
		}

		private static GameObject Clone(GameObject source, Transform parent) {
			var clone = new GameObject(source.name);
			clone.components.Clear();
			foreach(var component in source.components) {
				var copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.children = new List<Transform>();
			clone.transform.parent = null;
			clone.transform.SetParent(parent);
			foreach(var child in source.transform.children) { Clone(child.gameObject, clone.transform); }
			return clone;
		}

		/// <summary>
		/// Only GameObjects are taken here, a component failing the cast, and removal from the live
		/// list is immediate, unlike Unity, which also destroys components and defers destruction
		/// to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			var go = (GameObject)obj;
			go.transform.SetParent(null);
			foreach(var child in go.transform.children.ToArray()) { Destroy(child.gameObject); }
			GameObject.live.Remove(go);
		}
	}

	public class GameObject : Object {
		// the objects of the scene that are not destroyed
		public static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			live.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			if(component is Transform) { components[0] = component; } else { components.Add(component); }
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		private class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; public int frame; }
		private static readonly List<Routine> routines = new List<Routine>();

		public Coroutine StartCoroutine(IEnumerator routine) {
			Step(new Routine { owner = this, body = routine });
			return new Coroutine();
		}

		private static void Step(Routine routine) {
			if(!routine.body.MoveNext()) { routines.Remove(routine); return; }
			routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
			routine.frame = Time.frameCount;
			if(!routines.Contains(routine)) { routines.Add(routine); }
		}

		// the engine's part of a frame after the Updates: resumes the coroutines whose wait is over, ends those of destroyed objects
		public static void RunCoroutines() {
			foreach(var routine in routines.ToArray()) {
				if(!GameObject.live.Contains(routine.owner.gameObject)) {
					routines.Remove(routine);
				} else if(routine.frame < Time.frameCount && routine.resumeAt <= Time.time) { Step(routine); }
			}
		}
	}

	public class Coroutine {}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// These are plain fields here: position ignores the parent and setting up rotates nothing,
		/// unlike Unity, where position is in world space through the hierarchy and up follows the
		/// rotation.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 up = new Vector3(0f, 1f, 0f);
		public Transform parent { get; internal set; }

		public void SetParent(Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) { return children[index]; }
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition, sizeDelta, anchorMin, anchorMax, pivot;
		public Rect rect => new Rect(0f, 0f, sizeDelta.x, sizeDelta.y);
	}

	public class ScriptableObject : Object {}
	public class TextAsset : Object { public string text; }
	public class Sprite : Object {}
	public class AudioClip : Object {}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute {}
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) {} }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) {} }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) {} }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) {} }
	public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
}
