// Stand-in for Unity's platform services (UnityEngine): screen, application, input fed by the
// host, console, camera, PlayerPrefs kept in a file, Resources read from the build folder,
// sprites, audio and particles (they keep what they played so it can be checked), and the
// Android Java bridge, which prints the call it gets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, WindowsPlayer }
	public enum KeyCode { Escape, Home, Menu }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values that anyone can set here; Unity reports the real screen size in pixels
		/// through read-only properties.
		/// </summary>
		public static int width = 1165;
		public static int height = 651;
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool bQuit;

		/// <summary>Set by the PERSISTENT_DATA_PATH environment variable.</summary>
		public static string persistentDataPath
		{
			get
			{
				string strPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(strPath))
					strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player");
				Directory.CreateDirectory(strPath);
				return strPath;
			}
		}

		/// <summary>
		/// This only sets bQuit. In a built player, Unity's Quit shuts the application down.
		/// </summary>
		public static void Quit() { bQuit = true; }
	}

	public static class Input
	{
		public static HashSet<KeyCode> arrHeldKey = new HashSet<KeyCode>();
		static HashSet<KeyCode> arrLastHeldKey = new HashSet<KeyCode>();
		static HashSet<KeyCode> arrDownKey = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => arrHeldKey.Contains(key);
		/// <summary>True only on the frame the key went down.</summary>
		public static bool GetKeyDown(KeyCode key) => arrDownKey.Contains(key);

		internal static void NextFrame()
		{
			arrDownKey = new HashSet<KeyCode>(arrHeldKey.Except(arrLastHeldKey));
			arrLastHeldKey = new HashSet<KeyCode>(arrHeldKey);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// This returns any Camera it finds, unlike Unity, which returns the first enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => Object.FindObjectOfType<Camera>();

		/// <summary>The camera looks down the y axis: world x and z map to viewport x and y.</summary>
		public Vector3 WorldToViewportPoint(Vector3 vctPos)
		{
			// Only the camera's position is used here; Unity applies the camera's rotation and
			// projection.
			Vector3 vctCam = transform.position;
			float fAspect = (float)Screen.width / Screen.height;
			return new Vector3((vctPos.x - vctCam.x) / (2f * orthographicSize * fAspect) + 0.5f,
			                   (vctPos.z - vctCam.z) / (2f * orthographicSize) + 0.5f,
			                   vctCam.y - vctPos.y);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> dicValue;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		internal static void Reload() { dicValue = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (dicValue != null) return dicValue;
				dicValue = new Dictionary<string, object>();
				if (File.Exists(FilePath))
				{
					foreach (string strLine in File.ReadAllLines(FilePath))
					{
						string[] arrPart = strLine.Split('\t');
						if (arrPart.Length != 3) continue;
						string strValue = Uri.UnescapeDataString(arrPart[2]);
						dicValue[Uri.UnescapeDataString(arrPart[1])] = arrPart[0] == "i" ? int.Parse(strValue)
							: arrPart[0] == "f" ? float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture) : (object)strValue;
					}
				}
				return dicValue;
			}
		}

		public static bool HasKey(string strKey) => Values.ContainsKey(strKey);
		public static void SetInt(string strKey, int nValue) { Values[strKey] = nValue; }
		public static void SetFloat(string strKey, float fValue) { Values[strKey] = fValue; }
		public static void SetString(string strKey, string strValue) { Values[strKey] = strValue; }
		public static int GetInt(string strKey, int nDefault = 0) => Values.TryGetValue(strKey, out object v) && v is int n ? n : nDefault;
		public static float GetFloat(string strKey, float fDefault = 0f) => Values.TryGetValue(strKey, out object v) && v is float f ? f : fDefault;
		public static string GetString(string strKey, string strDefault = "") => Values.TryGetValue(strKey, out object v) && v is string s ? s : strDefault;

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv =>
				(kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
				Uri.EscapeDataString(kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())));
		}
	}

	public class Sprite : Object
	{
		public Bounds bounds;

		/// <summary>Sprites are made from images at 100 pixels per unit.</summary>
		public Sprite(string strName, int nWidth, int nHeight)
		{
			name = strName;
			bounds.size = new Vector3(nWidth / 100f, nHeight / 100f, 0f);
		}
	}

	public static class Resources
	{
		/// <summary>Every PNG in Resources/path beside the build, in name order.</summary>
		public static T[] LoadAll<T>(string strPath) where T : Object
		{
			string strDir = Path.Combine(AppContext.BaseDirectory, "Resources", strPath);
			// Any type other than Sprite gives an empty array here, unlike Unity, which loads
			// assets of any type.
			if (typeof(T) != typeof(Sprite) || !Directory.Exists(strDir)) return new T[0];
			return Directory.GetFiles(strDir, "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(f =>
			{
				byte[] arrHead = new byte[24];
				using (FileStream fs = File.OpenRead(f)) fs.ReadExactly(arrHead, 0, 24);
				int nWidth = (arrHead[16] << 24) | (arrHead[17] << 16) | (arrHead[18] << 8) | arrHead[19];
				int nHeight = (arrHead[20] << 24) | (arrHead[21] << 16) | (arrHead[22] << 8) | arrHead[23];
				return (T)(Object)new Sprite(Path.GetFileNameWithoutExtension(f), nWidth, nHeight);
			}).ToArray();
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
		public AudioClip(string strName) { name = strName; }
	}

	public class AudioSource : Behaviour
	{
		float m_fVolume = 1f;
		public AudioClip clip;
		/// <summary>
		/// This stays true until Stop; Unity's read-only isPlaying turns false by itself when a
		/// non-looping clip ends.
		/// </summary>
		public bool isPlaying;
		/// <summary>Every clip this source played, with Play or PlayOneShot.</summary>
		public List<AudioClip> arrPlayedClip = new List<AudioClip>();

		public float volume { get => m_fVolume; set => m_fVolume = Mathf.Clamp(value, 0f, 1f); }
		public void Play() { isPlaying = true; arrPlayedClip.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip Clip) { arrPlayedClip.Add(Clip); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AndroidJavaObject
	{
		protected string strClassName;
		public AndroidJavaObject(string strClass) { strClassName = strClass; }

		public T GetStatic<T>(string strField)
		{
			Console.WriteLine("[java] " + strClassName + "." + strField);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(strClassName + "." + strField) : default(T);
		}

		public T Call<T>(string strMethod, params object[] arrArg)
		{
			// This prints the call and returns default(T), where Unity invokes the Java method
			// through JNI.
			Console.WriteLine("[java] " + strClassName + "." + strMethod + "(" + string.Join(", ", arrArg) + ")");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string strClass) : base(strClass) { }
	}
}
