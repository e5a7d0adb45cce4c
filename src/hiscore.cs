/*
 * Keeps the ten best scores in PlayerPrefs under the keys hs_1 to hs_10. They are loaded in Awake
 * and written back on every change. Init_Eintrag inserts a score and then calls HS_Zeigen, which
 * loads the textures, computes the scale and layout, and sets hs_modus to 1. Update and OnGUI act
 * only while hs_modus is nonzero, and a mouse release on the back button hands control back to
 * GUIScript's menu. sf and rectHG stay zero until HS_Zeigen has run once.
 */
using UnityEngine;

[System.Serializable]
public class hiscore : MonoBehaviour
{
	public int hs_modus = 0; // 0 = aus, 1 = Tabelle
	
	int[] hs_punkte = new int[10]; // die zehn besten, hoechste zuerst
	
	Texture2D bmpDunkel;
	Texture2D bmpHG;
	Rect rectHG;
	float sf;
	
	GUIScript gui_script;
	
	
	public void Awake()
	{
		// A missing key reads as 0, so on empty PlayerPrefs the table is ten zeros.
		for(int i=0;i<10;i++)
			hs_punkte[i] = PlayerPrefs.GetInt("hs_"+(i+1),0);
	}
	
	
	public void Start()
	{
		gui_script = (GUIScript)GetComponent(typeof(GUIScript));
	}
	
	
	public void Update()
	{
		if(hs_modus == 0) return;
		
		// The check fires on the release of the button, not on the press. With sf 1 and rectHG.y 0
		// the button spans x 574 to 768 and y 722 to 916.
		if(Input.GetKeyUp("mouse 0") && utils.MausRect(new Rect(574*sf,rectHG.y+722*sf,194*sf,194*sf))) // zurück
		{
			hs_modus = 0;
			gui_script.Init_Menu();
		}
	}
	
	
	public void OnGUI()
	{
		if(hs_modus == 0) return;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);
		GUI.DrawTexture(rectHG,bmpHG);
		
		GUI.contentColor = Color.black;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = (int)(50*sf);
		
		for(int i=0;i<10;i++)
			GUI.Label(new Rect(134*sf,rectHG.y+(100+i*60)*sf,500*sf,60*sf),(i+1)+".  "+hs_punkte[i]);
	}
	
	
	#region Tabelle -------------------------------------------------------
	public void Init_Eintrag(int punkte)
	{
		Debug.Log("Init_Eintrag() "+punkte);
		
		// Nur Punkte ueber dem zehnten Platz kommen in die Tabelle
		if(punkte > hs_punkte[9])
		{
			// Each lower score is shifted one place down until the slot above holds one at least
			// as high, so equal scores keep the older one above. Example: 300,100,90,... plus 95
			// walks platz from 9 to 2 and gives 300,100,95,90,...; the old tenth falls off.
			int platz = 9;
			while(platz > 0 && hs_punkte[platz-1] < punkte)
			{
				hs_punkte[platz] = hs_punkte[platz-1];
				platz--;
			}
			hs_punkte[platz] = punkte;
			
			HS_Speichern();
		}
		
		// The table opens even when the score did not qualify.
		HS_Zeigen();
	}
	
	
	public void HS_Zeigen()
	{
		bmpDunkel = (Texture2D)Resources.Load("gfx/abdunkeln");
		bmpHG = (Texture2D)Resources.Load("gfx/hiscore_"+utils.cur_lang);
		
		// Wie GUIScript.Init_HG: 768x1024-Layout, nach der Bildschirmbreite skaliert
		sf = Screen.width / 768.0f;
		// The height uses integer arithmetic on Screen.width. On 768x1024, sf is 1 and y is 0.
		rectHG = new Rect(0,(Screen.height - 1024*sf) / 2,Screen.width,Screen.width * 4 / 3);
		
		hs_modus = 1;
	}
	
	
	public void HS_Reset()
	{
		Debug.Log("HS_Reset()");
		// hs_modus is left as it is; only the scores and their keys are zeroed.
		hs_punkte = new int[10];
		HS_Speichern();
	}
	
	
	void HS_Speichern()
	{
		for(int i=0;i<10;i++)
			PlayerPrefs.SetInt("hs_"+(i+1),hs_punkte[i]);
	}
	#endregion
}
