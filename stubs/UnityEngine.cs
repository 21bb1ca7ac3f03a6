// Stand-in for the Unity engine: only the members that the scripts call, plus the scene list and
// level loader that the example and the tests use to play the host's part. Nothing renders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine {

	public class Object {

		public string name;

		public static void Destroy(Object obj)
		{
			// Removes only a GameObject, from the scene list and at once, calling no OnDestroy;
			// Unity defers destruction to the end of the frame and also destroys components.
			GameObject.scene.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object {

		/// <summary>
		/// Every object of the loaded scene, in the order it was built.
		/// </summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		private readonly List<Component> components = new List<Component>();

		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components) {
				if (component is T found)
					return found;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			return scene.Find(go => go.activeSelf && go.name == name);
		}

		public void SendMessage(string methodName)
		{
			if (!Call(methodName))
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Calls the method of that name without arguments on each component; false when none has it.
		/// </summary>
		public bool Call(string methodName)
		{
			bool received = false;
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method != null) {
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
					received = true;
				}
			}
			return received;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component {

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		/// <summary>
		/// Runs the routine to its end at once: nothing renders, so a yielded wait passes at once.
		/// </summary>
		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			while (routine.MoveNext()) {
			}
		}
	}

	public class Camera : Behaviour {
	}

	public class AudioSource : Behaviour {

		public void Play()
		{
			Console.WriteLine("Sound: " + gameObject.name + " plays");
		}

		public void Stop()
		{
			Console.WriteLine("Sound: " + gameObject.name + " stops");
		}
	}

	public class SpriteRenderer : Component {

		public Sprite sprite;
		public bool enabled = true;
	}

	public class Sprite : Object {
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Rect {

		/// <summary>
		/// Keeps none of its arguments, unlike Unity's Rect, which stores position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public class WaitForEndOfFrame {
	}

	public static class Screen {

		public static int width = 768;
		public static int height = 1024;
	}

	public static class Debug {

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application {

		/// <summary>
		/// Builds a level's objects; the host registers it before the first LoadLevel.
		/// </summary>
		public static Action<int> levelBuilder;

		public static int loadedLevel;

		private static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "data");

		public static string persistentDataPath {
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		public static void LoadLevel(int level)
		{
			foreach (GameObject go in GameObject.scene.ToArray())
				go.Call("OnDestroy");
			GameObject.scene.Clear();
			loadedLevel = level;
			levelBuilder(level);
			// Start runs at once on each component that has one, active or not; Unity loads at the
			// end of the frame and starts only active, enabled scripts.
			foreach (GameObject go in GameObject.scene.ToArray())
				go.Call("Start");
		}
	}

	public enum TextureFormat {
		RGB24
	}

	public class Texture2D : Object {

		private readonly int width;
		private readonly int height;
		private readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// <summary>
		/// Empty here, unlike Unity, which copies screen pixels into the texture; the pixels stay
		/// zero, so EncodeToPNG gives a black image of the given size.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}
	}

	public class WWWForm {

		public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public readonly Dictionary<string, string> fileNames = new Dictionary<string, string>();
		public readonly Dictionary<string, byte[]> data = new Dictionary<string, byte[]>();

		public void AddField(string fieldName, string value)
		{
			fields[fieldName] = value;
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			data[fieldName] = contents;
			fileNames[fieldName] = fileName;
		}
	}
}
