// Stand-in for Unity: JsonUtility (handing on to Newtonsoft.Json), PlayerPrefs (in memory),
// Resources (files of the Resources folder beside the program), assets and AudioSource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static T FromJson<T> (string json)
		{
			T obj = JsonConvert.DeserializeObject<T> (json);
			FillEmpty (obj);
			return obj;
		}

		public static string ToJson (object obj, bool prettyPrint = false)
		{
			return JsonConvert.SerializeObject (obj, prettyPrint ? Formatting.Indented : Formatting.None);
		}

		// As Unity's serializer does, an array or a field of a [Serializable] class type is never
		// left null.
		internal static void FillEmpty (object obj)
		{
			foreach (FieldInfo field in obj.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				Type type = field.FieldType;
				if (type.IsArray && field.GetValue (obj) == null) {
					field.SetValue (obj, Array.CreateInstance (type.GetElementType (), 0));
				} else if (type != typeof (string) && type.IsClass && type.IsDefined (typeof (SerializableAttribute), false)) {
					if (field.GetValue (obj) == null)
						field.SetValue (obj, Activator.CreateInstance (type));
					FillEmpty (field.GetValue (obj));
				}
			}
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static int GetInt (string key)
		{
			return prefs.TryGetValue (key, out object value) ? (int)value : 0;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static string GetString (string key)
		{
			return prefs.TryGetValue (key, out object value) ? (string)value : "";
		}

		public static bool HasKey (string key)
		{
			return prefs.ContainsKey (key);
		}

		public static void DeleteKey (string key)
		{
			prefs.Remove (key);
		}
	}

	public static class Resources
	{
		public static T Load<T> (string path) where T : Object, new ()
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string[] files = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*") : new string[0];
			if (files.Length == 0)
				return null;
			// Only a TextAsset gets content in this stub; any other asset, such as an AudioClip,
			// carries just its name, unlike Unity, which loads the asset's data.
			T asset = new T { name = Path.GetFileName (path) };
			if (asset is TextAsset textAsset)
				textAsset.text = File.ReadAllText (files [0]);
			return asset;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : MonoBehaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
		}

		public void PlayDelayed (float delay)
		{
			// The delay is ignored and playback counts as started at once, unlike Unity, which
			// starts after delay seconds.
			Play ();
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}
}
