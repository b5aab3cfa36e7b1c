// J46 catch the falling food (scene 3): the intro's countdown, the catcher, the miss zone and the end of a run.
using UnityEngine;
using Xunit;

public class FoodDropTest : MiniIgra
{
	/// <summary>
	/// ok2 and lose2 are where dropped good and bad items appear; Padne watches them.
	/// </summary>
	UputstvoDrop uputstvo;
	KontrolaVocke igra;
	ImpactVocke hvata, dno;
	Transform ok2, lose2;
	GameObject vocke;

	/// <summary>
	/// Builds the scene in code. There are four item templates, with Bomba under the bad-food
	/// holder and the rest under the good one, all inactive and parked at y 10.
	/// </summary>
	public FoodDropTest()
	{
		Kamera();
		vocke = new GameObject("Vocke");
		Transform ok = Drzac("OkVocke"), lose = Drzac("PokvareneVocke");
		ok2 = Drzac("OkVocke2");
		lose2 = Drzac("PokvareneVocke2");
		foreach (var ime in new[] { "Hrana0", "Hrana1", "coinHolder", "Bomba" })
		{
			var v = new GameObject(ime);
			v.SetActive(false);
			v.transform.parent = ime == "Bomba" ? lose : ok;
			v.transform.position = new Vector3(0, 10, 0);
			v.AddComponent<BoxCollider>();
			v.AddComponent<Animation>();
			v.AddComponent<VockaAktivirana>();
		}
		igra = Napravi<KontrolaVocke>("KontrolaGame");
		hvata = Napravi<ImpactVocke>("Majmun");
		// The miss zone uses the same component as the catcher, with Majmun turned off.
		dno = Napravi<ImpactVocke>("Dno");
		dno.Majmun = false;
		// The catcher and the miss zone are wired identically and both write to dno's labels. That
		// is why the assertions read dno's texts even when the catcher ends the run.
		foreach (var iv in new[] { hvata, dno })
		{
			iv.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			iv.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			iv.Kontrola = igra.gameObject;
			iv.Vocke = vocke;
			iv.OkVockeHolder = ok;
			iv.PokvareneVockeHolder = lose;
			iv.HUD = igra.Hud;
			iv.ZadnjiEkran = igra.KrajEkranGame;
			iv.ScoreText = dno.ScoreText;
			iv.HighScoreText = dno.HighScoreText;
			iv.PromashajiText = dno.PromashajiText;
		}
		// The catcher sits at y -3, the height Vuci drags at, and the 100-wide miss zone sits
		// below it at y -6.
		hvata.transform.position = new Vector3(0, -3, 0);
		dno.transform.position = new Vector3(0, -6, 0);
		dno.GetComponent<BoxCollider>().size = new Vector3(100, 1, 1);
		igra.Majmun = hvata.transform;
		igra.OkVockeHolder = ok;
		igra.OkVockeHolder2 = ok2;
		igra.PokvareneVockeHolder = lose;
		igra.PokvareneVockeHolder2 = lose2;
		igra.KrajEkranGame.SetActive(false);
		igra.PauseMeni.SetActive(false);
		// The game stays inactive until the intro's countdown turns it on.
		igra.gameObject.SetActive(false);
		uputstvo = Napravi<UputstvoDrop>("Uputstvo");
		uputstvo.Odbrojavanje.gameObject.AddComponent<Animation>();
		uputstvo.KontrolaGame = igra.gameObject;
	}

	/// <summary>
	/// Every holder hangs under Vocke, so hiding Vocke hides all food.
	/// </summary>
	Transform Drzac(string ime)
	{
		var d = new GameObject(ime).transform;
		d.parent = vocke.transform;
		return d;
	}

	/// <summary>Runs frames until something is dropped.</summary>
	Transform Padne()
	{
		// Good items are checked first. The 3000-frame limit turns a stalled dropper into a
		// failure instead of a hang.
		for (int i = 0; i < 3000; i++)
		{
			Engine.Frame();
			if (ok2.childCount > 0) return ok2.GetChild(0);
			if (lose2.childCount > 0) return lose2.GetChild(0);
		}
		throw new Xunit.Sdk.XunitException("nothing dropped");
	}

	/// <summary>The fall the drop animation plays, ending on the catcher or in the miss zone; the item then waits up top again.</summary>
	static void Stigne(Transform vocka, ImpactVocke gde)
	{
		// The item stays at the target for one frame so the trigger can fire there, and is then
		// put back at its old height.
		var gore = vocka.position;
		vocka.position = gde.transform.position;
		Engine.Frame();
		vocka.position = gore;
	}

	/// <summary>
	/// One tap starts the countdown; three seconds let it finish.
	/// </summary>
	void Pocni()
	{
		Tapni(Vector3.zero);
		Engine.Seconds(3f);
	}

	/// <summary>
	/// Press, move and release each get their own frame, all at the catcher's height of -3, so the
	/// catcher sees a drag from x1 to x2.
	/// </summary>
	static void Vuci(float x1, float x2)
	{
		Input.Press(Camera.main.WorldToScreenPoint(new Vector3(x1, -3, 0)));
		Engine.Frame();
		Input.Move(Camera.main.WorldToScreenPoint(new Vector3(x2, -3, 0)));
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}

	[Fact]
	public void CountdownThenTheCatcherFollowsTheFingerEatsAndCollectsUntilBadFoodEndsIt()
	{
		PlayerPrefs.SetInt("HighScoreVocke", 1);
		Engine.Frame();
		// The first frame counts this start in FoodStart.
		Assert.Equal(1, PlayerPrefs.GetInt("FoodStart"));
		Assert.Equal("1", dno.HighScoreText.text);
		Tapni(Vector3.zero);
		Assert.Equal("3", uputstvo.Odbrojavanje.text);
		Assert.False(uputstvo.ObjasnjenjeSve.activeSelf);
		// The countdown reads 3 at the tap and 2 after 0.75 s, and the game turns on by 2.95 s.
		Engine.Seconds(0.75f);
		Assert.Equal("2", uputstvo.Odbrojavanje.text);
		Assert.False(igra.gameObject.activeSelf);
		Engine.Seconds(2.2f);
		Assert.True(igra.gameObject.activeSelf);
		Assert.False(uputstvo.gameObject.activeSelf);
		Vuci(1.5f, -1f);
		Assert.Equal(-1f, hvata.transform.position.x, 3);
		int hrane = 0, novcica = 0;
		for (int n = 0; ; n++)
		{
			// Capped at 100 drops.
			Assert.True(n < 100);
			// Bad food goes past until food and a coin have been caught; then the catcher takes one.
			var v = Padne();
			// The run ends on the first bad item that arrives after at least one food and one coin
			// have been caught; every earlier bad item is sent to the miss zone.
			bool dobra = v.parent == ok2, kraj = !dobra && hrane > 0 && novcica > 0;
			Stigne(v, dobra || kraj ? hvata : dno);
			if (kraj) break;
			if (v.name == "coinHolder") novcica++;
			else if (dobra) hrane++;
		}
		Assert.True(igra.KrajEkranGame.activeSelf);
		Assert.False(igra.gameObject.activeSelf);
		Assert.False(vocke.activeSelf);
		Assert.False(igra.Hud.activeSelf);
		// The coin label counts only coins, while the score counts everything caught; the coin
		// total is expected to be 100 plus the coins.
		Assert.Equal(novcica.ToString(), hvata.brojCoinaKraj.text);
		Assert.Equal((hrane + novcica).ToString(), dno.ScoreText.text);
		Assert.Equal((hrane + novcica).ToString(), dno.HighScoreText.text);
		Assert.Equal(hrane + novcica, PlayerPrefs.GetInt("HighScoreVocke"));
		Assert.Equal(100 + novcica, PlayerPrefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EightGoodFoodsMissedEndTheRunWhileBadOnesMissedAreFreeAndCoinsCaughtArePaid()
	{
		Pocni();
		int promasaja = 0, novcica = 0, uhvacenih = 0;
		// A missed coinHolder counts as a miss too, because it comes from the good holder.
		for (int n = 0; promasaja < 8; n++)
		{
			Assert.True(n < 100);
			// Good food is caught until two coins are; then it all goes past.
			var v = Padne();
			bool dobra = v.parent == ok2;
			// Every good item is caught, coins included, until two coins are in. After that, all
			// items go to the miss zone.
			if (dobra && novcica < 2)
			{
				if (v.name == "coinHolder") novcica++;
				uhvacenih++;
				Stigne(v, hvata);
				continue;
			}
			if (dobra) promasaja++;
			Stigne(v, dno);
			// The label shows 7/8 after the seventh miss, and the game stays on until the eighth.
			if (promasaja == 7) Assert.Equal("7/8", dno.PromashajiText.text);
			Assert.Equal(promasaja < 8, igra.gameObject.activeSelf);
		}
		Assert.Equal("", dno.PromashajiText.text);
		Assert.True(igra.KrajEkranGame.activeSelf);
		Assert.Equal(uhvacenih.ToString(), dno.ScoreText.text);
		// 102 means the two caught coins were paid.
		Assert.Equal(102, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void EachStartIsCountedBackStartsTheCountdownAndThenPausesWithTheCatcherHeld()
	{
		// A stored count of 4 becomes 5 on this start.
		PlayerPrefs.SetInt("FoodStart", 4);
		Engine.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("FoodStart"));
		// Back during the intro starts the countdown instead of leaving.
		Nazad();
		Engine.Seconds(3f);
		Assert.True(igra.gameObject.activeSelf);
		// A second Back pauses the game, and the drag after it must leave the catcher at x 0.
		Nazad();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(igra.PauseMeni.activeSelf);
		Assert.False(igra.Hud.activeSelf);
		Vuci(0f, 2f);
		Assert.Equal(0f, hvata.transform.position.x);
	}
}
