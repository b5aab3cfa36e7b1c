/*
 * Checks that each scene's localiser fills its TextMesh labels from the interface XML of the
 * language saved under jezik. Cvorovi reads a file into an array of root child values. Probudi
 * wakes a localiser whose labels, fonts and materials are injected by reflection. Each test then
 * compares label texts with the nodes at the expected positions, covering the English default, the
 * Thai font and Arabic reshaping.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class LokalizacijaTest : Pomoc
{
	/// <summary>
	/// Index i holds the text of the root's i-th child element; the tests address nodes by this
	/// position.
	/// </summary>
	static string[] Cvorovi(string put)
	{
		return XDocument.Load(Path.Combine(Resources.Folder, put + ".xml")).Root.Elements().Select(e => e.Value).ToArray();
	}

	/// <summary>A scene's localiser with its TextMeshes, fonts and materials, woken in the saved language.</summary>
	static TextMesh[] Probudi(Type tip, int brojTekstova)
	{
		// The object stays inactive while fields are injected, so Awake and OnEnable find them
		// set.
		var g = new GameObject(tip.Name);
		g.SetActive(false);
		var c = g.AddComponent(tip);
		var tekstovi = new TextMesh[brojTekstova];
		for (int i = 0; i < tekstovi.Length; i++)
		{
			var t = new GameObject("Tekst" + i);
			t.transform.parent = g.transform;
			t.AddComponent<MeshRenderer>();
			tekstovi[i] = t.AddComponent<TextMesh>();
		}
		// Every public TextMesh[] field receives the same array; each Font and Material field gets
		// a new instance named after the field, which lets tests tell the chosen font by name,
		// such as thaiFont.
		foreach (var f in tip.GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(TextMesh[])) f.SetValue(c, tekstovi);
			else if (f.FieldType == typeof(Font)) f.SetValue(c, new Font { name = f.Name });
			else if (f.FieldType == typeof(Material)) f.SetValue(c, new Material { name = f.Name });
		}
		g.SetActive(true);
		Engine.Frame();
		return tekstovi;
	}

	[Theory]
	[InlineData(typeof(XMLMini), "106,107,108,109,110,162")]
	[InlineData(typeof(XMLFood), "106,107,108,109,111,162")]
	[InlineData(typeof(XMLWatchOut), "106,107,108,109,112,113,114,111,162")]
	[InlineData(typeof(XMLSpikes), "106,107,108,109,115,116,162")]
	[InlineData(typeof(XMLJump), "106,107,108,109,117,156,157,158,162")]
	[InlineData(typeof(XMLMastermind), "118,118,118,119,119,120,124,125,126,127,128,129,130,131,132,133,134,135,136,137,106,107,107,108,108,109,109,162,162")]
	[InlineData(typeof(IksOksXML), "138,139,140,141,142,142,143,143,144")]
	[InlineData(typeof(XMLWolf), "106,107,108,109,169,170,171,162")]
	[InlineData(typeof(xmlParserSmash), "146,147,148,106,108,109,107,162")]
	[InlineData(typeof(xmlParserbubble), "149,150,151,152,153,154,155,106,108,109,107,162")]
	[InlineData(typeof(xmlTutorijal), "1,2,3,4,5,6,7,8,178,178,40,40")]
	[InlineData(typeof(XMLMastermind2), "35,35,36,36,37")]
	public void EachSceneLocaliserFillsItsLabelsFromTheSavedLanguage(Type tip, string indeksi)
	{
		PlayerPrefs.SetString("jezik", "Francuski");
		// XMLMastermind2 reads a different file from all the other localisers.
		string fajl = tip == typeof(XMLMastermind2) ? "MiniGames/FrancuskiInterfejs" : "Lokalizacija/Interfejs/Francuski";
		var cvorovi = Cvorovi(fajl);
		// Label k is expected to hold node ocekivano[k]: for XMLMini, label 0 gets node 106 and
		// label 5 gets node 162; a repeated index puts one node on several labels.
		int[] ocekivano = indeksi.Split(',').Select(int.Parse).ToArray();
		var tekstovi = Probudi(tip, ocekivano.Length);
		Assert.Equal(ocekivano.Select(i => cvorovi[i]), tekstovi.Select(t => t.text));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ZombieTextsFallBackToEnglishBeforeALanguageIsSaved()
	{
		// With no jezik set in this test, label 0 of xmlParserSmash holds English node 146.
		Assert.Equal(Cvorovi("Lokalizacija/Interfejs/Engleski")[146], Probudi(typeof(xmlParserSmash), 8)[0].text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ThaiSwitchesFontsAndArabicIsReshapedOnlyWhereTheReaderSaysSo()
	{
		PlayerPrefs.SetString("jezik", "Tajlandski");
		var tai = Probudi(typeof(XMLSpikes), 7);
		// All seven labels take the Font injected into the thaiFont field, and label 4 holds node
		// 115 unchanged.
		Assert.All(tai, t => Assert.Equal("thaiFont", t.font.name));
		Assert.Equal(Cvorovi("Lokalizacija/Interfejs/Tajlandski")[115], tai[4].text);

		PlayerPrefs.SetString("jezik", "Arapski");
		var arapski = Probudi(typeof(XMLSpikes), 7);
		string procitano = Cvorovi("Lokalizacija/Interfejs/Arapski")[115];
		// Arabic label 4 equals the reshaped node and differs from the raw one, so reshaping had
		// an effect, while its font stays the one named Normalan.
		Assert.Equal(ArabicSupport.ArabicFixer.Fix(procitano), arapski[4].text);
		Assert.NotEqual(procitano, arapski[4].text);
		Assert.Equal("Normalan", arapski[4].font.name);
	}
}
