// Coins, shops, purchases, offers, rewards and levels (J22, J27-J39) in scene 1 as it holds them: the router with its
// dialogs and panels, the coin controller, Komunikacija, the HUD camera and buttons pressed on the screen.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit makes a new instance per test, so the constructor and IDisposable.Dispose wrap every test
/// in NovProces and each test gets its own copy of scene 1.
/// </summary>
public class NovciTest : Pomoc, IDisposable
{
	readonly Camera hud;
	/// <summary>
	/// Both roots start inactive: panels made under spavaonica and everything under scena stay
	/// asleep until Pokreni wakes the scene, so fields the test sets first are in place when their
	/// start-up code runs.
	/// </summary>
	readonly Transform scena, spavaonica;
	readonly ZvuciSve zvuci;
	readonly CoinsKontroler novci;
	readonly CoinsHolderSkripta drzac;
	readonly KontrolaDijaloga dijalozi;
	readonly KontrolaFullScreenEkrana ekrani;
	readonly KontrolaProtokaKrozEkrane ruter;
	GameObject kom;
	/// <summary>
	/// Running count of buttons made, which picks each new button's grid place in Dugme.
	/// </summary>
	int mesto;
	/// <summary>
	/// Set by Prodavnica so that Pokreni opens the coin shop after the first frame.
	/// </summary>
	bool shop;

	/// <summary>The game's statics as a fresh process has them, before and after each test.</summary>
	static void NovProces()
	{
		// With this zero and no saved balance the scene starts showing 1000, as the first coin
		// test checks.
		CoinsKontroler.brojKoina = 0; LevelKontroler.level = 1; KrajIgrice.BrojSmrti = 1; AudioListener.volume = 1;
		KontrolaDijaloga.DijalogPrikazan = Komunikacija.Chartboost = Komunikacija.kupljenDoubleCoins = Komunikacija.imaVideoReklame = false;
		Komunikacija.upaliSpecialOffer1 = Komunikacija.upaliSpecialOffer2 = KontrolaProtokaKrozEkrane.izIgrica = EnergyKontroler.odigraoMiniIgricu = false;
		Komunikacija.mozeZakazivanje = Komunikacija.mozeMic = true;
	}
	/// <summary>
	/// Statics go back to fresh-process values before Dispose() runs, so no test's purchases or
	/// flags carry into the next.
	/// </summary>
	void IDisposable.Dispose() { NovProces(); Dispose(); }

	public NovciTest()
	{
		NovProces();

		spavaonica = new GameObject("Spavaonica").transform;
		scena = new GameObject("Scena1").transform;
		spavaonica.gameObject.SetActive(false);
		scena.gameObject.SetActive(false);
		hud = new GameObject("HUDKamera").AddComponent<Camera>();
		hud.transform.position = new Vector3(0, 0, -10);
		var z = new GameObject("ZvuciSve");
		z.transform.parent = scena;
		// 62 sources; the tests reach sounds by index, for example Zvuci[5], the sound a refused
		// payment plays.
		for (int i = 0; i < 62; i++) z.AddComponent<AudioSource>();
		zvuci = z.AddComponent<ZvuciSve>();
		zvuci.Zvuci = z.GetComponents<AudioSource>();
		Napravi<Komunikacija>("Komunikacija", scena);
		Napravi<ThinkBubbles>("ThinkBubbles", scena).thinkBubblesGame = new GameObject[0];
		novci = Napravi<CoinsKontroler>("CoinsKontroler", scena);
		drzac = Napravi<CoinsHolderSkripta>("CoinsHolder", scena);
		drzac.Pozadine = Deca(drzac.transform, "Pozadina", 3);
		novci.brojCoinaTextovi = Tekstovi(drzac.transform, 1);
		dijalozi = Napravi<KontrolaDijaloga>("Dijalozi", scena);
		// Inactive placeholder slots, 18 dialogs and 23 screens; Uspavan swaps a real panel into a
		// slot by its index.
		dijalozi.dijaloziSvi = Deca(dijalozi.transform, "Dijalog", 18, false);
		ekrani = Napravi<KontrolaFullScreenEkrana>("Ekrani", scena);
		ekrani.ekraniFullScreen = Deca(ekrani.transform, "Ekran", 23, false);
		ruter = Napravi<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane", scena);
		ruter.kontrolaDijaloga = dijalozi;
		ruter.kontrolaFullScreen = ekrani;
		ruter.kontrola3D = Napravi<KontrolaEkrana3D>("Sobe3D", scena);
		ruter.kontrolaHUD = Napravi<KontrolaEkranaHUD>("SobeHUD", scena);
		// Empty room and decor lists give the router nothing extra to toggle when it switches
		// panels.
		ruter.kontrola3D.sobe3D = ruter.kontrolaHUD.sobe2D = ruter.DecorEkrani = new GameObject[0];
	}

	/// <summary>The scene wakes as a loaded level does and runs its first frame; then the coin shop opens if the test holds one.</summary>
	void Pokreni()
	{
		// GameObject.Find only sees active objects, so kom can only be looked up after the scene
		// is switched on.
		scena.gameObject.SetActive(true);
		kom = GameObject.Find("Komunikacija");
		Engine.Frame();
		if (shop) ruter.UpaliShopZaCoins();
	}

	/// <summary>
	/// n children named ime0, ime1 and so on under roditelj, active or not as asked.
	/// </summary>
	static GameObject[] Deca(Transform roditelj, string ime, int n, bool aktivna = true)
	{
		return Enumerable.Range(0, n).Select(i =>
		{
			var g = new GameObject(ime + i);
			g.transform.parent = roditelj;
			g.SetActive(aktivna);
			return g;
		}).ToArray();
	}
	static TextMesh[] Tekstovi(Transform roditelj, int n) { return Deca(roditelj, "Tekst", n).Select(g => { g.AddComponent<MeshRenderer>(); return g.AddComponent<TextMesh>(); }).ToArray(); }

	/// <summary>A button: a box collider on the HUD, each at its own place on the screen.</summary>
	Transform Dugme(string ime, Transform roditelj)
	{
		var g = new GameObject(ime);
		g.transform.parent = roditelj;
		// Five per row 1.2 apart from x = -2.4, rows 1.1 apart down from y = 4.4; mesto 7 lands at
		// (0, 3.3), and places repeat every 45 buttons.
		g.transform.position = new Vector3(-2.4f + mesto % 5 * 1.2f, 4.4f - mesto++ / 5 % 9 * 1.1f, 0);
		g.AddComponent<BoxCollider>();
		return g.transform;
	}
	/// <summary>
	/// The button is found by name among active objects, so it must be showing when tapped.
	/// </summary>
	void Tapni(string ime) { Input.Press(hud.WorldToScreenPoint(GameObject.Find(ime).transform.position)); Engine.Frame(); Input.Release(); Engine.Frame(); }
	/// <summary>A finger drags up across the screen for a fifth of a second.</summary>
	static void Vuci() { Input.Press(new Vector2(360, 100)); Engine.Frame(); Input.Move(new Vector2(360, 1200)); Engine.Frames(5); Input.Release(); Engine.Frame(); }
	/// <summary>
	/// Switching off and on reruns the component's disable and enable handlers as a re-shown panel
	/// would.
	/// </summary>
	static void Ponovo(Component c) { c.gameObject.SetActive(false); c.gameObject.SetActive(true); }
	/// <summary>
	/// Reads the saved balance, not the static CoinsKontroler.brojKoina, which some tests check
	/// separately.
	/// </summary>
	static int Novci() { return PlayerPrefs.GetInt("brojKoina"); }
	/// <summary>
	/// First argument of every recorded Java call to metod, in call order.
	/// </summary>
	static object[] Pozvano(string metod) { return AndroidJavaObject.CallsTo(metod).Select(c => c.Args[0]).ToArray(); }

	/// <summary>A panel or dialog as the scene holds it before it is first shown: asleep, with its buttons and the scene's camera, coins and sounds.</summary>
	Component Uspavan(Type tip, string ime, GameObject[] mesta, int i, params string[] dugmad)
	{
		// Napravi is generic and non-public static, so it is bound to the runtime type through
		// reflection.
		var napravi = typeof(Pomoc).GetMethod("Napravi", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(tip);
		var c = (Component)napravi.Invoke(null, new object[] { ime, spavaonica });
		// Made under the sleeping root, switched off, then moved next to its placeholder and put
		// into its slot, so the controllers that index that slot show this panel.
		c.gameObject.SetActive(false);
		c.transform.parent = mesta[i].transform.parent;
		mesta[i] = c.gameObject;
		// Every public field of these three types gets the scene's own object, whatever the panel
		// calls the field.
		foreach (var f in tip.GetFields())
			if (f.FieldType == typeof(Camera)) f.SetValue(c, hud);
			else if (f.FieldType == typeof(CoinsKontroler)) f.SetValue(c, novci);
			else if (f.FieldType == typeof(ZvuciSve)) f.SetValue(c, zvuci);
		foreach (string d in dugmad) Dugme(d, c.transform);
		return c;
	}
	T Ekran<T>(int i, string ime = null, params string[] dugmad) { return (T)(object)Uspavan(typeof(T), ime ?? "Ekran" + i, ekrani.ekraniFullScreen, i, dugmad); }
	T Dijalog<T>(int i, string ime = null, params string[] dugmad) { return (T)(object)Uspavan(typeof(T), ime ?? "Dijalog" + i, dijalozi.dijaloziSvi, i, dugmad); }

	/// <summary>A fridge page: its eight item buttons (also the shelves the copies fall from), price labels and falling prefabs.</summary>
	Component Frizider(Type tip, int strana)
	{
		// Pages 0 to 5 use screen slots 6 to 11 and page 6 uses slot 16; page 3, for example, goes
		// to slot 9.
		var f = Uspavan(tip, tip.Name, ekrani.ekraniFullScreen, strana == 6 ? 16 : 6 + strana);
		// Eight buttons, Hrana0 to Hrana7, which also serve as the shelves the bought copies start
		// from.
		var police = Enumerable.Range(0, 8).Select(i => Dugme("Hrana" + i, f.transform)).ToArray();
		var prefabi = new GameObject("Prefabi").transform;
		// An inactive parent keeps the falling templates from running as live objects.
		prefabi.gameObject.SetActive(false);
		// Fields are filled by type: every Transform[] gets the buttons, every TextMesh[] eight
		// new labels, every GameObject[] one template per button named after it, potions on page 6
		// and food elsewhere.
		foreach (var p in tip.GetFields())
			if (p.FieldType == typeof(Transform[])) p.SetValue(f, police);
			else if (p.FieldType == typeof(TextMesh[])) p.SetValue(f, Tekstovi(f.transform, 8));
			else if (p.FieldType == typeof(GameObject[]))
				p.SetValue(f, police.Select(d =>
				{
					var g = new GameObject(d.name);
					g.transform.parent = prefabi;
					g.AddComponent(strana == 6 ? typeof(PadajPotion) : typeof(PadajHrano));
					return g;
				}).ToArray());
		((Transform)tip.GetField("holderZaKupljenuHranu").GetValue(f)).gameObject.AddComponent<HolderKorpa>();
		return f;
	}

	ShopZaCoinsEkran Prodavnica()
	{
		var s = Ekran<ShopZaCoinsEkran>(12, "12ShopZaCoinsEkran");
		// Indices 10 to 17 are named Shop10 to Shop17 and the rest item0 to item9, item18 and
		// item19, all under sliderHolder so a drag moves the whole list.
		s.Dugmici = Enumerable.Range(0, 20).Select(i => Dugme((i >= 10 && i <= 17 ? "Shop" : "item") + i, s.sliderHolder)).ToArray();
		// Starting positions, kept so the checks can see which button the shop moved into which
		// place.
		s.PozicijeDugmica = s.Dugmici.Select(d => d.position).ToArray();
		s.ceneTekstovi = Tekstovi(s.transform, 8);
		shop = true;
		return s;
	}
	/// <summary>
	/// Indices of the shop buttons left showing.
	/// </summary>
	static int[] Aktivni(ShopZaCoinsEkran s) { return Enumerable.Range(0, 20).Where(i => s.Dugmici[i].gameObject.activeSelf).ToArray(); }

	LevelKontroler Nivo(int level)
	{
		// Saved level and zero points are set before the controller is made, as a returning
		// player's saved state.
		PlayerPrefs.SetInt("TrenutniLevel", level);
		PlayerPrefs.SetInt("TrenutniPoeni", 0);
		var n = Napravi<LevelKontroler>("LevelKontroler", scena);
		n.kontrolaNovcica = novci;
		n.LevelCuttOfMat = new Material();
		return n;
	}

	/// <summary>The scene's localiser with the subscribe screen it fills and the level-item panel it refreshes.</summary>
	(xmlParserSubscribe, KontrolaItema) Lokalizacija()
	{
		var pretplata = Napravi<xmlParserSubscribe>("xmlSubscription", ekrani.transform);
		ekrani.ekraniFullScreen[22] = pretplata.gameObject;
		pretplata.Tekstovi = Tekstovi(pretplata.transform, 12);
		// Placeholders get Text components so the localiser has labels to fill.
		pretplata.nameTXT.placeholder = pretplata.nameTXT.gameObject.AddComponent<Text>();
		pretplata.emailTXT.placeholder = pretplata.emailTXT.gameObject.AddComponent<Text>();
		var itemi = Napravi<KontrolaItema>("KontrolaItema", scena);
		// Each GameObject[] field gets seven children named after the field.
		foreach (var f in typeof(KontrolaItema).GetFields().Where(f => f.FieldType == typeof(GameObject[])))
			f.SetValue(itemi, Deca(itemi.transform, f.Name, 7));
		// A single entry, level 3 with a kapaDress item; reaching level 2 previews it.
		itemi.nizLevela = new[] { new LevelItem { level = 3, tipItema1 = tipItema.kapaDress, redniBrojItema1 = redniBrojItema.br3 } };
		itemi.xml = Napravi<xmlParser>("xmlParser", scena);
		itemi.xml.Tekstovi = Tekstovi(itemi.xml.transform, 174);
		return (pretplata, itemi);
	}
	/// <summary>
	/// Child elements of the root of a resource XML file, indexed by position in the checks.
	/// </summary>
	static XElement[] Xml(string put) { return XDocument.Load(Path.Combine(Resources.Folder, put + ".xml")).Root.Elements().ToArray(); }

	// J27
	[Fact]
	public void BalanceStartsAt1000CountsUpToWhatIsAddedAndRefusesWhatItCannotPay()
	{
		Pokreni();
		// With no saved balance yet the label shows 1000 and the middle one of the three
		// backgrounds is on.
		Assert.Equal("1000", novci.brojCoinaSobeText.text);
		Assert.Equal(new[] { false, true, false }, drzac.Pozadine.Select(p => p.activeSelf));
		GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina", 150000);
		Assert.Equal(151000, Novci());
		// The count-up to 151000 finishes within four seconds; at that size the third background
		// is on.
		Engine.Seconds(4f);
		Assert.Equal("151000", novci.brojCoinaTextovi[0].text);
		Assert.Equal(new[] { false, false, true }, drzac.Pozadine.Select(p => p.activeSelf));

		// 151001 is one more than the balance, so it is refused with sound 5; 150500 is paid,
		// leaving 151000 − 150500 = 500, which brings back the first background.
		Assert.False(novci.ProveriDaLiImaDovoljnoKoina(151001));
		Assert.True(zvuci.Zvuci[5].isPlaying);
		Assert.True(novci.ProveriDaLiImaDovoljnoKoina(150500));
		Engine.Seconds(4f);
		Assert.Equal(("500", 500), (novci.brojCoinaSobeText.text, Novci()));
		Assert.True(drzac.Pozadine[0].activeSelf);
	}

	// J28
	[Fact]
	public void FridgeSellsIntoTheBasketKeepsTheStockAndSendsAShortPlayerToTheCoinDialog()
	{
		var stranica = (Frizider1Drinks)Frizider(typeof(Frizider1Drinks), 0);
		// Seven coins: enough for the 5-coin drink, but not for the 3-coin one after it.
		PlayerPrefs.SetInt("brojKoina", 7);
		Pokreni();
		ruter.SendMessage("UpaliFrizider", (object)0);
		Engine.Frame();
		Assert.Equal("5", stranica.ceneProizvoda[2].text);
		// Buying item 2 takes 5 coins, 7 − 5 = 2, and records one in that item's stock slot.
		Tapni("Hrana2");
		Assert.Equal(2, Novci());
		Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8));
		// The bought copy goes into the basket holder and settles there within 1.5 s.
		var kopija = stranica.holderZaKupljenuHranu.GetChild(0);
		Engine.Seconds(1.5f);
		Assert.InRange(kopija.position.x, 99f, 101f);
		Assert.InRange(kopija.position.y, -3.95f, -3.84f);

		// Drinks item 4 opens at level 10, so at level 1 its lock shows and nothing is charged.
		Tapni("Hrana4");
		Assert.True(stranica.lock1.activeSelf);
		Assert.Equal(2, Novci());
		// Item 0 costs 3 with 2 left: the not-enough-coins dialog in slot 3 opens and the basket
		// gets no second copy.
		Tapni("Hrana0");
		Assert.True(dijalozi.dijaloziSvi[3].activeSelf);
		Assert.Equal(1, stranica.holderZaKupljenuHranu.childCount);
	}

	[Theory]
	[InlineData(typeof(Frizider1Drinks), 0, "3,3,5,5,7,7,10,10", "1,1,1,1,10,10,25,25")]
	[InlineData(typeof(Frizider2FastFood), 1, "4,4,6,6,10,10,12,12", "1,1,1,1,18,18,30,30")]
	[InlineData(typeof(Frizider3Fruits), 2, "3,3,5,5,7,7,10,10", "1,1,1,1,7,7,16,16")]
	[InlineData(typeof(Frizider4Meals), 3, "8,8,12,12,15,15,20,20", "1,1,16,16,22,22,34,34")]
	[InlineData(typeof(Frizider5Sweets), 4, "3,3,5,5,7,7,10,10", "1,1,1,1,4,4,14,14")]
	[InlineData(typeof(Frizider6Veggies), 5, "3,3,5,5,7,7,10,10", "1,1,1,1,4,4,20,20")]
	[InlineData(typeof(Frizider7Potions), 6, "100,150,300,450", "1,1,1,1")]
	public void EachFridgePageChargesItsPricesAndOpensItsPairsAtTheirLevels(Type tip, int strana, string cene, string nivoi)
	{
		var f = Frizider(tip, strana);
		PlayerPrefs.SetInt("brojKoina", 100000);
		Pokreni();
		ruter.SendMessage("UpaliFrizider", strana);
		Engine.Frame();
		// Both lists run pairwise by item index; for drinks, item 4 costs 7 and opens at level 10.
		int[] cena = cene.Split(',').Select(int.Parse).ToArray(), nivo = nivoi.Split(',').Select(int.Parse).ToArray();
		Assert.Equal(cene.Split(','), ((TextMesh[])tip.GetField("ceneProizvoda").GetValue(f)).Take(cena.Length).Select(t => t.text));
		for (int k = 0; k < cena.Length; k++)
		{
			int pre = Novci();
			// One level short, the buy is refused unless the item opens at level 1, where level 0
			// still buys it; at the exact level it is always charged.
			LevelKontroler.level = nivo[k] - 1;
			Tapni("Hrana" + k);
			Assert.Equal(nivo[k] > 1 ? pre : pre - cena[k], Novci());
			pre = Novci();
			LevelKontroler.level = nivo[k];
			Tapni("Hrana" + k);
			Assert.Equal(pre - cena[k], Novci());
		}
		// At level 99 a reopened page hides every lock field.
		LevelKontroler.level = 99;
		ekrani.UgasiSveEkrane();
		ruter.SendMessage("UpaliFrizider", strana);
		Assert.All(tip.GetFields().Where(p => p.Name.StartsWith("lock")), p => Assert.False(((GameObject)p.GetValue(f)).activeSelf));
	}

	// J31
	[Fact]
	public void NotEnoughCoinsDialogTakesThePlayerToTheCoinShop()
	{
		var dijalog = Dijalog<HotEnoughtCoinsDijalog>(3, null, "GoDugme", "xNotEnoughtDugme");
		Pokreni();
		ruter.SendMessage("UpaliNotEnoughCoinsDijalog");
		// The static flag marks a dialog as up until Go closes it.
		Assert.True(KontrolaDijaloga.DijalogPrikazan);
		Tapni("GoDugme");
		Assert.False(dijalog.gameObject.activeSelf || KontrolaDijaloga.DijalogPrikazan);
		// Go leads to the coin shop in screen slot 12 and logs which dialog the shop visit came
		// from.
		Assert.True(ekrani.ekraniFullScreen[12].activeSelf);
		Assert.Contains("IdeUShop:NotEnoughtCoinsDijalog", Pozvano("LogujDogadjaj"));
	}

	// J22
	[Fact]
	public void ItemLockedUntilALevelCosts2000MoreAndGoesToItsRoom()
	{
		var dijalog = Dijalog<LockedUntilDijalog>(4, null, "BuyNowDugme", "xDugme");
		dijalog.kuhinjaDress.AddComponent<KupljeniDekor>();
		PlayerPrefs.SetInt("brojKoina", 3000);
		Pokreni();
		// The statics name what is being bought: kitchen wall 3 at a normal price of 500.
		LockedUntilDijalog.tipKupovine = tipItemaKojiSeKupuje.kuhinjaZid;
		LockedUntilDijalog.redBrojItema = 3;
		LockedUntilDijalog.originalnaCenaItema = 500;
		ruter.SendMessage("UpaliLockedUntilLevelDijalog", 12);
		// The level label shows 12 and the price label 500 + 2000 = 2500.
		Assert.Equal(("12", "2500"), (ruter.lockedUntilText.text, dijalog.aktuelnaCenaText.text));
		Tapni("BuyNowDugme");
		// 3000 − 2500 = 500 left, wall 3 saved as bought and the dialog closed.
		Assert.Equal((500, false), (Novci(), dijalog.gameObject.activeSelf));
		Assert.True(PlayerPrefsX.GetBoolArray("kupljeniZidoviKuhinja", false, 20)[3]);

		// A second wall at 2500 with only 500 left: nothing is paid or saved, and the
		// not-enough-coins dialog in slot 3 opens instead.
		LockedUntilDijalog.redBrojItema = 4;
		ruter.SendMessage("UpaliLockedUntilLevelDijalog", 12);
		Tapni("BuyNowDugme");
		Assert.Equal((500, false), (Novci(), dijalog.gameObject.activeSelf));
		Assert.False(PlayerPrefsX.GetBoolArray("kupljeniZidoviKuhinja", false, 20)[4]);
		Assert.True(dijalozi.dijaloziSvi[3].activeSelf);
	}

	// J32
	[Fact]
	public void CoinShopAsksJavaForPricesShowsTheOffersThatApplyAndScrolls()
	{
		var s = Prodavnica();
		Pokreni();
		// Opening the shop asks Java once for prices and twice about installed apps.
		Assert.Single(Pozvano("ProveriCene"));
		Assert.Equal(2, Pozvano("ProveriInstaliraneAplikacije").Length);
		// Prices come back from Java as ready-made strings; label 0 is drawn at size 0.8 and label
		// 1, holding the short one, at 1.
		kom.SendMessage("Cena1Text", "0,99 €");
		kom.SendMessage("CenaDoubleText", "1.234,56 din");
		Assert.Equal("0,99 €", s.ceneTekstovi[1].text);
		Assert.Equal(new[] { 0.8f, 1f }, s.ceneTekstovi.Take(2).Select(t => t.characterSize));
		// With nothing installed nine buttons show, and the list is packed so that button 11 takes
		// the first place.
		Assert.Equal(new[] { 6, 9, 10, 11, 12, 13, 14, 15, 19 }, Aktivni(s));
		Assert.Equal(s.PozicijeDugmica[0], s.Dugmici[11].position);

		// With Facebook installed, buttons 2 and 3 are added.
		kom.SendMessage("PodesavamAkoImaInstalirane", "Facebook");
		Assert.Equal(new[] { 2, 3, 6, 9, 10, 11, 12, 13, 14, 15, 19 }, Aktivni(s));
		// A drag up scrolls this longer list: the holder ends at 1 + 3 × 1.25 = 4.75.
		Vuci();
		Assert.Equal(1f + 3 * 1.25f, s.sliderHolder.localPosition.y, 3);
	}

	[Fact]
	public void ShopListHidesWhatIsBoughtDoneOrMissingAndAShortListDoesNotScroll()
	{
		var s = Prodavnica();
		// Offer, video, double coins, apps present and tasks done hide their buttons; button 17
		// takes the first place and button 9 the tenth.
		Komunikacija.upaliSpecialOffer2 = Komunikacija.imaVideoReklame = Komunikacija.kupljenDoubleCoins = true;
		foreach (string k in new[] { "ImaVK", "ImaYoutube", "ImaTwitter", "Tweet", "Share", "SubscribeUspesan", "KupljenInApp2" })
			PlayerPrefs.SetString(k, "da");
		Pokreni();
		Assert.Equal(new[] { 0, 4, 7, 8, 9, 11, 13, 14, 15, 17 }, Aktivni(s));
		Assert.Equal((s.PozicijeDugmica[0], s.PozicijeDugmica[9]), (s.Dugmici[17].position, s.Dugmici[9].position));

		foreach (string k in new[] { "vk", "youtube", "FollowOnTwitter" }) PlayerPrefs.SetString(k, "da");
		// Marking the three follow tasks done and re-running the layout hides buttons 4, 7 and 8.
		s.SendMessage("PodesiDugmicePosleProvere");
		Assert.Equal(new[] { 0, 9, 11, 13, 14, 15, 17 }, Aktivni(s));
		// With seven buttons a drag leaves the holder at 0.
		Vuci();
		Assert.Equal(0f, s.sliderHolder.localPosition.y);
	}

	// J33
	[Fact]
	public void BuyingCoinsOnlyAsksJavaAndJavasAnswerPays()
	{
		var s = Prodavnica();
		Pokreni();
		// Shop12 only asks Java to buy inapp2; a second later the balance is still the starting
		// 1000.
		Tapni("Shop12");
		Assert.Equal(new object[] { "inapp2" }, Pozvano("PozoviKupovinu"));
		Engine.Seconds(1f);
		Assert.Equal(1000, CoinsKontroler.brojKoina);
		// Java's answer consumable2 pays 15000, saved at once and counted up on screen within
		// three seconds.
		kom.SendMessage("KupioInApp", "consumable2");
		Assert.Equal(16000, Novci());
		Engine.Seconds(3f);
		Assert.Equal("16000", novci.brojCoinaSobeText.text);

		// Shop10 sends double; its answer saves the key, hides button 10 and pays no coins.
		Tapni("Shop10");
		Assert.Equal("double", Pozvano("PozoviKupovinu")[1]);
		kom.SendMessage("KupioInApp", "double");
		Assert.True(PlayerPrefs.HasKey("kupljenDoubleCoins"));
		Assert.False(s.Dugmici[10].gameObject.activeSelf);
		Assert.Equal(16000, CoinsKontroler.brojKoina);
	}

	[Theory]
	[InlineData("consumable1", 5000)]
	[InlineData("consumable5", 350000)]
	[InlineData("special2", 35000)]
	[InlineData("inapp1", 0)]
	public void JavasPurchaseAnswerPaysItsPack(string id, int dobitak)
	{
		// Each answer pays its pack on top of the starting 1000; inapp1 pays nothing.
		Pokreni();
		kom.SendMessage("KupioInApp", id);
		Assert.Equal(1000 + dobitak, Novci());
	}

	[Fact]
	public void DoubleCoinsPaysAMiniGameWinASecondTime()
	{
		// With double coins bought, the shown win doubles from 20 to 40 while the saved balance
		// rises by 20, the double button hides and no interstitial is asked for.
		Pokreni();
		kom.SendMessage("KupioInApp", "double");
		var kraj = Napravi<KrajIgrice>("KrajIgrice");
		kraj.KojaIgrica = 1;
		kraj.coinsWon.text = "20";
		Engine.Seconds(2.5f);
		Assert.Equal(("40", 1020), (kraj.coinsWon.text, Novci()));
		Assert.False(kraj.doubleDugme.activeSelf);
		Assert.Empty(Pozvano("Reklame"));
	}

	// J34
	[Fact]
	public void ReachingLevel6OffersTheSmallPackNextLaunchWithACountdownAndSellsIt()
	{
		var nivo = Nivo(5);
		var popust = Napravi<KontrolaDiscount>("DugmiciKontrolaDiscount", scena);
		var ponuda = Dijalog<SpecialOfferDijalog>(7, "7SpecialOfferiOSWindows", "BuySpecialDugme", "xDugmeSpecial");
		Pokreni();
		// 160 points take level 5 to 6, which saves ZakaziSpecial1; the level-up also turns
		// scheduling off, so the first re-show keeps the offer button hidden.
		nivo.PovecajPoene(160);
		Engine.Seconds(1f);
		Assert.Equal(6, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.True(PlayerPrefs.HasKey("ZakaziSpecial1"));
		Ponovo(popust);
		Assert.False(popust.specialOfferDugme.activeSelf);

		// Once scheduling is allowed the button shows and a ten-minute countdown runs: 09:59 on
		// the first frame, 09:58 a second later.
		Komunikacija.mozeZakazivanje = true;
		Ponovo(popust);
		Engine.Frame();
		Assert.True(popust.specialOfferDugme.activeSelf);
		Assert.Equal("09:59", popust.counterText.text);
		Engine.Seconds(1f);
		Assert.Equal("09:58", popust.counter2Text.text);

		ruter.SendMessage("UpaliDiscountDijalog");
		// The offer dialog shows 12.000 coins for $1.99.
		Assert.Equal(("12.000", "$1.99"), (ponuda.dobitakTekst.text, ponuda.cenaTrenutna.text));
		Tapni("BuySpecialDugme");
		Assert.Equal("special1", Pozvano("PozoviKupovinu").Single());
		Assert.False(ponuda.gameObject.activeSelf);
		int pre = Novci();
		// special1 pays 12000 and clears the saved expiry, the button and the flag.
		kom.SendMessage("KupioInApp", "special1");
		Assert.Equal(pre + 12000, Novci());
		Assert.False(PlayerPrefs.HasKey("vremeIstekaSpecial1") || popust.specialOfferDugme.activeSelf || Komunikacija.upaliSpecialOffer1);
	}

	[Theory]
	[InlineData(10, 400, "ZakaziSpecial1")]
	[InlineData(15, 800, "ZakaziSpecial2")]
	[InlineData(20, 1000, "ZakaziSpecial2")]
	[InlineData(7, 400, null)]
	public void LevelUpSchedulesAnOfferAtItsLevels(int od, int poena, string zakazano)
	{
		var nivo = Nivo(od);
		// Level-ups into 11, 16 and 21 each save one offer key and turn scheduling off, while 7 to
		// 8 saves none and leaves it on.
		nivo.testirajSpecijal = false;
		Pokreni();
		nivo.PovecajPoene(poena);
		Engine.Seconds(1f);
		Assert.Equal(od + 1, LevelKontroler.level);
		Assert.Equal(zakazano == "ZakaziSpecial1", PlayerPrefs.HasKey("ZakaziSpecial1"));
		Assert.Equal(zakazano == "ZakaziSpecial2", PlayerPrefs.HasKey("ZakaziSpecial2"));
		Assert.Equal(zakazano == null, Komunikacija.mozeZakazivanje);
	}

	[Fact]
	public void AnOfferPastItsSavedExpiryIsGoneAndARunningOneEndsAtZero()
	{
		// Expiries are saved as DateTime.ToBinary strings; one a second in the past drops the
		// offer on start.
		PlayerPrefs.SetString("vremeIstekaSpecial1", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
		var popust = Napravi<KontrolaDiscount>("DugmiciKontrolaDiscount", scena);
		Pokreni();
		Assert.False(Komunikacija.upaliSpecialOffer1 || popust.specialOfferDugme.activeSelf);

		// An expiry three seconds ahead shows 00:02 on the first frame; after three seconds the
		// offer ends and both expiry keys are gone.
		PlayerPrefs.SetString("vremeIstekaSpecial2", DateTime.Now.AddSeconds(3).ToBinary().ToString());
		Ponovo(popust);
		Engine.Frame();
		Assert.True(Komunikacija.upaliSpecialOffer2);
		Assert.Equal("00:02", popust.counterText.text);
		Engine.Seconds(3f);
		Assert.False(Komunikacija.upaliSpecialOffer2 || popust.specialOfferDugme.activeSelf);
		Assert.False(PlayerPrefs.HasKey("vremeIstekaSpecial1") || PlayerPrefs.HasKey("vremeIstekaSpecial2"));
	}

	// J35
	[Fact]
	public void WatchedVideoPays100AndTheTenDayNotificationPays500()
	{
		Prodavnica();
		var nagrada = Dijalog<RewardGlavnaDijalog>(6);
		var gledaj = Dijalog<WatchVideoForCoins>(5, null, "WatchDugme", "xDugmeWatchVideoForCoins");
		Pokreni();
		// Video is available and Facebook absent; item0 asks Java to play a video.
		kom.SendMessage("ProverioReklame", "ima");
		kom.SendMessage("PodesavamAkoNemaInstalirane", "Facebook");
		Tapni("item0");
		Assert.Single(Pozvano("PustiVideoReklame"));
		// Java's watched answer opens the reward dialog with +100, 1000 + 100 = 1100.
		kom.SendMessage("OdgledaoVideoReklame", "");
		Assert.True(nagrada.gameObject.activeSelf);
		Assert.Equal(("+100", 1100), (ruter.brojRewardDialogText.text, Novci()));
		// A tap at the scene root's position, the middle of the screen, closes the reward dialog.
		Tapni("Scena1");
		Assert.False(nagrada.gameObject.activeSelf);
		// The ten-day notification pays 500: 1100 + 500 = 1600.
		kom.SendMessage("NotifikacijaPosleDesetDanaReward");
		Assert.Equal(("+500", 1600), (ruter.brojRewardDialogText.text, Novci()));

		// The watch-video dialog stops time; Watch asks for a second video and closes the dialog
		// with time running again.
		ruter.SendMessage("UpaliWatchVideoDijalog");
		Assert.Equal(0f, Time.timeScale);
		Tapni("WatchDugme");
		Assert.Equal(2, Pozvano("PustiVideoReklame").Length);
		Assert.Equal((false, 1f), (gledaj.gameObject.activeSelf, Time.timeScale));
	}

	// J36
	[Fact]
	public void SocialTaskPaysWhenThePlayerComesBackAndItsOfferGoes()
	{
		var s = Prodavnica();
		Pokreni();
		kom.SendMessage("PodesavamAkoImaInstalirane", "Facebook");
		// item2 asks Java for LikeCompany; the reward comes only when the app resumes after a
		// pause: +300, and the button hides.
		Tapni("item2");
		Assert.Equal(new object[] { "LikeCompany" }, Pozvano("RazneFunkcije"));
		Engine.ApplicationPause(true);
		Engine.Seconds(1f);
		Engine.ApplicationPause(false);
		Assert.Equal((1300, false), (Novci(), s.Dugmici[2].gameObject.activeSelf));
		// Each of five invites pays 400, so 1300 + 5 × 400 = 3300, and the Invite key is saved.
		for (int i = 0; i < 5; i++) kom.SendMessage("PoslaoInvite", "");
		Assert.Equal(("+400", 3300), (ruter.brojRewardDialogText.text, Novci()));
		Assert.True(PlayerPrefs.HasKey("Invite"));
	}

	[Fact]
	public void EachPauseHandsOutOnePendingSocialRewardAndEachTaskPaysOnce()
	{
		var s = Prodavnica();
		foreach (string k in new[] { "ImaFacebook", "ImaVK", "ImaYoutube", "ImaTwitter" }) PlayerPrefs.SetString(k, "da");
		Pokreni();
		// Four tasks started; each pause pays one pending reward in turn, +300, +300, +200, +300,
		// and a fifth pause pays nothing.
		foreach (string d in new[] { "item4", "item8", "item7", "item3" }) Tapni(d);
		// LINQ defers this, so the five pauses happen while Assert.Equal enumerates stanja.
		var stanja = Enumerable.Range(0, 5).Select(i =>
		{
			Engine.ApplicationPause(true);
			Engine.Seconds(0.6f);
			return Novci();
		});
		Assert.Equal(new[] { 1300, 1600, 1800, 2100, 2100 }, stanja);
		Assert.Equal(new[] { 2, 5, 6, 9, 10, 11, 12, 13, 14, 15, 19 }, Aktivni(s));
		// A tweet answer pays 300 more and hides button 5.
		s.SendMessage("Tvitnuo", "");
		Assert.Equal(2400, Novci());
		Assert.DoesNotContain(5, Aktivni(s));
	}

	// J37
	[Fact]
	public void InstalledPartnerGamesArePaid150EachOnlyOnce()
	{
		var k = Napravi<KontrolaInstaliranih>("KontrolaInstaliranih", scena);
		k.DecaIkonice = Deca(k.transform, "Ikonica", 4);
		k.DecaIkoniceInstalirane = Deca(k.transform, "Instalirana", 4);
		k.srediIkonice = Napravi<SrediIkoniceReward>("SrediIkonice", scena);
		k.srediIkonice.ikonice = Deca(k.srediIkonice.transform, "Nagradjena", 4);
		Pokreni();
		Assert.Single(Pozvano("ProveriDownload"));
		// Each character of the string stands for one partner game, i marking it installed: here
		// games 0 and 2 show their installed icons.
		k.SendMessage("PodesiIkonice", "inin");
		Assert.Equal(new[] { true, false, true, false }, k.DecaIkoniceInstalirane.Select(g => g.activeSelf));
		Assert.False(k.DecaIkonice[0].activeSelf || k.DecaIkonice[2].activeSelf);

		// Paying for two installs gives +300 and opens dialog slot 11; the two rewarded icons are
		// centred at −0.6 and 0.6.
		k.SendMessage("ProveriDobitak", "inin");
		Assert.Equal(("+300", 1300, true), (ruter.brojRewardDialogGamesText.text, Novci(), dijalozi.dijaloziSvi[11].activeSelf));
		Assert.Equal(new[] { -0.6f, 0.6f }, k.srediIkonice.ikonice.Where(g => g.activeSelf).Select(g => g.transform.localPosition.x));
		// On the next check only the newly installed game 1 is paid: +150, 1300 + 150 = 1450.
		k.SendMessage("ProveriDobitak", "iiin");
		Assert.Equal(("+150", 1450), (ruter.brojRewardDialogGamesText.text, Novci()));
		// Resuming asks Java about downloads again.
		Engine.ApplicationPause(false);
		Assert.Equal(2, Pozvano("ProveriDownload").Length);
	}

	// J38
	[Fact]
	public void PointsPastTheBarRaiseTheLevelPayAndPreviewTheNextOne()
	{
		var nivo = Nivo(1);
		var (_, itemi) = Lokalizacija();
		var levelUp = Ekran<LevelUpEkran>(3);
		var info = Ekran<LevelInfoEkran>(4, null, "xDugme");
		Pokreni();
		Assert.Equal("1", nivo.LevelTXT.text);
		// 40 points fill level 1's bar: level 2 pays 300, and the save holds level 2 with points
		// reset to 0.
		nivo.PovecajPoene(40);
		Engine.Seconds(1f);
		Assert.Equal((2, "2", 1300), (LevelKontroler.level, nivo.LevelCongradTxt.text, Novci()));
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("TrenutniLevel"), PlayerPrefs.GetInt("TrenutniPoeni")));
		Assert.True(levelUp.gameObject.activeSelf);
		Assert.Contains("DosaoNaNivo2", Pozvano("LogujDogadjaj"));

		// An early tap leaves the level-up screen up; after four seconds a tap closes it and asks
		// for the LevelUp interstitial.
		Tapni("Scena1");
		Assert.True(levelUp.gameObject.activeSelf);
		Engine.Seconds(4f);
		Tapni("Scena1");
		Assert.False(levelUp.gameObject.activeSelf);
		Assert.Equal(new object[] { "LevelUp" }, Pozvano("Reklame"));
		// The preview's coin label comes from KontrolaItema's own table, not from what LevelKontroler pays.
		Assert.Equal("+170", itemi.brojCoina1KojeDobijes.text);
		// The item name is element 106 of the English item-name file.
		Assert.Equal(Xml("Lokalizacija/ImenaItema/Engleski")[106].Value, itemi.imeItema1NextLevel.text);
		Assert.True(itemi.nizIkonicaItem1NextLevel[2].activeSelf);
		Assert.DoesNotContain(itemi.nizIkonicaItem2NextLevel, g => g.activeSelf);

		// The info screen shows the localised level word followed by 2, and its x button closes
		// it.
		ruter.SendMessage("UpaliLevelInfo");
		Assert.Equal(xmlParser.LevelText + " 2", info.text1.text);
		Tapni("xDugme");
		Assert.False(info.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(1, 21, 300)]
	[InlineData(6, 100, 500)]
	[InlineData(17, 401, 1000)]
	[InlineData(61, 1001, 2000)]
	[InlineData(70, 1000, 2000)]
	public void LevelUpNeedsAFullBarAndPaysTheNewLevelsReward(int od, int poena, int dobitak)
	{
		var nivo = Nivo(od);
		Pokreni();
		// Two points short keeps the level for three seconds; the last two raise it and pay the
		// new level's reward, for example 21 points at level 1 paying 300.
		nivo.PovecajPoene(poena - 2);
		Engine.Seconds(3f);
		Assert.Equal(od, LevelKontroler.level);
		nivo.PovecajPoene(2);
		Engine.Seconds(3f);
		Assert.Equal((od + 1, 1000 + dobitak), (LevelKontroler.level, Novci()));
	}

	// J39
	[Fact]
	public void SubscribeOfferOpensItsScreenInTheSavedLanguage()
	{
		// French is saved before the scene wakes, so the subscribe texts come from the French
		// file.
		PlayerPrefs.SetString("jezik", "Francuski");
		Prodavnica();
		var (pretplata, _) = Lokalizacija();
		Pokreni();
		Tapni("item19");
		Assert.True(pretplata.gameObject.activeSelf);
		var xml = Xml("Lokalizacija/Subscription/Francuski");
		// Each label takes the element at its listed index, and label 1's x scale comes from the
		// first attribute of element 11.
		Assert.Equal(new[] { 9, 11, 11, 4, 12, 14, 6, 5, 15, 10, 10, 3 }.Select(i => xml[i].Value), pretplata.Tekstovi.Select(t => t.text));
		Assert.Equal(float.Parse(xml[11].Attributes().First().Value), pretplata.Tekstovi[1].transform.localScale.x);
		// The name and email placeholders take elements 1 and 2.
		Assert.Equal((xml[1].Value, xml[2].Value), (((Text)pretplata.nameTXT.placeholder).text, ((Text)pretplata.emailTXT.placeholder).text));
	}

	// J29
	[Fact]
	public void InterstitialsGoToJavaUntilDoubleCoinsAndBackClosesAChartboostAd()
	{
		Prodavnica();
		Pokreni();
		// Before double coins, an interstitial request goes straight to Java.
		kom.SendMessage("Reklame", "Spavanje");
		Assert.Equal(new object[] { "Spavanje" }, Pozvano("Reklame"));
		// While a Chartboost ad shows, a click blocker is on and Back asks Java to remove the ad,
		// leaving the shop open; once Java reports it gone, Back closes the shop.
		kom.SendMessage("ChartboostPrikazan", "");
		Assert.True(kom.GetComponent<Komunikacija>().onemoguciKlikChartboost.activeSelf);
		Nazad();
		Assert.Single(Pozvano("SkloniChartboost"));
		Assert.True(ekrani.ekraniFullScreen[12].activeSelf);
		kom.SendMessage("ChartboostSklonjen", "");
		Nazad();
		Assert.False(ekrani.ekraniFullScreen[12].activeSelf);

		// A video starting mutes all audio and blocks the microphone.
		kom.SendMessage("PustioVideoReklame", "");
		Assert.Equal((0f, false), (AudioListener.volume, Komunikacija.mozeMic));
		// After double coins, neither interstitials nor video checks reach Java.
		kom.SendMessage("KupioInApp", "double");
		kom.SendMessage("Reklame", "LevelUp");
		kom.SendMessage("ProveriVideoReklame");
		Assert.Single(Pozvano("Reklame"));
		Assert.Empty(Pozvano("ProveriVideoReklame"));
		Assert.Empty(Engine.Errors);
	}

	// J30
	[Fact]
	public void CoinsWonInAMiniGameAreLoggedWithTheirCount()
	{
		Pokreni();
		// The event name carries the loaded scene's name, and the count arrives as a double, 25.0.
		kom.SendMessage("OsvojioNovcice", 25);
		var poziv = AndroidJavaObject.CallsTo("LogujDogadjajFbSaParam").Single();
		Assert.Equal(new object[] { "OsvojioNovcice:" + Application.loadedLevelName, 25.0 }, poziv.Args);
		Assert.Empty(Engine.Errors);
	}
}
