/*
 * Tests the rules that play rests on: unlocking, medal thresholds, wrong picks with the falling
 * bonus, and hiscore ordering. Most tests set gui.t_stat counts directly and call Check_Statistik
 * instead of playing rounds. They then assert on locks, medals, menu_modus and hs_modus.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The rules that play rests on.
public class Regeln : Szene
{
	void Zaehler(int thema, int anzahl)
	{
		// Only pictures 1 to 10 are set; the count goes to every one of them.
		for(int i = 1; i <= 10; i++) gui.t_stat[thema].pair_found[i] = anzahl;
	}

	[Fact]
	public void Freischaltung_braucht_jedes_Bild_zweimal_und_kommt_vor_der_Medaille()
	{
		// One picture found only once keeps theme 2 locked and just opens the hiscore. At two
		// finds the theme unlocks, and no medal is given despite 50 finds elsewhere.
		Zaehler(1, 50);
		gui.t_stat[1].pair_found[4] = 1;
		gui.Check_Statistik();
		Assert.True(gui.t_stat[2].locked);
		Assert.Equal(1, hs.hs_modus);

		hs.hs_modus = 0;
		gui.t_stat[1].pair_found[4] = 2;
		gui.Check_Statistik();
		Assert.False(gui.t_stat[2].locked);
		Assert.Equal(0, gui.t_stat[1].medal);
		PlayerLoop.RunFrame();
		Assert.Contains("gfx/erfolg_next_level_en", Bild);
	}

	[Fact]
	public void Medaillen_bei_10_20_50_eine_Stufe_je_Rundenende_mit_Logo_des_Themas()
	{
		gui.akt_thema = 4;
		// Theme 6 is unlocked beforehand so that the unlock rule, which comes first, does not take
		// the round ends.
		gui.t_stat[6].locked = false;
		// Worked thresholds: 9 finds give medal 0, 19 give 1, 49 give 2 and 50 give 3. The medal
		// screen (menu_modus 9) shows only on the check where the medal rises; every other check
		// opens the hiscore instead.
		int[] zaehler = { 9, 19, 19, 49, 49, 50 };
		int[] medaille = { 0, 1, 1, 2, 2, 3 };

		for(int i = 0; i < zaehler.Length; i++)
		{
			hs.hs_modus = 0;
			gui.menu_modus = 0;
			Zaehler(5, zaehler[i]);
			gui.Check_Statistik();
			Assert.Equal(medaille[i], gui.t_stat[5].medal);
			Assert.Equal(i == 1 || i == 3 || i == 5 ? 9 : 0, gui.menu_modus);
			Assert.Equal(gui.menu_modus == 9 ? 0 : 1, hs.hs_modus);
		}
		PlayerLoop.RunFrame();
		Assert.Matches("dias/5/logo\n.*gfx/medal_gold", Bild);
	}

	[Fact]
	public void Thema_9_schaltet_nichts_frei()
	{
		// Index 8 is theme 9, which has no next theme, so even two finds each lead straight to the
		// hiscore.
		gui.akt_thema = 8;
		Zaehler(9, 2);
		gui.Check_Statistik();

		Assert.Equal(1, hs.hs_modus);
	}

	[Fact]
	public void Fehlgriff_punktet_nicht_dritte_Karte_wartet_Bonus_faellt_und_beginnt_neu()
	{
		// At 378 the board has 12 cards.
		Runde(378);
		Warte(1);
		int bonus = Bonus();
		Assert.InRange(bonus, 480, 495);

		c_karte a = memo.t_karte[0];
		c_karte b = memo.t_karte.First(k => k.motiv != a.motiv);
		c_karte c = memo.t_karte.First(k => k != a && k != b);
		Klick(a);
		Klick(b);
		Klick(c);
		// A third card clicked while two unlike cards are open stays in state 1.
		Assert.Equal(1, c.zustand);

		Warte(1);
		Assert.Equal(1, a.zustand);
		Assert.Equal(1, b.zustand);
		Assert.Equal(0, memo.gesamt_punkte);
		// Once the pair has turned back, the reading is higher than before the miss, which shows
		// the bonus began anew.
		Assert.InRange(Bonus(), 496, 500);
	}

	int Bonus()
	{
		// Reads the first "Bonus: n" text in the current draw list.
		return int.Parse(Regex.Match(Bild, "Bonus: (\\d+)").Groups[1].Value);
	}

	[Fact]
	public void Hiscore_hoechste_zuerst_zehn_Plaetze_zu_wenig_bleibt_draussen()
	{
		// Table after all inserts: 300 down to 20. The first 10 was pushed out by later scores,
		// and the last 10 is rejected because it does not exceed the tenth place, 20.
		foreach(int punkte in new[] { 50, 300, 100, 20, 70, 90, 10, 80, 60, 40, 30, 10 }) hs.Init_Eintrag(punkte);
		PlayerLoop.RunFrame();

		Assert.Equal(new[] { "300", "100", "90", "80", "70", "60", "50", "40", "30", "20" },
			GUI.drawList.Where(z => z.StartsWith("label")).Select(z => z.Split(' ').Last()));
	}

	[Fact]
	public void Gesperrtes_Thema_startet_nicht_und_oeffnet_keine_Erfolge()
	{
		Klick(384, 84);
		// Paging right selects index 1, which is locked on empty PlayerPrefs, so OK leaves the
		// size screen in mode 2.
		Klick(693, 206);
		Klick(644, 849);
		Assert.Equal(2, gui.menu_modus);

		Klick(99, 849);
		Klick(384, 209);
		// On the achievements screen, clicking the locked theme leaves menu_modus at 7.
		Klick(385, 140);
		Assert.Equal(7, gui.menu_modus);
	}
}
