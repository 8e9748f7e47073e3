// Stand-in for the Unity engine's data (an engine is not rebuilt): PlayerPrefs kept in a file beside the
// program, Resources read from the copied Resources folder, JsonUtility, and the references of a scene or
// asset, whose empty ones get a blank object named after the field (scenes and art are not written).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {

	public static class PlayerPrefs {
		private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		private static Dictionary<string, int> Read() {
			return File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
				: new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return Read().TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			var values = Read();
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() { File.Delete(file); }
	}

	public static class Resources {
		private static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object {
			string full = Path.Combine(root, path);
			var file = Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*").FirstOrDefault();
			return file == null ? null : (T)Load(typeof(T), file);
		}

		public static T[] LoadAll<T>(string path) where T : Object {
			return Directory.GetFiles(Path.Combine(root, path)).OrderBy(f => f).Select(f => (T)Load(typeof(T), f)).ToArray();
		}

		private static Object Load(Type type, string file) {
			var obj = (Object)Activator.CreateInstance(type);
			obj.name = Path.GetFileNameWithoutExtension(file);
			if(obj is TextAsset asset) {
				asset.text = File.ReadAllText(file);
			} else {
				JsonUtility.FromJsonOverwrite(File.ReadAllText(file), obj);
				Scene.Fill(obj);
			}
			return obj;
		}
	}

	public static class JsonUtility {
		public static void FromJsonOverwrite(string json, object obj) {
			using(var doc = JsonDocument.Parse(json)) { Overwrite(doc.RootElement, obj); }
		}

		private static void Overwrite(JsonElement json, object obj) {
			foreach(var field in SerializedFields(obj.GetType())) {
				if(json.TryGetProperty(field.Name, out var value)) { field.SetValue(obj, Read(value, field.FieldType, field.GetValue(obj))); }
			}
		}

		private static object Read(JsonElement json, Type type, object current) {
			if(type == typeof(string)) { return json.GetString(); }
			if(type == typeof(bool)) { return json.GetBoolean(); }
			if(type == typeof(int)) { return json.GetInt32(); }
			if(type == typeof(float)) { return json.GetSingle(); }
			if(type.IsArray) {
				var items = Array.CreateInstance(type.GetElementType(), json.GetArrayLength());
				int i = 0;
				foreach(var item in json.EnumerateArray()) { items.SetValue(Read(item, type.GetElementType(), null), i++); }
				return items;
			}
			var obj = current ?? Activator.CreateInstance(type);
			Overwrite(json, obj);
			return obj;
		}

		// the fields that Unity serializes: public ones and those marked [SerializeField], of the class and its bases
		internal static IEnumerable<FieldInfo> SerializedFields(Type type) {
			for(; type != null; type = type.BaseType) {
				foreach(var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if(field.IsPublic || field.IsDefined(typeof(SerializeField))) { yield return field; }
				}
			}
		}
	}

	public static class Scene {
		// fills each empty object reference of a scene's component or a loaded asset, and of its serializable classes
		public static void Fill(object obj) {
			foreach(var field in JsonUtility.SerializedFields(obj.GetType())) {
				var type = field.FieldType;
				var value = field.GetValue(obj);
				if(typeof(Object).IsAssignableFrom(type)) {
					if(value == null) { field.SetValue(obj, Blank(type, field.Name)); }
				} else if(type.IsClass && type.IsDefined(typeof(SerializableAttribute)) && !type.IsArray) {
					if(value == null) { field.SetValue(obj, value = Activator.CreateInstance(type)); }
					Fill(value);
				}
			}
		}

		// the scene's object of that name, else a new blank one
		private static Object Blank(Type type, string name) {
			if(!typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type)) {
				var asset = (Object)Activator.CreateInstance(type);
				asset.name = name;
				return asset;
			}
			var go = GameObject.live.Find(g => g.name == name) ?? new GameObject(name);
			return type == typeof(GameObject) ? go : go.GetComponent(type) ?? go.AddComponent(type);
		}
	}
}
