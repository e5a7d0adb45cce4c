// Stand-in for the Unity engine: assets, sound and PlayerPrefs. Not the real UnityEngine: assets
// are the files under the Resources folder beside the program, named by their resource path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class AudioClip : Object { }


	public static class Resources
	{
		// The file of that path under Resources/, whatever its extension; null when there is none.
		public static Object Load(string path)
		{
			string datei = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if(!Directory.Exists(Path.GetDirectoryName(datei))) return null;

			foreach(string gefunden in Directory.GetFiles(Path.GetDirectoryName(datei), Path.GetFileName(datei) + ".*"))
			{
				Object asset = null;
				switch(Path.GetExtension(gefunden))
				{
				case ".png": asset = new Texture2D(); break;
				case ".ttf": asset = new Font(); break;
				case ".wav": asset = new AudioClip(); break;
				}
				if(asset == null) continue;
				asset.name = path;
				return asset;
			}
			return null;
		}

		public static void UnloadUnusedAssets()
		{
			// Nothing is held that could be freed.
		}
	}


	public class AudioSource : Component
	{
		// There is no audio device: the clip is only logged.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("Sound " + clip.name);
		}
	}


	// Kept in a plain text file in the working directory, one "key=value" a line.
	public static class PlayerPrefs
	{
		const string datei = "PlayerPrefs.txt";
		static Dictionary<string, string> werte;

		static Dictionary<string, string> Werte()
		{
			if(werte != null) return werte;
			werte = new Dictionary<string, string>();
			if(File.Exists(datei))
			{
				foreach(string zeile in File.ReadAllLines(datei))
				{
					int trenner = zeile.IndexOf('=');
					if(trenner > 0) werte[zeile.Substring(0, trenner)] = zeile.Substring(trenner + 1);
				}
			}
			return werte;
		}

		static void Setze(string key, string value)
		{
			if(Werte().TryGetValue(key, out string alt) && alt == value) return;
			werte[key] = value;
			Schreiben();
		}

		static void Schreiben()
		{
			List<string> zeilen = new List<string>();
			foreach(KeyValuePair<string, string> paar in werte) zeilen.Add(paar.Key + "=" + paar.Value);
			File.WriteAllLines(datei, zeilen);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Werte().TryGetValue(key, out string wert) ? int.Parse(wert) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Setze(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue)
		{
			return Werte().TryGetValue(key, out string wert) ? wert : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Setze(key, value);
		}

		public static void DeleteAll()
		{
			Werte().Clear();
			Schreiben();
		}
	}
}
