using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static state (time, input, PlayerPrefs): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's one GameObject, joined as play/ joins it, on a fresh scene with empty PlayerPrefs.
/// Positions are in the 768x1024 layout, top-left origin.
/// </summary>
public abstract class Szene
{
	protected GUIScript gui;
	protected MemorizeScript memo;
	protected hiscore hs;

	protected Szene()
	{
		PlayerPrefs.DeleteAll();
		Neustart();
	}

	protected void Neustart()
	{
		PlayerLoop.NewScene();
		GameObject spiel = new GameObject("Memorize");
		spiel.AddComponent<Werbung>();
		gui = spiel.AddComponent<GUIScript>();
		memo = spiel.AddComponent<MemorizeScript>();
		hs = spiel.AddComponent<hiscore>();
		spiel.AddComponent<ScreenshotScript>();
		Warte(0.1f);
	}

	protected void Warte(float sekunden)
	{
		for(int i = 0; i < sekunden * 50; i++) PlayerLoop.RunFrame();
	}

	protected void Klick(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.Press("mouse 0");
		PlayerLoop.RunFrame();
		Input.Release("mouse 0");
		PlayerLoop.RunFrame();
	}

	protected void Klick(c_karte karte)
	{
		Klick(karte.rect.x + karte.rect.width / 2, karte.rect.y + karte.rect.height / 2);
	}

	protected string Bild { get { return string.Join("\n", GUI.drawList); } }

	protected string Log(Action aktion)
	{
		TextWriter alt = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { aktion(); } finally { Console.SetOut(alt); }
		return log.ToString();
	}

	// New game of the shown theme, size button at x (187 = 6, 378 = 12, 571 = 20 cards), OK.
	protected void Runde(float groesse = 187)
	{
		Klick(384, 84);
		Klick(groesse, 572);
		Klick(644, 849);
	}

	// Turns the first pair still lying and waits out the reveal; gives its picture.
	protected int Paar()
	{
		c_karte a = memo.t_karte.First(k => k.zustand == 1);
		Klick(a);
		Klick(memo.t_karte.First(k => k != a && k.motiv == a.motiv));
		Warte(1.1f);
		return int.Parse(a.motiv);
	}
}
