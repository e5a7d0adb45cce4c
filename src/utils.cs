/*
 * Static helpers used by the game's scripts. They keep a sound switch persisted as PlayerPrefs
 * "sound", play clips loaded from Resources, and look up texts in a two-language table keyed by
 * language prefix. They also test whether the mouse lies inside a GUI rectangle. cur_lang stays
 * "en" until Set_Language has run, so texts and per-language resource paths built earlier are
 * English.
 */
using UnityEngine;
using System.Collections;

public static class utils
{
	public static bool sound_an = true;
	public static string cur_lang = "en"; // "de" oder "en"
	
	
	#region Sound -------------------------------------------------------
	public static void Get_Sound()
	{
		// A missing key counts as on; any stored value other than 1 counts as off.
		sound_an = PlayerPrefs.GetInt("sound",1) == 1;
	}
	
	
	public static void Set_Sound()
	{
		if(sound_an) PlayerPrefs.SetInt("sound",1);
		else PlayerPrefs.SetInt("sound",0);
	}
	
	
	public static void Klang(string name)
	{
		KlangDir("sounds/"+name);
	}
	
	
	// false, wenn es den Klang nicht gibt: der Aufrufer nimmt dann seinen Standardklang
	public static bool KlangDir(string pfad)
	{
		AudioClip clip = (AudioClip)Resources.Load(pfad);
		if(clip == null) return false;
		
		// With sound off the clip is still loaded and true is returned, so the caller does not
		// fall back to its default sound.
		if(sound_an) AudioSource.PlayClipAtPoint(clip, Vector3.zero);
		return true;
	}
	#endregion
	
	#region Sprache -------------------------------------------------------
	static Hashtable texte = new Hashtable()
	{
		{"de_lang_score", "Punkte"},	{"en_lang_score", "Score"},
		{"de_lang_bonus", "Bonus"},		{"en_lang_bonus", "Bonus"},
		{"de_lang_save", "Speichern"},	{"en_lang_save", "Save"},
		{"de_lang_load", "Laden"},		{"en_lang_load", "Load"},
		{"de_lang_saveload", "Speichern / Laden"},	{"en_lang_saveload", "Save / Load"},
		{"de_lang_empty", "leer"},		{"en_lang_empty", "empty"},
	};
	
	
	public static void Set_Language()
	{
		if(Application.systemLanguage == SystemLanguage.German) cur_lang = "de";
		else cur_lang = "en";
		
		Debug.Log("Set_Language() "+cur_lang);
	}
	
	
	public static string LANG(string key)
	{
		// Example: cur_lang "de" and key "lang_score" look up "de_lang_score", which gives
		// "Punkte". The Hashtable yields null for an unknown key, so that key comes back
		// unchanged.
		string text = (string)texte[cur_lang+"_"+key];
		if(text == null) return key;
		return text;
	}
	#endregion
	
	#region Maus -------------------------------------------------------
	// r in GUI-Koordinaten (oben links), die Maus zaehlt y von unten
	public static bool MausRect(Rect r)
	{
		// Example: with Screen.height 1024, a mouse at y 1000 counted from the bottom is y 24 in
		// GUI terms.
		return r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}
	#endregion
}
