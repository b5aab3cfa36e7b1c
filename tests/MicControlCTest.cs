/*
 * Runs the listening pet through a full cycle on fed microphone samples: voice starts recording
 * with animation 74, silence ends it, the clip plays back with animation 9 and the listener
 * switches itself off; faint input later ends with it off after about three seconds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MicControlCTest : Pomoc
{
	/// <summary>
	/// 16000 samples per second of a sine with peak jacina; sin(i*0.2) comes within 0.001 of 1, so
	/// 0.5 s at 0.3 gives 8000 samples topping out near 0.3.
	/// </summary>
	static float[] Zvuk(float sekunde, float jacina) => Enumerable.Range(0, (int)(16000 * sekunde)).Select(i => jacina * MathF.Sin(i * 0.2f)).ToArray();

	[Fact]
	public void ThePetHearsAVoiceRecordsItUntilQuietAndSaysItBackOrGivesUpOnSilence()
	{
		var avatar = Napravi<KontrolaAnimacijaAvatara>("Avatar");
		avatar.niz_animacija = Enumerable.Range(0, 80).Select(_ => new KontrolaAnimacijaAvatara.Animacija { vraca_se_u_idle = false }).ToArray();
		var g = new GameObject("Slushanje");
		g.SetActive(false);
		var slusanje = g.AddComponent<slusanjeIsmaranje>();
		var mic = g.AddComponent<MicControlC>();
		slusanje.MikrofonSkripta = mic;
		slusanje.kontrolaAnimacija = avatar;
		slusanje.AvatarAnimator = avatar.avatarAnimator;
		mic.izvor = g.AddComponent<AudioSource>();
		g.SetActive(true);
		Engine.Frame();

		Microphone.Feed(Zvuk(0.5f, 0.3f));
		Engine.Seconds(0.5f);
		Assert.True(slusanjeIsmaranje.snima);
		Assert.Equal(74, avatar.avatarAnimator.GetInteger("BrojAnimacije"));
		Microphone.Feed(Zvuk(0.5f, 0f));
		Engine.Seconds(1f);
		Assert.True(mic.izvor.isPlaying);
		Assert.Equal(16000, mic.izvor.clip.samples);
		var snimak = new float[16000];
		mic.izvor.clip.GetData(snimak, 0);
		Assert.Equal(0.3f, snimak.Take(8000).Max(), 2);
		Assert.Equal(9, avatar.avatarAnimator.GetInteger("BrojAnimacije"));
		Engine.Seconds(1f);
		Assert.False(g.activeSelf);
		Assert.False(mic.izvor.isPlaying);

		g.SetActive(true);
		Microphone.Feed(Zvuk(1f, 0.01f));
		Engine.Seconds(3.2f);
		Assert.False(g.activeSelf);
		Assert.Empty(Engine.Errors);
	}
}
