/*
 * Runs a memory card game. Init_Memorize picks random motif numbers, puts each on two cards,
 * shuffles them and lays them out as a grid sized to the screen. Update turns clicks on face-down
 * cards into Klick_Karte coroutines, which reveal two cards, compare them after one second and
 * either remove them as a pair or turn them back. A bonus counter drops every tenth of a second
 * and is added to the score for each found pair. OnGUI draws the background, cards, info bar and
 * menu button, and both Update and OnGUI do nothing while GUIScript's menu_modus is above zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class c_karte {
	public Texture2D tex;
    public string motiv;
    public Rect rect;
	/// <summary>
	/// Cards in state 0 are neither drawn nor clickable, state 1 shows the blank texture and
	/// accepts clicks, and state 2 shows the motif.
	/// </summary>
	public int zustand; // 0 = liegt   1 = liegt Sicht 2 = aufgedeckt
	
}

[System.Serializable]
public class MemorizeScript : MonoBehaviour {
	
	/// <summary>
	/// Until Init_Memorize runs, paare is zero, so the loops in Update and Draw_Memorize touch no
	/// element.
	/// </summary>
	public c_karte[] t_karte;

	private int teile_x;
	private int teile_y;
	private int paare;

	private int dia_breite;
	private int dia_startx;
	private int dia_starty;

	private Texture2D texBlanko;

	private Texture2D texBG;
	private Rect rectBG;

	/// <summary>
	/// Indices of the first and second revealed card, -1 when empty; while the second is set,
	/// further clicks do nothing until the comparison resets both.
	/// </summary>
	private int auswahl1;
	private int auswahl2;

	/// <summary>
	/// Ratio of the screen to a 768 by 1024 reference; the layout uses only scy, to scale a
	/// vertical margin.
	/// </summary>
	private float scx;
	private float scy;

		//menu
	private Rect rectMenuButton;
	private Texture2D bmpMenuButton;
	private Rect rectInfoLeiste;
	private Texture2D bmpInfoLeiste;
	
	private int menu_breite;

	//spielinfo
	public int gesamt_punkte = 0;
	/// <summary>
	/// Set to 500 after every comparison and new game, then reduced by 1 per 0.1 second tick down
	/// to 0, so a pair found about 2 seconds after the last attempt adds roughly 480.
	/// </summary>
	private int bonus_punkte = 0;
	
	public float spiel_zeit = 0;
	private float spiel_zeit_timer = 0;

	private int gefundene_paare = 0;
	
	public bool spiel_laeuft = false;
	
	//script
	private GUIScript gui_script;
	private hiscore hs_script;
	
	
	void Awake() {
		
		scx =  Screen.width / 768f;
		scy = Screen.height / 1024f;
	}
	
	/// <summary>
	/// Init_SpielInfo must run before Init_Memorize because the card layout reads menu_breite; the
	/// yield delays game setup by one frame.
	/// </summary>
	IEnumerator Start () {
		
		gui_script = GetComponent<GUIScript>();
		hs_script = GetComponent<hiscore>();
		
		int button_hoehe = Screen.height / 15;
		rectMenuButton = new Rect(0, 0, button_hoehe*2, button_hoehe);
		bmpMenuButton = (Texture2D)Resources.Load("gfx/icon_menu");
		
		Init_SpielInfo();
		
		yield return null;
		
		Init_Memorize(gui_script.pthema[gui_script.akt_thema], 3, 4);
	}
	

	void Update () {
		
		if(gui_script.menu_modus > 0) return;
		
		if(Input.GetKeyDown("mouse 0")) {
			
			int klick_nr = -1;
			// Only face-down cards react, so clicks on revealed or removed cards are ignored.
			for(int i = 0; i < paare*2;i++) {
				if(utils.MausRect(t_karte[i].rect) && t_karte[i].zustand == 1) {
					klick_nr = i;
					break;
				}
			}
			
			if(klick_nr >= 0) StartCoroutine(Klick_Karte(klick_nr));
			
			if(utils.MausRect(rectMenuButton) && gui_script.menu_modus == 0) {
				gui_script.Init_Menu_Ingame();
		    }
		    
		}
		
		// A deadline rather than frame time drives the clock, so spiel_zeit grows by at most 0.1
		// per frame however long the frame was.
		if(Time.time > spiel_zeit_timer && spiel_laeuft == true) {
			
			spiel_zeit += 0.1f;
			
			bonus_punkte--;
			if(bonus_punkte < 0) bonus_punkte = 0;

	        spiel_zeit_timer = Time.time + 0.1f;
	      }
		
	}

	void OnGUI () {
		if(gui_script.menu_modus > 0) return;
		
		if(texBG != null) GUI.DrawTexture(rectBG, texBG);
		
		Draw_Memorize();
		
		Draw_SpielInfo();
		
		GUI.DrawTexture(rectMenuButton, bmpMenuButton);
	}
	
	
	void Spiel_Fertig() {
		
		// The flag makes the statistics check run once per game even if this is called again.
		if(spiel_laeuft == true) {
			spiel_laeuft = false;
			
			Debug.Log("Fertig!!!");
			
			gui_script.Check_Statistik();

		}
	}
	
	
	//info: punkte zeit in leiste am rand
	void Init_SpielInfo() {
		
		menu_breite = Screen.height / 15;
		rectInfoLeiste = new Rect(0, 0, Screen.width, menu_breite);
		bmpInfoLeiste = (Texture2D)Resources.Load("gfx/info_leiste");

	}
	
	void Draw_SpielInfo() {
		
		string zeit = Get_Spielzeit();
		string score_text = utils.LANG("lang_score") + ": " + gesamt_punkte;
		string bonus_text = utils.LANG("lang_bonus") + ": " + bonus_punkte;
		string abst = " ";
	
		GUI.skin.label.font = gui_script.fntGame;
		GUI.skin.label.fontSize = (int)(rectInfoLeiste.height*0.3f);
		GUI.DrawTexture(rectInfoLeiste, bmpInfoLeiste);
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
 		GUI.skin.label.normal.textColor = Color.white;

		GUI.Label(new Rect(rectMenuButton.width+5, 0, Screen.width - rectMenuButton.width-5 , menu_breite),zeit + abst + bonus_text + abst + score_text);
	}

	string Get_Spielzeit() {
		
	    // Example: 3725 seconds gives 1 hour, 125 / 60 = 2 minutes and 5 seconds, shown as
	    // "1:02:05".
	    int stunde  = (int)(spiel_zeit / 3600);
	    int minute = (int)(spiel_zeit % 3600)/60;
	    int sekunde  = (int)(spiel_zeit % 60);

	    return stunde + ":" + minute.ToString("00") + ":" + sekunde.ToString("00");
	}
	
	//spiel
	IEnumerator Klick_Karte(int nr) {
		
		if(auswahl1 < 0) {
			auswahl1 = nr;
			t_karte[auswahl1].zustand = 2;
			
			utils.Klang("karte");
			
		}
		else if(auswahl2 < 0) {
			auswahl2 = nr;
			t_karte[auswahl2].zustand = 2;
			
			utils.Klang("karte");
			
			// The one second pause keeps both cards visible before they are compared.
			yield return new WaitForSeconds(1);
			
			if(t_karte[auswahl1].motiv == t_karte[auswahl2].motiv) {
				t_karte[auswahl1].zustand = 0;
				t_karte[auswahl2].zustand = 0;
				
				gesamt_punkte = gesamt_punkte + bonus_punkte;
				
				// A theme-specific sound is tried first; when KlangDir returns false the generic
				// sound plays.
				if(utils.KlangDir("dias/" + (gui_script.akt_thema+1) + "/pair") == false) utils.Klang("paar");
				
				gefundene_paare++;
				// Motifs are the numbers 1 to 10 written by Init_Memorize, so int.Parse can read
				// them.
				gui_script.Inc_Statistik(gui_script.akt_thema + 1, int.Parse(t_karte[auswahl1].motiv));
				
				if(gefundene_paare >= paare) Spiel_Fertig();
			}
			else {
				if(utils.KlangDir("dias/" + (gui_script.akt_thema+1) + "/no") == false) utils.Klang("caw");
				
				t_karte[auswahl1].zustand = 1;
				t_karte[auswahl2].zustand = 1;
			}
			
			auswahl1 = -1;
			auswahl2 = -1;
			bonus_punkte = 500;
		}
		
	}
	
	void Draw_Memorize() {
		
	    for (int nr = 0; nr < paare*2; nr++) {
	      
	      int zust = t_karte[nr].zustand;
	      if(zust == 1) {
	      	GUI.DrawTexture(t_karte[nr].rect, texBlanko);

	      }
	      else if(zust == 2) {
	      	GUI.DrawTexture(t_karte[nr].rect, t_karte[nr].tex);
	      }
	      
	    }
        
	}
	
	
	
	
	public bool Init_Memorize(string thema, int tx, int ty) {
		
	    Resources.UnloadUnusedAssets();
	    
	    teile_x = tx;
		teile_y = ty;
		// Integer division: a 3 by 3 grid gives 4 pairs and leaves the ninth slot null, which no
		// loop reads because all stop at paare*2.
		paare = (teile_x * teile_y) / 2;
		
		Debug.Log("paare: " + paare);
		
		t_karte = new c_karte [teile_x * teile_y];
		
		// Ten motif numbers mixed by 100 random swaps; paare must not exceed 10 or werte[i] runs
		// past the array.
		int[] werte = new int[10];
		int i;
		for(i=0;i<werte.Length;i++) werte[i] = i+1;

		int j;
		int z1, z2;
		int dummy;
		for(j=1;j<=100;j++) {
			z1 = Random.Range(0, werte.Length);
			z2 = Random.Range(0, werte.Length);
			
			dummy = werte[z1];
			werte[z1] = werte[z2];
			werte[z2] = dummy;
		}

		// Card i and card i+paare get the same motif, so each chosen motif appears exactly twice.
		for(i=0;i<paare;i++) {
			
			t_karte[i] = new c_karte();
			t_karte[i].motiv = werte[i].ToString();
			
			t_karte[i+paare] = new c_karte();
			t_karte[i+paare].motiv = werte[i].ToString();
		}
		
		// Only the motif strings are swapped, and textures are loaded afterwards so each card's
		// texture matches its motif.
		for(i=0;i<100;i++) {
			
			z1 = Random.Range(0, paare*2);
			z2 = Random.Range(0, paare*2);
			
			string dum;
			dum = t_karte[z1].motiv;
			t_karte[z1].motiv = t_karte[z2].motiv;
			t_karte[z2].motiv = dum;
		}
		
		for(i=0;i<paare*2;i++) {
			t_karte[i].tex = (Texture2D)Resources.Load("dias/" + thema + "/" + t_karte[i].motiv);
		}
		
		int h_menu = menu_breite + 5;
		int rand_f = 2;
		
		// Example at 768 by 1024: menu_breite 68, h_menu 73, so (951 - 6 - 10) / 4 gives 233
		// pixels per card.
		dia_breite = (int)(((Screen.height - h_menu) - ((teile_y-1)*rand_f)- 10f*scy) / teile_y);
		
		// If the height-based size makes the row too wide, the size is taken from the screen width
		// instead.
		if((teile_x-1)*rand_f + teile_x*dia_breite > Screen.width) {
			dia_breite = (Screen.width - h_menu - ((teile_x-1)*rand_f))/ teile_x;
		}
		
		int ydif = (teile_y-1)*rand_f + teile_y*(dia_breite+rand_f);
		dia_starty = (Screen.height - h_menu - ydif) / 2 + h_menu;
		dia_startx = (Screen.width - teile_x*dia_breite - (teile_x-1)*rand_f) / 2;
		
		Debug.Log("dia_startx: " + dia_startx + " dia_breite: " + dia_breite + "dia_starty: " + dia_starty);
				
		for(i=0;i<paare*2;i++) {
			
			// Cards are placed row by row, teile_x per row, each step being card size plus a 2
			// pixel gap.
			int x = dia_startx + ((i % teile_x)*(dia_breite+rand_f));
			int y = dia_starty + ((i / teile_x)*(dia_breite+rand_f));
			
			
			
			t_karte[i].rect = new Rect(x,y,dia_breite, dia_breite);
			t_karte[i].zustand = 1;
		}
		
		texBlanko = (Texture2D)Resources.Load("dias/" + thema + "/blanko");
		
		Make_BG(thema);
		
		utils.Klang("neu");
		
		auswahl1 = -1;
		auswahl2 = -1;
		
		gesamt_punkte = 0;
		spiel_zeit = 0;
		bonus_punkte = 500;
		
		gefundene_paare = 0;
		
		spiel_laeuft = true;
		
		return true;
	}
	
	public void Make_BG(string thema) {
		
		// The background fills the whole screen and is drawn first in OnGUI, under the cards.
		texBG = (Texture2D)Resources.Load("dias/" + thema + "/bg");
		rectBG = new Rect(0, 0, Screen.width, Screen.height);

	}
	
	
}
