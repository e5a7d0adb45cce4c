/*
 * Drives the whole game through Szene, one test per feature. Each test clicks layout positions,
 * runs frames or waits, and asserts on the scripts' public fields, the last frame's draw list
 * (Bild) or captured console output. Every test starts from empty PlayerPrefs and a fresh scene. A
 * test that needs stored progress sets PlayerPrefs first and then calls Neustart, so the new
 * components read those values.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game offers, in the order a player meets them.
public class Ablauf : Szene
{
	[Fact]
	public void Start_zeigt_Hauptmenue_und_Banner_ueber_gegebenem_Brett()
	{
		// The constructor's first start printed to the real console, so Neustart runs again inside
		// Log to capture the ad messages Werbung logs at start-up.
		string log = Log(Neustart);

		Assert.Contains("Banner erstellt", log);
		Assert.Contains("Banner gezeigt", log);
		// EndsWith fixes the order of the last two draw calls: the darkening overlay first, then
		// the full-screen English menu.
		Assert.EndsWith("gfx/abdunkeln\ntexture 0 0 768 1024 gfx/menu_en", Bild);
		Assert.Equal(12, memo.t_karte.Length);
		// Dealt from the theme the GUI holds, so its pairs count and sound there.
		Assert.All(memo.t_karte, k => Assert.StartsWith("dias/" + (gui.akt_thema + 1) + "/", k.tex.name));
	}

	/// <summary>
	/// Each row pairs a y in the main menu's centre column with the menu_modus that click leaves in
	/// gui.
	/// </summary>
	[Theory]
	[InlineData(84, 2)]
	[InlineData(209, 7)]
	[InlineData(459, 3)]
	[InlineData(583, 5)]
	[InlineData(708, 4)]
	public void Hauptmenue_oeffnet_seinen_Screen(float y, int menu_modus)
	{
		Klick(384, y);

		Assert.Equal(menu_modus, gui.menu_modus);
	}

	[Fact]
	public void Neues_Spiel_blaettert_Themen_und_startet_Groesse()
	{
		Klick(384, 84);
		Klick(99, 849);
		Assert.Equal(1, gui.menu_modus);

		Klick(384, 84);
		// Paging left from theme 0 wraps to index 8, and paging right from 8 wraps back to 0.
		// Theme 9 is locked on empty PlayerPrefs, so its logo is followed by the locked overlay.
		Klick(77, 206);
		Assert.Equal(8, gui.akt_thema);
		Assert.Matches("dias/9/logo\n.*gfx/locked_en", Bild);
		Klick(693, 206);
		Assert.Equal(0, gui.akt_thema);

		Klick(571, 572);
		// The size button at x 571 gives 20 cards, dealt from dias/1 because the picture folder is
		// akt_thema + 1.
		string log = Log(() => Klick(644, 849));

		Assert.Contains("Interstitial", log);
		Assert.Equal(0, gui.menu_modus);
		Assert.Equal(20, memo.t_karte.Length);
		Assert.All(memo.t_karte, k => Assert.StartsWith("dias/1/", k.tex.name));
	}

	[Fact]
	public void Runde_zaehlt_Paare_bis_zum_letzten()
	{
		Runde();
		int bild = Paar();

		// The exact score is not fixed, so only a range is asserted.
		Assert.InRange(memo.gesamt_punkte, 400, 500);
		Assert.Contains("Score: " + memo.gesamt_punkte, Bild);
		// Each found pair also raises theme 1's count for that picture, stored under "s1_" plus
		// the picture number.
		Assert.Equal(1, PlayerPrefs.GetInt("s1_" + bild, 0));

		Paar();
		Paar();
		// Runde's default size is 6 cards, so the third pair ends the round and opens the hiscore
		// table.
		Assert.False(memo.spiel_laeuft);
		Assert.Equal(1, hs.hs_modus);
	}

	[Fact]
	public void Rundenende_mit_Medaille_zeigt_Logo_dann_Hiscore()
	{
		// Theme 2 is stored as unlocked so that this round end awards the bronze medal rather than
		// the unlock, which comes first.
		for(int i = 1; i <= 10; i++) PlayerPrefs.SetInt("s1_" + i, 10);
		PlayerPrefs.SetInt("s2_locked", 0);
		Neustart();

		Runde();
		Paar();
		Paar();
		Paar();
		Assert.Equal(9, gui.menu_modus);
		Assert.Matches("dias/1/logo\n.*gfx/medal_bronze", Bild);

		Klick(384, 819);
		Assert.Equal(1, hs.hs_modus);
		Assert.Contains("1.  " + memo.gesamt_punkte, Bild);
	}

	[Fact]
	public void Hiscores_bleiben_ueber_Neustart_und_zurueck_ins_Menue()
	{
		Runde();
		Paar();
		Paar();
		Paar();
		int punkte = memo.gesamt_punkte;
		// Neustart keeps PlayerPrefs, so the score comes back from hs_1.
		Neustart();

		Klick(384, 334);
		Assert.Equal(1, hs.hs_modus);
		Assert.Contains("1.  " + punkte, Bild);

		// (671, 819) is the centre of hiscore's back button, which sets menu_modus 1 through
		// Init_Menu.
		Klick(671, 819);
		Assert.Equal(0, hs.hs_modus);
		Assert.Equal(1, gui.menu_modus);
	}

	[Fact]
	public void Spielmenue_fuehrt_zu_Hilfe_Optionen_Hauptmenue_und_zurueck_ins_Spiel()
	{
		Runde();
		Klick(50, 30);
		Assert.Equal(6, gui.menu_modus);

		// Help and options opened from the in-game menu both return to mode 6, not to the main
		// menu's mode 1.
		Klick(384, 470);
		Assert.Equal(5, gui.menu_modus);
		Klick(640, 770);
		Assert.Equal(6, gui.menu_modus);

		Klick(384, 595);
		Assert.Equal(3, gui.menu_modus);
		Klick(671, 819);
		Assert.Equal(6, gui.menu_modus);

		Klick(384, 717);
		Assert.Equal(0, gui.menu_modus);

		Klick(50, 30);
		Klick(384, 345);
		Assert.Equal(1, gui.menu_modus);
	}

	[Fact]
	public void Optionen_Sound_aus_Hiscores_und_Statistik_leeren()
	{
		// These are stored values for the options screen to clear: a hiscore, a found count, and
		// theme 2's unlock.
		PlayerPrefs.SetInt("hs_1", 300);
		PlayerPrefs.SetInt("s1_3", 4);
		PlayerPrefs.SetInt("s2_locked", 0);
		Neustart();

		Klick(384, 459);
		Assert.Contains("gfx/haken", Bild);
		Klick(259, 362);
		Assert.DoesNotContain("gfx/haken", Bild);
		// The asserts after the second Neustart show that these two clicks cleared the hiscores
		// and the statistics.
		Klick(384, 535);
		Klick(384, 664);
		Klick(671, 819);
		Assert.Equal(1, gui.menu_modus);

		Neustart();
		// Sound off is read back from PlayerPrefs, so the round logs no "Sound" line; the
		// statistics reset also locks theme 2 again.
		Assert.DoesNotContain("Sound", Log(() => Runde()));
		Assert.Equal(0, PlayerPrefs.GetInt("hs_1", -1));
		Assert.Equal(0, gui.t_stat[1].pair_found[3]);
		Assert.True(gui.t_stat[2].locked);
	}

	[Fact]
	public void Hilfe_und_zurueck()
	{
		Klick(384, 583);
		Assert.Contains("gfx/hg_hilfe_en", Bild);

		Klick(640, 770);
		Assert.Equal(1, gui.menu_modus);
	}

	[Fact]
	public void Erfolge_zeigen_Fundzahlen_eines_offenen_Themas()
	{
		PlayerPrefs.SetInt("s1_7", 5);
		PlayerPrefs.SetInt("s3_medal", 2);
		Neustart();

		Klick(384, 209);
		Assert.Matches("dias/3/logo\n.*gfx/medal_silber\n.*gfx/locked_en", Bild);

		Klick(137, 140);
		Assert.Equal(8, gui.menu_modus);
		// The draw list writes a label as "label x y w h text", and the 5 here is the stored s1_7.
		Assert.Contains("label 581 151 136 136 5", Bild);

		Klick(671, 819);
		Assert.Equal(7, gui.menu_modus);
		Klick(671, 819);
		Assert.Equal(1, gui.menu_modus);
	}

	[Fact]
	public void Speichern_Laden_zeigt_vier_Plaetze_und_zurueck()
	{
		// Slot 2 takes its name from save_name_2; the other slots show LANG("lang_empty"), which
		// is "empty" in English.
		PlayerPrefs.SetString("save_name_2", "Urlaub");
		Neustart();

		Klick(384, 708);
		Assert.Equal(4, gui.menu_modus);
		Assert.Equal(new[] { "empty", "Urlaub", "empty", "empty" },
			GUI.drawList.Where(z => z.EndsWith(" empty") || z.EndsWith(" Urlaub")).Select(z => z.Split(' ').Last()));

		Klick(640, 770);
		Assert.Equal(1, gui.menu_modus);
	}

	[Fact]
	public void Statistik_bleibt_ueber_Neustart_und_Thema_1_offen()
	{
		Runde();
		int bild = Paar();
		gui.t_stat[2].locked = false;
		gui.t_stat[3].medal = 2;
		// Theme 1 is saved as locked, yet it comes back unlocked after Neustart.
		gui.t_stat[1].locked = true;
		gui.Save_Statistik();

		Neustart();
		Assert.Equal(1, gui.t_stat[1].pair_found[bild]);
		Assert.False(gui.t_stat[2].locked);
		Assert.Equal(2, gui.t_stat[3].medal);
		Assert.False(gui.t_stat[1].locked);
	}

	[Fact]
	public void Shift_S_schreibt_den_ersten_freien_Screenshot()
	{
		// screen0001 exists and screen0002 is removed, so the first free name is 0002.
		File.WriteAllText("save/screen0001.png", "");
		File.Delete("save/screen0002.png");

		Input.Press("left shift");
		Input.Press("s");
		PlayerLoop.RunFrame();
		Input.Release("s");
		Input.Release("left shift");
		Warte(0.6f);

		Assert.Contains("gfx/menu_en", File.ReadAllText("save/screen0002.png"));
	}

	[Fact]
	public void Deutsch_nach_Systemsprache()
	{
		CultureInfo alt = CultureInfo.CurrentUICulture;
		// A "de" UI culture makes Application.systemLanguage German; the finally block restores
		// the culture even if Neustart throws.
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		try { Neustart(); } finally { CultureInfo.CurrentUICulture = alt; }

		Assert.Contains("gfx/menu_de", Bild);
		Runde();
		// The labels come from LANG, so German shows "Punkte".
		Assert.Matches("Bonus: \\d+ Punkte: 0", Bild);
	}

	[Fact]
	public void Beenden()
	{
		Klick(384, 833);

		Assert.True(Application.quitRequested);
	}
}
