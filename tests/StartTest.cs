/*
 * Starts scene 0 with Scena0.Napravi and checks where it sends the player. A new player has
 * English stored by default and goes to the tutorial, scene 12. A player whose prefs mark the
 * tutorial as passed keeps the saved language and reaches level 1 through the loader. A language
 * sent by message is stored, and a later start does not replace it with the default.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTest : Pomoc
{
	[Fact]
	public void NewPlayerGetsEnglishByDefaultAndGoesToTheTutorial()
	{
		Scena0.Napravi();
		Engine.Frame();
		// The scene reports its start through exactly one Java call named pokrenuoSe on its first
		// frame.
		Assert.Single(AndroidJavaObject.CallsTo("pokrenuoSe"));
		Engine.Seconds(2.4f);
		// Nothing is stored at 2.4 s and English is stored by 2.6 s, so the default is written
		// between these two times.
		Assert.False(PlayerPrefs.HasKey("jezik"));
		Engine.Seconds(0.2f);
		Assert.Equal("Engleski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(12, Application.loadedLevel);
	}

	[Fact]
	public void PlayerPastTheTutorialGetsTheTextsAndTheLoaderToLevel1()
	{
		PlayerPrefs.SetString("PresaoTutorijal", "da");
		PlayerPrefs.SetString("jezik", "Arapski");
		var prva = Scena0.Napravi();
		Engine.Frame();
		// A saved language wins: setting another one now leaves the stored value unchanged.
		prva.PodesiJezik("Francuski");
		Assert.Equal("Arapski", PlayerPrefs.GetString("jezik"));
		Assert.True(prva.loaderGame.activeSelf);
		Assert.NotEqual("41", prva.xml.Tekstovi[0].text);
		Engine.Frame();
		// One frame later the game is paused with the loader bar scaled to 3.6; on the next frame
		// level 1 is loaded and time runs again.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(3.6f, prva.loaderGame.GetComponent<Loader>().loader_bar.localScale.x, 3);
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Engine.Seconds(3f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LanguageFromJavaIsSavedOnceAndASavedOneIsKeptByTheDefault()
	{
		Scena0.Napravi();
		Engine.Frame();
		GameObject.Find("PrvaScena").SendMessage("PodesiJezik", "Srpski");
		Engine.Frame();
		Assert.Equal("Srpski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(12, Application.loadedLevel);

		// The same folder is reused, so the prefs written above are read again on this second
		// start.
		Engine.Reset(folder);
		Scena0.Napravi();
		Engine.Seconds(3f);
		Assert.Equal("Srpski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(12, Application.loadedLevel);
	}
}
