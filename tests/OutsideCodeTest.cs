using ArabicSupport;
using UnityEngine;
using Xunit;

public class OutsideCodeTest : Pomoc
{
	[Fact]
	public void PlayerPrefsXArraysSurviveARestartAndTheDefaultFillsMissingEntries()
	{
		PlayerPrefsX.SetBoolArray("kupljeneKape", new[] { true, false, true });
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 5, -2 });
		PlayerPrefs.Reload();
		Assert.Equal(new[] { true, false, true, false, false }, PlayerPrefsX.GetBoolArray("kupljeneKape", false, 5));
		Assert.Equal(new[] { 5, -2, 7, 7 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 7, 4));
		Assert.Equal(new[] { true, true, true }, PlayerPrefsX.GetBoolArray("kupljeniOutfiti", true, 3));
		Assert.Equal(new[] { 0, 0 }, PlayerPrefsX.GetIntArray("namirnice", 0, 2));
	}

	[Fact]
	public void ArabicFixerJoinsLettersByPositionAndOrdersThemLeftToRight()
	{
		// beh alone is isolated; beh yeh teh is initial, medial, final; shown reversed for a left-to-right line.
		Assert.Equal("\uFE8F", ArabicFixer.Fix("\u0628"));
		Assert.Equal("\uFE96\uFEF4\uFE91", ArabicFixer.Fix("\u0628\u064A\u062A"));
		// Alef joins the letter before it but not the one after: beh alef beh is initial, final alef, isolated.
		Assert.Equal("\uFE8F\uFE8E\uFE91", ArabicFixer.Fix("\u0628\u0627\u0628"));
		// A Latin word keeps its reading order inside the reversed line.
		Assert.Equal("ok \uFE96\uFEF4\uFE91", ArabicFixer.Fix("\u0628\u064A\u062A ok"));
	}

	[Fact]
	public void TextureScaleBilinearResizesAndMixesNeighbouringColours()
	{
		// Bottom row red, blue; top row blue, blue.
		var t = new Texture2D(2, 2);
		t.SetPixels(new[] { Color.red, Color.blue, Color.blue, Color.blue });
		TextureScale.Bilinear(t, 3, 3);
		Assert.Equal(new[] { 3, 3 }, new[] { t.width, t.height });
		Assert.Equal(Color.red, t.GetPixel(0, 0));
		Assert.Equal(Color.blue, t.GetPixel(2, 2));
		foreach (var (x, y, r) in new[] { (1, 0, 0.5f), (0, 1, 0.5f), (1, 1, 0.25f) })
		{
			Color c = t.GetPixel(x, y);
			Assert.Equal(r, c.r, 0.01f);
			Assert.Equal(0f, c.g, 0.01f);
			Assert.Equal(1f - r, c.b, 0.01f);
		}
	}
}
