/*
 * Runs the game's menus with Unity's immediate-mode GUI. menu_modus picks which Draw_ method OnGUI
 * calls and which Event_ method Update calls on a mouse release, and each Init_ method loads its
 * textures and lays out rectangles before it sets menu_modus. Most screens use a 768-wide
 * reference background scaled by sf from Init_HG, while the save/load and help panels use a square
 * 1024-unit panel scaled by scf. Per-theme statistics in t_stat are read from PlayerPrefs in Awake
 * and written back after each change, and Check_Statistik turns them into unlocks and medals
 * before the high-score entry. Update counts play seconds while the game runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUIScript : MonoBehaviour
{
	/// <summary>
	/// Chooses which screen dimension Init_SaveLoad and Init_Hilfe use to size their square panel.
	/// </summary>
	public int orient; // 0 = Portrait, 1 = Landscape
	public string debug_text = "DEBUG...";
	
	/// <summary>
	/// Theme folder names under dias/, indexed by akt_thema; Awake fills nine entries, so akt_thema
	/// wraps over 0-8 in Event_Neu.
	/// </summary>
	public string[] pthema; // Material fuer Texturen
	/// <summary>
	/// Grid sizes as text; they match the cell counts Start_Spiel builds (2x3=6, 3x4=12, 4x5=20).
	/// </summary>
	string[] pres = {"6","12","20"}; // Rastergroessen
	/// <summary>
	/// Scale for the 1024-unit square panels, set by Init_SaveLoad and Init_Hilfe; separate from
	/// sf.
	/// </summary>
	float scf; // Skalierung fuer Screens
	/// <summary>
	/// The code also uses 8 (one theme's statistics), 9 (unlock or medal screen) and 10 (nothing
	/// drawn, clicks ignored while save/load opens).
	/// </summary>
	public int menu_modus = 0; // 0 = aus, 1 = Menu, 2 = Neu, 3 = Option, 4 = Save/Load, 5 = Hilfe, 6 = Menu_ingame, 7 = Erfolge

	Texture2D bmpDunkel;
	Texture2D bmpHaken;
	Texture2D bmpKreis;
	
	Texture2D bmpMenu;
	Rect rectMenu;
	
	int level_seite=0;
	int stein_seite=0;
	int bg_seite=0;
	int option_seite=0;
	int hilfe_seite=0;
	Rect rectHakenSound;
	
	Texture2D bmpMotiv;
	int akt_motiv = 1; // 0-8
	public int akt_thema = 0; // 0-8
	/// <summary>
	/// Index into the grid sizes; Draw_Neu frames the matching button and Start_Spiel maps it to
	/// columns and rows.
	/// </summary>
	int akt_res = 0; // 0-2
	
	Texture2D bmpSterne;
	int akt_level=1;
	
	/// <summary>
	/// Only indices 1-4 are filled by Get_Dateien and drawn by Draw_SaveLoad.
	/// </summary>
	string[] save_datei = new string[6];
	string[] load_datei = new string[6];
	
	int akt_modus = 2; // STEINE
	int neu_modus;
	int neu_level;
	int neu_design;
	int neu_bg;	

	int menu_breite;
	
	Texture2D bmpReset;
	Rect rectReset;
	Texture2D bmpLevel;
	Texture2D bmpDesign;
	Texture2D bmpRahmen;
	Texture2D[] bmpVorschau;
	Rect[] rectVorschau;
	
	Texture2D bmpBG;
	Texture2D bmpHG;
	Rect rectHG;
	/// <summary>
	/// Scale from the 768-unit reference width to the screen width, set by every Init_HG call; all
	/// rectHG-relative rects multiply by it.
	/// </summary>
	float sf;
	Texture2D bmpLocked;
	
	/// <summary>
	/// Theme number (1-9) whose per-picture counts Draw_Erfolge_Thema shows.
	/// </summary>
	int akt_nr;
	
	/// <summary>
	/// Remembers whether options or help were opened from the main menu (1) or the in-game menu
	/// (6), so their back buttons return there; Init_Neu also writes 2 here.
	/// </summary>
	int last_menu = 0;
	
		
	Texture2D bmpMedalBronze;
	Texture2D bmpMedalSilber;
	Texture2D bmpMedalGold;
	public float start_zeit = 0; // Startzeit
	public float spiel_zeit = 0; // Zeit des Spiels in Sekunden
	/// <summary>
	/// Time.time at which the next play second is counted; starting at 0 lets the first running
	/// frame count at once.
	/// </summary>
	float spiel_zeit_timer; // Timer fuer Sekundenanzeige
	
	Rect rectInfoLeiste;
	Texture2D bmpInfoLeiste;
	Font fntInfo;
	
	/// <summary>
	/// Index 0 is left empty so entries 1-9 match theme numbers (akt_thema+1).
	/// </summary>
	public c_stat[] t_stat;


	MemorizeScript game_script;
	hiscore hs_script;
	
	public Font fntGame;


	/// <summary>
	/// Finds MemorizeScript and hiscore on the same GameObject, loads shared overlay textures and
	/// the font, and opens the main menu; Update and OnGUI read hs_script, so it must be set here
	/// first.
	/// </summary>
	public void Start () {

		// Scripte suchen
		game_script = (MemorizeScript)GetComponent(typeof(MemorizeScript));
		hs_script = (hiscore)GetComponent(typeof(hiscore));
		
		// Bilder
		bmpDunkel = (Texture2D)Resources.Load("gfx/abdunkeln");
		bmpHaken = (Texture2D)Resources.Load("gfx/haken");
		bmpKreis = (Texture2D)Resources.Load("gfx/kreis");
		bmpRahmen = (Texture2D)Resources.Load("gfx/rahmen");
		
		fntGame = (Font)Resources.Load("fonts/fntGame");
		
		Init_Menu();
	}
	
	
	/// <summary>
	/// Runs before Start, so pthema and t_stat exist before any menu or Check_Statistik uses them;
	/// sound and language settings come from utils before Init_Menu picks language-specific
	/// textures.
	/// </summary>
	public void Awake()
	{
		// Steinmotive
		pthema = new string[] {"1","2","3","4","5","6","7","8","9"}; // Material Furr Texture
	
		// Lade Statistik
		Init_Statistik();
		
		utils.Get_Sound();
		utils.Set_Language();
	}
	
	
	// Update is called once per frame
	public void Update ()
	{
		// While the high-score script is in a mode above 0 it owns the screen, so menu clicks are
		// ignored, though the play-time counter below also stops because of this return.
		if(hs_script.hs_modus>0) return; // kein GUI
		
		// Buttons react on mouse release, and only the handler for the current menu_modus runs.
		if(Input.GetKeyUp("mouse 0")) // Menu-Events
		{
			switch(menu_modus)
			{
			case 1:
				Event_Menu();
				break;
			
			case 2:
				Event_Neu();
				break;
			
			case 3:
				Event_Option();
				break;

			case 4:
				Event_SaveLoad();
				break;
				
			case 5:
				Event_Hilfe();
				break;

			case 6:
				Event_Menu_Ingame();
				break;
				
			case 7:
				Event_Erfolge();
				break;
				
			case 8:
				Event_Erfolge_Thema();
				break;
				
			case 9:
				Event_Screen_Erfolg();
				break;
				
			case 10:
				break;
			}
			
			// immer
			if(utils.MausRect(rectReset)) 
			{
			}
		}
		
		
		// Spielzeit zählen
		// -------------------------------------------------------
		if(Time.time > spiel_zeit_timer && game_script.spiel_laeuft)
		{
			// Adds whole seconds only: after a pause the next running frame adds one second and
			// restarts the one-second timer from now, so paused time is not caught up.
			spiel_zeit += 1;
			spiel_zeit_timer = Time.time + 1;
		}
	}
	
	
	// OnGUI 
	// -------------------------------------------------------
	public void OnGUI()
	{
		// Schrift-Einstellungen
		GUI.contentColor = Color.white;
		// Colour and depth are set before the high-score check, so they apply even on frames where
		// no menu is drawn.
		GUI.depth = 0;
		
		if(hs_script.hs_modus>0) return; // kein GUI
		
		switch(menu_modus)
		{
		case 1:
			Draw_Menu();
			break;
		
		case 2:
			Draw_Neu();
			break;
		
		case 3:
			Draw_Option();
			break;

		case 4:
			Draw_SaveLoad();
			break;
			
		case 5:
			Draw_Hilfe();
			break;

		case 6:
			Draw_Menu_Ingame();
			break;
			
		case 7:
			Draw_Erfolge();
			break;
			
		case 8:
			Draw_Erfolge_Thema();
			break;
			
		case 9:
			Draw_Screen_Erfolg();
			break;
					
		case 10:
			break;
		}
	}
	
	
	#region WWW -------------------------------------------------------
	/// <summary>
	/// Returns to the main menu, which also reloads its background and shows the banner again.
	/// </summary>
	public void WWW_Close()
	{
		Init_Menu();
	}
	#endregion

	#region Statistik -------------------------------------------------------
	/// <summary>
	/// Loads nine themes with ten picture counters each from PlayerPrefs keys "s{theme}_{picture}",
	/// plus "s{theme}_medal" and "s{theme}_locked"; a missing lock key counts as locked (default
	/// 1), and theme 1 is always unlocked after loading.
	/// </summary>
	public void Init_Statistik()
	{
		t_stat = new c_stat[10];
		
		// Hole Statistik
		for(int i=1;i<=9;i++)
		{	
			t_stat[i] = new c_stat(); 
			t_stat[i].pair_found = new int[11];
			
			for(int ii=1;ii<=10;ii++)
				t_stat[i].pair_found[ii] = PlayerPrefs.GetInt("s"+i+"_"+ii,0);
				
			t_stat[i].medal = PlayerPrefs.GetInt("s"+i+"_medal",0);
				
			if(PlayerPrefs.GetInt("s"+i+"_locked",1)==1)
				t_stat[i].locked = true;
			else
				t_stat[i].locked = false;
		}
		
		// Freischaltungen
		t_stat[1].locked = false;
	}
	
	
	/// <summary>
	/// thema is 1-9 and nr is 1-10, matching the array layout; each increment rewrites every
	/// theme's keys through Save_Statistik.
	/// </summary>
	public void Inc_Statistik(int thema, int nr)
	{
		Debug.Log("Inc_Statistik() "+thema+" "+nr);
		t_stat[thema].pair_found[nr] = t_stat[thema].pair_found[nr] + 1;
		
		Save_Statistik();
	}
	
	
	/// <summary>
	/// Writes all 9 themes, 12 keys each, using the same key scheme Init_Statistik reads.
	/// </summary>
	public void Save_Statistik()
	{
		// Statistik speichern
		for(int i=1;i<=9;i++)
		{
			for(int ii=1;ii<=10;ii++)
				PlayerPrefs.SetInt("s"+i+"_"+ii,t_stat[i].pair_found[ii]);
				
			PlayerPrefs.SetInt("s"+i+"_medal",t_stat[i].medal);
			
			if(t_stat[i].locked)
				PlayerPrefs.SetInt("s"+i+"_locked",1);
			else
				PlayerPrefs.SetInt("s"+i+"_locked",0);
		}
	}
	
	
	/// <summary>
	/// Looks at the lowest counter of the current theme, so every one of its ten pictures must
	/// reach a threshold. Only one branch runs per call: unlocking the next theme (lowest above 1)
	/// comes before medals, then bronze at 10, silver at 20 and gold at 50, each needing the
	/// previous medal. Example: lowest 12, medal 0, next theme already unlocked gives bronze;
	/// silver needs a later call with lowest at least 20. Reward branches go to screen 9, whose
	/// button then starts the high-score entry that the last branch starts directly.
	/// </summary>
	public void Check_Statistik()
	{	
		// akt_thema counts from 0, while t_stat is indexed from 1.
		int akt = akt_thema+1; // 1-9
		
		// Kleinster Wert
		int kleinsterWert = 99999;
		for(int i=1;i<=10;i++)
			if(t_stat[akt].pair_found[i] < kleinsterWert) kleinsterWert = t_stat[akt].pair_found[i];
			
		Debug.Log ("Check_Statisitik() ... kleinster Wert: "+kleinsterWert);
			
		// 1. Naechstes Thema
		if(akt<9 && t_stat[akt+1].locked && kleinsterWert > 1)
		{
			Debug.Log ("naechsten Level freischalten: "+(akt+1));
			t_stat[akt+1].locked = false;
			Save_Statistik();
			Init_Screen_Erfolg("unlocked",akt+1);
		}
		// 2.1 Bronze-Medaille
		else if(kleinsterWert >= 10 && t_stat[akt].medal == 0)
		{
			t_stat[akt].medal = 1;
			Save_Statistik();
			Init_Screen_Erfolg("medal",1);
		}
		// 2.2 Silber-Medaille
		else if(kleinsterWert >= 20 && t_stat[akt].medal == 1)
		{
			t_stat[akt].medal = 2;
			Save_Statistik();
			Init_Screen_Erfolg("medal",2);
		}
		// 2.3 Gold-Medaille
		else if(kleinsterWert >= 50 && t_stat[akt].medal == 2)
		{
			t_stat[akt].medal = 3;
			Save_Statistik();
			Init_Screen_Erfolg("medal",3);
		}
		// 3.1
		else
		{
			// 3.1 Ok
			utils.Klang("eintrag");
			hs_script.Init_Eintrag(game_script.gesamt_punkte);
		}
	}
	
	
	/// <summary>
	/// Sets every counter of the current theme to 10 in memory only; it is not saved until another
	/// change calls Save_Statistik.
	/// </summary>
	public void Cheat_Statistik()
	{
		int akt = akt_thema+1; // 1-9
		
		for(int i=1;i<=10;i++)
			t_stat[akt].pair_found[i] = 10;
	}
	
	
	/// <summary>
	/// Clears counters and medals, locks all themes except theme 1, and saves at once.
	/// </summary>
	public void Reset_Statistik()
	{
		Debug.Log ("Reset_Statistik()");
		for(int i=1;i<=9;i++)
		{
			for(int ii=1;ii<=10;ii++)
				t_stat[i].pair_found[ii] = 0;
				
			t_stat[i].medal = 0;
			t_stat[i].locked = true;
		}
		
		// Freischaltungen
		t_stat[1].locked = false;
		
		Save_Statistik();
	}

	#endregion

	#region Screen_Erfolg -------------------------------------------------------
	/// <summary>
	/// For "unlocked", data is the newly opened theme number and its logo is shown; for "medal",
	/// data is 1-3 and the medal texture goes into a second slot drawn over the current theme's
	/// logo. Both use the same 296-unit square, and any other value of was still switches to mode
	/// 9.
	/// </summary>
	public void Init_Screen_Erfolg(string was, int data)
	{
		if(was == "unlocked")
		{
			Init_HG("erfolg_next_level_"+utils.cur_lang);
			
			bmpVorschau = new Texture2D[1]; // 0 = Design
			rectVorschau = new Rect[1];
				
			bmpVorschau[0] = (Texture2D)Resources.Load("dias/"+data+"/logo");
			rectVorschau[0] = new Rect(236*sf,rectHG.y+302*sf,296*sf,296*sf);
		}
		
		if(was == "medal")
		{
			Init_HG("erfolg_next_medal_"+utils.cur_lang);
			
			bmpVorschau = new Texture2D[2]; // 0 = Design
			// One rect serves both textures, since Draw_Screen_Erfolg draws the medal on the
			// logo's rect.
			rectVorschau = new Rect[1];
				
			bmpVorschau[0] = (Texture2D)Resources.Load("dias/"+(akt_thema+1)+"/logo");
			rectVorschau[0] = new Rect(236*sf,rectHG.y+302*sf,296*sf,296*sf);
			
			if(data == 1)
				bmpVorschau[1] = (Texture2D)Resources.Load("gfx/medal_bronze");
			if(data == 2)
				bmpVorschau[1] = (Texture2D)Resources.Load("gfx/medal_silber");
			if(data == 3)
				bmpVorschau[1] = (Texture2D)Resources.Load("gfx/medal_gold");
		}
		
		menu_modus = 9;
	}
	
	
	/// <summary>
	/// The confirm button leads to the same high-score entry that Check_Statistik starts when no
	/// reward is earned.
	/// </summary>
	public void Event_Screen_Erfolg()
	{
		if(utils.MausRect(new Rect(287*sf,rectHG.y+722*sf,194*sf,194*sf)))
		{
			utils.Klang("eintrag"); 
			hs_script.Init_Eintrag(game_script.gesamt_punkte);
		}
	}
	
	
	public void Draw_Screen_Erfolg()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);

		GUI.DrawTexture(rectHG,bmpHG);
		
		GUI.DrawTexture(rectVorschau[0],bmpVorschau[0]);

		// Only the medal screen has a second texture to overlay.
		if(bmpVorschau.Length > 1)
			GUI.DrawTexture(rectVorschau[0],bmpVorschau[1]);
	}
	#endregion
		
	#region Menu -------------------------------------------------------
	
	/// <summary>
	/// Frees assets no longer referenced, since each screen replaces its textures, then shows the
	/// banner, plays the menu sound and loads the language-specific background.
	/// </summary>
	public void Init_Menu()
	{
		Resources.UnloadUnusedAssets();
		
		gameObject.SendMessage("MSG_Create_Banner","unten");	
		gameObject.SendMessage("MSG_Show_Banner");
		
		utils.Klang("menu");
		
		Init_HG("menu_"+utils.cur_lang);
			
		menu_modus = 1;
		last_menu = menu_modus;
	}
	
	
	public void Draw_Menu()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);

		GUI.DrawTexture(rectHG,bmpHG);
	}
	
		
	/// <summary>
	/// Seven buttons stacked on the background at about 125-unit steps, each 571x122 reference
	/// units, scaled by sf and offset by rectHG.y.
	/// </summary>
	public void Event_Menu()
	{
		if(utils.MausRect(new Rect(99*sf,rectHG.y+23*sf,571*sf,122*sf))) // Neu
			Init_Neu();
			
		if(utils.MausRect(new Rect(99*sf,rectHG.y+148*sf,571*sf,122*sf))) // Erfolge
			Init_Erfolge();
			
		if(utils.MausRect(new Rect(99*sf,rectHG.y+273*sf,571*sf,122*sf))) // HS
			hs_script.HS_Zeigen();
			
		if(utils.MausRect(new Rect(99*sf,rectHG.y+398*sf,571*sf,122*sf))) // Options
			Init_Option();
			
		if(utils.MausRect(new Rect(99*sf,rectHG.y+522*sf,571*sf,122*sf))) // Hilfe
			Init_Hilfe();
			
		if(utils.MausRect(new Rect(99*sf,rectHG.y+647*sf,571*sf,122*sf))) // save/load
		{
			// Mode 10 draws nothing and ignores clicks until the MSG_Open handler opens the
			// save/load screen.
			menu_modus = 10;
			
			gameObject.SendMessage("MSG_Hide_Banner");
			
			gameObject.SendMessage("MSG_Open");
		}
			
		if(utils.MausRect(new Rect(99*sf,rectHG.y+772*sf,571*sf,122*sf))) // zurück
			Application.Quit();
	}
	
	
	/// <summary>
	/// Mode 0 makes OnGUI and Update skip all menu code.
	/// </summary>
	public void Exit_Menu()
	{
		menu_modus = 0;
		Resources.UnloadUnusedAssets();
	}
	#endregion
	
	#region Menu_Ingame -------------------------------------------------------
	/// <summary>
	/// Setting last_menu to 6 makes help and options return here instead of the main menu.
	/// </summary>
	public void Init_Menu_Ingame()
	{
		Init_HG("menu_ingame_"+utils.cur_lang);
	
		menu_modus = 6;
		last_menu = menu_modus;
	}
	
	
	public void Event_Menu_Ingame()
	{
		if(utils.MausRect(new Rect(99*sf,rectHG.y+284*sf,571*sf,122*sf)))
			Init_Menu();
		if(utils.MausRect(new Rect(99*sf,rectHG.y+409*sf,571*sf,122*sf)))
			Init_Hilfe();
		if(utils.MausRect(new Rect(99*sf,rectHG.y+534*sf,571*sf,122*sf)))
			Init_Option();
		// Closing the in-game menu only sets mode 0; the running game keeps its state.
		if(utils.MausRect(new Rect(99*sf,rectHG.y+656*sf,571*sf,122*sf)))
			menu_modus = 0;
	}
	
	
	public void Draw_Menu_Ingame()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);

		GUI.DrawTexture(rectHG,bmpHG);
	}
	#endregion
	
	#region Neu -------------------------------------------------------
	/// <summary>
	/// Starts on the last mode used and the current theme, loads medal and lock overlays, and sizes
	/// bmpVorschau to four slots of which Hole_Vorschau fills slot 0.
	/// </summary>
	public void Init_Neu()
	{
		Init_HG("setup_game_"+utils.cur_lang);

		// Lade Vorschaudaten
		neu_modus = akt_modus;
		
		bmpVorschau = new Texture2D[4]; // 0 = Design
		Hole_Vorschau();	
		
		// Medaillen
		bmpMedalBronze = (Texture2D)Resources.Load("gfx/medal_bronze");      
		bmpMedalSilber = (Texture2D)Resources.Load("gfx/medal_silber");
		bmpMedalGold = (Texture2D)Resources.Load("gfx/medal_gold");
		
		bmpLocked = (Texture2D)Resources.Load("gfx/locked_"+utils.cur_lang);
		
		menu_modus = 2;
		last_menu = menu_modus;
		Debug.Log("Init_Neu() FERTIG");
	}
	
	
	public void Draw_Neu()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);

		GUI.DrawTexture(rectHG,bmpHG);
			
		GUI.DrawTexture(new Rect(204*sf,rectHG.y+26*sf,352*sf,352*sf),bmpVorschau[0]);
		
		// The lock is drawn before the medals, so a medal image would cover it.
		if(t_stat[akt_thema+1].locked) GUI.DrawTexture(new Rect(204*sf,rectHG.y+26*sf,352*sf,352*sf),bmpLocked);
		if(t_stat[akt_thema+1].medal == 1) GUI.DrawTexture(new Rect(204*sf,rectHG.y+26*sf,352*sf,352*sf),bmpMedalBronze);
		if(t_stat[akt_thema+1].medal == 2) GUI.DrawTexture(new Rect(204*sf,rectHG.y+26*sf,352*sf,352*sf),bmpMedalSilber);
		if(t_stat[akt_thema+1].medal == 3) GUI.DrawTexture(new Rect(204*sf,rectHG.y+26*sf,352*sf,352*sf),bmpMedalGold);
		
		// Frames the selected grid-size button; the three buttons sit at x 90, 281 and 474.
		switch(akt_res)
		{
		case 0: // Resolution
			GUI.DrawTexture(new Rect(90*sf,rectHG.y+475*sf,194*sf,194*sf),bmpRahmen);
			break;
			
		case 1:
			GUI.DrawTexture(new Rect(281*sf,rectHG.y+475*sf,194*sf,194*sf),bmpRahmen);
			break;
			
		case 2:
			GUI.DrawTexture(new Rect(474*sf,rectHG.y+475*sf,194*sf,194*sf),bmpRahmen);
			break;
		}
	}
	
	
	/// <summary>
	/// Arrows cycle through all themes, including locked ones, so locked themes can be previewed;
	/// only the OK button checks the lock.
	/// </summary>
	public void Event_Neu()
	{
		if(utils.MausRect(new Rect(2*sf,rectHG.y+133*sf, 150*sf,146*sf))) // <
		{
			// Wraps around: from theme 0 the left arrow goes to the last entry (8 with nine
			// themes).
			if(akt_thema > 0) akt_thema--;
			else akt_thema = pthema.Length-1;
			
			Hole_Vorschau();
		}
		
		if(utils.MausRect(new Rect(618*sf,rectHG.y+133*sf, 150*sf,146*sf))) // > 
		{
			if(akt_thema < pthema.Length-1) akt_thema++;
			else akt_thema = 0;
			
			Hole_Vorschau();
		}
		
		if(utils.MausRect(new Rect(90*sf,rectHG.y+475*sf, 194*sf,194*sf))) // Res 6
			akt_res = 0;
			
		if(utils.MausRect(new Rect(281*sf,rectHG.y+475*sf, 194*sf,194*sf))) // Res 12
			akt_res = 1;
			
		if(utils.MausRect(new Rect(474*sf,rectHG.y+475*sf, 194*sf,194*sf))) // Res 20
			akt_res = 2;
			
		if(utils.MausRect(new Rect(2*sf,rectHG.y+752*sf, 194*sf,194*sf))) // zurück
			Init_Menu();
			
		if(utils.MausRect(new Rect(547*sf,rectHG.y+752*sf, 194*sf,194*sf)) && !t_stat[akt_thema+1].locked) // ok
			StartCoroutine(Start_Spiel());
	}
	
		
	/// <summary>
	/// Shows the selected theme's logo and passes the same theme name to MemorizeScript.Make_BG, so
	/// both change together when browsing.
	/// </summary>
	public void Hole_Vorschau()
	{
		bmpVorschau[0] = (Texture2D)Resources.Load("dias/"+pthema[akt_thema]+"/logo");
		
		game_script.Make_BG(pthema[akt_thema]);
	}
	
	
	/// <summary>
	/// Coroutine started by the OK button. It hides the menu first, turns akt_res into columns and
	/// rows (0 gives 2x3, 1 gives 3x4, 2 gives 4x5), and yields on game_script.Init_Memorize. The
	/// start sound and the play-time reset come only after that yield.
	/// </summary>
	public IEnumerator  Start_Spiel ()
	{
		int res_x = 0;
		int res_y = 0;
		
		menu_modus = 0;
		akt_modus = neu_modus;
		
		// Resolution
		switch(akt_res)
		{
		case 0:
			res_x = 2;
			res_y = 3;
			break;
			
		case 1:
			res_x = 3;
			res_y = 4;
			break;
			
		case 2:
			res_x = 4;
			res_y = 5;
			break;
		}
		

		gameObject.SendMessage("MSG_Show_Interstitial");
	
		yield return game_script.Init_Memorize(pthema[akt_thema],res_x,res_y);

		utils.Klang("neu");
		
		spiel_zeit = 0;
		
		yield return new WaitForSeconds(0.5f);

	}
	#endregion
	
	#region Option -------------------------------------------------------

	/// <summary>
	/// last_menu is left as it is, so the back button returns to whichever menu opened options.
	/// </summary>
	public void Init_Option()
	{
		Init_HG("options_"+utils.cur_lang);

		menu_modus = 3;
	}


	public void Draw_Option()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);

		GUI.DrawTexture(rectHG,bmpHG);
		
		// Sound
		if(utils.sound_an) GUI.DrawTexture(new Rect( 214*sf, rectHG.y+317*sf ,90*sf,90*sf ),bmpHaken);
	}
	
	
	public void Event_Option()
	{
		if(utils.MausRect(new Rect( 214*sf, rectHG.y+317*sf ,90*sf,90*sf ))) // Sound
		{
			if(utils.sound_an) utils.sound_an=false;
			else utils.sound_an = true;
			// The new setting is handed to utils.Set_Sound right after the toggle.
			utils.Set_Sound();
		}
		
		if(utils.MausRect(new Rect(99*sf,rectHG.y+474*sf, 571*sf,122*sf))) // HS Reset
			hs_script.HS_Reset();
		
		if(utils.MausRect(new Rect(99*sf,rectHG.y+603*sf, 571*sf,122*sf))) // Stat Reset
			Reset_Statistik();
			
		if(utils.MausRect(new Rect(574*sf,rectHG.y+722*sf, 194*sf,194*sf))) // repeat
		{
			if(last_menu == 6)
				Init_Menu_Ingame();
			else
				Init_Menu();
		}
	}
	#endregion
	
	#region Erfolge -------------------------------------------------------
	/// <summary>
	/// Loads all nine theme logos into a 3x3 grid of 202-unit squares with columns at x 36, 284 and
	/// 532, plus the medal and lock overlays.
	/// </summary>
	public void Init_Erfolge()
	{
		Init_HG("erfolge_"+utils.cur_lang);

		bmpVorschau = new Texture2D[9]; 
		rectVorschau = new Rect[9];
		
		for(int i=1;i<=9;i++)
			bmpVorschau[i-1] = (Texture2D)Resources.Load("dias/"+i+"/logo");
				
		rectVorschau[0] = new Rect(36*sf,rectHG.y+39*sf,202*sf,202*sf);
		rectVorschau[1] = new Rect(284*sf,rectHG.y+39*sf,202*sf,202*sf);
		rectVorschau[2] = new Rect(532*sf,rectHG.y+39*sf,202*sf,202*sf);
		rectVorschau[3] = new Rect(36*sf,rectHG.y+265*sf,202*sf,202*sf);
		rectVorschau[4] = new Rect(284*sf,rectHG.y+265*sf,202*sf,202*sf);
		rectVorschau[5] = new Rect(532*sf,rectHG.y+265*sf,202*sf,202*sf);
		rectVorschau[6] = new Rect(36*sf,rectHG.y+495*sf,202*sf,202*sf);
		rectVorschau[7] = new Rect(284*sf,rectHG.y+495*sf,202*sf,202*sf);
		rectVorschau[8] = new Rect(532*sf,rectHG.y+495*sf,202*sf,202*sf);
		
		bmpLocked = (Texture2D)Resources.Load("gfx/locked_"+utils.cur_lang);

		bmpMedalBronze = (Texture2D)Resources.Load("gfx/medal_bronze");      
		bmpMedalSilber = (Texture2D)Resources.Load("gfx/medal_silber");
		bmpMedalGold = (Texture2D)Resources.Load("gfx/medal_gold");
		
		menu_modus = 7;
	}
	
	
	public void Event_Erfolge()
	{
		if(utils.MausRect(new Rect(574*sf,rectHG.y+722*sf,194*sf,194*sf)))
			Init_Menu();
		
		// Only unlocked themes open their detail screen; the loop index matches both the rect
		// (i-1) and t_stat (i).
		for(int i=1;i<=9;i++)
			if(utils.MausRect(rectVorschau[i-1]) && !t_stat[i].locked)
				Init_Erfolge_Thema(i);
	}


	public void Draw_Erfolge()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);

		GUI.DrawTexture(rectHG,bmpHG);
		
		for(int i=1;i<=9;i++)
		{
			GUI.DrawTexture(rectVorschau[i-1],bmpVorschau[i-1]);
			
			if(t_stat[i].medal == 1) GUI.DrawTexture(rectVorschau[i-1],bmpMedalBronze);
			if(t_stat[i].medal == 2) GUI.DrawTexture(rectVorschau[i-1],bmpMedalSilber);
			if(t_stat[i].medal == 3) GUI.DrawTexture(rectVorschau[i-1],bmpMedalGold);
			
			// Drawn last so the lock covers logo and medal.
			if(t_stat[i].locked)  GUI.DrawTexture(rectVorschau[i-1],bmpLocked);
		}
	}


	/// <summary>
	/// Slot 0 stays empty so picture numbers 1-10 match both the texture index and pair_found.
	/// </summary>
	public void Init_Erfolge_Thema(int nr)
	{
		Debug.Log("Init_Erfolge_Thema() "+nr);
		akt_nr = nr;
		
		Init_HG("erfolge_thema_"+utils.cur_lang);

		bmpVorschau = new Texture2D[11]; 
		
		for(int i=1;i<=10;i++)
			bmpVorschau[i] = (Texture2D)Resources.Load("dias/"+nr+"/"+i);
				
		menu_modus = 8;
	}


	public void Event_Erfolge_Thema()
	{
		if(utils.MausRect(new Rect(574*sf,rectHG.y+722*sf,194*sf,194*sf)))
			Init_Erfolge();
	}
	
	
	public void Draw_Erfolge_Thema()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);

		GUI.DrawTexture(rectHG,bmpHG);
		
		// Two columns of five pictures, 140 reference units apart, each with its found-pairs count
		// in a label beside it.
		GUI.DrawTexture(new Rect( 45*sf, rectHG.y+11*sf ,136*sf,136*sf),bmpVorschau[1]);
		GUI.DrawTexture(new Rect( 45*sf, rectHG.y+151*sf ,136*sf,136*sf),bmpVorschau[2]);
		GUI.DrawTexture(new Rect( 45*sf, rectHG.y+291*sf ,136*sf,136*sf),bmpVorschau[3]);
		GUI.DrawTexture(new Rect( 45*sf, rectHG.y+431*sf ,136*sf,136*sf),bmpVorschau[4]);
		GUI.DrawTexture(new Rect( 45*sf, rectHG.y+570*sf ,136*sf,136*sf),bmpVorschau[5]);

		GUI.DrawTexture(new Rect( 429*sf, rectHG.y+11*sf ,136*sf,136*sf),bmpVorschau[6]);
		GUI.DrawTexture(new Rect( 429*sf, rectHG.y+151*sf ,136*sf,136*sf),bmpVorschau[7]);
		GUI.DrawTexture(new Rect( 429*sf, rectHG.y+291*sf ,136*sf,136*sf),bmpVorschau[8]);
		GUI.DrawTexture(new Rect( 429*sf, rectHG.y+431*sf ,136*sf,136*sf),bmpVorschau[9]);
		GUI.DrawTexture(new Rect( 429*sf, rectHG.y+570*sf ,136*sf,136*sf),bmpVorschau[10]);
		
		
		// Worte
		GUI.contentColor = Color.black;
		
		// These GUI.skin settings stay in effect for later GUI calls; Draw_SaveLoad sets its own
		// before drawing.
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = (int)(100*sf);
		
		GUI.Label(new Rect(207*sf, rectHG.y+11*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[1].ToString());
		GUI.Label(new Rect(207*sf, rectHG.y+151*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[2].ToString());
		GUI.Label(new Rect(207*sf, rectHG.y+291*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[3].ToString());
		GUI.Label(new Rect(207*sf, rectHG.y+431*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[4].ToString());
		GUI.Label(new Rect(207*sf, rectHG.y+570*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[5].ToString());

		GUI.Label(new Rect(581*sf, rectHG.y+11*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[6].ToString());
		GUI.Label(new Rect(581*sf, rectHG.y+151*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[7].ToString());
		GUI.Label(new Rect(581*sf, rectHG.y+291*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[8].ToString());
		GUI.Label(new Rect(581*sf, rectHG.y+431*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[9].ToString());
		GUI.Label(new Rect(581*sf, rectHG.y+570*sf, 136*sf,136*sf),t_stat[akt_nr].pair_found[10].ToString());
	}
	#endregion
	
	#region Save/load -------------------------------------------------------
	/// <summary>
	/// Handler for the MSG_Open message sent by Event_Menu, which opens the save/load panel after
	/// mode 10.
	/// </summary>
	public void MSG_Open()
	{
		Init_SaveLoad();
	}
	
	
	/// <summary>
	/// Square panel sized from the screen edge picked by orient, minus 40 pixels, and centred.
	/// Example: portrait 1080x1920 gives mass 1040, scf 1.015625 and the panel at (20, 440).
	/// </summary>
	public void Init_SaveLoad()
	{
		int mass = 0;
		
		bmpMenu = (Texture2D)Resources.Load("gfx/hg_save");
		
		if(orient == 0) mass = Screen.width-40;
		if(orient == 1) mass = Screen.height-40;
		
		rectMenu = new Rect((Screen.width-mass)/2,(Screen.height-mass)/2,mass,mass);
	
		scf = mass / 1024f;
		
		Get_Dateien();
		menu_modus = 4;
	}
	

	public void Draw_SaveLoad()
	{
	
		float bx = rectMenu.x;
		float by = rectMenu.y;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);
		GUI.DrawTexture(rectMenu,bmpMenu);
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.normal.textColor = Color.white;
		GUI.skin.label.fontSize = (int)(80*scf);
		
		for(int i=1;i<=4;i++)
		{
			// Slot
			GUI.skin.label.normal.textColor = Color.black;
			// Slot rows are 163 panel units apart, starting at 110 for the name and 137 for the
			// save and load labels.
			GUI.Label(new Rect(bx+327*scf,by+(110+(i-1)*163)*scf,380*scf,145*scf),save_datei[i]);
			
			// Save/Load
			GUI.skin.label.normal.textColor = Color.white;
			GUI.Label(new Rect(bx+60*scf,by+(137+(i-1)*163)*scf,238*scf,105*scf),utils.LANG("lang_save"));
			GUI.Label(new Rect(bx+736*scf,by+(137+(i-1)*163)*scf,238*scf,105*scf),utils.LANG("lang_load"));
		}
		
		GUI.skin.label.normal.textColor = Color.black;
		GUI.Label(new Rect(bx+89*scf,by+816*scf,612*scf,113*scf),utils.LANG("lang_saveload"));
	}
	

	public void Event_SaveLoad()
	{
		float bx = rectMenu.x;
		float by = rectMenu.y;
		
		for(int i=1;i<=4;i++)
		{
			// Save
			if(utils.MausRect(new Rect(bx+60*scf,by+(137+(i-1)*163)*scf,238*scf,105*scf))) // save
			{
				Debug.Log("Speichern Slot: "+i);
				Get_Dateien();
			}
			
			// load
			if(utils.MausRect(new Rect(bx+736*scf,by+(137+(i-1)*163)*scf,238*scf,105*scf))) // load
				Debug.Log("Load Slot: "+i);
		}
			
		// repeat
		if(utils.MausRect(new Rect(bx+780*scf,by+785*scf,190*scf,190*scf)))
			menu_modus = 1;
	}
	
	
	/// <summary>
	/// A slot without a stored name shows the localized "empty" text instead.
	/// </summary>
	public void Get_Dateien()
	{
		// Datei-Namen holen, falls nicht vorhanden "leer" eintragen
		for(int i=1;i<=4;i++)
			save_datei[i] = PlayerPrefs.GetString("save_name_"+i,utils.LANG("lang_empty"));
	}
	#endregion
	
	#region Hilfe -------------------------------------------------------
	
	/// <summary>
	/// Uses the same square panel layout and scf as Init_SaveLoad, with a language-specific help
	/// image.
	/// </summary>
	public void Init_Hilfe()
	{
		int mass = 0;
		
		bmpMenu = (Texture2D)Resources.Load("gfx/hg_hilfe_"+utils.cur_lang);
		
		if(orient == 0) mass = Screen.width-40;
		if(orient == 1) mass = Screen.height-40;
		
		rectMenu = new Rect((Screen.width-mass)/2,(Screen.height-mass)/2,mass,mass);
	
		scf = mass / 1024f;
		
		menu_modus = 5;
	}
	
	
	public void Draw_Hilfe()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bmpDunkel);
		GUI.DrawTexture(rectMenu,bmpMenu);
	}
	

	public void Event_Hilfe()
	{
		float bx = rectMenu.x;
		float by = rectMenu.y;

		if(utils.MausRect(new Rect(bx+780*scf,by+785*scf,190*scf,190*scf))) // repeat
		{
			if(last_menu == 6) Init_Menu_Ingame();
			else  Init_Menu();
		}
	}
	#endregion
	
	#region allgemein
	
	/// <summary>
	/// Loads the background and sizes it to the full screen width with a 3:4 aspect (height
	/// width*4/3, i.e. 1024*sf), centred vertically. Example: 1080x1920 gives sf 1.40625, height
	/// 1440 and y 240; 768x1024 gives sf 1 and y 0. On a screen wider than 3:4, y is negative and
	/// the background runs past the top and bottom.
	/// </summary>
	public void Init_HG(string was)
	{
		bmpHG = (Texture2D)Resources.Load("gfx/"+was);
		int res_y = Screen.width * 4 / 3;
		sf = Screen.width / 768.0f;
				
		float y = (Screen.height - 1024*sf ) / 2;
		
		rectHG = new Rect(0,y,Screen.width,res_y);
	}
	
	#endregion

}
