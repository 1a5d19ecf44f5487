// Stand-in for Unity's Application, PlayerPrefs and Android bridge (no player, renderer or phone
// here): what the engine would do is logged and kept for the host, screenshots are blank PNGs.
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		// Set by the host; the working folder by default.
		public static string persistentDataPath = Directory.GetCurrentDirectory ();
		public static string openedURL, loadedLevel;
		public static bool quitting;

		/// <summary>
		/// Unity opens the link; this stub only stores it in openedURL and logs it.
		/// </summary>
		public static void OpenURL (string url)
		{
			openedURL = url;
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			quitting = true;
			Debug.Log ("Quit");
		}

		/// <summary>
		/// Unlike Unity, no scene is loaded: the name is only stored and logged.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevel = name;
			Debug.Log ("LoadLevel " + name);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			LoadLevel (name);
			return new AsyncOperation ();
		}

		// A blank 1-bit grey PNG of the screen's size, in persistentDataPath.
		public static void CaptureScreenshot (string filename)
		{
			MemoryStream rows = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (rows, CompressionLevel.SmallestSize))
			{
				z.Write (new byte[Screen.height * (1 + (Screen.width + 7) / 8)]);
			}
			using (FileStream png = File.Create (Path.Combine (persistentDataPath, filename)))
			{
				png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				chunk (png, "IHDR", big_endian ((uint) Screen.width).Concat (big_endian ((uint) Screen.height)).Concat (new byte[] { 1, 0, 0, 0, 0 }).ToArray ());
				chunk (png, "IDAT", rows.ToArray ());
				chunk (png, "IEND", new byte[0]);
			}
			Debug.Log ("CaptureScreenshot " + filename);
		}

		static void chunk (Stream png, string type, byte[] data)
		{
			byte[] typed = Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
			png.Write (big_endian ((uint) data.Length));
			png.Write (typed);
			png.Write (big_endian (Crc32.HashToUInt32 (typed)));
		}

		static byte[] big_endian (uint value)
		{
			byte[] bytes = new byte[4];
			BinaryPrimitives.WriteUInt32BigEndian (bytes, value);
			return bytes;
		}
	}

	// A load here is done at once.
	public class AsyncOperation { }

	public class WaitForEndOfFrame { }

	// Kept as key=value lines in persistentDataPath, read and written through.
	public static class PlayerPrefs
	{
		static string file => Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, string> read ()
		{
			return File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
		}

		public static void SetString (string key, string value)
		{
			Dictionary<string, string> prefs = read ();
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static string GetString (string key) => read ().GetValueOrDefault (key, "");
		public static void SetInt (string key, int value) => SetString (key, value.ToString ());
		public static int GetInt (string key) => int.TryParse (GetString (key), out int value) ? value : 0;
		public static bool HasKey (string key) => read ().ContainsKey (key);
	}

	// Java calls are logged; a result stands for what Java would return.
	public class AndroidJavaObject
	{
		readonly string name;

		/// <summary>
		/// Constructor arguments are ignored here, whereas Unity passes them to the Java
		/// constructor.
		/// </summary>
		public AndroidJavaObject (string className, params object[] args)
		{
			name = className;
		}

		public override string ToString () => name;

		protected T result<T> (string member, object[] args)
		{
			string call = name + "." + member + (args == null ? "" : "(" + string.Join (", ", args) + ")");
			Debug.Log (call);
			return (T) (typeof (T) == typeof (string) ? call : (object) new AndroidJavaObject (call));
		}

		public T Call<T> (string methodName, params object[] args) => result<T> (methodName, args);
		public void Call (string methodName, params object[] args) => result<object> (methodName, args);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public T CallStatic<T> (string methodName, params object[] args) => result<T> (methodName, args);
		/// <summary>
		/// Gives the text "class.field", not the Java field's value as Unity does.
		/// </summary>
		public T GetStatic<T> (string fieldName) => result<T> (fieldName, null);
	}
}
