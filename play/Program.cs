// The start: does the Unity player's part. It builds the scene's one GameObject, runs frames and
// reads commands from standard input, one a line, printing the last frame's draw list after each:
//   click X Y      mouse to X Y (top-left origin), one frame with "mouse 0" down, one with it up
//   key K          key K pressed for one frame, then released
//   shiftkey K     the same with left shift held
//   wait SECONDS   frames for that long
using System;
using System.Globalization;
using UnityEngine;

GameObject spiel = new GameObject("Memorize");
spiel.AddComponent<Werbung>();
spiel.AddComponent<GUIScript>();
spiel.AddComponent<MemorizeScript>();
spiel.AddComponent<hiscore>();
spiel.AddComponent<ScreenshotScript>();
PlayerLoop.RunFrame();

string zeile;
while(!Application.quitRequested && (zeile = Console.ReadLine()) != null)
{
	string[] wort = zeile.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if(wort.Length == 0) continue;

	switch(wort[0])
	{
	case "click":
		Input.mousePosition = new Vector3(Zahl(wort[1]), Screen.height - Zahl(wort[2]), 0);
		Tippen("mouse 0");
		break;

	case "key":
		Tippen(wort[1]);
		break;

	case "shiftkey":
		Input.Press("left shift");
		Tippen(wort[1]);
		Input.Release("left shift");
		PlayerLoop.RunFrame();
		break;

	case "wait":
		for(int i = 0; i < (int)(Zahl(wort[1]) * 50) && !Application.quitRequested; i++) PlayerLoop.RunFrame();
		break;

	default:
		Console.WriteLine("unknown command: " + zeile);
		continue;
	}

	Console.WriteLine("-- " + zeile);
	foreach(string draw in GUI.drawList) Console.WriteLine(draw);
}

static float Zahl(string text)
{
	return float.Parse(text, CultureInfo.InvariantCulture);
}

static void Tippen(string taste)
{
	Input.Press(taste);
	PlayerLoop.RunFrame();
	Input.Release(taste);
	PlayerLoop.RunFrame();
}
