/*
 * Drives scene 1's language screen the way a player does, and checks what one flag tap changes.
 * The subscription form, the item panel, the interface text reader and a grid of 19 flags are each
 * built inactive and switched on only after their fields are set, so each script wakes with its
 * references in place. After a tap on flag 3, the assertions read several results. These are the
 * saved choice, the marker and flag colours, the refilled labels and their sizes, the form
 * placeholder, the item label and the sound that starts. Two more switches are then sent straight
 * to PromeniJezik by message.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JezikEkranTest : Pomoc
{
	/// <summary>
	/// Makes broj TextMesh children under roditelj and returns them in creation order, so array
	/// index i is the child named Tekst plus i.
	/// </summary>
	static TextMesh[] Tekstovi(GameObject roditelj, int broj)
	{
		return Enumerable.Range(0, broj).Select(i =>
		{
			var t = new GameObject("Tekst" + i);
			t.transform.parent = roditelj.transform;
			t.AddComponent<MeshRenderer>();
			return t.AddComponent<TextMesh>();
		}).ToArray();
	}

	/// <summary>
	/// The placeholder Text sits on its own unparented object; the placeholder assertion reads its
	/// text after the language switch.
	/// </summary>
	static InputField Polje(string ime, GameObject roditelj)
	{
		var p = new GameObject(ime);
		p.transform.parent = roditelj.transform;
		var polje = p.AddComponent<InputField>();
		polje.placeholder = new GameObject("Placeholder").AddComponent<Text>();
		return polje;
	}

	[Fact]
	public void ATappedFlagSavesTheLanguageAndFillsScene1sTextsAgain()
	{
		LevelKontroler.level = 1;
		var zvuci = new GameObject("ZvuciSve");
		// Fifty AudioSources share one object; the tap is expected to start the one at index 1.
		zvuci.AddComponent<ZvuciSve>().Zvuci = Enumerable.Range(0, 50).Select(i => zvuci.AddComponent<AudioSource>()).ToArray();

		var pretplata = new GameObject("xmlSubscription");
		// Kept inactive until Tekstovi and both input fields are assigned, so the script wakes
		// with them set.
		pretplata.SetActive(false);
		var sub = pretplata.AddComponent<xmlParserSubscribe>();
		sub.Tekstovi = Tekstovi(pretplata, 12);
		sub.nameTXT = Polje("name", pretplata);
		sub.emailTXT = Polje("email", pretplata);
		pretplata.SetActive(true);

		var itemi = Napravi<KontrolaItema>("KontrolaItema");
		// A single level entry; after the switch, the item-name label is expected to read "106".
		itemi.nizLevela = new[] { new LevelItem { tipItema1 = tipItema.kapaDress, redniBrojItema1 = redniBrojItema.br3, tipItema2 = tipItema.none, level = 2 } };
		// All four icon arrays share one empty array.
		itemi.nizIkonicaItem1LevelUp = itemi.nizIkonicaItem1NextLevel = itemi.nizIkonicaItem2LevelUp = itemi.nizIkonicaItem2NextLevel = new GameObject[0];

		var parserObjekat = new GameObject("xmlParser");
		parserObjekat.SetActive(false);
		var parser = parserObjekat.AddComponent<xmlParser>();
		// The reader gets 174 labels; label 131 is the one checked, reading "Level" before the
		// tap.
		parser.Tekstovi = Tekstovi(parserObjekat, 174);
		itemi.xml = parser;
		parserObjekat.SetActive(true);

		var kamera = new GameObject("HudCamera").AddComponent<Camera>();
		kamera.transform.position = new Vector3(0, 0, -10);
		var ekran = new GameObject("15Jezik");
		ekran.SetActive(false);
		var jezici = ekran.AddComponent<JezikEkran>();
		jezici.HudCamera = kamera;
		jezici.JezikSkripta = parser;
		jezici.Obelezivac = new GameObject("Obelezivac").transform;
		jezici.Providna = Color.clear;
		jezici.Neprovidna = Color.white;
		jezici.zastaveDrzava = Enumerable.Range(0, 19).Select(i =>
		{
			var z = new GameObject("JezikDugme" + i);
			// Flags sit on a grid 5 wide, 1.5 units apart: x = -3 + (i % 5) * 1.5 and y = 3 - (i /
			// 5) * 1.5 with integer division, so flag 3 lands at (1.5, 3) and flag 7 at (0, 1.5),
			// all in front of the camera at z -10.
			z.transform.position = new Vector3(-3 + (i % 5) * 1.5f, 3 - (i / 5) * 1.5f, 0);
			z.AddComponent<BoxCollider>();
			z.AddComponent<SpriteRenderer>();
			return z;
		}).ToArray();
		ekran.SetActive(true);
		// After this frame, flag 0 is expected to carry Neprovidna and label 131 still reads
		// "Level".
		Engine.Frame();
		Assert.Equal(Color.white, jezici.zastaveDrzava[0].GetComponent<SpriteRenderer>().color);
		Assert.Equal("Level", parser.Tekstovi[131].text);

		// The tap is aimed by projecting flag 3's world position through the same camera the
		// screen uses, then press, frame, release, frame.
		Vector3 ruski = kamera.WorldToScreenPoint(jezici.zastaveDrzava[3].transform.position);
		Input.Press(ruski);
		Engine.Frame();
		Input.Release();
		Engine.Frame();

		// Flag 3 stores "Ruski" under jezik, the marker is reparented to it, flag 2 turns Providna
		// and flag 3 Neprovidna, and every label's characterSize becomes 0.9.
		Assert.Equal("Ruski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(jezici.zastaveDrzava[3].transform, jezici.Obelezivac.parent);
		Assert.Equal(new[] { Color.clear, Color.white }, jezici.zastaveDrzava.Skip(2).Take(2).Select(z => z.GetComponent<SpriteRenderer>().color));
		Assert.Equal("Уровень", xmlParser.LevelText);
		Assert.Equal("Уровень", parser.Tekstovi[131].text);
		Assert.All(parser.Tekstovi, t => Assert.Equal(0.9f, t.characterSize));
		Assert.Equal("Имя", sub.nameTXT.placeholder.GetComponent<Text>().text);
		Assert.Equal("106", itemi.imeItema1LevelUp.text);
		Assert.True(zvuci.GetComponent<ZvuciSve>().Zvuci[1].isPlaying);

		// Index 6 refills label 131 from element 41 of Arapski.xml passed through ArabicFixer.Fix
		// and sets sizes back to 1; index 14 then gives every label parser.taiFont.
		jezici.SendMessage("PromeniJezik", 6);
		Assert.Equal(ArabicSupport.ArabicFixer.Fix(System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(Resources.Folder, "Lokalizacija/Interfejs/Arapski.xml")).Root.Elements().ElementAt(41).Value), parser.Tekstovi[131].text);
		Assert.All(parser.Tekstovi, t => Assert.Equal(1f, t.characterSize));
		jezici.SendMessage("PromeniJezik", 14);
		Assert.All(parser.Tekstovi, t => Assert.Same(parser.taiFont, t.font));
		Assert.Empty(Engine.Errors);
	}
}
