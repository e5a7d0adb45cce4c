// Stand-in for the Unity engine: objects, components and the player loop, as far as the game's
// scripts use them. Not the real UnityEngine; a plain replacement that lets the scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}


	public class Component : Object
	{
		public GameObject gameObject;

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}


	public class MonoBehaviour : Component
	{
		// Runs the coroutine at once up to its first yield, as Unity does.
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Starte_Coroutine(routine);
		}
	}


	public class GameObject : Object
	{
		List<Component> komponenten = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T komponente = new T();
			komponente.gameObject = this;
			komponenten.Add(komponente);
			if(komponente is MonoBehaviour mb)
			{
				PlayerLoop.Anmelden(mb);
				PlayerLoop.Rufe(mb, "Awake");
			}
			return komponente;
		}

		public Component GetComponent(Type type)
		{
			return komponenten.Find(k => type.IsInstanceOfType(k));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		// Calls the method of that name, with no parameter or one, on every component.
		public void SendMessage(string methodName, object value)
		{
			bool empfangen = false;
			foreach(Component k in komponenten.ToArray())
			{
				foreach(MethodInfo m in k.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					if(m.Name != methodName || m.GetParameters().Length > 1) continue;
					m.Invoke(k, m.GetParameters().Length == 1 ? new object[] { value } : null);
					empfangen = true;
					break;
				}
			}
			if(!empfangen) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}


	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}


	/// <summary>
	/// Stand-in only: what the Unity player does each frame. Start of components not yet started,
	/// Update, due coroutines, OnGUI into a fresh draw list, then the key flags are cleared.
	/// </summary>
	public static class PlayerLoop
	{
		class Coroutine
		{
			public Stack<IEnumerator> stapel = new Stack<IEnumerator>();
			public float warten_bis;
			public int frame;
		}

		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> gestartet = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static int frame_nr = 0;

		public static void NewScene()
		{
			behaviours.Clear();
			gestartet.Clear();
			coroutines.Clear();
			frame_nr = 0;
			Time.time = 0;
			Input.ReleaseAll();
			GUI.drawList.Clear();
			Application.quitRequested = false;
		}

		public static void RunFrame()
		{
			frame_nr++;
			Time.time = frame_nr / 50f;

			foreach(MonoBehaviour mb in behaviours.ToArray())
			{
				if(gestartet.Contains(mb)) continue;
				gestartet.Add(mb);
				Rufe(mb, "Start");
			}

			foreach(MonoBehaviour mb in gestartet.ToArray()) Rufe(mb, "Update");

			foreach(Coroutine c in coroutines.ToArray())
			{
				if(c.frame < frame_nr && Time.time >= c.warten_bis && !Weiter(c)) coroutines.Remove(c);
			}

			GUI.drawList.Clear();
			foreach(MonoBehaviour mb in gestartet.ToArray()) Rufe(mb, "OnGUI");

			Input.ClearFlags();
		}

		internal static void Anmelden(MonoBehaviour mb)
		{
			behaviours.Add(mb);
		}

		// A life-cycle method, public or private; one that returns IEnumerator runs as a coroutine.
		internal static void Rufe(MonoBehaviour mb, string methode)
		{
			MethodInfo m = mb.GetType().GetMethod(methode, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if(m == null) return;
			try
			{
				if(m.Invoke(mb, null) is IEnumerator routine) Starte_Coroutine(routine);
			}
			catch(TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal static void Starte_Coroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.stapel.Push(routine);
			if(Weiter(c)) coroutines.Add(c);
		}

		// Runs the coroutine to its next yield; false when it has ended or failed.
		static bool Weiter(Coroutine c)
		{
			while(c.stapel.Count > 0)
			{
				IEnumerator oben = c.stapel.Peek();
				try
				{
					if(!oben.MoveNext())
					{
						c.stapel.Pop();
						continue;
					}
				}
				catch(Exception e)
				{
					Debug.Log(e);
					return false;
				}

				if(oben.Current is IEnumerator verschachtelt)
				{
					c.stapel.Push(verschachtelt);
					continue;
				}

				WaitForSeconds warten = oben.Current as WaitForSeconds;
				c.warten_bis = warten != null ? Time.time + warten.seconds : 0;
				c.frame = frame_nr;
				return true;
			}
			return false;
		}
	}


	public static class Time
	{
		public static float time;
	}


	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}


	public static class Random
	{
		static System.Random zufall = new System.Random();

		public static int Range(int min, int max)
		{
			return zufall.Next(min, max);
		}
	}


	public static class Screen
	{
		public static int width = 768;
		public static int height = 1024;
	}


	public enum SystemLanguage { English, German }


	public static class Application
	{
		public static bool isEditor = true;

		// Stand-in only: set by Quit(); the start then ends.
		public static bool quitRequested;

		public static SystemLanguage systemLanguage
		{
			get { return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? SystemLanguage.German : SystemLanguage.English; }
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit()");
			quitRequested = true;
		}

		// There is no renderer: the stand-in's screen is the last frame's draw list.
		public static void CaptureScreenshot(string filename)
		{
			System.IO.File.WriteAllLines(filename, GUI.drawList);
		}
	}
}
