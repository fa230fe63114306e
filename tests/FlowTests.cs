/*
 * Xunit tests of the shorter flows: the main screen's play button, btnNext's sound, a firework's
 * lifetime and the two ad scripts, each checked through the level asked for, a sound's isPlaying
 * flag, whether a clone can still be found, or the text printed while frames run.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FlowTests
{
	[Fact]
	public void J1_MainScreen_tap_on_play_asks_for_selection()
	{
		S.New();
		S.Obj("btnPlay");
		S.Obj("play-pressed", 3, 0, shown: false, clickable: false);
		AudioSource sound = S.Add<MainScreen>().gameObject.AddComponent<AudioSource>();
		// The first tap, at (5, 3), must leave the level null and the sound silent; only the
		// second, at (0, 0), shows play-pressed, plays the sound and asks for PatientSelection.
		S.Tap(5, 3);
		Assert.Null(S.Level);
		Assert.False(sound.isPlaying);
		S.Tap(0, 0);
		Assert.True(S.Shown("play-pressed"));
		Assert.True(sound.isPlaying);
		Assert.Equal("PatientSelection", S.Level);
	}

	[Fact]
	public void J45_btnNext_plays_its_sound_only_when_tapped()
	{
		S.New();
		S.Obj("btnNext");
		S.Obj("other", 3, 0);
		AudioSource sound = S.Add<btnNext>().gameObject.AddComponent<AudioSource>();
		S.Tap(3, 0);
		Assert.False(sound.isPlaying);
		S.Tap(0, 0);
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void J46_Firework_removes_itself_after_two_seconds()
	{
		S.New();
		S.Copy(S.Prefab<Firework>("firework"));
		S.Run(1.9f);
		Assert.True(S.Find("firework(Clone)"));
		S.Run(0.2f);
		Assert.False(S.Find("firework(Clone)"));
	}

	[Fact]
	public void J47_BannerAdMob_loads_and_shows_a_top_banner_once()
	{
		S.New();
		S.Add<BannerAdMob>();
		string printed = S.Printed(() => S.Run(0.1f));
		Assert.Contains("banner YOUR_AD_UNIT_ID 320x50 at Top", printed);
		Assert.Single(Regex.Matches(printed, "HandleAdLoaded event received"));
		Assert.Single(Regex.Matches(printed, "HandleAdOpened event received"));
		Assert.Contains("banner destroyed", S.Printed(() => S.Remove("scene")));
	}

	[Fact]
	public void J48_InterstitialAdMob_loads_and_shows_once()
	{
		S.New();
		S.Add<InterstitialAdMob>();
		string printed = S.Printed(() => S.Run(0.1f));
		Assert.Single(Regex.Matches(printed, "HandleInterstitialLoaded event received"));
		Assert.Single(Regex.Matches(printed, "HandleInterstitialOpened event received"));
	}
}
