/*
 * Tests EnergyKontroler's needs: each test builds a controller with Energija, moves game time with
 * Engine.Seconds and Engine.Frame, sends messages by name, and reads values through the Vrati
 * getters, the static flags and PlayerPrefs. Time away is set up by writing StaroVremeIzlaz,
 * either through Odsutan or around OnApplicationPause. Engine.Reset(folder) before Energija acts
 * as a new launch over the same prefs, as the asleep case shows. The static flags outlive any
 * controller, so Energija clears them first.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules of the pet's needs (EnergyKontroler): limits, flags, time, sleep, toilet and washing, saving, potions.</summary>
public class EnergyKontrolerTest : Pomoc
{
	/// <summary>EnergyKontroler as scene 1 holds it: the four room buttons' bars, the dirt material and the level (at 62, so no level-up).</summary>
	public static EnergyKontroler Energija()
	{
		EnergyKontroler.spavaTrenutno = EnergyKontroler.poceoMiniIgricu = EnergyKontroler.odigraoMiniIgricu = DnevnaSoba.mazisGa = false;
		if (!PlayerPrefs.HasKey("TrenutniLevel")) PlayerPrefs.SetInt("TrenutniLevel", 62);
		var level = Napravi<LevelKontroler>("LevelKontroler");
		level.LevelCuttOfMat = new Material();
		var ek = Napravi<EnergyKontroler>("EnergyKontroler");
		ek.strokaMat = new Material();
		ek.kontrolaLevela = level;
		ek.dnevnaDugme = Dugme("DnevnaDugme");
		ek.kuhinjaDugme = Dugme("KuhinjaDugme");
		ek.kupatiloDugme = Dugme("KupatiloDugme");
		ek.spavacaDugme = Dugme("SpavacaDugme");
		return ek;
	}
	static DugmeSoba Dugme(string ime)
	{
		var d = Napravi<DugmeSoba>(ime);
		d.gradColor = new Gradient();
		d.crvenoSve.AddComponent<Animator>();
		d.crvenoSve.AddComponent<CrvenoZaDugme>();
		return d;
	}
	/// <summary>
	/// Stores the exit time as sati hours back, as a DateTime binary string; 2 / 60.0 means two
	/// minutes.
	/// </summary>
	static void Odsutan(double sati) => PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddHours(-sati).ToBinary().ToString());

	[Fact]
	public void EnergiesStartAtSaveGameDefaultsStayWithin0To100FallWithTimeAndGainedEnergyIsPoints()
	{
		var ek = Energija();
		// After two seconds only smorenJe is set, and the bedroom shows 85%.
		Engine.Seconds(2f);
		Assert.True(EnergyKontroler.smorenJe);
		Assert.False(EnergyKontroler.gladanJe || EnergyKontroler.umoranJe || EnergyKontroler.pishkiMuSe || EnergyKontroler.kakiMuSe || EnergyKontroler.prljavJe);
		Assert.Equal("85%", ek.spavacaDugme.energijaText.text);

		// The kitchen starts at 45: 45 + 60 = 105 is capped at 100, a gain of 55 that becomes
		// points, and the next 10 gains nothing.
		ek.SendMessage("DodajEnergijuKuhinja", 60);
		ek.SendMessage("DodajEnergijuKuhinja", 10);
		Assert.Equal(100, ek.VratiEnergijuKuhinja());
		Assert.Equal(5 + 55, PlayerPrefs.GetInt("TrenutniPoeni"));
		// 180 seconds lower the kitchen from 100 to 99 and the bedroom from 85 to 84.
		Engine.Seconds(180f);
		Assert.Equal(99, ek.VratiEnergijuKuhinja());
		Assert.Equal(84, ek.VratiEnergijuSpavaca());
		Assert.Equal("99%", ek.kuhinjaDugme.energijaText.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TimeAwayLowersEveryNeedToZeroButFillsTheSleepOfAPetLeftAsleep()
	{
		var ek = Energija();
		Engine.Frame();
		// Two pauses, each back-dated 170 seconds, make 340 seconds away in all, lowering the
		// kitchen from 45 to 44.
		for (int i = 0; i < 2; i++)
		{
			ek.SendMessage("OnApplicationPause", true);
			var izlaz = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("StaroVremeIzlaz")));
			PlayerPrefs.SetString("StaroVremeIzlaz", izlaz.AddSeconds(-170).ToBinary().ToString());
			ek.SendMessage("OnApplicationPause", false);
		}
		Assert.Equal(44, ek.VratiEnergijuKuhinja());

		Engine.Reset(folder);
		// Ten hours away empty every need, set the need flags and store the kitchen's 0.
		Odsutan(10);
		ek = Energija();
		Assert.Equal(0, ek.VratiEnergijuKuhinja() + ek.VratiEnergijuKupatilo() + ek.VratiEnergijuSpavaca());
		Assert.True(EnergyKontroler.smorenJe && EnergyKontroler.gladanJe && EnergyKontroler.pishkiMuSe && EnergyKontroler.kakiMuSe && EnergyKontroler.umoranJe);
		Assert.Equal(0, PlayerPrefs.GetInt("EnergijaKuhinja", -1));

		// Two minutes away with the pet left asleep fill the bedroom from 0 to 120 / 3 = 40, while
		// the kitchen stays at 0.
		Odsutan(2 / 60.0);
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		Engine.Reset(folder);
		ek = Energija();
		Assert.Equal(40, ek.VratiEnergijuSpavaca());
		Assert.Equal(0, ek.VratiEnergijuKuhinja());
	}

	/// <summary>
	/// Named 3SobaSpavaca; it counts each NapunilaSeEnergija it receives and clears spavaTrenutno.
	/// </summary>
	class Spavaca : MonoBehaviour
	{
		public int budjenja;
		void NapunilaSeEnergija() { budjenja++; EnergyKontroler.spavaTrenutno = false; }
	}

	[Fact]
	public void SleepFillsTheBedroomOneEachThreeSecondsAndTellsTheBedroomOnceFull()
	{
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 97);
		var ek = Energija();
		var soba = Napravi<Spavaca>("3SobaSpavaca");
		EnergyKontroler.spavaTrenutno = true;
		// From 97 the bedroom gains one point every three seconds, reaching 99 by 7.5 seconds and
		// 100 by 10.5. It sends one message when full, and once sleep is cleared no more follow.
		Engine.Seconds(7.5f);
		Assert.Equal(99, ek.VratiEnergijuSpavaca());
		Assert.Equal(0, soba.budjenja);
		Engine.Seconds(3f);
		Assert.Equal(100, ek.VratiEnergijuSpavaca());
		Assert.Equal(1, soba.budjenja);
		Assert.False(EnergyKontroler.umoranJe);
		Engine.Seconds(6f);
		Assert.Equal(1, soba.budjenja);
	}

	[Fact]
	public void TheToiletLeavesThePetDirtyAndTheBathroomAt80AndWashingBringsBoth100()
	{
		// With the bathroom at 5, the pet needs both toilets.
		PlayerPrefs.SetInt("EnergijaKupatilo", 5);
		var ek = Energija();
		Engine.Frame();
		Assert.True(EnergyKontroler.kakiMuSe && EnergyKontroler.pishkiMuSe);
		// Pishkio(false) leaves the pet dirty with the dirt alpha at 0.9; 5.5 seconds later the
		// bathroom is at 35 and both needs are gone.
		ek.SendMessage("Pishkio", false);
		Assert.True(EnergyKontroler.prljavJe);
		Assert.Equal(0.9f, ek.strokaMat.color.a, 3);
		Engine.Seconds(5.5f);
		Assert.Equal(35, ek.VratiEnergijuKupatilo());
		Assert.False(EnergyKontroler.kakiMuSe || EnergyKontroler.pishkiMuSe);
		// PrekiniNuzdu stops the gain, so six more seconds keep 35; Pishkio(true) then reaches 80
		// within three seconds.
		ek.SendMessage("PrekiniNuzdu");
		Engine.Seconds(6f);
		Assert.Equal(35, ek.VratiEnergijuKupatilo());
		ek.SendMessage("Pishkio", true);
		Engine.Seconds(3f);
		Assert.Equal(80, ek.VratiEnergijuKupatilo());

		// Soaping drops the alpha to 0.6, and washing lowers it further over frames. Opran gives
		// 100, clears the dirt and shows the coin reward for less than 0.6 seconds.
		ek.SendMessage("Nasapunjan");
		Assert.Equal(0.6f, ek.strokaMat.color.a, 3);
		ek.SendMessage("KrecePranje");
		Engine.Frames(10);
		Assert.InRange(ek.strokaMat.color.a, 0.4f, 0.55f);
		ek.SendMessage("Opran");
		Assert.Equal(100, ek.VratiEnergijuKupatilo());
		Assert.False(EnergyKontroler.prljavJe);
		Assert.True(ek.coinReward.activeSelf);
		Engine.Seconds(0.6f);
		Assert.False(ek.coinReward.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SaveGameSnapshotsTheLiveEnergiesAndARestoredSaveIsNotOverwrittenWhenTheSceneCloses()
	{
		var ek = Energija();
		var save = Napravi<SaveGame>("SaveGame");
		Engine.Frame();
		ek.SendMessage("DodajEnergijuKuhinja", 20);
		// GetPlayerData also writes the live kitchen value, 45 + 20 = 65, to PlayerPrefs.
		byte[] snimak = save.GetPlayerData();
		Assert.Equal(65, PlayerPrefs.GetInt("EnergijaKuhinja"));

		ek.SendMessage("DodajEnergijuKuhinja", 30);
		// Pausing saves the later value, 95.
		ek.SendMessage("OnApplicationPause", true);
		Assert.Equal(95, PlayerPrefs.GetInt("EnergijaKuhinja"));

		// With mozeDisable off, disabling after the restore does not write the live 95 over the
		// restored 65, which a fresh controller then reads.
		GPlaySkripta.mozeDisable = false;
		save.SetPlayerData(snimak);
		ek.gameObject.SetActive(false);
		GPlaySkripta.mozeDisable = true;
		Assert.Equal(65, PlayerPrefs.GetInt("EnergijaKuhinja"));
		Assert.Equal(65, Energija().VratiEnergijuKuhinja());
		// Once mozeDisable is back on, disabling saves the live value again.
		ek.gameObject.SetActive(true);
		ek.gameObject.SetActive(false);
		Assert.Equal(95, PlayerPrefs.GetInt("EnergijaKuhinja"));
	}

	[Fact]
	public void PotionsFillTheirNeedsTicklingAmusesAndAFinishedMiniGameAmusesAndTires()
	{
		Odsutan(10);
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 100);
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", 5);
		var ek = Energija();
		// Both mini-game flags are cleared within a frame, and ten hours away replace the stored
		// bedroom 100 with 0.
		EnergyKontroler.poceoMiniIgricu = EnergyKontroler.odigraoMiniIgricu = true;
		Engine.Frame();
		Assert.False(EnergyKontroler.poceoMiniIgricu || EnergyKontroler.odigraoMiniIgricu);
		Assert.Equal(0, ek.VratiEnergijuSpavaca());
		// Tickling for 2.1 seconds raises the stored play value to 40.
		DnevnaSoba.mazisGa = true;
		Engine.Seconds(2.1f);
		DnevnaSoba.mazisGa = false;
		ek.SendMessage("SacuvajEnergije");
		Assert.Equal(40, PlayerPrefs.GetInt("EnergijaSobaIgra"));

		// Each potion fills its own need. After the hunger potion the pet is still tired, after
		// the sleep potion it is still dirty and needs the toilet, and the max potion fills the
		// bathroom as well.
		ek.SendMessage("PopioPotionHungry");
		Assert.Equal(100, ek.VratiEnergijuKuhinja());
		Assert.True(EnergyKontroler.umoranJe);
		ek.SendMessage("PopioPotionEnergijaSpavanje");
		Assert.Equal(100, ek.VratiEnergijuSpavaca());
		Assert.False(EnergyKontroler.gladanJe || EnergyKontroler.umoranJe);
		Assert.True(EnergyKontroler.kakiMuSe && EnergyKontroler.prljavJe);
		ek.SendMessage("PopioPotionLove");
		Assert.False(EnergyKontroler.smorenJe);
		ek.SendMessage("PopioPotionMax");
		Assert.Equal(100, ek.VratiEnergijuKupatilo());
		Assert.False(EnergyKontroler.kakiMuSe || EnergyKontroler.prljavJe);
	}
}
