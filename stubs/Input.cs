// Stand-in for the Unity engine: keyboard and mouse input. Not the real UnityEngine; the start
// program and the tests press and release keys and move the mouse through the stand-in-only calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { S }


	public static class Input
	{
		// In Unity's screen coordinates: y counts from the bottom of the screen.
		public static Vector3 mousePosition;

		static HashSet<string> gehalten = new HashSet<string>();
		static HashSet<string> gedrueckt = new HashSet<string>();
		static HashSet<string> losgelassen = new HashSet<string>();

		public static bool GetKey(string name)
		{
			return gehalten.Contains(name);
		}

		public static bool GetKeyDown(string name)
		{
			return gedrueckt.Contains(name);
		}

		public static bool GetKeyUp(string name)
		{
			return losgelassen.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetKeyDown(key.ToString().ToLower());
		}

		// Stand-in only: a key or mouse button ("mouse 0", "left shift", "s") goes down or up.
		public static void Press(string name)
		{
			if(gehalten.Add(name)) gedrueckt.Add(name);
		}

		public static void Release(string name)
		{
			if(gehalten.Remove(name)) losgelassen.Add(name);
		}

		internal static void ClearFlags()
		{
			gedrueckt.Clear();
			losgelassen.Clear();
		}

		internal static void ReleaseAll()
		{
			gehalten.Clear();
			ClearFlags();
			mousePosition = new Vector3(0, 0, 0);
		}
	}
}
