// Plain stand-in for the Unity engine: game objects, components, positions, console logging and JsonUtility.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform = new Transform();
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component { }

	public class Transform { public Vector3 position; }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
	}

	public static class JsonUtility
	{
		/// <summary>
		/// IncludeFields makes System.Text.Json write public fields, as Unity's JsonUtility does.
		/// It also writes public properties, which JsonUtility skips.
		/// </summary>
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}
}
